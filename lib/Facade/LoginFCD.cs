/*
 * Lists every user for binding and checks a name and password against the Users table. A
 * successful check copies the matching user's ID, role and name into the static UserLogin
 * properties, which other code can then read.
 */
using System.Data;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 登录
    /// </summary>
    public class LoginFCD
    {
        /// <summary>
        /// 全部用户，Code 为用户 ID
        /// </summary>
        public Bind[] GetUserInfo()
        {
            // ID is cast to text so Code comes back as a string column.
            return CommonFCD.ToBind(DBHelper.Table("select ID::text as Code, Name from Users order by ID"));
        }

        /// <summary>
        /// 用户名和密码相符时设置 UserLogin 并返回 true
        /// </summary>
        public bool Login(string name, string password)
        {
            DataTable table = DBHelper.Table("select ID, RoleID from Users where Name=@n and Password=@p", "@n", name, "@p", password);
            if (table.Rows.Count == 0) return false;
            // If several rows match, only the first is used.
            UserLogin.UserID = (int)table.Rows[0]["ID"];
            UserLogin.RoleID = (int)table.Rows[0]["RoleID"];
            UserLogin.UserName = name;
            return true;
        }
    }
}
