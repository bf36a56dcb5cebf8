/*
 * Builds SELECT statements over the PersonID table from search parameters, using the visitor hooks
 * of BaseDBFilterImpl. generateQuery visits the parameter to get a WHERE fragment with ?
 * placeholders. Each clause method appends its bound value to the shared searchArguments list, in
 * the same order as the placeholders.
 */
using System;
using Elvotra.commons.search;
using Elvotra.commons.broker;
using Elvotra.business.filter;
using Elvotra.business.search.person;
using Elvotra.business.person.db;

namespace Elvotra.business.id.db
{
    public class UserIDFilter : BaseDBFilterImpl, Filter
    {
        private static String WHERE = " WHERE  ";

        private static String AND = " AND  ";

        private static String SELECT = " SELECT  ";

        private String DISTINCT = " ";

        private static String Person_SQL =
            " userid, email, password, idtype, IsActive  ";

        private static String ID_CLAUSE =
            " PersonID = ? ";


        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        /// <summary>
        /// Static fields initialize in textual order, so this must stay below Person_SQL and above
        /// SELECT_SQL. If it were moved later, the strings built from it would concatenate null as
        /// empty.
        /// </summary>
        public static String BASE_SELECT_ALL_SQL =
           Person_SQL + " FROM PersonID  ";

        public static String SELECT_SQL =
            SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        // One row by its own id, for select.
        public static String SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " userid = ? ";

        public static String DELETE_SQL =
                "DELETE FROM PersonID WHERE  userid = ?";

        public static String INSERT_SQL =
            "INSERT INTO PersonID ( userid, password, idtype, IsActive, email,PersonID) " +
             " VALUES(?, ?, ?, ?, ?, ? )";

        public static String UPDATE_SQL =
            "UPDATE PersonID set password = ?, idtype= ?,  email = ?, IsActive= ?  where userid = ?";


        public SearchClause generateQuery(SearchParameter parameter)
        {

            SearchClause theQuery  = new SearchClauseImpl();


            String sqlFragment = "";

            theQuery.setArguments(this.searchArguments);
            // For an IdSearchParameterImpl, the visit yields " PersonID = ? " and adds one Guid
            // argument. The query then reads SELECT, the five columns, FROM PersonID WHERE
            // PersonID = ?.
            sqlFragment = (String)((FilterVisitable)parameter).accept(this);
             
            theQuery.setSearchQuery(SELECT + DISTINCT +
                    BASE_SELECT_ALL_SQL + WHERE + sqlFragment);

            return theQuery;

        }

        public override Object generateClause(IdSearchParameterImpl id)
        {

            String sql = ID_CLAUSE;
            Guid anId = id.getID();
            // Nothing in this class clears the list, so values pile up in the order the clauses
            // are generated.
            this.searchArguments.AddLast(anId);
            return sql;

        }
    }
}
