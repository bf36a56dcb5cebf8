/*
 * Broker for reference foods: a DataLoader by id, search results as a List or a DataIterator, a
 * separate DataIterator for favorite foods, and access to the NutrientBroker.
 */
using System.Collections.Generic ;
using Elvotra.commons.broker;
using Elvotra.commons.model;
using Elvotra.commons.search;
using Elvotra.reffood.model;
using Elvotra.commons.util;

namespace Elvotra.business.reffood.db
{
    public interface RefFoodBroker : Broker
    {

        DataLoader getFoodLoader(PersistentId id);

        List<RefFood> retrieveFoods(SearchParameter aSearchParameter);

        DataIterator retrieveFoodIterator(SearchParameter aSearchParameter);

        DataIterator retrieveFavoriteFoodsIterator(SearchParameter aSearchParameter);       

        NutrientBroker getNutrientBroker();
    }
}
