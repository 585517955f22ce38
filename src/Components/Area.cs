/*
 * Static data-access helpers for the Area table. Each method builds SQL text and passes it to
 * SQLHelper, then returns a row count, a DataTable, a name or a yes/no answer. AddArea calls the
 * one-argument IsExistArea first and returns -1 for a duplicate name instead of inserting.
 * UpdateArea does no duplicate check of its own; the two-argument IsExistArea is the variant that
 * leaves out the row being edited.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using HouseSystem.SQLDAL;

namespace HouseSystem.Components
{
	public class Area
	{
		public static int AddArea( string Area_Name, int Area_OrderID )
		{
			// A null name throws NullReferenceException from Trim, and a name of only spaces
			// throws the explicit exception, so neither reaches the database.
			if( Area_Name.Trim() == string.Empty )
			{
				throw new Exception( "名称读取发生错误！" );
			}
			if( IsExistArea( Area_Name ) )
			{
				// -1 cannot be a row count, so callers can tell a duplicate apart from a completed
				// insert, which returns 1.
				return -1;
			}
			string commandText = "INSERT INTO [Area] ([Area_Name],[Area_OrderID]) VALUES (@Area_Name," + Area_OrderID + ")";
			return SQLHelper.ExecuteNonQuery(commandText, new SqlParameter("@Area_Name", Tools.CheckStrInput( Area_Name )));
		}
		
		public static int DeleteArea( int Area_ID )
		{
			string commandText = "";
			// Access needs the DELETE * form, and every other database type gets plain DELETE;
			// both remove only the row with this ID.
			if (Config.GetDbType == DbType.Access)
			{
				commandText = "DELETE * FROM [Area] WHERE Area_ID=" + Area_ID;
			}
			else
			{
				commandText = "DELETE FROM [Area] WHERE Area_ID=" + Area_ID;
			}
			return SQLHelper.ExecuteNonQuery(commandText);
		}

		public static DataTable GetAllAreaList()
		{	
			string commandText = "SELECT Area_ID, Area_Name, Area_OrderID FROM Area ORDER BY Area_OrderID;";

			string connectStr  = Config.GetConnectionString();

			DataSet ds = SQLHelper.ExecuteDataset(connectStr,CommandType.Text, commandText);

			// Returns null, not an empty table, when the dataset holds no result set.
			if(ds.Tables.Count>0) return ds.Tables[0];
			return null;
		}

		public static string GetAreaNameByID( int Area_ID )
		{
			string commandText	= "SELECT Area_Name FROM Area WHERE Area_ID=" + Area_ID + "";

			object obj = SQLHelper.ExecuteScalar(commandText);
			// A null scalar, meaning no row has this ID, gives an empty string, and so does a
			// database null name through ToString.
			if( obj!=null )
			{
				return obj.ToString();
			}
			return "";
		}

		public static bool IsExistArea( string Area_Name )
		{
			string connectStr  = Config.GetConnectionString();

			string commandText = "SELECT COUNT(*) AS T FROM Area WHERE Area_Name= @Area_Name;";

			SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@Area_Name", Area_Name == null ? string.Empty : Area_Name) };

			// The unboxing cast works only if the scalar comes back as a boxed int; any other
			// numeric type throws InvalidCastException.
			int i = (int)SQLHelper.ExecuteScalar(connectStr,CommandType.Text,commandText,parms);

			if(i>0)
			{
				return true;
			}
			return false;
		}

		public static bool IsExistArea( string Area_Name, int Area_ID )
		{
			string connectStr  = Config.GetConnectionString();

			// Leaving out the row's own ID lets an edit keep its current name: for row 7 renamed
			// to "North", only other rows named "North" count.
			string commandText = "SELECT COUNT(*) AS T FROM Area WHERE Area_ID <> "+Area_ID+" AND Area_Name= @Area_Name;";

			SqlParameter[] parms = new SqlParameter[] { new SqlParameter("@Area_Name", Area_Name == null ? string.Empty : Area_Name) };

			int i = (int)SQLHelper.ExecuteScalar(connectStr,CommandType.Text,commandText,parms);

			if(i>0)
			{
				return true;
			}
			return false;
		}

		public static int UpdateArea( string Area_Name, int Area_OrderID, int Area_ID )
		{
			// Returns the affected row count, which is 0 when no row has this ID.
			string commandText = "UPDATE [Area] SET [Area_Name] = @Area_Name,[Area_OrderID] = " + Area_OrderID + " WHERE Area_ID=" + Area_ID;
			return SQLHelper.ExecuteNonQuery(commandText, new SqlParameter("@Area_Name", Tools.CheckStrInput( Area_Name )));
		}
	}
}
