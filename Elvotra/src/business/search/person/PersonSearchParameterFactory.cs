/*
 * One shared factory, created by the static initializer and reached through getInstance, wraps
 * each search criterion in its SearchParameter class. The criteria include a name, an id,
 * activity, a meal type code and a food group code. allSearchParameter bundles several parameters
 * into one collection parameter. The private constructor stops other code from making a second
 * instance.
 */
using System;
using System.Collections.Generic;
using Elvotra.business.search.food;
using Elvotra.commons.code;
using Elvotra.commons.search;

namespace Elvotra.business.search.person
{
    /// <summary>
    /// Creates the search parameters the screens pass to the services.
    /// </summary>
    public class PersonSearchParameterFactory
    {
        private static PersonSearchParameterFactory instance = new PersonSearchParameterFactory();

        private PersonSearchParameterFactory()
        {
        }

        public static PersonSearchParameterFactory getInstance()
        {
            return instance;
        }

        public SearchParameter wildNameSearchParameter()
        {
            return new WildNameSearchParameterImpl();
        }

        public SearchParameter isActiveSearchParameter(bool isActive)
        {
            return new ActiveSearchParameterImpl(isActive);
        }

        public SearchParameter idSearchParameter(Object id)
        {
            // The id is typed Object, so a key of any type passes through without a check.
            return new IdSearchParameterImpl(id);
        }

        public SearchParameter nameSearchParameter(String name)
        {
            return new NameSearchParameterImpl(name);
        }

        public SearchParameter mealTypeSearchParameter(Code mealType)
        {
            return new MealTypeSearchParameterImpl(mealType);
        }

        public SearchParameter foodGroupSearchParameter(Code foodGroup)
        {
            return new FoodGroupSearchParameterImpl(foodGroup);
        }

        public SearchParameter allSearchParameter(List<SearchParameter> parameters)
        {
            return new CollectionsearchParameterImpl(parameters);
        }
    }
}
