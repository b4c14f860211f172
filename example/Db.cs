// Shared by the example and the tests: opens a database as the calling program does, making its
// tables from a schema shipped with the library, and runs SQL with its values bound in order.
using System;
using System.Data.OleDb;
using System.IO;

static class Db
{
	public static OleDbConnection Open(string db, string schema = null)
	{
		var conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
		conn.Open();
		if (schema != null)
		{
			Exec(conn, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, schema)));
		}
		return conn;
	}

	public static void Exec(OleDbConnection conn, string sql, params object[] values)
	{
		var cmd = new OleDbCommand(sql, conn);
		foreach (object value in values)
		{
			cmd.Parameters.AddWithValue("?", value);
		}
		cmd.ExecuteNonQuery();
	}
}
