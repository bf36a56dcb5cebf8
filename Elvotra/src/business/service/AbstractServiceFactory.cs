namespace Elvotra.business.service
{
    /// <summary>
    /// Where the screens and brokers get their services: the local factory, which works on the
    /// database on this device.
    /// </summary>
    public class AbstractServiceFactory
    {
        private AbstractServiceFactory()
        {
        }

        public static ServiceFactory getInstance()
        {
            return LocalServiceFactory.create();
        }
    }
}
