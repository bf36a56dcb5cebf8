/*
 * Holds the SQL of the RefFood table and turns a search parameter into a query. generateQuery lets
 * the parameter visit this filter. The matching generateClause overload adds its value to
 * searchArguments and returns its where clause. The query then gets those arguments, and its text
 * is SELECT, the column list and WHERE placed before that clause.
 */
using System;
using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.business.search.food;
using Elvotra.business.search.person;
using Elvotra.commons.search;

namespace Elvotra.business.reffood.db
{
    /// <summary>
    /// SQL of the reference food catalogue, and the searches by food group and by name.
    /// </summary>
    public class RefFoodFilterImpl : BaseDBFilterImpl, Filter
    {
        private static String WHERE = " WHERE  ";
        private static String SELECT = " SELECT  ";
        /// <summary>
        /// The columns come in the same order as those of INSERT_SQL.
        /// </summary>
        private static String RefFood_SQL = " FoodID, FoodNo, Food_Desc, Amount, Amount_Desc, Gm_Wgt, Calories, FdGrp_Cd  ";
        private static String ID_CLAUSE = " FoodID = ? ";
        private static String GROUP_CLAUSE = " FdGrp_Cd LIKE ? ";
        private static String NAME_CLAUSE = " Food_Desc LIKE ? ";
        /// <summary>
        /// The SELECT keyword is not part of this text, so SELECT_SQL and generateQuery each put
        /// SELECT in front of it.
        /// </summary>
        public static String BASE_SELECT_ALL_SQL = RefFood_SQL + " FROM RefFood  ";
        public static String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        public static String DELETE_SQL = "DELETE FROM RefFood WHERE  FoodID = ?";
        public static String INSERT_SQL = "INSERT INTO RefFood (FoodID, FoodNo, Food_Desc, Amount, Amount_Desc, Gm_Wgt, Calories, FdGrp_Cd)  VALUES(?, ?, ?, ?, ?, ?, ?, ?)";
        /// <summary>
        /// FoodID is the last parameter, after the seven values that the statement sets.
        /// </summary>
        public static String UPDATE_SQL = "UPDATE RefFood set FoodNo = ?, Food_Desc = ?, Amount = ?, Amount_Desc = ?, Gm_Wgt = ?, Calories = ?, FdGrp_Cd = ?  where FoodID = ?";

        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause query = new SearchClauseImpl();
            query.setArguments(searchArguments);
            // A parameter that is not FilterVisitable throws InvalidCastException. Visiting it
            // both picks the clause and adds that clause's argument.
            String whereClause = (String)((FilterVisitable)parameter).accept(this);
            query.setSearchQuery(SELECT + BASE_SELECT_ALL_SQL + WHERE + whereClause);
            return query;
        }

        /// <summary>
        /// LIKE, so that the pseudo group "%" (all foods) matches every group.
        /// </summary>
        public override Object generateClause(FoodGroupSearchParameterImpl foodGroupSearchParameterImpl)
        {
            searchArguments.AddLast(foodGroupSearchParameterImpl.getCode().CodeString);
            return GROUP_CLAUSE;
        }

        public override Object generateClause(NameSearchParameterImpl nameSearchParameterImpl)
        {
            // The name is passed unchanged, so the LIKE matches part of Food_Desc only if the name
            // itself contains % wildcards.
            searchArguments.AddLast(nameSearchParameterImpl.getName());
            return NAME_CLAUSE;
        }
    }
}
