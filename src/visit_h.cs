/*
 * Stores and reads records in an OLE DB database file: applications in pt1_visit_h, replies in
 * pt1_visit_h_fw and fee rows in pt1_visit_h_s, plus lookups of branches, groups, users and
 * mailing lists. A caller sets string properties, calls one method, then reads the properties or
 * one of the public DataSets that the method refilled. Each database method first builds a new
 * connection through visit_h_connection, opens it, runs its statements and closes it. Output goes
 * to shared fields: DataSet8 for most lists, DataSet9 for the second half in visit_h_gw1,
 * DataSet10 for mailing lists and file types, and p11_count or p11_45 for counts, so a later call
 * overwrites an earlier one's result. Some flows need an order, such as visit_h_gw_if before
 * visit_h_gw1, or visit_h_s_show or visit_h_s_audit_if loading a record by p11_ID before other
 * methods use its properties.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace VALBEZA
{
	/// <summary>
	/// Each instance is both the input record for inserts, updates and filters and the output
	/// record for single-row reads, because the same string properties serve both roles. Nothing
	/// resets them between calls, so values left by one method carry into the next.
	/// </summary>
	public class visit_h
	{
		/// <summary>
		/// Replaced at the start of every database method by visit_h_connection, so each method
		/// works on a new connection object rather than an earlier one.
		/// </summary>
		protected System.Data.OleDb.OleDbConnection OleDbConnection1;
		/// <summary>
		/// Rebuilt for each query; visit_h_m_query builds it around a command it assembles itself,
		/// while the other methods pass an SQL string.
		/// </summary>
		protected System.Data.OleDb.OleDbDataAdapter OleDbDataAdapter1;  
		/// <summary>
		/// Holds the most recent insert, update or delete command; each writing method builds a new
		/// one before running it.
		/// </summary>
		protected System.Data.OleDb.OleDbCommand UpdataCommand1;
		/// <summary>
		/// Scratch DataSet for single-row and count lookups; its content is read right after Fill
		/// inside the same method and matters nowhere else.
		/// </summary>
		protected System.Data.DataSet DataSet1;  
		/// <summary>
		/// Main output for list queries: branches, groups, records, replies, fee rows and the first
		/// half in visit_h_gw1. Each of those calls puts a new DataSet here, so a caller has to
		/// read or bind it before the next list call.
		/// </summary>
		public System.Data.DataSet  DataSet8; 
		/// <summary>
		/// Set only in visit_h_gw1, and only when count_2 is above zero; otherwise it keeps what an
		/// earlier call left, which is null on a new instance.
		/// </summary>
		public System.Data.DataSet  DataSet9;
		/// <summary>
		/// Output of the mailing-list lookups and visit_h_menu1; the table name inside differs per
		/// method ("Manager", "deptcontact" or "filetype").
		/// </summary>
		public System.Data.DataSet  DataSet10;

		/// <summary>
		/// Record key. visit_h_new_max and visit_h_place_new_max load it from max(p11_ID), and the
		/// show, edit, audit and delete methods use it as the WHERE key.
		/// </summary>
		private string _p11_ID;
		private string _p11_01;
		private string _p11_02;
		private string _p11_03;
		private string _p11_04;
		private string _p11_05;
		private string _p11_06;
		private string _p11_07;
		private string _p11_08;
		private string _p11_09;
		/// <summary>
		/// visit_h_m_show parses this with Convert.ToDateTime, so it must hold date text that the
		/// current culture accepts when that method runs.
		/// </summary>
		private string _p11_10;
		private string _p11_11;
		private string _p11_12;
		private string _p11_13;
		private string _p11_14;
		private string _p11_15;
		private string _p11_16;
		private string _p11_17;
		private string _p11_18;
		private string _p11_19;
		private string _p11_20;
		private string _p11_21;
		private string _p11_22;
		private string _p11_23;
		private string _p11_24;
		/// <summary>
		/// visit_h_m_query leaves out its filter when the value is exactly "-所有办事处-". visit_h_list2
		/// loads the user's branchid into it.
		/// </summary>
		private string _p11_25;
		private string _p11_26;
		private string _p11_27;
		private string _p11_28;
		private string _p11_29;
		private string _p11_30;
		private string _p11_31;
		private string _p11_32;
		private string _p11_33;
		private string _p11_34;
		private string _p11_35;
		/// <summary>
		/// Status column. visit_h_new always writes "未审核", visit_h_s_audit_confirm writes "已审核",
		/// and visit_h_s_N_audit writes "未审核" again. visit_h_m_query leaves out its filter on
		/// "-所有申请表-".
		/// </summary>
		private string _p11_36;
		private string _p11_37;
		private string _p11_38;
		private string _p11_39;
		private string _p11_40;
		private string _p11_41;
		private string _p11_42;
		private string _p11_43;
		private string _p11_44;
		/// <summary>
		/// Plays several roles. It is a stored column in visit_h_s_show and
		/// visit_h_s_audit_confirm, the group-name input of visit_h_new_mail_mh, and the row-count
		/// output of visit_h_list2 and the mail lookups. Each of those calls overwrites whatever
		/// the previous one left.
		/// </summary>
		private string _p11_45;
		private string _p11_46;
		private string _p11_47;
		private string _p11_48;
		private string _p11_49;
		private string _p11_50;
		private string _branchemail;

		/// <summary>
		/// Counts stored as text: totals from the count(*) methods and matched-row counts from
		/// visit_h_s_show and visit_h_s_audit_if. visit_h_list2 reads it as a user id instead, and
		/// visit_h_gw1 parses it with Convert.ToInt32.
		/// </summary>
		private string _p11_count;
		/// <summary>
		/// count_z, count_s, count_1, count_2 and count_y hold the split that visit_h_gw1 computes
		/// from p11_count, and they keep their last values after that call.
		/// </summary>
		protected int count_z; 
		protected int count_s;
		protected int count_1;
		protected int count_2;
		protected int count_y;
		//数据库共用部分
		protected void visit_h_connection()
		{
			// The first setting is used as a prefix, and the mapped file path is appended with
			// nothing in between, so that setting must end exactly where the path belongs in the
			// connection string. MapPath goes through HttpContext.Current, so this works only
			// inside a web request.
			OleDbConnection1 = new OleDbConnection(ConfigurationSettings.AppSettings["Ole_valbeza"]+HttpContext.Current.Server.MapPath(ConfigurationSettings.AppSettings["Ole"].Trim())); 
		}

		//新增时自动编号
		public void visit_h_new_max_fix()
		{
			visit_h_connection(); 
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT count(*) as p11_ID_count FROM pt1_visit_h",OleDbConnection1);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h");
			OleDbConnection1.Close();
			// count(*) returns exactly one row, so Rows[0] exists even for an empty table, which
			// yields "0". The total goes to p11_count, not to p11_ID.
			p11_count = DataSet1.Tables["pt1_visit_h"].Rows[0][0].ToString();
		}

		public string getebranchemail(int intbranchid)
		{
			// Returned unchanged when no branchcontact row matches the branch id with TypeID 3.
			string returnvalue = "";
			visit_h_connection(); 
			// branchid is written into the SQL text from the int argument, and TypeID is fixed at
			// 3.
			OleDbDataAdapter1=new OleDbDataAdapter("select Emaillist from [branchcontact] where branchid="+intbranchid+" and TypeID=3",OleDbConnection1);
			DataSet1=new DataSet();	
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1);
			OleDbConnection1.Close();	
			if(DataSet1.Tables[0].Rows.Count>0)
			{
				// Only the first matching row is read, and any other rows are ignored. A database
				// null Emaillist becomes an empty string through ToString.
				returnvalue = DataSet1.Tables[0].Rows[0][0].ToString();
			}
			return returnvalue;
		}
		//新增时自动编号
		public void visit_h_new_max()
		{
			visit_h_connection(); 
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT max(p11_ID) as p11_ID_max FROM pt1_visit_h",OleDbConnection1);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h");
			OleDbConnection1.Close();
			// max over an empty table returns one row holding DBNull, whose ToString is empty, so
			// p11_ID then becomes "" rather than a number.
			p11_ID = DataSet1.Tables["pt1_visit_h"].Rows[0][0].ToString();
		}
		//办事处抬头
		public void visit_h_list1(){
			visit_h_connection(); 
			// Fills DataSet8 table "branch" with id and name pairs, replacing any earlier DataSet8
			// content.
			OleDbDataAdapter1 = new OleDbDataAdapter( "SELECT branchid,branchname FROM branch", OleDbConnection1);
			DataSet8=new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"branch");
			OleDbConnection1.Close();
		}
		//机种
		public void visit_h_list_mach2(){
			visit_h_connection(); 
			// Lists only groups with grouptype 1, and the result also replaces DataSet8.
			OleDbDataAdapter1 = new OleDbDataAdapter( "SELECT groupid,groupname,grouptype FROM groups WHERE grouptype = 1 ", OleDbConnection1);
			DataSet8=new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"groups");
			OleDbConnection1.Close();
		}
		//营销员
		public void visit_h_list2()
		{
			visit_h_connection(); 
			// The left join keeps the user row even when no branch matches; in that case
			// branchname comes back empty.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT us.Mobile,us.email,br.branchname,us.branchid FROM users us left join branch br on us.branchid=br.branchid WHERE userid = @userid",OleDbConnection1);
			// The user id is taken from p11_count, so the caller must store the id there before
			// calling. AddWithValue binds it as a string.
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@userid",p11_count);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"users");
			OleDbConnection1.Close();
			// p11_45 receives the number of matches as text. Only when a row exists are mobile,
			// email, branch name and branch id copied into p11_47, p11_48, p11_49 and p11_25;
			// otherwise those four keep their earlier values.
			p11_45 = DataSet1.Tables["users"].Rows.Count.ToString();
			if (DataSet1.Tables["users"].Rows.Count > 0)
			{
				p11_47 = DataSet1.Tables["users"].Rows[0][0].ToString();
				p11_48 = DataSet1.Tables["users"].Rows[0][1].ToString();
				p11_49 = DataSet1.Tables["users"].Rows[0][2].ToString();
				p11_25 = DataSet1.Tables["users"].Rows[0][3].ToString();
			}
		}
		//邮件1
		public void visit_h_new_mail()
		{
			visit_h_connection(); 
			// Joins users to Manager on userid and keeps MgroupID 2, the same group that
			// checkpower tests. Each matching email becomes a row of DataSet10 table "Manager".
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT a.email FROM users as a, Manager as b WHERE a.userid = b.userid and b.MgroupID = 2 ",OleDbConnection1);
			DataSet10 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet10,"Manager");
			OleDbConnection1.Close();
			// p11_45 becomes the number of addresses found, which callers can test before walking
			// DataSet10.
			p11_45 = DataSet10.Tables["Manager"].Rows.Count.ToString();
		}
		//邮件2
		public void visit_h_new_mail_hr()
		{
			visit_h_connection(); 
			// Department 5 and type 3 are fixed. The rows go to DataSet10 table "deptcontact".
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT Emaillist FROM deptcontact WHERE DeptID = 5 and TypeID = 3 ",OleDbConnection1);
			DataSet10 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet10,"deptcontact");
			OleDbConnection1.Close();
			p11_45 = DataSet10.Tables["deptcontact"].Rows.Count.ToString();
		}
		//邮件3
		public void visit_h_new_mail_mh()
		{
			visit_h_connection(); 
			// Finds the contact rows through the join with groups by group name, not by group id.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT a.Emaillist FROM groupcontact as a, groups as b WHERE a.groupid = b.groupid AND b.groupname = @groupname ",OleDbConnection1);
			// p11_45 is read here as the group name, with null sent as an empty string. The method
			// then overwrites p11_45 with the row count, so the name is gone after the call.
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@groupname",p11_45 ?? "");
			DataSet10 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet10,"deptcontact");
			OleDbConnection1.Close();
			p11_45 = DataSet10.Tables["deptcontact"].Rows.Count.ToString();
		}
		//邮件3 TDG部门抬头
		public void visit_h_new_mail_TDG()
		{
			visit_h_connection(); 
			// Group 6 and type 3 are fixed. The table is again named "deptcontact", so callers
			// read DataSet10 the same way as for the other contact lookups.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT Emaillist FROM groupcontact where groupid = 6 and TypeID = 3 ",OleDbConnection1);
			DataSet10 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet10,"deptcontact");
			OleDbConnection1.Close();
			p11_45 = DataSet10.Tables["deptcontact"].Rows.Count.ToString();
		}

		//增加回复
		public void visit_h_new_sub()
		{
			visit_h_connection();
			string strsql;
			// Inserts nine reply columns taken from p11_01 to p11_09; p11_ID is not in the column
			// list.
			strsql = "INSERT INTO pt1_visit_h_fw(p11_01,p11_02,p11_03,p11_04,p11_05,p11_06,p11_07,p11_08,p11_09)" + "VALUES (@p11_01,@p11_02,@p11_03,@p11_04,@p11_05,@p11_06,@p11_07,@p11_08,@p11_09)";
			UpdataCommand1 = new OleDbCommand(strsql,OleDbConnection1);
			// OleDb binds parameters by position, not by name, so the Add order must match the
			// placeholder order in the VALUES list. p11_09 is given size 150 instead of 50.
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_01",OleDbType.VarChar,50,"p11_01"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_02",OleDbType.VarChar,50,"p11_02"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_03",OleDbType.VarChar,50,"p11_03"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_04",OleDbType.VarChar,50,"p11_04"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_05",OleDbType.VarChar,50,"p11_05"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_06",OleDbType.VarChar,50,"p11_06"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_07",OleDbType.VarChar,50,"p11_07"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_08",OleDbType.VarChar,50,"p11_08"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_09",OleDbType.VarChar,150,"p11_09"));
			// Values are set by index after all parameters exist, so index n here is the nth
			// placeholder of the statement.
			UpdataCommand1.Parameters[0].Value = p11_01;
			UpdataCommand1.Parameters[1].Value = p11_02;
			UpdataCommand1.Parameters[2].Value = p11_03;
			UpdataCommand1.Parameters[3].Value = p11_04;
			UpdataCommand1.Parameters[4].Value = p11_05;
			UpdataCommand1.Parameters[5].Value = p11_06;
			UpdataCommand1.Parameters[6].Value = p11_07;
			UpdataCommand1.Parameters[7].Value = p11_08;
			UpdataCommand1.Parameters[8].Value = p11_09;
			OleDbConnection1.Open();
			// The finally block closes the connection even when the insert throws, and the
			// exception still reaches the caller.
			try
			{
				UpdataCommand1.ExecuteNonQuery();
			}
			finally
			{
				OleDbConnection1.Close();
			}
		}
		//增加新的电子申请
		public void visit_h_new()
		{
			visit_h_connection();
			string strsql;
			// The column list stops at p11_38. Audit columns p11_40 to p11_46 are not set here;
			// visit_h_s_audit_confirm fills them later.
			strsql = "INSERT INTO pt1_visit_h(p11_ID,p11_01,p11_02,p11_03,p11_04,p11_05,p11_06,p11_07,p11_08,p11_09,p11_10,p11_11,p11_12,p11_13,p11_14,p11_15,p11_16,p11_17,p11_18,p11_19,p11_20,p11_21,p11_22,p11_23,p11_24,p11_25,p11_26,p11_27,p11_28,p11_29,p11_30,p11_31,p11_32,p11_33,p11_34,p11_35,p11_36,p11_37,p11_38)" + "VALUES (@p11_ID,@p11_01,@p11_02,@p11_03,@p11_04,@p11_05,@p11_06,@p11_07,@p11_08,@p11_09,@p11_10,@p11_11,@p11_12,@p11_13,@p11_14,@p11_15,@p11_16,@p11_17,@p11_18,@p11_19,@p11_20,@p11_21,@p11_22,@p11_23,@p11_24,@p11_25,@p11_26,@p11_27,@p11_28,@p11_29,@p11_30,@p11_31,@p11_32,@p11_33,@p11_34,@p11_35,@p11_36,@p11_37,@p11_38)";
			UpdataCommand1 = new OleDbCommand(strsql,OleDbConnection1);
			// p11_ID is sent as VarChar of size 10, so the key arrives as text. p11_18 further
			// down is allowed 200.
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_ID",OleDbType.VarChar,10,"p11_ID"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_01",OleDbType.VarChar,50,"p11_01"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_02",OleDbType.VarChar,50,"p11_02"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_03",OleDbType.VarChar,50,"p11_03"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_04",OleDbType.VarChar,50,"p11_04"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_05",OleDbType.VarChar,50,"p11_05"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_06",OleDbType.VarChar,50,"p11_06"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_07",OleDbType.VarChar,50,"p11_07"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_08",OleDbType.VarChar,50,"p11_08"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_09",OleDbType.VarChar,50,"p11_09"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_10",OleDbType.VarChar,50,"p11_10"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_11",OleDbType.VarChar,50,"p11_11"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_12",OleDbType.VarChar,50,"p11_12"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_13",OleDbType.VarChar,50,"p11_13"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_14",OleDbType.VarChar,50,"p11_14"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_15",OleDbType.VarChar,50,"p11_15"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_16",OleDbType.VarChar,50,"p11_16"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_17",OleDbType.VarChar,50,"p11_17"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_18",OleDbType.VarChar,200,"p11_18"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_19",OleDbType.VarChar,50,"p11_19"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_20",OleDbType.VarChar,50,"p11_20"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_21",OleDbType.VarChar,50,"p11_21"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_22",OleDbType.VarChar,50,"p11_22"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_23",OleDbType.VarChar,50,"p11_23"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_24",OleDbType.VarChar,50,"p11_24"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_25",OleDbType.VarChar,50,"p11_25"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_26",OleDbType.VarChar,50,"p11_26"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_27",OleDbType.VarChar,50,"p11_27"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_28",OleDbType.VarChar,50,"p11_28"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_29",OleDbType.VarChar,50,"p11_29"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_30",OleDbType.VarChar,50,"p11_30"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_31",OleDbType.VarChar,50,"p11_31"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_32",OleDbType.VarChar,50,"p11_32"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_33",OleDbType.VarChar,50,"p11_33"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_34",OleDbType.VarChar,50,"p11_34"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_35",OleDbType.VarChar,50,"p11_35"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_36",OleDbType.VarChar,50,"p11_36"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_37",OleDbType.VarChar,50,"p11_37"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_38",OleDbType.VarChar,50,"p11_38"));
			// Index i is the ith placeholder, so any change to the column list means shifting
			// these indexes to match.
			UpdataCommand1.Parameters[0].Value = p11_ID;
			UpdataCommand1.Parameters[1].Value = p11_01;
			UpdataCommand1.Parameters[2].Value = p11_02;
			UpdataCommand1.Parameters[3].Value = p11_03;
			UpdataCommand1.Parameters[4].Value = p11_04;
			UpdataCommand1.Parameters[5].Value = p11_05;
			UpdataCommand1.Parameters[6].Value = p11_06;
			UpdataCommand1.Parameters[7].Value = p11_07;
			UpdataCommand1.Parameters[8].Value = p11_08;
			UpdataCommand1.Parameters[9].Value = p11_09;
			UpdataCommand1.Parameters[10].Value = p11_10;
			UpdataCommand1.Parameters[11].Value = p11_11;
			UpdataCommand1.Parameters[12].Value = p11_12;
			UpdataCommand1.Parameters[13].Value = p11_13;
			UpdataCommand1.Parameters[14].Value = p11_14;
			UpdataCommand1.Parameters[15].Value = p11_15;
			UpdataCommand1.Parameters[16].Value = p11_16;
			UpdataCommand1.Parameters[17].Value = p11_17;
			UpdataCommand1.Parameters[18].Value = p11_18;
			// The p11_19 column is always written as an empty string; the p11_19 property is not
			// read here.
			UpdataCommand1.Parameters[19].Value = "";
			UpdataCommand1.Parameters[20].Value = p11_20;
			UpdataCommand1.Parameters[21].Value = p11_21;
			UpdataCommand1.Parameters[22].Value = p11_22;
			UpdataCommand1.Parameters[23].Value = p11_23;
			UpdataCommand1.Parameters[24].Value = p11_24;
			UpdataCommand1.Parameters[25].Value = p11_25;
			UpdataCommand1.Parameters[26].Value = p11_26;
			UpdataCommand1.Parameters[27].Value = p11_27;
			UpdataCommand1.Parameters[28].Value = p11_28;
			UpdataCommand1.Parameters[29].Value = p11_29;
			UpdataCommand1.Parameters[30].Value = p11_30;
			UpdataCommand1.Parameters[31].Value = p11_31;
			UpdataCommand1.Parameters[32].Value = p11_32;
			UpdataCommand1.Parameters[33].Value = p11_33;
			UpdataCommand1.Parameters[34].Value = p11_34;
			UpdataCommand1.Parameters[35].Value = p11_35;
			// The status always starts as "未审核", whatever p11_36 holds. visit_h_s_N_audit writes
			// the same value back.
			UpdataCommand1.Parameters[36].Value = "未审核";
			UpdataCommand1.Parameters[37].Value = p11_37;
			UpdataCommand1.Parameters[38].Value = p11_38; 
			OleDbConnection1.Open();
			try
			{
				UpdataCommand1.ExecuteNonQuery();
			}
			finally
			{
				OleDbConnection1.Close();
			}
		}	

		//判断是否已经存在该申请单编号
		public bool checkdata(string strsql)
		{
			// strsql runs exactly as given, so the caller writes the whole statement. Only whether
			// the first result table has a row matters, not what the row holds.
			visit_h_connection();
			OleDbDataAdapter1=new OleDbDataAdapter(strsql,OleDbConnection1);
			DataSet ds2=new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(ds2);
			OleDbConnection1.Close();

			if(ds2.Tables[0].Rows.Count>0) //依此可判断用户表单编号是否存在
			{
				return true;

			}
			else
			{
				return false;
			}
		}

		//电子申画删除
		public void delApply(int intP11_ID)
		{
			visit_h_connection();
			// The int id is written into the SQL text. The delete touches only pt1_visit_h and
			// removes every row with that p11_ID.
			string query="DELETE FROM pt1_visit_h WHERE p11_ID = "+intP11_ID+" ";
			UpdataCommand1 = new OleDbCommand(query, OleDbConnection1);
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}
		//主页查询
		public void visit_h_m_show()
		{
			visit_h_connection(); 
			// Returns at most 100 records dated on or after p11_10, highest id first.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT top 100 * FROM pt1_visit_h WHERE p11_10 >= @p11_10  order by p11_ID DESC",OleDbConnection1);
			// Convert.ToDateTime throws FormatException on text that is not a date and turns a
			// null p11_10 into DateTime.MinValue.
			OleDbDataAdapter1.SelectCommand.Parameters.Add("@p11_10",OleDbType.Date).Value = Convert.ToDateTime(p11_10);
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h");
			OleDbConnection1.Close();	
		}
		//文件类别menu
		public void visit_h_menu1(){
			visit_h_connection(); 
			// File types come back highest id first in DataSet10 table "filetype", replacing any
			// mailing-list result held there.
			OleDbDataAdapter1 = new OleDbDataAdapter( "SELECT FileTypeID, FileType FROM filetype order by FileTypeID DESC", OleDbConnection1);
			DataSet10 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet10,"filetype");
			OleDbConnection1.Close();
		}
		//回复查询if
		public void visit_h_gw_if()
		{
			visit_h_connection(); 
			// Counts fee rows for one p11_06 value. visit_h_gw1 relies on this count already being
			// in p11_count.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT count(*) as p11_ID_count FROM pt1_visit_h_s WHERE p11_06 = @p11_06",OleDbConnection1);
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_06",p11_06 ?? "");
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h_s");
			OleDbConnection1.Close();
			// count(*) returns one row, so p11_count is always set, to "0" when nothing matches.
			p11_count = DataSet1.Tables["pt1_visit_h_s"].Rows[0][0].ToString();
		}
		//回复1
		public void visit_h_gw1(){
			// Example with 5 rows: count_z is 5, count_y 1 and count_s 2, so count_1 is 3 and
			// count_2 is 2, and the first half takes the extra row when the total is odd.
			// Convert.ToInt32 throws on non-numeric text and yields 0 for null.
			count_z = (Convert.ToInt32(p11_count));
			count_y = count_z % 2;
			count_s = count_z / 2;
			if (count_y == 0) {
				count_1 = count_s; 
			}
			else {
				count_1 = count_s + 1; 
			}
			count_2 = count_s;
			visit_h_connection(); 
			// The row limit is an int written into the SQL text. Ascending order by p11_ID takes
			// the lowest ids, for example ids 1, 2 and 3 out of 1 to 5.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT top "+ count_1 +" p11_ID, p11_05,p11_07 FROM pt1_visit_h_s WHERE p11_06 = @p11_06 order by p11_ID ASC",OleDbConnection1);
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_06",p11_06 ?? "");
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h_s");
			OleDbConnection1.Close();

			// With one row, count_2 is 0, so this query is skipped and DataSet9 is not replaced.
			// Otherwise the descending TOP takes the highest ids, for example 5 and 4 out of 1 to
			// 5, so with unique ids the two DataSets together hold every row once.
			if (count_2 > 0) {            
				visit_h_connection(); 
				OleDbDataAdapter1 = new OleDbDataAdapter("SELECT top "+ count_2 +" p11_ID, p11_05,p11_07 FROM pt1_visit_h_s WHERE p11_06 = @p11_06 order by p11_ID DESC",OleDbConnection1);
				OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_06",p11_06 ?? "");
				DataSet9 = new DataSet();
				OleDbConnection1.Open();
				OleDbDataAdapter1.Fill(DataSet9,"pt1_visit_h_s");
				OleDbConnection1.Close();
			}
		}

		//邮件审核查询
		public void visit_h_m_query(string d1,string d2)
		{
			visit_h_connection(); 
			OleDbCommand querycommand = new OleDbCommand();
			// The 1=1 lets each optional filter be appended with a leading " and", whether or not
			// an earlier filter was added.
			string strsql = "select * from pt1_visit_h where 1=1" ;
			// The filter is left out only for the exact text "-所有办事处-". A null p11_25 differs from
			// it, so the filter is added and bound to an empty string.
			if(p11_25!="-所有办事处-")
			{
				strsql = strsql + " and p11_25=@p11_25";
				// Each parameter is added right when its placeholder is appended, which keeps the
				// two in the same order, as OleDb's positional binding needs.
				querycommand.Parameters.AddWithValue("@p11_25",p11_25 ?? "");
			}
			if(p11_36!="-所有申请表-")
			{
				strsql = strsql + " and p11_36=@p11_36";
				querycommand.Parameters.AddWithValue("@p11_36",p11_36 ?? "");
			}
			// d1 is compared only with "". A null d1 therefore takes this branch, and
			// Convert.ToDateTime turns it into DateTime.MinValue.
			if(d1!="")
			{
				strsql = strsql + " and p11_10>=@d1";
				querycommand.Parameters.Add("@d1",OleDbType.Date).Value = Convert.ToDateTime(d1);
			}
			else
			{
				// Without d1, the lower bound is today as a #yyyy-MM-dd# literal in the text, so
				// no parameter is added and later parameters keep their positions. Example: p11_25
				// "-所有办事处-", p11_36 "未审核", d1 "" and d2 "" give "select * from pt1_visit_h where
				// 1=1 and p11_36=@p11_36 and p11_10>=#<today># order by p11_ID desc" with one
				// parameter.
				strsql = strsql + " and p11_10>=#"+string.Format("{0:yyyy-MM-dd}",System.DateTime.Now) + "#";
			}
			// When d2 is empty, no upper bound is applied.
			if(d2!="")
			{
				strsql = strsql + " and p11_10<=@d2";
				querycommand.Parameters.Add("@d2",OleDbType.Date).Value = Convert.ToDateTime(d2);
			}
			strsql = strsql + " order by p11_ID desc";
			querycommand.CommandText = strsql;
			querycommand.Connection = OleDbConnection1;
			// The adapter wraps the assembled command, so its text and parameters go through
			// exactly as built.
			OleDbDataAdapter1 = new OleDbDataAdapter(querycommand);
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h");
			OleDbConnection1.Close();	
		}
		//回复审核
		public void visit_h_s_gw_sh()
		{
			visit_h_connection(); 
			// Lists the reply rows whose p11_01 equals the property, highest id first, into
			// DataSet8.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT * FROM pt1_visit_h_fw WHERE p11_01 = @p11_01 order by p11_ID DESC",OleDbConnection1);
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_01",p11_01 ?? "");
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h_fw");
			OleDbConnection1.Close();
		}
		//电子申请显示
		public void visit_h_s_show()
		{
			visit_h_connection(); 
			// The select list skips p11_39, so result column 39 is p11_40 and column 45 is p11_46.
			// The index mapping below depends on this exact order.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT p11_ID,p11_01,p11_02,p11_03,p11_04,p11_05,p11_06,p11_07,p11_08,p11_09,p11_10,p11_11,p11_12,p11_13,p11_14,p11_15,p11_16,p11_17,p11_18,p11_19,p11_20,p11_21,p11_22,p11_23,p11_24,p11_25,p11_26,p11_27,p11_28,p11_29,p11_30,p11_31,p11_32,p11_33,p11_34,p11_35,p11_36,p11_37,p11_38,p11_40,p11_41,p11_42,p11_43,p11_44,p11_45,p11_46 FROM pt1_visit_h WHERE p11_ID = @p11_ID ",OleDbConnection1);
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_ID",p11_ID);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h");
			OleDbConnection1.Close();	
			// p11_count holds the number of matches as text. When it is "0", every property keeps
			// its previous value, which is how a caller tells a miss from a hit.
			p11_count = DataSet1.Tables["pt1_visit_h"].Rows.Count.ToString();
			if (DataSet1.Tables["pt1_visit_h"].Rows.Count > 0)
			{
				// Each value becomes text; a database null turns into an empty string, and any
				// date value is formatted with the current culture.
				p11_01 = DataSet1.Tables["pt1_visit_h"].Rows[0][1].ToString();
				p11_02 = DataSet1.Tables["pt1_visit_h"].Rows[0][2].ToString();
				p11_03 = DataSet1.Tables["pt1_visit_h"].Rows[0][3].ToString();
				p11_04 = DataSet1.Tables["pt1_visit_h"].Rows[0][4].ToString();
				p11_05 = DataSet1.Tables["pt1_visit_h"].Rows[0][5].ToString();
				p11_06 = DataSet1.Tables["pt1_visit_h"].Rows[0][6].ToString();
				p11_07 = DataSet1.Tables["pt1_visit_h"].Rows[0][7].ToString();
				p11_08 = DataSet1.Tables["pt1_visit_h"].Rows[0][8].ToString();
				p11_09 = DataSet1.Tables["pt1_visit_h"].Rows[0][9].ToString();
				p11_10 = DataSet1.Tables["pt1_visit_h"].Rows[0][10].ToString();
				p11_11 = DataSet1.Tables["pt1_visit_h"].Rows[0][11].ToString();
				p11_12 = DataSet1.Tables["pt1_visit_h"].Rows[0][12].ToString();
				p11_13 = DataSet1.Tables["pt1_visit_h"].Rows[0][13].ToString();
				p11_14 = DataSet1.Tables["pt1_visit_h"].Rows[0][14].ToString();
				p11_15 = DataSet1.Tables["pt1_visit_h"].Rows[0][15].ToString();
				p11_16 = DataSet1.Tables["pt1_visit_h"].Rows[0][16].ToString();
				p11_17 = DataSet1.Tables["pt1_visit_h"].Rows[0][17].ToString();
				p11_18 = DataSet1.Tables["pt1_visit_h"].Rows[0][18].ToString();
				p11_19 = DataSet1.Tables["pt1_visit_h"].Rows[0][19].ToString();
				p11_20 = DataSet1.Tables["pt1_visit_h"].Rows[0][20].ToString();
				p11_21 = DataSet1.Tables["pt1_visit_h"].Rows[0][21].ToString();
				p11_22 = DataSet1.Tables["pt1_visit_h"].Rows[0][22].ToString();
				p11_23 = DataSet1.Tables["pt1_visit_h"].Rows[0][23].ToString();
				p11_24 = DataSet1.Tables["pt1_visit_h"].Rows[0][24].ToString();
				p11_25 = DataSet1.Tables["pt1_visit_h"].Rows[0][25].ToString();
				p11_26 = DataSet1.Tables["pt1_visit_h"].Rows[0][26].ToString();
				p11_27 = DataSet1.Tables["pt1_visit_h"].Rows[0][27].ToString();
				p11_28 = DataSet1.Tables["pt1_visit_h"].Rows[0][28].ToString();
				p11_29 = DataSet1.Tables["pt1_visit_h"].Rows[0][29].ToString();
				p11_30 = DataSet1.Tables["pt1_visit_h"].Rows[0][30].ToString();
				p11_31 = DataSet1.Tables["pt1_visit_h"].Rows[0][31].ToString();
				p11_32 = DataSet1.Tables["pt1_visit_h"].Rows[0][32].ToString();
				p11_33 = DataSet1.Tables["pt1_visit_h"].Rows[0][33].ToString();
				p11_34 = DataSet1.Tables["pt1_visit_h"].Rows[0][34].ToString();
				p11_35 = DataSet1.Tables["pt1_visit_h"].Rows[0][35].ToString();
				p11_36 = DataSet1.Tables["pt1_visit_h"].Rows[0][36].ToString();
				p11_37 = DataSet1.Tables["pt1_visit_h"].Rows[0][37].ToString();
				p11_38 = DataSet1.Tables["pt1_visit_h"].Rows[0][38].ToString();
				// From here on, each index is one less than the property number because p11_39 was
				// not selected.
				p11_40 = DataSet1.Tables["pt1_visit_h"].Rows[0][39].ToString();
				p11_41 = DataSet1.Tables["pt1_visit_h"].Rows[0][40].ToString();
				p11_42 = DataSet1.Tables["pt1_visit_h"].Rows[0][41].ToString();
				p11_43 = DataSet1.Tables["pt1_visit_h"].Rows[0][42].ToString();
				p11_44 = DataSet1.Tables["pt1_visit_h"].Rows[0][43].ToString();
				p11_45 = DataSet1.Tables["pt1_visit_h"].Rows[0][44].ToString();
				p11_46 = DataSet1.Tables["pt1_visit_h"].Rows[0][45].ToString();
			}
		}
		//审核查询 if
		public void visit_h_s_audit_if()
		{
			visit_h_connection(); 
			// Reads only the key and the status column. p11_count reports whether the record
			// exists.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT p11_ID, p11_36 FROM pt1_visit_h WHERE p11_ID = @p11_ID ",OleDbConnection1);
			OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_ID",p11_ID);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h");
			OleDbConnection1.Close();	
			p11_count = DataSet1.Tables["pt1_visit_h"].Rows.Count.ToString();
			if (DataSet1.Tables["pt1_visit_h"].Rows.Count > 0)
			{
				// On a miss, both properties keep their previous values.
				p11_ID = DataSet1.Tables["pt1_visit_h"].Rows[0][0].ToString();
				p11_36 = DataSet1.Tables["pt1_visit_h"].Rows[0][1].ToString();
			}
		}

		//申请编辑
		public void visit_h_s_edit()
		{
			visit_h_connection();
			string buffer;
			// Rewrites p11_01 to p11_38 except p11_37, so p11_37 and the audit columns p11_40 to
			// p11_46 keep their stored values.
			buffer = "Update pt1_visit_h SET "
				+ "p11_01 = @p11_01"
				+ ",p11_02 = @p11_02"
				+ ",p11_03 = @p11_03"
				+ ",p11_04 = @p11_04"
				+ ",p11_05 = @p11_05"
				+ ",p11_06 = @p11_06"
				+ ",p11_07 = @p11_07"
				+ ",p11_08 = @p11_08"
				+ ",p11_09 = @p11_09"
				+ ",p11_10 = @p11_10"
				+ ",p11_11 = @p11_11"
				+ ",p11_12 = @p11_12"
				+ ",p11_13 = @p11_13"
				+ ",p11_14 = @p11_14"
				+ ",p11_15 = @p11_15"
				+ ",p11_16 = @p11_16"
				+ ",p11_17 = @p11_17"
				+ ",p11_18 = @p11_18"
				+ ",p11_19 = @p11_19"
				+ ",p11_20 = @p11_20"
				+ ",p11_21 = @p11_21"
				+ ",p11_22 = @p11_22"
				+ ",p11_23 = @p11_23"
				+ ",p11_24 = @p11_24"
				+ ",p11_25 = @p11_25"
				+ ",p11_26 = @p11_26"
				+ ",p11_27 = @p11_27"
				+ ",p11_28 = @p11_28"
				+ ",p11_29 = @p11_29"
				+ ",p11_30 = @p11_30"
				+ ",p11_31 = @p11_31"
				+ ",p11_32 = @p11_32"
				+ ",p11_33 = @p11_33"
				+ ",p11_34 = @p11_34"
				+ ",p11_35 = @p11_35"
				+ ",p11_36 = @p11_36"
				+ ",p11_38 = @p11_38"
				+ " WHERE p11_ID = @p11_ID " ; 
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			// The AddWithValue order follows the SET list and then the WHERE key, because OleDb
			// binds by position. Null properties go in as empty strings, except p11_ID.
			UpdataCommand1.Parameters.AddWithValue("@p11_01",p11_01 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_02",p11_02 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_03",p11_03 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_04",p11_04 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_05",p11_05 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_06",p11_06 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_07",p11_07 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_08",p11_08 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_09",p11_09 ?? "");
			// p11_10 is bound as a string here, whereas visit_h_m_show and visit_h_m_query bind
			// their dates as OleDbType.Date.
			UpdataCommand1.Parameters.AddWithValue("@p11_10",p11_10 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_11",p11_11 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_12",p11_12 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_13",p11_13 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_14",p11_14 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_15",p11_15 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_16",p11_16 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_17",p11_17 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_18",p11_18 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_19",p11_19 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_20",p11_20 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_21",p11_21 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_22",p11_22 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_23",p11_23 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_24",p11_24 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_25",p11_25 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_26",p11_26 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_27",p11_27 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_28",p11_28 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_29",p11_29 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_30",p11_30 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_31",p11_31 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_32",p11_32 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_33",p11_33 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_34",p11_34 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_35",p11_35 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_36",p11_36 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_38",p11_38 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_ID",p11_ID);
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}

		//电子申请回复删除
		public void visit_h_s_sub_delete()
		{     
			visit_h_connection(); 
			String buffer;
			// Removes every reply row whose p11_01 equals the property, not a single row by id.
			buffer = "DELETE FROM pt1_visit_h_fw WHERE p11_01 = @p11_01 ";
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			UpdataCommand1.Parameters.AddWithValue("@p11_01",p11_01 ?? "");
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}
		//申请删除
		public void visit_h_s_delete()
		{      
			visit_h_connection(); 
			String buffer;
			// Deletes from pt1_visit_h by the key in p11_ID; replies and fee rows are in other
			// tables that this statement does not touch.
			buffer = "DELETE FROM pt1_visit_h WHERE p11_ID = @p11_ID ";
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			UpdataCommand1.Parameters.AddWithValue("@p11_ID",p11_ID);
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}
		//申请审核
		public void visit_h_s_audit_confirm()
		{      
			visit_h_connection();
			string buffer;
			// Writes the seven audit columns and sets the status to the literal "已审核". The status
			// is written directly and is not a parameter.
			buffer = "Update pt1_visit_h SET "
				+ "p11_40 = @p11_40"
				+ ",p11_41 = @p11_41"
				+ ",p11_42 = @p11_42"
				+ ",p11_43 = @p11_43"
				+ ",p11_44 = @p11_44"
				+ ",p11_45 = @p11_45"
				+ ",p11_46 = @p11_46"
				+ ",p11_36 = '已审核'"
				+ " WHERE p11_ID = @p11_ID " ; 
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			// Mail lookups and visit_h_list2 overwrite p11_45 with a row count, so it has to be
			// set to the audit value after those calls and before this one.
			UpdataCommand1.Parameters.AddWithValue("@p11_40",p11_40 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_41",p11_41 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_42",p11_42 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_43",p11_43 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_44",p11_44 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_45",p11_45 ?? "");
			UpdataCommand1.Parameters.AddWithValue("@p11_46",p11_46 ?? "");
			// The key comes last to match the position of the WHERE placeholder.
			UpdataCommand1.Parameters.AddWithValue("@p11_ID",p11_ID);
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}

		//审核重置申请
		public void visit_h_s_N_audit()
		{      
			visit_h_connection(); 
			String buffer;
			// Clears all seven audit columns to '' and sets the status back to "未审核", which undoes
			// visit_h_s_audit_confirm for that key.
			buffer = "Update pt1_visit_h SET p11_40 = '',p11_41 = '',p11_42 = '',p11_43 = '',p11_44 = '',p11_45 = '',p11_46 = '',p11_36 = '未审核' WHERE p11_ID = @p11_ID ";
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			UpdataCommand1.Parameters.AddWithValue("@p11_ID",p11_ID);
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}
		//邮件费用删除
		public void visit_h_place_delete()
		{      
			visit_h_connection(); 
			String buffer;
			// Works on the fee table pt1_visit_h_s, whereas visit_h_s_delete uses the same key
			// name on pt1_visit_h.
			buffer = "DELETE FROM pt1_visit_h_s WHERE p11_ID = @p11_ID ";
			UpdataCommand1 = new OleDbCommand(buffer, OleDbConnection1);
			UpdataCommand1.Parameters.AddWithValue("@p11_ID",p11_ID ?? "");
			OleDbConnection1.Open();
			UpdataCommand1.ExecuteNonQuery();
			OleDbConnection1.Close();
		}
		//费用新增时自动编号
		public void visit_h_place_new_max()
		{
			visit_h_connection(); 
			// Works like visit_h_new_max but on pt1_visit_h_s; an empty table leaves p11_ID as "".
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT max(p11_ID) as p11_ID_max FROM pt1_visit_h_s",OleDbConnection1);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h_s");
			OleDbConnection1.Close();
			p11_ID = DataSet1.Tables["pt1_visit_h_s"].Rows[0][0].ToString();
		}
		//费用新增时自动编号_fix
		public void visit_h_place_new_max_fix()
		{
			visit_h_connection(); 
			// Puts the row total of pt1_visit_h_s into p11_count; unlike visit_h_gw_if, there is
			// no p11_06 filter.
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT count(*) as p11_ID_count FROM pt1_visit_h_s",OleDbConnection1);
			DataSet1 = new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1,"pt1_visit_h_s");
			OleDbConnection1.Close();
			p11_count = DataSet1.Tables["pt1_visit_h_s"].Rows[0][0].ToString();
		}
		//邮件费用显示
		public void visit_h_place_show()
		{
			visit_h_connection(); 
			OleDbDataAdapter1 = new OleDbDataAdapter("SELECT * FROM pt1_visit_h_s order by p11_ID DESC",OleDbConnection1);
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			// The rows come from pt1_visit_h_s but are stored under the table name "pt1_visit_h",
			// so readers must look them up by that name.
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h");
			OleDbConnection1.Close();	
		}
		//增加新的
		public void visit_h_place_new()
		{
			visit_h_connection();
			string strsql;
			// Inserts ten columns, including the key from p11_ID, which here has size 50 rather
			// than the 10 used for pt1_visit_h.
			strsql = "INSERT INTO pt1_visit_h_s(p11_ID,p11_01,p11_02,p11_03,p11_04,p11_05,p11_06,p11_07,p11_08,p11_09)" + "VALUES (@p11_ID,@p11_01,@p11_02,@p11_03,@p11_04,@p11_05,@p11_06,@p11_07,@p11_08,@p11_09)";
			UpdataCommand1 = new OleDbCommand(strsql,OleDbConnection1);
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_ID",OleDbType.VarChar,50,"p11_ID"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_01",OleDbType.VarChar,50,"p11_01"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_02",OleDbType.VarChar,50,"p11_02"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_03",OleDbType.VarChar,50,"p11_03"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_04",OleDbType.VarChar,50,"p11_04"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_05",OleDbType.VarChar,50,"p11_05"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_06",OleDbType.VarChar,50,"p11_06"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_07",OleDbType.VarChar,50,"p11_07"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_08",OleDbType.VarChar,50,"p11_08"));
			UpdataCommand1.Parameters.Add(new OleDbParameter("@p11_09",OleDbType.VarChar,150,"p11_09"));
			// The indexes follow the VALUES list, since OleDb binds these by position.
			UpdataCommand1.Parameters[0].Value = p11_ID;
			UpdataCommand1.Parameters[1].Value = p11_01;
			UpdataCommand1.Parameters[2].Value = p11_02;
			UpdataCommand1.Parameters[3].Value = p11_03;
			UpdataCommand1.Parameters[4].Value = p11_04;
			UpdataCommand1.Parameters[5].Value = p11_05;
			UpdataCommand1.Parameters[6].Value = p11_06;
			UpdataCommand1.Parameters[7].Value = p11_07;
			UpdataCommand1.Parameters[8].Value = p11_08;
			UpdataCommand1.Parameters[9].Value = p11_09;
			OleDbConnection1.Open();
			try
			{
				UpdataCommand1.ExecuteNonQuery();
			}
			finally
			{
				OleDbConnection1.Close();
			}
		}	

		//费用查询12
		public void visit_h_place_query()
		{
			visit_h_connection(); 
			// An exact match on "-所有办事处-" lists every fee row. Any other value, null included,
			// filters on p11_01, with null sent as "".
			if (p11_01 == "-所有办事处-")
			{
				OleDbDataAdapter1 = new OleDbDataAdapter("SELECT * FROM pt1_visit_h_s order by p11_ID DESC",OleDbConnection1);
			}
			else
			{
				OleDbDataAdapter1 = new OleDbDataAdapter("SELECT * FROM pt1_visit_h_s WHERE p11_01 = @p11_01 order by p11_ID DESC",OleDbConnection1);
				OleDbDataAdapter1.SelectCommand.Parameters.AddWithValue("@p11_01",p11_01 ?? "");
			}
			DataSet8 = new DataSet();
			OleDbConnection1.Open();
			// As in visit_h_place_show, the table name is "pt1_visit_h" although the rows come
			// from pt1_visit_h_s.
			OleDbDataAdapter1.Fill(DataSet8,"pt1_visit_h");
			OleDbConnection1.Close();	
		}
		//check power
		public bool checkpower(int userid)
		{
			visit_h_connection();
			// Returns true when the user has a Manager row with MgroupID 2, the group whose emails
			// visit_h_new_mail collects. userid is written into the text as an int.
			OleDbDataAdapter1=new OleDbDataAdapter("select * from [Manager] where userid="+userid+" and MgroupID=2",OleDbConnection1);
			DataSet1=new DataSet();
			OleDbConnection1.Open();
			OleDbDataAdapter1.Fill(DataSet1);
			OleDbConnection1.Close();
			if(DataSet1.Tables[0].Rows.Count>0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//數字判斷isNumeric
		public static bool isNumeric(string str)
		{
			bool result = true;
			try 
			{
				// int.Parse with the default styles accepts surrounding spaces and a sign, but not
				// decimals, digit grouping or values outside the int range. Examples: " 42 " gives
				// true, "-7" true, "1.5" false, "3000000000" false.
				int.Parse(str);
			}
			catch 
			{
				// The bare catch turns every parse failure into false, including format errors,
				// overflow and a null argument.
				result = false;
			}
			return  result;
		}

		//PID
		public string p11_ID
		{
			// Every property is a plain pass-through with no validation or conversion, so a format
			// is checked only when a method parses the value.
			get { return _p11_ID; }
			set { _p11_ID = value; }
		}
		//p11_01
		public string p11_01
		{
			get { return _p11_01; }
			set { _p11_01 = value; }
		}
		//p11_02
		public string p11_02
		{
			get { return _p11_02; }
			set { _p11_02 = value; }
		}
		//p11_03
		public string p11_03
		{
			get { return _p11_03; }
			set { _p11_03 = value; }
		}
		//p11_04
		public string p11_04
		{
			get { return _p11_04; }
			set { _p11_04 = value; }
		}
		//p11_05
		public string p11_05
		{
			get { return _p11_05; }
			set { _p11_05 = value; }
		}
		//p11_06
		public string p11_06
		{
			get { return _p11_06; }
			set { _p11_06 = value; }
		}
		//p11_07
		public string p11_07
		{
			get { return _p11_07; }
			set { _p11_07 = value; }
		}
		//p11_08
		public string p11_08
		{
			get { return _p11_08; }
			set { _p11_08 = value; }
		}
		//p11_09
		public string p11_09
		{
			get { return _p11_09; }
			set { _p11_09 = value; }
		}
		//p11_10
		public string p11_10
		{
			get { return _p11_10; }
			set { _p11_10 = value; }
		}
		//p11_11
		public string p11_11
		{
			get { return _p11_11; }
			set { _p11_11 = value; }
		}
		//p11_12
		public string p11_12
		{
			get { return _p11_12; }
			set { _p11_12 = value; }
		}
		//p11_13
		public string p11_13
		{
			get { return _p11_13; }
			set { _p11_13 = value; }
		}
		//p11_14
		public string p11_14
		{
			get { return _p11_14; }
			set { _p11_14 = value; }
		}
		//p11_15
		public string p11_15
		{
			get { return _p11_15; }
			set { _p11_15 = value; }
		}
		//p11_16
		public string p11_16
		{
			get { return _p11_16; }
			set { _p11_16 = value; }
		}
		//p11_17
		public string p11_17
		{
			get { return _p11_17; }
			set { _p11_17 = value; }
		}
		//p11_18
		public string p11_18
		{
			get { return _p11_18; }
			set { _p11_18 = value; }
		}
		//p11_19
		public string p11_19
		{
			get { return _p11_19; }
			set { _p11_19 = value; }
		}
		//p11_20
		public string p11_20
		{
			get { return _p11_20; }
			set { _p11_20 = value; }
		}
		//p11_21
		public string p11_21
		{
			get { return _p11_21; }
			set { _p11_21 = value; }
		}
		//p11_22
		public string p11_22
		{
			get { return _p11_22; }
			set { _p11_22 = value; }
		}
		//p11_23
		public string p11_23
		{
			get { return _p11_23; }
			set { _p11_23 = value; }
		}
		//p11_24
		public string p11_24
		{
			get { return _p11_24; }
			set { _p11_24 = value; }
		}
		//p11_25
		public string p11_25
		{
			get { return _p11_25; }
			set { _p11_25 = value; }
		}
		//p11_26
		public string p11_26
		{
			get { return _p11_26; }
			set { _p11_26 = value; }
		}
		//p11_27
		public string p11_27
		{
			get { return _p11_27; }
			set { _p11_27 = value; }
		}
		//p11_28
		public string p11_28
		{
			get { return _p11_28; }
			set { _p11_28 = value; }
		}
		//p11_29
		public string p11_29
		{
			get { return _p11_29; }
			set { _p11_29 = value; }
		}
		//p11_30
		public string p11_30
		{
			get { return _p11_30; }
			set { _p11_30 = value; }
		}
		//p11_31
		public string p11_31
		{
			get { return _p11_31; }
			set { _p11_31 = value; }
		}
		//p11_32
		public string p11_32
		{
			get { return _p11_32; }
			set { _p11_32 = value; }
		}
		//p11_33
		public string p11_33
		{
			get { return _p11_33; }
			set { _p11_33 = value; }
		}
		//p11_34
		public string p11_34
		{
			get { return _p11_34; }
			set { _p11_34 = value; }
		}
		//p11_35
		public string p11_35
		{
			get { return _p11_35; }
			set { _p11_35 = value; }
		}
		//p11_36
		public string p11_36
		{
			get { return _p11_36; }
			set { _p11_36 = value; }
		}
		//p11_37
		public string p11_37
		{
			get { return _p11_37; }
			set { _p11_37 = value; }
		}
		//p11_38
		public string p11_38
		{
			get { return _p11_38; }
			set { _p11_38 = value; }
		}
		//p11_39
		public string p11_39
		{
			get { return _p11_39; }
			set { _p11_39 = value; }
		}
		//p11_40
		public string p11_40
		{
			get { return _p11_40; }
			set { _p11_40 = value; }
		}
		//p11_41
		public string p11_41
		{
			get { return _p11_41; }
			set { _p11_41 = value; }
		}
		//p11_42
		public string p11_42
		{
			get { return _p11_42; }
			set { _p11_42 = value; }
		}
		//p11_43
		public string p11_43
		{
			get { return _p11_43; }
			set { _p11_43 = value; }
		}
		//p11_44
		public string p11_44
		{
			get { return _p11_44; }
			set { _p11_44 = value; }
		}
		//p11_45
		public string p11_45
		{
			// Besides holding the stored column, this property receives row counts from
			// visit_h_list2 and the mail lookups, and it supplies the group name to
			// visit_h_new_mail_mh.
			get { return _p11_45; }
			set { _p11_45 = value; }
		}
		//p11_46
		public string p11_46
		{
			get { return _p11_46; }
			set { _p11_46 = value; }
		}  
		//p11_47
		public string p11_47
		{
			get { return _p11_47; }
			set { _p11_47 = value; }
		} 
		//p11_48
		public string p11_48
		{
			get { return _p11_48; }
			set { _p11_48 = value; }
		} 
		//p11_49
		public string p11_49
		{
			get { return _p11_49; }
			set { _p11_49 = value; }
		}
		//p11_50
		public string p11_50
		{
			get { return _p11_50; }
			set { _p11_50 = value; }
		}
		//p11_count
		public string p11_count
		{
			// Holds text only; visit_h_gw1 parses it as a number, and visit_h_list2 binds it as a
			// user id.
			get { return _p11_count; }
			set { _p11_count = value; }
		}
		//branchemail
		public string branchemail
		{
			get { return _branchemail; }
			set { _branchemail = value; }
		}
	}
}
