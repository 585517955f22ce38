/*
 * Page that lists rent (type 1) or sale listings from RentSell.GetHouseList, one page at a time.
 * The type comes from the query string and the page number from "Page". It wraps the table in a
 * PagedDataSource sized by Tools.GetPerPageSize and clamps the page number. It sets first,
 * previous, next and last links that carry both values forward, then binds Repeater1. The public
 * helpers turn area and house-type IDs into names and format prices for display.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using HouseSystem.Components;

namespace HouseSystem
{
	/// <summary>
	/// HouseList 的摘要说明。
	/// 出租、出售信息列表
	/// </summary>
	public class HouseList : System.Web.UI.Page
	{
        protected System.Web.UI.WebControls.Repeater Repeater1;
        protected System.Web.UI.WebControls.Label lblPageInfo;
        protected System.Web.UI.WebControls.HyperLink lnkFirst;
        protected System.Web.UI.WebControls.HyperLink lnkPrev;
        protected System.Web.UI.WebControls.HyperLink lnkNext;
        protected System.Web.UI.WebControls.HyperLink lnkLast;
        protected string strType;
        protected string WebName;
        protected byte bType;
        protected string strTips;


        /// <summary>
        /// WebName is read outside the IsPostBack check, so it is set on every request.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            //获取网站名称
            WebName = System.Configuration.ConfigurationSettings.AppSettings["My_WebName"];

            if (Page.IsPostBack == false)
            {
                byte PageSize = Tools.GetPerPageSize();    //分页大小
                
                //判断是否从正确的地方进入的。
                if (Request.QueryString["type"] == null || Request.QueryString["type"] == string.Empty)
                {
                    // Returning early leaves the repeater unbound and the paging links unset.
                    Page.RegisterClientScriptBlock("AlertUrlError", "<script>alert('错误，请尝试从正确的链接进入系统！');</script>");
                    return;
                }
                
                // byte.Parse throws for text that is not a number or is above 255. Only 1 is
                // labelled 出租, but any other value is passed unchanged to GetHouseList.
                bType = byte.Parse(Request.QueryString["type"]);
                if (bType == 1)
                {
                    this.strType = "出租";
                }
                else
                {
                    this.strType = "出售";
                }

                //获取datatable
                DataTable dataTable =  RentSell.GetHouseList(bType);

                //new一个PagedDataSource对象
                PagedDataSource objPage = new PagedDataSource();
                objPage.DataSource= dataTable.DefaultView;
                objPage.AllowPaging=true;//允许分页 
                objPage.PageSize=PageSize;			//每页记录数=PageSize

                int CurrentPage;  //定义当前页数

                //Page参数
                if (Request.QueryString["Page"]!= null )
                {
                    // Convert.ToInt32 throws for non-numeric text such as "abc"; an absent
                    // parameter falls back to page 1.
                    CurrentPage = Convert.ToInt32(Request.QueryString["Page"]);
                }
                else 
                { 
                    CurrentPage=1; 
                }
                // Clamping keeps out-of-range requests valid. Page=9 with 3 pages becomes 3, and
                // Page=-2 becomes 1. Max is applied last, so the result is at least 1 even if
                // PageCount is 0.
                CurrentPage = Math.Max(1, Math.Min(CurrentPage, objPage.PageCount));
                // CurrentPageIndex is zero-based while the page shown to users starts at 1.
                objPage.CurrentPageIndex = CurrentPage-1;  
                this.lblPageInfo.Text = "页次：" + CurrentPage.ToString() + "/" + objPage.PageCount;
                
		    
                //判断是否是首页
                if(objPage.IsFirstPage)
                {
                    lnkFirst.Enabled=false;
                    lnkPrev.Enabled=false;
                }
                else
                {
                    lnkFirst.Enabled=true;
                    lnkPrev.Enabled=true;
                    // Each link repeats type so the next request passes the type check above.
                    lnkFirst.NavigateUrl=Request.CurrentExecutionFilePath +"?Page=1&type="+ bType +"";
                    string[] strURL;
                    // On page 3 of type 1, the previous link becomes "<path>?Page=2&type=1".
                    strURL = new string[]{Request.CurrentExecutionFilePath +"?Page=", Convert.ToString(CurrentPage-1),"&type=", bType.ToString()};
                    lnkPrev.NavigateUrl = string.Concat(strURL);
                }

                //判断是否是末页
                if(objPage.IsLastPage)
                {
                    lnkNext.Enabled=false;
                    lnkLast.Enabled=false;
                }
                else
                {
                    lnkNext.Enabled=true;
                    lnkLast.Enabled=true;
                    string[] strURL;
                    strURL = new string[]{Request.CurrentExecutionFilePath +"?Page=", Convert.ToString(CurrentPage+1),"&type=", bType.ToString()};
                    lnkNext.NavigateUrl = string.Concat(strURL);
                    // The last link points at PageCount, the same bound used when clamping.
                    strURL = new string[]{Request.CurrentExecutionFilePath +"?Page=", Convert.ToString(objPage.PageCount),"&type=", bType.ToString()};
                    lnkLast.NavigateUrl = string.Concat(strURL);
                }
                //数据绑定输出
                Repeater1.DataSource=objPage;
                // Data is bound only on the first request; postbacks do not rebind.
                Repeater1.DataBind();

            }//end if(this.Page.IsPostBack==false)
            
        }

        #region 绑定区域、类型、价格

        /// <summary>
        /// 根据ID获取区域名称
        /// </summary>
        /// <param name="Area_ID">区域ID</param>
        /// <returns>string</returns>
        public string GetAreaName(int Area_ID)
        {
            return Area.GetAreaNameByID(Area_ID);
        }

        /// <summary>
        /// 根据ID获取户型
        /// </summary>
        /// <param name="Ht_ID">户型ID</param>
        /// <returns>string</returns>
        public string GetHouseType(int Ht_ID)
        {
            return HouseType.GetHouseTypeByID(Ht_ID);
        }

        /// <summary>
        /// 价格单位
        /// </summary>
        /// <param name="price">价格</param>
        /// <param name="type">类型</param>
        /// <returns>string</returns>
        public string GetPriceUnit(int price, byte type)
        {
            // Examples: price 0 gives 面议; price 1500 with type 1 gives 1500元; price 80 with any
            // other type gives 80万元.
            if (price == 0)//价格为0，则为面议
            {
                return "面议";
            }
            if (type == 1)//如果是出租，单位为“元”
            {
                return price + "" + "元";
            }
            return price + "" + "万元";
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent hooks Page_Load to Load before base.OnInit runs.
        /// </summary>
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
