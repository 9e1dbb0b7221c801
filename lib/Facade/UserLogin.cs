/*
 * Holds the logged-in user's ID, role and name as static properties shared across the whole
 * process.
 */
namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 当前登录的用户；UserID 和 RoleID 为 -1 表示尚未登录
    /// </summary>
    public static class UserLogin
    {
        static UserLogin()
        {
            UserID = RoleID = -1;
        }

        public static int UserID { get; set; }
        public static int RoleID { get; set; }
        public static string UserName { get; set; }
    }
}
