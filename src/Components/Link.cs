/*
 * Reads every text link, ordered by linkidorder from highest to lowest, as a DataTable.
 */
using System.Data;
using System.Data.SqlClient;
using HouseSystem.SQLDAL;

namespace HouseSystem.Components
{
	/// <summary>
	/// 友情链接
	/// </summary>
	public class Link
	{
		/// <summary>
		/// 取所有文字连接
		/// </summary>
		/// <returns>文字链接</returns>
		public static DataTable GetAllTextLink()
		{
			string strSql ="SELECT * FROM TextLinks ORDER BY linkidorder DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}
	}
}
