/*
 * Shows the member centre home page: the login name and login count from cookies, plus four
 * listing counts for the user. The counts are rent and sale rows from RentSell and want-to-rent
 * and want-to-buy rows from Need, each found with COUNT(*) for the cookie's user ID. A visitor who
 * is not logged in is redirected to the login page first.
 */
namespace HouseSystem.UserCenter
{
	using System;
    using System.Configuration;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using HouseSystem.SQLDAL;
    using HouseSystem.Components;
	
	/// <summary>
	///		Index 的摘要说明。
	/// </summary>
	public class Index : System.Web.UI.Page
	{
        protected Label lblUserName;
        protected Label lblLoginNum;

        protected Label lblNum1;
        protected Label lblNum2;
        protected Label lblNum3;
        protected Label lblNum4;

		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			if( !IsPostBack )
			{
				if(!Tools.IsUserLogin())
				{
                    // This overload ends the response, so the cookie reads below do not run for
                    // anonymous visitors.
                    Response.Redirect("../Login.aspx");
				}

				lblUserName.Text = Tools.GetUserCookie("UserName");
				lblLoginNum.Text = Tools.GetUserCookie("LoginNum");

				//取得会员统计信息
				int UserId = Convert.ToInt32(Tools.GetUserCookie("UserId"));
				//出租
				string SQL1 = "SELECT COUNT(*) FROM RentSell WHERE Type = 1 AND User_ID = " + UserId + "";
				//出售
				string SQL2 = "SELECT COUNT(*) FROM RentSell WHERE Type = 2 AND User_ID = " + UserId + "";

				//求租
				string SQL3 = "SELECT COUNT(*) FROM Need WHERE Type = 1 AND User_ID = " + UserId + "";
				//求购
				string SQL4 = "SELECT COUNT(*) FROM Need WHERE Type = 2 AND User_ID = " + UserId + "";


				// COUNT(*) always returns one value, so calling ToString on the result is done
				// only after a successful query.
				string num1 = SQLHelper.ExecuteScalar(SQL1).ToString();
				string num2 = SQLHelper.ExecuteScalar(SQL2).ToString();
				string num3 = SQLHelper.ExecuteScalar(SQL3).ToString();
				string num4 = SQLHelper.ExecuteScalar(SQL4).ToString();
				lblNum1.Text = num1;
				lblNum2.Text = num2;
				lblNum3.Text = num3;
				lblNum4.Text = num4;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
