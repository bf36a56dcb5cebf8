/*
 * Turns one SQL CE result row into a reference food. Columns are read by position, and the row's
 * field count picks the type: eight columns give a RefFoodImpl, nine give a FavoriteFoodImpl whose
 * counter comes from the ninth column. Nutrients are then attached through a loader from the
 * reffood broker in the broker registry, keyed by the food number, and the object is marked clean
 * after all these assignments.
 */
using System;
using System.Data.SqlServerCe;

using Elvotra.commons.model;
using Elvotra.commons.database;

using Elvotra.reffood.model;
using Elvotra.business.refFood.model;
using Elvotra.business.service;

using Elvotra.business.code.service;
using Elvotra.business.code;
using Elvotra.business.util;
using Elvotra.business.constants;

namespace Elvotra.business.reffood.db
{
	
	class RefFoodSqlCEDataMap : DataMap
	{
		private CodeService aCodeService;
		private RefFoodBroker areffoodBroker;
		
		public RefFoodSqlCEDataMap(CodeService aCodeService)
		{
			this.aCodeService = aCodeService;
		}

		public Persistable convert (SqlCeResultSet rs)
		{
			Persistable aFood = null;

			try
			{
				int count = rs.FieldCount;
				
				int index = 0;

				string FoodId;

				try
				{
					// If the first column cannot be read, convert returns null instead of
					// throwing.
					FoodId = rs.GetString(index++);
				}
				catch (Exception e)
				{
					aFood = null;
					return aFood;
				}

				// Column order after the id: food number, description, serving amount, amount
				// description, gram weight, calories, food group, then the optional favorite
				// count.
				string Foodno 					= rs.GetString(index++);
				string unit_desc 				= rs.GetString(index++);
				double servingamount			= rs.GetDouble(index++);
				string servingamount_desc 		= rs.GetString(index++);
				double gm_weight_oneserviing	= rs.GetDouble(index++);
				double calories_oneServing		= rs.GetDouble(index++);
				string food_group				= rs.GetString(index++);
				
				int FavoriteCount = 0;
				
				// Example: a nine-column row has its count read from index 8, after the seven
				// reads above.
				if (count == 9)
				{
					FavoriteCount				= rs.GetInt32(index++);
				}

				if (count == 8)
				{
					aFood						= new RefFoodImpl();
					aFood.setId(new PersistentIdImpl(FoodId));

					populateRefFood(aFood, Foodno, unit_desc, servingamount, servingamount_desc, 
												gm_weight_oneserviing, calories_oneServing, food_group);

				}

				if (count == 9)
				{
					aFood						= new FavoriteFoodImpl();
					aFood.setId(new PersistentIdImpl(FoodId));

					populateRefFood(aFood, Foodno, unit_desc, servingamount, servingamount_desc, 
						gm_weight_oneserviing, calories_oneServing, food_group);
					
					((FavoriteFood)aFood).counter			= FavoriteCount;
				}
					
				((RefFood)aFood).Nutrients.set(getFoodBroker().getNutrientBroker().getNutrientLoader(((RefFood)aFood).foodnumber), (PersistentObject)aFood);
				
				// Called last, after the fields and nutrients are set, so the object starts clean.
				aFood.makeClean();
			}
			catch (Exception e)
			{
				throw e;
			}
			return aFood;
		}
		
		private RefFoodBroker getFoodBroker()
		{
			// The broker is looked up on each call, using the string value of the REFFOOD type as
			// the registry key.
			RefFoodBroker aFoodBroker = (RefFoodBroker)BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.REFFOOD));
			return aFoodBroker;
		}
		
		/// <summary>
		/// Shared by both branches; it casts to RefFood, so both built types must implement
		/// RefFood.
		/// </summary>
		private static void populateRefFood(Persistable aFood, string Foodno, 
			string unit_desc, double servingamount, string servingamount_desc, 
			double gm_weight_oneserviing, double calories_oneServing, string food_group)
		{
			((RefFood)aFood).foodnumber		= Foodno; 
			((RefFood)aFood).description	= unit_desc;
			
			((RefFood)aFood).amount			= servingamount;
			((RefFood)aFood).amountDescription = servingamount_desc;
			((RefFood)aFood).gramweight		= gm_weight_oneserviing;
			((RefFood)aFood).calories		= calories_oneServing;
			((RefFood)aFood).category		= food_group;
		}
	}
}
