/*
 * Gives person operations that each look up the person broker in the broker registry singleton and
 * delegate to it. The lookup key is the string that Utilities.GetStringValue gives for
 * DBTypes.Types.PERSON. The service keeps no state, so every call repeats the lookup and sees the
 * broker registered at that moment. retrievePerson builds on retrievePersons rather than on the
 * broker directly.
 */
using System;
using System.Collections.Generic;
using Elvotra.business.constants;
using Elvotra.business.person.db;
using Elvotra.business.util;
using Elvotra.commons.search;
using Elvotra.commons.util;


namespace Elvotra.business.person.service
{
    public class PersonServiceImpl : PersonService
    {
        public PersonServiceImpl() { }

        public List<Person> retrievePersons(SearchParameter aSearchParameter)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));

            List<Person> retreivedPersons = broker.retrievePersons(aSearchParameter);

            return retreivedPersons;
        }

        public Person retrievePerson(SearchParameter aSearchParameter)
        {
            Person retreivedPerson = null;
            // Only the first match is returned and any further matches are dropped. An empty list
            // gives null, and a null list from the broker would throw here.
            List<Person> personList = retrievePersons(aSearchParameter);
            if (personList.Count != 0)
            {
                retreivedPerson = personList[0];
            }
            return retreivedPerson;
        }

        public DataIterator retrievePersonsIterator(SearchParameter aSearchParameter)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));
            return broker.retrievePersonsIterator(aSearchParameter);
        }

        public void store(Person aPerson)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));
            broker.storePerson(aPerson);
        }

        public void storePersons(List<Person> aCollection)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));
            broker.storePersons(aCollection);
        }

        /// <summary>
        /// If the registry holds another type under this key, the cast throws InvalidCastException.
        /// A null entry passes the cast and fails when the caller uses it.
        /// </summary>
        private PersonBroker getPersonBroker(String broker)
        {
            PersonBroker myBroker = (PersonBroker)BrokerRegistryImpl.getInstance().get(broker);

            return myBroker;
        }

        public void remove(Person aPerson)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));
            broker.removePerson(aPerson);
        }

        /// <summary>
        /// The whole list goes to the broker in one call rather than through remove(Person) for
        /// each item.
        /// </summary>
        public void remove(List<Person> aCollection)
        {
            PersonBroker broker = getPersonBroker(Utilities.GetStringValue(DBTypes.Types.PERSON));
            broker.removePersons(aCollection);
        }
    }
}
