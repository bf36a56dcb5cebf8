/*
 * Declares a filter clause readable in two forms: a string clause and a document clause.
 */
using System;


namespace Elvotra.business.filter
{
    public interface FilterClause
    {
        String getStringClause();
        String getDocumentClause();
    }
}
