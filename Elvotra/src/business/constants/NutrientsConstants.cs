/*
 * Defines the nutrient types, each with a display label given by a StringValue attribute, and
 * keeps one shared instance holding an ordered list of them. getInstance creates that instance on
 * its first call, and getTypes hands back the same LinkedList every time, so a change one caller
 * makes to the list is seen by all later callers.
 */
using System.Collections.Generic;
using Elvotra.business.login;

namespace Elvotra.business.constants {
    class NutrientsConstants {

        public enum Types {

            [StringValue("Calories(KCal)")]
            calories,
            [StringValue("Total Fat(g)")]
            total_fat,
            [StringValue("Sat Fat(g)")]
            sat_fat,
            [StringValue("Trans Fat(g)")]
            trans_fat,
            [StringValue("Cholesterol (mg)")]
            cholesterol,
            [StringValue("Sodium(mg)")]
            sodium,
            [StringValue("Sugar(g)")]
            sugar,
            [StringValue("Carbs(g)")]
            carbs,
            [StringValue("Fiber(g)")]
            fiber,
            [StringValue("Protein(g)")]
            protein

        }
        LinkedList<Types> alist;
        private NutrientsConstants() {
            alist = new LinkedList<Types>();
            // Calories is left out of the list, so it holds nine entries, from total_fat to
            // protein in declaration order.
            alist.AddLast(Types.total_fat);
            alist.AddLast(Types.sat_fat);
            alist.AddLast(Types.trans_fat);
            alist.AddLast(Types.cholesterol);
            alist.AddLast(Types.sodium);
            alist.AddLast(Types.sugar);
            alist.AddLast(Types.carbs);
            alist.AddLast(Types.fiber);
            alist.AddLast(Types.protein);

        }
        public static NutrientsConstants instance;
        /// <summary>
        /// Synchronized makes the null check and the creation one step across threads, so calls
        /// through this method build only one instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static NutrientsConstants getInstance() {
            if (instance == null) {
                instance = new NutrientsConstants();
            }

            return instance;
        }

        public LinkedList<Types> getTypes() {
            return alist;
        }

    }
}
