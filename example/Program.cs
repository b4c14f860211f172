// The calling program's part: in a working folder of its own, rebuilt on each run, it lays down
// usd.ini, orid.ini and the three databases with a few sample rows, calls set_jucha, and prints
// every table of sj1.mdb and sj2.mdb.
using System;
using System.Data.OleDb;
using System.IO;
using set_jucha_aweekt;
using static Db;

string work = Path.Combine(AppContext.BaseDirectory, "work");
if (Directory.Exists(work))
{
	Directory.Delete(work, true);
}
Directory.CreateDirectory(work);
File.Copy(Path.Combine(AppContext.BaseDirectory, "usd.ini"), Path.Combine(work, "usd.ini"));
File.Copy(Path.Combine(AppContext.BaseDirectory, "orid.ini"), Path.Combine(work, "orid.ini"));
Directory.SetCurrentDirectory(work);

// ano 1 to 4 fall in the first term, 5 and up in the second (time_table row u1 = '2').
OleDbConnection year = Open("year_table.mdb", "year_table.sql");
Exec(year, "insert into time_table (u1, st2) values (?, ?)", "2", "5");
object[][] rows =
{
	new object[] { 1, "1-1", "월1", "국", "1" },
	new object[] { 2, "1-2", "화2", "봉", "1" },
	new object[] { 3, "1-3", "수3", "슬", "5" },
	new object[] { 4, "1-4", "목4", "수", "4" },
	new object[] { 5, "2-1", "월1", "국", "5" },
	new object[] { 6, "2-2", "화2", "수", "1" },
	new object[] { 7, "2-3", "수3", "진", "1" },
	new object[] { 8, "2-4", "금5", "국", "4" },
};
foreach (object[] row in rows)
{
	Exec(year, "insert into year_table (ano, anow, aweekt, asubj, ailsu) values (?, ?, ?, ?, ?)", row);
}
year.Close();
MakeTerms(2, "");

new JuchaAssigner().set_jucha(true, true);

foreach (string db in new[] { "sj1.mdb", "sj2.mdb" })
{
	Console.WriteLine(db);
	OleDbConnection term = Open(db);
	foreach (string table in Tables)
	{
		OleDbDataReader reader = new OleDbCommand("select sno, sgno, aweekt from " + table + " order by sno", term).ExecuteReader();
		while (reader.Read())
		{
			Console.WriteLine($"  {table} {reader[0]}: {reader[1]} {reader[2]}");
		}
		reader.Close();
	}
	term.Close();
}
