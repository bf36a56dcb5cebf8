/*
 * Picks lunches out of meals: visiting a LunchImpl returns that meal, and visiting any other meal
 * type returns null.
 */
using System;
using Elvotra.business.meal.model;

namespace Elvotra.business.meal.visitor
{
    public class LunchVisitorImpl : MealVisitor
    {
        public LunchVisitorImpl() { }
               

        public Object visit(BreakfastImpl impl) { return null; }

        public Object visit(LunchImpl impl) { return impl; }

        public Object visit(DinnerImpl impl) { return null; }

        public Object visit(SnackImpl impl) { return null; }
    }
}
