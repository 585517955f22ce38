/*
 * Adds one post of each kind, rent and sale through Posts.House and wanted-to-rent and
 * wanted-to-buy through Posts.Need. It then checks that Index.aspx links each one with its price
 * and shows the site name in the footer.
 */
using Xunit;

namespace HouseSystem.Tests
{
	[Collection("site")]
	public class HomeTests
	{
		[Fact]
		public void HomeShowsNewestPostsOfEachKindWithPriceAndLink()
		{
			string rent = Posts.Unique("出租"), sale = Posts.Unique("出售"), wantRent = Posts.Unique("求租"), wantBuy = Posts.Unique("求购");
			int rentId = Posts.House(Posts.Info(1, rent, 1500));
			int saleId = Posts.House(Posts.Info(2, sale, 80));
			// A price of 0 must show as 面议 instead of an amount.
			int wantRentId = Posts.Need(Posts.Info(1, wantRent, 0));
			int wantBuyId = Posts.Need(Posts.Info(2, wantBuy, 120));

			string html = new Browser().Get("Index.aspx");

			Assert.Contains("<a href='House" + rentId + ".aspx'>" + rent + "</a> 1500元", html);
			Assert.Contains("<a href='House" + saleId + ".aspx'>" + sale + "</a> 80万元", html);
			Assert.Contains("<a href='Need" + wantRentId + ".aspx'>" + wantRent + "</a> 面议", html);
			Assert.Contains("<a href='Need" + wantBuyId + ".aspx'>" + wantBuy + "</a> 120万元", html);
			Assert.Contains("房屋租售网</a> 版权所有", html);
		}
	}
}
