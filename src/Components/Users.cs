/*
 * Manages member accounts in the Users table: existence checks, login, registration, profile
 * edits, password changes and the admin list, delete and lock actions. Most queries pass user
 * input as SqlParameter values, but Delete and UpdateUserState build their SQL from integers.
 * Login and UpdateMyPassword match only accounts with State=1, so setting the state to 0 through
 * UpdateUserState blocks both.
 */
using System.Data;
using System.Data.SqlClient;
using HouseSystem.SQLDAL;
using HouseSystem.Modal;

namespace HouseSystem.Components
{
	/// <summary>
	/// 用户类
	/// </summary>
	public class Users
	{
		/// <summary>
		/// 检测会员是否存在
		/// </summary>
		/// <param name="strUserName">会员用户名</param>
		public static bool IsUserExist(string strUserName)
		{
			string strSql = "SELECT UserName FROM Users WHERE UserName=@UserName";
			DataRow row1 = SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@UserName", strUserName));
			// A null row is treated as no such user name.
			if(row1 != null)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// 会员登陆成功，取得用户数据
		/// </summary>
		/// <param name="UserName">会员用户名</param>
		/// <param name="UserPass">会员密码</param>
		public static DataRow Login(string UserName,string UserPass)
		{
			// Only active accounts (State=1) can log in, even with the correct password.
			string strSql="SELECT User_ID,UserName ,UserPass ,Name ,Sex ,Tel1 ,Tel2 ,Email,LoginNum FROM [Users] WHERE UserName = @UserName AND UserPass = @UserPass AND State = 1";
			DataRow row = SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@UserName", UserName), new SqlParameter("@UserPass", UserPass));
			if(null != row)
			{
				string strUserId = row["User_ID"].ToString();
				// Counts the login and stamps the time with Now(). The row returned below still
				// holds the LoginNum read before this increment.
				strSql = "UPDATE Users SET LoginNum=LoginNum+1,Updatetime=Now() WHERE User_ID=" +strUserId;
				SQLHelper.ExecuteNonQuery(strSql);
				return row;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 检测会员是否已经登录
        /// </summary>
        public static bool IsUserLogin()
        {
            // An empty cookie value means no logged-in member.
            if(Tools.GetUserCookie("UserId") == "")
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// 用户密码找回
		/// </summary>
		/// <param name="strEmail">会员注册时的Email</param>
		/// <returns></returns>
		public static DataRow GetUserInfoByEmail(string strEmail)
		{
			string strSql="SELECT UserName,UserPass FROM Users WHERE Email=@Email";
			return SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@Email", strEmail));
		}

		/// <summary>
		/// 取得会员的密码问题、密码答案与密码
		/// </summary>
		/// <param name="strUserName"></param>
		/// <returns></returns>
		public static DataRow GetAnswerByUserName(string strUserName)
		{
			string strSql = "SELECT UserPass,Answer,Question FROM Users WHERE UserName = @UserName";
			return SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@UserName", strUserName));
		}

		/// <summary>
		/// 添加一个新用户
		/// </summary>
		/// <param name="entity">用户实体</param>
		/// <returns></returns>
		public static int Add(UserInfo entity)
		{
            string strSql = "SELECT UserName FROM Users WHERE UserName=@UserName";
			DataRow row = SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@UserName", entity.UserName));
			// The name is checked before the insert. -1 means the name is taken; otherwise the
			// insert's affected-row count is returned.
			if(row != null)
			{
				return -1;
				//会员已经存在
			}
			else
			{
				strSql = "INSERT INTO Users(UserName ,UserPass ,Question ,Answer ,Name ,Sex ,Tel1 ,Tel2 ,Email) VALUES (@UserName ,@UserPass ,@Question ,@Answer ,@Name ,@Sex ,@Tel1 ,@Tel2 ,@Email)"; 
						        
				return SQLHelper.ExecuteNonQuery(strSql, new SqlParameter("@UserName", entity.UserName), new SqlParameter("@UserPass", entity.UserPass), new SqlParameter("@Question", entity.Question), new SqlParameter("@Answer", entity.Answer), new SqlParameter("@Name", entity.Name), new SqlParameter("@Sex", entity.Sex), new SqlParameter("@Tel1", entity.Tel1), new SqlParameter("@Tel2", entity.Tel2), new SqlParameter("@Email", entity.Email));
				//添加用户
			}
		}
		
		/// <summary>
		/// 获取所有用户列表
		/// </summary>
		/// <returns></returns>
		public static DataTable GetAllUserList()
		{
			string strSql = "SELECT * FROM Users ORDER BY Addtime DESC";
			return SQLHelper.ExecuteDataTable(strSql);
		}

		/// <summary>
		/// 删除会员
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public static int Delete(int userId)
		{
			string strSql = "DELETE FROM Users WHERE User_ID = " + userId + "";
			return SQLHelper.ExecuteNonQuery(strSql);
		}

		/// <summary>
		/// 更新会员状态，变正常或锁定
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public static int UpdateUserState(int userId,int state)
		{
			// Toggles the state: pass the current value. For example, 1 (active) becomes 0, which
			// blocks Login, and any other value becomes 1.
			if(state == 1)
			{
				state = 0;
			}
			else
			{
				state = 1;
			}
			string strSql = "UPDATE Users SET State=" + state + " WHERE User_ID = " + userId + "";
			return SQLHelper.ExecuteNonQuery(strSql);
		}


		/// <summary>
		/// 更新会员密码[会员中心用]
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="OldPwd"></param>
		/// <param name="NewPwd"></param>
		/// <returns></returns>
		public static int UpdateMyPassword(string userName,string OldPwd,string NewPwd)
		{
			string strSql="SELECT UserName from Users WHERE State=1 AND UserName=@UserName and UserPass=@UserPass";
			DataSet ds=SQLHelper.ExecuteDataset(SQLHelper.CONN_STRING,CommandType.Text,strSql,new SqlParameter("@UserName",userName),new SqlParameter("@UserPass",OldPwd));
			// Both the old password and an active account are needed; a missing table or no
			// matching row returns -1.
			if(!(ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0))
			{
				return -1;
			}
			else
			{
				strSql="UPDATE Users SET UserPass=@UserPass WHERE UserName=@UserName";
				// The update matches on UserName only, since the old password was already checked.
				// 1 means a row changed and 0 means none did.
				int i=SQLHelper.ExecuteNonQuery(SQLHelper.CONN_STRING,CommandType.Text,strSql,new SqlParameter("@UserPass",NewPwd),new SqlParameter("@UserName",userName));
				if(i>0)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		///  获取个人资料
		/// </summary>
		/// <param name="UserId"></param>
		/// <returns></returns>
		public static DataRow GetUserInfoByID(string UserId)
		{
			string strSql="SELECT UserName,Question ,Answer ,Name ,Sex ,Tel1 ,Tel2 ,Email FROM Users WHERE User_ID=@User_ID";
			// The ID stays a string and is passed as a parameter, so the caller's cookie value can
			// be used directly.
			return SQLHelper.ExecuteDataRow(strSql, new SqlParameter("@User_ID", UserId));
		}

		/// <summary>
		/// 更改会员资料
		/// </summary>
		/// <param name="entity">用户实体</param>
		/// <returns></returns>
		public static int Update(UserInfo entity)
		{
			string strSql;
			SqlParameter[] parms;
			// An empty or null Question keeps the stored question and answer; filling it in
			// replaces both.
			if (entity.Question == null || entity.Question == "" )
			{
				//不更改密码问题与答案
				strSql="UPDATE Users SET Name = @Name,Sex = @Sex ,Tel1 = @Tel1,Tel2 = @Tel2 ,Email = @Email WHERE User_ID = @User_ID";
				parms = new SqlParameter[] { new SqlParameter("@Name", entity.Name), new SqlParameter("@Sex", entity.Sex), new SqlParameter("@Tel1", entity.Tel1), new SqlParameter("@Tel2", entity.Tel2), new SqlParameter("@Email", entity.Email), new SqlParameter("@User_ID", entity.UserId) };
			}
			else
			{
				strSql="UPDATE Users SET Question = @Question ,Answer = @Answer,Name = @Name,Sex = @Sex ,Tel1 = @Tel1,Tel2 = @Tel2 ,Email = @Email WHERE User_ID = @User_ID";
				parms = new SqlParameter[] { new SqlParameter("@Question", entity.Question), new SqlParameter("@Answer", entity.Answer), new SqlParameter("@Name", entity.Name), new SqlParameter("@Sex", entity.Sex), new SqlParameter("@Tel1", entity.Tel1), new SqlParameter("@Tel2", entity.Tel2), new SqlParameter("@Email", entity.Email), new SqlParameter("@User_ID", entity.UserId) };
			}

			return SQLHelper.ExecuteNonQuery(strSql, parms);
		}
	}

}
