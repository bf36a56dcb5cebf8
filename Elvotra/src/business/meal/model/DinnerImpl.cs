/*
 * Builds a meal whose type is the code stored under "D" in the cached MEALTYPE code list, with a
 * new random Guid as its persistent id. The code comes from the code service, which the
 * constructor gets from the shared service factory. accept hands the object to a MealVisitor for
 * double dispatch.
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

    public class DinnerImpl : MealImpl, Dinner
    {
        public DinnerImpl()
        {
               ServiceFactory factory;
               CodeService service;
            factory = AbstractServiceFactory.getInstance();
           service = factory.getCodeService();

            // The cache lookup runs on every construction; the result is cast to Code and stored
            // in the inherited meal type field.
            Code amealtype = ( Code )service.getCache ( CodeConstants.MEALTYPE ).get ( "D" );

            this.amealtype = amealtype;
     
             Guid aGuid = Guid.NewGuid();
            
                
            
            setId(new PersistentIdImpl(aGuid));
        }

        #region MealVisitable Members

        public override object accept(MealVisitor v)
        {
            // Calls the visit overload for DinnerImpl, not the one for the base meal type.
            return v.visit(this);
        }
        #endregion
    }
}
