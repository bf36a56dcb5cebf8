/*
 * A search parameter whose value is read as a string id, with null turned into "%" so that a like
 * match accepts any id. accept sends it to the FilterVisitor overload for this type.
 */
namespace Elvotra.business.search.person
{
    using System;
    using Elvotra.business.person.db;
    public class FoodNutrientSearchParameterImpl : SearchParameterImpl
    {
        public FoodNutrientSearchParameterImpl ( Object searchValue )
            : base  ( searchValue )
        {
        }
        public String getID ( )
        {
            // A non-string search value makes this cast throw.
            String id = ( String ) getSearchValue ( );
            if (id != null)
                return id;
            return "%";
        }
        public override Object accept ( FilterVisitor v )
        {
            return v.generateClause ( this );
        }
    }
}
