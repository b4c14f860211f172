// Stand-in for System.Data.OleDb with the Jet provider (Access .mdb), which exists only on Windows.
// It holds only the members JuchaAssigner calls and hands the SQL to SQLite (Microsoft.Data.Sqlite):
// the file named by "Data Source=" is opened as an SQLite database, relative to the current folder,
// and, as in OLE DB, each ? outside a quoted string takes the parameters in the order they were added.
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		internal readonly SqliteConnection Sqlite;

		public OleDbConnection(string connectionString)
		{
			var settings = new DbConnectionStringBuilder { ConnectionString = connectionString };
			// No pooling: a pooled handle would keep the file of the folder it was first opened in.
			Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = (string)settings["Data Source"], Pooling = false }.ToString());
		}

		public void Open() => Sqlite.Open();

		public void Close() => Sqlite.Close();

		public void Dispose() => Sqlite.Dispose();
	}

	public class OleDbParameterCollection
	{
		internal readonly List<object> Values = new List<object>();

		// OLE DB binds by position, so the name is not used.
		public void AddWithValue(string parameterName, object value) => Values.Add(value);
	}

	public class OleDbCommand
	{
		private readonly string commandText;
		private readonly OleDbConnection connection;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			commandText = cmdText;
			this.connection = connection;
		}

		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = ToSqlite())
			{
				return command.ExecuteNonQuery();
			}
		}

		public OleDbDataReader ExecuteReader() => new OleDbDataReader(ToSqlite().ExecuteReader());

		// Numbers each ? outside a quoted string as @p0, @p1, ... and binds the values in order.
		private SqliteCommand ToSqlite()
		{
			var sql = new StringBuilder();
			bool quoted = false;
			int position = 0;
			foreach (char c in commandText)
			{
				if (c == '\'') quoted = !quoted;
				if (c == '?' && !quoted) sql.Append("@p").Append(position++);
				else sql.Append(c);
			}
			SqliteCommand command = connection.Sqlite.CreateCommand();
			command.CommandText = sql.ToString();
			for (int i = 0; i < Parameters.Values.Count; i++)
			{
				command.Parameters.AddWithValue("@p" + i, Parameters.Values[i]);
			}
			return command;
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader) => this.reader = reader;

		public bool Read() => reader.Read();

		// DBNull for a NULL column, as OLE DB gives.
		public object this[int ordinal] => reader[ordinal];

		// A second Close does nothing.
		public void Close() => reader.Close();
	}
}
