/*
 * Turns one SQL CE result row into a GoalImpl by reading columns by position: id, calories, target
 * weight, units, start date, end date and active flag. If the first column can't be read as a
 * Guid, convert returns null instead of throwing. After the setters run, makeClean clears the
 * dirty state they set, so a freshly loaded goal does not count as changed.
 */
using System;
using System.Text;
using Elvotra.commons.model;

namespace Elvotra.business.goals.db
{
    class GoalSqlCEDataMap : commons.database.DataMap
    {
        
        Elvotra.business.code.service.CodeService aCodeService;

        public GoalSqlCEDataMap(Elvotra.business.code.service.CodeService aCodeService) {
               this.aCodeService= aCodeService;
        }

        #region DataMap Members

        public Elvotra.commons.model.Persistable convert(System.Data.SqlServerCe.SqlCeResultSet rs)
        {
            Goal aGoal=null;
            try {
                int i = 0;

                
                Guid id;
                int calories;
                double target_weight;
                String units;
                DateTime start_date;
                DateTime end_date;
                bool is_active;


                // Any failure reading the id, such as a NULL, ends conversion early with a null
                // result.
                try {
                    id = rs.GetGuid(i++);
                }
                catch (System.Exception) {
                    aGoal = null;
                    return aGoal;
                }

                calories = rs.GetInt32(i++);
                
                target_weight = rs.GetDouble(i++);

                units = rs.GetString(i++);
                start_date = commons.util.TypeConverters.toNotNullDate(rs.GetDateTime(i++));

                // The end date column may be NULL; then end_date stays default(DateTime) and i is
                // still advanced, so is_active reads column 6 in both branches.
                if (!rs.IsDBNull(i))
                    end_date = commons.util.TypeConverters.toNotNullDate(rs.GetDateTime(i++));
                else { end_date = default(DateTime); i++; }

                is_active = rs.GetBoolean(i++);

                // The new GoalImpl generates its own Guid, which the next line replaces with the
                // stored id.
                aGoal = new GoalImpl();
                aGoal.setId(new Elvotra.commons.model.PersistentIdImpl(id));
                aGoal.setCalories(calories);
                aGoal.setTargetWeight(target_weight);
                aGoal.setUnits(units);
                aGoal.setStartDate(start_date);
                aGoal.setEndDate(end_date);
                aGoal.setActive(is_active);
                aGoal.makeClean();
            }
            catch (System.Exception e) {
                throw e;
            }
            return aGoal;
        }

        #endregion
    }
}
