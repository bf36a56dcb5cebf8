/*
 * Turns the current row of a SqlCeResultSet into a HeightImpl by reading columns by position: id,
 * height value, units, date and active flag. The column order must match the select statement that
 * produced the row.
 */
using System;
using System.Data.SqlServerCe;
using System.Text;
using Elvotra.business.code.service;
using Elvotra.height.model;
using Elvotra.commons.model;
using Elvotra.business.util;
using Elvotra.commons.database;
using Elvotra.commons.util;

namespace Elvotra.business.height.db
{
    class HeightSqlCEDataMap : DataMap
    {
        private CodeService aCodeService;

        public HeightSqlCEDataMap(CodeService aCodeService)
        {
            this.aCodeService = aCodeService;
        }

        public Persistable convert(SqlCeResultSet rs)
        {
            Height aHeight = null;

            try
            {
                int counter = 0;
                Guid heightid;
                try
                {
                    // If the first column cannot be read as a Guid, the method returns null
                    // instead of throwing. Callers must handle a null result.
                    heightid = rs.GetGuid(counter++);
                }
                catch (System.Exception sq)
                {
                    aHeight = null;                   
                    return aHeight;
                }
                // Despite its name, this variable holds the height value.
                double weight = rs.GetDouble(counter++);
                string units = rs.GetString(counter++);
                // The date is passed through TypeConverters.toNotNullDate before it is stored.
                DateTime heightdate = TypeConverters.toNotNullDate(rs.GetDateTime(counter++));
                bool isactive = rs.GetBoolean(counter++);

                aHeight = new HeightImpl();
                aHeight.setId(new PersistentIdImpl(heightid));
                aHeight.setHeight(weight);
                aHeight.setUnits(units);
                aHeight.setHeightDate(heightdate);
                aHeight.setActive(isactive);

                // Marking the object clean after filling it means a freshly loaded height does not
                // count as modified.
                aHeight.makeClean();
                }
            catch (Exception e)
            {
                throw e;
            }
            return aHeight;
        }            
        
    }
}
