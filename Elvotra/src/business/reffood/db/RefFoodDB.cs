using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;
using Elvotra.commons.util;
using Elvotra.commons.model;
using Elvotra.business.food.db;
using Elvotra.commons.broker;
using System.Collections.Generic;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.commons.search;
using Elvotra.reffood.model;
using Elvotra.business.reffood;
using System.Linq;
using Elvotra.business.search.person;
using System;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.business.service;

namespace Elvotra.business.reffood.db
{
    /// <summary>
    /// Broker for the reference food catalogue. It maps RefFood objects to rows through the SQL
    /// held in RefFoodFilterImpl.
    /// </summary>
    public class RefFoodDB : ElvotraBroker, RefFoodBroker
    {
        /// <summary>
        /// The broker is keyed by the string value of DBTypes.Types.REFFOOD. Other brokers find
        /// this one in the registry under that same string, as FoodDB.getRefFoodBroker does.
        /// </summary>
        public RefFoodDB()
            : base(Utilities.GetStringValue(DBTypes.Types.REFFOOD))
        {
        }

        #region update
        /// <summary>
        ///   <para>Store the given Persistable object into the DB.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// inserts in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be saved to the DB</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            RefFood lFood = (RefFood)aPersistable;

            // The order must match the placeholders in RefFoodFilterImpl.INSERT_SQL: the id first,
            // then the seven catalogue fields.
            object[] parameters = {
                                    lFood.getId().getFirstId(),
                                    lFood.foodnumber,
                                    lFood.description,
                                    lFood.amount,
                                    lFood.amountDescription,
                                    lFood.gramweight,
                                  lFood.calories,
                                  lFood.category
								};
            conn.execute(RefFoodFilterImpl.INSERT_SQL, parameters);
        }

        /// <summary>
        ///  <para>Select the Persistable using its Id.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// selects in the same transaction</param>
        /// <param name="aPersistentId">PersistentId Id of the Object to be retrieved</param>
        /// <returns>Persistable object that is being retrieved.</returns>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
        {
            Persistable lFood = null;
            object[] parameters = { aPersistentId.getFirstId() };
            List<Persistable> lLifts = base.retrieveAll(conn, RefFoodFilterImpl.SELECT_SQL, parameters, this, null);

            // An id with no row yields null rather than an exception. If several rows match, only
            // the first is returned.
            if (lLifts.Count > 0)
            {
                lFood = lLifts[0];
            }

            return lFood;
        }

