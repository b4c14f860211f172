/*
 * Each test runs in a fresh temporary folder that the constructor makes current and seeds with the
 * year timetable and both term databases. The test then calls set_jucha or set_jucha_list in one
 * calling style and reads tables back through Rows as "sgno/aweekt" strings to compare. Dispose
 * restores the earlier folder and deletes the temporary one. xUnit builds a new instance for each
 * test, so every test starts from the same seed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using set_jucha_aweekt;
using Xunit;
using static Db;

// JuchaAssigner works in the current folder, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace set_jucha_aweekt.Tests
{
	public class JuchaAssignerTests : IDisposable
	{
		/// <summary>
		/// Three seeded rows reading "old" in both columns, in the form Rows returns.
		/// </summary>
		const string Old = "old/old,old/old,old/old";
		/// <summary>
		/// Three rows with sgno and aweekt both empty.
		/// </summary>
		const string Blank = "/,/,/";
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the folder that was
		/// current before the switch to the temporary folder.
		/// </summary>
		readonly string home = Directory.GetCurrentDirectory();
		readonly string folder = Directory.CreateTempSubdirectory("jucha").FullName;

		// The year timetable split at ano 10, and both term databases with rows sno 1..3 holding "old".
		public JuchaAssignerTests()
		{
			Directory.SetCurrentDirectory(folder);
			OleDbConnection year = Open("year_table.mdb", "year_table.sql");
			Exec(year, "insert into time_table (u1, st2) values (?, ?)", "1", "3");
			Exec(year, "insert into time_table (u1, st2) values (?, ?)", "2", "10");
			var rows = new (int ano, string asubj, string ailsu)[]
			{
				(3, "국", "1"), (1, "국", "5"), (2, "자", "1"), (4, "바", "1"), (5, "수", "1"), (6, "수", "4"), (7, "창", "2"),
				(10, "국", "1"), (11, "창", "5"), (12, "즐", "1"), (13, "국", "4"), (14, "수", "3"),
			};
			foreach (var row in rows)
			{
				// Each year row's anow and aweekt carry its ano, so a term row reading "n3/w3"
				// traces back to year row 3.
				Exec(year, "insert into year_table (ano, anow, aweekt, asubj, ailsu) values (?, ?, ?, ?, ?)", row.ano, "n" + row.ano, "w" + row.ano, row.asubj, row.ailsu);
			}
			year.Close();
			MakeTerms(3, "old");
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(home);
			Directory.Delete(folder, true);
		}

		// The rows of a table in sno order, as "sgno/aweekt" joined by commas.
		static string Rows(string db, string table)
		{
			OleDbConnection conn = Open(db);
			OleDbDataReader reader = new OleDbCommand("select sgno, aweekt from " + table + " order by sno", conn).ExecuteReader();
			var rows = new List<string>();
			while (reader.Read())
			{
				rows.Add(reader[0] + "/" + reader[1]);
			}
			reader.Close();
			conn.Close();
			return string.Join(",", rows);
		}

		static void AssertBothTermsFilled()
		{
			// The first term's 국 lists ano 1 before 3 even though 3 was inserted first. Seeded
			// rows without a match are expected blank, not "old".
			Assert.Equal("n1/w1,n3/w3,/", Rows("sj1.mdb", "국"));
			Assert.Equal("n2/w2,/,/", Rows("sj1.mdb", "창"));
			Assert.Equal("n4/w4,/,/", Rows("sj1.mdb", "통"));
			Assert.Equal("n6/w6,/,/", Rows("sj1.mdb", "행"));
			Assert.Equal("n10/w10,/,/", Rows("sj2.mdb", "국"));
			Assert.Equal("n11/w11,/,/", Rows("sj2.mdb", "창"));
			Assert.Equal("n12/w12,/,/", Rows("sj2.mdb", "통"));
			Assert.Equal("n13/w13,/,/", Rows("sj2.mdb", "행"));
		}

		[Fact]
		public void SetJuchaList_SplitsTheYearIntoBothTerms()
		{
			// With both flags false, the term tables are expected to stay as seeded.
			new JuchaAssigner().set_jucha_list(false, false, new List<string> { "국" });
			Assert.Equal(Old, Rows("sj1.mdb", "국"));

			new JuchaAssigner().set_jucha_list(true, true, new List<string> { "국", "수", "창", "통" });

			AssertBothTermsFilled();
			Assert.Equal("n5/w5,/,/", Rows("sj1.mdb", "수"));
			Assert.Equal(Blank, Rows("sj2.mdb", "수"));
			Assert.Equal(Old, Rows("sj1.mdb", "바"));

			OleDbConnection sj1 = Open("sj1.mdb");
			// Marks row 3, which the earlier call blanked, so the next call's effect on an
			// existing value shows.
			Exec(sj1, "update 국 set sgno = ? where sno = ?", "kept", 3);
			sj1.Close();
			new JuchaAssigner().set_jucha_list(true, false, new List<string>());
			// Row 3 is expected to keep sgno "kept" while its aweekt is blank.
			Assert.Equal("n1/w1,n3/w3,kept/", Rows("sj1.mdb", "국"));
		}

		[Fact]
		public void SetJuchaListByHakgi_WritesOnlyThatTerm()
		{
			new JuchaAssigner().set_jucha_list(true, false, new List<string> { "국" }, 1);
			new JuchaAssigner().set_jucha_list(true, false, new List<string> { "수" }, 2);

			Assert.Equal("n1/w1,n3/w3,/", Rows("sj1.mdb", "국"));
			Assert.Equal(Old, Rows("sj2.mdb", "국"));
			Assert.Equal(Old, Rows("sj1.mdb", "수"));
			Assert.Equal(Blank, Rows("sj2.mdb", "수"));
		}

		[Fact]
		public void SetJuchaListOnOneTermConnection_RoutesByHakgi()
		{
			OleDbConnection year = Open("year_table.mdb"), sj1 = Open("sj1.mdb"), sj2 = Open("sj2.mdb");

			new JuchaAssigner().set_jucha_list(true, false, new List<string> { "국" }, 1, year, sj1);
			new JuchaAssigner().set_jucha_list(true, false, new List<string> { "국" }, 2, year, sj2);
			// The assertions expect this call, with 3 as its term number, to leave sj1's 수 and 행
			// as seeded.
			new JuchaAssigner().set_jucha_list(true, true, new List<string> { "수" }, 3, year, sj1);

			Assert.Equal("n1/w1,n3/w3,/", Rows("sj1.mdb", "국"));
			Assert.Equal("n10/w10,/,/", Rows("sj2.mdb", "국"));
			Assert.Equal(Old, Rows("sj1.mdb", "수"));
			Assert.Equal(Old, Rows("sj1.mdb", "행"));
		}

		[Fact]
		public void SetJuchaListOnCallersConnections_FillsBothAndLeavesThemOpen()
		{
			OleDbConnection year = Open("year_table.mdb"), sj1 = Open("sj1.mdb"), sj2 = Open("sj2.mdb");

			new JuchaAssigner().set_jucha_list(true, true, new List<string> { "국", "창", "통" }, 0, year, sj1, sj2);

			AssertBothTermsFilled();
			foreach (OleDbConnection conn in new[] { year, sj1, sj2 })
			{
				// ExecuteNonQuery on a closed connection throws, so this passes only if the call
				// left all three connections open.
				Exec(conn, "select 1");
			}
		}

		[Fact]
		public void SetJucha_FillsTheTablesListedForTheYear()
		{
			File.WriteAllText("usd.ini", "[login]\r\nayear = 3\r\n");
			// The [other] section also has key 3, and getIni trims "3 = ", so the key still
			// matches. The untouched 수 table shows the list came from [subj].
			File.WriteAllText("orid.ini", "[other]\r\n3=수\r\n[subj]\r\n1=수\r\n3 = 국,창,통\r\n");

			new JuchaAssigner().set_jucha(true, true);

			AssertBothTermsFilled();
			Assert.Equal(Old, Rows("sj1.mdb", "수"));
		}

		[Fact]
		public void SetJucha_UsesTheFixedSevenTablesForYearOneOrTwo()
		{
			// orid.ini names only 국, yet the assertions expect 수, 바 and 즐 to be filled as well.
			File.WriteAllText("usd.ini", "[login]\r\nayear=1\r\n");
			File.WriteAllText("orid.ini", "[subj]\r\n1=국\r\n");

			new JuchaAssigner().set_jucha(true, false);

			Assert.Equal("n5/w5,/,/", Rows("sj1.mdb", "수"));
			Assert.Equal("n4/w4,/,/", Rows("sj1.mdb", "바"));
			Assert.Equal(Blank, Rows("sj2.mdb", "슬"));
			Assert.Equal("n12/w12,/,/", Rows("sj2.mdb", "즐"));
			Assert.Equal(Old, Rows("sj1.mdb", "행"));
		}

		[Fact]
		public void GetIni_GivesEmptyForAMissingFileSectionOrKey()
		{
			File.WriteAllText("a.ini", "[login]\r\nayear=3\r\n");

			// The backslash becomes the platform separator, and the section matches regardless of
			// case.
			Assert.Equal("3", inicls.IniControl.getIni(@".\a.ini", "LOGIN", "ayear"));
			Assert.Equal("", inicls.IniControl.getIni(@".\b.ini", "login", "ayear"));
			Assert.Equal("", inicls.IniControl.getIni(@".\a.ini", "subj", "ayear"));
			Assert.Equal("", inicls.IniControl.getIni(@".\a.ini", "login", "aday"));
		}
	}
}
