/*
 * Broker for user IDs, adding only a DataLoader lookup by persistent id.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;

namespace Elvotra.business.id.db
{
    public interface UserIDBroker : Broker
    {

        DataLoader getUserIDLoader(PersistentId id);
        
    }
}
