using Elvotra.business.meal.visitor;
using Elvotra.commons.code;
using Elvotra.commons.model;

namespace Elvotra.meal.model
{
	/// <summary>
	/// A meal of a day: its type (B, L, D or S), the foods eaten and their totals.
	/// </summary>
	public interface Meal : Persistable, MealVisitable
	{
		PersistentList Foods { get; set; }
		Code MealType { get; set; }
		bool Reported { get; set; }
		double TotalCalories { get; }
		double TotalCarbs { get; }
		double TotalCholesterol { get; }
		double TotalFiber { get; }
		double TotalProtein { get; }
		double TotalSugar { get; }
		double TotalSodium { get; }
		double TotalFat { get; }
		double TotalSatFat { get; }
		double TotalTransFat { get; }
	}

	public interface Breakfast : Meal
	{
	}

	public interface Lunch : Meal
	{
	}

	public interface Dinner : Meal
	{
	}

	public interface Snacks : Meal
	{
	}
}
