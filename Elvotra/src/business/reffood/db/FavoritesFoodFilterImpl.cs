using System;
using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.business.search.food;
using Elvotra.business.search.person;
using Elvotra.commons.search;

namespace Elvotra.business.reffood.db
{
    /// <summary>
    /// The foods a person logged before, by person and meal type, as catalogue rows of one serving
    /// with their calories per serving and, last, the number of times each was logged (Expr1).
    /// RefFoodDB appends the GROUP BY and the ORDER BY Expr1.
    /// </summary>
    public class FavoritesFoodFilterImpl : BaseDBFilterImpl, Filter
    {
        private static String WHERE = " WHERE  ";
        private static String SELECT = " SELECT  ";
        private static String Favorites_SQL = " FoodNo, FoodNo, Food_Desc, 1.0, Unit_Desc, SingleServWght, Calories, FdGrp_Cd, COUNT(*) AS Expr1  ";
        private static String PERSON_CLAUSE = " PersonID = ? ";
        private static String MEALTYPE_CLAUSE = " MealType = ? ";
        public static String BASE_SELECT_ALL_SQL = Favorites_SQL + " FROM DailyFood  ";

        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause query = new SearchClauseImpl();
            query.setArguments(searchArguments);
            String whereClause = (String)((FilterVisitable)parameter).accept(this);
            query.setSearchQuery(SELECT + BASE_SELECT_ALL_SQL + WHERE + whereClause);
            return query;
        }

        public override Object generateClause(IdSearchParameterImpl id)
        {
            searchArguments.AddLast(id.getID());
            return PERSON_CLAUSE;
        }

        public override Object generateClause(MealTypeSearchParameterImpl mealTypeSearchParameterImpl)
        {
            searchArguments.AddLast(mealTypeSearchParameterImpl.getCode().CodeString);
            return MEALTYPE_CLAUSE;
        }
    }
}
