/*
 * Search parameter whose value is expected to be a Code. getCode casts it and returns a
 * NullCodeImpl instead of null, and accept dispatches to the visitor's overload for this type.
 */
using Elvotra.business.person.db;
using Elvotra.commons.code;
using Elvotra.business.code;

namespace Elvotra.business.search.food
{
	
	public class MealTypeSearchParameterImpl : Elvotra.business.search.person.SearchParameterImpl
	{
		public MealTypeSearchParameterImpl(object searchValue) : base(searchValue)
		{
		}

		public Code getCode()
		{
            Code code = (Code)getSearchValue();
            if (code != null)
            {
                 return code;
            }
            else
            {
                return new NullCodeImpl();
            }
        }

		public override object accept(FilterVisitor v)
		{
			return v.generateClause(this);
		}
	}
}
