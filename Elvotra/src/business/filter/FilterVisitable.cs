/*
 * Double-dispatch entry point: an object accepts a FilterVisitor and returns an Object result.
 */
using System;
using Elvotra.business.person.db;

namespace Elvotra.business.filter
{
    public interface FilterVisitable
    {
        Object accept(FilterVisitor v);
    }
}
