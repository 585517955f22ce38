/*
 * A plain holder for one house listing, with one private field behind each get/set property. The
 * constructor gives non-zero defaults to the type, user ID, agency flag and validity period, and
 * stamps the current time. Every other numeric field starts at 0, and every string starts as null
 * until it is set.
 */
using System;
using System.Web;

namespace HouseSystem.Modal
{
	// 房屋信息类
	public class HouseInfo
	{
		private string m_Addr;
		private DateTime m_AddTime;
		private int m_AreaID;
		private string m_Direction;
		private string m_Email;
		/// <summary>
		/// A byte, so the validity period can only hold 0 to 255.
		/// </summary>
		private byte m_Expire;
		/// <summary>
		/// Floor1 and Floor2 are independent; nothing here keeps Floor1 at or below Floor2.
		/// </summary>
		private int m_Floor1;
		private int m_Floor2;
		private string m_FYHX;
		private int m_HtID;
		private int m_ID;
		private string m_IpAddr;
		/// <summary>
		/// Stored as a byte flag rather than a bool, so values other than 0 and 1 are possible.
		/// </summary>
		private byte m_IsAgency;
		private string m_JCSS;
		private string m_JTQK;
		private string m_LinkMan;
		private string m_Other;
		private int m_Price;
		private string m_PTSS;
		private int m_Square;
		private string m_Tel1;
		private string m_Tel2;
		/// <summary>
		/// A byte, like the search form's rent/sell type value.
		/// </summary>
		private byte m_Type;
		private int m_UserID;
		private string m_ZXQK;

		public HouseInfo()
		{
			// Without these defaults, a new listing would have Type 0 and Expire 0 and would not
			// be one of the two kinds.
			m_Type		= 1;			// 默认为出租
			// Every new listing belongs to user 10 until UserID is set.
			m_UserID	= 10;
			m_IsAgency	= 1;			// 默认为中介
			m_Expire	= 7;			// 有效天数 默认7
			// The time is taken when the object is built, not when it is saved. An object saved
			// later keeps this earlier time unless AddTime is set again.
			m_AddTime	= DateTime.Now;	// 发布时间
		}

		// 地址
		public string Addr 
		{
			get{ return m_Addr; }
			// The setters store whatever they are given; no property checks a range or a null
			// value.
			set{ m_Addr = value; }
		}

		// 发布时间
		public DateTime AddTime 
		{
			get{ return m_AddTime; }
			set{ m_AddTime = value; }
		}

		// 区域 ID
		public int AreaID 
		{
			get{ return m_AreaID; }
			set{ m_AreaID = value; }
		}
		
		// 朝向 如：东南
		public string Direction 
		{
			get{ return m_Direction; }
			set{ m_Direction = value; }
		}

		// Email
		public string Email 
		{
			get{ return m_Email; }
			set{ m_Email = value; }
		}
		
		// 信息有效期
		public byte Expire 
		{
			get{ return m_Expire; }
			set{ m_Expire = value; }
		}
		
		// 楼层在几楼
		public int Floor1 
		{
			get{ return m_Floor1; }
			set{ m_Floor1 = value; }
		}

		// 总楼层
		public int Floor2 
		{
			get{ return m_Floor2; }
			set{ m_Floor2 = value; }
		}
		
		// 房型
		public string FYHX 
		{
			get{ return m_FYHX; }
			set{ m_FYHX = value; }
		}

		// 单位类型
		public int HtID 
		{
			get{ return m_HtID; }
			set{ m_HtID = value; }
		}

		// ID
		public int ID 
		{
			get{ return m_ID; }
			set{ m_ID = value; }
		}

		// IP
		public string IpAddr 
		{
			get{ return m_IpAddr; }
			set{ m_IpAddr = value; }
		}

		// 是否为中介单位
		public byte IsAgency 
		{
			get{ return m_IsAgency; }
			set{ m_IsAgency = value; }
		}
	
		// 基础设施
		public string JCSS 
		{
			get{ return m_JCSS; }
			set{ m_JCSS = value; }
		}
		
		// 交通情况
		public string JTQK 
		{
			get{ return m_JTQK; }
			set{ m_JTQK = value; }
		}

		// 联系人
		public string LinkMan 
		{
			get{ return m_LinkMan; }
			set{ m_LinkMan = value; }
		}

		// 其他信息
		public string Other 
		{
			get{ return m_Other; }
			set{ m_Other = value; }
		}

		// 价格
		public int Price 
		{
			// Price is a plain int, so its unit is not recorded in this class.
			get{ return m_Price; }
			set{ m_Price = value; }
		}

		// 配套设施
		public string PTSS 
		{
			get{ return m_PTSS; }
			set{ m_PTSS = value; }
		}

		// 平方
		public int Square 
		{
			// Square is a whole number; fractional areas cannot be held.
			get{ return m_Square; }
			set{ m_Square = value; }
		}

		// 电话1
		public string Tel1 
		{
			get{ return m_Tel1; }
			set{ m_Tel1 = value; }
		}

		// 电话2
		public string Tel2 
		{
			get{ return m_Tel2; }
			set{ m_Tel2 = value; }
		}

		// 类型
		public byte Type 
		{
			get{ return m_Type; }
			set{ m_Type = value; }
		}

		// 用户ID
		public int UserID 
		{
			get{ return m_UserID; }
			set{ m_UserID = value; }
		}

		
		// 装修情况
		public string ZXQK 
		{
			// Like the other string properties, ZXQK stays null until it is assigned.
			get{ return m_ZXQK; }
			set{ m_ZXQK = value; }
		}
	}
}
