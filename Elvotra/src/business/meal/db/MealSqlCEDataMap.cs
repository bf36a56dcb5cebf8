/*
 * Builds one Meal from the current result-set row: column 0 is the id, column 1 the type code and
 * column 2 the reported flag. The type code picks the meal subclass, and the meal's foods come
 * from the food broker's loader for its id.
 */
using System;
using System.Text;
using Elvotra.commons.database;
using Elvotra.commons.model;
using Elvotra.meal.model;
using System.Data.SqlServerCe;
using System.Data.Common;
using Elvotra.commons.util;
using Elvotra.business.meal.model;
using Elvotra.business.code.service;
using Elvotra.business.code;

namespace Elvotra.business.meal.db
{
    class MealSqlCEDataMap : DataMap
    {
        private CodeService aCodeService;
        private MealBroker aMealBroker;

		public MealSqlCEDataMap(MealBroker aMealBroker, CodeService aCodeService)
		{
			this.aCodeService = aCodeService;
			this.aMealBroker = aMealBroker;
		}

		public Persistable convert(SqlCeResultSet rs)
        {
            Meal aMeal = null;	
			
			try
			{
				int col = 0;
				Guid aId;

				try
				{
					// A row whose id can't be read as a Guid yields null instead of an exception.
					aId = rs.GetGuid(col++);
				}
				catch( Exception )
				{
					aMeal = null;
					return aMeal;
				}

				String aTypeCode = TypeConverters.toNotNullString(rs.GetString(col++));
				bool reported    = rs.GetBoolean(col++);

				// For example, "L" makes a LunchImpl, and any unlisted code falls back to
				// SnackImpl.
				switch( aTypeCode )
				{
					case "B":
						aMeal = new BreakfastImpl();
						break;
					case "L":
						aMeal = new LunchImpl();
						break;
					case "D":
						aMeal = new DinnerImpl();
						break;
					case "S":
						aMeal = new SnackImpl();
						break;
					default:
						aMeal = new SnackImpl();
						break;
				}

				aMeal.setId(new PersistentIdImpl(aId));
				aMeal.Reported = reported;
				aMeal.Foods.set(aMealBroker.getFoodBroker().getFoodLoader(
					aMeal.getId()), aMeal);
                
                // This call comes after all fields and foods are set.
                aMeal.makeClean();
			}
			catch(Exception e)
			{
				throw e;
			}

            return aMeal;
        }
    }
}
