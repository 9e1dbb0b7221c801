/*
 * Reads the permission codes a role has under a parent code. It raises DBCompleted with 100 after
 * the query returns, so listeners receive a single progress report.
 */
using System.Data;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 用户与权限
    /// </summary>
    public class UserFCD
    {
        public delegate void DBCompletedEventHandler(int percent);

        /// <summary>
        /// 数据库操作进度
        /// </summary>
        public event DBCompletedEventHandler DBCompleted;

        /// <summary>
        /// 角色在 parentCode 之下的权限（列 Code）
        /// </summary>
        public DataTable GetRolePermissionSubCode(int roleID, string parentCode)
        {
            // The pattern is parentCode followed by %, so both the parent and every code starting
            // with it match; for example, "01" matches "01" and "0102".
            DataTable table = DBHelper.Table("select Code from RolePermission where RoleID=@r and Code like @p || '%' order by Code", "@r", roleID, "@p", parentCode);
            if (DBCompleted != null) DBCompleted(100);
            return table;
        }
    }
}
