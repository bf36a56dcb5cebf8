/*
 * Turns a SearchParameter into a SearchClause.
 */
using Elvotra.commons.model;
using Elvotra.commons.util;
using Elvotra.commons.exception;

namespace Elvotra.commons.search
{
    interface Filter
    {
        SearchClause generateQuery( SearchParameter parameter);
    }
}
