/*
 * Drives the public list, search and detail pages over HTTP with Browser, after writing posts
 * straight into the database through Posts. Each test finds its own posts by addresses made with
 * Posts.Unique. The "site" collection keeps these tests from running in parallel with the other
 * classes in it. The one test that changes Config.webtype restores it in a finally block.
 */
using System;
using HouseSystem.Components;
using HouseSystem.Modal;
using HouseSystem.SQLDAL;
using Xunit;

namespace HouseSystem.Tests
{
	[Collection("site")]
	public class BrowseTests
	{
		[Theory]
		[InlineData("HouseList", "House", 2)]
		[InlineData("NeedList", "Need", 1)]
		public void ListByTypeShowsRowsAreasAndPaging(string page, string detail, byte type)
		{
			// The address holds tags, so the list must show it encoded. shown is that encoded
			// form.
			string addr = Posts.Unique("<i>列表</i>");
			string shown = addr.Replace("<", "&lt;").Replace(">", "&gt;");
			for (int i = 0; i < 3; i++)
			{
				Add(detail, Posts.Info(type, addr + i, 1500));
			}
			Browser browser = new Browser();
			string html = browser.Get(page + ".aspx?type=" + type);

			Assert.Contains(">" + shown + "2</a></td>", html);
			Assert.Contains("<td>城东</td>", html);
			Assert.Contains("<td>住宅</td>", html);
			// Type 1 prices are in 元 and type 2 prices in 万元, so 1500 shows as 1500元 or 1500万元.
			Assert.Contains(type == 1 ? "<td>1500元</td>" : "<td>1500万元</td>", html);
			// The page count depends on every post in the database, so it is matched with a
			// pattern.
			Assert.Matches("页次：1/\\d+", html);
			// The area list must start DataList1 with the four areas in the order 城东, 城西, 城南, 城北.
			Assert.Matches("_DataList1\"[^>]*>\\s*<tr>\\s*<td>城东</td><td>城西</td><td>城南</td><td>城北</td>", html);
			// Paging links keep the type in the query string. &amp; is the & as written inside the
			// href.
			Assert.Contains("href=\"/" + page + ".aspx?Page=2&amp;type=" + type + "\">下一页", html);

			html = browser.Get(page + ".aspx?Page=2&type=" + type);
			Assert.Contains(">" + shown + "0</a></td>", html);
			Assert.Contains("href=\"/" + page + ".aspx?Page=1&amp;type=" + type + "\">首页", html);
			// Page=0 falls back to page 1.
			Assert.Matches("页次：1/\\d+", browser.Get(page + ".aspx?Page=0&type=" + type));
		}

		[Theory]
		[InlineData("Index.aspx", "Search_Index1", "radType", "Result1", "House")]
		[InlineData("Index.aspx", "Search_Index2", "radType2", "Result2", "Need")]
		[InlineData("HouseList.aspx?type=1", "Search1", "radType", "Result1", "House")]
		[InlineData("NeedList.aspx?type=1", "Search2", "radType2", "Result2", "Need")]
		public void SearchGoesToItsResultPage(string page, string control, string radio, string result, string detail)
		{
			string addr = Posts.Unique("搜索");
			HouseInfo info = Posts.Info(2, addr, 90);
			// Area 3 and house type 4 match the values the search below selects, so a type-2
			// search for them must list this post.
			info.AreaID = 3;
			info.HtID = 4;
			int id = Add(detail, info);

			Browser browser = new Browser();
			string html = Search.Run(browser, page, control, radio, 2, null, "dropArea", "3", "dropHouseType", "4");

			Assert.EndsWith("/" + result + ".aspx?type=2", browser.Location.ToString());
			Assert.Contains("<a href='" + detail + id + ".aspx'>" + addr + "</a>", html);
		}

