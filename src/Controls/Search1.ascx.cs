/*
 * Search control that fills the area and house-type lists on first load. When the search image is
 * clicked, it turns the form choices into a SQL query over RentSell. Each filter is added only
 * when its list value is not the "0" sentinel. The finished query goes into Session["SQL"], which
 * Result2 in this program pages through, and the browser is sent to Result1.aspx with the type.
 */
namespace HouseSystem.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using HouseSystem.SQLDAL;
	using HouseSystem.Modal;

	/// <summary>
	/// Summary description for Search.
	/// </summary>
	public class Search1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList dropHouseType;
		protected System.Web.UI.WebControls.DropDownList dropAgency;
		protected System.Web.UI.WebControls.DropDownList dropArea;
		protected System.Web.UI.WebControls.DropDownList dropSquare;
		protected System.Web.UI.WebControls.DropDownList dropPrice1;
		protected System.Web.UI.WebControls.DropDownList dropPrice2;
		protected System.Web.UI.WebControls.DropDownList dropTime;
		protected System.Web.UI.WebControls.TextBox txtKeyword;
		protected System.Web.UI.WebControls.ImageButton imgSearch;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!this.Page.IsPostBack)
			{
				BindDrop();
			}
		}

		#region 绑定DropDownList
		private void BindDrop()
		{
			dropArea.DataSource = Components.BindUI.GetAreaList();			
			dropArea.DataTextField = "Area_Name";
			dropArea.DataValueField = "Area_ID";
			dropArea.DataBind();
			// Inserted after DataBind so binding does not remove it. Its value "0" is what
			// imgSearch_Click treats as no filter.
			dropArea.Items.Insert(0,"不限...");
			dropArea.Items[0].Value = "0";

			dropHouseType.DataSource = Components.BindUI.GetHouseTypeList();			
			dropHouseType.DataTextField = "Ht_Name";
			dropHouseType.DataValueField = "Ht_ID";
			dropHouseType.DataBind();
			dropHouseType.Items.Insert(0,"不限...");
			dropHouseType.Items[0].Value = "0";
		}
		#endregion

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

		private void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strSql;

			#region 类型
			// radType comes from the raw form post, and a missing or non-numeric value throws. 1
			// selects rent listings and the first price list; any other value selects Type=2 and
			// the second price list.
			byte type = byte.Parse(Request.Form["radType"]);
			
			#region 判断类型
			if (type == 1)
			{
				strSql = "SELECT ID, Type, Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE Type=1";
			}
			else
			{
				strSql = "SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE Type=2";
			}
			#endregion

			string price;
			#region 判断价格类型
			if (type == 1)
			{
				price = dropPrice1.SelectedValue.ToString();
			}
			else
			{
				price = dropPrice2.SelectedValue.ToString();
			}
			#endregion
			#endregion

			#region 地区
			int area = int.Parse(dropArea.SelectedValue);
			if (area!=0)
				strSql += " AND Area_ID=" + area;
			#endregion

			#region 中介类型
			byte agency = byte.Parse(dropAgency.SelectedValue);
			if (agency!=0)
				strSql += " AND IsAgency=" + agency;
			#endregion

			#region 房屋类型
			int houseType = int.Parse(dropHouseType.SelectedValue);
			if (houseType!=0)
				strSql += " AND Ht_ID=" + houseType;
			#endregion

			#region 求购/租时间
			int time = int.Parse(dropTime.SelectedValue);
			// The chosen count is subtracted from now(), so only rows added within that span
			// remain.
			if (time !=0)
				strSql += " AND AddTime>=now()-" + time + "";
			#endregion

			#region 面积
			string square = dropSquare.SelectedValue.ToString();
			if (square != "0")
			{
				// Values take the form "min,max", with "M" as an open upper end: "50,M" becomes
				// BETWEEN 50 AND 2147483647. The filter is skipped when either end is not an int,
				// and a value without a comma throws.
				string squareS = square.Split(',')[0];
				string squareE = square.Split(',')[1];
				if (squareE == "M")
				{
					squareE = int.MaxValue.ToString();
				}
				if (Components.Tools.IsInt(squareS) && Components.Tools.IsInt(squareE))
					strSql += " AND Square BETWEEN " + squareS + " AND " + squareE + "";
			}
			#endregion

			#region 价格
			if (price != "0")
			{
				string priceS = price.Split(',')[0];
				string priceE = price.Split(',')[1];
				if (priceE == "M")
				{
					priceE = int.MaxValue.ToString();
				}
				if (Components.Tools.IsInt(priceS) && Components.Tools.IsInt(priceE))
					strSql += " AND Price BETWEEN " + priceS + " AND " + priceE + "";
			}
			#endregion

			#region 关键字
			string keyWord = txtKeyword.Text.Trim();
			if(keyWord != string.Empty)
			{
				// Quotes are doubled so the keyword stays inside the LIKE literal, which matches
				// any Addr containing it.
				strSql += " AND (Addr LIKE '%" + keyWord.Replace("'", "''") + "%')";
			}
			#endregion

			strSql += " ORDER BY AddTime DESC";

			// The query travels through the session, not the URL, so the result page needs the
			// same session.
			Session["SQL"] = strSql;
			Response.Redirect("Result1.aspx?type="+type.ToString());
		}
	}
}
