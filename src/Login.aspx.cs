/*
 * Checks a user name and password and, if they match, stores the user's details with
 * Tools.SetLoginInfo. It then redirects to the ReturnURL query value if that resolves to this
 * site's host, and otherwise to the user center.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HouseSystem.Components;
using HouseSystem.Modal;

namespace HouseSystem
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.ImageButton imgLogin;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.HtmlControls.HtmlInputText txtUserName;
		protected System.Web.UI.HtmlControls.HtmlInputText txtPassword;
		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
		}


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
			this.imgLogin.Click += new System.Web.UI.ImageClickEventHandler(this.imgLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void imgLogin_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string username=txtUserName.Value.Trim();
			string password=txtPassword.Value.Trim();
			// Users.Login returns the matching user row, or null when the credentials do not
			// match; both inputs are trimmed first.
			DataRow ds=Users.Login(username,password);
			if (ds!=null)
			{				
				UserInfo userinfo=new UserInfo();
				userinfo.UserId=Convert.ToInt32(ds["User_ID"]);
				userinfo.UserName=username;
				userinfo.Name=ds["Name"].ToString();
				userinfo.Sex=Convert.ToByte(ds["Sex"]);
				userinfo.Tel1=ds["Tel1"].ToString();
				userinfo.Tel2=ds["Tel2"].ToString();
				userinfo.Email=ds["Email"].ToString();
				// The stored count is the database value plus one, so it already includes this
				// login.
				userinfo.LoginNum=Convert.ToInt32(ds["LoginNum"])+1;
				Tools.SetLoginInfo(userinfo);
				//跳转
				//只跳转到本站的地址
				string url=Request.QueryString["ReturnURL"];
				Uri target;
				// A relative ReturnURL is resolved against the current request URL. It is used
				// only when the resulting host and port equal the current ones. An empty value, an
				// invalid one, or an absolute URL naming another host all fall back to
				// UserCenter/Index.aspx.
				if (url==null || url=="" || !Uri.TryCreate(Request.Url, url, out target) || target.Authority != Request.Url.Authority)
				{
					Response.Redirect("UserCenter/Index.aspx",true);
				}
				else
				{
					Response.Redirect(url,true);
				}
			}
			else
			{
				lblMsg.Text="登录失败，请重试！";
			}
		}
	}
}
