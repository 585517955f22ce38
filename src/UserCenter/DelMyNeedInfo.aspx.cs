/*
 * Page that passes the ID query value and the user ID from the signed User cookie to Need.Del. It
 * then returns to the referring page, or to Index.aspx when there is none.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using HouseSystem.Components;

namespace HouseSystem.UserCenter
{
	/// <summary>
	/// DelMyNeedInfo 的摘要说明。
	/// </summary>
	public class DelMyNeedInfo : System.Web.UI.Page
	{
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack) 
			{
				string strUserId = Tools.GetUserCookie ("UserId");
				
				if (strUserId == "") 
				{
					Response.Redirect ("/Login.aspx", false);
					// Redirect with false does not stop the method, so this return keeps Need.Del
					// from running for a visitor who is not logged in.
					return;
				}
				int ID = int.Parse(Request.QueryString["ID"]);

				Need.Del(ID, int.Parse(strUserId));

				string redirectURL = Request.UrlReferrer == null ? "Index.aspx" : Request.UrlReferrer.ToString();
				Response.Redirect(redirectURL,false);
			}
		}
	}
}
