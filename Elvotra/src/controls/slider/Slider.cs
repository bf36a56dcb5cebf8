/*
 * Delegate for change notices that carry the sender and a decimal value.
 */
using System;
using Elvotra.controls;

namespace Elvotra.controls.slider
{
    public delegate void ValueChangedHandler(Object sender, decimal value);
}
