/*
 * Stores user id records in SQL Server CE through the DBBroker insert, select, update and remove
 * hooks, binding positional argument arrays to the UserIDFilter statements. convert turns rows
 * back into objects by wrapping a freshly obtained code service in a UserIDSqlCEDataMap. The id
 * type is stored as its code string, next to the password, active flag, email and the parent's id.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;

using Elvotra.business.id.model;
using Elvotra.business.util;
using Elvotra.business.service;
using Elvotra.business.code.service;
using Elvotra.commons.model;
using Elvotra.commons.broker;
using Elvotra.commons.database;
using Elvotra.commons.brokerimpl;
using Elvotra.business.person.db;

namespace Elvotra.business.id.db
{
	/// <summary>
	/// Summary description for UserIDDB
	/// </summary>
	public class UserIDDB : ElvotraBroker, UserIDBroker
	{
		/// <summary>
		/// The broker is registered under the string value of the USERID type constant.
		/// </summary>
		public UserIDDB()
            : base(Elvotra.business.util.Utilities.GetStringValue(Elvotra.business.constants.DBTypes.Types.USERID))
		{
		}


		protected override void insert(DBConnection conn, Persistable aPersistable, object[] unused)
		{
			UserID aUserID = (UserID)aPersistable;
			// Binds by position to INSERT_SQL: the record's own id comes first, the parent's id
			// last, and the id type is reduced to its CodeString.
			object[] arguments = {aUserID.getId().getFirstId(),
									 aUserID.password,
									 aUserID.getIDType().CodeString,
									 aUserID.isActive(),
									 aUserID.email,
									 aUserID.getParent().getId().getFirstId()
								 };

			conn.execute(UserIDFilter.INSERT_SQL, arguments);
		}


		protected override Persistable select(DBConnection conn, PersistentId aPersistentId, object[] unused)
		{
			Persistable result = null;

			object[] arguments = { aPersistentId.getFirstId() };

            // Queries by the first id component only. The first matching row is returned, or null
            // when none match.
            List<Persistable> useridList = retrieveAll(conn, UserIDFilter.SELECT_BY_ID_SQL, arguments, this, null);
			if (useridList.Count > 0)
				result = useridList[0];

			return result;
		}


		protected override void update(DBConnection conn, Persistable aPersistable, object[] unused)
		{
			UserID aUserID = (UserID)aPersistable;
			// Every stored field except the parent link is rewritten. This order (password, type
			// code, email, active flag) differs from insert's order, and the id ends the list to
			// match UPDATE_SQL.
			object[] arguments = { 
									aUserID.password,
                                    aUserID.getIDType().CodeString,
                                    aUserID.email,
									aUserID.isActive(),
									aUserID.getId().getFirstId()
								 };

			conn.execute(UserIDFilter.UPDATE_SQL, arguments);
		}


		protected override void remove(DBConnection conn, Persistable aPersistable, object[] arguments)
		{
			PersistentId aPersistentId = aPersistable.getId();
			// Caller-supplied arguments are discarded, so both delete parameters become this
			// record's first id.
			arguments = new Object[] { aPersistable.getId().getFirstId() };

			remove(conn, aPersistentId, arguments);
		}


		protected override void remove(DBConnection conn, PersistentId aPersistentId, object[] arguments)
		{
			// Direct callers must pass at least one argument, because arguments[0] is read
			// unconditionally.
			object[] args = { arguments[0], aPersistentId.getFirstId() };

			conn.execute(UserIDFilter.DELETE_SQL, args);

		}


		public override Persistable convert(SqlCeResultSet rs)
		{

			CodeService aCodeService = null;
			ServiceFactory aServiceFactory;
			try
			{
				aServiceFactory = AbstractServiceFactory.getInstance();
				// A new code service is requested on every convert call. Factory exceptions
				// propagate unchanged.
				aCodeService = aServiceFactory.getCodeService();
			}
			catch (Exception e)
			{
				throw e;
			}
			UserIDSqlCEDataMap aUserIDSqlCEDataMap = new UserIDSqlCEDataMap(aCodeService);

			return aUserIDSqlCEDataMap.convert(rs);
		}



		public DataLoader getUserIDLoader(PersistentId Id)
		{
			PersistentId id = Id;
			object[] arguments = { id.getFirstId() };
			// The loader receives the connection pool, SELECT_SQL, the id's first component and
			// this broker.
			return new DataLoaderImpl(getDataSource(), UserIDFilter.SELECT_SQL, arguments, this);
		}


		private PersonBroker getPersonBroker()
		{
            // The cast throws if the registry's PERSON entry is not a PersonBroker.
            PersonBroker aPersonBroker = (PersonBroker)BrokerRegistryImpl.getInstance().get(Elvotra.business.util.Utilities.GetStringValue(Elvotra.business.constants.DBTypes.Types.PERSON));
			return aPersonBroker;
		}


		#region not used

		protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, object[] arguments)
		{
			// Bulk removal by id always throws for user ids.
			throw new NotImplementedException("Not Implemented");
		}


		#endregion
	}
}
