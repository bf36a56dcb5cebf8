using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;
using Elvotra.commons.util;
using Elvotra.commons.model;
using Elvotra.business.food.db;
using Elvotra.commons.broker;
using System.Collections.Generic;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.business.person.db;
using Elvotra.height.model;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.business.service;


namespace Elvotra.business.height.db
{
    /// <summary>
    /// Broker for a person's height records.
    /// </summary>
    public class HeightDB : ElvotraBroker, HeightBroker
    {
        /// <summary>
        /// The broker is keyed by the string value of DBTypes.Types.HEIGHT in the broker registry.
        /// </summary>
        public HeightDB()
            : base(Utilities.GetStringValue(DBTypes.Types.HEIGHT))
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
            Height anHeight = (Height)aPersistable;
            // The parent person's id comes first and the height's own id last. The order must
            // match the placeholders in HeightFilter.INSERT_SQL.
            object[] parameters = { anHeight.getParent().getId().getFirstId(),
                                      anHeight.getHeight(),
                                      anHeight.getUnits(),
                                      anHeight.getHeightDate(),
                                      anHeight.isActive(),
									  anHeight.getId().getFirstId() };
            conn.execute(HeightFilter.INSERT_SQL, parameters);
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
            Persistable anHeight = null;
            object[] parameters = { aPersistentId.getFirstId() };
            List<Persistable> lHeights = base.retrieveAll(conn, HeightFilter.SELECT_BY_ID_SQL, parameters, this, null);

            // An id with no row yields null. If several rows match, only the first is returned.
            if (lHeights.Count > 0)
            {
                anHeight = lHeights[0];
            }

            return anHeight;
        }

        /// <summary>
        ///  <para>Update the Persistable height.</para>
        /// </summary>
        /// <param name="conn">DBConnection DB connection that must be passed in to keep the
        /// updates in the same transaction</param>
        /// <param name="aPersistable">Persistable Object that must be updated</param>
        /// <exception cref="System.Exception">if the method fails</exception>
        protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
        {
            Height anHeight = (Height)aPersistable;
            // The parent id is not among the update values. The height's id comes last, for the id
            // placeholder of UPDATE_SQL.
            object[] parameters = { anHeight.getHeight(),
                                      anHeight.getUnits(),
                                      anHeight.getHeightDate(),
                                      anHeight.isActive(),
									  anHeight.getId().getFirstId()
				                        };
            conn.execute(HeightFilter.UPDATE_SQL, parameters);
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
            // Delegates to the id overload and passes the height's own id as arguments[0].
            remove(conn, aPersistable.getId(), new object[] { aPersistable.getId().getFirstId() });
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
            // DELETE_SQL takes two parameters: arguments[0], then the id. A null arguments array
            // or an empty one throws here.
            object[] parameters = { arguments[0], aPersistentId.getFirstId() };
            conn.execute(HeightFilter.DELETE_SQL, parameters);
        }
        #endregion

        #region convert
        /// <summary>
        /// get the SqlCeResultSet
        /// </summary>
        /// <param name="rs">SqlCeResultSet</param>
        public override Persistable convert(SqlCeResultSet rs)
        {
            // A new data map is built for every converted row, with the code service fetched from
            // the factory each time. Factory failures propagate.
            CodeService cs = null;
            ServiceFactory lFactory;
            try
            {
                lFactory = AbstractServiceFactory.getInstance();
                cs = lFactory.getCodeService();
            }
            catch (System.Exception e)
            {
                throw e;
            }
            HeightSqlCEDataMap dm = new HeightSqlCEDataMap(cs);
            return dm.convert(rs);
        }

        /// <summary>
        /// Retrieves the heights given the persistent id
        /// </summary>
        /// <param name="Id">PersistentId</param>
        /// <returns>DataLoader</returns>
        public DataLoader getHeightLoader(PersistentId Id)
        {
            PersistentId id = Id;
            // The person data map calls this with the person's id to fill Person.Heights.
            object[] parameters = { id.getFirstId() };

            return new DataLoaderImpl(getDataSource(),
                                      HeightFilter.SELECT_SQL,
                                      parameters,
                                      this);
        }
        #endregion

        #region lookups
        private Elvotra.business.person.db.PersonBroker getPersonBroker()
        {
            Elvotra.business.person.db.PersonBroker lPersonBroker =
                (Elvotra.business.person.db.PersonBroker)BrokerRegistryImpl.
                   getInstance().get(Utilities.GetStringValue(DBTypes.Types.PERSON));

            return lPersonBroker;
        }
        #endregion


        protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
        {
            // Heights cannot be removed this way; every call throws NotImplementedException.
            throw new System.NotImplementedException("Not Implemented");
        }


    }
}
