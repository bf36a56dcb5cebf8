/*
 * Stores goal records through the shared broker base, each statement taking its parameters in a
 * fixed order for the SQL in GoalFilter. Reads go through select or getGoalLoader, both of which
 * pass this broker as the row converter. convert builds each goal with a GoalSqlCEDataMap, backed
 * by the code service that the service factory supplies. Inserts save the parent's id alongside
 * the goal's own id.
 */
using System;
using System.Collections.Generic;
using Elvotra.commons.brokerimpl;
using Elvotra.business.util;
using Elvotra.business.constants;
using Elvotra.commons.model;
using Elvotra.commons.database;
using System.Data.SqlServerCe;
using Elvotra.business.code.service;
using Elvotra.business.service;
using Elvotra.commons.broker;
using Elvotra.business.person.db;

namespace Elvotra.business.goals.db
{
    public class GoalDB : ElvotraBroker, GoalBroker
    {
		public GoalDB() : 
			base(Utilities.GetStringValue(DBTypes.Types.GOAL)) {}

		protected override void insert(DBConnection conn, Persistable aPersistable, Object[] arguments)
        {
            Goal aGoal = (Goal)aPersistable;
            // The order must match INSERT_SQL's parameters, and the goal needs a parent, or
            // getParent().getId() throws.
            Object[] values = 
                new Object[]{
					aGoal.getId().getFirstId(),
					aGoal.getParent().getId().getFirstId(),
					aGoal.getCalories(),		        
					aGoal.getTargetWeight(),
					aGoal.getUnits(),
					aGoal.getStartDate(),
					aGoal.getEndDate(),
		            aGoal.isActive()
		        };
            conn.execute(GoalFilter.INSERT_SQL, values);
        }

        protected override Persistable select(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
        {
			Persistable aGoal = null;

			Object[] values = new Object[]{ aPersistentId.getFirstId() };

			// Only the first matching row is returned, and no rows gives null.
			List<Persistable> list = retrieveAll(conn, GoalFilter.SELECT_BY_ID_SQL, values, this, null);

			if( list.Count > 0 )
				aGoal = list[0];

            return aGoal;
        }

		protected override void update(DBConnection conn, Persistable aPersistable, Object[] arguments)
		{
			Goal aGoal = (Goal)aPersistable;
			// Here the id comes last, after the editable columns, to match UPDATE_SQL's parameter
			// order.
			Object[] values =
				new Object[]{
					aGoal.getCalories(),		        
					aGoal.getTargetWeight(),
					aGoal.getUnits(),
					aGoal.getStartDate(),
					aGoal.getEndDate(),
					aGoal.isActive(),
					aGoal.getId().getFirstId()
				};

			conn.execute(GoalFilter.UPDATE_SQL, values);
		}

        protected override void remove(DBConnection conn, Persistable aPersistable, Object[] arguments)
        {
			PersistentId aId = aPersistable.getId();
			// The id also becomes the argument array, so the delete below receives the id in both
			// of its parameters.
			Object[] values = new Object[]{ aPersistable.getId().getFirstId() };
			remove(conn, aId, values);
        }

		protected override void remove(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
		{
			// arguments must hold at least one element, or indexing it throws.
			Object[] values = 
                new Object[]{ 
					arguments[0],					
                	aPersistentId.getFirstId()
                };

			conn.execute(GoalFilter.DELETE_SQL, values);
		}

        public override Persistable convert(SqlCeResultSet rs)
        {
            CodeService aCodeService = null;

			try
			{
			    ServiceFactory aServiceFactory = AbstractServiceFactory.getInstance();
				aCodeService = aServiceFactory.getCodeService();
			}
			catch( Exception e )
			{
				throw e;
			}

			GoalSqlCEDataMap aDataMap = new GoalSqlCEDataMap(aCodeService);
			return aDataMap.convert(rs);
        }

		public DataLoader getGoalLoader( PersistentId Id)
		{
			Object[] values = new Object[]{ Id.getFirstId() };
			// The loader gets the data source, SELECT_SQL with the id as its only parameter, and
			// this broker to convert rows.
			return new DataLoaderImpl(getDataSource(), 
				GoalFilter.SELECT_SQL, values, this);
		}

		private PersonBroker getPersonBroker()
		{
			PersonBroker aBroker = 
				(PersonBroker)BrokerRegistryImpl.getInstance().
				get(Utilities.GetStringValue(DBTypes.Types.PERSON));

			return aBroker;
		}

		protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
		{
			throw new NotImplementedException("Not Implemented");
		}
	}
}
