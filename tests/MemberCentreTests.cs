/*
 * Checks the member centre through real logins. It covers the counts of a member's posts, the
 * own-post list, deleting own rent, sale and need posts, changing the password, editing the
 * profile, and the redirect to Login.aspx with no login. Posts are written straight to the
 * database with the member's UserID, then the pages are fetched as that member.
 */
using System;
using System.Collections.Generic;
using HouseSystem.Components;
using HouseSystem.Modal;
using Xunit;

namespace HouseSystem.Tests
{
	[Collection("site")]
	public class MemberCentreTests
	{
		[Fact]
		public void CentreCountsMyListingsAndDeletesMyOwnPostsOnly()
		{
			Browser other = new Browser();
			string otherName;
			int otherId = Member.New(other, out otherName);
			int othersHouse = House(otherId, 1, Posts.Unique("别人"));
			int othersNeed = Need(otherId, 1);

			Browser browser = new Browser();
			string name;
			int userId = Member.New(browser, out name);
			string mine = Posts.Unique("我的");
			int rent = House(userId, 1, mine);
			House(userId, 1, Posts.Unique("我的"));
			House(userId, 2, Posts.Unique("我的"));
			int need = Need(userId, 1);

			string html = browser.Get("UserCenter/Index.aspx");
			// The member has two type-1 and one type-2 RentSell posts and one type-1 Need post, so
			// lblNum1 to lblNum4 read 2, 1, 1 and 0. The other member's posts are not counted.
			Assert.Contains("<span id=\"lblNum1\">2</span>", html);
			Assert.Contains("<span id=\"lblNum2\">1</span>", html);
			Assert.Contains("<span id=\"lblNum3\">1</span>", html);
			Assert.Contains("<span id=\"lblNum4\">0</span>", html);

			html = browser.Get("UserCenter/MyRentSell.aspx");
			Assert.Contains("<a href='../House" + rent + ".aspx'>" + mine + "</a>", html);
			Assert.DoesNotContain("House" + othersHouse + ".aspx", html);

			// Deleting redirects to MyRentSell.aspx, which no longer lists the post, and the row
			// is gone.
			html = browser.Get("UserCenter/DelMyRsInfo.aspx?ID=" + rent);
			Assert.EndsWith("/UserCenter/MyRentSell.aspx", browser.Location.ToString());
			Assert.DoesNotContain("House" + rent + ".aspx", html);
			Assert.Null(RentSell.GetHouseDetail(rent));

			// Three tries on the other member's posts: through this member's session, through a
			// browser carrying only a hand-written User cookie with the other member's id and
			// name, and on the need post through this session. Both rows must remain.
			browser.Get("UserCenter/DelMyRsInfo.aspx?ID=" + othersHouse);
			Browser forger = new Browser();
			forger.Cookies.Add(new System.Net.Cookie("User", "UserId=" + otherId + "&UserName=" + otherName, "/", "127.0.0.1"));
			forger.Get("UserCenter/DelMyRsInfo.aspx?ID=" + othersHouse);
			browser.Get("UserCenter/DelMyNeedInfo.aspx?ID=" + othersNeed);
			Assert.NotNull(RentSell.GetHouseDetail(othersHouse));
			Assert.NotNull(Components.Need.GetNeedDetail(othersNeed));

			browser.Get("UserCenter/DelMyNeedInfo.aspx?ID=" + need);
			Assert.Null(Components.Need.GetNeedDetail(need));
		}

		[Fact]
		public void ChangePasswordMistakesThenForReal()
		{
			Browser browser = new Browser();
			string name;
			Member.New(browser, out name);

			// A wrong old password and a mismatched repeat each give their own message. The quote
			// in pw'2 must survive, which the later login proves.
			Assert.Contains("原密码输入错误!", ChangePassword(browser, "bad", "pw'2", "pw'2"));
			Assert.Contains("错误，新密码和确认密码不同", ChangePassword(browser, "pw1", "pw'2", "pw3"));
			string html = ChangePassword(browser, "pw1", "pw'2", "pw'2");
			Assert.Contains("密码修改成功!", html);
			// After success, the edit panel is no longer rendered.
			Assert.DoesNotContain("id=\"panelEditPwd\"", html);

			Member.Login(browser, name, "pw'2");
			// A successful login ends on UserCenter/Index.aspx.
			Assert.EndsWith("/UserCenter/Index.aspx", browser.Location.ToString());
		}

		[Fact]
		public void EditProfileKeepsQuestionWhenLeftEmpty()
		{
			Browser browser = new Browser();
			string name;
			int userId = Member.New(browser, out name);

			EditProfile(browser, "q2", "a2", "Wang");
			Assert.EndsWith("/UserCenter/Index.aspx", browser.Location.ToString());
			// Question and answer are left empty here, so the row must keep q2 and a2 while the
			// new name, apostrophe included, is saved.
			EditProfile(browser, "", "", "O'Zhao");

			System.Data.DataRow user = Users.GetUserInfoByID(userId.ToString());
			Assert.Equal("O'Zhao", user["Name"]);
			Assert.Equal("0", user["Sex"].ToString());
			Assert.Equal("q2", user["Question"]);
			Assert.Equal("a2", user["Answer"]);
		}

		[Fact]
		public void CentreWithoutLoginGoesToLogin()
		{
			Browser browser = new Browser();
			// The login page is recognised by its imgLogin button.
			Assert.Contains("id=\"imgLogin\"", browser.Get("UserCenter/Index.aspx"));
			Assert.EndsWith("/Login.aspx", browser.Location.ToString());
		}

		private static string ChangePassword(Browser browser, string oldPwd, string newPwd, string repeat)
		{
			browser.Get("UserCenter/UpdateMyPassword.aspx");
			return browser.Post(new Dictionary<string, string> { { "txtOldPwd", oldPwd }, { "txtNewPwd", newPwd }, { "txtRNewPwd", repeat }, { "btnEdit", "修改" } });
		}

		private static void EditProfile(Browser browser, string question, string answer, string realName)
		{
			browser.Get("UserCenter/UpdateUserInfo.aspx");
			// radSex 0 is posted every time, so Sex ends as 0 even though registration sent 1.
			browser.Post(new Dictionary<string, string>
			{
				{ "radSex", "0" }, { "txtQuestion", question }, { "txtAnswer", answer }, { "txtName", realName },
				{ "txtTel1", "1" }, { "txtTel2", "2" }, { "txtEmail", "e@site.example" }, { "btnSubmit", "保存" },
			});
		}

		private static int House(int userId, byte type, string addr)
		{
			HouseInfo info = Posts.Info(type, addr, 100);
			info.UserID = userId;
			return Posts.House(info);
		}

		private static int Need(int userId, byte type)
		{
			HouseInfo info = Posts.Info(type, Posts.Unique("我的"), 100);
			info.UserID = userId;
			return Posts.Need(info);
		}
	}
}
