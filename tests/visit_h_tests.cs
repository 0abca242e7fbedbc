/*
 * These are xUnit tests of visit_h. Each one runs inside Site.Run against a database rebuilt from
 * the schema. Parallel runs are disabled because every test shares one host and one database file,
 * and that file is deleted at the start of each test. The helpers save applications and expense
 * records through visit_h itself. Field reaches the numbered p11_NN properties by reflection so a
 * loop can set or check all of them. Columns are compared as comma-joined strings, which makes row
 * order part of each assertion.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using VALBEZA;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs inside the site (Site.Run) on a database made anew.
public class visit_h_tests
{
	/// <summary>
	/// The branch value meaning every branch: the queries below list all rows when p11_25 or p11_01
	/// holds it.
	/// </summary>
	const string all_branches = "-所有办事处-";
	/// <summary>
	/// The status value meaning every status, used in p11_36 to drop the status filter.
	/// </summary>
	const string all_forms = "-所有申请表-";

	// Saves an application through visit_h_new, each field p11_01 ... p11_38 set to its own value.
	static void Apply(string id, string branch, string date)
	{
		visit_h v = new visit_h();
		// Each field gets "v" plus its number so a read-back shows which column each property came
		// from. Fields 10 and 25 are then overwritten with the date and branch.
		for (int i = 1; i <= 38; i++)
		{
			Field(v, i, "v" + i);
		}
		v.p11_ID = id;
		v.p11_10 = date;
		v.p11_25 = branch;
		v.visit_h_new();
	}

	static void Field(visit_h v, int i, string value)
	{
		// The "00" format pads the index, so 5 becomes p11_05 and 38 stays p11_38. An index with
		// no such property makes GetProperty return null and the call throw.
		typeof(visit_h).GetProperty("p11_" + i.ToString("00")).SetValue(v, value);
	}

	static string Field(visit_h v, int i)
	{
		return (string)typeof(visit_h).GetProperty("p11_" + i.ToString("00")).GetValue(v);
	}

	// One column of the first table of a DataSet, its rows joined with commas.
	static string Column(DataSet ds, string column)
	{
		// Rows with ids 3, 2, 1 give "3,2,1", and an empty table gives "".
		return string.Join(",", ds.Tables[0].Rows.Cast<DataRow>().Select(row => row[column].ToString()));
	}

	static bool Exists(visit_h v, int id)
	{
		return v.checkdata("select p11_ID from pt1_visit_h where p11_ID = " + id);
	}

	static void Place(string id, string branch, string reply)
	{
		visit_h v = new visit_h();
		v.p11_ID = id;
		v.p11_01 = branch;
		v.p11_05 = "five" + id;
		v.p11_06 = reply;
		v.p11_07 = "seven" + id;
		v.visit_h_place_new();
	}

	[Fact]
	public void isNumeric_takes_a_number_and_refuses_text()
	{
		Site.Run(v =>
		{
			Assert.True(visit_h.isNumeric("42"));
			Assert.False(visit_h.isNumeric("abc"));
		});
	}

	[Fact]
	public void Numbering_gives_the_largest_id_and_the_row_count()
	{
		Site.Run(v =>
		{
			v.visit_h_new_max();
			// On an empty table the largest id comes back as "", not "0".
			Assert.Equal("", v.p11_ID);
			Apply("7", "1", "2026-01-01");
			Apply("12", "1", "2026-01-01");
			Apply("9", "1", "2026-01-01");
			v.visit_h_new_max();
			v.visit_h_new_max_fix();
			// The ids 7, 12 and 9 yield 12, so the maximum is numeric; by text order "9" would
			// win. new_max_fix supplies the count, 3.
			Assert.Equal("12", v.p11_ID);
			Assert.Equal("3", v.p11_count);
		});
	}

	[Fact]
	public void New_application_is_saved_and_found()
	{
		Site.Run(v =>
		{
			Apply("5", "1", "2026-01-01");
			Assert.True(Exists(v, 5));
			Assert.False(Exists(v, 6));
		});
	}

	[Fact]
	public void Show_reads_back_every_field_and_counts_an_absent_one_as_0()
	{
		Site.Run(v =>
		{
			Apply("5", "1", "2026-01-01");
			v.p11_ID = "5";
			v.visit_h_s_show();
			Assert.Equal("1", v.p11_count);
			for (int i = 1; i <= 38; i++)
			{
				// Fields 10 and 25 hold what Apply set, field 19 reads back empty, and field 36
				// reads back as the unaudited status whatever was given.
				string saved = i == 10 ? "2026-01-01" : i == 25 ? "1" : i == 19 ? "" : i == 36 ? "未审核" : "v" + i;
				Assert.Equal(saved, Field(v, i));
			}
			visit_h absent = new visit_h();
			absent.p11_ID = "6";
			absent.visit_h_s_show();
			// An absent id gives a count of "0" and leaves the fields null.
			Assert.Equal("0", absent.p11_count);
			Assert.Null(absent.p11_01);
		});
	}

	[Fact]
	public void Edit_saves_the_changed_fields_but_p11_37()
	{
		Site.Run(v =>
		{
			Apply("5", "1", "2026-01-01");
			for (int i = 1; i <= 38; i++)
			{
				Field(v, i, "e" + i);
			}
			v.p11_ID = "5";
			v.visit_h_s_edit();
			visit_h shown = new visit_h();
			shown.p11_ID = "5";
			shown.visit_h_s_show();
			for (int i = 1; i <= 38; i++)
			{
				// Every field takes its edited value except 37, which keeps "v37" from the first
				// save.
				Assert.Equal(i == 37 ? "v37" : "e" + i, Field(shown, i));
			}
		});
	}

	[Fact]
	public void Delete_removes_one_application_by_id()
	{
		Site.Run(v =>
		{
			Apply("1", "1", "2026-01-01");
			Apply("2", "1", "2026-01-01");
			Apply("3", "1", "2026-01-01");
			v.p11_ID = "1";
			v.visit_h_s_delete();
			// delApply takes the id as an int, while visit_h_s_delete reads it from p11_ID.
			v.delApply(2);
			Assert.False(Exists(v, 1));
			Assert.False(Exists(v, 2));
			Assert.True(Exists(v, 3));
		});
	}

	[Fact]
	public void Audit_confirms_and_resets_an_application()
	{
		Site.Run(v =>
		{
			Apply("4", "1", "2026-01-01");
			v.p11_ID = "4";
			v.visit_h_s_audit_if();
			Assert.Equal("未审核", v.p11_36);
			// Fields 40 to 46 carry the audit details that visit_h_s_audit_confirm stores.
			for (int i = 40; i <= 46; i++)
			{
				Field(v, i, "a" + i);
			}
			v.visit_h_s_audit_confirm();
			visit_h shown = new visit_h();
			shown.p11_ID = "4";
			shown.visit_h_s_audit_if();
			Assert.Equal("已审核", shown.p11_36);
			shown.visit_h_s_show();
			for (int i = 40; i <= 46; i++)
			{
				Assert.Equal("a" + i, Field(shown, i));
			}
			// v still holds id 4. Resetting restores the unaudited status and empties fields 40 to
			// 46.
			v.visit_h_s_N_audit();
			shown.visit_h_s_show();
			Assert.Equal("未审核", shown.p11_36);
			for (int i = 40; i <= 46; i++)
			{
				Assert.Equal("", Field(shown, i));
			}
		});
	}

	[Fact]
	public void Lists_show_from_a_date_and_query_by_branch_status_and_dates()
	{
		Site.Run(v =>
		{
			Apply("1", "10", "2026-01-01");
			Apply("2", "20", "2026-03-01");
			Apply("3", "10", "2026-02-01");
			Apply("4", "10", "2026-02-15");
			v.p11_10 = "2026-02-01";
			v.visit_h_m_show();
			// Dates from 2026-02-01 on are kept and 1 (01-01) is dropped. Rows come in descending
			// id order, not date order: 4, 3, 2.
			Assert.Equal("4,3,2", Column(v.DataSet8, "p11_ID"));
			v.p11_25 = "10";
			v.p11_36 = "未审核";
			v.visit_h_m_query("2026-01-01", "2026-02-01");
			// Both ends are inclusive: 1 (01-01) and 3 (02-01) match, 4 (02-15) is too late and 2
			// is in branch 20.
			Assert.Equal("3,1", Column(v.DataSet8, "p11_ID"));
		});
	}

	[Fact]
	public void Query_all_values_and_an_empty_start()
	{
		Site.Run(v =>
		{
			Apply("1", "10", "2026-01-01");
			Apply("2", "20", "2026-01-02");
			Apply("3", "10", "2026-01-03");
			v.p11_ID = "3";
			// Only 3 is confirmed, so the confirmed-status query below returns it alone.
			v.visit_h_s_audit_confirm();
			v.p11_25 = all_branches;
			v.p11_36 = all_forms;
			v.visit_h_m_query("2026-01-01", "");
			Assert.Equal("3,2,1", Column(v.DataSet8, "p11_ID"));
			v.p11_25 = "10";
			v.visit_h_m_query("2026-01-01", "");
			Assert.Equal("3,1", Column(v.DataSet8, "p11_ID"));
			v.p11_25 = all_branches;
			v.p11_36 = "已审核";
			v.visit_h_m_query("2026-01-01", "");
			Assert.Equal("3", Column(v.DataSet8, "p11_ID"));
			Apply("4", "10", DateTime.Now.ToString("yyyy-MM-dd"));
			Apply("5", "10", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
			v.p11_36 = all_forms;
			v.visit_h_m_query("", "");
			// With both dates empty, only the application dated today is listed. Yesterday's 5 and
			// the older ones are left out.
			Assert.Equal("4", Column(v.DataSet8, "p11_ID"));
		});
	}

	[Fact]
	public void Replies_are_added_listed_newest_first_and_deleted()
	{
		Site.Run(v =>
		{
			foreach (string reply in new[] { "first", "second" })
			{
				v.p11_01 = "A1";
				v.p11_02 = reply;
				v.visit_h_new_sub();
			}
			v.p11_01 = "A2";
			v.p11_02 = "other";
			v.visit_h_new_sub();
			v.p11_01 = "A1";
			v.visit_h_s_gw_sh();
			// Replies are keyed by p11_01 and listed newest first.
			Assert.Equal("second,first", Column(v.DataSet8, "p11_02"));
			// Deletes every reply of A1 and leaves A2's.
			v.visit_h_s_sub_delete();
			v.visit_h_s_gw_sh();
			Assert.Equal("", Column(v.DataSet8, "p11_02"));
			v.p11_01 = "A2";
			v.visit_h_s_gw_sh();
			Assert.Equal("other", Column(v.DataSet8, "p11_02"));
		});
	}

	[Fact]
	public void Expense_records_are_numbered_saved_listed_queried_and_deleted()
	{
		Site.Run(v =>
		{
			v.visit_h_place_new_max();
			Assert.Equal("", v.p11_ID);
			Place("1", "10", "G");
			Place("2", "20", "G");
			Place("3", "10", "G");
			v.visit_h_place_new_max();
			v.visit_h_place_new_max_fix();
			// Like the application numbering: the largest id is 3, and place_new_max_fix gives the
			// count, 3.
			Assert.Equal("3", v.p11_ID);
			Assert.Equal("3", v.p11_count);
			v.visit_h_place_show();
			Assert.Equal("3,2,1", Column(v.DataSet8, "p11_ID"));
			v.p11_01 = "10";
			v.visit_h_place_query();
			Assert.Equal("3,1", Column(v.DataSet8, "p11_ID"));
			v.p11_01 = all_branches;
			v.visit_h_place_query();
			Assert.Equal("3,2,1", Column(v.DataSet8, "p11_ID"));
			v.p11_ID = "3";
			v.visit_h_place_delete();
			v.visit_h_place_show();
			Assert.Equal("2,1", Column(v.DataSet8, "p11_ID"));
		});
	}

	[Fact]
	public void Reply_columns_split_the_rows_of_one_p11_06()
	{
		Site.Run(v =>
		{
			for (int id = 1; id <= 4; id++)
			{
				Place(id.ToString(), "10", "G");
			}
			Place("5", "10", "H");
			v.p11_06 = "G";
			// Counts records whose p11_06 is G: four, with H's left out.
			v.visit_h_gw_if();
			Assert.Equal("4", v.p11_count);
			v.visit_h_gw1();
			// The records are split in two: DataSet8 holds the first half in ascending order and
			// DataSet9 the rest in descending order, so 4 gives 1,2 and 4,3.
			Assert.Equal("1,2", Column(v.DataSet8, "p11_ID"));
			Assert.Equal("4,3", Column(v.DataSet9, "p11_ID"));
			Assert.Equal("five1,five2", Column(v.DataSet8, "p11_05"));
			Assert.Equal("seven4,seven3", Column(v.DataSet9, "p11_07"));
		});
	}

	[Fact]
	public void Reply_columns_with_an_odd_count_put_the_extra_row_first()
	{
		Site.Run(v =>
		{
			for (int id = 1; id <= 5; id++)
			{
				Place(id.ToString(), "10", "G");
			}
			v.p11_06 = "G";
			v.visit_h_gw_if();
			v.visit_h_gw1();
			// With 5 rows the larger half, three, goes to DataSet8 and the remaining two go to
			// DataSet9.
			Assert.Equal("1,2,3", Column(v.DataSet8, "p11_ID"));
			Assert.Equal("5,4", Column(v.DataSet9, "p11_ID"));
		});
	}

	[Fact]
	public void Lookups_list_branches_groups_file_types_and_one_user()
	{
		Site.Run(v =>
		{
			Site.Seed("branch", 1, "Shanghai");
			Site.Seed("branch", 2, "Beijing");
			Site.Seed("groups", 1, "M1", 1);
			Site.Seed("groups", 2, "M2", 2);
			Site.Seed("filetype", 1, "pdf");
			Site.Seed("filetype", 2, "doc");
			Site.Seed("users", 7, "138", "u@example.com", 2);
			v.visit_h_list1();
			Assert.Equal("Shanghai,Beijing", Column(v.DataSet8, "branchname"));
			v.visit_h_list_mach2();
			// Only the group whose third column is 1 is listed, so M2 is left out.
			Assert.Equal("M1", Column(v.DataSet8, "groupname"));
			v.visit_h_menu1();
			// File types come back sorted by name: doc before pdf.
			Assert.Equal("doc,pdf", Column(v.DataSet10, "FileType"));
			v.p11_count = "7";
			v.visit_h_list2();
			// User 7's row fills the phone and email, p11_25 takes the row's last value, 2, and
			// p11_49 takes branch 2's name.
			Assert.Equal("1", v.p11_45);
			Assert.Equal("138", v.p11_47);
			Assert.Equal("u@example.com", v.p11_48);
			Assert.Equal("Beijing", v.p11_49);
			Assert.Equal("2", v.p11_25);
		});
	}

	[Fact]
	public void Lookups_of_an_absent_id_give_nothing()
	{
		Site.Run(v =>
		{
			Site.Seed("branchcontact", 3, 3, "b@example.com");
			v.p11_count = "99";
			v.visit_h_list2();
			Assert.Equal("0", v.p11_45);
			Assert.Null(v.p11_47);
			// No contact row matches 4, so the result is "", not null.
			Assert.Equal("", v.getebranchemail(4));
		});
	}

	[Fact]
	public void Mail_lists_are_read_for_each_kind()
	{
		Site.Run(v =>
		{
			Site.Seed("branchcontact", 3, 1, "other@example.com");
			Site.Seed("branchcontact", 3, 3, "branch@example.com");
			Site.Seed("users", 1, "", "manager@example.com", 1);
			Site.Seed("users", 2, "", "user@example.com", 1);
			Site.Seed("Manager", 1, 2);
			Site.Seed("Manager", 2, 1);
			Site.Seed("deptcontact", 5, 3, "hr@example.com");
			Site.Seed("deptcontact", 4, 3, "dept@example.com");
			Site.Seed("groups", 6, "TDG", 1);
			Site.Seed("groups", 8, "MH", 1);
			Site.Seed("groupcontact", 6, 3, "tdg@example.com");
			Site.Seed("groupcontact", 8, 3, "mh@example.com");
			Assert.Equal("branch@example.com", v.getebranchemail(3));
			v.visit_h_new_mail();
			// The address listed is user 1's, the user whose Manager row holds 2. p11_45 becomes
			// "1".
			Assert.Equal("manager@example.com", Column(v.DataSet10, "email"));
			Assert.Equal("1", v.p11_45);
			v.visit_h_new_mail_hr();
			// Of the two department rows, the one whose first column is 5 is picked.
			Assert.Equal("hr@example.com", Column(v.DataSet10, "Emaillist"));
			v.p11_45 = "MH";
			v.visit_h_new_mail_mh();
			Assert.Equal("mh@example.com", Column(v.DataSet10, "Emaillist"));
			// p11_45 goes in as "MH" and comes back as "1". The MH and TDG lists take the contacts
			// of groups 8 and 6.
			Assert.Equal("1", v.p11_45);
			v.visit_h_new_mail_TDG();
			Assert.Equal("tdg@example.com", Column(v.DataSet10, "Emaillist"));
		});
	}

	[Fact]
	public void Permission_is_given_to_managers_of_group_2_alone()
	{
		Site.Run(v =>
		{
			Site.Seed("Manager", 1, 2);
			Site.Seed("Manager", 2, 1);
			// Only an id whose Manager row holds 2 passes; 2 holds 1 and 3 has no row.
			Assert.True(v.checkpower(1));
			Assert.False(v.checkpower(2));
			Assert.False(v.checkpower(3));
		});
	}
}
