/*
 * Helpers that put posts in the database directly and hand back their IDs, plus fresh names for
 * each test.
 */
using System;
using HouseSystem.Components;
using HouseSystem.Modal;

namespace HouseSystem.Tests
{
	/// <summary>Puts posts in through RentSell.Add / Need.Add, as the site's own code does.</summary>
	public static class Posts
	{
		public static HouseInfo Info(byte type, string addr, int price)
		{
			HouseInfo info = new HouseInfo();
			info.Type = type;
			info.UserID = 1;
			info.AreaID = 1;
			info.HtID = 1;
			info.IsAgency = 1;
			info.Addr = addr;
			info.Square = 80;
			info.Price = price;
			info.FYHX = "两室一厅";
			info.ZXQK = "";
			info.Other = "";
			info.LinkMan = "张三";
			info.Tel1 = "123";
			info.Tel2 = "";
			info.Email = "a@b.cn";
			info.IpAddr = "127.0.0.1";
			return info;
		}

		public static int House(HouseInfo info)
		{
			Xunit.Assert.Equal(1, RentSell.Add(info));
			// The first row of the type's list is taken as the new post, so this depends on that
			// list putting the latest post first.
			return Convert.ToInt32(RentSell.GetHouseList(info.Type, 1).Rows[0]["ID"]);
		}

		public static int Need(HouseInfo info)
		{
			Xunit.Assert.Equal(1, Components.Need.Add(info));
			return Convert.ToInt32(Components.Need.GetNeedList(info.Type, 1).Rows[0]["ID"]);
		}

		public static string Unique(string prefix)
		{
			// Eight hex digits of a new GUID, e.g. prefix "u" gives something like "u3f2a9c1b".
			return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
		}
	}
}
