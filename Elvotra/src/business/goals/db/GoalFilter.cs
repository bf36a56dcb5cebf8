/*
 * Builds SQL text for the Goals table. Fixed statements with ? placeholders cover select, insert,
 * update and delete. generateQuery visits a search parameter; the visit returns a WHERE subclause
 * and queues matching values in searchArguments, which the returned SearchClause carries.
 */
using System;
using Elvotra.commons.search;
using Elvotra.business.filter;
using Elvotra.business.search.person;
using Elvotra.business.person.db;

namespace Elvotra.business.goals.db
{
    public class GoalFilter : BaseDBFilterImpl, Filter
    {
        /// <summary>
        /// Fragments are padded with spaces, so concatenation needs no separators.
        /// </summary>
        private static String WHERE = " WHERE  ";
        private static String AND = " AND  ";
        private static String SELECT = " SELECT  ";

        private static String Person_SQL =
            " GoalID, Calories, TargetWeight, WeightUnits, StartDate, EndDate, IsActive  ";

        private static String ID_CLAUSE =
           " PersonID = ? ";

        public static String BASE_SELECT_ALL_SQL = Person_SQL +
           " FROM Goals  ";

        /// <summary>
        /// This filters by owning person, giving "... FROM Goals WHERE PersonID = ?".
        /// </summary>
        public static String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE +
            ID_CLAUSE;
        // One row by its own id, for select.
        public static String SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " GoalID = ? ";

        public static String DELETE_SQL = "DELETE FROM Goals WHERE  GoalID = ?";

        /// <summary>
        /// The eight values must be bound in column order, with GoalID first and PersonID second.
        /// </summary>
        public static String INSERT_SQL =
            "INSERT INTO Goals (GoalID, PersonID, Calories, TargetWeight, WeightUnits, StartDate, EndDate, IsActive)  " +
            "VALUES(?, ?, ?, ?, ?, ? , ? ,?)";

        /// <summary>
        /// The six new values are bound first; GoalID goes last for the WHERE clause.
        /// </summary>
        public static String UPDATE_SQL =
            "UPDATE Goals set Calories = ?, TargetWeight= ?,  WeightUnits = ?, StartDate = ?, EndDate= ?, IsActive= ? " +
            " where GoalID = ?";

        private String DISTINCT = " ";

        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        /// <summary>
        /// generate the query to be executed
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns> String to be executed</returns>
        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause clause = new SearchClauseImpl();
            String subclause = "";
            clause.setArguments(searchArguments);
            // accept calls back into a generateClause overload. For an id parameter, that yields
            // the PersonID clause and appends its Guid to searchArguments.
            subclause = (String)((FilterVisitable)parameter).accept(this);
            clause.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + subclause);
            return clause;
        }

        public GoalFilter()
        {

        }

        /// <summary>
        /// The Guid is matched against PersonID, not GoalID. Each call appends one argument,
        /// matching its single placeholder.
        /// </summary>
        public override object generateClause(IdSearchParameterImpl id)
        {
            String subClause = ID_CLAUSE;
            Guid searchkey = id.getID();
            searchArguments.AddLast(searchkey);
         
            return subClause;
        }
    }
}
