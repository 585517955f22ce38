/*
 * User control that, on first load, turns the "type" query value into the code and label for
 * rent-wanted (1) or buy-wanted (2). It also binds every area, ordered by Area_OrderID, to
 * DataList1. Postbacks do nothing here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HouseSystem.SQLDAL;

namespace HouseSystem.Controls
{
    /// <summary>
    /// 某区域列出区域里的房子
    /// </summary>
    public class GetHouseListByArea : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.DataList DataList1;
        /// <summary>
        /// The type and typeName fields are protected so the control's markup can read them; they
        /// stay null when the query value is missing.
        /// </summary>
        protected string type;
        protected string typeName;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (this.Page.IsPostBack == false)
            {
                // Any value other than "1", such as "3", is treated as buy-wanted. When the value
                // is missing, an error text is written, but the area list below is still bound.
                if (Request.QueryString["type"] != "" && Request.QueryString["type"] != null)
                {
                    if (Request.QueryString["type"] == "1")
                    {
                        type = "1";//更改为求租
                        typeName = "求租";
                    }
                    else
                    {
                        type = "2";//更改为求购
                        typeName = "求购";
                    }
                }
                else
                {
                    Response.Write("错误，请尝试从正确的链接进入系统！");
                }

                // The area list is read straight from the area table, and only the first table of
                // the returned DataSet is used.
                string strSql = "select Area_ID,Area_Name from area order by Area_OrderID ASC";
                DataSet objDataSet = SQLHelper.ExecuteDataset(strSql);
                DataTable objDataTable1 = objDataSet.Tables[0];
                DataList1.DataSource = objDataTable1;
                DataList1.DataBind();
            }
        }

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
