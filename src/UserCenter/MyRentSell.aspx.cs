/*
 * Lists the logged-in user's rent and sale listings, 20 per page, in Repeater1. The user ID is
 * read from the UserId cookie, and the page number from the Page query value. First, previous,
 * next and last links are built as plain GET URLs, so each page change is a new first request
 * rather than a postback. The three helpers turn stored IDs and type codes into display text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HouseSystem.Components;
using HouseSystem.Modal;

namespace HouseSystem.UserCenter
{
	/// <summary>
	/// MyRentSell 的摘要说明。
	/// </summary>
	public class MyRentSell : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblPageInfo;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.Repeater Repeater1;


		protected string WebName;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			if (!this.Page.IsPostBack )
			{
				byte pageSize=20;
				string userid=Tools.GetUserCookie("UserId");
				// An empty UserId cookie means no login. Redirect with false does not end the
				// response, so the return is what stops the rest of the method.
				if (userid=="")
				{
					Response.Redirect("/Login.aspx",false);
					return;
				}

				int userid2=Int32.Parse(userid);
				DataTable dt=RentSell.GetHouseListByUserID(userid2);
				PagedDataSource objPds= new PagedDataSource();
				objPds.DataSource = dt.DefaultView;
				objPds.AllowPaging = true;
				objPds.PageSize=pageSize;
				int intCurrentPage;
				if(Request.QueryString["Page"]!=null)
				{intCurrentPage=Convert.ToInt32(Request.QueryString["Page"]);}
				else
				{ intCurrentPage=1;}
				
				// The requested page is clamped into range. With 3 pages, Page=9 becomes 3 and
				// Page=-2 becomes 1, and Max makes the result at least 1. A non-numeric Page value
				// makes Convert.ToInt32 throw before this line.
				intCurrentPage=Math.Max(1, Math.Min(intCurrentPage, objPds.PageCount));
				objPds.CurrentPageIndex=intCurrentPage-1;

				object[] pageInfo = {"页次：",intCurrentPage.ToString(), "/",objPds.PageCount };
				lblPageInfo.Text=String.Concat(pageInfo);

				
				// IsFirstPage and IsLastPage follow from CurrentPageIndex, so this must come after
				// the index is set.
				if (objPds.IsFirstPage)
				{
					lnkFirst.Enabled=false;
					lnkPrev.Enabled=false;
				}
				else
				{
					lnkFirst.Enabled=true;
					lnkPrev.Enabled=true;
					// The links carry only the Page parameter, so any other query values are
					// dropped when the user changes page.
					lnkFirst.NavigateUrl =Request.CurrentExecutionFilePath+"?Page=1";
					lnkPrev.NavigateUrl =Request.CurrentExecutionFilePath+"?Page="+ Convert.ToString(intCurrentPage-1);
				}
				if (objPds.IsLastPage)
				{
					lnkNext.Enabled=false;
					lnkLast.Enabled=false;
				}
				else
				{
					lnkNext.Enabled=true;
					lnkLast.Enabled=true;
					lnkNext.NavigateUrl =Request.CurrentExecutionFilePath+"?Page="+ Convert.ToString(intCurrentPage+1);
					lnkLast.NavigateUrl =Request.CurrentExecutionFilePath+"?Page="+ Convert.ToString(objPds.PageCount);
				}
				Repeater1.DataSource = objPds;
				Repeater1.DataBind();
			}
		}

		public string GetAreaName(int Area_ID)
		{
			return Components.Area.GetAreaNameByID(Area_ID);
		}
		public string GetHouseType(int Ht_ID)
		{
			return Components.HouseType.GetHouseTypeByID(Ht_ID);
		}
		/// <summary>
		/// Returns HTML markup rather than plain text: 1 gives blue rental text, 2 gives red sale
		/// text, and any other code gives "其它".
		/// </summary>
		public string GetInfoType(byte type)
		{
			if (type==1)
			{
				return "<font color='blue'>出租信息</font>";
				
			}
			if (type==2)
			{
				return "<font color='red'>出售信息</font>";
			}
			return "其它";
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
