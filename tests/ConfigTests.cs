/*
 * Each case writes a throwaway configuration holding only My_DBType and opens a new AppDomain on
 * the same assemblies that reads it. It expects GetConnectionString to throw the given message
 * there. The finally block unloads the domain and deletes the file.
 */
using System;
using System.IO;
using HouseSystem.Components;
using Xunit;

namespace HouseSystem.Tests
{
	/// <summary>The edition check of Config.GetConfig, run in a domain with its own config file.</summary>
	public class ConfigTests
	{
		[Theory]
		[InlineData("sqlserver", "错误，免费版不支持Sql Server数据库！")]
		[InlineData("oracle", "配置文件错误!")]
		public void OnlyAccessIsAccepted(string dbType, string message)
		{
			string config = Path.GetTempFileName();
			File.WriteAllText(config, "<configuration><appSettings><add key=\"My_DBType\" value=\"" + dbType + "\" /></appSettings></configuration>");
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = config;
			AppDomain domain = AppDomain.CreateDomain(dbType, null, setup);
			try
			{
				// ThrowsAny accepts any exception type, and only the message is compared.
				Exception e = Assert.ThrowsAny<Exception>(() => domain.DoCallBack(GetConnectionString));
				Assert.Equal(message, e.Message);
			}
			finally
			{
				AppDomain.Unload(domain);
				File.Delete(config);
			}
		}

		private static void GetConnectionString()
		{
			Config.GetConnectionString();
		}
	}
}
