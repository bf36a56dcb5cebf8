/*
 * Broker for heights, adding only a DataLoader lookup by persistent id.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;

namespace Elvotra.business.height.db
{
    public interface HeightBroker : Broker
    {

        DataLoader getHeightLoader(PersistentId id);
        
    }
}
