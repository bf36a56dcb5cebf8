/*
 * Builds SQL text for the DailyFood table and turns a search parameter into a where clause.
 * generateQuery gives the query the inherited searchArguments list, then calls accept on the
 * parameter. The parameter calls back into a generateClause overload, which appends values to that
 * list and returns the clause text. The static strings are fixed select, delete, insert and update
 * statements. Their ? placeholders must be bound in the column order written.
 */
using System;
using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.business.search.person;
using Elvotra.commons.search;
using Elvotra.commons.util;

namespace Elvotra.business.food.db
{
    public class FoodFilter : BaseDBFilterImpl, Filter
    {
        private String DISTINCT = " ";
        private String SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;

        /// <summary>
        /// Casting to FilterVisitable throws InvalidCastException for any parameter that does not
        /// implement it. For an id parameter the result is " SELECT  " + " " + columns + " FROM
        /// DailyFood  " + " WHERE  " + " MealID = ? ".
        /// </summary>
        public SearchClause generateQuery(SearchParameter parameter)
        {
            SearchClause query = new SearchClauseImpl();

            String whereClause = "";

            query.setArguments(searchArguments);

            whereClause = (String)((FilterVisitable)parameter).accept(this);

            query.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + whereClause);

            return query;
        }

        public FoodFilter() { }

        /// <summary>
        /// Static fields are initialized in text order, so the fragments composed below must stay
        /// declared above them, or they concatenate as empty.
        /// </summary>
        private static String WHERE = " WHERE  ";
        private static String AND = " AND  ";
        private static String SELECT = " SELECT  ";

        private static String Person_SQL = " FoodID, FoodNo, Calories, Num_Units, Unit_Desc, Food_Desc, SingleServWght, FdGrp_Cd  ";

        private static String ID_CLAUSE = " MealID = ? ";

        public static String BASE_SELECT_ALL_SQL = Person_SQL + " FROM DailyFood  ";
        public static String SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
        // One row by its own id, for select.
        public static String SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " FoodID = ? ";
        public static String DELETE_SQL = "DELETE FROM DailyFood WHERE  FoodID = ?";
        /// <summary>
        /// Eleven placeholders, starting with MealID and ending with MealType and PersonID;
        /// UPDATE_SQL has nine, with FoodID last.
        /// </summary>
        public static String INSERT_SQL = "INSERT INTO DailyFood (MealID, FoodID,  FoodNo, Calories, Num_Units, " +
            "Unit_Desc,Food_Desc, SingleServWght, FdGrp_Cd, MealType, PersonID)  VALUES(?, ?, ?, ?, ?, ?, ?, ? ,? ,? ,?)";
        public static String UPDATE_SQL = "UPDATE DailyFood set FoodNo = ?, Calories= ?,  Num_Units = ?, Unit_Desc = ?, " +
            " Food_Desc = ?, SingleServWght = ?, FdGrp_Cd = ?, MealType = ?  where FoodID = ?";

        /// <summary>
        /// Visitor callback for id parameters. It filters on MealID, not FoodID, so an id search
        /// returns every food row of that meal.
        /// </summary>
        public override Object generateClause(IdSearchParameterImpl id)
        {
            String whereClause = ID_CLAUSE;
            // The meal ID is appended once, matching the single ? in ID_CLAUSE.
            Guid nextArg = id.getID();
            searchArguments.AddLast(nextArg);

            return whereClause;
        }


    }
}
