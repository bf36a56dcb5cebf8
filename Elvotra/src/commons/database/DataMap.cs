/*
 * Converts an SqlCeResultSet into a Persistable.
 */
using System.Data.SqlServerCe;

using Elvotra.commons.model;
using Elvotra.commons.exception;

namespace Elvotra.commons.database
{
    interface DataMap
    {
        Persistable convert(SqlCeResultSet rs);
    }
}
