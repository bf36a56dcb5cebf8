using System;
using System.Collections.Generic;
using Elvotra.business.person.db;
using Elvotra.commons.search;

namespace Elvotra.business.search.person
{
    /// <summary>
    /// Several search parameters that must all hold; the filters join their clauses with AND.
    /// </summary>
    public class CollectionsearchParameterImpl : SearchParameterImpl
    {
        public CollectionsearchParameterImpl(List<SearchParameter> parameters) : base(parameters)
        {
        }

        public List<SearchParameter> elements()
        {
            return (List<SearchParameter>)getSearchValue();
        }

        public override bool isCollection()
        {
            return true;
        }

        public override Object accept(FilterVisitor v)
        {
            return v.generateClause(this);
        }
    }
}
