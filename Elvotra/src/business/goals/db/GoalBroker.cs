/*
 * Broker for goals, adding only a DataLoader lookup by persistent id.
 */
using Elvotra.commons.broker;
using Elvotra.commons.model;

namespace Elvotra.business.goals.db
{
    public interface GoalBroker : Broker
    {

        DataLoader getGoalLoader(PersistentId id);
        
    }
}
