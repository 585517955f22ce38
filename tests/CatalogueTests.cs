/*
 * Takes Area and HouseType through add, lookup, duplicate check, rename and delete, cross-checked
 * against the BindUI lists. It also checks the rules for empty and duplicate names. Row returns
 * the single row whose column equals the value and fails if there are none or several.
 */
using System;
using System.Data;
using System.Linq;
using HouseSystem.Components;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>Areas and house types, as a back-office page keeps them.</summary>
	[Collection("site")]
	public class CatalogueTests
	{
		[Fact]
		public void AreasAddRenameAndDelete()
		{
			string name = Posts.Unique("区'");
			Assert.Equal(1, Area.AddArea(name, 9));
			int id = (int)Row(Area.GetAllAreaList(), "Area_Name", name)["Area_ID"];
			Assert.Equal(name, Row(BindUI.GetAreaList(), "Area_ID", id)["Area_Name"]);
			Assert.Equal(name, Area.GetAreaNameByID(id));
			Assert.True(Area.IsExistArea(name));
			// Passing an id excludes that row, so a name is not a duplicate of itself, while 城东
			// still counts as taken.
			Assert.False(Area.IsExistArea(name, id));
			Assert.True(Area.IsExistArea("城东", id));

			Assert.Equal(1, Area.UpdateArea(name + "新", 9, id));
			Assert.Equal(name + "新", Area.GetAreaNameByID(id));
			Assert.Equal(1, Area.DeleteArea(id));
			// A deleted id gives an empty string, not null.
			Assert.Equal("", Area.GetAreaNameByID(id));
		}

		[Fact]
		public void HouseTypesAddRenameAndDelete()
		{
			string name = Posts.Unique("型");
			Assert.Equal(1, HouseType.AddHouseType(name, 9));
			int id = (int)Row(HouseType.GetAllHouseTypeList(), "Ht_Name", name)["Ht_ID"];
			Assert.Equal(name, Row(BindUI.GetHouseTypeList(), "Ht_ID", id)["Ht_Name"]);
			Assert.True(HouseType.IsExistHouseType(name));
			Assert.False(HouseType.IsExistHouseType(name, id));
			Assert.True(HouseType.IsExistHouseType("住宅", id));

			Assert.Equal(1, HouseType.UpdateHouseType(name + "新", 9, id));
			Assert.Equal(name + "新", HouseType.GetHouseTypeByID(id));
			Assert.Equal(1, HouseType.DeleteHouseType(id));
			Assert.Equal("", HouseType.GetHouseTypeByID(id));
		}

		[Fact]
		public void EmptyNamesThrowAndDuplicatesAreRefused()
		{
			// A blank or empty name throws a plain Exception. An existing name returns -1 and adds
			// nothing, so each list keeps its four rows.
			Assert.Throws<Exception>(() => Area.AddArea(" ", 1));
			Assert.Throws<Exception>(() => HouseType.AddHouseType("", 1));
			Assert.Equal(-1, Area.AddArea("城东", 1));
			Assert.Equal(-1, HouseType.AddHouseType("住宅", 1));
			Assert.Equal(4, Area.GetAllAreaList().Rows.Count);
			Assert.Equal(4, HouseType.GetAllHouseTypeList().Rows.Count);
		}

		private static DataRow Row(DataTable table, string column, object value)
		{
			return table.Rows.Cast<DataRow>().Single(row => row[column].Equals(value));
		}
	}
}
