using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using Mono.Data.Sqlite;
using VALBEZA;

// Plays the web server for the tests: the site's folder as it is laid out (Web.config, bin/, App_Data/),
// ASP.NET started over it, and each test's calls to visit_h made inside a request of that site,
// on a database made anew from src/App_Data/schema.sql.
public class Site : MarshalByRefObject
{
	static Site host;

	public static void Run(Action<visit_h> job)
	{
		if (host == null)
		{
			string here = AppDomain.CurrentDomain.BaseDirectory;
			string root = Path.Combine(here, "site");
			if (Directory.Exists(root))
			{
				Directory.Delete(root, true);
			}
			Directory.CreateDirectory(Path.Combine(root, "bin"));
			Directory.CreateDirectory(Path.Combine(root, "App_Data"));
			File.Copy(Path.Combine(here, "Web.config"), Path.Combine(root, "Web.config"));
			File.Copy(Path.Combine(here, "schema.sql"), Path.Combine(root, "App_Data", "schema.sql"));
			foreach (string file in Directory.GetFiles(here, "*.dll"))
			{
				File.Copy(file, Path.Combine(root, "bin", Path.GetFileName(file)));
			}
			host = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", root);
		}
		host.Execute(job);
	}

	public void Execute(Action<visit_h> job)
	{
		HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
		try
		{
			File.Delete(Database());
			Sql(File.ReadAllText(HttpContext.Current.Server.MapPath("~/App_Data/schema.sql")));
			job(new visit_h());
		}
		catch (Exception e)
		{
			throw new Exception(e.ToString());
		}
		finally
		{
			HttpContext.Current = null;
		}
	}

	// Writes one row of a table that nothing in visit_h writes.
	public static void Seed(string table, params object[] values)
	{
		Sql("insert into " + table + " values (" + string.Join(",", values.Select(value => "?")) + ")", values);
	}

	static string Database()
	{
		return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["Ole"]);
	}

	static void Sql(string sql, params object[] values)
	{
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + Database()))
		{
			connection.Open();
			SqliteCommand command = new SqliteCommand(sql, connection);
			foreach (object value in values)
			{
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			command.ExecuteNonQuery();
		}
	}
}
