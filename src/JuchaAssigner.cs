/*
 * Copies rows of year_table in year_table.mdb into per-subject tables of sj1.mdb and sj2.mdb. Each
 * target table has its sgno and aweekt columns blanked, then gets the anow and aweekt values of
 * matching year_table rows in ano order, the nth row going to the target row whose sno is n. A
 * cut-off read from time_table splits the work: rows with ano below it go to sj1 and the rest go
 * to sj2. The ss flag drives the subject tables, and hh drives the 행 table, which takes ailsu '4'
 * rows instead of '1' or '5'. set_jucha takes its subject list from ini files and the list
 * overloads take it from the caller, while the hakgi overloads pick one or both databases and pass
 * open connections down to the seven-argument method, which does all reads and writes on them.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;


namespace set_jucha_aweekt
{
	/// <summary>
	/// 각 과목 폴더로 이동 할 때, 각 과목의 과정(aweekt),교과목인원수, 수강생을 셋팅하는 클래스 입니다.
	/// </summary>
	public class JuchaAssigner
	{
		/// <summary>
		/// Runs the copy for both databases with a subject list chosen from configuration. ss and
		/// hh act independently, so with both false the method only opens the databases and reads
		/// the cut-off.
		/// </summary>
		public void set_jucha(bool ss,bool hh)
		{
			// The year value read here is the key into orid.ini's subj section, whose
			// comma-separated value is the subject list; for example a value of 국,수 gives the two
			// names 국 and 수. Split keeps spaces and empty pieces as they are, so each piece must
			// be an exact table name.
			string ayear = inicls.IniControl.getIni(@".\usd.ini","login","ayear");
			string[] msd = inicls.IniControl.getIni(@".\orid.ini", "subj",ayear).Split(',');

			// For ayear 1 or 2 the ini list is replaced by this fixed set of seven names. 바, 슬 and
			// 즐 are still filled as their own tables, even though the 통 branch also pulls their
			// rows.
			if (ayear =="1" | ayear == "2")
			{
				msd = new string[] { "국", "수", "바", "슬", "즐", "창", "통" };
			}


			// The Data Source paths are relative, so the three .mdb files are looked up from the
			// process's working directory, like the .\ ini paths above.
			string ConnJUCHAY = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
			string ConnSJ1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
			string ConnSJ2 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

			using OleDbConnection connYear = new OleDbConnection(ConnJUCHAY);
			connYear.Open();

			// The st2 value of the first time_table row with u1 '2' becomes the cut-off modok. It
			// is spliced into later queries without quotes, so it must be numeric. If no row
			// matches, reading rsd[0] throws before anything is written.
			OleDbCommand cmd1 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", connYear);
			OleDbDataReader rsd = cmd1.ExecuteReader();
			rsd.Read();
			string modok = rsd[0].ToString();
			rsd.Close();

			using OleDbConnection conn = new OleDbConnection(ConnSJ1);
			conn.Open();

			// sno is the target row number shared by every fill loop. Each loop resets it to 1, so
			// numbering never carries over from one table to the next.
			int sno = 1;

			if (ss == true)
			{ 
			 // Each table is blanked before it is filled, so target rows beyond the number of
			 // matching source rows end up empty rather than keeping values from an earlier run.
			 foreach (string sd1 in msd)
			 {
				//과목 TABLE 초기화
				OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", conn);
				cmd.ExecuteNonQuery();

				// 국 reads only its own subject through a literal; this selects the same rows the
				// parameterized else branch would select for 국.
				if (sd1 == "국")
				{

						// Only rows with ano below the cut-off and ailsu 1 or 5 go to sj1. For
						// example, with modok 10, a row with ano 9 lands here and a row with ano
						// 10 is left for the sj2 pass.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
					rsd = cmd2.ExecuteReader();
					
					// Trace: three matching rows with ano 3, 5 and 8 are written to sno 1, 2 and
					// 3, and sno 4 onward stay blank from the reset.
					sno = 1;
					while (rsd.Read())
					{
						// UPDATE only changes rows that already exist, so the target table must
						// already hold rows numbered from sno 1 upward. A source row whose sno has
						// no target row changes nothing, because nothing is inserted.
						OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", conn);
						// OleDb binds the ? markers by position, so the order sgno, aweekt, sno
						// must match the markers in the statement; the @ names play no part in the
						// binding.
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}

					rsd.Close();

				}
				else if (sd1 == "창")
				{
					// 창 gathers rows of six subjects into one table, ordered together by ano.
					// Their rows therefore interleave in the sno numbering instead of following
					// one subject after another.
					OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
					rsd = cmd2.ExecuteReader();
					sno = 1;
					while (rsd.Read())
					{
						OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn);
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}
					rsd.Close();

				}
				else if (sd1 == "통")
				{
					// 통 gathers 통, 바, 슬 and 즐 the same way. When the list also names 바, 슬 or 즐,
					// their rows are written both here and to their own tables.
					OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
					rsd = cmd2.ExecuteReader();
					
					sno = 1;
					while (rsd.Read())
					{
						OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", conn);
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}
					rsd.Close();

				}
				else
				{
				 

						// Any other name is bound as a parameter for the asubj match, but it is
						// still spliced into the UPDATE as the table name, so each table must
						// carry exactly the asubj value it collects.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						cmd2.Parameters.AddWithValue("@asubj", sd1);
					rsd = cmd2.ExecuteReader();
					
					sno = 1;
					while (rsd.Read())
					{
						OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn);
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}
					rsd.Close();

				}
			 }
			}


			if (hh == true)
			{
				// The 행 table takes every row with ailsu '4', whatever its subject. It is
				// blanked first, like the subject tables.
				OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", conn);
				cmd.ExecuteNonQuery();
				// The same ano cut-off divides the 행 rows between sj1 and sj2 that divides the
				// subject rows.
				OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano < " + modok + ") and (ailsu = '4') order by ano ", connYear);
				rsd = cmd2.ExecuteReader();
				
				sno = 1;
				while (rsd.Read())
				{
					OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", conn);
					cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
					cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
					cmd3.Parameters.AddWithValue("@sno", sno);
					cmd3.ExecuteNonQuery();
					sno = sno + 1;
				}
				rsd.Close();

			}


			// All sj1 writes finish before sj2 is opened. connYear stays open throughout, because it
			// supplies both halves.
			conn.Close();

			using OleDbConnection conn2 = new OleDbConnection(ConnSJ2);
			conn2.Open();

			// This second pass repeats the first against sj2 with ano >= modok, so each selected
			// year_table row is written to only one of the two databases.
			if (ss == true)
			{
				foreach (string sd1 in msd)
				{

				OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", conn2);
				cmd.ExecuteNonQuery();

					
					if (sd1 == "국")
					{
						// Same 국 selection as the sj1 pass, with the comparison flipped to take
						// the rows at or after the cut-off.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else if (sd1 == "창")
					{
						// Same six-subject group as the sj1 pass; the sno numbering restarts at 1
						// in the sj2 table.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else if (sd1 == "통")
					{
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else
					{
					         // As in the sj1 pass, the name serves both as the bound asubj value
					         // and as the spliced table name.
					         OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						cmd2.Parameters.AddWithValue("@asubj", sd1);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
				}

			}
			if (hh == true)
			{
				OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", conn2);
				cmd.ExecuteNonQuery();
				// ailsu in ('4') selects the same rows as ailsu = '4' in the sj1 pass.
				OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano >= " + modok + ") and (ailsu in ('4')) order by ano ", connYear);
				rsd = cmd2.ExecuteReader();
				sno = 1;
				while (rsd.Read())
				{
					OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", conn2);
					cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
					cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
					cmd3.Parameters.AddWithValue("@sno", sno);
					cmd3.ExecuteNonQuery();
					sno = sno + 1;
				}
				rsd.Close();
			}


			conn2.Close();
			rsd.Close();
			// connYear is closed last because both passes read from it. The using declarations
			// dispose all three connections again when the method returns.
			connYear.Close();
		}

		/// <summary>
		/// Same two-pass copy as set_jucha, but with the caller's subject list: no ini file is read
		/// and the fixed seven-name list never applies. Each entry is spliced in as a table name in
		/// both sj1 and sj2.
		/// </summary>
		public void set_jucha_list(bool ss, bool hh, List<string> msd)
		{
			string ConnJUCHAY = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
			string ConnSJ1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
			string ConnSJ2 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

			using OleDbConnection connYear = new OleDbConnection(ConnJUCHAY);
			connYear.Open();

			// Same cut-off read as set_jucha; the method throws here if time_table has no row with
			// u1 '2'.
			OleDbCommand cmd1 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", connYear);
			OleDbDataReader rsd = cmd1.ExecuteReader();
			rsd.Read();
			string modok = rsd[0].ToString();
			rsd.Close();

			using OleDbConnection conn = new OleDbConnection(ConnSJ1);
			conn.Open();

			int sno = 1;

			if (ss == true)
			{
				// An empty list skips every subject table, and only the 행 table is touched when hh
				// is true.
				foreach (string sd1 in msd)
				{
					//과목 TABLE 초기화
					OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", conn);
					cmd.ExecuteNonQuery();

					// The branches mirror set_jucha: 국 on its own, 창 and 통 as groups of subjects,
					// and any other name by itself.
					if (sd1 == "국")
					{

						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();

						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", conn);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}

						rsd.Close();

					}
					else if (sd1 == "창")
					{
						// 창 collects 창, 자, 동, 봉, 진 and 안 rows into one sno sequence ordered by
						// ano.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();

					}
					else if (sd1 == "통")
					{
						// 통 collects 통, 바, 슬 and 즐 rows, so those subjects can also appear in
						// their own tables if the list names them.
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();

						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", conn);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();

					}
					else
					{


						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						cmd2.Parameters.AddWithValue("@asubj", sd1);
						rsd = cmd2.ExecuteReader();

						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();

					}
				}
			}


			if (hh == true)
			{
				OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", conn);
				cmd.ExecuteNonQuery();
				// 행 takes ailsu 4 rows of any subject below the cut-off, after the table is
				// blanked.
				OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano < " + modok + ") and (ailsu = '4') order by ano ", connYear);
				rsd = cmd2.ExecuteReader();

				sno = 1;
				while (rsd.Read())
				{
					OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", conn);
					cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
					cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
					cmd3.Parameters.AddWithValue("@sno", sno);
					cmd3.ExecuteNonQuery();
					sno = sno + 1;
				}
				rsd.Close();

			}


			// All sj1 writes finish before sj2 is opened, while connYear stays open for the second
			// pass.
			conn.Close();

			using OleDbConnection conn2 = new OleDbConnection(ConnSJ2);
			conn2.Open();

			// The sj2 pass takes rows with ano at or above modok, so together with the sj1 pass
			// every matching row is placed exactly once.
			if (ss == true)
			{
				foreach (string sd1 in msd)
				{

					OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", conn2);
					cmd.ExecuteNonQuery();


					if (sd1 == "국")
					{
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else if (sd1 == "창")
					{
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else if (sd1 == "통")
					{
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
					else
					{
						OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", connYear);
						cmd2.Parameters.AddWithValue("@asubj", sd1);
						rsd = cmd2.ExecuteReader();
						sno = 1;
						while (rsd.Read())
						{
							OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", conn2);
							cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
							cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
							cmd3.Parameters.AddWithValue("@sno", sno);
							cmd3.ExecuteNonQuery();
							sno = sno + 1;
						}
						rsd.Close();
					}
				}

			}
			if (hh == true)
			{
				OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", conn2);
				cmd.ExecuteNonQuery();
				// Same 행 selection as the sj1 pass, with the ano comparison flipped.
				OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano >= " + modok + ") and (ailsu in ('4')) order by ano ", connYear);
				rsd = cmd2.ExecuteReader();
				sno = 1;
				while (rsd.Read())
				{
					OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", conn2);
					cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
					cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
					cmd3.Parameters.AddWithValue("@sno", sno);
					cmd3.ExecuteNonQuery();
					sno = sno + 1;
				}
				rsd.Close();
			}

			conn2.Close();
			rsd.Close();
			connYear.Close();
		}

		/// <summary>
		/// Opens all three databases and hands them to the seven-argument overload. hakgi 0 fills
		/// both sj1 and sj2, 1 fills only sj1, 2 fills only sj2, and any other value writes nothing
		/// after the cut-off is read.
		/// </summary>
		public void set_jucha_list(bool ss, bool hh, List<string> msd,int hakgi)
		{
			/// <summary>
			/// 동계,하계의 폴더에 한번에 저장하기 위한 방식입니다
			/// </summary>
			string ConnJUCHAY = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
			string ConnSJ1 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
			string ConnSJ2 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

			using OleDbConnection connYear = new OleDbConnection(ConnJUCHAY);
			connYear.Open();
			using OleDbConnection conn = new OleDbConnection(ConnSJ1);
			conn.Open();
			using OleDbConnection conn2 = new OleDbConnection(ConnSJ2);
			// Both sj connections are opened even when hakgi selects only one database, so both
			// files must exist for the call to succeed.
			conn2.Open();

			// The callee neither opens nor closes these connections, so they must stay open until
			// it returns.
			set_jucha_list(ss, hh, msd, hakgi, connYear, conn, conn2);

			conn.Close();
			conn2.Close();
			connYear.Close();
		}


		/// <summary>
		/// Puts the single ConnSj into the sj1 slot for hakgi 1 or the sj2 slot for hakgi 2,
		/// passing null for the other. hakgi 0 or any other value does nothing here, so filling
		/// both databases at once needs the seven-argument form. The caller owns and closes both
		/// connections.
		/// </summary>
		public void set_jucha_list(bool ss, bool hh, List<string> msd, int hakgi, OleDbConnection Conny,OleDbConnection ConnSj)
		{
			/// <summary>
			/// 기존방식 동계,하계 차수정보
			/// </summary>
			if (hakgi == 1)
			{
				// The null sj2 slot is never touched, because the seven-argument method uses Conn2
				// only for hakgi 0 or 2.
				set_jucha_list(ss, hh, msd, hakgi, Conny, ConnSj, null);
			}
			else if (hakgi == 2)
			{
				set_jucha_list(ss, hh, msd, hakgi, Conny, null, ConnSj);
			}
		}

		/// <summary>
		/// Conn must be an open connection to the database holding time_table and year_table, and
		/// Conn1 and Conn2 open connections to sj1 and sj2. The method neither opens nor closes
		/// them. hakgi 0 runs both blocks, 1 only the sj1 block, and 2 only the sj2 block.
		/// </summary>
		public void set_jucha_list(bool ss, bool hh, List<string> msd, int hakgi, OleDbConnection Conn,OleDbConnection Conn1,OleDbConnection Conn2)
		{
			/// <summary>
			/// 동계,하계의 폴더에 한번에 저장하기 위한 방식입니다
			/// </summary>

			OleDbCommand cmd1 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn);
			// modok comes from Conn, the same connection every SELECT below reads from, so
			// time_table and year_table must be in one file.
			OleDbDataReader rsd = cmd1.ExecuteReader();
			rsd.Read();
			string modok = rsd[0].ToString();
			rsd.Close();

			int sno = 1;

			// The sj1 block takes rows with ano below modok. It is skipped entirely for hakgi 2,
			// which is why Conn1 may be null in that case.
			if (hakgi == 0 | hakgi == 1)
			{
				if (ss == true)
				{
					
					foreach (string sd1 in msd)
					{
						//과목 TABLE 초기화
						OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", Conn1);
						cmd.ExecuteNonQuery();

						if (sd1 == "국")
						{

							// Reads go through Conn and writes through Conn1. Each reader is
							// closed before the next SELECT on Conn runs.
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();

							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn1);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}

							rsd.Close();

						}
						else if (sd1 == "창")
						{
							// Six subjects share one sno sequence in the 창 table, ordered together
							// by ano.
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();
							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();

						}
						else if (sd1 == "통")
						{
							// 통 gathers 통, 바, 슬 and 즐 rows into one sequence.
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();

							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn1);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();

						}
						else
						{


							// The bound value selects the source rows, and the same spliced name
							// chooses the target table.
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano < " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							cmd2.Parameters.AddWithValue("@asubj", sd1);
							rsd = cmd2.ExecuteReader();

							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", Conn1);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();

						}
					}
				}


				if (hh == true)
				{
					OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", Conn1);
					cmd.ExecuteNonQuery();
					// 행 rows below the cut-off, with ailsu 4 and any subject, go to sj1 after the
					// table is blanked.
					OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano < " + modok + ") and (ailsu = '4') order by ano ", Conn);
					rsd = cmd2.ExecuteReader();

					sno = 1;
					while (rsd.Read())
					{
						OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", Conn1);
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}
					rsd.Close();

				}
			}

			// The sj2 block takes rows with ano at or above modok. With hakgi 0 both blocks run,
			// and the two databases split the selected rows between them; for hakgi 1 this block
			// is skipped, so Conn2 may be null.
			if (hakgi == 0 | hakgi == 2)
			{
				if (ss == true)
				{
					foreach (string sd1 in msd)
					{

						// Blanking first keeps sj2 target rows beyond the new row count from
						// holding values of an earlier run.
						OleDbCommand cmd = new OleDbCommand("update " + sd1 + " set sgno ='', aweekt = ''", Conn2);
						cmd.ExecuteNonQuery();


						if (sd1 == "국")
						{
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = '국') and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();
							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update 국 set sgno = ?, aweekt = ? where sno = ?", Conn2);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();
						}
						else if (sd1 == "창")
						{
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('창', '자', '동', '봉', '진', '안')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();
							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();
						}
						else if (sd1 == "통")
						{
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj in ('통', '바', '슬', '즐')) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							rsd = cmd2.ExecuteReader();
							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update 통 set sgno = ?, aweekt = ? where sno = ?", Conn2);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();
						}
						else
						{
							OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (asubj = ?) and (ano >= " + modok + ") and (ailsu in ('1', '5')) order by ano ", Conn);
							cmd2.Parameters.AddWithValue("@asubj", sd1);
							rsd = cmd2.ExecuteReader();
							sno = 1;
							while (rsd.Read())
							{
								OleDbCommand cmd3 = new OleDbCommand("update " + sd1 + " set sgno = ?, aweekt = ? where sno = ?", Conn2);
								cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
								cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
								cmd3.Parameters.AddWithValue("@sno", sno);
								cmd3.ExecuteNonQuery();
								sno = sno + 1;
							}
							rsd.Close();
						}
					}

				}
				if (hh == true)
				{
					OleDbCommand cmd = new OleDbCommand("update 행 set sgno ='', aweekt = ''", Conn2);
					cmd.ExecuteNonQuery();
					// Same 행 selection as the sj1 block, with the ano comparison flipped.
					OleDbCommand cmd2 = new OleDbCommand("Select anow, aweekt From year_table Where (ano >= " + modok + ") and (ailsu in ('4')) order by ano ", Conn);
					rsd = cmd2.ExecuteReader();
					sno = 1;
					while (rsd.Read())
					{
						OleDbCommand cmd3 = new OleDbCommand("update 행 set sgno = ?, aweekt = ? where sno = ?", Conn2);
						cmd3.Parameters.AddWithValue("@sgno", rsd[0].ToString());
						cmd3.Parameters.AddWithValue("@aweekt", rsd[1].ToString());
						cmd3.Parameters.AddWithValue("@sno", sno);
						cmd3.ExecuteNonQuery();
						sno = sno + 1;
					}
					rsd.Close();
				}
			}

			// rsd holds the last reader opened in this method, and closing it means no reader is
			// left open on the caller's Conn.
			if (rsd != null)
			{
				rsd.Close();
			}
		}
	}
}
