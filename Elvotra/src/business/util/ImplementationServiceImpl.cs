/*
 * Implements ImplementationService by returning a new instance of the matching Impl class for each
 * model interface, so callers depend only on the interfaces. Every call builds a new object and
 * runs its constructor's work: for breakfast and lunch that means reading the meal type code cache
 * and drawing a new Guid id.
 */
using Elvotra.business.id.model;
using Elvotra.business.meal.model;
using Elvotra.business.refFood.model;
using Elvotra.day.model;
using Elvotra.food.model;
using Elvotra.height.model;
using Elvotra.meal.model;
using Elvotra.reffood.model;
using Elvotra.weight.model;

namespace Elvotra.business.util
{
    /// <summary>
    /// Creates the model objects behind their interfaces.
    /// </summary>
    public class ImplementationServiceImpl : ImplementationService
    {
        public Goal createGoal() { return new GoalImpl(); }
        public Person createPerson() { return new PersonImpl(); }
        public Weight createWeight() { return new WeightImpl(); }
        public Height createHeight() { return new HeightImpl(); }
        public Day createDay() { return new DayImpl(); }
        public Breakfast createBreakfast() { return new BreakfastImpl(); }
        public Lunch createLunch() { return new LunchImpl(); }
        public Dinner createDinner() { return new DinnerImpl(); }
        public Snacks createSnacks() { return new SnackImpl(); }
        public Food createFood() { return new FoodImpl(); }
        public RefFood createRefFood() { return new RefFoodImpl(); }
        public Nutrient createNutrient() { return new NutrientImpl(); }
        public UserID createUserID() { return new UserIDImpl(); }
    }
}
