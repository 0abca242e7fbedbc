/*
 * Builds a folder named site beside the executable, laid out like the web site, and copies into it
 * Web.config, schema.sql, every DLL and this executable. It then starts ASP.NET over that folder
 * and calls Apply inside it. Apply makes the database from the schema only when the file is
 * missing. It then takes one application through visit_h: it numbers it, saves it, reads it back,
 * confirms its audit and lists its branch's applications from the given date. Each run overwrites
 * the copied files but leaves App_Data's database in place, so applications pile up across runs.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Mono.Data.Sqlite;
using VALBEZA;

// Runs one visit application through visit_h as the site does: ASP.NET started over a folder laid out as the site
// (Web.config, bin/ with the built assemblies, App_Data/ with the database), the calls made inside a request of it.
// The folder, and so the database, stays between runs.
public class Program : MarshalByRefObject
{
	public static int Main(string[] args)
	{
		// Exactly three arguments are needed: branch, date and text. Any other count prints the
		// usage and exits with code 1 before any folder is touched.
		if (args.Length != 3)
		{
			Console.WriteLine("usage: example.exe BRANCH yyyy-MM-dd TEXT");
			return 1;
		}
		string here = AppDomain.CurrentDomain.BaseDirectory;
		string root = Path.Combine(here, "site");
		Directory.CreateDirectory(Path.Combine(root, "bin"));
		Directory.CreateDirectory(Path.Combine(root, "App_Data"));
		// Overwrite is true so a rerun picks up a rebuilt config or assembly instead of throwing
		// because the file exists.
		File.Copy(Path.Combine(here, "Web.config"), Path.Combine(root, "Web.config"), true);
		File.Copy(Path.Combine(here, "schema.sql"), Path.Combine(root, "App_Data", "schema.sql"), true);
		foreach (string file in Directory.GetFiles(here, "*.dll"))
		{
			File.Copy(file, Path.Combine(root, "bin", Path.GetFileName(file)), true);
		}
		string exe = Assembly.GetExecutingAssembly().Location;
		// CreateApplicationHost loads the given type in the new domain from the site's bin folder,
		// so without this copy Program could not be resolved there.
		File.Copy(exe, Path.Combine(root, "bin", Path.GetFileName(exe)), true);
		// Program derives from MarshalByRefObject, so this returns a proxy and Apply runs inside
		// the site's domain, where ConfigurationManager reads the site's Web.config.
		Program site = (Program)ApplicationHost.CreateApplicationHost(typeof(Program), "/", root);
		site.Apply(args[0], args[1], args[2]);
		return 0;
	}

	public void Apply(string branch, string date, string text)
	{
		Console.OutputEncoding = new UTF8Encoding(false);
		// Gives the calls a current request so that Server.MapPath can resolve "~/" paths against
		// the site root.
		HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
		string database = HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["Ole"]);
		// The schema runs only when the file is absent, so an existing database and its rows are
		// kept.
		if (!File.Exists(database))
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + database))
			{
				connection.Open();
				new SqliteCommand(File.ReadAllText(HttpContext.Current.Server.MapPath("~/App_Data/schema.sql")), connection).ExecuteNonQuery();
			}
		}

		visit_h v = new visit_h();
		v.visit_h_new_max();
		Console.WriteLine("visit_h_new_max: largest p11_ID \"" + v.p11_ID + "\"");
		// The next id is the largest plus one: "12" becomes "13". On an empty table the largest id
		// is "", which isNumeric rejects, so numbering starts at 1.
		v.p11_ID = (visit_h.isNumeric(v.p11_ID) ? int.Parse(v.p11_ID) + 1 : 1).ToString();
		v.p11_01 = text;
		v.p11_10 = date;
		v.p11_25 = branch;
		v.visit_h_new();
		Console.WriteLine("visit_h_new: saved application " + v.p11_ID);

		visit_h shown = new visit_h();
		shown.p11_ID = v.p11_ID;
		shown.visit_h_s_show();
		Console.WriteLine("visit_h_s_show: " + shown.p11_count + " found: " + shown.p11_01 + " | branch " + shown.p11_25 + " | " + shown.p11_10 + " | " + shown.p11_36);

		shown.p11_40 = "approved";
		// Confirms with the approval text in p11_40, then audit_if reads the resulting status back
		// into p11_36 for printing.
		shown.visit_h_s_audit_confirm();
		shown.visit_h_s_audit_if();
		Console.WriteLine("visit_h_s_audit_confirm: application " + shown.p11_ID + " is " + shown.p11_36);

		// The all-forms value drops the status filter, while p11_25 still holds the branch, so the
		// list is that branch's applications from the date on.
		shown.p11_36 = "-所有申请表-";
		shown.visit_h_m_query(date, "");
		Console.WriteLine("visit_h_m_query: " + shown.DataSet8.Tables[0].Rows.Count + " application(s) of branch " + branch + " from " + date);
		foreach (DataRow row in shown.DataSet8.Tables[0].Rows)
		{
			Console.WriteLine("  " + row["p11_ID"] + " | " + row["p11_01"] + " | " + row["p11_10"] + " | " + row["p11_36"]);
		}
	}
}