        /// <summary>
        ///  <para>Update the Persistable reference food.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// updates in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be updated</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            RefFood lFood = (RefFood)aPersistable;
            // Unlike insert, the id comes last here, after the seven values being set, because it
            // fills the id placeholder of UPDATE_SQL.
            object[] parameters = {
                                      lFood.foodnumber,
                                      lFood.description,
                                      lFood.amount,
                                      lFood.amountDescription,
                                      lFood.gramweight,
                                      lFood.calories,
                                      lFood.category,
                                      lFood.getId().getFirstId()
				                        };
            conn.execute(RefFoodFilterImpl.UPDATE_SQL, parameters);
        }
        #endregion

        #region remove
        /// <summary>
        ///   <para>Remove the given Persistable object from the DB.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// removals in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be removed from the DB</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
        {
            // Both remove overloads run the same DELETE_SQL with the id as the only parameter. The
            // arguments array is ignored.
            RefFood lFood = (RefFood)aPersistable;
            object[] parameters = { lFood.getId().getFirstId() };
            conn.execute(RefFoodFilterImpl.DELETE_SQL, parameters);
        }

        /// <summary>
        ///  <para>Delete the Persistable using its Id.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// removals in the same transaction</param>
        /// <param name="aPersistentId">PersistentId Id of the Object to be removed </param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            object[] parameters = { aPersistentId.getFirstId() };
            conn.execute(RefFoodFilterImpl.DELETE_SQL, parameters);
        }
        #endregion

        #region convert
        /// <summary>
        /// get the SqlCeResultSet
        /// </summary>
        /// <param name="rs">SqlCeResultSet</param>
        public override Persistable convert(SqlCeResultSet rs)
        {
            // A new data map is built for every converted row, and the code service is fetched
            // from the factory each time. A failure getting the factory or the service propagates
            // to the caller.
            CodeService cs = null;
            ServiceFactory lFactory;
            try
            {
                lFactory = AbstractServiceFactory.getInstance();
                cs = lFactory.getCodeService();
            }
            catch (Exception e)
            {
                throw e;
            }
            RefFoodSqlCEDataMap dm = new RefFoodSqlCEDataMap(cs);
            return dm.convert(rs);
        }

        /// <summary>
        /// Retrieves a food given the food persistent id
        /// </summary>
        /// <param name="Id">PersistentId</param>
        /// <returns>DataLoader</returns>
        public DataLoader getFoodLoader(PersistentId Id)
        {
            PersistentId id = Id;
            // The loader gets this broker's data source, the by-id SELECT with this id, and this
            // broker as the row converter.
            object[] parameters = { id.getFirstId() };

            return new DataLoaderImpl(getDataSource(),
                                      RefFoodFilterImpl.SELECT_SQL,
                                      parameters,
                                      this);
        }


        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            // Catalogue foods cannot be removed this way; every call throws
            // NotImplementedException.
            throw new NotImplementedException("Not Implemented");
        }
        #endregion
        #region queries

        /// <summary>
        /// Get the list of Foods 
        /// </summary>
        /// <param name="aSearchParameter">SearchParameter</param>
        public List<RefFood> retrieveFoods(SearchParameter aSearchParameter)
        {
            Filter lFilter = new RefFoodFilterImpl();
            SearchParameter aLocalSearchParameter = null;
            // The filter works on a collection parameter, so a single parameter is wrapped in a
            // one-element collection. A collection is passed through unchanged.
            if (!aSearchParameter.isCollection())
            {
                List<SearchParameter> lList = new List<SearchParameter>();
                lList.Add(aSearchParameter);
                aLocalSearchParameter = new CollectionsearchParameterImpl(lList);
            }
            else
            {
                aLocalSearchParameter = aSearchParameter;
            }
            SearchClause lSearchClause = lFilter.generateQuery(aLocalSearchParameter);

            object[] arguments = lSearchClause.getArguments().ToArray();

            string lQuery = lSearchClause.getSearchQuery();
            // A generated query that ends in a bare keyword such as WHERE is not run; an empty
            // list is returned instead.
            bool invalid = checkReserved(lQuery);

            List<Persistable> lList1 = invalid ? new List<Persistable>() : base.retrieveAll(lSearchClause.getSearchQuery(),
                                arguments,
                                this, null);

            // Every row comes back through this broker's convert, so each element is a RefFood.
            List<RefFood> lList2 = lList1.ConvertAll<RefFood>(PersistableToRefFood);

            return lList2;
        }

        /// <summary>
        /// Converter for List.ConvertAll. Anything that is not a RefFood throws
        /// InvalidCastException.
        /// </summary>
        public static RefFood PersistableToRefFood(Persistable pf)
        {
            return (RefFood)pf;

        }
        /// <summary>
        /// These keywords, found at the end of a generated query, mean nothing follows them.
        /// </summary>
        static string[] reserved = { "WHERE", "OR", "AND", "JOIN" };
        /// <summary>
        /// The match is a case-sensitive suffix test on the trimmed query. A query ending in
        /// "FLOOR" matches because it ends in "OR"; one ending in "floor" does not.
        /// </summary>
        private bool checkReserved(string query)
        {
            int i = 0;
            bool b = false;
            for (; i < reserved.Length; i++)
            {
                if (query.Trim().EndsWith(reserved[i]))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Get the list of Foods 
        /// </summary>
        /// <param name="aSearchParameter">SearchParameter</param>
        public DataIterator retrieveFoodIterator(SearchParameter aSearchParameter)
        {
            Filter lFilter = new RefFoodFilterImpl();
            SearchParameter aLocalSearchParameter = null;
            if (!aSearchParameter.isCollection())
            {
                List<SearchParameter> lList = new List<SearchParameter>();
                lList.Add(aSearchParameter);
                aLocalSearchParameter = new CollectionsearchParameterImpl(lList);
            }
            else
            {
                aLocalSearchParameter = aSearchParameter;
            }
            SearchClause lSearchClause = lFilter.generateQuery(aLocalSearchParameter);

            object[] arguments = lSearchClause.getArguments().ToArray();

            string lQuery = lSearchClause.getSearchQuery();
            bool invalid = checkReserved(lQuery);

            // When the query is rejected, no SQL is run and an iterator built from nulls is
            // returned.
            DataIterator lIter = invalid ? new DBDataIterator(null, null, null) :
                                retrieve(lSearchClause.getSearchQuery(), arguments, this);

            return lIter;
        }

        /// <summary>
        /// Get the list of favorite Foods 
        /// </summary>
        /// <param name="aSearchParameter">SearchParameter</param>
        public DataIterator retrieveFavoriteFoodsIterator(SearchParameter aSearchParameter)
        {
            // Favourites use their own filter, and the result is grouped and ranked below.
            Filter lFilter = new FavoritesFoodFilterImpl();
            SearchParameter aLocalSearchParameter = null;
            if (!aSearchParameter.isCollection())
            {
                List<SearchParameter> lList = new List<SearchParameter>();
                lList.Add(aSearchParameter);
                aLocalSearchParameter = new CollectionsearchParameterImpl(lList);
            }
            else
            {
                aLocalSearchParameter = aSearchParameter;
            }
            SearchClause lSearchClause = lFilter.generateQuery(aLocalSearchParameter);

            object[] arguments = lSearchClause.getArguments().ToArray();

            // The leading spaces keep the appended clause apart from the generated text. Expr1 is
            // not in the GROUP BY list, so it has to be an aggregate alias in the generated
            // select. Rows come out with the highest Expr1 first.
            string lQuery =lSearchClause.getSearchQuery() + "   GROUP BY FoodNo, Food_Desc, Unit_Desc, SingleServWght, FdGrp_Cd, Calories  ORDER BY Expr1 DESC ";
            // The generated clause is checked, before the GROUP BY is appended.
            bool invalid = checkReserved(lSearchClause.getSearchQuery());

            DataIterator lIter = invalid ? new DBDataIterator(null, null, null) : retrieve(lQuery, arguments, this);

            return lIter;
        }

        #endregion
        protected override void storeChildren(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            // A catalogue food's children are its nutrients.
            storeNutrients(conn, (RefFood)aPersistable);

        }
        
        private void storeNutrients(DBConnection conn, RefFood aFood)
        {
            // The nutrient broker receives the food's PersistentId itself, not its first id value.
            object[] parameters = { aFood.getId() };
            getNutrientBroker().storeAll(aFood.Nutrients, parameters);
        }
        public NutrientBroker getNutrientBroker()
        {
            // The nutrient broker is looked up in the registry on every call, under the NUTRIENTS
            // string.
            NutrientBroker lNutrientBroker = (NutrientBroker)BrokerRegistryImpl.getInstance().get(Utilities.GetStringValue(DBTypes.Types.NUTRIENTS));
            return lNutrientBroker;
        }

    }
}
