/*
 * User control that binds every area, in Area_OrderID order, to DataList1. It sets the protected
 * fields type and typeName from the type query value.
 */
namespace HouseSystem.Controls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using HouseSystem.SQLDAL;
	using HouseSystem.Modal;
	
	/// <summary>
	/// Summary description for GetNeedListByArea.
	/// </summary>
	public class GetNeedListByArea : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected string type;
		protected string typeName;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				// "1" means rent-wanted and any other non-empty value becomes type 2. With no
				// value the error text is written, but the area list below is still bound and type
				// and typeName stay null.
				if(Request.QueryString["type"] != "" && Request.QueryString["type"] != null)
				{
					if(Request.QueryString["type"] == "1")
					{
						type = "1";
						typeName = "求租";
					}
					else
					{
						type = "2";
						typeName = "求购";
					}
				}
				else
				{
					Response.Write("错误，请尝试从正确的链接进入系统！");
				}

				string strSQL = "SELECT Area_ID,Area_Name FROM area ORDER BY Area_OrderID ASC";
				DataSet ds = SQLHelper.ExecuteDataset(strSQL);
				DataTable dt = ds.Tables[0];
				DataList1.DataSource = dt;
				DataList1.DataBind();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
