using Elvotra.reffood.model;

namespace Elvotra.business.refFood.model
{
    /// <summary>
    /// A reference food found among a person's favourites, with the number of times it was eaten.
    /// </summary>
    public class FavoriteFoodImpl : RefFoodImpl, FavoriteFood
    {
        private int count;

        public FavoriteFoodImpl() : base()
        {
        }

        public int counter
        {
            get { return count; }
            set { count = value; }
        }
    }
}
