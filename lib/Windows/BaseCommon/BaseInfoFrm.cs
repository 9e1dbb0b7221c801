/*
 * Edits the code-and-name dictionaries in one window: a list picks the dictionary, a grid shows
 * its entries, and a text box holds the name to add or rename. A list index maps to a two-letter
 * type code and a kind letter, and CommonFCD fills the grid for that pair. Add, edit and delete
 * send the same pair to BaseInfoFCD and then reload the grid. Each handler catches facade
 * exceptions and shows them in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.BaseCommon
{
    /// <summary>
    /// 基础字典维护
    /// </summary>
    public class BaseInfoFrm : Form
    {
        // 字典名称与类型代码；入库类型西药中药共用，存于 'X' 下
        private static readonly string[] Names = { "生产厂商", "供应厂商", "单位", "分类", "剂型", "产地", "入库类型" };
        /// <summary>
        /// Parallel to Names: index i in one array belongs to index i in the other, so edit both
        /// together and keep the same order.
        /// </summary>
        private static readonly string[] NodeTypes = { "SC", "GY", "DW", "FL", "JX", "CD", "RK" };

        private BaseInfoFCD baseInfoFCD = new BaseInfoFCD();
        /// <summary>
        /// Chooses the medicine kind for every dictionary except the entry-type one; it stays fixed
        /// for the life of the window.
        /// </summary>
        private bool isMdc;
        private ListBox lstDictionary = new ListBox();
        private DataGridView dgvInfo = new DataGridView();
        private TextBox txtName = new TextBox();
        private ErrorProvider error = new ErrorProvider();

        /// <summary>
        /// isMdc：西药或中药；nodeName：字典名称，"字典目录" 列出全部字典
        /// </summary>
        public BaseInfoFrm(bool isMdc, string nodeName)
        {
            this.isMdc = isMdc;
            Text = (isMdc ? "西药" : "中药") + "基础信息 - " + nodeName;
            ClientSize = new Size(460, 360);
            StartPosition = FormStartPosition.CenterScreen;
            lstDictionary.Items.AddRange(Names);
            lstDictionary.Dock = DockStyle.Left;
            lstDictionary.Width = 100;
            // Selecting a dictionary reloads the grid; this also fires when the constructor sets
            // SelectedIndex at the end.
            lstDictionary.SelectedIndexChanged += (sender, e) => LoadInfo();
            dgvInfo.Location = new Point(110, 10);
            dgvInfo.Size = new Size(340, 260);
            dgvInfo.ReadOnly = true;
            dgvInfo.AllowUserToAddRows = false;
            dgvInfo.RowHeadersVisible = false;
            dgvInfo.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvInfo.MultiSelect = false;
            dgvInfo.Columns.Add("Code", "代码");
            dgvInfo.Columns.Add("Name", "名称");
            dgvInfo.Columns["Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvInfo.SelectionChanged += (sender, e) =>
            {
                // Copies the selected entry's name into the box, so an edit starts from the
                // current text.
                if (dgvInfo.SelectedRows.Count > 0) txtName.Text = Convert.ToString(dgvInfo.SelectedRows[0].Cells["Name"].Value);
            };
            Controls.Add(new Label { Text = "名称", Location = new Point(110, 285), AutoSize = true });
            txtName.Location = new Point(150, 282);
            txtName.Width = 300;
            Button btnAdd = new Button { Text = "添加", Location = new Point(150, 320) };
            Button btnEdit = new Button { Text = "修改", Location = new Point(230, 320) };
            Button btnDelete = new Button { Text = "删除", Location = new Point(310, 320) };
            Button btnClose = new Button { Text = "关闭", Location = new Point(390, 320), Width = 60, DialogResult = DialogResult.Cancel };
            btnAdd.Click += btnAdd_Click;
            btnEdit.Click += btnEdit_Click;
            btnDelete.Click += btnDelete_Click;
            // lstDictionary is docked left at width 100, so the other controls are placed from x =
            // 110 to stay clear of it.
            Controls.AddRange(new Control[] { dgvInfo, txtName, btnAdd, btnEdit, btnDelete, btnClose, lstDictionary });
            CancelButton = btnClose;
            // Array.IndexOf returns -1 for a name not in Names, such as the catalogue entry, and
            // Math.Max turns that into 0, which opens the first dictionary. This comes last so the
            // grid columns already exist when the resulting LoadInfo adds rows.
            lstDictionary.SelectedIndex = Math.Max(0, Array.IndexOf(Names, nodeName));
        }

        /// <summary>
        /// For isMdc false, each dictionary except RK uses 'Z'. Example: with 单位 selected, NodeType
        /// is DW and Kind is 'Z'; with 入库类型 selected, NodeType is RK and Kind is 'X'.
        /// </summary>
        private char Kind
        {
            get { return isMdc || NodeType == "RK" ? 'X' : 'Z'; }
        }

        private string NodeType
        {
            // Reads the list's current index, so it is valid only while an entry is selected.
            get { return NodeTypes[lstDictionary.SelectedIndex]; }
        }

        private void LoadInfo()
        {
            // Clears first, so a reload after a change does not append duplicate rows.
            dgvInfo.Rows.Clear();
            foreach (Bind bind in CommonFCD.GetDictionary(Kind, NodeType))
                dgvInfo.Rows.Add(bind.Code, bind.Name);
        }

        private bool CheckName()
        {
            error.Clear();
            if (txtName.Text.Trim() != "") return true;
            error.SetError(txtName, "名称不能为空！");
            return false;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckName()) return;
                // Sends only the kind, the type and the trimmed name; this form supplies no code
                // for the new entry.
                baseInfoFCD.InsertDictionary(Kind, NodeType, txtName.Text.Trim());
                LoadInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs both a selected row and a non-blank name; the row's Code identifies the
                // entry that gets the new name.
                if (dgvInfo.SelectedRows.Count == 0 || !CheckName()) return;
                baseInfoFCD.UpdateDictionary(Kind, NodeType, dgvInfo.SelectedRows[0].Cells["Code"].Value.ToString(), txtName.Text.Trim());
                LoadInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvInfo.SelectedRows.Count == 0) return;
                DataGridViewRow row = dgvInfo.SelectedRows[0];
                // Shows the entry's name in the confirmation; only Yes goes on to delete.
                if (MessageBox.Show(string.Format("确定删除［{0}］吗？", row.Cells["Name"].Value), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    baseInfoFCD.DeleteDictionary(Kind, NodeType, row.Cells["Code"].Value.ToString());
                    LoadInfo();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
