/*
 * Meal whose type is the cached meal-type code "S", looked up from the code service when it is
 * built, with a new GUID as its id; accept calls the visitor's SnackImpl overload.
 */
using System;
using Elvotra.commons.code;
using Elvotra.business.constants;
using Elvotra.business.service;
using Elvotra.business.code.service;
using Elvotra.commons.model;
using Elvotra.meal.model;
using Elvotra.business.meal.visitor;

namespace Elvotra.business.meal.model
{
	public class SnackImpl: MealImpl , Snacks
	{
		public SnackImpl():base()
		{
			CodeService codeservice	=  null;
		
			ServiceFactory aServiceFactory = AbstractServiceFactory.getInstance();
			codeservice = aServiceFactory.getCodeService();
										
			// The meal-type cache is read on every construction, so the code service must be
			// reachable through the service factory first.
			Code tempcode = (Code)codeservice.getCache(CodeConstants.MEALTYPE).get("S");
				
			amealtype			= tempcode;
				
			Guid aguid				= System.Guid.NewGuid();
			
			setId(new PersistentIdImpl(aguid));
		}
		
		public override object accept(MealVisitor v)
		{
			return v.visit(this);
		}
	}
}
