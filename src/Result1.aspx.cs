/*
 * Shows a search result as a paged list. The page runs a SQL string stored in Session["SQL"] and
 * pages its DataTable with a PagedDataSource sized by Tools.GetPerPageSize. It then builds first,
 * previous, next and last links that carry the page number and the type. Without the session entry
 * it redirects back to the referrer. The public helper methods format area, house type and price
 * values for the Repeater template.
 */
namespace HouseSystem
{
	using System;
	using System.Data;
    using System.Configuration;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using HouseSystem.SQLDAL;
	using HouseSystem.Components;

	/// <summary>
	///		Result1 的摘要说明。
	/// </summary>
	public class Result1 : System.Web.UI.Page
	{
        protected Repeater Repeater1;
        protected Label lblPageInfo;
        protected HyperLink lnkFirst;
        protected HyperLink lnkPrev;
        protected HyperLink lnkNext;
        protected HyperLink lnkLast;

        /// <summary>
        /// The type from the query string: 1 selects the rent label and any other value the sale
        /// label. The pager links reuse it.
        /// </summary>
        protected byte bType;
        protected string strType;
		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			if(!IsPostBack)
			{
				byte pageSize = Tools.GetPerPageSize();

				if (Request.QueryString["type"] == null || Request.QueryString["type"] == "")
				{
					Page.RegisterClientScriptBlock("AlertUrlError", "<script>alert('错误，请尝试从正确的链接进入系统！');</script>");
					return;
				}

				// Byte.Parse throws for a type value that is not numeric or is above 255.
				bType = Byte.Parse(Request.QueryString["type"]);
				if(bType == 1 )
					strType = "出租";
				else
					strType = "出售";

				if(Session["SQL"] != null)
				{
					string sSQL = Session["SQL"].ToString();
					DataTable dt = SQLHelper.ExecuteDataTable(sSQL);
					PagedDataSource pds = new PagedDataSource();
					pds.DataSource = dt.DefaultView;
					pds.AllowPaging = true;
					pds.PageSize = pageSize;

					int page;
					if(Request.QueryString["Page"] != null)
					{
						// Convert.ToInt32 throws for a value that is not numeric.
						page = Convert.ToInt32(Request.QueryString["Page"]);
					}
					else
					{
						page = 1;
					}
					// Keeps the page in range. With 3 pages, Page=9 becomes 3 and Page=0 becomes
					// 1. An empty table has 0 pages, so Min gives 0 and Max lifts it to 1, which
					// gives index 0.
					page = Math.Max(1, Math.Min(page, pds.PageCount));
					pds.CurrentPageIndex = page-1;
										
					object[] pager = new object[4];
					pager[0]="页次："; 
					pager[1]=page.ToString();
					pager[2]="/";
					pager[3]=pds.PageCount;
					lblPageInfo.Text = String.Concat(pager);
					
					if (pds.IsFirstPage)
					{
						lnkFirst.Enabled = false;
						lnkPrev.Enabled = false;
					}
					else
					{

						lnkFirst.Enabled = true;
						lnkPrev.Enabled = true;
						// Each link keeps only Page and type; any other query values are dropped.
						lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=1&type=" + bType;
						string[] Url = new String[5];
						Url[0] = Request.CurrentExecutionFilePath;
						Url[1] = "?Page=";
						Url[2] = Convert.ToString(page - 1);
						Url[3] = "&type=";
						Url[4] = bType.ToString();
						lnkPrev.NavigateUrl = String.Concat(Url);
					}
					if (pds.IsLastPage)
					{
						lnkNext.Enabled = false;
						lnkLast.Enabled = false;
					}
					else
					{
						lnkNext.Enabled = true;
						lnkLast.Enabled = true;
						string[] Url = new String[5];
						Url[0] = Request.CurrentExecutionFilePath;
						Url[1] = "?Page=";
						Url[2] = Convert.ToString(page+1);
						Url[3] = "&type=";
						Url[4] = bType.ToString();
						lnkNext.NavigateUrl = String.Concat(Url);
						
						string[] Url1 = new String[5];
						Url1[0] = Request.CurrentExecutionFilePath;
						Url1[1] = "?Page=";
						Url1[2] = Convert.ToString(pds.PageCount);
						Url1[3] = "&type=";
						Url1[4] = bType.ToString();
						lnkLast.NavigateUrl = String.Concat(Url1);
					}
					
					Repeater1.DataSource = pds;
					Repeater1.DataBind();
				}
				else
				{
					string referrer;
					if( Request.UrlReferrer!=null )
					{
						referrer=Request.UrlReferrer.ToString();
					}
					else
					{
						referrer="/";
					}
                    // Passing false lets the request finish normally instead of stopping it at
                    // once; nothing else runs after this branch.
                    Response.Redirect(referrer, false);				
				}				
			}
		}

		public string GetAreaName(int Area_ID)
		{
			return Area.GetAreaNameByID(Area_ID);
		}

		public string GetHouseType(int Ht_ID)
		{
			return HouseType.GetHouseTypeByID(Ht_ID);
		}

		/// <summary>
		/// A price of 0 shows the "negotiable" text. Type 1 (rent) gets the yuan unit and other
		/// types the ten-thousand-yuan unit, so 5 with type 2 gives "5万元".
		/// </summary>
		public string GetPriceUnit(int price,byte type)
		{
			if( price == 0 )
			{
				return "面议";
			}
			
			if( type == 1 )
				return price + "元";
			else
				return  price + "万元";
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
