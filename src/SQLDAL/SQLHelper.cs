/*
 * Runs SQL text against the database named by the configured connection string, through OLE DB.
 * Each public call opens its own connection in a using block, builds the command with
 * CreateCommand, runs it, and disposes the connection on return, so no connection is shared
 * between calls. The short overloads use CommandType.Text and CONN_STRING.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using HouseSystem.Components;

namespace HouseSystem.SQLDAL
{
	/// <summary>
	/// SQLHelper 数据访问层：经 OLE DB 访问 Config.GetConnectionString() 所指的数据库。
	/// </summary>
	public class SQLHelper
	{
		/// <summary>
		/// 连结数据库连结字符串
		/// </summary>
		public static string CONN_STRING
		{
			// Calls Config.GetConnectionString on each access rather than caching the string.
			get { return Config.GetConnectionString(); }
		}

		#region 执行命令
		public static int ExecuteNonQuery(string cmdText, params SqlParameter[] cmdParms)
		{
			return ExecuteNonQuery(CONN_STRING, CommandType.Text, cmdText, cmdParms);
		}

		public static int ExecuteNonQuery(string connString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
		{
			using (OleDbConnection conn = new OleDbConnection(connString))
			{
				return CreateCommand(conn, cmdType, cmdText, cmdParms).ExecuteNonQuery();
			}
		}

		public static object ExecuteScalar(string cmdText)
		{
			// Passes null parameters, which CreateCommand skips.
			return ExecuteScalar(CONN_STRING, CommandType.Text, cmdText, null);
		}

		public static object ExecuteScalar(string connString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
		{
			using (OleDbConnection conn = new OleDbConnection(connString))
			{
				return CreateCommand(conn, cmdType, cmdText, cmdParms).ExecuteScalar();
			}
		}
		#endregion

		#region 读取数据
		public static DataSet ExecuteDataset(string cmdText, params SqlParameter[] cmdParms)
		{
			return ExecuteDataset(CONN_STRING, CommandType.Text, cmdText, cmdParms);
		}

		public static DataSet ExecuteDataset(string connString, CommandType cmdType, string cmdText, params SqlParameter[] cmdParms)
		{
			using (OleDbConnection conn = new OleDbConnection(connString))
			{
				DataSet ds = new DataSet();
				// The filled DataSet holds its rows in memory, so it stays usable after the using
				// block disposes the connection.
				new OleDbDataAdapter(CreateCommand(conn, cmdType, cmdText, cmdParms)).Fill(ds);
				return ds;
			}
		}

		public static DataTable ExecuteDataTable(string cmdText, params SqlParameter[] cmdParms)
		{
			// Tables[0] is the table Fill added, so the query must return a result set.
			return ExecuteDataset(cmdText, cmdParms).Tables[0];
		}

		/// <summary>
		/// 取第一行，没有记录时返回 null
		/// </summary>
		public static DataRow ExecuteDataRow(string cmdText, params SqlParameter[] cmdParms)
		{
			DataTable dt = ExecuteDataTable(cmdText, cmdParms);
			// A query that matches no rows gives null, which DetailFy reports as a deleted record.
			if (dt.Rows.Count > 0)
			{
				return dt.Rows[0];
			}
			return null;
		}
		#endregion

		/// <summary>
		/// 打开连接并生成命令，调用者的 SqlParameter 转为 OLE DB 参数
		/// </summary>
		private static OleDbCommand CreateCommand(OleDbConnection conn, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
		{
			conn.Open();
			OleDbCommand cmd = new OleDbCommand(cmdText, conn);
			cmd.CommandType = cmdType;
			if (cmdParms != null)
			{
				foreach (SqlParameter parm in cmdParms)
				{
					// Only ParameterName and Value are copied; type, size and direction are
					// dropped. With the System.Data.OleDb provider, parameters bind by position,
					// so their order must match the placeholders in cmdText.
					cmd.Parameters.AddWithValue(parm.ParameterName, parm.Value);
				}
			}
			return cmd;
		}
	}
}
