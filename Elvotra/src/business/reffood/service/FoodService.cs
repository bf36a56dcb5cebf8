/*
 * Service for reference foods: search results as a list, a DataIterator or a single RefFood, a
 * favorites iterator, and store and remove of one RefFood.
 */
using System.Collections.Generic ;
using Elvotra.commons.search;
using Elvotra.commons.util;

namespace Elvotra.business.reffood.service
{
    public interface FoodService
    {

        System.Collections.Generic.List<Elvotra.reffood.model.RefFood> retrieveFoods(SearchParameter aSearchParameter);

        DataIterator retrieveFoodIterator(SearchParameter aSearchParameter);

        Elvotra.reffood.model.RefFood retrieveFood(SearchParameter aSearchParameter);

        DataIterator retrieveFavoriteFoodsIterator(SearchParameter aSearchParameter);

        void storeRefFood( Elvotra.reffood.model.RefFood aFood );

        void removeRefFood( Elvotra.reffood.model.RefFood aFood );
    }
}