		[Theory]
		[InlineData("House")]
		[InlineData("Need")]
		public void DetailPageShowsThePostAndCountsTheHit(string detail)
		{
			// The tags in the address and in Tel2 check that the detail page HTML-encodes them.
			// Direction and JTQK are checked only on the House page.
			HouseInfo info = Posts.Info(1, Posts.Unique("<b>详细</b>"), 800);
			info.Tel2 = "<i>2</i>";
			info.Direction = "朝南";
			info.JTQK = "地铁";
			int id = Add(detail, info);

			string html = new Browser().Get(detail + id + ".aspx");

			Assert.Contains("<span id=\"lblAddr\">" + info.Addr.Replace("<", "&lt;").Replace(">", "&gt;") + "</span>", html);
			Assert.Contains("<span id=\"lblTel2\">&lt;i&gt;2&lt;/i&gt;</span>", html);
			Assert.Contains("<span id=\"lblType\">" + (detail == "House" ? "出租" : "求租") + "</span>", html);
			Assert.Contains("<span id=\"lblLinkMan\">张三</span>", html);
			Assert.Contains("<span id=\"lblExpire\">7天</span>", html);
			if (detail == "House")
			{
				Assert.Contains("<span id=\"lblDirection\">朝南</span>", html);
				Assert.Contains("<span id=\"lblJTQK\">地铁</span>", html);
			}
			// One view must leave Hits at 1.
			Assert.Equal(1, Convert.ToInt32(Detail(detail, id)["Hits"]));
		}

		[Theory]
		[InlineData("House", "DetailFy")]
		[InlineData("Need", "DetailXq")]
		public void DetailPageMessages(string detail, string page)
		{
			int id = Add(detail, Posts.Info(1, Posts.Unique("删除"), 800));
			// Now()-30 moves AddTime 30 days back, past the 7-day Expire, so the page must show
			// (已过期).
			SQLHelper.ExecuteNonQuery("UPDATE " + (detail == "House" ? "RentSell" : "Need") + " SET AddTime=Now()-30 WHERE ID=" + id);
			Browser browser = new Browser();
			Assert.Contains("(已过期)", browser.Get(detail + id + ".aspx"));

			// A non-numeric ID gets the wrong-link message. After deletion, the same URL gets the
			// deleted-record message.
			Assert.Contains("错误，请尝试从正确的链接进入系统！", browser.Get(page + ".aspx?ID=abc"));
			if (detail == "House") RentSell.Del(id); else Need.Del(id);
			Assert.Contains("错误，当前记录已经被删除！", browser.Get(detail + id + ".aspx"));
		}

		[Fact]
		public void WebType1ShowsTheSitesContactOnBothDetailPages()
		{
			int house = Posts.House(Posts.Info(1, Posts.Unique("联系"), 800));
			int need = Posts.Need(Posts.Info(1, Posts.Unique("联系"), 800));
			// The Config row is shared by every test, so the finally block sets webtype back to 0.
			SQLHelper.ExecuteNonQuery("UPDATE Config SET webtype=1 WHERE ID=0");
			try
			{
				Browser browser = new Browser();
				foreach (string page in new[] { "House" + house, "Need" + need })
				{
					string html = browser.Get(page + ".aspx");
					Assert.Contains("<span id=\"lblLinkMan\">管理员</span>", html);
					Assert.Contains("<span id=\"lblEmail\">admin@site.example</span>", html);
				}
			}
			finally
			{
				SQLHelper.ExecuteNonQuery("UPDATE Config SET webtype=0 WHERE ID=0");
			}
		}

		[Fact]
		public void FooterKeepsTheSiteNameAfterAPostback()
		{
			Browser browser = new Browser();
			browser.Get("Index.aspx");
			// A failed login posted back to Index.aspx checks that the footer keeps the site name
			// on a postback. imgLogin.x and imgLogin.y are how an image button reports its click.
			string html = browser.Post(new System.Collections.Generic.Dictionary<string, string> { { "txtUserName", "nobody" }, { "txtPassword", "x" }, { "imgLogin.x", "1" }, { "imgLogin.y", "1" } });
			Assert.Contains("alert('登录失败，请重试！')", html);
			Assert.Contains("房屋租售网</a> 版权所有", html);
		}

		private static int Add(string detail, HouseInfo info)
		{
			return detail == "House" ? Posts.House(info) : Posts.Need(info);
		}

		private static System.Data.DataRow Detail(string detail, int id)
		{
			return detail == "House" ? RentSell.GetHouseDetail(id) : Need.GetNeedDetail(id);
		}
	}
}
