/*
 * A search parameter that holds a Guid. Filters read it through getID and reach it by double
 * dispatch through accept.
 */
using System;
using Elvotra.business.person.db;

namespace Elvotra.business.search.person
{
    public class IdSearchParameterImpl : SearchParameterImpl
    {

        public IdSearchParameterImpl(Object searchValue)
            : base(searchValue)
        {
        }


        public Guid getID()
        {
            // Unboxes the stored value, so anything other than a boxed Guid makes this throw.
            return (Guid)getSearchValue();
        }

        public override object accept(FilterVisitor v)
        {
            return v.generateClause ( this );
        }
    }
}
