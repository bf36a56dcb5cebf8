using System;
using Elvotra.business.meal.model;

namespace Elvotra.business.meal.visitor
{
    /// <summary>
    /// Keeps only breakfasts. Visiting a BreakfastImpl returns that meal, and visiting any other
    /// meal type returns null.
    /// </summary>
    public class BreakfastVisitorImpl : MealVisitor
    {
        public BreakfastVisitorImpl() { }

        public Object visit(BreakfastImpl impl) { return impl; }

        public Object visit(LunchImpl impl) { return null; }

        public Object visit(DinnerImpl impl) { return null; }

        public Object visit(SnackImpl impl) { return null; }
    }
}
