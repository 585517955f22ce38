/*
 * Searches through the Search1 and Search2 controls and checks which post links the result page
 * holds. Each case adds its own two posts under a fresh keyword, so the keyword keeps other tests'
 * posts out of the results.
 */
using HouseSystem.Modal;
using HouseSystem.SQLDAL;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>
	/// Search1 / Search2: two posts under one keyword, A (城东, 中介, 住宅, 40平米, 500, new) and
	/// B (城西, 个人, 公寓, 150平米, 5000, ten days old); each filter keeps the one it should.
	/// </summary>
	[Collection("site")]
	public class SearchRuleTests
	{
		[Theory]
		[InlineData(true, true)]
		[InlineData(true, false, "dropArea", "1")]
		[InlineData(false, true, "dropAgency", "2")]
		[InlineData(false, true, "dropHouseType", "2")]
		[InlineData(true, false, "dropTime", "7")]
		[InlineData(true, false, "dropSquare", "0,50")]
		[InlineData(false, true, "dropSquare", "100,M")]
		[InlineData(true, false, "price", "0,1000")]
		[InlineData(false, true, "price", "3000,M")]
		public void EachFilterNarrowsTheResult(bool a, bool b, params string[] filter)
		{
			// Each case runs once on the house list and once on the need list.
			foreach (bool houses in new[] { true, false })
			{
				string keyword = Posts.Unique("规则");
				int idA = Add(houses, keyword + "A", 1, 1, 1, 40, 500);
				int idB = Add(houses, keyword + "B", 2, 2, 2, 150, 5000);
				// Needed for the dropTime case: with "7", only A, added just now, stays, because B
				// is dated ten days back.
				SQLHelper.ExecuteNonQuery("UPDATE " + (houses ? "RentSell" : "Need") + " SET AddTime=Now()-10 WHERE ID=" + idB);
				// "price" stands for the list that differs by page: dropPrice1 on the house
				// search, dropPrice11 on the need search.
				string[] lists = filter.Length > 0 && filter[0] == "price" ? new[] { houses ? "dropPrice1" : "dropPrice11", filter[1] } : filter;

				string html = houses
					? Search.Run(new Browser(), "HouseList.aspx?type=1", "Search1", "radType", 1, keyword, lists)
					: Search.Run(new Browser(), "NeedList.aspx?type=1", "Search2", "radType2", 1, keyword, lists);

				string link = houses ? "House" : "Need";
				// Posts show as quoted links such as 'House12.aspx'; for example dropSquare "0,50"
				// keeps A at 40 and drops B at 150.
				Assert.Equal(a, html.Contains("'" + link + idA + ".aspx'"));
				Assert.Equal(b, html.Contains("'" + link + idB + ".aspx'"));
			}
		}

		[Fact]
		public void KeywordNarrowsTheResult()
		{
			string keyword = Posts.Unique("关键字");
			// The keyword sits inside the hit's address; the miss has an unrelated address.
			int hit = Posts.House(Posts.Info(1, keyword + "路", 100));
			int miss = Posts.House(Posts.Info(1, Posts.Unique("别处"), 100));

			string html = Search.Run(new Browser(), "HouseList.aspx?type=1", "Search1", "radType", 1, keyword);

			Assert.Contains("'House" + hit + ".aspx'", html);
			Assert.DoesNotContain("'House" + miss + ".aspx'", html);
		}

		/// <summary>
		/// Every post made here is type 1, the type the searches ask for.
		/// </summary>
		private static int Add(bool houses, string addr, int area, byte agency, int houseType, int square, int price)
		{
			HouseInfo info = Posts.Info(1, addr, price);
			info.AreaID = area;
			info.IsAgency = agency;
			info.HtID = houseType;
			info.Square = square;
			return houses ? Posts.House(info) : Posts.Need(info);
		}
	}
}
