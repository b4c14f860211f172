// Shared by the example and the tests: opens a database as the calling program does, making its
// tables from a schema shipped with the library, runs SQL with its values bound in order, and
// makes the two term databases.
using System;
using System.Data.OleDb;
using System.IO;

static class Db
{
	public static readonly string[] Tables = { "국", "수", "바", "슬", "즐", "창", "통", "행" };

	// Makes sj1.mdb and sj2.mdb from the schema, every table holding rows sno 1..rows with value
	// in sgno and aweekt.
	public static void MakeTerms(int rows, string value)
	{
		foreach (string db in new[] { "sj1.mdb", "sj2.mdb" })
		{
			OleDbConnection term = Open(db, "sj.sql");
			foreach (string table in Tables)
			{
				for (int sno = 1; sno <= rows; sno++)
				{
					Exec(term, "insert into " + table + " (sno, sgno, aweekt) values (?, ?, ?)", sno, value, value);
				}
			}
			term.Close();
		}
	}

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
