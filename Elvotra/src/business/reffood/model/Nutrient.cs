/*
 * Persistable nutrient with an integer type, an amount, a multiplier, and a revert operation.
 */
using Elvotra.commons.model;
using Elvotra.commons.code;
using Elvotra.commons.util;

namespace Elvotra.business.refFood.model
{
    public interface Nutrient : Persistable
    {
        int nutrientType { get; set; }
        double amount { get; set; }
        double multiplier { get; set; }

        void revert();
    }
}
