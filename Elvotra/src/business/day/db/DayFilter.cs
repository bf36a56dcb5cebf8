/*
 * Holds the SQL text for the Day table and builds a parameterised SELECT from a search parameter
 * by visiting it. generateQuery gives the new clause the inherited searchArguments, then lets the
 * parameter call back into generateClause. That call appends each value and returns the WHERE
 * text. The clause text joins the fixed SELECT list with that WHERE text. The fixed INSERT, UPDATE
 * and DELETE strings take their values by position.
 */
using System;
using Elvotra.commons.search;
using Elvotra.business.search.person;
using Elvotra.business.person.db;
using Elvotra.business.filter;

namespace Elvotra.business.day.db
{
   public  class DayFilter : BaseDBFilterImpl, Filter
    {
       /// <summary>
        ///  Default Constructor
        /// </summary>
        public DayFilter()
        {
           
        }

        #region Day Sql Constants

        static String WHERE = " WHERE  ";
        static String AND = " AND  ";
        static String SELECT = " SELECT  ";
        /// <summary>
        /// Column list shared by every SELECT below; the rows it returns carry DayID, reported and
        /// MonitorDate.
        /// </summary>
        static String Person_SQL = " DayID, reported, MonitorDate  ";

        // where clauses

        static String ID_CLAUSE = " PersonID = ? ";

        /// <summary>
        /// These static strings are built from the ones above them, so they must stay below them in
        /// the text.
        /// </summary>
        public static String BASE_SELECT_ALL_SQL = Person_SQL + " FROM Day  ";

        /// <summary>
        /// Ends in a PersonID test, so it selects all Day rows of one person rather than one day.
        /// </summary>
        public static String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        // One row by its own id, for select.
        public static String SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " DayID = ? ";


        public static String DELETE_SQL = "DELETE FROM Day WHERE  DayID = ?";

        /// <summary>
        /// The four values must be bound as PersonID, DayID, reported, MonitorDate.
        /// </summary>
        public static String INSERT_SQL =
        "INSERT INTO Day ( PersonID, DayID, reported, MonitorDate)  VALUES(?, ?, ?, ? )";

        /// <summary>
        /// Only reported can change; the new value is bound first and DayID second.
        /// </summary>
        public static String UPDATE_SQL =
        "UPDATE Day set reported = ?   where DayID = ?";

        #endregion

        /// <summary>
        /// Holds a single space, so the SELECT built below never contains the DISTINCT keyword.
        /// </summary>
        private String DISTINCT = " ";

        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        /// <summary>
        ///  Generates a query for the given search parameter.
        /// </summary>
        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause aClause = new SearchClauseImpl();

            String clauseAfterWHERE = "";

            aClause.setArguments(searchArguments);

            // The parameter's accept picks the generateClause overload for its own type, which
            // appends to searchArguments and returns the condition.
            clauseAfterWHERE = (String)((FilterVisitable)parameter).accept(this);

            // For an id parameter this gives " SELECT    DayID, reported, MonitorDate   FROM Day
            // WHERE   PersonID = ? ".
            aClause.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + clauseAfterWHERE);

            return aClause;
        }

        /// <summary>
        ///  Generates the where clause for the id.
        ///  Also populates the arguments.
        /// </summary>

        public override object generateClause(IdSearchParameterImpl id)
        {
            String idwhere = ID_CLAUSE;

            // The Guid placed here matches the PersonID placeholder.
            Guid idvalue = id.getID();

            searchArguments.AddLast(idvalue);

            return idwhere;
        }
    }
}
