/*
 * Drives the member pages over HTTP through a Browser that keeps its session between calls, and
 * checks the pages' own Chinese messages, redirects and login panel. Each test makes a fresh user
 * name with Posts.Unique, so repeated runs against the same site never collide with an earlier
 * registration.
 */
using System.Collections.Generic;
using Xunit;

namespace HouseSystem.Tests
{
	[Collection("site")]
	public class MemberTests
	{
		[Fact]
		public void RegisterLogInFromEitherFormAndLogOut()
		{
			// The name and the password both carry an apostrophe, so they must come through
			// registration and login unchanged.
			string name = Posts.Unique("u'");
			Browser browser = new Browser();
			Assert.Contains("注册成功", Member.Register(browser, name, "it's", true));

			Assert.Contains(name + "</span>，您好！", Member.Login(browser, name, "it's"));
			Assert.EndsWith("/UserCenter/Index.aspx", browser.Location.ToString());
			// A relative ReturnURL sends the member on to that page, while the outside-host
			// ReturnURL below leaves them on the user centre index.
			Member.Login(browser, name, "it's", "Login.aspx?ReturnURL=UserCenter/MyRentSell.aspx");
			Assert.EndsWith("/UserCenter/MyRentSell.aspx", browser.Location.ToString());
			Member.Login(browser, name, "it's", "Login.aspx?ReturnURL=http://127.0.0.2/");
			Assert.EndsWith("/UserCenter/Index.aspx", browser.Location.ToString());

			Browser home = new Browser();
			home.Get("Index.aspx");
			// The .x/.y pair is how a click on an image button arrives, so this posts the home
			// page's login box as a visitor would.
			home.Post(new Dictionary<string, string> { { "txtUserName", name }, { "txtPassword", "it's" }, { "imgLogin.x", "1" }, { "imgLogin.y", "1" } });
			Assert.EndsWith("/UserCenter/Index.aspx", home.Location.ToString());
			string html = home.Get("Index.aspx");
			Assert.Contains(name + "您好，您已登录成功！", html);
			Assert.DoesNotContain("id=\"panLogin\"", html);

			// Logging out redirects to Index.aspx, where the login panel shows again and the
			// greeting is gone.
			html = home.Get("Logout.aspx");
			Assert.EndsWith("/Index.aspx", home.Location.ToString());
			Assert.Contains("id=\"panLogin\"", html);
			Assert.DoesNotContain("您已登录成功", html);
		}

		[Fact]
		public void RegisterAndLoginMistakes()
		{
			string name = Posts.Unique("u");
			Browser browser = new Browser();
			Assert.Contains("请输入用户名！", Member.Register(browser, name, "secret", false));
			Assert.Contains("注册成功", Member.Register(browser, name, "secret", true));
			// A second registration under a taken name is refused even with a different password.
			Assert.Contains("对不起，已经有人注册了！", Member.Register(browser, name, "other", true));
			Assert.Contains("登录失败，请重试！", Member.Login(browser, name, "wrong"));
		}

		[Theory]
		[InlineData(true, "-1", "对不起，该用户名已经被注册！")]
		[InlineData(false, "1", "恭喜，该用户名可以注册！")]
		[InlineData(false, "2", "请输入用户名！")]
		public void NameCheckOpensItsMessage(bool taken, string type, string message)
		{
			// Type "2" is reached by checking an empty name; the other two cases check a fresh
			// name, registered first when taken is true.
			string name = type == "2" ? "" : Posts.Unique("c'");
			Browser browser = new Browser();
			if (taken)
			{
				Member.Register(browser, name, "secret", true);
			}
			browser.Get("Register.aspx");
			// __EVENTTARGET names the link, the way ASP.NET posts back a link click, so the server
			// runs the name check.
			string html = browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", "linkCheckUserName" }, { "__EVENTARGUMENT", "" }, { "txtUserName", name } });

			Assert.Contains("window.open ('Msg.aspx?type=" + type + "'", html);
			Assert.Contains(message, browser.Get("Msg.aspx?type=" + type));
		}
	}
}
