namespace Elvotra.business.util
{
    /// <summary>
    /// The screen density the forms were laid out for.
    /// </summary>
    public class Constants
    {
        public const int dpi96 = 96;
    }
}
