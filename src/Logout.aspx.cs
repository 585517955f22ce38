/*
 * Ends the login on every request: Tools.RemoveLoginInfo clears it, and then the browser is sent
 * to Index.aspx. Passing false lets the page finish instead of aborting the response.
 */
using System;
using System.Web.UI;
using HouseSystem.Components;

namespace HouseSystem
{
	/// <summary>
	/// Logout 的摘要说明。退出登录，回到首页
	/// </summary>
	public class Logout : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			Tools.RemoveLoginInfo();
			Response.Redirect("Index.aspx", false);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
