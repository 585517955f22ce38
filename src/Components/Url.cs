namespace HouseSystem.Components
{
	/// <summary>
	/// Url 的摘要说明。首页（Index）持有的地址对象，目前没有成员被调用。
	/// </summary>
	public class Url
	{
	}
}
