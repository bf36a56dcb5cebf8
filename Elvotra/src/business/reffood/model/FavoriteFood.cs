/*
 * Internal reference food that carries a settable integer counter.
 */
using Elvotra.commons.model;
using Elvotra.commons.code;
using Elvotra.reffood.model;

namespace Elvotra.business.refFood.model
{
    interface FavoriteFood : RefFood
    {
        int counter { get; set; }
        
    }
}
