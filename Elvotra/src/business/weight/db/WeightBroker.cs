/*
 * Broker for weights, adding only a DataLoader lookup by persistent id.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;

namespace Elvotra.business.weight.db
{
    public interface WeightBroker : Broker
    {
        DataLoader getWeightLoader( PersistentId id);
    }
}
