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
	
		public static int SQLServer=1;
		public static int Oracle=2;
		public static int Access=0;
	}
}
