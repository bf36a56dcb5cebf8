/*
 * Builds SQL text for the WeightHistory table, including the query for one person's weight rows.
 * generateQuery lets the search parameter visit this filter. The visit ends in generateClause,
 * which returns the PersonID condition and queues that person's Guid in searchArguments.
 * INSERT_SQL binds PersonID, Weight, WeightUnits, WeightDate, IsActive, then WeightID. UPDATE_SQL
 * binds the four values, then WeightID.
 */
using System;
using Elvotra.commons.search;
using Elvotra.business.person.db;
using Elvotra.business.filter;

namespace Elvotra.business.weight.db
{
    public class WeightFilter : BaseDBFilterImpl, Filter
    {
        private static string SELECT = " SELECT  ";
        /// <summary>
        /// This holds only a space, so the query built by generateQuery carries no DISTINCT
        /// keyword.
        /// </summary>
        private static string DISTINCT = " ";
        /// <summary>
        /// The order of these columns sets the order of the result columns, and PersonID is not
        /// among them.
        /// </summary>
        private static string Person_SQL = " WeightID, Weight, WeightUnits, WeightDate, IsActive  ";

        public static string BASE_SELECT_ALL_SQL = Person_SQL + " FROM WeightHistory  ";

        private static string WHERE = " WHERE  ";
        private static string AND = " AND  ";

        //WHERE   clauses
        private static string ID_CLAUSE = " PersonID = ? ";
        

        private string SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        //SELECT SQL Method8
        public static string SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        // One row by its own id, for select.
        public static string SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " WeightID = ? ";

        //DELETE SQL Method-6
        public static string DELETE_SQL = "DELETE FROM WeightHistory WHERE " + " WeightID = ?";

        //INSERT SQL Method-2
        public static string INSERT_SQL = "INSERT INTO WeightHistory ( PersonID, Weight, WeightUnits, WeightDate, IsActive,WeightID" + ") " +
            " VALUES(?, ?, ?, ?, ?, ? )";

        //UPDATE SQL Method-4
        public static string UPDATE_SQL = "UPDATE WeightHistory set Weight = ?, WeightUnits= ?,  WeightDate = ?, IsActive= ? " +
            " where WeightID = ?";

        public Elvotra.commons.search.SearchClause generateQuery(SearchParameter parameter)
        {
            
            SearchClause aSearchClause = new SearchClauseImpl();
            String aSearchArg = "";
            
            aSearchClause.setArguments(searchArguments);

            // The cast throws if the parameter does not implement FilterVisitable. The visit
            // returns the text of the WHERE condition.
            aSearchArg = (String)((FilterVisitable)parameter).accept(this);

            aSearchClause.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + aSearchArg);
            
            return aSearchClause;
        }

        /// <summary>
        /// Supplies the value for the single '?' in ID_CLAUSE.
        /// </summary>
        public override Object generateClause(Elvotra.business.search.person.IdSearchParameterImpl id)
        {
            String whereClause = ID_CLAUSE;
            Guid idguid = id.getID();
            // AddLast puts the Guid after any earlier arguments, so the values stay in the same
            // order as the '?' marks they fill.
            searchArguments.AddLast(idguid);
            return whereClause;
        }

    }
}
