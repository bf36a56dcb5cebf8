using Elvotra.commons.brokerimpl;
using Elvotra.commons.database;


namespace Elvotra.commons.brokerimpl
{

	public abstract class ElvotraBroker : DBBroker
	{
		public ElvotraBroker(string type): base(type)
		{
		}


		/// <summary>
		/// Every broker derived from this class draws connections from the pool returned by
		/// ElvotraDatasourceConnectionPool.getInstance.
		/// </summary>
		protected override DataSourceConnectionPool getDataSource()
		{
			return ElvotraDatasourceConnectionPool.getInstance();
		}


		protected object getNextId(string sequenceName, DBConnection conn)
		{
			return new DBIdGenerator(sequenceName, conn).getNextId();
		}
	}
}
