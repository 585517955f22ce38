/*
 * The home page. On every request, including postbacks, it binds four lists of five entries:
 * rental and sale houses from RentSell, and the two kinds of needs from Need. When a UserName
 * cookie is present, it shows a greeting panel in place of the login form. The login button runs
 * the client-side CheckInput first and then Users.Login on the server. A successful login builds a
 * UserInfo from the returned row, hands it to Tools.SetLoginInfo and redirects to the user center.
 * GetPrice, GetSubString and the URL helpers are public so the page markup can format each bound
 * row.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using HouseSystem.Components;
using HouseSystem.Modal;

namespace HouseSystem
{
	public class Index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater			Repeater1;
		protected System.Web.UI.WebControls.Repeater			Repeater2;
		protected System.Web.UI.WebControls.Repeater			Repeater3;
		protected System.Web.UI.WebControls.Repeater			Repeater4;
		protected System.Web.UI.WebControls.TextBox				txtUserName;
		protected System.Web.UI.WebControls.TextBox				txtPassword;
		protected System.Web.UI.WebControls.Panel				panLogin;
		protected System.Web.UI.WebControls.Label				lblUserInfo;
		protected System.Web.UI.WebControls.Panel				panUserInfo;
		protected System.Web.UI.HtmlControls.HtmlInputImage		imgLogin;

		protected string WebName;
		public Url Url;


		private void Page_Load(object sender, System.EventArgs e)
		{
			Url = new Url();

			WebName = System.Configuration.ConfigurationSettings.AppSettings["My_WebName"];

			// Only the presence of a non-empty UserName cookie decides which panel shows; the
			// cookie is read again to build the greeting.
			if(Tools.GetUserCookie( "UserName" )!="")
			{
				panLogin.Visible = false;
				panUserInfo.Visible = true;
				lblUserInfo.Text = "<br>&nbsp;&nbsp;" + Tools.GetUserCookie( "UserName" ) + "您好，您已登录成功！欢迎进入<a href='UserCenter/Index.aspx'><font color='red'>会员中心</font></a>&nbsp;&nbsp;<a href='Logout.aspx'><font color='red'>退出</font></a>";
			}

			// BindRepeater
			Repeater1.DataSource = RentSell.GetHouseList(1, 5);
			// These lists are rebound on every request, postbacks included, because the Page_Load
			// body has no IsPostBack guard.
			Repeater1.DataBind();

			Repeater2.DataSource = RentSell.GetHouseList(2, 5);
			Repeater2.DataBind();

			Repeater3.DataSource = Need.GetNeedList(1, 5);
			Repeater3.DataBind();

			Repeater4.DataSource = Need.GetNeedList(2, 5);
			Repeater4.DataBind();

			// imgLogin
			imgLogin.Attributes["OnClick"] = "return CheckInput();";
		}

		public string GetPrice( int price, int type )
		{
			// Zero means the price is open to negotiation, whatever the type.
			if( price == 0 ) 
			{
				return "面议";
			}
			// Type 1 is shown in yuan and type 2 in ten-thousands of yuan; for example, (1500, 1)
			// gives "1500元" and (80, 2) gives "80万元". Any other type gives an empty string.
			if( type == 1 ) 
			{
				return price.ToString() + "元";
			}
			if( type == 2 ) 
			{
				return price.ToString() + "万元";
			}
			return "";
		}

		public string GetSubString( string theString, int length ) 
		{
			// Only strings strictly shorter than the length are returned unchanged. With length
			// 10, a 10-character string becomes those 10 characters plus "...". A null string
			// throws.
			if ( theString.Length < length )
				return theString;
			else
				return theString.Substring( 0, length ) + "...";
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{
			this.imgLogin.ServerClick += new System.Web.UI.ImageClickEventHandler(this.imgLogin_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void imgLogin_ServerClick(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string UserName	= txtUserName.Text.Trim();
			string UserPass	= txtPassword.Text.Trim();

			// Users.Login returns the matching row, or null when the name and password do not
			// match.
			DataRow dr = Users.Login(UserName,UserPass);
			if(dr!=null)
			{
				// Get UserInfo
				UserInfo ui = new UserInfo();
				ui.UserId = Convert.ToInt32(dr["User_ID"]);
				ui.UserName = UserName;
				ui.Name = dr["Name"].ToString();
				ui.Sex = Convert.ToByte(dr["Sex"]);
				ui.Tel1 = dr["Tel1"].ToString();
				ui.Tel2 = dr["Tel2"].ToString();
				ui.Email = dr["Email"].ToString();
				// The stored login count is increased by one for the login now under way.
				ui.LoginNum = Convert.ToInt32(dr["LoginNum"]) + 1;

				// Set Users Info
				Tools.SetLoginInfo(ui);

				this.panLogin.Visible = false;
				this.panUserInfo.Visible = true;
				this.lblUserInfo.Text = UserName + "您好!";
				// Passing false lets the request finish instead of ending it immediately, so the
				// code above it has completed when the browser follows the redirect.
				Response.Redirect("UserCenter/Index.aspx", false);
			}
			else
			{
				Response.Write("<script>alert('登录失败，请重试！');</script>");
			}
		}

		public string GetHouseDetailUrl( int ID )
		{
			// For example, ID 12 gives "House12.aspx"; GetNeedDetailUrl builds the same pattern
			// with "Need".
			return "House" + ID + ".aspx";
		}

		public string GetNeedDetailUrl( int ID )
		{
			return "Need" + ID + ".aspx";
		}
	}
}
