/*
 * A meal accepts a MealVisitor and returns the visitor's result as an object.
 */
using Elvotra.commons.model; 
using Elvotra.commons.code;   
using Elvotra.meal.model;

namespace Elvotra.business.meal.visitor
{
    public interface MealVisitable 
    {
        object accept(MealVisitor v);
    }
}
