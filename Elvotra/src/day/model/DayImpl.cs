/*
 * Holds one day's meals for a person and sums their nutrient values. A new day starts with a
 * breakfast, lunch, dinner and snacks meal, each parented to the day, and a fresh Guid id. Each
 * meal lookup walks the meals list with a type-specific visitor and returns the first non-null
 * result. Lookups and totals read whatever list the Meals setter last assigned. Date and the
 * reported flag mark the object dirty only when their value changes. Totals are recomputed on
 * every read.
 */
namespace Elvotra.day.model
{
    using Elvotra.business.meal.model;
    using Elvotra.business.meal.visitor;
    using Elvotra.commons.code;
    using Elvotra.commons.model;
    using Elvotra.meal.model;
    using System;

    public class DayImpl : PersistentObject, Day
    {
        /// <summary>
        /// Lookups and totals cast every entry to Meal, so the list must hold only Meal objects.
        /// </summary>
        private PersistentList meals;
        private bool reported;

        /// <summary>
        /// Stays DateTime.MinValue until Date is assigned.
        /// </summary>
        private DateTime adate = DateTime.MinValue;

        private Breakfast breakfast;
        private Lunch lunch;
        private Dinner dinner;
        private Snacks snacks;

        /// <summary>
        /// The four meals are added in the order breakfast, lunch, dinner, snacks, which is also
        /// the order the totals add them in. Each new day gets its own random id.
        /// </summary>
        public DayImpl()
        {
            this.meals = new PersistentListImpl();
            this.reported = false;
            this.breakfast = new BreakfastImpl();
            this.breakfast.setParent(this);

            this.lunch = new LunchImpl();
            this.lunch.setParent(this);

            this.dinner = new DinnerImpl();
            this.dinner.setParent(this);

            this.snacks = new SnackImpl();
            this.snacks.setParent(this);

            this.meals.add(breakfast);
            this.meals.add(lunch);
            this.meals.add(dinner);
            this.meals.add(snacks);

            this.setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        public Snacks Snacks
        {
            get { return getSnack(); }
        }

        /// <summary>
        /// Visits meals in list order and stops at the first non-null visitor result. Returns null
        /// when no meal is a snack, for example after Meals is set to an empty list.
        /// </summary>
        private Snacks getSnack()
        {
            Snacks aSnack = null;
            SnackVisitorImpl visitor = new SnackVisitorImpl();

            foreach (Persistable aPerisistableObject in this.meals)
            {
                Meal meal = (Meal)aPerisistableObject;
                aSnack = (Snacks)meal.accept(visitor);

                if (aSnack != null)
                {
                    break;
                }
            }

            return aSnack;
        }

        /// <summary>
        /// Same search as getSnack but with the breakfast visitor; null when no meal matches.
        /// </summary>
        public Breakfast Breakfast
        {
            get
            {
                Breakfast breakfast = null;
                BreakfastVisitorImpl visitor = new BreakfastVisitorImpl();

                foreach (Persistable aPerisistableObject in this.meals)
                {
                    Meal meal = (Meal)aPerisistableObject;
                    breakfast = (Breakfast)meal.accept(visitor);

                    if (breakfast != null)
                    {
                        break;
                    }
                }

                return breakfast;
            }
        }

        

        /// <summary>
        /// Same search with the lunch visitor; null when no meal matches.
        /// </summary>
        public Lunch Lunch
        {
            get
            {
                Lunch lunch = null;
                LunchVisitorImpl visitor = new LunchVisitorImpl();

                foreach (Persistable aPerisistableObject in this.meals)
                {
                    Meal meal = (Meal)aPerisistableObject;
                    lunch = (Lunch)meal.accept(visitor);

                    if (lunch != null)
                    {
                        break;
                    }
                }

                return lunch;
            }
        }

        /// <summary>
        /// Same search with the dinner visitor; null when no meal matches.
        /// </summary>
        public Dinner Dinner
        {
            get
            {
                Dinner dinner = null;
                DinnerVisitorImpl visitor = new DinnerVisitorImpl();

                foreach (Persistable aPerisistableObject in this.meals)
                {
                    Meal meal = (Meal)aPerisistableObject;
                    dinner = (Dinner)meal.accept(visitor);

                    if (dinner != null)
                    {
                        break;
                    }
                }

                return dinner;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.adate;
            }

            // Assigning the stored value again leaves the object clean. DateTime equality compares
            // ticks, so a different time on the same date still marks it dirty.
            set
            {
                if (this.adate != value)
                {
                    this.adate = value;
                    this.makeDirty();
                }
            }
        }

        /// <summary>
        /// Marks the object dirty only on an actual change, so setting false on a new day has no
        /// effect.
        /// </summary>
        public void setReported(bool reported)
        {
            if (this.reported != reported)
            {
                this.reported = reported;
                this.makeDirty();
            }
        }

        public bool isReported()
        {
            return this.reported;
        }

        /// <summary>
        /// Replacing the list does not call makeDirty or setParent.
        /// </summary>
        public PersistentList Meals
        {
            get { return meals; }
            set
            {
                meals = value;
            }
        }

        /// <summary>
        /// Adds each meal's total, starting from 0. For example, meals of 400, 650, 800 and 150
        /// give 2000, and an empty list gives 0.
        /// </summary>
        public double TotalCalories
        {
            get
            {
                double totalCalories = 0;

                foreach (Meal meal in this.meals)
                {
                    totalCalories = totalCalories + meal.TotalCalories;
                }

                return totalCalories;
            }
        }

        /// <summary>
        /// Maps the code string B, L, D or S to the matching lookup. Any other code, or a type with
        /// no meal in the list, gives null. Matching is case-sensitive, so a code of "b" returns
        /// null.
        /// </summary>
        public Meal getMeal(Code mealType)
        {
            Meal meal = null;

            switch (mealType.CodeString)
            {
                case "B":
                    meal = this.Breakfast;
                    break;

                case "L":
                    meal = this.Lunch;
                    break;

                case "D":
                    meal = this.Dinner;
                    break;

                case "S":
                    meal = this.getSnack(); ;
                    break;

                default:
                    break;
            }

            return meal;
        }

        /// <summary>
        /// This and the totals below follow TotalCalories: start at 0, add once per meal, and give
        /// 0 when there are no meals.
        /// </summary>
        public double TotalCarbs
        {
            get
            {
                double totalCarbs = 0;

                foreach (Meal meal in this.meals)
                {
                    totalCarbs = totalCarbs + meal.TotalCarbs;
                }

                return totalCarbs;
            }
        }

        public double TotalCholesterol
        {
            get
            {
                double totalCholesterol = 0;

                foreach (Meal meal in this.meals)
                {
                    totalCholesterol = totalCholesterol + meal.TotalCholesterol;
                }

                return totalCholesterol;
            }
        }

        public double TotalFiber
        {
            get
            {
                double totalFiber = 0;

                foreach (Meal meal in this.meals)
                {
                    totalFiber = totalFiber + meal.TotalFiber;
                }

                return totalFiber;
            }
        }

        public double TotalProtein
        {
            get
            {
                double totalProtein = 0;

                foreach (Meal meal in this.meals)
                {
                    totalProtein = totalProtein + meal.TotalProtein;
                }

                return totalProtein;
            }
        }

        public double TotalSugar
        {
            get
            {
                double totalSugar = 0;

                foreach (Meal meal in this.meals)
                {
                    totalSugar = totalSugar + meal.TotalSugar;
                }

                return totalSugar;
            }
        }

        public double TotalSodium
        {
            get
            {
                double totalSodium = 0;

                foreach (Meal meal in this.meals)
                {
                    totalSodium = totalSodium + meal.TotalSodium;
                }

                return totalSodium;
            }
        }

        public double TotalFat
        {
            get
            {
                double totalFat = 0;

                foreach (Meal meal in this.meals)
                {
                    totalFat = totalFat + meal.TotalFat;
                }

                return totalFat;
            }
        }

        public double TotalSatFat
        {
            get
            {
                double totalSatFat = 0;

                foreach (Meal meal in this.meals)
                {
                    totalSatFat = totalSatFat + meal.TotalSatFat;
                }

                return totalSatFat;
            }
        }

        /// <summary>
        /// Because these are double sums, one meal returning NaN makes the day's total NaN.
        /// </summary>
        public double TotalTransFat
        {
            get
            {
                double totalTransFat = 0;

                foreach (Meal meal in this.meals)
                {
                    totalTransFat = totalTransFat + meal.TotalTransFat;
                }

                return totalTransFat;
            }
        }
    }
}
