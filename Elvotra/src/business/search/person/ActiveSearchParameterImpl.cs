/*
 * Search parameter holding a boolean active flag. isActive unboxes it and throws if the value is
 * not a bool.
 */
using Elvotra.business.person.db;

namespace Elvotra.business.search.person
{
	public class ActiveSearchParameterImpl : SearchParameterImpl
	{

		public ActiveSearchParameterImpl(object searchValue) : base(searchValue)
		{
		}

		public bool isActive()
		{
			bool active = (bool)getSearchValue();

			return active;
		}
		
		/// <summary>
		/// Dispatches to the visitor's generateClause overload for active parameters.
		/// </summary>
		public override object accept(FilterVisitor v)
		{
			return v.generateClause(this);
		}
	}
}
