using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using VALBEZA;

// Plays the web server for the tests: the site's folder as it is laid out (Web.config, bin/, App_Data/),
// ASP.NET started over it, and each test's calls to visit_h made inside a request of that site.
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
}
