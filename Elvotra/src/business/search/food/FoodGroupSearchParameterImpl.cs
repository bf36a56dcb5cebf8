/*
 * A search parameter holding a food group code, which the visitor turns into a filter clause
 * through its matching generateClause overload.
 */
using Elvotra.commons.code;
using Elvotra.business.code;
using Elvotra.business.search.person;
using Elvotra.business.person.db;

namespace Elvotra.business.search.food
{
	public class FoodGroupSearchParameterImpl : SearchParameterImpl
	{
		public FoodGroupSearchParameterImpl(object searchValue) : base(searchValue)
		{
		}

		public Code getCode()
		{
			Code aCode = (Code)getSearchValue();

			// A null value yields a NullCodeImpl, so callers never receive null.
			if( aCode != null )
				return aCode;
			else
				return new NullCodeImpl();
		}

		public override object accept(FilterVisitor v)
		{
			return v.generateClause(this);
		}
	}
}
