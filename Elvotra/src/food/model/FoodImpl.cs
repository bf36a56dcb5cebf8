/*
 * Persistent food model that holds serving weight, calories per serving, serving count,
 * descriptions, a category and a list of nutrients. Each value setter marks the object dirty only
 * when the new value differs from the stored one. Total calories are computed on read rather than
 * stored. Reading AllNutrients adds a placeholder nutrient for every NutrientsConstants.Types
 * value the list lacks, then sorts the list. rollBack restores the serving count from the rollback
 * snapshot before the base rollback runs.
 */
using System;

using OpenNETCF;

using Elvotra.business.code.service;
using Elvotra.business.constants;
using Elvotra.business.service;
using Elvotra.business.refFood.model;
using Elvotra.business.util;
using Elvotra.commons.model;

namespace Elvotra.food.model
{
    public class FoodImpl : PersistentObject, Food
    {
        private double sswght;
        private double singleservingscalories;        
        private double totalservings;
        private String foodid, desc, food_descValue, food_codegroupvalue;                
       
        ServiceFactory factory;
        PersistentList nutrientsList;
        ImplementationService anImplementationService;

        /// <summary>
        /// Every new food gets a fresh Guid id and an implementation service, which
        /// populateNullNutrients later uses to create placeholder nutrients.
        /// </summary>
        public FoodImpl()
            :base()
        {
            sswght = 0;
            singleservingscalories = 0;
            totalservings = 0;
            nutrientsList = new PersistentListImpl();

            setId(new PersistentIdImpl(Guid.NewGuid()));
            factory = AbstractServiceFactory.getInstance();
            anImplementationService = factory.getImplementationService();
        }

        #region Food Interface        
        public String foodnumber
        {
            // Comparing before assigning keeps an unchanged value from flagging the object as
            // dirty.
            set { if (foodid != value) { foodid = value; makeDirty(); } }
            get { return foodid; }
        }

        public double singleservingcalories
        {
            set { if (singleservingscalories != value) { singleservingscalories = value; makeDirty(); } }
            get { return singleservingscalories; }
        }


        public string unit_desc
        {
            set { if (desc != value) {desc = value; makeDirty(); } }
            get { return desc; }
        }

        /// <summary>
        /// Computed from two other values, so it has no setter and no dirty tracking. For example,
        /// 150 calories per serving times 2.5 servings gives 375.
        /// </summary>
        public double totalservingcalories
        {           
            get { return singleservingcalories * totalservings; }
        }

        public double singleservingweight
        {
            set { if (sswght != value) { sswght = value; makeDirty(); } }
            get { return sswght; }
        }

        public double totalservingscount
        {            
            set { if (totalservings != value) { totalservings = value; makeDirty(); } }
            get { return totalservings; }
        }

        public string food_desc
        {            
            set { if (food_descValue != value) { food_descValue = value; makeDirty(); } }
            get { return food_descValue; }
        }
        public string category
        {            
            set { if (food_codegroupvalue != value) { food_codegroupvalue = value; makeDirty(); } }
            get { return food_codegroupvalue; }
        }
         
        #region Nutrients
        public PersistentList Nutrients
        {
            // Replaces the whole list without calling makeDirty.
            set { nutrientsList = value; }
            get { return nutrientsList; }
        }


        /// <summary>
        /// Reading this property changes the list, because it can add placeholders and always
        /// sorts.
        /// </summary>
        public PersistentList AllNutrients
        {
            get {
                populateNullNutrients();
                return nutrientsList;
            }
        }

        #endregion

        #endregion

        #region private methods
        
        private void populateNullNutrients()
        {
            bool isdirty = false;
            NutrientsConstants.getInstance().getTypes();            
            foreach (Enum aType in Enum2.GetValues(typeof(NutrientsConstants.Types)))
            {                
                NutrientsConstants.Types anItem = (NutrientsConstants.Types)((object)aType);                
                String item = Enum2.GetName(typeof(NutrientsConstants.Types), anItem);
                // Takes each enum value's integer through a name round-trip, so it can be compared
                // with nutrientType.
                int type = Convert.ToInt32(Enum2.Parse(typeof(NutrientsConstants.Types), item, true));

                bool present = false;
                // Linear scan, so the total cost is the number of types times the list length.
                foreach (PersistentObject anObj in nutrientsList)
                {
                    Nutrient aNutrient = (Nutrient)anObj;
                    if (aNutrient.nutrientType == type)
                    {
                        present = true;
                        break;
                    }
                }
                if(present == false)
                {
                    // The placeholder is linked to this food and marked clean, so filling in a gap
                    // does not count as a user edit.
                    Nutrient aNutrient = anImplementationService.createNutrient();
                    aNutrient.nutrientType = type;

                    aNutrient.setParent(this);

                    aNutrient.makeClean();
                    nutrientsList.add(aNutrient);
                    isdirty = true;
                }
            }
            if (isdirty == true)
            {
                // Runs only when a placeholder was added, so the list is not reported as modified
                // because of the fill-in.
                nutrientsList.makeCleanAll();
            }
            // Sorting runs on every read, even when nothing was added.
            nutrientsList.sort(new NutrientComparator());
        }

        #endregion

        public override void rollBack()
        {
            // Restores the serving count from the snapshot through the property setter, before
            // base.rollBack runs.
            totalservingscount = ((Food)getRollBack()).totalservingscount;
            base.rollBack();
        }


    }
}
