/*
 * Declares a persistable day: its date, a reported flag, one read-only property per meal kind, and
 * the full Meals list. It also exposes read-only totals, all doubles, for calories and nine other
 * nutrient figures. getMeal selects a meal by a Code meal type.
 */
using System;

using Elvotra.commons.model;
using Elvotra.commons.util;
using Elvotra.commons.code;



using  Elvotra.meal.model;

namespace  Elvotra.day.model {

public interface Day : Persistable  {

  Breakfast Breakfast { get; }
  DateTime Date {get; set; }
  Dinner Dinner {get;  }
  Lunch Lunch { get; }
  Snacks Snacks { get; }
    void setReported(bool reported);
    bool isReported();

    PersistentList Meals { get; set; }
    double TotalCalories { get; }
    double TotalCarbs { get; }
    double TotalCholesterol { get; }
    double TotalFiber {  get;  }
    double TotalProtein {  get; }
    double TotalSugar {  get;  }
    double TotalSodium {  get; }
    double TotalFat { get; }
    double TotalSatFat { get; }
    double TotalTransFat { get; }

    Meal getMeal(Code mealType);


}
}
