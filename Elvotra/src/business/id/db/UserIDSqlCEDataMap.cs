/*
 * Reads the columns in a fixed order, turns the id type's code string into a Code through the
 * shared code cache, and gives back a UserID marked clean. A row whose first column cannot be read
 * as a Guid yields null.
 */
using System;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.id.model;
using Elvotra.commons.code;
using Elvotra.commons.database;
using Elvotra.commons.model;

namespace Elvotra.business.id.db
{
    /// <summary>
    /// Builds a UserID from a row of UserIDFilter.SELECT_SQL: id, e-mail, password, id type code,
    /// active flag.
    /// </summary>
    class UserIDSqlCEDataMap : DataMap
    {
        private CodeService aCodeService;

        public UserIDSqlCEDataMap(CodeService aCodeService)
        {
            this.aCodeService = aCodeService;
        }

        public Persistable convert(SqlCeResultSet rs)
        {
            // i advances after each read, so the reads below must stay in the row's column order.
            int i = 0;
            Guid id;
            try
            {
                id = rs.GetGuid(i++);
            }
            catch (Exception)
            {
                return null;
            }
            UserID aUserID = new UserIDImpl();
            aUserID.setId(new PersistentIdImpl(id));
            aUserID.email = rs.GetString(i++);
            aUserID.password = rs.GetString(i++);
            // The code string is the cache key, since CodeCacheLoader stores each code under its
            // CodeString.
            aUserID.setIDType((Code)aCodeService.getCache(CodeConstants.IDTYPE).get(rs.GetString(i++)));
            aUserID.setActive(rs.GetBoolean(i++));
            // Clearing the dirty flag last makes a freshly read UserID count as unchanged,
            // whatever the setters above marked.
            aUserID.makeClean();
            return aUserID;
        }
    }
}
