/*
 * Static helpers shared by the site's pages: JavaScript alerts, fixed message texts, text
 * filtering for input and output, signed login cookies, number and email checks, reading an HTML
 * fragment from disk, and the page-size setting. The cookie methods form one flow. SetLoginInfo
 * writes the User cookie values and then a Sign value computed over them. Every reader goes
 * through IsSigned, which recomputes the signature and gives "" or false when it differs. Nothing
 * here keeps state apart from the current request and response.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Text.RegularExpressions;

using HouseSystem.Modal;

namespace HouseSystem.Components
{
	#region 工具类
	public class Tools
	{
		/// <summary>
		/// 输出提示对话框
		/// </summary>
		public static void Alert(string message, Page page)
		{
			// Registered under the empty key, so a second Alert in the same request finds that key
			// already used and is skipped.
			page.RegisterStartupScript("","<script>alert('"+message+"');</script>");
		}

		/// <summary>
		/// 输出提示对话框
		/// </summary>
		public static void Alert(string focusControlName, string message, Page page)
		{
			// After the alert it focuses and selects the named field of the first form, so
			// focusControlName must be that field's client name.
			page.RegisterStartupScript("", "<script>alert('"+message+"');document.forms(0)."+focusControlName+".focus(); document.forms(0)."+focusControlName+".select();</script>");
		}

		//错误和消息提示语言包
		#region 语言包
		/// <summary>
		/// 没有登陆或者Session丢失提示
		/// </summary>
		public const string LOGININFOLOST="错误，进入系统！";
		/// <summary>
		/// 未知错误提示
		/// </summary>
		public const string UNKNOWERROR="操作失败，请重试！";
		/// <summary>
		/// 地址栏输入地址的错误提示
		/// </summary>
		public const string URLERROR="错误，请尝试从正确连接进入系统！";
		public const string URLERRORJS="<script>alert('错误，请尝试从正确连接进入系统！');</script>";
		#endregion

		//检查或过滤用户输入
		#region 检查或过滤用户输入
		/// <summary>
		/// 检查用户输入字段长度
		/// </summary>
		/// <param name="theString"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public static string CheckInputSubStr(string theString, int length)
		{
			// Truncates first and then doubles each single quote, so the result can be longer than
			// length: "O'Neil" with length 3 becomes "O'N" and then "O''N". A null theString
			// throws.
			if(theString.Length == 0)
			{
				return "";
			}
			if(theString.Length >= length)
				return theString.Substring(0,length).Replace("'", "''");
			else
				return theString.Replace("'", "''");
		}

		/// <summary>
		/// 过滤用户输入的恶意代码
		/// </summary>
		/// <param name="theString"></param>
		/// <returns></returns>
		public static string CheckStrInput(string theString)
		{
			// Script tags become full-width 《script》 forms first. Then any remaining < followed by
			// a letter, /, ! or ? becomes 《, so "a < b" is kept while "<b>" becomes "《b>".
			if(theString.Length == 0)
			{
				return "";
			}

			//SQL 语句以参数传值，这里只过滤 HTML 标记：< 后接字母、/、! 或 ? 即为标记开头
			return Regex.Replace(theString.Replace("<script>", "《script》").Replace("<SCRIPT", "《script").Replace("<script", "《script").Replace("</script>", "《/script》").Replace("</SCRIPT>", "《/script》"), "<(?=[a-zA-Z/!?])", "《");
		}

		/// <summary>
		/// 过滤书去输出的换行等
		/// </summary>
		/// <param name="theString"></param>
		/// <returns></returns>
		public static string CheckStrOutput(string theString)
		{
			// Each space becomes &nbsp; and each \r becomes <br>, while \n is dropped. Text with
			// "\r\n" line ends gets one <br> per line, but text with only \n line ends loses its
			// breaks.
			if(theString.Length == 0)
			{
				return "";
			}
			theString = theString.Replace(" ", "&nbsp;");
			theString = theString.Replace("\r", "<br>");
			theString = theString.Replace("\n", "");
			return theString;
		}
		#endregion

		//Cookies
		#region Cookies

		/// <summary>
		/// 读取登录Cookies
		/// </summary>
		public static string GetAdminCookie(string cookieName)
		{
			// Gives "" both when the JalrirexZjAdmin cookie is absent and when its Sign does not
			// match. A signed cookie that lacks the requested key gives null.
			if (IsSigned(System.Web.HttpContext.Current.Request.Cookies["JalrirexZjAdmin"]))
			{                
				return System.Web.HttpContext.Current.Request.Cookies["JalrirexZjAdmin"][cookieName];
			}
			return "";
		}

		/// <summary>
		/// 读取登录Cookies
		/// </summary>
		public static string GetUserCookie(string cookieName)
		{
			if (IsSigned(System.Web.HttpContext.Current.Request.Cookies["User"]))
			{                
				return System.Web.HttpContext.Current.Request.Cookies["User"][cookieName];
			}
			return "";
		}

		/// <summary>
		/// 系统登录方法
		/// </summary>
		/// <param name="entity"></param>
		public static void SetLoginInfo(UserInfo entity)
		{
			// All values are written before Sign because GetCookieSign reads them back from this
			// same cookie. Any value set after the Sign line makes IsSigned reject the cookie.
			System.Web.HttpContext.Current.Response.Cookies["User"]["UserId"] = entity.UserId.ToString();
			System.Web.HttpContext.Current.Response.Cookies["User"]["UserName"] = entity.UserName;
			System.Web.HttpContext.Current.Response.Cookies["User"]["Name"] = entity.Name;
			System.Web.HttpContext.Current.Response.Cookies["User"]["Sex"] = entity.Sex.ToString();
			System.Web.HttpContext.Current.Response.Cookies["User"]["Tel1"] = entity.Tel1;
			System.Web.HttpContext.Current.Response.Cookies["User"]["Tel2"] = entity.Tel2;
			System.Web.HttpContext.Current.Response.Cookies["User"]["Email"] = entity.Email;
			System.Web.HttpContext.Current.Response.Cookies["User"]["LoginNum"] = entity.LoginNum.ToString();
			System.Web.HttpContext.Current.Response.Cookies["User"]["Sign"] = GetCookieSign(System.Web.HttpContext.Current.Response.Cookies["User"]);

			// Lasts one day from now; without Expires it would be dropped when the browser closes.
			System.Web.HttpContext.Current.Response.Cookies["User"].Expires = DateTime.Now.AddDays(1);
		}

		/// <summary>
		/// 退出登录
		/// </summary>
		public static void RemoveLoginInfo()
		{
			// An expiry in the past makes the browser delete the User cookie.
			System.Web.HttpContext.Current.Response.Cookies["User"].Expires = DateTime.Now.AddDays(-1);
		}

		/// <summary>
		/// 管理员是否登录
		/// </summary>
		public static bool IsAdminLogin()
		{
			if (IsSigned(System.Web.HttpContext.Current.Request.Cookies["JalrirexZjAdmin"]))
			{                
				return true;
			}
			return false;
		}

		/// <summary>
		/// 用户是否登录
		/// </summary>
		public static bool IsUserLogin()
		{
			if (IsSigned(System.Web.HttpContext.Current.Request.Cookies["User"]))
			{                
				return true;
			}
			return false;
		}

		/// <summary>
		/// Cookies的签名：以服务器的密钥计算，客户端无法伪造或修改其中的值
		/// </summary>
		private static string GetCookieSign(HttpCookie cookie)
		{
			// Signs the cookie name followed by "&key=value" for each value except Sign, in stored
			// key order, e.g. "User&UserId=5&UserName=...". The same values in another order give
			// a different signature. MachineKey.Encode with Validation adds a hash keyed by the
			// application's machine key.
			string text = cookie.Name;
			foreach (string key in cookie.Values.AllKeys)
			{
				if (key != "Sign")
				{
					text += "&" + key + "=" + cookie.Values[key];
				}
			}
			return System.Web.Security.MachineKey.Encode(System.Text.Encoding.UTF8.GetBytes(text), System.Web.Security.MachineKeyProtection.Validation);
		}

		/// <summary>
		/// Cookies存在且签名正确
		/// </summary>
		private static bool IsSigned(HttpCookie cookie)
		{
			// A null cookie short-circuits to false. A cookie without Sign compares null with the
			// computed string, which is also false.
			return cookie != null && cookie["Sign"] == GetCookieSign(cookie);
		}
		#endregion

		//Validation
		#region Validation
		/// <summary>
		/// 判断 string 能否转换为 int
		/// </summary>
		/// <param name="Value">要转换的 string</param>
		/// <returns>返回 true 成功转换，否则失败</returns>
		public static Boolean IsInt(string Value)
		{
			// Every parse exception gives false: null, a bad format or an overflow. So " 12 " is
			// true, while "12a" and "2147483648" are false.
			try
			{
				int.Parse(Value);
				return true;
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// 判断 string 能否转换为 byte
		/// </summary>
		/// <param name="Value">要转换的 string</param>
		/// <returns>返回 true 成功转换，否则失败</returns>
		public static Boolean IsByte(string Value)
		{
			try
			{
				byte.Parse(Value);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 判断 string 能否转换为 long
		/// </summary>
		/// <param name="Value">要转换的 string</param>
		/// <returns>返回 true 成功转换，否则失败</returns>
		public static Boolean IsLong(string Value)
		{
			try
			{
				long.Parse(Value);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// 字符串是否为正确的Email地址
		/// </summary>
		/// <param name="strMail"></param>
		/// <returns></returns>
		public static bool IsValidEmail(string strMail)
		{
			string reg = "^([\\w-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([\\w-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";
			if(!Regex.IsMatch(strMail ,reg, RegexOptions.IgnoreCase)) //判断EMAIL地址愉否正确
				return false;

			return true;
		}
		#endregion

		//文件操作
		#region 文件操作
		/// <summary>
		/// 读取页面Html
		/// </summary>
		public static string GetFooterHtml(string strFileName)
		{
			string strTopic = "";
			string strFile = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/News/Controls/" + strFileName;
			string TxtLine;
			try
			{
				bool isExist = System.IO.File.Exists(strFile);
				if(isExist == false)
				{
					return "找不到文件:"+strFile;
				}
				// Read as GB2312 and joined without line breaks. A missing file or a read failure
				// both come back as message text in place of content.
				using (System.IO.StreamReader  sr = new System.IO.StreamReader(strFile, System.Text.Encoding.GetEncoding("gb2312")))
				{
					while ((TxtLine = sr.ReadLine())!=null)
					{
						strTopic = strTopic + TxtLine;
					}
					return strTopic;
				}
			}
			catch
			{
				strTopic = "文件读取失败!";
			}
			return strTopic;
		}
		#endregion

		/// <summary>
		/// 获取每页显示笔数
		/// </summary>
		/// <returns></returns>
		public static byte GetPerPageSize()
		{
			// A missing or empty setting gives 20. Any value that is not a number from 0 to 255
			// makes byte.Parse throw.
			string strPerPageSize = ConfigurationSettings.AppSettings["PerPageSize"];
			if(strPerPageSize != null && strPerPageSize != string.Empty)
			{
				return byte.Parse(strPerPageSize);
			}
			return 20;
		}
	}
	#endregion
}
