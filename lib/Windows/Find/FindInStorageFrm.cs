/*
 * Searches stored entry records for one medicine kind between two dates, with an optional text
 * filter. It shows the results in an extended grid and can export that grid to Excel. Find passes
 * the kind, both picker values and the trimmed text to InStorageFCD.FindInStorageHistory and binds
 * the result. Export progress from the grid is relayed through Completed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.CSharp.Common;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Windows.Find
{
    /// <summary>
    /// 入库查询：按入库日期和名称、拼音码、条形码（中药为 ID）查找入库记录
    /// </summary>
    public class FindInStorageFrm : Form
    {
        private InStorageFCD inStorageFCD = new InStorageFCD();
        /// <summary>
        /// Chooses the window texts, the identifying column, and the kind passed to the search.
        /// </summary>
        private bool isMdc;
        private DateTimePicker dtpFrom = new DateTimePicker();
        private DateTimePicker dtpTo = new DateTimePicker();
        private TextBox txtText = new TextBox();
        private DataGridExtend dgveResult = new DataGridExtend();
        private Label lblMsg = new Label();

        /// <summary>
        /// 导出进度
        /// </summary>
        public event CompleteHandler Completed;

        public FindInStorageFrm(bool isMdc, MdcRoomPermission permission)
        {
            this.isMdc = isMdc;
            Text = isMdc ? "西药入库查询" : "中药入库查询";
            ClientSize = new Size(760, 460);
            StartPosition = FormStartPosition.CenterScreen;
            Panel pnlQuery = new Panel { Dock = DockStyle.Top, Height = 40 };
            pnlQuery.Controls.Add(new Label { Text = "入库日期", Location = new Point(10, 12), AutoSize = true });
            dtpFrom.Location = new Point(70, 8);
            dtpFrom.Width = 110;
            // The range starts at midnight one month before today; dtpTo keeps its own default
            // value.
            dtpFrom.Value = DateTime.Now.Date.AddMonths(-1);
            pnlQuery.Controls.Add(new Label { Text = "至", Location = new Point(185, 12), AutoSize = true });
            dtpTo.Location = new Point(205, 8);
            dtpTo.Width = 110;
            pnlQuery.Controls.Add(new Label { Text = isMdc ? "名称/拼音码/条形码" : "名称/拼音码/ID", Location = new Point(325, 12), AutoSize = true });
            txtText.Location = new Point(445, 8);
            txtText.Width = 120;
            Button btnFind = new Button { Text = "查询", Location = new Point(575, 7) };
            // Export is enabled only when the permission grants Excel; Find is always enabled.
            Button btnExcel = new Button { Text = "导出", Location = new Point(660, 7), Enabled = permission.Excel };
            btnFind.Click += btnFind_Click;
            btnExcel.Click += btnExcel_Click;
            pnlQuery.Controls.AddRange(new Control[] { dtpFrom, dtpTo, txtText, btnFind, btnExcel });
            AcceptButton = btnFind;

            dgveResult.Dock = DockStyle.Fill;
            dgveResult.ReadOnly = true;
            dgveResult.AllowUserToAddRows = false;
            // Columns are declared below and bound by DataPropertyName, so the grid shows only
            // these fields whatever else the result holds.
            dgveResult.AutoGenerateColumns = false;
            dgveResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgveResult.RowHeadersWidth = 25;
            // A flat list of pairs: each even index is the bound property and the next is its
            // header. The third pair depends on the kind, BarCode or ChsMdcID.
            string[] columns = { "InStorageDate", "入库日期", "InStorageID", "入库单号", isMdc ? "BarCode" : "ChsMdcID", isMdc ? "条形码" : "ID",
                "Name", "名称", "Standards", "规格", "Unit", "单位", "Count", "数量", "Price", "进价", "InSum", "金额", "SupplyFactory", "供应厂商", "Worker", "采购人员" };
            // Steps by 2 over the pairs, so the array length must stay even or columns[i + 1] runs
            // past the end.
            for (int i = 0; i < columns.Length; i += 2)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn { Name = columns[i], DataPropertyName = columns[i], HeaderText = columns[i + 1] };
                // Only the entry date gets a format, which shows the day without the time.
                if (columns[i] == "InStorageDate") column.DefaultCellStyle.Format = "yyyy-MM-dd";
                dgveResult.Columns.Add(column);
            }
            // Forwards the grid's export percent to any subscriber; with none attached, it is
            // dropped.
            dgveResult.ExcelComplete += percent =>
            {
                if (Completed != null) Completed(percent);
            };
            lblMsg.Dock = DockStyle.Bottom;
            // Docking runs in reverse of this order: lblMsg takes the bottom, pnlQuery the top,
            // and the grid fills what is left.
            Controls.AddRange(new Control[] { dgveResult, pnlQuery, lblMsg });
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                dgveResult.DataSource = inStorageFCD.FindInStorageHistory(isMdc, dtpFrom.Value, dtpTo.Value, txtText.Text.Trim());
                // The row count is read after binding, so a search with no match reports zero
                // records.
                lblMsg.Text = string.Format("找到:{0}条记录", dgveResult.RowCount);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                // The file name ends in the current date as yyMMdd, so every export on the same
                // day gets the same name.
                dgveResult.ToExcel((isMdc ? "药品入库查询" : "中药入库查询") + DateTime.Now.ToString("yyMMdd"), this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
