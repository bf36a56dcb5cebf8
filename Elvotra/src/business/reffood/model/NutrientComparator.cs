namespace Elvotra.business.refFood.model
{
    using System;
    using System.Collections.Generic;
    using Elvotra.commons.model;
    using Elvotra.commons.util;
    using Elvotra.business.constants;
    

/**
 * This is an class that compares two <code>Nutrient</code> objects.
 * The only thing this class does different than the normal compareTo
 * is that it puts Energy at the top of the list.
 */
    public class NutrientComparator : IComparer<Persistable>
    {
        
        /// <summary>
        /// Both arguments must be Nutrient objects, otherwise ArgumentException is thrown.
        /// List.Sort reports it wrapped in InvalidOperationException.
        /// </summary>
        int IComparer<Persistable>.Compare(Persistable x, Persistable y)
        {
            Nutrient val1;
            if ((x is Nutrient))
            {
                val1 = ((Nutrient)(x));
            }
            else
            {
                throw new ArgumentException("Object is not of type Nutrient.");
            }
            Nutrient val2;
            if ((y is Nutrient))
            {
                val2 = ((Nutrient)(y));
            }
            else
            {
                throw new ArgumentException("Object is not of type Nutrient.");
            }
            // Protein sorts after every other type and equal to another protein. All other pairs
            // sort ascending by nutrientType.
            if ((val1.nutrientType == (int)NutrientsConstants.Types.protein))
            {
                return (val2.nutrientType == (int)NutrientsConstants.Types.protein) ? 0 : 1;
            }
            else if ((val2.nutrientType == (int)NutrientsConstants.Types.protein))
            {
                return -1;
            }
            else
            {
                return val1.nutrientType.CompareTo(val2.nutrientType);
            }
        }
    }
}
