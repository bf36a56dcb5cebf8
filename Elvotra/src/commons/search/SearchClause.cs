using System;
using System.Collections.Generic;

namespace Elvotra.commons.search
{
    /// <summary>
    /// Holds the parts of a query: the search text, a filter string and a linked list of arguments,
    /// each with a setter and a getter.
    /// </summary>
    public interface SearchClause
    {
        /** ensure that the query can be stored... */
        void setArguments( LinkedList<Object> searchArguments );
        void setFilter( String filter);
        String getFilter();
        LinkedList<Object> getArguments();
        void setSearchQuery(String query );
        String getSearchQuery();

    }
}
