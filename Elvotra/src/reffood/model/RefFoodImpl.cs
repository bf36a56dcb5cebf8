/*
 * A reference food record whose setters mark it dirty only when a value really changes, so
 * unchanged saves can be skipped. It holds per-serving amount, gram weight and calorie figures,
 * from which it derives a serving's calorie total. It also keeps a list of nutrients. AllNutrients
 * fills that list with a clean placeholder for every nutrient type not yet present and sorts it.
 * That way the list is complete and ordered for display without the record looking modified.
 * rollBack restores the serving amount from the rollback snapshot before the base restore runs.
 */
namespace Elvotra.reffood.model
{
    using System;
    using System.Collections.Generic;
    using Elvotra.commons.model;
    using Elvotra.commons.code;
    using Elvotra.business.refFood.model;
    using Elvotra.business.service;
    using Elvotra.business.util;
    using Elvotra.business.constants;
    using OpenNETCF;

    public class RefFoodImpl: PersistentObject, RefFood
    {
        protected String foodid;

        protected String desc;

        protected Double amountserving;
        
        protected String amount_description;
        
        protected Double weight;

        protected Double foodcalories;

        protected String foodcategory ;

        protected PersistentList nutrientsList;

        ServiceFactory factory;

        ImplementationService anImplementationService;

        /// <summary>
        /// Numbers start at 0.0 and the amount description at an empty string; food number,
        /// description and category stay null until set.
        /// </summary>
        public RefFoodImpl()
        {

            amountserving = 0.0;
            this.weight = 0.0;
            foodcalories = 0.0;

            nutrientsList = new PersistentListImpl();

            // The implementation service is fetched once per instance; populateNullNutrients uses
            // it to create missing nutrients.
            factory = AbstractServiceFactory.getInstance();

            anImplementationService = factory.getImplementationService();

            amount_description = string.Empty;
        }

        #region Members of RefFood Interface ,PersistentObject.Similar,Mutable,Persistable
        /// <summary>
        /// Food number .
        /// </summary>
        public String foodnumber
        {
            get
            {
                return foodid;

            }
            set
            {
                // The != test keeps equal assignments from dirtying the record; the other setters
                // follow the same pattern.
                if (foodid != value)
                {
                    foodid = value;

                    makeDirty();
                }
            }
        }
        /// <summary>
        /// The description.
        /// </summary>
        public String description
        {
            get
            {
                return desc;
            }
            set
            {
                if (desc != value)
                {
                    desc = value;

                    makeDirty();
                }
            }
        }
        /// <summary>
        /// Calorie content.
        /// </summary>
        public Double calories
        {
            get
            {
                return foodcalories;
            }
            set
            {
                if (foodcalories != value)
                {
                    foodcalories = value;

                    makeDirty();
                }
            }
        }

        public  Double amount
        {
            get
            {
                return amountserving;
            }
            set
            {
                if (amountserving != value)
                {
                    amountserving = value;

                    makeDirty();
                }
            }

        }
        public String amountDescription
        {
            get
            {
                return amount_description;
            }
            set
            {
                if (amount_description != value)
                {
                    amount_description = value;

                    makeDirty();
                }
            }

        }
        public Double gramweight
        {
            get
            {
                return weight;
            }
            set
            {
                if (weight != value)
                {
                    weight = value;

                    makeDirty();
                }
            }

        }

        public Double totalservingcalories
        {
            get
            {
                // With weight 50, calories 200 and amount 2 this gives 50 * 200 * 2 / 100 = 200;
                // any factor of 0 gives 0.
                return weight * foodcalories * amountserving / 100;
            }

        }
        
        public String category
        {
            get
            {
                return foodcategory ;
            }
            set
            {
                if ( foodcategory != value )
                {
                    foodcategory = value;

                    makeDirty();
                }
            }
        }
        /// <summary>
        /// Getter and setter for the PersistentList.
        /// </summary>
        public PersistentList Nutrients
        {
            get
            {
                return nutrientsList;
            }

            // Replacing the list does not call makeDirty.
            set
            {
                nutrientsList = value;
            }
        }
        public PersistentList AllNutrients
        {
            get
            {
               // Reading this property can add entries to the list, so a later read of Nutrients
               // shows them too.
               populateNullNutrients();

                return nutrientsList;
            }
        }
     private void populateNullNutrients()
        {
            bool foundNewNutrient = false;
            // The returned code list is not used below; the loop walks the enum values instead.
            LinkedList<NutrientsConstants.Types> nutrientsCodeList = NutrientsConstants.getInstance ().getTypes ();
            Type type = typeof ( NutrientsConstants.Types );
            Enum[ ] values = ( Enum[ ]) OpenNETCF.Enum2.GetValues ( type );
            foreach ( Enum aNutrientType in values )
            {
                NutrientsConstants.Types nType = ( NutrientsConstants.Types )aNutrientType;
                String enumString = OpenNETCF.Enum2.GetName ( typeof ( NutrientsConstants.Types ), nType );
                // The name is parsed back to the enum and converted, giving the integer that
                // nutrientType stores.
                int enumVal = Convert.ToInt32(OpenNETCF.Enum2.Parse(typeof(NutrientsConstants.Types), enumString, true));
                bool foundNutrient= false;

                // A linear scan per enum value, so the work grows with the number of types times
                // the list length.
                foreach ( PersistentObject aPersistentObject in nutrientsList )
                {
                    Nutrient aNutrient = ( Nutrient ) aPersistentObject;

                    if ( aNutrient.nutrientType == enumVal )
                    {
                        foundNutrient = true;
                        break;
                    }
                }
                if ( !foundNutrient )
                {
                    Nutrient nutrient = anImplementationService.createNutrient ();

                    nutrient.nutrientType = enumVal;
                   
                    // Each placeholder gets this food as its parent, then is marked clean and
                    // given a rollback state, so it does not count as a user change.
                    nutrient.setParent ( this );

                    nutrient.makeClean();

                    nutrient.setRollBack();

                    nutrientsList.add ( nutrient );
                    foundNewNutrient = true;
                }

            }

            // makeCleanAll runs only when something was added, so the list as a whole stays clean
            // after padding.
            if ( foundNewNutrient )
                nutrientsList.makeCleanAll();

            //sorting it always just in case this.
            //We need to sort it always as it is used in the multiselect meal list and so.
            nutrientsList.sort(new NutrientComparator());
        }

        public override void rollBack()
        {
            // The amount is set through its property, so makeDirty runs if it differs, and this
            // happens before the base rollBack.
            this.amount = (( RefFood )getRollBack()).amount;
            base.rollBack();
        }

        #endregion
    }
}
