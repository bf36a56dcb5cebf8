/*
 * Declares a persistable food: per-serving calories and weight, a settable serving count, and
 * read-only total calories. It also has text fields for number, unit, description and category,
 * and two nutrient lists, one settable and one read-only.
 */
using System;

using Elvotra.commons.model;
using Elvotra.commons.util;
using Elvotra.commons.code;

namespace Elvotra.food.model
{
/** This class implements persistency of a Food Object.
 *
 */
    public interface Food : Persistable {

        // Persistent member variables:

    double singleservingcalories { get; set; }
    double singleservingweight { get; set; }
    double totalservingcalories { get;  }
    double totalservingscount { get; set; }

    String foodnumber { get; set; }
    String unit_desc { get; set; }
    String food_desc { get; set; }
    String category { get; set; }

    PersistentList Nutrients { get; set; }
    PersistentList AllNutrients { get; }

}
}
