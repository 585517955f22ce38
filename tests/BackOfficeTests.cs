/*
 * Calls the Users, Config, Link and Tools components directly and checks their return values,
 * within the shared "site" collection. The member test walks one account through add, lookup,
 * lock, unlock and delete. The last test writes a page into the site folder and fetches it over
 * HTTP, so the cookie readers and Tools.Alert run inside a real request.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using HouseSystem.Components;
using HouseSystem.Modal;
using HouseSystem.SQLDAL;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>Members, site settings, links and the tools, called as a back-office page would.</summary>
	[Collection("site")]
	public class BackOfficeTests
	{
		[Fact]
		public void MembersAreFoundLockedUnlockedAndDeleted()
		{
			UserInfo user = new UserInfo();
			// The apostrophes in the name and in the password "p'w" check that Users keeps quotes
			// intact in the values it stores and compares.
			user.UserName = Posts.Unique("u'");
			user.UserPass = "p'w";
			user.Question = "q";
			user.Answer = "a";
			user.Email = user.UserName + "@site.example";
			Assert.Equal(1, Users.Add(user));
			int id = (int)Users.Login(user.UserName, "p'w")["User_ID"];

			Assert.True(Users.IsUserExist(user.UserName));
			Assert.Equal("p'w", Users.GetUserInfoByEmail(user.Email)["UserPass"]);
			Assert.Equal(user.UserName, Users.GetUserInfoByID(id.ToString())["UserName"]);
			// A non-numeric id gives null rather than an exception.
			Assert.Null(Users.GetUserInfoByID("x"));
			Assert.Equal("a", Users.GetAnswerByUserName(user.UserName)["Answer"]);
			Assert.Contains(user.UserName, Users.GetAllUserList().Rows.Cast<DataRow>().Select(row => row["UserName"]));

			// State 1 stops Login from returning the member and state 0 allows it again. Each
			// update reports one changed row.
			Assert.Equal(1, Users.UpdateUserState(id, 1));
			Assert.Null(Users.Login(user.UserName, "p'w"));
			Assert.Equal(1, Users.UpdateUserState(id, 0));
			Assert.NotNull(Users.Login(user.UserName, "p'w"));

			Assert.Equal(1, Users.Delete(id));
			Assert.False(Users.IsUserExist(user.UserName));
		}

		[Fact]
		public void SettingsAndLinksHighestOrderFirst()
		{
			Assert.Equal("房屋租售网", Config.GetWebConfigInfo()["webname"]);
			// The links get orders 1 and 5, so 高 (5) must come before 低 (1). The finally block
			// empties TextLinks entirely, leaving no links for other tests.
			SQLHelper.ExecuteNonQuery("INSERT INTO TextLinks (linkname, linkurl, linkidorder) VALUES ('低', 'http://a.example/', 1)");
			SQLHelper.ExecuteNonQuery("INSERT INTO TextLinks (linkname, linkurl, linkidorder) VALUES ('高', 'http://b.example/', 5)");
			try
			{
				Assert.Equal(new[] { "高", "低" }, Link.GetAllTextLink().Rows.Cast<DataRow>().Select(row => (string)row["linkname"]));
			}
			finally
			{
				SQLHelper.ExecuteNonQuery("DELETE FROM TextLinks");
			}
		}

		[Fact]
		public void InputFiltersAndChecks()
		{
			// The text is cut to length before its quotes are doubled: "ab'cd" cut to 3 is "ab'",
			// which becomes "ab''". "a'b" is shorter than 9 and only has its quote doubled.
			Assert.Equal("ab''", Tools.CheckInputSubStr("ab'cd", 3));
			Assert.Equal("a''b", Tools.CheckInputSubStr("a'b", 9));
			// An all-lower or all-upper <script> or </script> becomes 《script》 or 《/script》. Mixed
			// case, a tag with attributes, and <img only have their < replaced by 《. The < in 1<2
			// is kept.
			Assert.Equal("《script》x《/script》《script src='y'>", Tools.CheckStrInput("<script>x</SCRIPT><SCRIPT src='y'>"));
			Assert.Equal("《ScRiPt>x《/ScRiPt>《img src=a onerror=b> 1<2", Tools.CheckStrInput("<ScRiPt>x</ScRiPt><img src=a onerror=b> 1<2"));
			// Spaces become &nbsp; and CRLF becomes <br>.
			Assert.Equal("a&nbsp;b<br>c", Tools.CheckStrOutput("a b\r\nc"));
			Assert.Equal("", Tools.CheckStrInput(""));

			Assert.True(Tools.IsInt("-12"));
			// 3000000000 is above Int32.MaxValue but fits an Int64. 256 is outside the byte range
			// of 0 to 255.
			Assert.False(Tools.IsInt("3000000000"));
			Assert.True(Tools.IsLong("3000000000"));
			Assert.True(Tools.IsByte("255"));
			Assert.False(Tools.IsByte("256"));
			Assert.True(Tools.IsValidEmail("li.ming@site.cn"));
			// li@site, with no dot after the @, is refused.
			Assert.False(Tools.IsValidEmail("li@site"));
			Assert.Equal(20, Tools.GetPerPageSize());
		}

		[Fact]
		public void FooterIsReadAsGb2312OrSaysItIsMissing()
		{
			// The footer is read from News/Controls under the application base, so the file is
			// written there in gb2312. The expected output drops the line break, and a missing
			// file gives 找不到文件: followed by the full path.
			string folder = AppDomain.CurrentDomain.BaseDirectory + "/News/Controls/";
			Directory.CreateDirectory(folder);
			File.WriteAllText(folder + "foot.htm", "<p>版权所有</p>\r\n<p>联系我们</p>", Encoding.GetEncoding("gb2312"));

			Assert.Equal("<p>版权所有</p><p>联系我们</p>", Tools.GetFooterHtml("foot.htm"));
			Assert.Equal("找不到文件:" + folder + "none.htm", Tools.GetFooterHtml("none.htm"));
		}

		[Fact]
		public void CookieReadersAndAlertOnAPage()
		{
			// Without focus, the probe calls the two-argument Alert. With focus, it calls the
			// three-argument one, which also focuses and selects that control. The form prints
			// both login checks and two cookie values.
			File.WriteAllText(Path.Combine(SiteFixture.SiteDir, "Probe.aspx"), "<%@ Page language=\"c#\" %><%@ Import Namespace=\"HouseSystem.Components\" %>"
				+ "<script runat=\"server\">protected override void OnLoad(EventArgs e) { if (Request[\"focus\"] == null) Tools.Alert(\"已保存\", this); else Tools.Alert(Request[\"focus\"], \"请填写\", this); }</script>"
				+ "<form runat=\"server\"><%= Users.IsUserLogin() %>,<%= Tools.IsAdminLogin() %>,<%= Tools.GetAdminCookie(\"AdminName\") %>,<%= Tools.GetUserCookie(\"UserName\") %>.</form>");
			Browser browser = new Browser();
			string html = browser.Get("Probe.aspx");
			// A new browser has no cookies, so both checks are False and both cookie reads are
			// empty.
			Assert.Contains("False,False,,.", html);
			Assert.Contains("<script>alert('已保存');</script>", html);

			string name;
			Member.New(browser, out name);
			// With a hand-made JalrirexZjAdmin cookie added after a member login, the expected
			// output still shows IsAdminLogin as False and an empty AdminName, while UserName
			// comes from the member's cookie.
			browser.Cookies.Add(new Cookie("JalrirexZjAdmin", "AdminName=root", "/", "127.0.0.1"));
			html = browser.Get("Probe.aspx?focus=txtName");
			Assert.Contains("True,False,," + name + ".", html);
			Assert.Contains("<script>alert('请填写');document.forms(0).txtName.focus(); document.forms(0).txtName.select();</script>", html);
		}
	}
}
