/*
 * Page that runs the query left in Session["SQL"] by the search control and pages through its rows
 * the way NeedList does. Its first, previous, next and last links are built from the clamped page
 * number. The type query value picks the rent or buy wording and is carried in every link. When
 * the session holds no query, the visitor is sent back to the referring page or to the site root.
 */
namespace HouseSystem
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using HouseSystem.SQLDAL;
	using HouseSystem.Modal;
	using HouseSystem.Components;

	/// <summary>
	/// SearchResult2 的摘要说明。
	/// </summary>
	public class Result2 : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Repeater Repeater1;
		protected System.Web.UI.WebControls.Label lblPageInfo;
		protected System.Web.UI.WebControls.HyperLink lnkFirst;
		protected System.Web.UI.WebControls.HyperLink lnkPrev;
		protected System.Web.UI.WebControls.HyperLink lnkNext;
		protected System.Web.UI.WebControls.HyperLink lnkLast;
		
		#region 变量声明
		protected byte bType;
		protected string strType;
		protected string WebName;
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			//中介城标题
			WebName = System.Configuration.ConfigurationSettings.AppSettings["My_WebName"];

			if(!this.Page.IsPostBack)
			{
				byte pageSize = Tools.GetPerPageSize();

				#region 求租/购类型
				// A missing type registers an alert and returns before the session is checked, so
				// nothing is bound.
				if(Request.QueryString["type"] == null || Request.QueryString["type"] == "")
				{
					this.Page.RegisterClientScriptBlock("AlertUrlError", "<script>alert('错误，请尝试从正确的链接进入系统！');</script>");
					return;
				}
				else
				{
					bType = byte.Parse(Request.QueryString["type"]);

					if(bType == 1)
					{
						strType = "求租";
					}
					else
					{
						strType = "求购";
					}
				}
				#endregion
				
				// Paging links carry only Page and type, so each page request reruns the query
				// from the session. If the session has expired, a paging link lands in the
				// redirect branch below.
				if(Session["SQL"] != null)
				{
					string strSQL = Session["SQL"].ToString();

					DataTable dt = SQLHelper.ExecuteDataTable(strSQL);

					PagedDataSource PageData = new PagedDataSource();
					PageData.DataSource = dt.DefaultView;
					PageData.AllowPaging = true;
					PageData.PageSize = pageSize;
					int CurPage;     //当前页数
					if (Request.QueryString["Page"] != null)
						CurPage = Convert.ToInt32(Request.QueryString["Page"]);
					else
						CurPage = 1;
					// Max after Min keeps an empty result at page 1. For example, 30 rows at 20
					// per page give 2 pages, so Page=5 shows page 2.
					CurPage = Math.Max(1, Math.Min(CurPage, PageData.PageCount));
					PageData.CurrentPageIndex = CurPage - 1;
					lblPageInfo.Text = "页次："+CurPage.ToString()+"/"+PageData.PageCount;

					if (PageData.IsFirstPage)    //判断是否是首页
					{
						lnkFirst.Enabled = false;
						lnkPrev.Enabled = false;
					}
					else
					{
						lnkFirst.Enabled = true;
						lnkPrev.Enabled = true;
						// Each link targets this page's own path, so the query string alone
						// decides which page of the session query is shown.
						lnkFirst.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=1" + "&type=" + bType;
						string[] strLnkPrev =  {Request.CurrentExecutionFilePath,"?Page=",Convert.ToString(CurPage-1),"&type=",bType.ToString()};
						lnkPrev.NavigateUrl = string.Concat(strLnkPrev);
					}

					if (PageData.IsLastPage)    //判断是否是末页
					{
						lnkNext.Enabled = false;
						lnkLast.Enabled = false;
					}
					else
					{
						lnkNext.Enabled = true;
						lnkLast.Enabled = true;
						string[] strLnkNext =  {Request.CurrentExecutionFilePath,"?Page=",Convert.ToString(CurPage+1),"&type=",bType.ToString()};
						lnkNext.NavigateUrl = string.Concat(strLnkNext);
						string[] strLnkLast =  {Request.CurrentExecutionFilePath,"?Page=",Convert.ToString(PageData.PageCount),"&type=",bType.ToString()};
						lnkLast.NavigateUrl = string.Concat(strLnkLast);
					}
					Repeater1.DataSource = PageData;
					Repeater1.DataBind();
				}
				else
				{
					#region 返回到上个页面
					string redirectUrl;
					if(Request.UrlReferrer != null)
					{
						redirectUrl = Request.UrlReferrer.ToString();
					}
					else
					{
						redirectUrl = "/";
					}

					// With endResponse false, no ThreadAbortException is thrown and the rest of
					// the page lifecycle still runs with the repeater unbound.
					Response.Redirect(redirectUrl,false);
					#endregion
				}
			}
		}

		/// <summary>
		/// 获取地区名
		/// </summary>
		/// <param name="Area_ID"></param>
		/// <returns></returns>
		public string GetAreaName(int Area_ID)
		{
			return (HouseSystem.Components.Area.GetAreaNameByID(Area_ID));
		}

		/// <summary>
		/// 获取户型名
		/// </summary>
		/// <param name="Ht_ID"></param>
		/// <returns></returns>
		public string GetHouseType(int Ht_ID)
		{
			return (HouseSystem.Components.HouseType.GetHouseTypeByID(Ht_ID));
		}

		/// <summary>
		/// 获取价格类型
		/// </summary>
		/// <param name="price"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public string GetPriceUnit(int price, byte type)
		{
			// A zero price shows as negotiable. Type 1 is in yuan and other types in ten-thousands
			// of yuan.
			if(price == 0)
			{
				return "面议";
			}
			if(type == 1)
			{
				return price + "元";
			}
			else
			{
				return price + "万元";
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
