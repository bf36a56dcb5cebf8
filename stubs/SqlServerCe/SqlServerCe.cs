// Stand-in for Microsoft's System.Data.SqlServerCe (SQL Server Compact), with only the members
// Elvotra calls. It hands every call on to SQLite through Mono.Data.Sqlite; the database file is an
// SQLite file. It is not Microsoft's implementation.
using System;
using System.Data;
using System.Data.SqlTypes;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	[Flags]
	public enum ResultSetOptions { None = 0, Updatable = 1, Scrollable = 2, Sensitive = 4, Insensitive = 8 }

	public enum CommitMode { Deferred = 0, Immediate = 1 }

	public class SqlCeConnection : IDisposable
	{
		private SqliteConnection connection = new SqliteConnection();
		private string connectionString;

		// "Data Source = file.sdf" as SQL CE takes it. Guids are kept as text, so a Guid bound as a
		// parameter, one written as text by hand and one read back with GetString all agree.
		public string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				connection.ConnectionString = value + ";BinaryGUID=False";
			}
		}

		public void Open() { connection.Open(); }

		public void Close() { connection.Close(); }

		public void Dispose() { connection.Dispose(); }

		public SqlCeCommand CreateCommand() { return new SqlCeCommand(connection.CreateCommand()); }

		// SQLite knows no repeatable read: the stricter serializable level stands in for it.
		public SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			return new SqlCeTransaction(connection.BeginTransaction(isolationLevel == IsolationLevel.RepeatableRead ? IsolationLevel.Serializable : isolationLevel));
		}
	}

	public class SqlCeTransaction
	{
		internal SqliteTransaction transaction;

		internal SqlCeTransaction(SqliteTransaction transaction) { this.transaction = transaction; }

		/// <summary>
		/// The mode is ignored in this stub, so Immediate does not force the flush to disk that SQL
		/// Server Compact's Commit does, and SQLite's own commit runs either way.
		/// </summary>
		public void Commit(CommitMode mode) { transaction.Commit(); }

		public void Rollback() { transaction.Rollback(); }
	}

	public class SqlCeParameter
	{
		private SqliteParameter parameter;

		internal SqlCeParameter(SqliteParameter parameter) { this.parameter = parameter; }

		public object Value
		{
			get { return parameter.Value; }
			set
			{
				if (value == null || value is INullable && ((INullable)value).IsNull)
					parameter.Value = DBNull.Value;
				else if (parameter.DbType == DbType.String && !(value is string))
					parameter.Value = Convert.ToString(value);
				else
					parameter.Value = value;
			}
		}
	}

	public class SqlCeParameterCollection
	{
		private SqliteParameterCollection parameters;

		internal SqlCeParameterCollection(SqliteParameterCollection parameters) { this.parameters = parameters; }

		public int Count { get { return parameters.Count; } }

		public SqlCeParameter AddWithValue(string parameterName, object value)
		{
			SqlCeParameter aParameter = new SqlCeParameter(parameters.AddWithValue(parameterName, null));
			aParameter.Value = value;
			return aParameter;
		}

		public SqlCeParameter Add(string parameterName, SqlDbType type)
		{
			return new SqlCeParameter(parameters.Add(parameterName, toDbType(type)));
		}

		private static DbType toDbType(SqlDbType type)
		{
			switch (type)
			{
				case SqlDbType.DateTime: return DbType.DateTime;
				case SqlDbType.UniqueIdentifier: return DbType.Guid;
				case SqlDbType.Bit: return DbType.Boolean;
				case SqlDbType.Int: return DbType.Int32;
				case SqlDbType.Float: return DbType.Double;
				// Every other type, such as BigInt or Money, becomes text here, and the Value
				// setter then stores a non-string value as a string, where SQL Server Compact
				// keeps it typed.
				default: return DbType.String;
			}
		}
	}

	public class SqlCeCommand : IDisposable
	{
		private SqliteCommand command;
		private SqlCeTransaction transaction;

		internal SqlCeCommand(SqliteCommand command)
		{
			this.command = command;
			Parameters = new SqlCeParameterCollection(command.Parameters);
		}

		public string CommandText
		{
			get { return command.CommandText; }
			set { command.CommandText = value; }
		}

		public SqlCeTransaction Transaction
		{
			get { return transaction; }
			set
			{
				transaction = value;
				command.Transaction = value == null ? null : value.transaction;
			}
		}

		public SqlCeParameterCollection Parameters { get; private set; }

		// SQLite prepares each statement when it runs.
		public void Prepare() { }

		public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }

		/// <summary>
		/// The options are ignored in this stub, so Updatable or Scrollable gives no updatable or
		/// scrollable cursor as it does in SQL Server Compact.
		/// </summary>
		public SqlCeResultSet ExecuteResultSet(ResultSetOptions options) { return new SqlCeResultSet(command); }

		public void Dispose() { command.Dispose(); }
	}

	// A forward-only result set over a SQLite reader; ReadFirst runs the query again.
	public class SqlCeResultSet : IDisposable
	{
		private SqliteCommand command;
		private SqliteDataReader reader;
		private bool started;

		internal SqlCeResultSet(SqliteCommand command)
		{
			this.command = command;
			reader = command.ExecuteReader();
		}

		public int FieldCount { get { return reader.FieldCount; } }

		public bool Read()
		{
			started = true;
			return reader.Read();
		}

		public bool ReadFirst()
		{
			if (started)
			{
				reader.Close();
				reader = command.ExecuteReader();
			}
			return Read();
		}

		public string GetString(int i) { return reader.GetString(i); }
		public Guid GetGuid(int i) { return reader.GetGuid(i); }
		public double GetDouble(int i) { return reader.GetDouble(i); }
		public bool GetBoolean(int i) { return reader.GetBoolean(i); }
		public DateTime GetDateTime(int i) { return reader.GetDateTime(i); }
		public int GetInt32(int i) { return reader.GetInt32(i); }
		public object GetValue(int i) { return reader.GetValue(i); }
		public bool IsDBNull(int i) { return reader.IsDBNull(i); }

		public void Close() { reader.Close(); }

		public void Dispose() { reader.Dispose(); }
	}
}
