/*
 * Shows one "wanted" listing from the Need table, chosen by the numeric ID in the query string. On
 * the first request it checks the ID, reads the row, and fills the labels, HTML-encoding the
 * free-text columns. A site setting decides whether the poster's own contact details or the site's
 * contact details are shown. The page then marks the listing as expired if its age is past its
 * validity and calls Need.Hits for the ID. Any failed check writes a message to lblMsg and returns
 * early, so the later labels stay empty and Need.Hits is not called.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HouseSystem.Modal;
using HouseSystem.Components;
using System.Data.SqlClient;
using HouseSystem.SQLDAL;

namespace HouseSystem
{
	/// <summary>
	/// DetailXq 的摘要说明。
	/// </summary>
	public class DetailXq : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblMsg;
		protected System.Web.UI.WebControls.Label lblId;
		protected System.Web.UI.WebControls.Label lblType;
		protected System.Web.UI.WebControls.Label lblArea;
		protected System.Web.UI.WebControls.Label lblAddr;
		protected System.Web.UI.WebControls.Label lblHouseType;
		protected System.Web.UI.WebControls.Label lblFYHX;
		protected System.Web.UI.WebControls.Label lblZXQK;
		protected System.Web.UI.WebControls.Label lblSquare;
		protected System.Web.UI.WebControls.Label lblPrice;
		protected System.Web.UI.WebControls.Label lblOther;
		protected System.Web.UI.WebControls.Label lblLinkMan;
		protected System.Web.UI.WebControls.Label lblEmail;
		protected System.Web.UI.WebControls.Label lblTel1;
		protected System.Web.UI.WebControls.Label lblTel2;
		protected System.Web.UI.WebControls.Label lblExpire;
		protected System.Web.UI.WebControls.Label lblAddTime;
		
		/// <summary>
		/// These strings are set only on a successful first load; on postbacks or early error
		/// returns they stay null.
		/// </summary>
		protected string strArea;
		protected string strFYHX;
		protected string strInfoType;
		protected string strTS;
		protected string WebName;
		 

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			WebName = ConfigurationSettings.AppSettings["My_WebName"];
			// Everything below runs only on the first GET, so the view-count update is not
			// repeated when the page posts back.
			if(!this.Page.IsPostBack ) 
			{
				string id="";
				string strSQL="";
				id=Request.QueryString["ID"];
				
				// A missing ID gives null and an empty one gives string.Empty; both get the same
				// message as a non-numeric ID.
				if (id==string.Empty || id==null )
				{
					lblMsg.Text="错误，请尝试从正确的链接进入系统！";
					return;
				}
				//判断id是否为合法的整数
				if (!Tools.IsInt(id))
				{
					lblMsg.Text="错误，请尝试从正确的链接进入系统！";
					return;
				}
				else
				{
					// Once Tools.IsInt has accepted the ID, it is re-rendered through
					// Convert.ToInt64 before being joined into the SQL text, so only digits and an
					// optional sign reach the query.
					strSQL="SELECT Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price ,FYHX ,ZXQK ,Other ,LinkMan ,Tel1 ,Tel2 ,Email ,Expire ,IpAddr, AddTime FROM Need WHERE ID="+Convert.ToInt64(id).ToString();
					DataRow objInfo=SQLHelper.ExecuteDataRow(strSQL);
					if (objInfo==null)
					{
						lblMsg.Text="错误，当前记录已经被删除！";
						return;
					}
					string strType="";
					// Only a Type of exactly "1" counts as seeking to rent; every other value,
					// including an empty one, is shown as seeking to buy.
					if (objInfo["Type"].ToString()=="1")
					{
						strType="求租";
						strInfoType="求租";
						strTS="ID号为"+id+"的求租信息";
					}
					else
					{
						strType="求购";
						strInfoType="求购";
						strTS="ID号为"+id+"的求购信息";
					}
				
					//中介/个人
					string strAgency=objInfo["IsAgency"].ToString();

					strArea=GetAreaName(Convert.ToInt32(objInfo["Area_ID"].ToString()));
					strFYHX=Server.HtmlEncode(objInfo["FYHX"].ToString());

					lblArea.Text=strArea;
					lblId.Text=id;
					lblType.Text=strType;
					lblAddr.Text=Server.HtmlEncode(objInfo["Addr"].ToString());
					lblHouseType.Text=GetHouseType(Convert.ToInt32(objInfo["Ht_ID"]));
					lblFYHX.Text=strFYHX;
					lblSquare.Text=objInfo["Square"].ToString();
					lblOther.Text=Server.HtmlEncode(objInfo["Other"].ToString());
					lblZXQK.Text=Server.HtmlEncode(objInfo["ZXQK"].ToString());
					lblPrice.Text=objInfo["Price"].ToString();

					// int.Parse throws if Expire is null or not an integer; the value is the
					// validity period in days and is used again for the expiry check below.
					int expire=int.Parse(objInfo["Expire"].ToString());//显示有效期
					
					//获得系统设置，根据设置决定管理员联系信息是否显示
					DataRow objConfig=HouseSystem.Components.Config.GetWebConfigInfo();
					if (objConfig!=null)
					{
						// webtype 1 replaces the poster's contact details with the site's own
						// contacts from the Config row; any other value shows the poster's
						// details, HTML-encoded.
						if (Convert.ToInt32(objConfig["webtype"])==1)
						{//屏蔽
						    //获取系统表Config数据
						    lblLinkMan.Text=objConfig["weblinkman"].ToString();
						    lblEmail.Text=objConfig["webemail"].ToString();
						    lblTel1.Text=objConfig["webtel1"].ToString();
						    lblTel2.Text=objConfig["webtel2"].ToString();
						}
						else
						{//不屏蔽
						    lblLinkMan.Text=Server.HtmlEncode(objInfo["LinkMan"].ToString());
						    lblEmail.Text=Server.HtmlEncode(objInfo["Email"].ToString());
						    lblTel1.Text=Server.HtmlEncode(objInfo["Tel1"].ToString());
						    lblTel2.Text=Server.HtmlEncode(objInfo["Tel2"].ToString());
						}
					}
					else
					{
						// With no Config row the page stops here, so neither the expiry labels nor
						// the view count are set.
						lblMsg.Text="系统初始化失败！";
						return;
					}
					
					//判断当前信息是否失效，并将状态标记出来
					DateTime Rentime=DateTime.Parse(objInfo["AddTime"].ToString());

					string srtbuf=objInfo["Expire"].ToString()+"天";

					// The listing expires Expire days after AddTime. For example, a listing added
					// ten days ago with Expire 7 ends three days ago, so a red "expired" tag is
					// appended after "7天".
					if (DateTime.Now> Rentime.AddDays(expire))
					{
						srtbuf=srtbuf+"<font color='red'>(已过期)</font>";
					}
					lblExpire.Text=srtbuf;
					lblAddTime.Text=Rentime.ToShortDateString();
					
					//更新人气
					Need.Hits(Int32.Parse(id));
				}//是否为有效数字
			}//判断回发
		}
		public string GetAreaName(int Area_ID)
		{
			//通过地区标识返回地区名称
			return Components.Area.GetAreaNameByID(Area_ID);
		}
		public string GetHouseType(int Ht_ID)
		{
			//通过供求类型标识返回供求类别名称
			return  Components.HouseType.GetHouseTypeByID(Ht_ID);
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches Page_Load before base.OnInit runs, so the handler is in
		/// place before the Load event fires.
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
