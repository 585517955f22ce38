/*
 * Static data-access helpers for the HouseType table, matching the Area helpers method for method.
 * Each builds SQL text for SQLHelper and returns a row count, a table, a name or a flag.
 * AddHouseType rejects a blank name with an exception and returns -1 when IsExistHouseType finds
 * the name already present; otherwise it returns the insert's row count. The two-argument
 * IsExistHouseType is the duplicate check to use before UpdateHouseType, because it leaves out the
 * row being renamed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using HouseSystem.SQLDAL;

namespace HouseSystem.Components{
	public class HouseType
	{
		public static int AddHouseType( string Ht_Name, int Ht_OrderID )
		{
			// The name is trimmed only for this test. A null name fails inside Trim with
			// NullReferenceException before the explicit exception can be thrown.
			if( Ht_Name.Trim() == string.Empty )
			{
				throw new Exception( "Ht_Name参数不能为空！" );
			}
			if( IsExistHouseType( Ht_Name ) )
			{
				return -1;
			}
			string commandText = "INSERT INTO [HouseType] ([Ht_Name],[Ht_OrderID]) VALUES (@Ht_Name," + Ht_OrderID + ")";
			return SQLHelper.ExecuteNonQuery(commandText, new SqlParameter("@Ht_Name", Tools.CheckStrInput( Ht_Name )));
		}
		
		public static int DeleteHouseType( int Ht_ID )
		{
			string commandText = "";
			// The DELETE statement's form depends on the configured database type; Access takes
			// DELETE *.
			if (Config.GetDbType == DbType.Access)
			{
				commandText = "DELETE * FROM [HouseType] WHERE Ht_ID=" + Ht_ID;
			}
			else
			{
				commandText = "DELETE FROM [HouseType] WHERE Ht_ID=" + Ht_ID;
			}
			return SQLHelper.ExecuteNonQuery(commandText);
		}

		public static DataTable GetAllHouseTypeList()
		{	
			string commandText = "SELECT Ht_ID, Ht_Name, Ht_OrderID FROM HouseType ORDER BY Ht_OrderID;";

			string connectStr  = Config.GetConnectionString();

			DataSet ds = SQLHelper.ExecuteDataset(connectStr,CommandType.Text, commandText);

			// The caller receives null rather than an empty table when no result set came back.
			if(ds.Tables.Count>0) return ds.Tables[0];
			return null;
		}

		public static string GetHouseTypeByID( int Ht_ID )
		{
			string commandText	= "SELECT Ht_Name FROM HouseType WHERE Ht_ID=" + Ht_ID + "";

			// Null from the scalar means no matching ID and maps to an empty string. That empty
			// result is indistinguishable from a type stored with an empty or null name.
			object obj = SQLHelper.ExecuteScalar(commandText);
			if( obj!=null )
			{
				return obj.ToString();
			}
			return "";
		}

		public static bool IsExistHouseType( string Ht_Name )
		{
			string connectStr  = Config.GetConnectionString();

			string commandText = "SELECT COUNT(*) AS T FROM HouseType WHERE Ht_Name= @Ht_Name;";

			SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@Ht_Name", Ht_Name == null ? string.Empty : Ht_Name) };

			// The cast expects COUNT(*) to arrive as a boxed int; a wider integer type would fail
			// the unboxing.
			int i = (int)SQLHelper.ExecuteScalar(connectStr,CommandType.Text,commandText,parms);

			if(i>0)
			{
				return true;
			}
			return false;
		}

		public static bool IsExistHouseType( string Ht_Name, int Ht_ID )
		{
			string connectStr  = Config.GetConnectionString();

			// For row 3, the query counts rows named the same whose ID is not 3, so saving an
			// unchanged name yields false.
			string commandText = "SELECT COUNT(*) AS T FROM HouseType WHERE Ht_ID <> "+Ht_ID+" AND Ht_Name= @Ht_Name;";

			SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@Ht_Name", Ht_Name == null ? string.Empty : Ht_Name) };

			int i = (int)SQLHelper.ExecuteScalar(connectStr,CommandType.Text,commandText,parms);

			if(i>0)
			{
				return true;
			}
			return false;
		}

		public static int UpdateHouseType( string Ht_Name, int Ht_OrderID, int Ht_ID )
		{
			// The order value is written as a number, and the row count is returned; 0 means the
			// ID matched nothing.
			string commandText = "UPDATE [HouseType] SET [Ht_Name] = @Ht_Name,[Ht_OrderID] = " + Ht_OrderID + " WHERE Ht_ID=" + Ht_ID;
			return SQLHelper.ExecuteNonQuery(commandText, new SqlParameter("@Ht_Name", Tools.CheckStrInput( Ht_Name )));
		}
	}
}
