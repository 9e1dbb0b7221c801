/*
 * Login dialog that checks a user name and password through LoginFCD and closes with
 * DialogResult.OK only on success. A blank name is flagged beside the box. A rejected login or an
 * exception leaves the dialog open with a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.Login
{
    /// <summary>
    /// 用户登录
    /// </summary>
    public class LoginFrm : Form
    {
        private LoginFCD loginFCD = new LoginFCD();
        private TextBox txtName = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private ErrorProvider error = new ErrorProvider();

        public LoginFrm()
        {
            Text = "用户登录";
            ClientSize = new Size(280, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "用户名", Location = new Point(20, 23), AutoSize = true });
            Controls.Add(new Label { Text = "密码", Location = new Point(20, 53), AutoSize = true });
            txtName.Location = new Point(80, 20);
            txtName.Width = 170;
            txtPassword.Location = new Point(80, 50);
            txtPassword.Width = 170;
            txtPassword.PasswordChar = '*';
            btnOK.Text = "登录";
            btnOK.Location = new Point(80, 90);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(175, 90);
            // Cancel closes the form through its DialogResult, so it needs no click handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtName, txtPassword, btnOK, btnCancel });
            // Enter runs the login check and Escape cancels.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Removes any mark left by an earlier attempt before validating again.
                error.Clear();
                // A name made only of spaces counts as blank, and LoginFCD is not called.
                if (txtName.Text.Trim() == "")
                {
                    error.SetError(txtName, "用户名不能为空！");
                    return;
                }
                // The name is trimmed but the password is passed as typed, so its spaces count.
                // Setting DialogResult on the modal form closes it.
                if (loginFCD.Login(txtName.Text.Trim(), txtPassword.Text))
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show("用户名或密码错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
