/*
 * Base for the meal types: holds a list of foods, a meal type code and a reported flag, and
 * derives totals from the foods. Calories add up each food's total serving calories, while each
 * nutrient total goes through calculateNutrients with one NutrientsConstants type. Subclasses set
 * the meal type and id and implement accept for the meal visitors. Only a change to Reported calls
 * makeDirty; setting Foods or MealType does not.
 */
using System;
using Elvotra.business.meal.visitor;
using Elvotra.commons.code;
using Elvotra.business.constants;
using Elvotra.commons.model;

namespace Elvotra.meal.model
{
	/// <summary>
	/// MEAL defines a type a meal which is used to keep track of what the user
	/// eats and is used to measure his/her carbs, protein and fat content.
	/// </summary>
	public abstract class MealImpl : PersistentObject, Meal
	{
		/// <summary>
		/// List of food.
		/// </summary>
		private		PersistentList foods;

		/// <summary>
		/// amealtype indicates the type of Meal typically
		/// B for Breakfast L for Lunch D for Dinner S for All Snacks
		/// </summary>
		protected		Code amealtype;

		/// <summary>
		/// reported indicates whether the meal has been reported or not.
		/// </summary>
		private		bool reported;
		
		public MealImpl()
		{
			foods		= new PersistentListImpl();
			reported	= false;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the foods list exists before the type and id
		/// are set.
		/// </summary>
		public MealImpl(Code aCode, Guid aGuid):this()
		{
			amealtype	= aCode;
			
			setId(new PersistentIdImpl(aGuid));
			
			reported	= false;

		}

		public PersistentList Foods{
			get
			{
				return foods;
			}	
			set
			{
				foods = value;
			}
		}

		public Code MealType
		{
			get
			{
				return amealtype;
			}

			set
			{
				amealtype	= value;
			}
		}

		public bool Reported
		{
			get
			{
				return reported;
			}

			set
			{
				// Only a real change marks the object dirty; assigning the same value leaves it as
				// it is.
				if (reported != value)
				{
					reported	= value;
					makeDirty();					
				}
			}
		}

		public double TotalCalories
		{
			get
			{
				double tcval = 0;
				
				PersistentList alist = this.Foods;
				
				// Each list entry is cast to Food, so an entry of another type throws
				// InvalidCastException; an empty list gives 0.
				foreach (Elvotra.food.model.Food item in alist)
				{
					tcval				+=	item.totalservingcalories; 
				}

				return tcval;
			}
		}
				
		public double TotalCarbs
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.carbs);

				return tcvalue;
			}
		}
		
		public double TotalCholesterol
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.cholesterol);
				
				return tcvalue;
			}
		}
		
		/// <summary>
		/// For each food, finds the first nutrient whose nutrientType equals the enum's number and
		/// adds its amount times the food's total servings count to tc. Example: a food with 12 of
		/// carbs per serving and 2 servings adds 24. The break stops at the first match, so a food
		/// listing the same type twice counts it once, and a food without that type adds nothing.
		/// Callers pass 0 as the starting value.
		/// </summary>
		private double calculateNutrients (double tc, NutrientsConstants.Types atype)
		{
			PersistentList alist = this.Foods;

			foreach (Elvotra.food.model.Food item in alist)
			{
				PersistentList nutrients = item.Nutrients;

				foreach (PersistentObject o in nutrients)
				{
					Elvotra.business.refFood.model.Nutrient nutrient = (Elvotra.business.refFood.model.Nutrient) o;
					
					// Convert.ToInt32 turns the enum into its underlying number to compare with
					// the stored type.
					if (nutrient.nutrientType == Convert.ToInt32(atype))
					{
						tc += nutrient.amount * item.totalservingscount;
						break;
					}
				}
			}
			
			return tc;
		}
		
		public double TotalFiber
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.fiber);

				return tcvalue;
			}
		}
		
		public double TotalProtein
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.protein);

				return tcvalue;
			}
		}
		
		public double TotalSugar
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.sugar);

				return tcvalue;
			}
		}
				
		public double TotalSodium
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.sodium);

				return tcvalue;
			}
		}
		
		public double TotalFat
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.total_fat);

				return tcvalue;
			}
		}
		
		public double TotalSatFat
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.sat_fat);

				return tcvalue;
			}
		}
		
		public double TotalTransFat
		{
			get
			{
				double tcvalue		= 0;
				
				tcvalue = calculateNutrients(tcvalue, NutrientsConstants.Types.trans_fat);

				return tcvalue;
			}
		}			

		/// <summary>
		/// Each subclass calls the visit overload for its own type, so a visitor can return a
		/// different result per meal type.
		/// </summary>
		public abstract object accept(MealVisitor v);
	}
}
