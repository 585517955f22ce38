/*
 * Lets a logged-in member change their password. The button's server click reads the user name
 * from the cookie and checks that the new password and its confirmation match. It then calls
 * Users.UpdateMyPassword and maps the result to a message: 1 means success, -1 a wrong old
 * password and 0 a failed update. Page_Load only sets the site name.
 */
namespace HouseSystem.UserCenter
{
	using System;
    using System.Configuration;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using HouseSystem.Components;

	/// <summary>
	///		UpdateMyPassword 的摘要说明。
	/// </summary>
	public class UpdateMyPassword : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.Panel panelEditPwd;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.HtmlControls.HtmlInputText txtOldPwd;
        protected System.Web.UI.HtmlControls.HtmlInputText txtNewPwd;
        protected System.Web.UI.HtmlControls.HtmlInputText txtRNewPwd;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnEdit;

		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit (e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.btnEdit.ServerClick += new System.EventHandler(this.btnEdit_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnEdit_ServerClick(object sender, System.EventArgs e)
		{
			string UserName = Tools.GetUserCookie("UserName");
			// An empty cookie stops the change before any database call.
			if("" == UserName)
			{
				lblMsg.Text = "错误，登录信息丢失，请重新登录。";
				return;
			}
			
			// The comparison uses the raw inputs, before Tools.CheckStrInput runs on them.
			if(txtNewPwd.Value.ToString() != txtRNewPwd.Value.ToString())
			{
				lblMsg.Text = "错误，新密码和确认密码不同";
			}
			else
			{
				int iResult = Users.UpdateMyPassword(UserName,Tools.CheckStrInput(txtOldPwd.Value),Tools.CheckStrInput(txtNewPwd.Value));
				if(1 == iResult)
				{
					// After a success the form and the button are hidden so the change cannot be
					// submitted again.
					panelEditPwd.Visible = false;
					btnEdit.Visible = false;
					lblMsg.Text = "密码修改成功!";
				}
				else if(-1 == iResult)
				{
					lblMsg.Text = "原密码输入错误!";
				}
				else if(0 == iResult)
				{
					lblMsg.Text = "密码修改失败,请重试!";
				}
			}
		}
	}
}
