/*
 * Turns one row of a SQL Server CE result set into a Weight object. Columns are read by position
 * in a fixed order: id, weight value, units, date and active flag. A row whose first column can't
 * be read as a Guid yields null instead of an exception.
 */
using System;
using System.Text;
using System.Data.SqlServerCe;
using System.Data.Common;

using Elvotra.business.code.service;
using Elvotra.commons.model;
using Elvotra.commons.database;
using Elvotra.weight.model;
using Elvotra.commons.util;


namespace Elvotra.business.weight.db
{
    class WeightSqlCEDataMap : DataMap
    {
        CodeService aCodeService;
        public WeightSqlCEDataMap(CodeService aCodeService)
        {
            this.aCodeService = aCodeService;
        }

        /// <summary>
        /// The row's first five columns must be, in order, a Guid, a double, a string, a DateTime
        /// and a boolean, because each read advances i by one.
        /// </summary>
        public Persistable convert(SqlCeResultSet rs)
        {
            Weight aWeight = null;
            try
            {
                int i = 0;
                Guid id;
                // Only the id read is guarded, so a missing id gives null, while a failure on a
                // later column reaches the outer catch.
                try
                {
                    id = rs.GetGuid(i++);
                }
                catch (Exception)
                {
                    aWeight = null;
                    return aWeight;
                }
                double aWeightValue = rs.GetDouble(i++);
                string aWeightUnits = rs.GetString(i++);
                DateTime date = TypeConverters.toNotNullDate(rs.GetDateTime(i++));
                Boolean active = rs.GetBoolean(i++);

                aWeight = new WeightImpl();
                aWeight.setId(new PersistentIdImpl(id));
                aWeight.setWeight(aWeightValue);
                aWeight.setUnits(aWeightUnits);
                aWeight.setWeightDate(date);                
                aWeight.setActive(active);              

                //set persistent values as false
                aWeight.makeClean();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aWeight;
        }
    }
}
