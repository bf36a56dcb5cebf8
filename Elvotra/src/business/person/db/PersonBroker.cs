/*
 * Declares person storage with three forms of retrieval by SearchParameter: a list, a single
 * Person, or a DataIterator. It also offers store and remove for one Person or a list. It hands
 * out the child brokers for goals, heights, weights, days and user IDs, matching the collections a
 * Person holds. Unlike the other brokers here, it does not extend Broker.
 */
using System.Collections.Generic; 
using Elvotra.commons.broker;
using Elvotra.commons.search;
using Elvotra.business.id.db;
using Elvotra.commons.util;
using Elvotra.business.goals.db;
using Elvotra.business.height.db;
using Elvotra.business.weight.db;
using Elvotra.business.day.db;

namespace Elvotra.business.person.db
{
    public interface PersonBroker 
    {

        System.Collections.Generic.List<Person> retrievePersons(SearchParameter aSearchParameter);
        Person retrievePerson(SearchParameter aSearchParameter);
        void storePerson(Person aPerson);
        void removePerson(Person aPerson);


        void removePersons(System.Collections.Generic.List<Person> aPerson);

        void storePersons(System.Collections.Generic.List<Person> collection);

        DataIterator retrievePersonsIterator(SearchParameter searchParameter);
        GoalBroker getGoalBroker();
        HeightBroker getHeightBroker();
        WeightBroker getWeightBroker();
        DayBroker getDayBroker();
        UserIDBroker getUserIDBroker();
    }
}
