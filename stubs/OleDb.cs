// 替身（stand-in）：Microsoft Jet，即 Access 的 OLE DB 引擎，在 Linux 上不能运行，
// Mono 自带的 OleDbConnection 也只抛出 NotImplementedException。
// 这里只写 SQLHelper 调用的 System.Data.OleDb 类与成员，编入站点程序集后优先于 Mono 的实现；
// 实际工作交给 SQLite（Mono.Data.Sqlite）：Data Source 所指文件是代替 .mdb 的 SQLite 数据库。
// 它讲 Access 的 SQL：SELECT TOP n、DELETE * FROM、Now()、Now()-N（N 天前），整数按 Jet 的长整型（Int32）返回。
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		private readonly string dataSource;
		internal SqliteConnection Inner;

		/// <summary>
		/// Only Data Source is kept and the rest of the string, Provider included, is ignored. The
		/// real OleDbConnection hands the whole string to the named OLE DB provider.
		/// </summary>
		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = connectionString;
			dataSource = (string)builder["Data Source"];
		}

		public void Open()
		{
			// 与 Jet 一样，数据文件不存在时失败（SQLite 会自行新建空文件）
			if (!File.Exists(dataSource))
			{
				throw new FileNotFoundException("Could not find file '" + dataSource + "'.", dataSource);
			}
			Inner = new SqliteConnection("Data Source=" + dataSource + ";Version=3");
			Inner.Open();
		}

		public void Dispose()
		{
			if (Inner != null)
			{
				Inner.Dispose();
			}
		}
	}

	public class OleDbCommand
	{
		internal readonly SqliteCommand Inner;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			// The command text is rewritten before it runs. The real OleDbCommand passes its text
			// to the provider unchanged.
			Inner = new SqliteCommand(ToSqlite(cmdText), connection.Inner);
		}

		public CommandType CommandType
		{
			get { return Inner.CommandType; }
			set { Inner.CommandType = value; }
		}

		public SqliteParameterCollection Parameters
		{
			get { return Inner.Parameters; }
		}

		public int ExecuteNonQuery()
		{
			return Inner.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return ToJet(Inner.ExecuteScalar());
		}

		/// <summary>
		/// Access 的 SQL 改写为 SQLite 的
		/// </summary>
		private static string ToSqlite(string sql)
		{
			sql = Regex.Replace(sql, @"\bnow\(\)\s*-\s*(\d+)", "datetime('now','localtime','-$1 days')", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\bnow\(\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
			Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
			if (top.Success)
			{
				sql = "SELECT " + sql.Substring(top.Length).TrimEnd(' ', ';') + " LIMIT " + top.Groups[1].Value;
			}
			return sql;
		}

		/// <summary>
		/// SQLite 的 64 位整数按 Jet 的长整型返回
		/// </summary>
		internal static object ToJet(object value)
		{
			if (value is long)
			{
				return Convert.ToInt32(value);
			}
			return value;
		}
	}

	public class OleDbDataAdapter
	{
		private readonly OleDbCommand command;

		public OleDbDataAdapter(OleDbCommand selectCommand)
		{
			command = selectCommand;
		}

		public int Fill(DataSet dataSet)
		{
			DataTable table = new DataTable("Table");
			using (SqliteDataReader reader = command.Inner.ExecuteReader())
			{
				for (int i = 0; i < reader.FieldCount; i++)
				{
					Type type = reader.GetFieldType(i);
					table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
				}
				object[] values = new object[reader.FieldCount];
				while (reader.Read())
				{
					reader.GetValues(values);
					for (int i = 0; i < values.Length; i++)
					{
						values[i] = OleDbCommand.ToJet(values[i]);
					}
					table.Rows.Add(values);
				}
			}
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}
	}
}
