/*
 * Loads into a Result, either for a given persistable or with no argument.
 */
using Elvotra.commons.database;
using Elvotra.commons.model;

namespace Elvotra.commons.broker
{
    public interface DataLoader
    {
        Result load(Persistable aPersistentObject);
        Result load();
    }

}
