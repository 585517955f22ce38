/*
 * Lets a logged-in user edit their profile. The first load fills the form from the user row found
 * through the UserId cookie. On submit, a UserInfo is rebuilt from the cookie ID and the form
 * fields and passed to Users.Update. Page_Load runs before the button's click handler on each
 * postback, so its login check also gates the update.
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

namespace HouseSystem.UserCenter
{
	/// <summary>
	/// UpdateUserInfo 的摘要说明。
	/// </summary>
	public class UpdateUserInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblUserName;
		protected System.Web.UI.WebControls.RadioButtonList radSex;
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.HtmlControls.HtmlInputText txtQuestion;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAnswer;
		protected System.Web.UI.HtmlControls.HtmlInputText txtName;
		protected System.Web.UI.HtmlControls.HtmlInputText txtTel1;
		protected System.Web.UI.HtmlControls.HtmlInputText txtTel2;
		protected System.Web.UI.HtmlControls.HtmlInputText txtEmail;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSubmit;
	
		protected string strType;
		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			// Redirect without the endResponse argument ends the response, so nothing below runs
			// for a user who is not logged in.
			if(!Tools.IsUserLogin())
			{
				Response.Redirect("../Login.aspx");
			}
			if( !this.Page.IsPostBack )
			{	
				lblUserName.Text=Tools.GetUserCookie("UserName");
				string userid=Tools.GetUserCookie("UserId");
				DataRow thisuser=Users.GetUserInfoByID(userid);
				txtQuestion.Value=thisuser["Question"].ToString();
				txtAnswer.Value=thisuser["Answer"].ToString();
				txtName.Value=thisuser["Name"].ToString();
				txtTel1.Value=thisuser["Tel1"].ToString();
				txtTel2.Value=thisuser["Tel2"].ToString();
				txtEmail.Value=thisuser["Email"].ToString();
				// The stored Sex value must match one of radSex's item values, otherwise setting
				// SelectedValue throws.
				radSex.SelectedValue=thisuser["Sex"].ToString();
			}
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
			this.btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

		/// <summary>
		/// The user ID comes from the cookie, not the form. The text fields go through
		/// Tools.CheckStrInput before saving, and byte.Parse throws if no sex option is selected.
		/// </summary>
		private void btnSubmit_ServerClick(object sender, System.EventArgs e)
		{
			UserInfo thisUser=new UserInfo();
			thisUser.UserId=int.Parse(Tools.GetUserCookie("UserId")); 
			thisUser.Question=Tools.CheckStrInput(txtQuestion.Value);
			thisUser.Answer=Tools.CheckStrInput(txtAnswer.Value);
			thisUser.Name=Tools.CheckStrInput(txtName.Value);
			thisUser.Sex=byte.Parse(radSex.SelectedValue);
			thisUser.Tel1=Tools.CheckStrInput(txtTel1.Value);
			thisUser.Tel2=Tools.CheckStrInput(txtTel2.Value);
			thisUser.Email=Tools.CheckStrInput(txtEmail.Value);
			int result=Users.Update(thisUser);
			
			// A positive count from Users.Update counts as success; zero or less leaves the user
			// on the form with a message.
			if(result>0)
			{
				Response.Redirect("Index.aspx",false); 
			}
			else
			{
				lblMsg.Text="修改失败，请重试！";
			}
		}
	}
}
