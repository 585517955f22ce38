/*
 * A search box that fills the area and house-type dropdowns from BindUI on the first request, then
 * turns the user's choices into a SELECT over the Need table. Each dropdown value of 0 means "no
 * limit", and its condition is left out of the query. The finished SQL string is stored in
 * Session["SQL"], and the browser is redirected to Result2.aspx with the rent/sell type in the
 * query string.
 */
namespace HouseSystem.Controls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using HouseSystem.Components;
	
	public class Search_Index2 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList dropHouseType;
		protected System.Web.UI.WebControls.DropDownList dropAgency;
		protected System.Web.UI.WebControls.DropDownList dropArea;
		protected System.Web.UI.WebControls.DropDownList dropSquare;
		protected System.Web.UI.WebControls.DropDownList dropTime;
		protected System.Web.UI.WebControls.ImageButton imgSearch;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the user's selections across postbacks.
			// Rebinding here would reset every dropdown before the click handler reads it.
			if(!this.Page.IsPostBack)
			{
				BindDrop();
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.imgSearch.Click += new System.Web.UI.ImageClickEventHandler(this.imgSearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void BindDrop()
		{
			dropArea.DataSource			= BindUI.GetAreaList();
			dropArea.DataTextField		= "Area_Name";
			dropArea.DataValueField		= "Area_ID";
			dropArea.DataBind();
			// The "不限..." entry placed at index 0 gets value "0", which the click handler treats
			// as "no filter".
			dropArea.Items.Insert(0,"不限...");
			dropArea.Items[0].Value = "0";
		
			dropHouseType.DataSource	= BindUI.GetHouseTypeList();
			dropHouseType.DataTextField	= "Ht_Name";
			dropHouseType.DataValueField= "Ht_ID";
			dropHouseType.DataBind();
			dropHouseType.Items.Insert(0,"不限...");
			dropHouseType.Items[0].Value = "0";
		}


		#region event listeners

		private void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string	strSQL;

			// 租售类型
			byte type	= byte.Parse( Request.Form["radType2"] );
			// 是否经济人
			byte agency = byte.Parse( dropAgency.SelectedValue );

			int area_id		= int.Parse( dropArea.SelectedValue );
			int ht_id		= int.Parse( dropHouseType.SelectedValue );
			int limitTime	= int.Parse( dropTime.SelectedValue );
			string square	= dropSquare.SelectedValue.ToString();

			// 如果按照租售类型查询
			if( type == 1 )
			{
				// Type 1 selects Type=1 rows, and any other value, not only 2, falls through to
				// Type=2.
				strSQL = "SELECT ID, Type, Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM Need WHERE Type=1";
			}
			else
			{
				strSQL = "SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM Need WHERE Type=2";
			}

			// 如果经济人与否没选择则不进行选择
			if(agency!=0)
			{
				strSQL = strSQL + " AND IsAgency=" + agency;
			}
			
			// 如果没有选择区域则不限
			if(area_id!=0)
			{
				strSQL = strSQL + " AND Area_ID=" + area_id;
			}
			
			// 如果没有选择 物业类型则不限
			if(ht_id!=0)
			{
				strSQL = strSQL + " AND Ht_ID=" + ht_id;
			}

			// 如果 limitTime 没选择则不进行选择
			if(limitTime!=0)
			{
				// limitTime is subtracted from now() in the query's own date arithmetic, so only
				// rows added since that point remain.
				strSQL = strSQL + " AND AddTime>=now()-" + limitTime +"";
			}

			if( square!="0" )
			{
				// The square value has the form "from,to", and "M" as the upper part means no
				// upper bound. For example, "50,100" becomes BETWEEN 50 AND 100, and "200,M"
				// becomes BETWEEN 200 AND 2147483647.
				string [] squareList	= square.Split( ',' );
				int squareFrom			= int.Parse( squareList[0] );
				int squareTo;

				if( squareList[1]=="M" )
				{
					squareTo = int.MaxValue;
				}
				else
				{
					squareTo = int.Parse( squareList[1] );
				}

				// BETWEEN includes both ends, so a listing of exactly 100 matches both "50,100"
				// and "100,200".
				strSQL = strSQL + " AND Square BETWEEN " + squareFrom + " AND " + squareTo +  "";
			}

			// 按照创建时间降序排序.
			strSQL = strSQL + " ORDER BY AddTime DESC";

			// The query reaches the results page through session state, not the URL, so
			// Result2.aspx depends on this session entry being set.
			Session["SQL"] = strSQL;
			Response.Redirect("Result2.aspx?type=" + type.ToString() );
		}



		#endregion
	}
}
