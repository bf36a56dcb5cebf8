/*
 * Visitor that picks out snacks: visiting a SnackImpl returns it, and every other meal type
 * returns null, so a non-null result marks a snack.
 */
using System.Data.SqlServerCe;

using Elvotra.business.meal.model;

// Commons

using Elvotra.commons.model;
using Elvotra.commons.database;

// Meal

using Elvotra.meal.model;

namespace Elvotra.business.meal.visitor
{
	public class SnackVisitorImpl : MealVisitor
	{
		public SnackVisitorImpl ()
		{
		}

		public object visit(BreakfastImpl impl)
		{
		
			return null;
		}

		public object visit(LunchImpl impl)
		{
		
			return null;
		}

		
		public object visit(DinnerImpl impl)
		{
		
			return null;
		}

		public object visit(SnackImpl impl)
		{
		
			return impl;
		}
	}
}
