/*
 * Search form for rent and sale listings. On the first request the area and house-type lists are
 * filled, each with a leading "不限..." item whose value "0" means no filter. Clicking the image
 * button turns the radio choice and the drop-down values into a SQL query string and stores it in
 * Session["SQL"]. It then redirects to Result1.aspx with the listing type, so the result page runs
 * the query from the session.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;


namespace HouseSystem.Controls
{
	/// <summary>
	///		Search_Index 的摘要说明。
	/// </summary>
	public class Search_Index1 : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList dropHouseType;
		protected System.Web.UI.WebControls.DropDownList dropAgency;
		protected System.Web.UI.WebControls.DropDownList dropArea;
		protected System.Web.UI.WebControls.DropDownList dropSquare;
		protected System.Web.UI.WebControls.DropDownList dropTime;
		protected System.Web.UI.WebControls.ImageButton imgSearch;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only when the page is not a postback keeps the user's choices, because a
			// rebind would reset the lists before the click handler reads them.
			if(!this.Page.IsPostBack)
			{
				BindDrop();//绑定相关的控件函数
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.imgSearch.Click += new System.Web.UI.ImageClickEventHandler(this.imgSearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region 自定义函数
		/*
		 * 函数名：imgSearch_Click
		 * ----------------------
		 * 功能： 
		 *	对查询信息转换成数据库查询语句，并保存在session中
		 * 参数：
		 *		无
		 */
		private void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strSql="";//查询语句
			// radType comes straight from the posted form, and byte.Parse throws if it is missing
			// or not a number. A value of 1 selects sales, Type=1, and any other value selects
			// rentals, Type=2.
			byte type=byte.Parse(Request.Form["radType"]);
			byte bytAgency=byte.Parse(dropAgency.SelectedValue);
			int intArea=int.Parse(dropArea.SelectedValue);
			int intHouseType=int.Parse(dropHouseType.SelectedValue);
			int intTime=int.Parse(dropTime.SelectedValue);
			string strSquare=dropSquare.SelectedValue.ToString();
			if(type==1)//出售
			{
				strSql="SELECT ID, Type, Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE Type=1";
			}
			else//出租
			{
				strSql="SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE Type=2";
			}
			// A zero in any list means "no limit" and skips that condition, so only the chosen
			// filters are joined with AND.
			if(intArea!=0)
			{
				strSql+=" AND Area_ID="+intArea;
			}
			if(bytAgency!=0)
			{
				strSql+=" AND IsAgency="+bytAgency;
			}
			if(intHouseType!=0)
			{
				strSql+=" AND Ht_ID="+intHouseType;
			}
			if(intTime!=0)
			{
				strSql+=" AND AddTime>=now()-"+intTime+"";
			}
			// Area values are "low,high" pairs and "0" means no limit. With "50,M", M becomes
			// int.MaxValue, which gives BETWEEN 50 AND 2147483647.
			if(strSquare!="0")
			{
				string Square1=strSquare.Split(',')[0];
				string Square2=strSquare.Split(',')[1];
				if(Square2=="M")
				{
					Square2=int.MaxValue.ToString();
				}
				double dblSquare;
				// Both bounds must parse as invariant-culture numbers, or the range clause is
				// dropped. The parsed value is thrown away and the original strings are inserted.
				if(double.TryParse(Square1,NumberStyles.Float,CultureInfo.InvariantCulture,out dblSquare)
					&& double.TryParse(Square2,NumberStyles.Float,CultureInfo.InvariantCulture,out dblSquare))
				{
					strSql+=" AND Square BETWEEN "+Square1+" AND "+Square2+"";
				}
			}
			strSql=strSql+" ORDER BY AddTime DESC";
			Session["SQL"]=strSql;
			Response.Redirect("Result1.aspx?type="+type.ToString());
		}
		/*
		 * 函数名：BindDrop
		 * ----------------------
		 * 功能： 
		 *	绑定相关的控件
		 * 参数：
		 *		无
		 */
		private void BindDrop()//绑定相关的控件
		{
			//绑定区域搜索选择
		   this.dropArea.DataSource=HouseSystem.Components.BindUI.GetAreaList();
		   this.dropArea.DataTextField="Area_Name";
		   this.dropArea.DataValueField="Area_ID";
		   this.dropArea.DataBind();
		   // Inserting after DataBind keeps "不限..." at index 0. Its value "0" matches the zero
		   // checks in imgSearch_Click.
		   this.dropArea.Items.Insert(0,"不限...");
		   this.dropArea.Items[0].Value="0";
			
			//绑定房屋类型
		   this.dropHouseType.DataSource=HouseSystem.Components.BindUI.GetHouseTypeList();
		   this.dropHouseType.DataTextField="Ht_Name";
		   this.dropHouseType.DataValueField="Ht_ID";
		   this.dropHouseType.DataBind();
		   this.dropHouseType.Items.Insert(0,"不限...");
		   this.dropHouseType.Items[0].Value="0";
		}
		#endregion
	}
}
