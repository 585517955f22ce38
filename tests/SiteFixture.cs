/*
 * Sets up one running site for all "site" tests: it finds the folder holding start.sh, copies its
 * src tree into the test output, edits web.config, then launches start.sh and waits until
 * Index.aspx answers. Dispose stops the process at the end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>
	/// Copies the site next to the tests (without a data file), starts it with start.sh on
	/// loopback ports, and stops it after the run. PerPageSize is 2 so paging shows early.
	/// </summary>
	public class SiteFixture : IDisposable
	{
		public const int Port = 18080;
		public static readonly string SiteDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site");
		private readonly Process server;

		public SiteFixture()
		{
			string top = AppDomain.CurrentDomain.BaseDirectory;
			// Climbs parent folders from the test output until the one holding start.sh is found.
			while (!File.Exists(Path.Combine(top, "start.sh")))
			{
				top = Path.GetDirectoryName(top.TrimEnd('/'));
			}
			// An earlier copy is removed so that no file from a past run survives.
			if (Directory.Exists(SiteDir))
			{
				Directory.Delete(SiteDir, true);
			}
			Copy(Path.Combine(top, "src"), SiteDir);
			string config = Path.Combine(SiteDir, "web.config");
			XDocument doc = XDocument.Load(config);
			foreach (XElement add in doc.Root.Element("appSettings").Elements("add"))
			{
				if ((string)add.Attribute("key") == "PerPageSize")
				{
					add.SetAttributeValue("value", "2");
				}
			}
			doc.Save(config);

			ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(top, "start.sh"));
			start.UseShellExecute = false;
			start.EnvironmentVariables["SITE"] = SiteDir;
			start.EnvironmentVariables["PORT"] = Port.ToString();
			// The FastCGI port is the next one up, 18081.
			start.EnvironmentVariables["FCGI_PORT"] = (Port + 1).ToString();
			server = Process.Start(start);
			// Polls once a second for up to 120 tries; a WebException means the site is not
			// answering yet.
			for (int i = 0; i < 120; i++)
			{
				try
				{
					new Browser().Get("Index.aspx");
					return;
				}
				catch (WebException)
				{
					Thread.Sleep(1000);
				}
			}
			throw new Exception("the site did not start");
		}

		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
			{
				// Files ending in .mdb and folders named obj are left out of the copy.
				if (!file.EndsWith(".mdb"))
				{
					File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
				}
			}
			foreach (string dir in Directory.GetDirectories(from))
			{
				if (Path.GetFileName(dir) != "obj")
				{
					Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
				}
			}
		}

		public void Dispose()
		{
			// kill sends its default signal to the bash process, and the wait is capped at 20
			// seconds.
			Process.Start("kill", server.Id.ToString()).WaitForExit();
			server.WaitForExit(20000);
		}
	}

	/// <summary>
	/// xUnit shares one SiteFixture among all classes marked [Collection("site")] and does not run
	/// their tests in parallel.
	/// </summary>
	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<SiteFixture>
	{
	}
}
