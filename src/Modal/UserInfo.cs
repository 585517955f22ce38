/*
 * Data holder for one user record. Each property reads and writes a single private field with no
 * checks or conversion, so values come out exactly as they were set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace HouseSystem.Modal
{
    /// <summary>
    /// 用户资料表实体类
    /// </summary>
    public class UserInfo
    {
        /// <summary>
        /// Nothing is initialised, so strings start as null, numbers as 0 and Addtime as
        /// DateTime.MinValue.
        /// </summary>
        public UserInfo()
        {
        }

        private DateTime m_Addtime;
        /// <summary>
	    /// add Time
	    /// </summary>
        public DateTime Addtime
        {
            get { return m_Addtime; }
            set { m_Addtime = value; }
        }

        private string m_Answer;
        /// <summary>
	    /// Answers
	    /// </summary>
        public string Answer
        {
            get { return m_Answer; }
            set { m_Answer = value; }
        }

        private string m_Email;
        /// <summary>
	    /// Email
	    /// </summary>
        public string Email
        {
            get { return m_Email; }
            set { m_Email = value; }
        }

        /// <summary>
        /// UserId (int, stored in m_ID) and UserName (string, stored in m_UserName) are separate
        /// properties, and Name is a third, separate string.
        /// </summary>
        private int m_ID;
        /// <summary>
	    /// User_PrimaryID
	    /// </summary>
        public int UserId
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        private int m_LoginNum;
        /// <summary>
	    /// Login_Num
	    /// </summary>
        public int LoginNum
        {
            get { return m_LoginNum; }
            set { m_LoginNum = value; }
        }

        private string m_Name;
        /// <summary>
	    /// User_Name
	    /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// UserPass returns whatever text was assigned; this class does not transform or compare
        /// it.
        /// </summary>
        private string m_Password;
        /// <summary>
	    /// Password
	    /// </summary>
        public string UserPass
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        private string m_Question;
        /// <summary>
	    /// Questions
	    /// </summary>
        public string Question
        {
            get { return m_Question; }
            set { m_Question = value; }
        }

        /// <summary>
        /// An unset Sex is 0, which the comment below marks as 男.
        /// </summary>
        private byte m_Sex;
        /// <summary>
	    /// 0:男；1：女
	    /// </summary>
        public byte Sex
        {
            get { return m_Sex; }
            set { m_Sex = value; }
        }

        /// <summary>
        /// An unset State is 0, which the comment below marks as 封, so a fresh object reads as
        /// blocked until State is set to 1.
        /// </summary>
        private byte m_State;
        /// <summary>
	    /// 0:封；1：通
	    /// </summary>
        public byte State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        private string m_Tel1;
        /// <summary>
	    /// Telephone1
	    /// </summary>
        public string Tel1
        {
            get { return m_Tel1; }
            set { m_Tel1 = value; }
        }

        private string m_Tel2;
        /// <summary>
	    /// Telephone2
	    /// </summary>
        public string Tel2
        {
            get { return m_Tel2; }
            set { m_Tel2 = value; }
        }

        /// <summary>
        /// The UserName property holds a string, unlike the integer UserId above.
        /// </summary>
        private string m_UserName;
        /// <summary>
	    /// User_ID
	    /// </summary>
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
   }
}
