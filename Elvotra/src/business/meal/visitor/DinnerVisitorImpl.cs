/*
 * Picks dinners out of meals. Visiting a DinnerImpl returns that same meal, while visiting a
 * breakfast, lunch or snack returns null.
 */
using Elvotra.business.meal.model;


namespace Elvotra.business.meal.visitor
{
	/// <summary>
	/// Summary description for DinnerVisitorImpl.
	/// </summary>
	public class DinnerVisitorImpl : MealVisitor
	{
		public DinnerVisitorImpl()
		{
		}

		#region MealVisitor Members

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
			return impl;
		}

		public object visit(SnackImpl impl)
		{
			return null;
		}

		#endregion
	}
}
