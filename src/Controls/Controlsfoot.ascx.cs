/*
 * Renders the page footer. On each load it sets appPath to the application root prefix, which is
 * empty when the site runs at "/" so that links built as appPath + "/..." do not begin with a
 * double slash. It also reads the site name from the My_WebName app setting and sets a fixed
 * absolute site URL, all as protected fields for the markup to print.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace HouseSystem.Controls
{
	/// <summary>
	///		foot 的摘要说明。
	/// </summary>
	public class Foot : System.Web.UI.UserControl
	{
		protected string WebName;
		protected string appPath;
		protected string WebUrl;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			appPath = Request.ApplicationPath == "/" ? "" : Request.ApplicationPath;
			WebName=System.Configuration.ConfigurationSettings.AppSettings["My_WebName"];
			WebUrl="http://www.site.example";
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
