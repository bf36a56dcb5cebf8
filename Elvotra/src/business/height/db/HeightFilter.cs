/*
 * Builds SQL text for the HeightHistory table and turns a search parameter into a where clause.
 * generateQuery gives the query the inherited searchArguments list, then calls accept on the
 * parameter. The parameter calls back into a generateClause overload, which appends the values to
 * bind and returns the clause. The static insert, update, delete and select strings fix the
 * placeholder order callers must bind.
 */
using System;
using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.business.search.person;
using Elvotra.commons.search;

namespace Elvotra.business.height.db
{
    public class HeightFilter : BaseDBFilterImpl, Filter
    {
        private String DISTINCT = " ";
        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause query = new SearchClauseImpl();

            String whereClause = "";

            query.setArguments(searchArguments);

            // A parameter that does not implement FilterVisitable makes this cast throw
            // InvalidCastException.
            whereClause = (String)((FilterVisitable)parameter).accept(this);

            query.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + whereClause);

            return query;
        }

        public HeightFilter() { }

        /// <summary>
        /// These fragments are static and initialized in text order, so each must stay declared
        /// above the strings built from it.
        /// </summary>
        private static String WHERE = " WHERE  ";
        private static String AND = " AND  ";
        private static String SELECT = " SELECT  ";

        private static String Person_SQL = " HeightID, Height, HeightUnits, HeightDate, IsActive  ";

        private static String ID_CLAUSE = " PersonID = ? ";

        public static String BASE_SELECT_ALL_SQL = Person_SQL + " FROM HeightHistory  ";
        public static String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        // One row by its own id, for select.
        public static String SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " HeightID = ? ";
        public static String DELETE_SQL = "DELETE FROM HeightHistory WHERE  HeightID = ?";
        /// <summary>
        /// Six placeholders with HeightID last; UPDATE_SQL has five, also ending with HeightID.
        /// </summary>
        public static String INSERT_SQL = "INSERT INTO HeightHistory ( PersonID, Height, HeightUnits, HeightDate, IsActive,HeightID)  VALUES(?, ?, ?, ?, ?, ? )";
        public static String UPDATE_SQL = "UPDATE HeightHistory set Height = ?, HeightUnits= ?,  HeightDate = ?, IsActive= ?  where HeightID = ?";

        /// <summary>
        /// Visitor callback for id parameters. It filters on PersonID, so an id search returns that
        /// person's whole height history, not one row.
        /// </summary>
        public override Object generateClause(IdSearchParameterImpl id)
        {
            String whereClause = ID_CLAUSE;
            // The ID is appended in the same order as its ? in the clause.
            Guid nextArg = id.getID();
            searchArguments.AddLast(nextArg);

            return whereClause;
        }
    }
}
