/*
 * Integer codes for database kinds: Access is 0, SQL Server 1 and Oracle 2.
 */
namespace HouseSystem.Components
{
	/// <summary>
	/// 数据库类型1,SqlServer  2，Oracle 
	/// </summary>
	public class DbType
	{
		public DbType()
		{
			
		}
	
		public const int SQLServer=1;
		public const int Oracle=2;
		public const int Access=0;
	}
}
