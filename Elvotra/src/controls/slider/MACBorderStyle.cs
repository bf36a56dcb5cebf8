/*
 * Sixteen border style values, numbered by default from None at 0 to SunkenOuter at 15.
 */
using Elvotra.controls;

namespace Elvotra.controls.slider
{
    public enum MACBorderStyle
    {
        None,
        Dashed,
        Dotted,
        Inset,
        Outset,
        Solid,
        Adjust,
        Bump,
        Etched,
        Flat,
        Raised,
        RaisedInner,
        RaisedOuter,
        Sunken,
        SunkenInner,
        SunkenOuter
    }
}
