/*
 * Pairs a list of persistables with a flag saying whether more are available; PersistentListImpl
 * uses only the list part when it loads.
 */
using System.Collections.Generic;
using Elvotra.commons.model;

namespace Elvotra.commons.broker
{
    public class Result
    {
        private List<Persistable> list;
        private bool areMore;
        public Result(List<Persistable> list, bool hasMore)
        {
            this.list = list;
            this.areMore = hasMore;
        }

        public bool hasMore()
        {
            return areMore;
        }

        public List<Persistable> getList()
        {
            return list;
        }
    }
}
