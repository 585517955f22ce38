/*
 * A registration page with two server actions. The username check asks Users.IsUserExist and opens
 * a Msg.aspx popup, passing a result code. Submit requires the agreement box to be ticked, passes
 * each text field through Tools.CheckStrInput into a UserInfo, and calls Users.Add. The add result
 * chooses what happens next: a positive value redirects to RegisterOk.aspx, -1 reports a duplicate
 * name, and anything else reports a general error.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using HouseSystem.Components;
using HouseSystem.Modal;

namespace HouseSystem
{
	public class Register : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label				lblMsg;
		protected System.Web.UI.WebControls.LinkButton			linkCheckUserName;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtUserName;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtPassword2;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtQuestion;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtAnswer;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtName;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtTel1;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtTel2;
		protected System.Web.UI.HtmlControls.HtmlInputText		txtEmail;
		
		protected System.Web.UI.HtmlControls.HtmlInputCheckBox	chkAgreement;
		protected System.Web.UI.HtmlControls.HtmlInputButton	btnSubmit;

		protected string WebName;


		private void Page_Load(object sender, System.EventArgs e)
		{
			WebName = System.Configuration.ConfigurationSettings.AppSettings["My_WebName"];
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.linkCheckUserName.Click += new System.EventHandler(this.linkCheckUserName_Click);
			this.btnSubmit.ServerClick += new System.EventHandler(this.btnSubmit_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region Event

		private void linkCheckUserName_Click(object sender, System.EventArgs e)
		{	
			// Codes passed to Msg.aspx: "2" for an empty name, "-1" for a taken name, "1" for an
			// available one.
			string str		= "1";
			// The name is trimmed only for the check; submission reads the untrimmed value.
			string UserName = txtUserName.Value.Trim();

			if((UserName==null) || (UserName==""))
			{
				str = "2";
			}
			else if(Users.IsUserExist(UserName))
			{
				str = "-1"; // 字符已存在
			}
			else
			{
				str = "1";
			}

			// The popup opens from a script written into the response, so the result shows only in
			// a separate 245 by 135 window.
			Response.Write("<script>window.open ('Msg.aspx?type=" + str + "', '', 'toolbar=no,location=no,status=no,menubar=no,scrollbars=no,resizable=no,width=245,height=135');</script>");
		}

		private void btnSubmit_ServerClick(object sender, System.EventArgs e)
		{
			// 同意注册协议
			if(!this.chkAgreement.Checked)
			{
				// An unticked agreement stops registration before any field is read or saved.
				lblMsg.Text = "请输入用户名！";
			}
			else
			{
				UserInfo ui = new UserInfo();
				ui.UserName		= Tools.CheckStrInput( txtUserName.Value );
				ui.UserPass		= Tools.CheckStrInput( txtPassword.Value );
				ui.Question		= Tools.CheckStrInput( txtQuestion.Value );
				ui.Answer		= Tools.CheckStrInput( txtAnswer.Value );
				ui.Name			= Tools.CheckStrInput( txtName.Value );
				// byte.Parse throws when radSex is missing from the form or is not a number from 0
				// to 255.
				ui.Sex			= byte.Parse( Request.Form["radSex"] );
				ui.Tel1			= Tools.CheckStrInput( txtTel1.Value );
				ui.Tel2			= Tools.CheckStrInput( txtTel2.Value );
				ui.Email		= Tools.CheckStrInput( txtEmail.Value );
				// Users.Add reports the outcome as a number, which the branches below interpret.
				int i			= Users.Add( ui );
				if( i > 0 ) 
				{
					// false lets the current request finish instead of ending it immediately.
					Response.Redirect("RegisterOk.aspx", false);
				}
				else if( i == -1 )
				{
					// -1 means the name was already registered, the same code the username check
					// uses for a taken name.
					lblMsg.Text = "<div align='center'>对不起，已经有人注册了！</div>";
				}
				else
				{
					lblMsg.Text = "注册发生其他错误.";
				}
			}
		}
		#endregion
	}
}
