/*
 * Handles the events of the stock-in request form, which has two parallel tabs: western medicines
 * (dgveInStorage, tvwMedicine) and Chinese medicines (dgveInChsStorage, tvwChsMedicine). Almost
 * every handler branches on tbcMedicine.SelectedTab.Name, then calls the matching Add/Edit/Delete,
 * ShowData or tree-reload routine. Those routines read the order id from txtId, query inStorageFCD
 * and redraw the grid. Three pieces of state shape what is allowed: the rdoInStorage /
 * rdoAppendInStorage / rdoDictionary radio buttons pick the data source, chkNewDataBase switches a
 * create mode on and off, and SelectStoragePermission holds the permission set of the active tab.
 * Many handlers call other handlers directly with null arguments, so those handlers must read only
 * controls and fields, never their event arguments.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using CalmeVik.BRIMETEC.Windows.Find;
using CalmeVik.BRIMETEC.Windows.Report;

#endregion

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 入库申请表
    /// </summary>
    public partial class InStorageFrm : Form
    {
        #region 添加

        /// <summary>
        /// Commits the current order for the active tab. It first needs a supplier, then a
        /// non-empty order, then a confirmation. After committing it reloads the tree selection and
        /// moves to the last page; any exception thrown along the way is shown in a message box.
        /// </summary>
        private void btnInStorage_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears a supplier error left by an earlier attempt, so only the current problem
                // is flagged.
                error.Clear();
                if (cboSupplyFactory.SelectedItem == null)
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                // An order counts as empty only when the grid has no rows and the stored order,
                // looked up by txtId, also has none. Either one being non-empty lets the commit go
                // on.
                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        if (dgveInStorage.RowCount < 1 && inStorageFCD.GetInStorageByID(txtId.Text).Rows.Count < 1)
                        {
                            MessageBox.Show("没有入库的药品记录，空单不能入库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                    case "tabChsMdcPage":
                        if (dgveInChsStorage.RowCount < 1 && inStorageFCD.GetInChsStorageByID(txtId.Text).Rows.Count < 1)
                        {
                            MessageBox.Show("没有入库的中药记录，空单不能入库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        break;
                }

                // The confirmation names the node selected in the active tab's tree. Cancel
                // returns before anything is written.
                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        if (
                            MessageBox.Show(string.Format("是否确定[{0}]入库？", tvwMedicine.SelectedNode.Text), "提示：",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                        InStorage();
                        // When the lookup of the order by txtId returns no rows after committing,
                        // UpdateMdcInState is called for that id. The Chinese branch makes the
                        // same call.
                        if (inStorageFCD.GetInStorage(txtId.Text).Rows.Count < 1) inStorageFCD.UpdateMdcInState(txtId.Text);
                        // Re-running the tree selection refreshes the grid and the record count in
                        // lblMsg from the stored data.
                        tvwMedicine_AfterSelect(null, null);
                        break;

                    case "tabChsMdcPage":
                        if (
                            MessageBox.Show(string.Format("是否确定[{0}]入库？", tvwChsMedicine.SelectedNode.Text), "提示：",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                        {
                            return;
                        }
                        InChsStorage();
                        if (inStorageFCD.GetInChsStorage(txtId.Text).Rows.Count < 1) inStorageFCD.UpdateMdcInState(txtId.Text);
                        tvwChsMedicine_AfterSelect(null, null);
                        break;
                }
                // Runs whenever the checks pass, even if the tab name matched neither case.
                btnLast_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 入库检查

        /// <summary>
        /// Colours each row of the active grid as a pre-commit check. Red marks a row with no
        /// identifier (barcode on the western tab, ChsMdcID on the Chinese tab), a count that is
        /// empty or "0", or a price that is empty or "0". All other rows are white. The cursor
        /// shows busy while it runs and is restored on both exit paths.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // Rows starts as the western grid and is replaced by the Chinese grid when the
                // other tab is active.
                DataGridViewRowCollection Rows = dgveInStorage.Rows;
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    Rows = dgveInStorage.Rows;
                }
                else
                {
                    Rows = dgveInChsStorage.Rows;
                }
                foreach (DataGridViewRow row in Rows)
                {
                    if (progress != null) progress(Rows.IndexOf(row)*100/Rows.Count);
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (row.Cells["BarCode"].Value.ToString() == "")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            // A row without an identifier stays red, and the count and price
                            // checks are skipped for it.
                            continue;
                        }
                    }
                    else
                    {
                        if (row.Cells["ChsMdcID"].Value.ToString() == "")
                        {
                            row.DefaultCellStyle.BackColor = Color.Red;
                            continue;
                        }
                    }
                    // The price is only checked when the count passes, so a row with a bad count
                    // is red whatever its price is.
                    if (row.Cells["Count"].Value.ToString() == "" | row.Cells["Count"].Value.ToString() == "0")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                    }
                    else if (row.Cells["Price"].Value.ToString() == "" | row.Cells["Price"].Value.ToString() == "0")
                    {
                        row.DefaultCellStyle.BackColor = Color.Red;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                if (progress != null) progress(100);
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 中药

        #region 列表单击事件

        /// <summary>
        /// Treats the Delete, Add and Edit columns as action buttons. Clicks on header cells have
        /// an index of -1 and are ignored by the bounds test.
        /// </summary>
        private void dgveInChsStorage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 & e.ColumnIndex >= 0)
                {
                    switch (dgveInChsStorage.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            DeleteChs();
                            break;

                        case "Add":
                            AddChs();
                            break;

                        case "Edit":
                            EditChs();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 列表双击编辑事件

        private void dgveInChsStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Double-clicking a data row opens the editor only when the Chinese-medicine
                // permission set allows editing. Header rows (index -1) are excluded.
                if (e.RowIndex > -1 && inChsStoragePermission.Edit) EditChs();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 树形列表行改变事件

        /// <summary>
        /// Reloads the Chinese grid for the selected tree node. It is called with null arguments
        /// from several places, so it reads the node from the tree itself. It resets the input
        /// boxes, forces in-storage mode and makes the Chinese permission set the active one.
        /// </summary>
        private void tvwChsMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                rdoInStorage.Checked = true;
                if (tvwChsMedicine.SelectedNode != null)
                {
                    DataTable dtbMdc = new DataTable();
                    SelectStoragePermission = inChsStoragePermission;
                    // A node with no Tag shows the whole order. A node with a string Tag filters
                    // the order by that Tag, and only in that case is CheckRolePermission run
                    // before the query.
                    if (tvwChsMedicine.SelectedNode.Tag == null)
                    {
                        dtbMdc = inStorageFCD.GetInChsStorage(txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text,
                            dtbMdc.Rows.Count);
                        ShowChsData(dtbMdc);
                        // ComputeMdcChs is run after ShowChsData in both branches, so it works on
                        // the freshly shown rows.
                        ComputeMdcChs();
                    }
                    else
                    {
                        CheckRolePermission();
                        dtbMdc = inStorageFCD.GetInChsStorage(tvwChsMedicine.SelectedNode.Tag as string, txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwChsMedicine.SelectedNode.Text,
                            dtbMdc.Rows.Count);
                        ShowChsData(dtbMdc);
                        ComputeMdcChs();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 药品列表鼠标按下右键

        /// <summary>
        /// The context menu is offered only in in-storage mode. Control.MousePosition is in screen
        /// coordinates, so it is converted to form-client coordinates, because Show(this, point)
        /// places the menu relative to the form.
        /// </summary>
        private void dgveInStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right & rdoInStorage.Checked)
            {
                cmsInStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        #endregion

        #region 菜单命令

        #region 添加

        /// <summary>
        /// The context-menu commands below pick the western or Chinese routine by the active tab.
        /// </summary>
        private void mnuItemAdd_Click(object sender, EventArgs e)
        {
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                Add();
            }
            else
            {
                AddChs();
            }
        }

        #endregion

        #region 编辑

        private void mnuItemEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    Edit();
                }
                else
                {
                    EditChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 删除

        private void mnuItemDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    Delete();
                }
                else
                {
                    DeleteChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 入库

        /// <summary>
        /// Delegates to the commit button handler, so the menu and the button go through the same
        /// checks.
        /// </summary>
        private void mnuItemInStorage_Click(object sender, EventArgs e)
        {
            try
            {
                btnInStorage_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 刷新

        /// <summary>
        /// Once the order is committed (IsInStoraged), refresh loads its vouchers by txtId and
        /// pages them. Otherwise the active tab's tree selection is re-run.
        /// </summary>
        private void mnuItemRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsInStoraged)
                {
                    DataTable dtb = inStorageFCD.GetMdcInVouchers(txtId.Text);
                    ShowDataPage(dtb);
                }
                else
                {
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        tvwMedicine_AfterSelect(null, null);
                    }
                    else
                    {
                        tvwChsMedicine_AfterSelect(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #endregion

        #region 列表鼠标按下右键

        /// <summary>
        /// Same rule as the western grid: the context menu appears only in in-storage mode, placed
        /// at the mouse position converted to client coordinates.
        /// </summary>
        private void dgveInChsStorage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right & rdoInStorage.Checked)
            {
                cmsInStorage.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        #endregion

        #endregion

        #region 事件

        /// <summary>
        /// Selects the first child of the first root node in each tree whose tab is present. This
        /// expects every tree to have at least one root node. Setting SelectedNode raises
        /// AfterSelect when the node changes, and that fills the grids on first show.
        /// </summary>
        private void InStorageFrm_Shown(object sender, EventArgs e)
        {
            if (tbcMedicine.TabPages.Contains(tabChsMdcPage))
            {
                tvwChsMedicine.SelectedNode = tvwChsMedicine.Nodes[0].FirstNode;
            }
            if (tbcMedicine.TabPages.Contains(tabMdcPage))
            {
                tvwMedicine.SelectedNode = tvwMedicine.Nodes[0].FirstNode;
            }
        }


        /// <summary>
        /// Switching tabs swaps the lookup label and the permission set, then reloads the new tab.
        /// With create mode off, the columns are reordered and the tree selection is re-run. With
        /// create mode on, the grid is filled from a lookup by a fixed literal instead.
        /// </summary>
        private void tbcMedicine_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtChsCode.Text = "";
                lblMsg.Text = "";
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    lblBarCode.Text = "条形码";
                    SelectStoragePermission = inStoragePermission;
                    CheckRolePermission();
                    if (!chkNewDataBase.Checked)
                    {
                        GridColumnOrder();
                        tvwMedicine_AfterSelect(null, null);
                    }
                    else
                    {
                        ShowData(inStorageFCD.GetMdcInStorageByBarCode("******"));
                    }
                    // Loads the supplier list that matches the tab, so the supplier chosen for
                    // commit comes from the right list.
                    MdcSupplyFactory();
                }
                else
                {
                    lblBarCode.Text = "中药ID";
                    SelectStoragePermission = inChsStoragePermission;
                    CheckRolePermission();
                    if (!chkNewDataBase.Checked)
                    {
                        GridChsColumnOrder();
                        tvwChsMedicine_AfterSelect(null, null);
                    }
                    else
                    {
                        ShowChsData(inStorageFCD.GetMdcChsInStorageByID("******"));
                    }
                    MdcChsSupplyFactory();
                }
                // Unchecking create mode here raises chkNewDataBase_CheckedChanged only if it was
                // checked. That restores order mode after a create-mode tab switch.
                chkNewDataBase.Checked = false;
                ShowTotalPages();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region-----------------操作-----------------

        #region 导出

        /// <summary>
        /// Exports the active grid to Excel. The file name gets a yyMMdd stamp of the current date
        /// (two-digit year, month, day), so exports made on the same day share a name.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    dgveInStorage.ToExcel("药品入库记录" + DateTime.Now.ToString("yyMMdd"), this);
                }
                else
                {
                    dgveInChsStorage.ToExcel("中药入库记录" + DateTime.Now.ToString("yyMMdd"), this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 药品删除数据

        private void dgveInStorage_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifier flags, so only a bare Delete key deletes. Shift+Delete
                // or Ctrl+Delete does not match.
                if (e.KeyData == Keys.Delete)
                {
                    Delete();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 删除数据

        private void dgveInChsStorage_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Delete)
                {
                    DeleteChs();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 药品条形码回车事件

        /// <summary>
        /// Looks up by the scanned barcode when Enter is pressed and opens the editor if anything
        /// is found. It records txtBarCode as focusCtrl and clears the box afterwards, ready for
        /// the next scan.
        /// </summary>
        private void txtBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    lblSum.Visible = false;
                    focusCtrl = txtBarCode;
                    var barCode = txtBarCode.Text.Trim();
                    var dtb = new DataTable();
                    int rowCount = 0;
                    // On the western tab the checked radio button picks the source: the current
                    // order (filtered by txtId), the append store or the dictionary. If none is
                    // checked, dtb stays an empty table.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (barCode != "")
                        {
                            if (rdoInStorage.Checked) dtb = inStorageFCD.GetInStorageByBarCode(barCode, txtId.Text);
                            if (rdoAppendInStorage.Checked) dtb = inStorageFCD.GetMdcInStorageByBarCode(barCode);
                            if (rdoDictionary.Checked) dtb = inStorageFCD.GetDictionaryMdcByBarCode(barCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dtb.Rows.Count);
                            rowCount = dtb.Rows.Count;
                            ShowData(dtb);
                        }
                        // rowCount stays 0 for an empty barcode, so no query runs and the editor
                        // does not open. A lookup with no matches gives the same result.
                        if (inStoragePermission.Edit & rowCount > 0) Edit();
                    }
                    else
                    {
                        // On the Chinese tab only in-storage mode is told apart. Every other mode
                        // uses the MdcChs lookup by ID.
                        if (barCode != "")
                        {
                            if (rdoInStorage.Checked) dtb = inStorageFCD.GetInChsStoragById(barCode);
                            else dtb = inStorageFCD.GetMdcChsInStorageByID(barCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dtb.Rows.Count);
                            rowCount = dtb.Rows.Count;
                            ShowChsData(dtb);
                        }
                        if (inChsStoragePermission.Edit & rowCount > 0) EditChs();
                    }
                    txtBarCode.Text = "";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 查找

        /// <summary>
        /// Opens the modal search dialog for the active tab (true for western, false for Chinese).
        /// Its Completed event is routed to Completing, and the dialog is disposed once ShowDialog
        /// returns.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            try
            {
                if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                {
                    var query = new FindInStorageFrm(true, new MdcRoomPermission(true));
                    query.Completed += Completing;
                    query.ShowDialog();
                    query.Dispose();
                }
                else
                {
                    var query = new FindInStorageFrm(false, new MdcRoomPermission(true));
                    query.Completed += Completing;
                    query.ShowDialog();
                    query.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 查找

        private void mnuFind_Click(object sender, EventArgs e)
        {
            btnFind_Click(null, null);
        }

        #endregion

        #region 条形码回车事件

        /// <summary>
        /// Looks up by the typed code when Enter is pressed, then decides between editing and
        /// adding. The source follows the same radio rules as the barcode box.
        /// </summary>
        private void txtChsCode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    lblSum.Visible = false;
                    focusCtrl = txtChsCode;
                    var barCode = txtChsCode.Text;
                    var dtb = new DataTable();
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (!barCode.Equals(""))
                        {
                            if (rdoInStorage.Checked) dtb = inStorageFCD.GetInStorageByChsCode(barCode, txtId.Text);
                            if (rdoAppendInStorage.Checked) dtb = inStorageFCD.GetMdcInStorageByChsCode(barCode);
                            if (rdoDictionary.Checked) dtb = inStorageFCD.GetDictionaryMdcByChsCode(barCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dtb.Rows.Count);
                            ShowData(dtb);
                        }
                        else
                        {
                            // An empty code in in-storage mode reloads the whole tree selection.
                            // In the other modes the grid is filled from a lookup by fixed
                            // literals instead.
                            if (rdoInStorage.Checked)
                            {
                                tvwMedicine_AfterSelect(null, null);
                            }
                            else
                            {
                                ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
                            }
                        }
                    }
                    else
                    {
                        if (!barCode.Equals(""))
                        {
                            if (rdoInStorage.Checked) dtb = inStorageFCD.GetInChsStorageByChsCode(barCode, txtId.Text);
                            if (rdoAppendInStorage.Checked) dtb = inStorageFCD.GetMdcChsInStorageByChsCode(barCode);
                            if (rdoDictionary.Checked) dtb = inStorageFCD.GetDictionaryMdcChsByChsCode(barCode);
                            lblMsg.Text = string.Format("找到:{0}条记录", dtb.Rows.Count);
                            ShowChsData(dtb);
                        }
                        else
                        {
                            if (rdoInStorage.Checked)
                            {
                                tvwChsMedicine_AfterSelect(null, null);
                            }
                            else
                            {
                                ShowChsData(inStorageFCD.GetInChsStoragById("******"));
                            }
                        }
                    }
                    // The follow-up action depends on the grid after the lookup. If rows are
                    // selected and the grid holds exactly one row, the editor opens. If nothing is
                    // selected, a new entry is added. With several rows and a selection, nothing
                    // opens.
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        if (dgveInStorage.SelectedRows.Count > 0)
                        {
                            if (dgveInStorage.RowCount == 1)
                            {
                                Edit();
                            }
                        }
                        else
                        {
                            Add();
                        }
                    }
                    else
                    {
                        if (dgveInChsStorage.SelectedRows.Count > 0)
                        {
                            if (dgveInChsStorage.RowCount == 1)
                            {
                                EditChs();
                            }
                        }
                        else
                        {
                            AddChs();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 追加库 入库单 字典 单选框

        /// <summary>
        /// Applies the data-source mode in place of whichever radio button changed. Only
        /// rdoInStorage.Checked is tested, so append and dictionary modes get the same layout.
        /// </summary>
        private void rdoAppendInStorage_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                // In-storage mode re-enables editing and committing according to
                // SelectStoragePermission. It shows the order-only columns and expands the tree
                // panel so categories can be picked.
                if (rdoInStorage.Checked)
                {
                    // The chained assignment gives the menu item and the button the same
                    // permission value.
                    mnuItemInStorage.Enabled = btnInStorage.Enabled = SelectStoragePermission.InStorageItem;
                    mnuItemAdd.Enabled = SelectStoragePermission.Add;
                    mnuItemDelete.Enabled = SelectStoragePermission.Delete;

                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        tvwMedicine_AfterSelect(null, null);
                        dgveInStorage.Columns["BatchNumber"].Visible = true; //生产批号
                        dgveInStorage.Columns["ProductionDate"].Visible = true; //生产日期
                        dgveInStorage.Columns["EffectiveDate"].Visible = true; //有效日期
                        dgveInStorage.Columns["InDate"].Visible = true; //入库日期
                        dgveInStorage.Columns["Worker"].Visible = true; //操作者
                        dgveInStorage.Columns["InSum"].Visible = true; //总人民币
                        btnCheck.Enabled = true;
                        dgveInStorage.Columns["Add"].Visible = SelectStoragePermission.Add;
                        dgveInStorage.Columns["Delete"].Visible = SelectStoragePermission.Delete;
                    }
                    else
                    {
                        tvwChsMedicine_AfterSelect(null, null);
                        cmsInStorage.Items["mnuItemDelete"].Enabled = SelectStoragePermission.Delete;
                        cmsInStorage.Items["mnuItemInStorage"].Enabled = SelectStoragePermission.InStorageItem;
                        btnCheck.Enabled = true;
                        dgveInChsStorage.Columns["InDate"].Visible = true;
                        dgveInChsStorage.Columns["Worker"].Visible = true;
                        dgveInChsStorage.Columns["Add"].Visible = SelectStoragePermission.Add;
                        dgveInChsStorage.Columns["Delete"].Visible = SelectStoragePermission.Delete;
                        dgveInChsStorage.Columns["InSum"].Visible = true;
                    }
                    spcMdc.Panel1Collapsed = false;
                    spcMdcChs.Panel1Collapsed = false;
                    btnLoadInPlan.Enabled = SelectStoragePermission.Load;
                    btnCheck.Enabled = true;
                    btnInStorage.Enabled = SelectStoragePermission.InStorageItem;
                }
                else
                {
                    // In lookup modes the order cannot be changed. Editing and committing are
                    // disabled, the order-only columns and the Count column are hidden, and the
                    // tree panels are collapsed.
                    mnuItemInStorage.Enabled = btnInStorage.Enabled = false;
                    mnuItemAdd.Enabled = false;
                    mnuItemDelete.Enabled = false;
                    lblSum.Visible = false;
                    if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                    {
                        // The grid is filled from a lookup by fixed literals, so no rows from the
                        // order stay on screen.
                        ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
                        dgveInStorage.Columns["BatchNumber"].Visible = false; //生产批号
                        dgveInStorage.Columns["ProductionDate"].Visible = false; //生产日期
                        dgveInStorage.Columns["EffectiveDate"].Visible = false; //有效日期
                        dgveInStorage.Columns["InDate"].Visible = false; //入库日期
                        dgveInStorage.Columns["Worker"].Visible = false; //操作者
                        dgveInStorage.Columns["Add"].Visible = false;
                        dgveInStorage.Columns["Delete"].Visible = false;
                        dgveInStorage.Columns["Count"].Visible = false;
                        dgveInStorage.Columns["InSum"].Visible = false; //总人民币
                        btnCheck.Enabled = false;
                    }
                    else
                    {
                        ShowChsData(inStorageFCD.GetInChsStoragById("******"));
                        cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                        cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                        dgveInChsStorage.Columns["Count"].Visible = false;
                        dgveInChsStorage.Columns["InDate"].Visible = false;
                        dgveInChsStorage.Columns["Worker"].Visible = false;
                        dgveInChsStorage.Columns["Add"].Visible = false;
                        dgveInChsStorage.Columns["Delete"].Visible = false;
                        dgveInChsStorage.Columns["InSum"].Visible = false;
                        btnCheck.Enabled = false;
                    }
                    spcMdc.Panel1Collapsed = true;
                    spcMdcChs.Panel1Collapsed = true;
                    btnLoadInPlan.Enabled = false;
                    btnCheck.Enabled = false;
                    btnInStorage.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 表格供应厂商选中事件

        /// <summary>
        /// Stores the Code of the chosen Bind item in the combo's Tag and clears the supplier error
        /// flagged by the commit handler. An item that is not a Bind leaves the Tag unchanged.
        /// </summary>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            error.Clear();
            var data = cboSupplyFactory.SelectedItem as Bind;
            if (data != null)
            {
                cboSupplyFactory.Tag = data.Code;
            }
        }

        #endregion

        #region 搜索符合条件药品字典

        /// <summary>
        /// Opens the dictionary browser modally for the active tab (true for western, false for
        /// Chinese) and disposes it when it closes.
        /// </summary>
        private void btnDictionary_Click(object sender, EventArgs e)
        {
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                var baseInfoFrm = new BaseInfoFrm(true, "字典目录");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
            }
            else
            {
                var baseInfoFrm = new BaseInfoFrm(false, "字典目录");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
            }
        }

        #endregion

        #region chkNewDataBase_CheckedChanged

        /// <summary>
        /// Switches the form between create mode and order mode. Create mode disables the order,
        /// report and commit actions, collapses the tree panels, selects the dictionary source and
        /// shows the code lookup boxes. It also disables paging backwards and puts pnlCreateDB in
        /// place of pnlOrder.
        /// </summary>
        private void chkNewDataBase_CheckedChanged(object sender, EventArgs e)
		{
            if (chkNewDataBase.Checked)
            {
                btnInStorageOrder.Enabled = false;
                btnReport.Enabled = false;
                btnCancel.Enabled = false;

                rdoInStorage.Visible = false;
                spcMdc.Panel1Collapsed = true;
                spcMdcChs.Panel1Collapsed = true;
                rdoDictionary.Checked = true;

                btnLoadInPlan.Enabled = false;
                btnCheck.Enabled = false;
                btnInStorage.Enabled = false;

                rdoAppendInStorage.Visible = false;
                lblList.Visible = true;
                rdoDictionary.Visible = true;
                btnDictionary.Visible = true;
                lblBarCode.Visible = true;
                txtBarCode.Visible = true;
                lblChsCode.Visible = true;
                txtChsCode.Visible = true;

                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
                pnlCreateDB.Visible = true;
                pnlOrder.Visible = false;
                // pnlCreateDB takes pnlOrder's height so the layout does not shift when the panels
                // are swapped.
                pnlCreateDB.Height = pnlOrder.Height;
            }
            else
            {
                // Leaving create mode restores the order actions from the active permission set
                // and hides the lookup boxes. It selects the append source and jumps to the last
                // page.
                btnInStorageOrder.Enabled = true;
                btnReport.Enabled = true;

                rdoInStorage.Visible = false;
                spcMdc.Panel1Collapsed = false;
                spcMdcChs.Panel1Collapsed = false;
                rdoInStorage.Checked = false;

                btnLoadInPlan.Enabled = SelectStoragePermission.Load;
                btnCheck.Enabled = true;
                btnInStorage.Enabled = SelectStoragePermission.InStorageItem; ;

                rdoAppendInStorage.Visible = false;
                lblList.Visible = false;
                // The dictionary option is offered again only while the order is not yet
                // committed.
                if (IsInStoraged)
                {
                    rdoDictionary.Visible = false;
                    btnDictionary.Visible = false;
                }
                else
                {
                    rdoDictionary.Visible = true;
                    btnDictionary.Visible = true;
                }
                lblBarCode.Visible = false;
                txtBarCode.Visible = false;
                lblChsCode.Visible = false;
                txtChsCode.Visible = false;

                rdoAppendInStorage.Checked = true;
                pnlCreateDB.Visible = false;
                pnlOrder.Visible = true;
                btnLast_Click(null, null);
            }
            // IsCreate is updated only after the branch has run, so anything called inside the
            // branch, such as btnLast_Click, still sees the previous value.
            IsCreate = chkNewDataBase.Checked;
        }

        #endregion

        /// <summary>
        /// Lets the user pick an existing order in a modal dialog (true for western, false for
        /// Chinese). On OK its voucher view is shown and paged, and lblIsIn is hidden. The dialog
        /// is disposed whatever the result.
        /// </summary>
        private void btnInStorageOrder_Click(object sender, EventArgs e)
        {
            // A tab name that matches neither case keeps this western-medicine dialog.
            var query = new InStorageOrder(true);
            switch (tbcMedicine.SelectedTab.Name)
            {
                case "tabMdcPage":
                    query = new InStorageOrder(true);
                    break;

                case "tabChsMdcPage":
                    query = new InStorageOrder(false);
                    break;
            }
            if (query.ShowDialog() == DialogResult.OK)
            {
                ShowData(query.CurMdcInVouchersView);
                ShowTotalPages();
                lblIsIn.Visible = false;
            }
            query.Dispose();
        }
       

        #endregion
    }
}
