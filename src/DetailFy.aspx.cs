/*
 * Shows one rent or sale post from RentSell, picked by the numeric ID in the query string. On the
 * first load, Page_Load checks the ID and reads the row. It then fills the labels and uses the
 * site configuration to choose whose contact details to show. It marks the post if its Expire days
 * have run out, and last of all counts the hit with RentSell.Hits. A postback only refreshes
 * WebName.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using HouseSystem.Components;

namespace HouseSystem
{
	/// <summary>
	/// DetailFy 的摘要说明。出租、出售信息的详细页
	/// </summary>
	public class DetailFy : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.Label lblArea;
		protected System.Web.UI.WebControls.Label lblAddr;
		protected System.Web.UI.WebControls.Label lblHouseType;
		protected System.Web.UI.WebControls.Label lblFYHX;
		protected System.Web.UI.WebControls.Label lblDirection;
		protected System.Web.UI.WebControls.Label lblFloor;
		protected System.Web.UI.WebControls.Label lblZXQK;
		protected System.Web.UI.WebControls.Label lblJCSS;
		protected System.Web.UI.WebControls.Label lblPTSS;
		protected System.Web.UI.WebControls.Label lblJTQK;
		protected System.Web.UI.WebControls.Label lblSquare;
		protected System.Web.UI.WebControls.Label lblPrice;
		protected System.Web.UI.WebControls.Label lblOther;
		protected System.Web.UI.WebControls.Label lblLinkMan;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.Label lblTel1;
		protected System.Web.UI.WebControls.Label lblTel2;
		protected System.Web.UI.WebControls.Label lblExpire;
		protected System.Web.UI.WebControls.Label lblAddTime;

		protected string strInfoType;
		protected string strTS;
		protected string WebName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Read on every request, postbacks included, unlike the fields set below.
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			if(!this.Page.IsPostBack)
			{
				string id = Request.QueryString["ID"];
				//判断id是否为合法的整数
				if (id == null || id == string.Empty || !Tools.IsInt(id))
				{
					lblMsg.Text = "错误，请尝试从正确的链接进入系统！";
					return;
				}
				// Tools.IsInt has already accepted id, so int.Parse here does not throw. A null
				// row means the record no longer exists.
				DataRow objInfo = RentSell.GetHouseDetail(int.Parse(id));
				if (objInfo == null)
				{
					lblMsg.Text = "错误，当前记录已经被删除！";
					return;
				}
				// Type 1 is a rental. Any other value, 2 included, is shown as a sale.
				if (objInfo["Type"].ToString() == "1")
				{
					strInfoType = "出租";
				}
				else
				{
					strInfoType = "出售";
				}
				// For ID 7 of type 1 this gives ID号为7的出租信息.
				strTS = "ID号为" + id + "的" + strInfoType + "信息";

				lblId.Text = id;
				lblType.Text = strInfoType;
				// Area and house type are stored as ids and turned into names here. The free-text
				// fields are HTML-encoded, so tags typed by the poster show as text.
				lblArea.Text = Area.GetAreaNameByID(Convert.ToInt32(objInfo["Area_ID"]));
				lblAddr.Text = Server.HtmlEncode(objInfo["Addr"].ToString());
				lblHouseType.Text = HouseType.GetHouseTypeByID(Convert.ToInt32(objInfo["Ht_ID"]));
				lblFYHX.Text = Server.HtmlEncode(objInfo["FYHX"].ToString());
				lblDirection.Text = Server.HtmlEncode(objInfo["Direction"].ToString());
				// For floor1 3 and floor2 6 this reads 第3层/共6层.
				lblFloor.Text = "第" + objInfo["floor1"] + "层/共" + objInfo["floor2"] + "层";
				lblSquare.Text = objInfo["Square"].ToString();
				lblPrice.Text = objInfo["Price"].ToString();
				lblZXQK.Text = Server.HtmlEncode(objInfo["ZXQK"].ToString());
				lblJCSS.Text = Server.HtmlEncode(objInfo["JCSS"].ToString());
				lblPTSS.Text = Server.HtmlEncode(objInfo["PTSS"].ToString());
				lblJTQK.Text = Server.HtmlEncode(objInfo["JTQK"].ToString());
				lblOther.Text = Server.HtmlEncode(objInfo["Other"].ToString());

				//获得系统设置，根据设置决定显示网站还是发布者的联系信息
				DataRow objConfig = Config.GetWebConfigInfo();
				// By now the post's own labels are already filled, so they still render beside
				// this message. The contact labels stay empty and the hit is not counted.
				if (objConfig == null)
				{
					lblMsg.Text = "系统初始化失败！";
					return;
				}
				// A webtype of 1 shows the site's contact in place of the poster's.
				if (Convert.ToInt32(objConfig["webtype"]) == 1)
				{//屏蔽
					lblLinkMan.Text = objConfig["weblinkman"].ToString();
					lblEmail.Text = objConfig["webemail"].ToString();
					lblTel1.Text = objConfig["webtel1"].ToString();
					lblTel2.Text = objConfig["webtel2"].ToString();
				}
				else
				{//不屏蔽
					lblLinkMan.Text = Server.HtmlEncode(objInfo["LinkMan"].ToString());
					lblEmail.Text = Server.HtmlEncode(objInfo["Email"].ToString());
					lblTel1.Text = Server.HtmlEncode(objInfo["Tel1"].ToString());
					lblTel2.Text = Server.HtmlEncode(objInfo["Tel2"].ToString());
				}

				//判断当前信息是否失效，并将状态标记出来
				DateTime addTime = Convert.ToDateTime(objInfo["AddTime"]);
				// Expire is a number of days counted from AddTime. A post added 30 days ago with
				// Expire 7 is past its end, so it gets the red marker, which the Label renders as
				// markup.
				lblExpire.Text = objInfo["Expire"] + "天";
				if (DateTime.Now > addTime.AddDays(Convert.ToInt32(objInfo["Expire"])))
				{
					lblExpire.Text += "<font color='red'>(已过期)</font>";
				}
				lblAddTime.Text = addTime.ToShortDateString();

				//更新人气
				RentSell.Hits(int.Parse(id));
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// Attaches Page_Load before the base Init runs, so the handler is in place when Load
			// fires.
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
