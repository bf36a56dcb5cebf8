using System;
using Elvotra.commons.search;

using Elvotra.business.filter;
using Elvotra.business.person.db;
using Elvotra.business.search.person;

namespace Elvotra.business.meal.db
{
	/// <summary>
	/// Type of filter defines a tool for processing search criteria against a common set of data
	/// to be retrieved.
	///  
	/// The Filter implementation uses a Visitor class that both the input parameters and the filter will
	/// be implemnted using visitors to generate the appropriate predefined SQL and make the run time 
	/// persistant store implementation easier to develop.
	/// </summary>
	public class MealFilter : BaseDBFilterImpl, Filter
	{
		private static  string WHERE = " WHERE  ";
		private static  string AND = " AND  ";

		private static  string SELECT = " SELECT  ";
		private static  string Person_SQL = " MealID, Type, Reported  ";
		private static  string ID_CLAUSE = " DayID = ? ";

		public static string BASE_SELECT_ALL_SQL = Person_SQL + " FROM Meals  ";
		/// <summary>
		/// Static fields initialise in textual order, so the pieces above must stay declared first,
		/// or they concatenate as empty strings.
		/// </summary>
		public static string SELECT_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + ID_CLAUSE;
		// One row by its own id, for select.
		public static string SELECT_BY_ID_SQL = SELECT + BASE_SELECT_ALL_SQL + WHERE + " MealID = ? ";

		public static string DELETE_SQL = "DELETE FROM Meals WHERE  MealID = ?";


		/// <summary>
		/// Arguments bind to the placeholders by position: MealID, DayID, type, Reported.
		/// </summary>
		public static string INSERT_SQL ="INSERT INTO Meals (MealID, DayID, type, Reported)  VALUES(?, ?, ?, ? )";
		/// <summary>
		/// The new reported value binds first and the MealID second.
		/// </summary>
		public static string UPDATE_SQL = "UPDATE Meals set reported = ?   where MealID = ?";


		private string DISTINCT = " ";
		private string SELECT_ALL_SQL = BASE_SELECT_ALL_SQL;



		/// <summary>
		/// Method to generate the query based on the criteria in the filter and the user
		/// variablity in the input parameters. 
		/// 
		/// This is where the visitor gets in play and how the filter interprets the rules.
		/// </summary>
		/// <param name="parameter">The user input passed into the filter.</param>
		/// <returns>The finished query object that can be converted to appropriate SQL with the given filter.</returns>
		public SearchClause generateQuery(SearchParameter parameter)
		{
			SearchClause query = new SearchClauseImpl();
			string selectClause = "";

			query.setArguments(searchArguments);

			selectClause =  (string)((FilterVisitable)parameter).accept(this);

			// With DISTINCT a single space and an id parameter, this yields SELECT MealID, Type,
			// Reported FROM Meals WHERE DayID = ? with extra spaces.
			query.setSearchQuery(SELECT + DISTINCT + BASE_SELECT_ALL_SQL + WHERE + selectClause); 

			return query;
		
		}

		/// <summary>
		/// Method to generate the query part for the ID type
		/// </summary>
		/// <param name="id">The id search parameter passed into the filter.</param>
		/// <returns>The day id clause; the id is added to the search arguments.</returns>
		public override object generateClause(IdSearchParameterImpl id)
		{
			string selectClause = ID_CLAUSE;	
			Guid mId = id.getID ();
			// One Guid is appended per placeholder, in the order the clause is built.
			searchArguments.AddLast(mId);	

			return selectClause;
		}


	}
}
