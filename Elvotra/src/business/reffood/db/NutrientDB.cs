/*
 * Stores nutrients in the Nutrients table, one row per NutrientID, linked to a food by its food
 * number. insert takes that number from the nutrient's parent, which may be a catalogue RefFood or
 * a logged Food. update falls back to insert when no row matched. convert builds an unchanged
 * NutrientImpl from the three columns that the loaders' SELECT_SQL returns.
 */
using System;
using System.Data.SqlServerCe;
using Elvotra.business.constants;
using Elvotra.business.refFood.model;
using Elvotra.business.util;
using Elvotra.commons.broker;
using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;
using Elvotra.commons.model;
using Elvotra.food.model;
using Elvotra.reffood.model;

namespace Elvotra.business.reffood.db
{
    /// <summary>
    /// Broker for the nutrients of a food, kept per food number: a logged food shows the
    /// nutrients of the catalogue food it was taken from.
    /// </summary>
    public class NutrientDB : ElvotraBroker, NutrientBroker
    {
        /// <summary>
        /// The columns come in the order NutrientID, NutrientType, Amount, which convert reads by
        /// position. The food number is not read back.
        /// </summary>
        public static String SELECT_SQL = " SELECT  NutrientID, NutrientType, Amount  FROM Nutrients  WHERE  FoodNo = ? ";
        public static String INSERT_SQL = "INSERT INTO Nutrients (NutrientID, FoodNo, NutrientType, Amount)  VALUES(?, ?, ?, ?)";
        public static String UPDATE_SQL = "UPDATE Nutrients set NutrientType = ?, Amount = ?  where NutrientID = ?";
        public static String DELETE_SQL = "DELETE FROM Nutrients WHERE  NutrientID = ?";

        public NutrientDB() : base(Utilities.GetStringValue(DBTypes.Types.NUTRIENTS))
        {
        }

        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Nutrient aNutrient = (Nutrient)aPersistable;
            // The arguments follow INSERT_SQL's column order: id, food number, type, amount.
            object[] arguments = { aNutrient.getId().getFirstId(), getFoodNumber(aNutrient), aNutrient.nutrientType, aNutrient.amount };
            conn.execute(INSERT_SQL, arguments);
        }

        /// <summary>
        /// A food's missing nutrients are added as placeholders that count as stored, so the first
        /// change to one of them finds no row to update and inserts it.
        /// </summary>
        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Nutrient aNutrient = (Nutrient)aPersistable;
            object[] arguments = { aNutrient.nutrientType, aNutrient.amount, aNutrient.getId().getFirstId() };
            // A count of zero means no row has this NutrientID. The insert then writes one with
            // the same id and food number, so the next update matches it.
            if (conn.execute(UPDATE_SQL, arguments) == 0)
                insert(conn, aPersistable, unused);
        }

        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            throw new NotImplementedException("Not Implemented");
        }

        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            remove(conn, aPersistable.getId(), arguments);
        }

        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            object[] args = { aPersistentId.getFirstId() };
            conn.execute(DELETE_SQL, args);
        }

        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            throw new NotImplementedException("Not Implemented");
        }

        public override Persistable convert(SqlCeResultSet rs)
        {
            // The index i runs 0, 1, 2 in SELECT_SQL's column order. A column read as the wrong
            // type throws.
            int i = 0;
            Nutrient aNutrient = new NutrientImpl();
            aNutrient.setId(new PersistentIdImpl(rs.GetString(i++)));
            aNutrient.nutrientType = rs.GetInt32(i++);
            aNutrient.amount = rs.GetDouble(i++);
            // makeClean marks the freshly read nutrient as unchanged, so it does not start out
            // dirty.
            aNutrient.makeClean();
            return aNutrient;
        }

        /// <summary>
        /// The nutrients of the food whose food number is the id's first part.
        /// </summary>
        public DataLoader getNutrientLoader(PersistentId id)
        {
            // Convert.ToString turns the id's first part, whatever its type, into the food number
            // string for the query.
            return getNutrientLoader(Convert.ToString(id.getFirstId()));
        }

        public DataLoader getNutrientLoader(String foodno)
        {
            object[] arguments = { foodno };
            return new DataLoaderImpl(getDataSource(), SELECT_SQL, arguments, this);
        }

        private static String getFoodNumber(Nutrient aNutrient)
        {
            Persistable aFood = aNutrient.getParent();
            // A parent that is neither a RefFood nor a Food throws InvalidCastException, and a
            // missing parent throws NullReferenceException when foodnumber is read.
            return aFood is RefFood ? ((RefFood)aFood).foodnumber : ((Food)aFood).foodnumber;
        }
    }
}
