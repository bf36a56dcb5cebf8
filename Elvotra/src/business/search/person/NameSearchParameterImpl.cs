using System;
using Elvotra.business.person.db;

namespace Elvotra.business.search.person
{
    /// <summary>
    /// Searches by a name, or a pattern with % and _ where the filter uses LIKE.
    /// </summary>
    public class NameSearchParameterImpl : SearchParameterImpl
    {
        public NameSearchParameterImpl(String name) : base(name)
        {
        }

        public String getName()
        {
            return (String)getSearchValue();
        }

        public override Object accept(FilterVisitor v)
        {
            return v.generateClause(this);
        }
    }
}
