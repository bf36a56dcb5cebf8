/*
 * Stores and loads Person records in a SQL Server Compact database, using the SQL text held in
 * PersonFilterImpl. The base-class hooks insert, select, update and remove put a person's fields
 * into argument arrays and run those statements. storeChildren then hands the person's goals,
 * weights, heights, days and user IDs to the broker looked up for each type, keyed by the person's
 * id. Searches turn a SearchParameter into a SearchClause through PersonFilterImpl and skip the
 * query when its text ends in a dangling keyword. Rows are mapped back to Person objects through
 * convert.
 */
using System.Collections.Generic;
using Elvotra.commons.database;
using Elvotra.commons.model;
using Elvotra.commons.search;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.broker;
using Elvotra.business.service;
using Elvotra.business.util;
using Elvotra.business.constants;
using System;
using System.Data.SqlServerCe;
using System.Linq;
using Elvotra.commons.util;
using Elvotra.business.code.service;
using Elvotra.business.food.db;
using Elvotra.business.goals.db;
using Elvotra.business.weight.db;
using Elvotra.business.height.db;
using Elvotra.business.day.db;
using Elvotra.business.id.db;

namespace Elvotra.business.person.db
{

    class PersonDB : ElvotraBroker, PersonBroker
    {
        /// <summary>
        /// The base broker is given the string value of the PERSON entry of DBTypes.Types; the
        /// child brokers below are fetched by the matching entries for their own types.
        /// </summary>
        public PersonDB(): base(Utilities.GetStringValue(DBTypes.Types.PERSON))
        {
        }
        /// <summary>
        /// Arguments go in the order id, name, gender code, date of birth, active flag, and this
        /// order has to stay in step with the placeholders in INSERT_SQL.
        /// </summary>
        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Person person = (Person)aPersistable;
            object[] arguments = new object[] { person.getId().getFirstId(), 
                                                    person.Name,
                                                    person.getGender().getCode(),
                                                    person.getDOB(),person.isActive()};
            conn.execute(PersonFilterImpl.INSERT_SQL, arguments);
        }
        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            Persistable p = null;
            object[] arguments = new object[] { aPersistentId.getFirstId() };
            // Looks up by the first id only. If several rows come back the first is taken, and no
            // row gives null.
            List<Persistable> list = retrieveAll(conn, PersonFilterImpl.SELECT_SQL, arguments, this, null);
            if (list.Count != 0)
            {
                p = list[0];
            }
            return p;
        }
        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Person person = (Person)aPersistable;
            // Same fields as insert, but the id moves to the end; this order has to stay in step
            // with UPDATE_SQL.
            object[] arguments = new object[] { person.Name, 
                                                    person.getGender().getCode(),
                                                    person.getDOB(),person.isActive(),
                                                    person.getId().getFirstId() };
            conn.execute(PersonFilterImpl.UPDATE_SQL, arguments);
        }

        /// <summary>
        /// Both remove overloads run the same DELETE_SQL keyed on the first id and ignore the
        /// arguments passed in; this one reads the id from the person.
        /// </summary>
        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            Person person = (Person)aPersistable;
            object[] arguments1 = new object[] { person.getId().getFirstId() };
            conn.execute(PersonFilterImpl.DELETE_SQL, arguments1);
        }
        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            object[] arguments1 = new object[] { aPersistentId.getFirstId() };
            conn.execute(PersonFilterImpl.DELETE_SQL, arguments1);
        }

        /// <summary>
        /// Each child collection is written in turn, goals first and user IDs last. Every child
        /// broker receives the person's whole id, not just its first part, as its only foreign key
        /// argument.
        /// </summary>
        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            storeGoals(conn, (Person)aPersistable);
            storeWeights(conn, (Person)aPersistable);
            storeHeights(conn, (Person)aPersistable);
            storeDays(conn, (Person)aPersistable);
            storeUserIDs(conn, (Person)aPersistable);
        }
        private void storeGoals(DBConnection conn,Person aPerson)
        {
            object[] fkArguments = new object[] { aPerson.getId() };
            getGoalBroker().storeAll(aPerson.Goals,fkArguments);
        }
        private void storeWeights(DBConnection conn,Person aPerson)
        {
            object[] fkArguments = new object[] { aPerson.getId() };
            getWeightBroker().storeAll(aPerson.Weights,fkArguments);
        }
        private void storeHeights(DBConnection conn,Person aPerson)
        {
            object[] fkArguments = new object[] { aPerson.getId() };
            getHeightBroker().storeAll(aPerson.Heights,fkArguments);
        }

        private void storeDays(DBConnection conn,Person aPerson)
        {
            object[] fkArguments = new object[] { aPerson.getId() };
            getDayBroker().storeAll(aPerson.Days,fkArguments);
        }
        
        private void storeUserIDs(DBConnection conn,Person aPerson)
        {
            object[] fkArguments = new object[] { aPerson.getId() };
            getUserIDBroker().storeAll(aPerson.UserIDs,fkArguments);
        }

        /// <summary>
        /// The code service is fetched from the service factory on every call. It is passed,
        /// together with this broker, to a new PersonSQLCEDataMap, which builds the result from the
        /// current row; an exception while getting the service is rethrown.
        /// </summary>
        public override Persistable convert(SqlCeResultSet rs)
        {
            CodeService cs = null;
            ServiceFactory aServiceFactory;
            try
            {
                aServiceFactory = AbstractServiceFactory.getInstance();
                cs = aServiceFactory.getCodeService();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            PersonSQLCEDataMap sqlcedatamap = new PersonSQLCEDataMap(this, cs);
            return sqlcedatamap.convert(rs);
        }

        
        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            throw new System.NotImplementedException("Not Implemented");
        }

        /// <summary>
        /// Runs SELECT_SQL with the given string as its only argument and returns the first Person
        /// found, or null when no row matches.
        /// </summary>
        public Person retrieveEmployee(String id)
        {
            Person p = null;
            object[] arguments = new object[] { id };
            List<Persistable> list = retrieveAll(PersonFilterImpl.SELECT_SQL, arguments,this,null);
            if (list.Count != 0)
            {
                p = (Person)list[0];
            }
            return p;
        }
        /// <summary>
        /// A single parameter is wrapped in a one-item collection so generateQuery always gets a
        /// collection parameter; one that already is a collection is passed as is.
        /// </summary>
        public List<Persistable> retrievePeople(SearchParameter aSearchParameter)
        {//retrieve is from person table
            Filter pFilter = new PersonFilterImpl();
            SearchParameter aSearchParameter1 = null;
            if (!(aSearchParameter.isCollection()))
            {
                List<SearchParameter> l1 = new List<SearchParameter>();
                l1.Add(aSearchParameter);
                aSearchParameter1 = new Elvotra.business.search.person.CollectionsearchParameterImpl(l1);
            }
            else
            {
                aSearchParameter1 = aSearchParameter;
            }
            SearchClause sc = pFilter.generateQuery(aSearchParameter1);
            object[] argsArray = sc.getArguments().ToArray(); 
            string query = sc.getSearchQuery();
            // If the generated query ends with a keyword from reserved, for example "... WHERE",
            // the database is not queried and an empty list comes back.
            bool reserve = checkReserved(query);
            List<Persistable> list = (reserve) ? new List<Persistable>() : retrieveAll(sc.getSearchQuery(), argsArray, this, null);
            return list;
        }
        /// <summary>
        /// Returns true when the trimmed query text ends with any entry of reserved; EndsWith
        /// compares case-sensitively, so a trailing lowercase "where" is not caught.
        /// </summary>
        private bool checkReserved(string query)
        {
            int i = 0;
            bool reserve = false;
            for (; i < reserved.Length; i++)
            {
                if (query.Trim().EndsWith(reserved[i]))
                {
                    reserve = true;
                    break;
                }
            }
            return reserve;
        }
        public void storePerson(Person aPerson)
        {//store is always on a superclass. this calls storeChildren on class
            store(aPerson);
        }
        public Person retrievePerson(SearchParameter aSearchParameter)
        {
			throw new System.NotImplementedException("Not Implemented");
        }
        /// <summary>
        /// Stores each person in list order, one store call apiece; a null list throws on
        /// GetEnumerator.
        /// </summary>
        public void storePersons(List<Person> aCollection)
        {
            IEnumerator<Person> i = aCollection.GetEnumerator();
            while (i.MoveNext())
            {
                Person p = i.Current;
                store(p);
            }
        }
        public DataIterator retrievePersonsIterator(SearchParameter searchParameter)
        {
            throw new System.NotImplementedException("Not Implemented");
        }
        //getting next seq id in sequence
        protected object getNextId(string sequenceName, DBConnection conn)
        {
            // Creates a new DBIdGenerator on every call, bound to the given sequence name and
            // connection, and returns its next id.
            return new DBIdGenerator(sequenceName, conn).getNextId();
        }

        /// <summary>
        /// Same search path as retrievePeople, then casts each result to Person; a result of any
        /// other type raises InvalidCastException.
        /// </summary>
        public List<Person> retrievePersons(SearchParameter aSearchParameter)
        {//retrieve is from person table
            Filter pFilter = new PersonFilterImpl();
            SearchParameter aSearchParameter1 = null;
            if (!(aSearchParameter.isCollection()))
            {
                List<SearchParameter> l1 = new List<SearchParameter>();
                l1.Add(aSearchParameter);
                aSearchParameter1 = new Elvotra.business.search.person.CollectionsearchParameterImpl(l1);
            }
            else
            {
                aSearchParameter1 = aSearchParameter;
            }
            SearchClause sc = pFilter.generateQuery(aSearchParameter1);
            object[] argsArray = sc.getArguments().ToArray(); 
            string query = sc.getSearchQuery();
            bool reserve = checkReserved(query);
            List<Persistable> list = (reserve) ? new List<Persistable>() : retrieveAll(sc.getSearchQuery(), argsArray, this, null);
            List<Person> Persons = new List<Person>();
            foreach(Persistable p in list){
                Persons.Add((Person)p);
            }
            return Persons;
        }
        /// <summary>
        /// Each getter looks up a broker by the string value of its DBTypes entry and casts it to
        /// the expected interface; a broker of another type under that key throws
        /// InvalidCastException.
        /// </summary>
        public GoalBroker getGoalBroker()
        {
            return (GoalBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.GOAL));
        }
        public WeightBroker getWeightBroker()
        {
            return (WeightBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.WEIGHT));
        }
        public HeightBroker getHeightBroker()
        {
            return (HeightBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.HEIGHT));
        }
        public DayBroker getDayBroker()
        {
            return (DayBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.DAY));
        }
        public UserIDBroker getUserIDBroker()
        {
            return (UserIDBroker)getBroker(Utilities.GetStringValue(DBTypes.Types.USERID));
        }

        public void removePerson(Person aPerson)
        {//removing from person table
            remove(aPerson);
        }
        /// <summary>
        /// Removes each person in list order through the base remove.
        /// </summary>
        public void removePersons(List<Person> aCollection)
        {
            IEnumerator<Person> i = aCollection.GetEnumerator();
            while (i.MoveNext())
            {
                Person p = i.Current;
                remove(p);
            }
        }
        /// <summary>
        /// Keywords that make checkReserved stop the search when one is the last text of a
        /// generated query.
        /// </summary>
        static string[] reserved = { "WHERE", "OR", "AND", "JOIN" };
    }
}
