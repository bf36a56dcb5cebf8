/*
 * A lunch meal. Its constructor takes the lunch code from the cached MEALTYPE codes and a fresh
 * Guid id, and accept calls the MealVisitor's lunch overload.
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

    public class LunchImpl : MealImpl, Lunch
    {
        public LunchImpl()
        {
            ServiceFactory factory = AbstractServiceFactory.getInstance();
            CodeService service = factory.getCodeService();

            // The meal type comes from the MEALTYPE code cache under key "L".
            this.amealtype = (Code)service.getCache(CodeConstants.MEALTYPE).get("L");

            // The id is random for each new instance, so no two lunches share a key even when
            // built the same way.
            setId(new PersistentIdImpl(Guid.NewGuid()));
        }

        public override object accept(MealVisitor v)
        {
            return v.visit(this);
        }
    }
}
