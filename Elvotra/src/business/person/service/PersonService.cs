/*
 * Service-level counterpart of the person broker's retrieve, store and remove operations, without
 * the child brokers; remove is overloaded for a single Person or a list.
 */
using System.Collections.Generic; 
using Elvotra.commons.search;
using Elvotra.commons.util;

namespace Elvotra.business.person.service
{
    public interface PersonService
    {

        System.Collections.Generic.List<Person> retrievePersons(SearchParameter aSearchParameter);

        DataIterator retrievePersonsIterator(SearchParameter aSearchParameter);

        Person retrievePerson(SearchParameter aSearchParameter);

        void store(Person aPerson);

        void storePersons(System.Collections.Generic.List<Person> aCollection);

        void remove(Person aPerson);

        void remove(System.Collections.Generic.List<Person> aCollection);
    }
}
