/*
 * Supplies the two lookup tables behind the search dropdowns: house types and areas, each as ID
 * and name columns sorted by their order column, returned by SQLHelper.ExecuteDataTable.
 */
using System.Data;

namespace HouseSystem.Components
{
	using HouseSystem.SQLDAL;

	/// <summary>
	/// BindUI 的摘要说明。
	/// </summary>
	public class BindUI
	{
		public BindUI()
		{
		}

		#region 数据绑定
		public static DataTable GetHouseTypeList()
		{
			string strSQL = "SELECT Ht_ID, Ht_Name FROM HouseType ORDER BY Ht_OrderID";
			DataTable dt = SQLHelper.ExecuteDataTable(strSQL);
			return dt;
		}

		public static DataTable GetAreaList()
		{
			string strSQL = "SELECT Area_ID, Area_Name FROM Area ORDER BY Area_OrderID";
			DataTable dt = SQLHelper.ExecuteDataTable(strSQL);
			return dt;
		}
		#endregion
	}
}
