/*
 * Maps rows of the IDTYPE table to Code objects for the base code reader, which is set up with the
 * ID type constant. Both retrieve queries use the same select of every row, trimmed and sorted by
 * code, and convertCode reads the two columns by position. The insert, update, remove, sequence
 * and in-use members throw NotImplementedException.
 */
using System;
using System.Data.SqlServerCe;

using Elvotra.commons.code;
using Elvotra.business.code;
using Elvotra.business.constants;
using Elvotra.business.service;
using Elvotra.commons.model;
using Elvotra.commons.database;

using Elvotra.business.code.service;

namespace Elvotra.business.code.db
{
	/// <summary>
	/// Reads the ID type codes.
	/// </summary>
	internal class IDTypeDB : CodeDB
	{
		/// <summary>
		/// RTRIM drops trailing padding from both columns, and their order must match convertCode:
		/// code at index 0, description at index 1.
		/// </summary>
		private string SELECT_ALL_SQL =   "SELECT RTRIM(Code), RTRIM(Description) FROM IDTYPE ";
		private string ORDER_BY = " ORDER BY Code ";

		public IDTypeDB()
		:base(CodeConstants.IDTYPE)
		{

		}

		protected override Code convertCode(SqlCeResultSet rs)
		{
			try
			{
				int index = 0;
				Code aCode = null;
				
				// The post-increment reads column 0 here and column 1 on the next line.
				object _code = rs.GetString(index++);  
				string _description = rs.GetString(index++);
				aCode	= new CodeImpl(_code, _description);  

				return aCode;
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		
		protected override string getInsertSql()
		{
			throw new NotImplementedException("Not Implemented");
		}

		protected override string getUpdateSql()
		{
			throw new NotImplementedException("Not Implemented");
		}

		protected override string getRetrieveSql()
		{
			// No WHERE clause, so this returns the same text as getRetrieveAllSql.
			return SELECT_ALL_SQL + ORDER_BY;
		}

		protected override string getRetrieveAllSql()
		{
			return SELECT_ALL_SQL + ORDER_BY;
		}

		protected override string getRemoveSql()
		{
			throw new NotImplementedException("Not Implemented");
		}

		protected override string getSequenceName()
		{
			throw new NotImplementedException("Not Implemented");
		}

		protected override string getInUseSql()
		{
			throw new NotImplementedException("Not Implemented");
		}

		protected override void removeAllById(DBConnection conn, PersistentId aPersistentId, Object[] arguments)
		{
			throw new NotImplementedException("Not Implemented");
		}
	}
}
