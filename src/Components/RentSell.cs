/*
 * Holds the data access for rent and sale listings in the RentSell table. Each method builds one
 * SQL statement and runs it through SQLHelper. Public lists show only rows with State=1, newest ID
 * first. Overloads that take a user ID add an owner filter, and the admin variants leave it out.
 * Add and Update catch any exception and return -99.
 */
using System;
using System.Data;
using HouseSystem.SQLDAL;
using HouseSystem.Modal;

namespace HouseSystem.Components
{
	/// <summary>
	/// 出售信息
	/// </summary>
	public class RentSell
	{

		/// <summary>
		/// 删除一条租售信息
		/// </summary>
		public static int Del(int ID)
		{
			string strSql = "DELETE FROM RentSell WHERE ID=" + ID;
			return SQLHelper.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// 删除一条租售信息
		/// </summary>
		public static int Del(int ID,int UserId)
		{
			// The User_ID filter limits the delete to the caller's own listing; a wrong owner
			// deletes nothing and returns 0.
			string strSql = "DELETE FROM RentSell WHERE ID=" + ID + " AND User_ID = " + UserId + "";
			return SQLHelper.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// 查询所有信息
		/// </summary>
		public static DataTable GetAllHouseList()
		{
			//文章排序按ID从大到小
			string strSql = "SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}


		/// <summary>
		/// 取出租售信息的详细内容
		/// </summary>
		public static DataRow GetHouseDetail(int ID)
		{
			string strSql = "SELECT * FROM RentSell WHERE ID=" + ID;
			return SQLHelper.ExecuteDataRow(strSql);
		}
		
		/// <summary>
		/// 取出租售信息的详细内容
		/// </summary>
		public static DataRow GetHouseDetail(int ID,int UserId)
		{
			// Returns the row only when it belongs to UserId, so member pages cannot load another
			// member's listing.
			string strSql = "SELECT * FROM RentSell WHERE ID=" + ID + " AND User_ID = " + UserId + "";
			return SQLHelper.ExecuteDataRow(strSql);
		}

		/// <summary>
		/// 取出租售信息List
		/// </summary>

		public static DataTable GetHouseList(byte Type)
		{
			string strSql = "SELECT ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 AND Type = " + Type + " ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}

		/// <summary>
		/// 根据类别取出租售信息List
		/// </summary>

		public static DataTable GetHouseList(byte Type,byte Top)
		{
			// Top is a byte, so at most 255 rows come back; a Top of 0 gives an empty table.
			string strSql = "SELECT TOP "+ Top +" ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 AND Type = " + Type + " ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}

		/// <summary>
		/// 根据类别取出租售信息List
		/// </summary>

		public static DataTable GetHouseList(byte Type,byte Top,int City_ID)
		{
			string strSql = "SELECT TOP "+ Top +" ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 AND Type = " + Type + " AND City_ID = " + City_ID + " ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}

		/// <summary>
		/// 根据类别、区域取出租售信息List
		/// </summary>

		public static DataTable GetHouseListByArea(byte Type,byte areaId)
		{
			// areaId is a byte, so this overload can only filter on area IDs from 0 to 255.
			string strSql = "SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 AND Type = " + Type + " AND Area_ID = " + areaId + " ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}

        /// <summary>
		/// 根据会员ID取出租售信息List
		/// </summary>
		/// <param name="UserId">会员ID</param>
		/// <returns></returns>
		public static DataTable GetHouseListByUserID(int UserId)
		{
			string strSql = "SELECT ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime FROM RentSell WHERE State=1 AND User_ID = " + UserId + " ORDER BY ID DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}
		/// <summary>
		/// 租售详细信息增加点击
		/// </summary>
		public static int Hits(int ID)
		{
			// Increments the stored counter in a single statement, so no read of the old value is
			// needed.
			string strSql = "UPDATE RentSell SET Hits = Hits + 1 WHERE ID=" + ID;
			return SQLHelper.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// 添加一条租售信息
		/// </summary>
		public static int Add(HouseInfo entity)
		{
			// Text fields are wrapped in single quotes and numbers are inserted as they are.
			// User_ID and IpAddr are written only here, because Update never changes them.
			string strSql = "INSERT INTO RentSell(Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price ,Direction ,floor1 ,floor2 ,FYHX ,ZXQK ,JCSS ,PTSS ,JTQK ,Other ,LinkMan ,Tel1 ,Tel2 ,Email ,Expire ,IpAddr) VALUES (" + entity.Type + " ," + entity.UserID + "," + entity.AreaID + " ," + entity.HtID + " ," + entity.IsAgency + " ,'" + entity.Addr + "' ," + entity.Square + " ," + entity.Price + " ,'" + entity.Direction + "' ," + entity.Floor1 + " ," + entity.Floor2 + " ,'" + entity.FYHX + "' ,'" + entity.ZXQK + "' ,'" + entity.JCSS + "' ,'" + entity.PTSS + "' ,'" + entity.JTQK + "' ,'" + entity.Other + "' ,'" + entity.LinkMan + "' ,'" + entity.Tel1 + "' ,'" + entity.Tel2 + "' ,'" + entity.Email + "' ," + entity.Expire + ",'" + entity.IpAddr + "')";
			try
			{
				int i = SQLHelper.ExecuteNonQuery(strSql);
				return i;
			}
			catch (Exception)
			{
				// -99 marks a failed insert, so callers can tell it apart from a row count of 0 or
				// 1.
				return -99;
			}
		}

		/// <summary>
		/// 判断同一地址、同一IP的信息是否存在
		/// </summary>
		/// <param name="addr">地址</param>
		/// <param name="ipAddr">IP地址</param>
		/// <returns></returns>
		public static bool IsExist(string addr,string ipAddr)
		{
			// A row counts as a duplicate only when both the address and the poster's IP match.
			string strSql = "SELECT ipAddr FROM RentSell WHERE Addr = '" +addr + "' AND IpAddr = '" + ipAddr + "'";
			try
			{
				object i = SQLHelper.ExecuteScalar(strSql);
				if(i != null)
				{
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				// A database error also gives false, so a failed check lets the post go ahead as
				// if it were new.
				return false;
			}
		}


		/// <summary>
		/// 更改租售信息
		/// </summary>
		public static int Update(HouseInfo entity)
		{
			// The WHERE clause needs both ID and User_ID, so a member can change only their own
			// listing; otherwise 0 rows are affected.
			string strSql = "UPDATE RentSell SET Type=" + entity.Type + " ,Area_ID=" + entity.AreaID + " ,Ht_ID=" + entity.HtID + " ,IsAgency=" + entity.IsAgency + " ,Addr='" + entity.Addr + "' ,Square=" + entity.Square + " ,Price=" + entity.Price + " ,Direction='" + entity.Direction + "' ,floor1=" + entity.Floor1 + " ,floor2=" + entity.Floor2 + " ,FYHX='" + entity.FYHX + "' ,ZXQK='" + entity.ZXQK + "' ,JCSS='" + entity.JCSS + "' ,PTSS='" + entity.PTSS + "' ,JTQK='" + entity.JTQK + "' ,Other='" + entity.Other + "' ,LinkMan='" + entity.LinkMan + "' ,Tel1='" + entity.Tel1 + "' ,Tel2='" + entity.Tel2 + "' ,Email='" + entity.Email + "' ,Expire=" + entity.Expire + "  WHERE ID = " + entity.ID + " AND User_ID=" + entity.UserID +"";
			try
			{
				int i = SQLHelper.ExecuteNonQuery(strSql);
				return i;
			}
			catch (Exception)
			{
				return -99;
			}
		}


		/// <summary>
		/// 管理员更改租售信息
		/// </summary>
		public static int UpdateAdmin(HouseInfo entity)
		{
			// Matches on ID alone, so it can edit any member's listing. Unlike Update, it has no
			// try block, so exceptions reach the caller.
			string strSql = "UPDATE RentSell SET Type=" + entity.Type + " ,Area_ID=" + entity.AreaID + " ,Ht_ID=" + entity.HtID + " ,IsAgency=" + entity.IsAgency + " ,Addr='" + entity.Addr + "' ,Square=" + entity.Square + " ,Price=" + entity.Price + " ,Direction='" + entity.Direction + "' ,floor1=" + entity.Floor1 + " ,floor2=" + entity.Floor2 + " ,FYHX='" + entity.FYHX + "' ,ZXQK='" + entity.ZXQK + "' ,JCSS='" + entity.JCSS + "' ,PTSS='" + entity.PTSS + "' ,JTQK='" + entity.JTQK + "' ,Other='" + entity.Other + "' ,LinkMan='" + entity.LinkMan + "' ,Tel1='" + entity.Tel1 + "' ,Tel2='" + entity.Tel2 + "' ,Email='" + entity.Email + "' ,Expire=" + entity.Expire + "  WHERE ID = " + entity.ID + "";
			return SQLHelper.ExecuteNonQuery(strSql);
		}
	}
}
