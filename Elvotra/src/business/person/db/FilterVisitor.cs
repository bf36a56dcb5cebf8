/*
 * Declares a visitor with one generateClause overload per search parameter implementation. The
 * overloads cover collection, id, name, active, food group, food number, nutrient, wildcard name
 * and meal type. Overload resolution uses the argument's static type, so a parameter must pass
 * itself as its concrete class for the matching overload to run.
 */
using System;
using Elvotra.business.search.person;
using Elvotra.commons.util;
using Elvotra.business.search.food;

namespace Elvotra.business.person.db
{
    public interface FilterVisitor
    {
        Object generateClause(CollectionsearchParameterImpl impl);
        Object generateClause(IdSearchParameterImpl impl);
        Object generateClause(NameSearchParameterImpl impl);
        Object generateClause(ActiveSearchParameterImpl impl);
        Object generateClause(FoodGroupSearchParameterImpl foodGroupSearchParameterImpl);
        Object generateClause(FoodNumberSearchParameterImpl foodNumberSearchParameterImpl);
        Object generateClause(FoodNutrientSearchParameterImpl foodNutrientSearchParameterImpl);
        Object generateClause(WildNameSearchParameterImpl wildNameSearchParameterImpl);
        Object generateClause(MealTypeSearchParameterImpl mealTypeSearchParameterImpl);
    }
}
