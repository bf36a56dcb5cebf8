namespace Elvotra.updater
{
    /// <summary>
    /// The factory Elvotra hands to the updater when it initialises it; the updater needs no part
    /// of Elvotra's own.
    /// </summary>
    public class SimpleFactory
    {
        public SimpleFactory()
        {
        }
    }
}
