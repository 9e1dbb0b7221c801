/*
 * Checks that App.Start, after an admin login, returns a storage form with two medicine tabs and
 * the new-database checkbox enabled, and that cancelling the login dialog makes it return null.
 */
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.EnterStorage;
using CalmeVik.BRIMETEC.Windows.Login;
using Xunit;

namespace EnterStorage.Tests
{
    public class StartTests
    {
        [Fact]
        public void AdministratorSeesBothTabsAndCancelledLoginEndsTheStart()
        {
            Db.Reset();
            Ui.Run(() =>
            {
                // A user ID of -1 puts the app in the not-logged-in state before the admin
                // credentials are supplied.
                UserLogin.UserID = -1;
                Ui.Login("admin", "admin");
                InStorageFrm frm = App.Start();
                // The admin account is expected to get role 0.
                Assert.Equal(0, UserLogin.RoleID);
                Assert.Equal(2, Private.Get<TabControl>(frm, "tbcMedicine").TabPages.Count);
                Assert.True(Private.Get<CheckBox>(frm, "chkNewDataBase").Enabled);
                frm.Dispose();

                // 如新启动的程序：尚未登录
                UserLogin.UserID = UserLogin.RoleID = -1;
                Ui.Answer(form => form is LoginFrm, form => form.DialogResult = DialogResult.Cancel);
                Assert.Null(App.Start());
                // 取消登录时构造函数调用的 Application.Exit 留下的退出消息
                Application.DoEvents();
            });
        }
    }
}
