using System;
using System.Collections.Generic;

namespace Elvotra.commons.search
{
    /// <summary>
    /// A generated query: its WHERE fragment, the whole query and the arguments for its
    /// placeholders. The argument list is kept by reference, because the filters go on adding to
    /// it after handing it over.
    /// </summary>
    public class SearchClauseImpl : SearchClause
    {
        private LinkedList<Object> arguments = new LinkedList<Object>();
        private String filter;
        private String query;

        public void setArguments(LinkedList<Object> searchArguments)
        {
            arguments = searchArguments;
        }

        public LinkedList<Object> getArguments()
        {
            return arguments;
        }

        public void setFilter(String filter)
        {
            this.filter = filter;
        }

        public String getFilter()
        {
            return filter;
        }

        public void setSearchQuery(String query)
        {
            this.query = query;
        }

        public String getSearchQuery()
        {
            return query;
        }
    }
}
