/*
 * Drives three small dialogs modally: the login form, the search input box and the base dictionary
 * form. Each dialog is opened with ShowDialog inside Ui.Run. A callback queued with Ui.Answer then
 * works its controls from within the dialog's own message loop, reaching private fields and
 * handlers through reflection. Results are checked through static login state, dialog properties,
 * error provider texts and the database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using CalmeVik.BRIMETEC.Windows.Login;
using Xunit;

namespace EnterStorage.Tests
{
    /// <summary>
    /// 其他模块的小窗体：登录、输入单号、基础字典
    /// </summary>
    public class FormTests
    {
        public FormTests()
        {
            // Each test starts from an empty, freshly rebuilt database.
            Db.Reset();
        }

        [Fact]
        public void LoginAcceptsOnlyTheRightPair()
        {
            Db.Execute("insert into Users (Name, Password, RoleID) values ('clerk', '123', 5)");
            DialogResult result = DialogResult.None;
            string empty = null, wrong = null;
            Ui.Run(() =>
            {
                // The IDs are set to -1 first, so a failed attempt can be told apart from one that
                // filled them in.
                UserLogin.UserID = UserLogin.RoleID = -1;
                var login = new LoginFrm();
                Ui.Answer(form => form is LoginFrm, form =>
                {
                    var name = Private.Get<TextBox>(form, "txtName");
                    var password = Private.Get<TextBox>(form, "txtPassword");
                    // With an empty name, OK sets an error on the name box instead of checking the
                    // password.
                    Private.Get<Button>(form, "btnOK").PerformClick();
                    empty = Private.Get<ErrorProvider>(form, "error").GetError(name);
                    name.Text = "clerk";
                    password.Text = "12";
                    // A wrong password shows a message box, which is answered with OK while its
                    // text is kept. The user ID stays at -1.
                    Ui.AnswerMessage(DialogResult.OK, text => wrong = text);
                    Private.Get<Button>(form, "btnOK").PerformClick();
                    Assert.Equal(-1, UserLogin.UserID);
                    password.Text = "123";
                    // The correct pair closes the dialog with OK and fills the static user name,
                    // user ID and role.
                    Private.Get<Button>(form, "btnOK").PerformClick();
                });
                result = login.ShowDialog();
            });
            Assert.Equal("用户名不能为空！", empty);
            Assert.Contains("用户名或密码错误", wrong);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(5, UserLogin.RoleID);
            Assert.Equal("clerk", UserLogin.UserName);
            Assert.Equal(Convert.ToInt32(Db.Scalar("select ID from Users where Name='clerk'")), UserLogin.UserID);
        }

        [Fact]
        public void InputBoxTellsAVoucherIDFromAnInvoiceNumber()
        {
            Ui.Run(() =>
            {
                // The first pass keeps the default option, so the input is a voucher ID. The
                // second pass checks the invoice option, which turns IsInStorageID false. In both
                // passes the value is trimmed of spaces.
                foreach (bool byID in new[] { true, false })
                {
                    var box = new InputBox("查找", "请输入需查找的单号：", "");
                    Ui.Answer(form => form is InputBox, form =>
                    {
                        form.Controls.OfType<TextBox>().First().Text = "  FP1 ";
                        if (!byID) form.Controls.OfType<RadioButton>().First(r => r.Text == "发票单号").Checked = true;
                        form.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal(DialogResult.OK, box.ShowDialog());
                    Assert.Equal(byID, box.IsInStorageID);
                    Assert.Equal("FP1", box.Value);
                }
            });
        }

        [Fact]
        public void BaseInfoFrmAddsRenamesAndDeletesEntriesAndRefusesAnEmptyName()
        {
            // Code 000007 is the only existing entry of this kind and node.
            Db.Execute("insert into BaseDictionary values ('Z', 'CD', '000007', '四川')");
            string refused = null;
            Ui.Run(() =>
            {
                var info = new BaseInfoFrm(false, "产地");
                Ui.Answer(form => form is BaseInfoFrm, form =>
                {
                    var name = Private.Get<TextBox>(form, "txtName");
                    var grid = Private.Get<DataGridView>(form, "dgvInfo");
                    // A name made only of spaces is refused with an error on the name box.
                    name.Text = " ";
                    Private.Call(form, "btnAdd_Click", null, EventArgs.Empty);
                    refused = Private.Get<ErrorProvider>(form, "error").GetError(name);
                    name.Text = "云南";
                    // The new entry takes the code after the highest one, going from 000007 to
                    // 000008, and appears as row 1.
                    Private.Call(form, "btnAdd_Click", null, EventArgs.Empty);
                    Assert.Equal("000008 云南", grid.Rows[1].Cells["Code"].Value + " " + grid.Rows[1].Cells["Name"].Value);
                    // Edit renames the selected row 0. Delete, once its confirmation is answered
                    // Yes, removes the selected row 1, so only the renamed entry remains in the
                    // database.
                    grid.Rows[0].Selected = true;
                    name.Text = "川";
                    Private.Call(form, "btnEdit_Click", null, EventArgs.Empty);
                    grid.Rows[1].Selected = true;
                    Ui.AnswerMessage(DialogResult.Yes);
                    Private.Call(form, "btnDelete_Click", null, EventArgs.Empty);
                    form.Close();
                });
                info.ShowDialog();
            });
            Assert.Equal("名称不能为空！", refused);
            Assert.Equal("000007 川", Db.Scalar("select string_agg(Code || ' ' || Name, ',') from BaseDictionary where Kind='Z' and NodeType='CD'"));
        }
    }
}
