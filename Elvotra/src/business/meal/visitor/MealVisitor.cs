/*
 * One visit overload per concrete meal class (breakfast, lunch, dinner, snack), chosen by the
 * static type of the argument passed in.
 */
using Elvotra.commons.model; 
using Elvotra.meal.model;
using Elvotra.business.meal.model;
using Elvotra.meal;

namespace Elvotra.business.meal.visitor
{
    public interface MealVisitor
    {     
        object visit(BreakfastImpl impl);
        object visit(LunchImpl impl);
        object visit(DinnerImpl impl);
        object visit(SnackImpl impl);
    }
}
