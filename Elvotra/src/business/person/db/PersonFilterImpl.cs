/*
 * Builds parameterised SQL for the Person table from search parameters by visiting them, and holds
 * the fixed insert, update and delete statements. generateQuery gives the clause the inherited
 * searchArguments. It then asks the parameter to accept this filter, which calls the matching
 * generateClause overload. Each overload appends one value to searchArguments and returns a
 * condition with one "?" placeholder. The placeholders and appended values must stay in the same
 * order, because binding is by position.
 */
namespace Elvotra.business.person.db
{
    using System;
    using Elvotra.commons.search;
    using Elvotra.business.search.person;
    using Elvotra.business.filter;

    ///<summary>
    ///The corresponding SQL for the Filter
    ///</summary>
    public class PersonFilterImpl : BaseDBFilterImpl , Filter
    {
        #region Person Sql Constants
        static String WHERE = " WHERE  ";
        static String AND = " AND  ";
        static String SELECT = " SELECT  ";
        /// <summary>
        /// Column order of every SELECT result: PersonID, Name, Gender, DOB, IsActive.
        /// </summary>
        static String Person_SQL = " PersonID, Name, Gender, DOB, IsActive  ";

        // where clauses

        static String ID_CLAUSE = " PersonID = ? ";
        static String NAME_CLAUSE = " Name = ? ";
        static String WILD_CLAUSE = " Name like ? ";
        static String ACTIVE_CLAUSE = " IsActive = ? ";

        /// <summary>
        /// Values bind by position, in the same order as the column list.
        /// </summary>
        public static String INSERT_SQL = 
        "INSERT INTO Person (PersonID, Name, Gender, DOB, IsActive)  VALUES(?, ?, ?, ?, ?)";

        
        /// <summary>
        /// PersonID is bound last, after the four updated columns.
        /// </summary>
        public static String UPDATE_SQL = 
        "UPDATE Person set Name = ?, Gender = ?, DOB= ?, IsActive= ?  where PersonID = ?";


        public static String DELETE_SQL = "DELETE from Person where PersonID = ?";

        public static String BASE_SELECT_ALL_SQL = Person_SQL + " FROM Person  ";
        // Declared after BASE_SELECT_ALL_SQL, because static fields are initialised in text order.
        public static  String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        #endregion

        /// <summary>
        /// A single space, so no DISTINCT is ever added to the query.
        /// </summary>
        private String DISTINCT = " ";
        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        public PersonFilterImpl()
        {
        }

        public  SearchClause generateQuery ( SearchParameter parameter )
        {
            SearchClause aClause = new SearchClauseImpl();

            String clauseAfterWHERE = "";

            aClause.setArguments(searchArguments);

            clauseAfterWHERE = (String)(( FilterVisitable )parameter).accept(this);

            // A name search for "Ann" gives " SELECT    PersonID, ... FROM Person   WHERE   Name =
            // ? " with "Ann" as its one argument.
            aClause.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + clauseAfterWHERE);

            return aClause;
        }

        /// <summary>
        ///   Generate the where clause for the id.
        ///   and also populates the arguments.
        /// </summary>

        public override object generateClause ( IdSearchParameterImpl id )
        {
            String idwhere = ID_CLAUSE;

            Guid idvalue = id.getID();

            searchArguments.AddLast (idvalue);
        
          	return idwhere;
        }

        public override object generateClause(NameSearchParameterImpl id)
        {
            String where = NAME_CLAUSE;

            // The name is used as given; a non-empty value is matched exactly with =, not with
            // like.
            String value = id.getName ( );

            // An empty name is searched as "%", with like, so it matches every name.
            if ( value.Length == 0 )
            {
                value = "%";
                where = WILD_CLAUSE;
            }
 
            searchArguments.AddLast ( value );

            return where;
        }


        public override object generateClause(ActiveSearchParameterImpl id)
        {
            String where = ACTIVE_CLAUSE;

            // The boolean is appended as a value and is bound in place of IsActive.
            Boolean value = id.isActive();

            searchArguments.AddLast(value);

            return where;
        }

        public override Object generateClause(WildNameSearchParameterImpl wildNameSearchParameterImpl)
        {
            String where = WILD_CLAUSE;

            // Always "%" with like, whatever the parameter holds, so every name matches.
            String value = "%";

            searchArguments.AddLast(value);

            return where;
        }
    }
}
