/*
 * Search form for the Need table. On first load it fills the area and house-type dropdowns from
 * BindUI, with an extra "不限..." item whose value is 0. On image click it reads every field, starts
 * a SELECT for type 1 or 2, and appends one condition for each field not left at 0 or blank. It
 * then stores the SQL text in Session["SQL"] and redirects to Result2.aspx with the type. The
 * result page depends on that session key holding the finished query.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace HouseSystem.Controls
{
    /// <summary>
    ///		Search2 的摘要说明。
    /// </summary>
    public class Search2 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DropDownList dropHouseType;
        protected System.Web.UI.WebControls.DropDownList dropAgency;
        protected System.Web.UI.WebControls.DropDownList dropArea;
        protected System.Web.UI.WebControls.DropDownList dropSquare;
        protected System.Web.UI.WebControls.DropDownList dropPrice11;
        protected System.Web.UI.WebControls.DropDownList dropPrice22;
        protected System.Web.UI.WebControls.DropDownList dropTime;
        protected System.Web.UI.WebControls.TextBox txtKeyword;
        protected System.Web.UI.WebControls.ImageButton imgSearch;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                // Binding runs only on the first request; postbacks keep the dropdown items
                // through view state.
                BindDrop();//绑定区域、类型下拉框
            }
        }

        /// <summary>
        /// 绑定区域、类型下拉框
        /// </summary>
        private void BindDrop()
        {
            dropArea.DataSource = HouseSystem.Components.BindUI.GetAreaList();
            dropArea.DataTextField = "Area_Name";
            dropArea.DataValueField = "Area_ID";
            dropArea.DataBind();
            //不限...标志为0，自动排在第一位
            dropArea.Items.Insert(0, "不限...");
            // Insert(0, text) sets both text and value to "不限...", so the value is reset to "0".
            // imgSearch_Click then parses it as 0 and skips that filter.
            dropArea.Items[0].Value = "0";

            dropHouseType.DataSource = HouseSystem.Components.BindUI.GetHouseTypeList();
            dropHouseType.DataTextField = "Ht_Name";
            dropHouseType.DataValueField = "Ht_ID";
            dropHouseType.DataBind();
            //不限...标志为0，自动排在第一位
            dropHouseType.Items.Insert(0, "不限...");
            dropHouseType.Items[0].Value = "0";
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
            this.imgSearch.Click += new System.Web.UI.ImageClickEventHandler(this.imgSearch_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion


        /// <summary>
        /// 搜索方法
        /// </summary>
        private void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string tmpSql;
            string tmpPrice;
            //获取参数
            byte type = byte.Parse(Request.Form["radType2"]);
            // These parses, like the radType2 read from the raw form above, throw if a value is
            // missing or not a number. Every dropdown uses 0 to mean "no limit".
            byte infoType = byte.Parse(dropAgency.SelectedValue);
            int Area_ID = int.Parse(dropArea.SelectedValue);
            int Ht_ID = int.Parse(dropHouseType.SelectedValue);
            int Pub_Day = int.Parse(dropTime.SelectedValue);
            // The square and price values are either "0" or a "low,high" pair, where high may be
            // "M" for no upper bound.
            string square = dropSquare.SelectedValue.ToString();
            string Keyword = txtKeyword.Text.Trim();

            //求租、求购
            if (type == 1)
            {
                // Type 1 takes its price range from dropPrice11, and every other type uses
                // dropPrice22 with Type=2. Unlike the Need list methods, no State filter is added.
                tmpPrice = dropPrice11.SelectedValue.ToString();
                tmpSql = "SELECT " +
                        "ID, Type, Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                        "FROM Need " +
                        "WHERE Type=1";
            }
            else
            {
                tmpPrice = dropPrice22.SelectedValue.ToString();
                tmpSql = "SELECT " +
                        "ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                        "FROM Need " +
                        "WHERE Type=2";
            }

            //是否选择区域查询
            if (Area_ID != 0)
                tmpSql += " AND Area_ID=" + Area_ID;
            //是否选择信息来源查询
            if (infoType != 0)
                tmpSql += " AND IsAgency=" + infoType;
            //是否选择户型查询
            if (Ht_ID != 0)
                tmpSql += " AND Ht_ID=" + Ht_ID;
            //是否选择发布时间查询
            if (Pub_Day != 0)
                tmpSql += " AND AddTime>=now()-" + Pub_Day + "";
            //是否选择面积查询
            if (square != "0")
            {
                string Sq1;
                string Sq2;
                // Example: "50,100" gives " AND Square BETWEEN 50 AND 100". A value without a
                // comma has no element 1 and throws.
                Sq1 = ToNumber(square.Split(',')[0]);
                Sq2 = square.Split(',')[1];
                if (Sq2 == "M") //自定义
                {
                    // "M" becomes Int32.MaxValue (2147483647), so "200,M" gives BETWEEN 200 AND
                    // 2147483647.
                    Sq2 = Int32.MaxValue.ToString();
                }
                // Both bounds pass through ToNumber, so only text that parses as a number reaches
                // the SQL; anything else throws before the query is stored.
                Sq2 = ToNumber(Sq2);
                tmpSql = tmpSql + " AND Square BETWEEN " + Sq1 + " AND " + Sq2 + "";
            }
            //是否选择价格查询
            if (tmpPrice != "0")
            {
                string Pr1;
                string Pr2;
                // The price pair follows the same rules as the square pair, using whichever price
                // dropdown the type chose above.
                Pr1 = ToNumber(tmpPrice.Split(',')[0]);
                Pr2 = tmpPrice.Split(',')[1];
                if (Pr2 == "M") //自定义
                {
                    Pr2 = Int32.MaxValue.ToString();
                }
                Pr2 = ToNumber(Pr2);
                tmpSql = tmpSql + " AND Price BETWEEN " + Pr1 + " AND " + Pr2 + "";
            }
            //是否输入关键词
            if (Keyword != string.Empty)
                tmpSql += " AND (Addr LIKE '%" + Keyword.Replace("'", "''") + "%')";
            //排序方式
            tmpSql += " ORDER BY AddTime DESC";

            //把Sql语句传递到列表页!
            Session["SQL"] = tmpSql;

            // Only the type goes in the URL, and the query text travels through the session. The
            // keyword filter has its quotes doubled, but % and _ in it still act as LIKE
            // wildcards.
            Response.Redirect("Result2.aspx?type=" + type.ToString());
        }

        /// <summary>
        /// 将范围值转换为数字文本
        /// </summary>
        private static string ToNumber(string value)
        {
            // NumberStyles.Number accepts spaces, a sign, thousands separators and a '.' decimal
            // point. Invariant culture fixes both parsing and output, so " 1,000.50 " becomes
            // "1000.50" on any server culture.
            return decimal.Parse(value.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
