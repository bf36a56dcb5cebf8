using System;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.commons.database;
using Elvotra.commons.model;
using Elvotra.day.model;

namespace Elvotra.business.day.db
{
    /// <summary>
    /// Builds a Day from a row of DayFilter.SELECT_SQL: id, reported flag, date. Its meals are
    /// loaded through the meal broker, in place of the four new ones the constructor makes.
    /// </summary>
    class DaySqlCEDataMap : DataMap
    {
        private DayDB dayBroker;
        private CodeService aCodeService;

        public DaySqlCEDataMap(DayDB dayBroker, CodeService aCodeService)
        {
            this.dayBroker = dayBroker;
            this.aCodeService = aCodeService;
        }

        public Persistable convert(SqlCeResultSet rs)
        {
            int i = 0;
            Guid id;
            // A row whose id cannot be read yields null instead of an exception.
            try
            {
                id = rs.GetGuid(i++);
            }
            catch (Exception)
            {
                return null;
            }
            Day aDay = new DayImpl();
            aDay.setId(new PersistentIdImpl(id));
            aDay.setReported(rs.GetBoolean(i++));
            aDay.Date = rs.GetDateTime(i++);
            aDay.Meals.set(dayBroker.getMealBroker().getMealLoader(aDay.getId()), aDay);
            aDay.makeClean();
            return aDay;
        }
    }
}
