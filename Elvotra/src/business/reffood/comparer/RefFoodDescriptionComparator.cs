/*
 * Orders RefFood items by description, descending, through both the generic and the non-generic
 * Compare.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.model;
using Elvotra.reffood.model;

namespace Elvotra.business.refFood.comparer
{
	class RefFoodDescriptionComparator : IComparer<RefFood>
	{
		#region IComparer<RefFood> Members

		public int Compare(RefFood obj1, RefFood obj2)
		{
			// Arguments are swapped to reverse order: Compare(Apple, Banana) is positive, so
			// Banana sorts first.
			return obj2.description.CompareTo(obj1.description);
		}

		#endregion

		#region IComparer Members

        //the parameter will always be RefFood
		public int Compare(object x, object y)
		{
			RefFood rf1 = (RefFood)x;
			RefFood rf2 = (RefFood)y;
			return rf2.description.CompareTo(rf1.description);
		}

		#endregion
	}
}
