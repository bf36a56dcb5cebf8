/*
 * A breakfast meal. On construction it reads its meal type from the cached MEALTYPE codes and
 * draws a new random Guid for its id, and accept sends a MealVisitor to its breakfast overload.
 */
namespace Elvotra.business.meal.model
{
    using System;
    using Elvotra.meal.model;
    using Elvotra.commons.model;
    using Elvotra.business.constants;
    using Elvotra.business.service;
    using Elvotra.business.code.service;
    using Elvotra.commons.code;
    using Elvotra.business.meal.visitor;

    public class BreakfastImpl : MealImpl, Breakfast
    {
        public BreakfastImpl()
        {
            ServiceFactory factory = AbstractServiceFactory.getInstance();
            CodeService service = factory.getCodeService();

            // The meal type comes from the MEALTYPE code cache under key "B".
            this.amealtype = (Code)service.getCache(CodeConstants.MEALTYPE).get("B");

            // Every construction draws a new Guid, so two breakfasts made alike still have
            // different ids.
            setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        public override object accept(MealVisitor v)
        {
            return v.visit(this);
        }
    }
}
