/*
 * Stores and reads rent-wanted and buy-wanted notices in the Need table by building SQL text and
 * passing it to SQLHelper. Each public method is static and builds one statement. Numeric values
 * are appended as they are. Text values are quoted after Escape doubles their single quotes. The
 * statement then goes to SQLHelper's ExecuteNonQuery, ExecuteDataTable, ExecuteDataRow or
 * ExecuteScalar. All list queries keep only rows with State=1, newest ID first, while the detail
 * queries ignore State. Add and Update turn any exception into -99 and IsExist turns one into
 * false; every other method lets exceptions reach the caller.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using HouseSystem.Modal;
using HouseSystem.SQLDAL;

namespace HouseSystem.Components
{
    /// <summary>
    /// 做求租、求购的方法类
    /// </summary>
    public class Need
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始字符串</param>
        /// <returns>string</returns>
        private static string Escape(string value)
        {
            // A null value stays null, and concatenating null into a string adds nothing, so a
            // null field is written as the empty literal ''.
            if (value == null)
            {
                return null;
            }
            // Doubling quotes keeps the value inside its SQL literal: O'Neil becomes O''Neil,
            // which the database reads back as O'Neil.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 添加求租、求购信息
        /// </summary>
        /// <param name="entity">HouseInfo</param>
        /// <returns>1:成功；-99：其它</returns>
        public static int Add(HouseInfo entity)
        {
            // The 17 column names and the 17 values are paired by position, so adding or moving a
            // column means editing both lists in the same order. Text properties are wrapped in
            // quotes after Escape, and numeric ones are appended bare. State, AddTime and Hits are
            // not written here, so their values for a new row come from the table itself.
            string strSql = "INSERT INTO Need" +
                            "(Type ,User_ID,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price ,FYHX ,ZXQK ,Other ," +
                            "LinkMan ,Tel1 ,Tel2 ,Email ,Expire ,IpAddr) " +
                            "VALUES " +
                            "(" + entity.Type +
                            " ," + entity.UserID +
                            " ," + entity.AreaID +
                            " ," + entity.HtID +
                            " ," + entity.IsAgency +
                            " ,'" + Escape(entity.Addr) +
                            "' ," + entity.Square +
                            " ," + entity.Price +
                            " ,'" + Escape(entity.FYHX) + 
                            "' ,'" + Escape(entity.ZXQK) + 
                            "' ,'" + Escape(entity.Other) + 
                            "' ,'" + Escape(entity.LinkMan) +
                            "' ,'" + Escape(entity.Tel1) +
                            "' ,'" + Escape(entity.Tel2) +
                            "' ,'" + Escape(entity.Email) +
                            "' ," + entity.Expire +
                            " ,'" + Escape(entity.IpAddr) + "')";
            try
            {
                // The count from ExecuteNonQuery is returned unchanged; one inserted row gives the
                // documented 1.
                return SQLHelper.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {
                // Every exception, such as a lost connection or a rejected value, collapses into
                // -99 and its details are dropped.
                return -99;
            }
        }

        /// <summary>
        /// 根据Need_Id删除求租、求购信息
        /// </summary>
        /// <param name="ID">Need_ID</param>
        /// <returns>1:成功,-1:失败</returns>
        public static int Del(int ID)
        {
            // Removes the row by ID whatever its owner or State; exceptions from SQLHelper are not
            // caught here.
            string strSql = "DELETE FROM Need " +
                            "WHERE ID=" + ID;
            return SQLHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 根据Need_Id删除求租、求购信息
        /// </summary>
        /// <param name="ID">Need_ID</param>
        /// <param name="UserId">用户ID</param>
        /// <returns>1:成功,-1:失败</returns>
        public static int Del(int ID, int UserId)
        {
            // The extra User_ID condition means a row is removed only when the ID and the user
            // both match; a mismatched pair matches nothing and leaves the table as it was.
            string strSql = "DELETE FROM Need " +
                    "WHERE ID=" + ID + 
                    " AND User_ID = " + UserId + "";
            return SQLHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表
        /// </summary>
        /// <returns>DataTable</returns>
        public static DataTable GetAllNeedList()
        {
            // Unlike the other list queries, this one does not select User_ID, so code reading its
            // rows cannot use that column.
            string strSql = "SELECT " +
                    "ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 【用户中心】根据Need_Id得到求租、求购详细信息
        /// </summary>
        /// <param name="ID">Need_Id</param>
        /// <returns>DataRow</returns>
        public static DataRow GetNeedDetail(int ID)
        {
            // Neither State nor owner is checked, so hidden rows are returned too; the row is
            // whatever ExecuteDataRow yields for this query.
            string strSql = "SELECT * FROM Need " +
                            "WHERE ID=" + ID;
            return SQLHelper.ExecuteDataRow(strSql);
        }

        /// <summary>
        /// 根据Need_Id得到求租、求购详细信息
        /// </summary>
        /// <param name="ID">Need_Id</param>
        /// <param name="UserId">用户Id</param>
        /// <returns>DataRow</returns>
        public static DataRow GetNeedDetail(int ID, int UserId)
        {
            // The User_ID condition limits the detail to the caller's own notice, the same pairing
            // the two-argument Del uses.
            string strSql = "SELECT * FROM Need " +
                            "WHERE ID=" + ID +
                            " AND User_ID = " + UserId + "";
            return SQLHelper.ExecuteDataRow(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表
        /// </summary>
        /// <param name="Type">1：求租;2:求购</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNeedList(byte Type)
        {
            // Type is a byte appended as a number; for Type 2 the filter reads "AND Type = 2".
            string strSql = "SELECT " +
                    "ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "AND Type = " + Type + " " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表
        /// </summary>
        /// <param name="Type">1：求租;2:求购</param>
        /// <param name="Top">List前几个结果</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNeedList(byte Type, byte Top)
        {
            // Top is a byte, so at most 255 rows can be asked for; for Top 10 and Type 1 the text
            // starts "SELECT TOP 10 ID, ..." and ends "AND Type = 1 ORDER BY ID DESC", giving the
            // ten highest IDs.
            string strSql = "SELECT TOP "+ Top + " " +
                    "ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "AND Type = " + Type + " " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表，按类型，区域
        /// </summary>
        /// <param name="Type">1：求租;2:求购</param>
        /// <param name="areaId">区域ID</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNeedListByTypeArea(byte Type, byte areaId)
        {
            // The area is always filtered and 0 has no special meaning here, so areaId 0 matches
            // only rows stored with Area_ID 0; as a byte it covers area IDs 0 to 255.
            string strSql = "SELECT " +
                    "ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "AND Type = " + Type + " " +
                    "AND Area_ID = " + areaId + " " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表，按类型，区域
        /// </summary>
        /// <param name="Type">1：求租;2:求购</param>
        /// <param name="areaId">区域ID</param>
        /// <param name="infoType">信息来源</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNeedListByTypeArea(byte Type, byte areaId, byte infoType)
        {
            // infoType is compared with the IsAgency column, which adds a third exact-match
            // condition on top of type and area.
            string strSql = "SELECT " +
                    "ID, Type ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "AND Type = " + Type + " " +
                    "AND Area_ID = " + areaId + " " +
                    "AND IsAgency = " + infoType + " " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 得到求购、求租信息列表
        /// </summary>
        /// <param name="UserId">用户ID</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNeedListByUserID(int UserId)
        {
            // Returns only that user's rows with State=1, so the user's notices in other states
            // are not listed.
            string strSql = "SELECT " +
                    "ID, Type ,User_ID ,Area_ID ,Ht_ID ,IsAgency ,Addr ,Square ,Price , FYHX ,AddTime " +
                    "FROM Need " +
                    "WHERE State=1 " +
                    "AND User_ID = " + UserId + " " +
                    "ORDER BY ID DESC";
            return SQLHelper.ExecuteDataTable(strSql);
        }

        /// <summary>
        /// 增加点击量
        /// </summary>
        /// <param name="ID">NeedId</param>
        /// <returns>1:成功,-1:失败</returns>
        public static int Hits(int ID)
        {
            // The increment happens inside the database in one statement, so two hits at once both
            // count without a read-then-write here.
            string strSql = "UPDATE Need " +
                    "SET Hits = Hits + 1 " +
                    "WHERE ID=" + ID;
            return SQLHelper.ExecuteNonQuery(strSql);
        }

        /// <summary>
        /// 检查是否已经发布过此地址的求购、求租信息
        /// </summary>
        /// <param name="addr">地址</param>
        /// <param name="ipAddr">IP地址</param>
        /// <returns></returns>
        public static bool IsExist(string addr, string ipAddr)
        {
            // A notice counts as a duplicate when an earlier row has the same address text and the
            // same IP, whatever its type or State.
            string strSql = "SELECT ipAddr " +
                "FROM Need " +
                "WHERE Addr = '" + Escape(addr) + "' " +
                "AND IpAddr = '" + Escape(ipAddr) + "'";
            try
            {
                // ExecuteScalar gives the first column of the first matching row; any row at all
                // makes the result non-null.
                object obj = SQLHelper.ExecuteScalar(strSql);
                if (obj != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // A failed query reads as "not found", so callers proceed as if no duplicate
                // exists.
                return false;
            }
        }

        /// <summary>
        /// 更新求租、求购信息
        /// </summary>
        /// <param name="entity">HouseInfo</param>
        /// <returns>1:成功；-99：其它</returns>
        public static int Update(HouseInfo entity)
        {
            // The row is chosen by entity.ID alone. User_ID, IpAddr, State, AddTime and Hits are
            // not set, so they keep their stored values. The text fields are escaped the same way
            // as in Add.
            string strSql = "UPDATE Need " + 
                            "SET Type=" + entity.Type +
                            " ,Area_ID=" + entity.AreaID +
                            " ,Ht_ID=" + entity.HtID +
                            " ,IsAgency=" + entity.IsAgency +
                            " ,Addr='" + Escape(entity.Addr) +
                            "' ,Square=" + entity.Square +
                            " ,Price=" + entity.Price +
                            " ,FYHX='" + Escape(entity.FYHX) + 
                            "' ,ZXQK='" + Escape(entity.ZXQK) + 
                            "' ,Other='" + Escape(entity.Other) + 
                            "' ,LinkMan='" + Escape(entity.LinkMan) +
                            "' ,Tel1='" + Escape(entity.Tel1) +
                            "' ,Tel2='" + Escape(entity.Tel2) +
                            "' ,Email='" + Escape(entity.Email) +
                            "' ,Expire=" + entity.Expire +
                            "  WHERE (ID = " + entity.ID + ")";
            try
            {
                // As in Add, the affected-row count is passed straight back.
                return SQLHelper.ExecuteNonQuery(strSql);
            }
            catch (Exception e)
            {
                // Any exception becomes -99, matching Add's error code.
                return -99;
            }
        }
    }
}
