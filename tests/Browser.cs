using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace HouseSystem.Tests
{
	/// <summary>
	/// A browser over HTTP on loopback: keeps cookies, and posts a form back with the hidden
	/// fields of the page it last fetched.
	/// </summary>
	public class Browser
	{
		public readonly CookieContainer Cookies = new CookieContainer();
		public string Html = "";
		public Uri Location;

		public string Get(string path)
		{
			return Send(path, null);
		}

		/// <summary>Posts the last page's form with these fields (control names as rendered).</summary>
		public string Post(IDictionary<string, string> fields)
		{
			StringBuilder body = new StringBuilder();
			foreach (Match hidden in Regex.Matches(Html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
			{
				// A caller's field with the same name replaces the page's hidden value instead of
				// being sent twice.
				if (!fields.ContainsKey(hidden.Groups[1].Value))
				{
					Add(body, hidden.Groups[1].Value, WebUtility.HtmlDecode(hidden.Groups[2].Value));
				}
			}
			foreach (KeyValuePair<string, string> field in fields)
			{
				Add(body, field.Key, field.Value);
			}
			// Only the first form's action is used. It is HTML-decoded and resolved against
			// Location, so a relative action lands beside the last page.
			string action = Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value;
			return Send(new Uri(Location, WebUtility.HtmlDecode(action)).ToString(), body.ToString());
		}

		private static void Add(StringBuilder body, string name, string value)
		{
			// Fields are joined with &, with name and value both percent-encoded, for example
			// txtUserName=u&imgLogin.x=1.
			body.Append(body.Length == 0 ? "" : "&").Append(Uri.EscapeDataString(name)).Append('=').Append(Uri.EscapeDataString(value));
		}

		private string Send(string path, string body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri("http://127.0.0.1:" + SiteFixture.Port + "/"), path));
			request.CookieContainer = Cookies;
			if (Location != null)
			{
				request.Referer = Location.ToString();
			}
			// 120000 ms, which is two minutes.
			request.Timeout = 120000;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				// The body is sent as UTF-8, and responses are read as UTF-8 too.
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(bytes, 0, bytes.Length);
				}
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
			{
				Location = response.ResponseUri;
				Html = reader.ReadToEnd();
				return Html;
			}
		}
	}
}
