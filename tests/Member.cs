/*
 * Fills the Register and Login forms through a Browser, so the site sets its own cookies on it.
 * New chains registration and login, then reads the new member's User_ID straight from the Users
 * table.
 */
using System;
using System.Collections.Generic;
using HouseSystem.SQLDAL;

namespace HouseSystem.Tests
{
	/// <summary>Registers and logs in through the site's forms, as a new user does.</summary>
	public static class Member
	{
		public static string Register(Browser browser, string name, string password, bool agree)
		{
			browser.Get("Register.aspx");
			Dictionary<string, string> fields = new Dictionary<string, string>
			{
				{ "txtUserName", name }, { "txtPassword", password }, { "txtPassword2", password },
				{ "txtQuestion", "q" }, { "txtAnswer", "a" }, { "txtName", "Li" }, { "radSex", "1" },
				{ "txtTel1", "123" }, { "txtTel2", "" }, { "txtEmail", "li@site.example" }, { "btnSubmit", "注册" },
			};
			// Without agree, chkAgreement is left out of the post, as an unchecked box would be.
			if (agree)
			{
				fields["chkAgreement"] = "on";
			}
			return browser.Post(fields);
		}

		public static string Login(Browser browser, string name, string password, string page = "Login.aspx")
		{
			browser.Get(page);
			return browser.Post(new Dictionary<string, string> { { "txtUserName", name }, { "txtPassword", password }, { "imgLogin.x", "1" }, { "imgLogin.y", "1" } });
		}

		/// <summary>A registered member, logged in on the browser; returns its User_ID.</summary>
		public static int New(Browser browser, out string name)
		{
			name = Posts.Unique("m");
			Register(browser, name, "pw1", true);
			Login(browser, name, "pw1");
			// The name is put into the SQL as literal text, so it must contain no quote.
			return Convert.ToInt32(SQLHelper.ExecuteScalar("SELECT User_ID FROM Users WHERE UserName='" + name + "'"));
		}
	}
}
