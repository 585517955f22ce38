/*
 * Calls RentSell and Need directly and checks their lists and details against rows the tests add
 * through Posts. Some tests change State or City_ID with raw SQL to reach cases the Add calls
 * never set. Ids turns any returned table into its ID column for the assertions.
 */
using System;
using System.Data;
using System.Linq;
using HouseSystem.Components;
using HouseSystem.Modal;
using HouseSystem.SQLDAL;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>Publishing calls of RentSell and Need, made as a posting or back-office page would.</summary>
	[Collection("site")]
	public class PublishingTests
	{
		[Fact]
		public void PublishReadEditAndDelete()
		{
			HouseInfo house = Posts.Info(2, Posts.Unique("发布"), 90);
			house.UserID = 7;
			house.Direction = "南";
			int houseId = Posts.House(house);
			// IsExist matches the address together with the posting IP, which Posts.Info fixes at
			// 127.0.0.1.
			Assert.True(RentSell.IsExist(house.Addr, "127.0.0.1"));
			Assert.False(RentSell.IsExist(house.Addr, "10.0.0.1"));
			Assert.Contains(houseId, Ids(RentSell.GetAllHouseList()));
			Assert.Contains(houseId, Ids(RentSell.GetHouseListByArea(2, 1)));
			Assert.Contains(houseId, Ids(RentSell.GetHouseListByUserID(7)));
			Assert.Equal("南", RentSell.GetHouseDetail(houseId, 7)["Direction"]);

			house.ID = houseId;
			house.Price = 95;
			// Update succeeds here because UserID is still 7, the owner.
			Assert.Equal(1, RentSell.Update(house));
			house.UserID = 8;
			house.Price = 99;
			// UpdateAdmin succeeds even with UserID 8, and its price of 99 is what the detail then
			// reads.
			Assert.Equal(1, RentSell.UpdateAdmin(house));
			Assert.Equal(99, RentSell.GetHouseDetail(houseId)["Price"]);
			Assert.Equal(1, RentSell.Del(houseId));
			// After Del the detail lookup returns null rather than an empty row.
			Assert.Null(RentSell.GetHouseDetail(houseId));

			HouseInfo need = Posts.Info(2, Posts.Unique("求"), 50);
			need.UserID = 7;
			need.IsAgency = 2;
			int needId = Posts.Need(need);
			Assert.True(Need.IsExist(need.Addr, "127.0.0.1"));
			Assert.Contains(needId, Ids(Need.GetAllNeedList()));
			Assert.Contains(needId, Ids(Need.GetNeedListByTypeArea(2, 1)));
			// With IsAgency set to 2, a third argument of 2 keeps this need and 1 leaves it out.
			Assert.Contains(needId, Ids(Need.GetNeedListByTypeArea(2, 1, 2)));
			Assert.DoesNotContain(needId, Ids(Need.GetNeedListByTypeArea(2, 1, 1)));
			Assert.Contains(needId, Ids(Need.GetNeedListByUserID(7)));
			need.ID = needId;
			// The apostrophe in the new address must be stored and read back unchanged.
			need.Addr = need.Addr + "'号";
			Assert.Equal(1, Need.Update(need));
			Assert.Equal(need.Addr, Need.GetNeedDetail(needId, 7)["Addr"]);
			Assert.Equal(1, Need.Del(needId));
			Assert.Null(Need.GetNeedDetail(needId));
		}

		[Fact]
		public void AnotherMembersIdLeavesThePostAlone()
		{
			HouseInfo house = Posts.Info(1, Posts.Unique("别人的"), 100);
			house.UserID = 7;
			house.ID = Posts.House(house);
			int needId = Posts.Need(house);

			// Acting as user 8 on user 7's posts: every update and delete touches 0 rows and each
			// detail looks up null for user 8.
			house.UserID = 8;
			house.Price = 1;
			Assert.Equal(0, RentSell.Update(house));
			Assert.Equal(0, RentSell.Del(house.ID, 8));
			Assert.Equal(0, Need.Del(needId, 8));
			Assert.Null(RentSell.GetHouseDetail(house.ID, 8));
			Assert.Null(Need.GetNeedDetail(needId, 8));
			Assert.Equal(100, RentSell.GetHouseDetail(house.ID)["Price"]);
			Assert.NotNull(Need.GetNeedDetail(needId));

			// The owner's own delete still works, which also cleans up.
			Assert.Equal(1, RentSell.Del(house.ID, 7));
			Assert.Equal(1, Need.Del(needId, 7));
		}

		[Fact]
		public void TopAndCityNarrowTheList()
		{
			int older = Posts.House(Posts.Info(1, Posts.Unique("城市"), 100));
			int newer = Posts.House(Posts.Info(1, Posts.Unique("城市"), 100));
			// Only the older post is moved to City_ID 5, so the two calls below separate the
			// posts.
			SQLHelper.ExecuteNonQuery("UPDATE RentSell SET City_ID=5 WHERE ID=" + older);

			// (1, 1, 0) yields exactly the newer post, and (1, 5, 5) exactly the older one, the
			// only post with City_ID 5.
			Assert.Equal(new[] { newer }, Ids(RentSell.GetHouseList(1, 1, 0)));
			Assert.Equal(new[] { older }, Ids(RentSell.GetHouseList(1, 5, 5)));
		}

		[Fact]
		public void OnlyShownPostsAreListed()
		{
			HouseInfo info = Posts.Info(1, Posts.Unique("隐藏"), 100);
			info.UserID = 9;
			int houseId = Posts.House(info);
			int needId = Posts.Need(info);
			// State 0 is set straight in the tables, something the Add calls shown never do.
			SQLHelper.ExecuteNonQuery("UPDATE RentSell SET State=0 WHERE ID=" + houseId);
			SQLHelper.ExecuteNonQuery("UPDATE Need SET State=0 WHERE ID=" + needId);

			Assert.DoesNotContain(houseId, Ids(RentSell.GetAllHouseList()));
			Assert.DoesNotContain(houseId, Ids(RentSell.GetHouseList(1)));
			Assert.DoesNotContain(houseId, Ids(RentSell.GetHouseList(1, 5, 0)));
			Assert.DoesNotContain(houseId, Ids(RentSell.GetHouseListByArea(1, 1)));
			Assert.DoesNotContain(houseId, Ids(RentSell.GetHouseListByUserID(9)));
			Assert.DoesNotContain(needId, Ids(Need.GetAllNeedList()));
			Assert.DoesNotContain(needId, Ids(Need.GetNeedList(1)));
			Assert.DoesNotContain(needId, Ids(Need.GetNeedListByTypeArea(1, 1)));
			Assert.DoesNotContain(needId, Ids(Need.GetNeedListByTypeArea(1, 1, 1)));
			Assert.DoesNotContain(needId, Ids(Need.GetNeedListByUserID(9)));
			// A hidden post drops out of every list but can still be read by its ID.
			Assert.NotNull(RentSell.GetHouseDetail(houseId));
		}

		private static int[] Ids(DataTable table)
		{
			// The cast to int throws if the ID column comes back as any other type.
			return table.Rows.Cast<DataRow>().Select(row => (int)row["ID"]).ToArray();
		}
	}
}
