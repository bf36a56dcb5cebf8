using System;
using Elvotra.commons.model;

namespace Elvotra.business.refFood.model
{
    /// <summary>
    /// One nutrient of a food. The amount is the one last set or computed; setting the multiplier
    /// (the servings) makes it the base amount, the one in the rollback copy, times the
    /// multiplier, and revert returns it to the base amount.
    /// </summary>
    public class NutrientImpl : PersistentObject, Nutrient
    {
        private int type;
        private double nutrientAmount;
        private double nutrientMultiplier = 1.0;

        public NutrientImpl()
        {
            setId(new PersistentIdImpl(Guid.NewGuid().ToString()));
        }

        public int nutrientType
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    makeDirty();
                }
            }
        }

        public double amount
        {
            get { return nutrientAmount; }
            set
            {
                if (nutrientAmount != value)
                {
                    nutrientAmount = value;
                    makeDirty();
                }
            }
        }

        public double multiplier
        {
            get { return nutrientMultiplier; }
            set
            {
                nutrientMultiplier = value;
                nutrientAmount = baseAmount() * value;
            }
        }

        public void revert()
        {
            nutrientMultiplier = 1.0;
            nutrientAmount = baseAmount();
        }

        private double baseAmount()
        {
            Nutrient stored = (Nutrient)getRollBack();
            return stored == null ? nutrientAmount : stored.amount;
        }
    }
}
