/*
 * Returns new instances of each domain interface (Goal, Person, Weight, Height, Day, each meal
 * kind, Food, RefFood, Nutrient and UserID), typed by interface only, so the concrete classes stay
 * behind this factory.
 */
using Elvotra.business.id.model;
using Elvotra.business.refFood.model;

using Elvotra.day.model; 
using Elvotra.meal.model;
using Elvotra.food.model;
using Elvotra.reffood.model;
using Elvotra.height.model;
using Elvotra.weight.model;

namespace Elvotra.business.util
{
    public interface ImplementationService
    {
        
        Goal createGoal();
        Person createPerson();
        Weight createWeight();
        Height createHeight();
        Day createDay();

        Breakfast createBreakfast();
        Lunch createLunch();
        Dinner createDinner();
        Snacks createSnacks();
        Food createFood();

        RefFood createRefFood();
        Elvotra.business.refFood.model.Nutrient createNutrient();
        UserID createUserID();
    }

}
