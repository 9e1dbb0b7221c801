/*
 * Modal prompt for one number, with a choice of whether it is an entry number or an invoice
 * number. OK and Cancel close it through their DialogResult values, and the caller then reads
 * Value and IsInStorageID.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 输入单号：入库单号或发票单号
    /// </summary>
    public class InputBox : Form
    {
        private TextBox txtValue = new TextBox();
        private RadioButton rdoInStorageID = new RadioButton();
        private RadioButton rdoVoucherNo = new RadioButton();

        public InputBox(string title, string prompt, string defaultValue)
        {
            Text = title;
            ClientSize = new Size(300, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = prompt, Location = new Point(15, 15), AutoSize = true });
            txtValue.Text = defaultValue;
            txtValue.Location = new Point(15, 40);
            txtValue.Width = 270;
            rdoInStorageID.Text = "入库单号";
            // Entry number is the default. Both radio buttons sit directly on this form, so
            // checking one clears the other.
            rdoInStorageID.Checked = true;
            rdoInStorageID.Location = new Point(15, 70);
            rdoVoucherNo.Text = "发票单号";
            rdoVoucherNo.Location = new Point(130, 70);
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(120, 105) };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(210, 105) };
            Controls.AddRange(new Control[] { txtValue, rdoInStorageID, rdoVoucherNo, btnOK, btnCancel });
            // Enter acts as OK and Escape acts as Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// true：输入的是入库单号；false：发票单号
        /// </summary>
        public bool IsInStorageID
        {
            get { return rdoInStorageID.Checked; }
        }

        public string Value
        {
            // Trimmed, so surrounding spaces never reach the caller; a blank box yields an empty
            // string.
            get { return txtValue.Text.Trim(); }
        }
    }
}
