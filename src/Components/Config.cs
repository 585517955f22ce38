/*
 * Builds the database connection string and reads site settings from the Config table.
 * GetConnectionString calls GetConfig first, so the static dbType is set from the My_DBType
 * setting on every call. The Access branch then builds a Jet OLE DB string from the CONNSTR_Access
 * setting. GetConfig accepts only "access" and throws for every other value, including
 * "sqlserver".
 */
using System;
using System.Configuration;

using System.Data;
using HouseSystem.SQLDAL;

namespace HouseSystem.Components
{
	/// <summary>
	/// Config 参数设置对象
	/// </summary>
	public class Config
	{
		

		/// <summary>
		/// Shared by all callers because it is static; each GetConnectionString call overwrites it
		/// through GetConfig.
		/// </summary>
		private static int dbType;

		/// <summary>
		/// 构造函数
		/// </summary>
		public Config()
		{
			// An instance constructor still writes the shared static field, so creating a Config
			// resets the type until the next GetConfig call.
			dbType = DbType.SQLServer;
		}

		#region 公共属性

		/// <summary>
		/// 数据库的类型
		/// </summary>
		public static int GetDbType
		{
			get { return dbType; }
		}

		
		#endregion

		/// <summary>
		/// 连结数据库连结字符串
		/// </summary>
		/// <returns>连结数据库连结字符串</returns>
		public static string GetConnectionString()
		{
			GetConfig();

			string connectionString = null;
			switch (dbType)
			{
				case DbType.Access:
					string sPath = ConfigurationSettings.AppSettings["CONNSTR_Access"];
					// The "fullpath:" marker tells an absolute path apart from a path relative to
					// the application base directory.
					int iFirstpos = sPath.IndexOf("fullpath:");
					if(iFirstpos == -1)
						return ("Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory.ToString() + sPath);
					else
					{
						// Drops the nine characters of "fullpath:", so "fullpath:db\h.mdb" becomes
						// "db\h.mdb".
						sPath = sPath.Substring(9);
						return ("Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + sPath);
					}
				case DbType.SQLServer:
					return ConfigurationSettings.AppSettings["CONNSTR_SQL"];
			}

			return connectionString;
		}

		/// <summary>
		/// 读取web.config里配置的数据库类型。
		/// </summary>
		public static void GetConfig()
		{	
			//读取配置文件里的数据库类型,如果配置为Access，设置DbType＝0，否则抛出异常

			string dbt=ConfigurationSettings.AppSettings["My_DBType"].ToLower();
			// The value is lower-cased first, so "Access" also matches; a missing My_DBType key
			// makes the ToLower call throw.
			if(dbt=="access")
			{
				dbType=DbType.Access;
			}
			else if(dbt=="sqlserver")
			{
				throw new Exception("错误，免费版不支持Sql Server数据库！");
			}
			else
			{
				throw new Exception("配置文件错误!");
			}
		}

        /// <summary>
        /// 得到网站配置信息
        /// </summary>
        /// <returns>DataRow</returns>
        public static DataRow GetWebConfigInfo()
        {
            // Reads the single settings row whose ID is 0.
            string strSql = "SELECT [weburl],[webname],[webemail],[weblinkman],[webtel1],[webtel2],[webexpire],[webtype] FROM [Config] WHERE [ID]=0";
            return SQLHelper.ExecuteDataRow(strSql);
        }
	}
}
