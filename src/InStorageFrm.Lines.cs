/*
 * Receives stock into storage for two grids: regular medicines in dgveInStorage and items keyed by
 * ChsMdcID in dgveInChsStorage. Storing a ChsMdcID row checks its cells and then writes room,
 * batch and history records through inStorageFCD. It then deletes the pending record and hides the
 * row, and the batch loop skips hidden rows. Add, edit and delete are gated by
 * rdoDictionary.Visible and a permission object, and open an edit dialog where Yes means store now
 * and OK means save only. The plan import brings planned rows into pending records, filtered by
 * supplier. Every path shares txtId.Text as the storage id, cboSupplyFactory as the supplier, and
 * the optional progress callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Windows;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 入库
    /// </summary>
    public partial class InStorageFrm : Form
    {
        /// <summary>
        /// Stores one ChsMdcID row: validates it, resolves a clash with an earlier entry on the
        /// same date, then writes the room, batch and history records. A row that fails validation
        /// is painted red and left visible, so the next batch run tries it again.
        /// </summary>
        private void InChsStorage(DataGridViewRow curRow)
        {
            // Room and batch models are built before validation; for a rejected row they are
            // simply discarded.
            MdcChsRoom chsRoom = inStorageFCD.ToMdcChsRoom(curRow);
            MdcChsBatch chsBatch = inStorageFCD.ToMdcChsBatch(curRow);

            if (curRow.Cells["ChsMdcID"].Value.ToString() == "")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            // The empty-text test runs first, and because || short-circuits, Convert.ToDecimal
            // only sees non-empty text. Both blank and zero counts are rejected.
            if (curRow.Cells["Count"].Value.ToString() == "" || Convert.ToDecimal(curRow.Cells["Count"].Value) == 0)
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            if (curRow.Cells["Price"].Value.ToString() == "" || Convert.ToDecimal(curRow.Cells["Price"].Value) == 0)
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            InChsStorageHistory iInChsStorageHistory = inStorageFCD.ToInChsStorageHistory(curRow);

            // The chained assignment gives the batch and the history entry the same date, so the
            // two records stay matched.
            chsBatch.InStorageDate = iInChsStorageHistory.InStorageDate = dtpInStorage.Value;
            // A history entry for this ChsMdcID on the chosen date means the item was already
            // stored. The user must confirm, or the method returns and writes nothing.
            if (inStorageFCD.IsInChsStoreHistory(iInChsStorageHistory.ChsMdcID, iInChsStorageHistory.InStorageDate))
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？", iInChsStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // The date is moved forward one day at a time until a free day is found. If
                    // day D and D+1 both have history, the loop tries D+1 and then D+2, and keeps
                    // D+2. Shifted dates use Value.Date, so they carry no time of day, while an
                    // unshifted date keeps the picker's time.
                    double day = 0;
                    do
                    {
                        day += 1;
                        chsBatch.InStorageDate = iInChsStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(day);
                    } while (inStorageFCD.IsInChsStoreHistory(iInChsStorageHistory.ChsMdcID, iInChsStorageHistory.InStorageDate));
                }
                else
                {
                    return;
                }
            }
            // Each write runs only when the previous one reports at least one affected row. Once
            // the batch insert succeeds, the cleanup, history and delete calls run without further
            // checks.
            if (inStorageFCD.IsMdcChsRoomExistID(chsRoom.ID))
            {
                if (inStorageFCD.UpdateMdcChsRoomInfo(chsRoom) > 0)
                {
                    // ToMdcChsBatchStorage adjusts the batch before it is inserted. It is called
                    // only when the room already exists, not for a new room.
                    ToMdcChsBatchStorage(chsBatch);
                    if (inStorageFCD.InsertMdcChsBatch(chsBatch) > 0)
                    {
                        inStorageFCD.InStorageDeleteChsBatch(chsRoom.ID);
                        inStorageFCD.InsertInChsStorageHistory(iInChsStorageHistory);
                        inStorageFCD.DeleteInChsStorage(chsRoom.ID, chsRoom.Name, txtId.Text);
                        // Hiding the row marks it as done, and the batch overload below skips rows
                        // that are not visible.
                        curRow.Visible = false;
                    }
                }
            }
            else
            {
                // A new room gets a room insert followed by a batch insert.
                // InStorageDeleteChsBatch is not called on this branch.
                if (inStorageFCD.InsertMdcChsRoom(chsRoom) > 0)
                {
                    if (inStorageFCD.InsertMdcChsBatch(chsBatch) > 0)
                    {
                        inStorageFCD.InsertInChsStorageHistory(iInChsStorageHistory);
                        inStorageFCD.DeleteInChsStorage(chsRoom.ID, chsRoom.Name, txtId.Text);
                        curRow.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// 饮片入库
        /// </summary>
        private void InChsStorage()
        {
            // Binding is suspended around each row because WinForms will not hide a row at the
            // currency manager's current position while binding is active. InChsStorage(row) hides
            // rows on success.
            BindingManagerBase manager = BindingContext[dgveInChsStorage.DataSource];

            // Progress is index * 100 / count in integer arithmetic, and count includes hidden
            // rows. With 4 rows, index 1 reports 25 and index 3 reports 75, so 100 only comes from
            // the final call.
            int count = dgveInChsStorage.Rows.Count;
            int index;
            foreach (DataGridViewRow curRow in dgveInChsStorage.Rows)
            {
                index = dgveInChsStorage.Rows.IndexOf(curRow);
                // Supplier and storage id are stamped on every row, hidden or not, before the
                // visible ones are stored. The history and delete calls therefore use the form's
                // current values.
                curRow.Cells["SupplyFactory"].Value = cboSupplyFactory.Text;
                curRow.Cells["SupplyFactoryCode"].Value = cboSupplyFactory.Tag as string;
                curRow.Cells["InStorageID"].Value = txtId.Text;
                if (curRow.Visible)
                {
                    manager.SuspendBinding();
                    InChsStorage(curRow);
                    manager.ResumeBinding();

                    if (progress != null)
                    {
                        progress(index * 100 / count);
                    }
                }
            }
            progress(100);
        }

        #region 编辑饮片信息
        /// <summary>
        /// 编辑饮片信息

        /// </summary>
        private void EditChs()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inChsStoragePermission.Edit)
            {
                return;
            }
            // The dialog starts from a view filled from dgveInChsStorage by Tool.ToModelValue. The
            // form's supplier and storage id then replace what came from the grid.
            InChsStorageView inChsStorageView = Tool.ToModelValue(dgveInChsStorage, new InChsStorageView()) as InChsStorageView;
            //设置EditInStorage的供应商，试验单位，库房ID属性
            if (cboSupplyFactory.Tag != null)
            {
                inChsStorageView.SupplyFactory = cboSupplyFactory.Text;
                inChsStorageView.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            }
            inChsStorageView.InStorageID = txtId.Text;
            InChsStorageEdit frm = new InChsStorageEdit(inChsStorageView, inChsStoragePermission, chkNewDataBase.Checked);
            // Yes copies the edited values into the selected row and stores that row at once. OK
            // only copies the values back. Any other result reloads the grid through the refresh
            // menu handler, but only in rdoInStorage mode.
            switch (frm.ShowDialog())
            {
                case DialogResult.Yes://入库
                    ShowData(frm.CurInChsStorageView);
                    BindingManagerBase manager = BindingContext[dgveInChsStorage.DataSource];

                    // The suspension has the same reason as in the batch loop: storing a row may
                    // hide the current row.
                    manager.SuspendBinding();
                    InChsStorage(dgveInChsStorage.SelectedRows[0]);
                    manager.ResumeBinding();
                    break;

                case DialogResult.OK://保存
                    ShowData(frm.CurInChsStorageView);
                    break;
                default://利用分类检索刷新数据
                    if (rdoInStorage.Checked)
                    {
                        mnuItemRefresh_Click(null, null);
                    }
                    break;
            }
            // In the other search mode, the grid is reloaded from GetInChsStoragById instead of
            // the refresh handler.
            if (!rdoInStorage.Checked)
            {
                ShowChsData(inStorageFCD.GetInChsStoragById("******"));
            }
            //清空编码
            txtChsCode.Text = "";

            txtBarCode.Text = "";

            focusCtrl.Focus();
        }
        #endregion

        #region 添加饮片信息
        /// <summary>
        /// 添加饮片信息

        /// </summary>
        private void AddChs()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inChsStoragePermission.Add)
            {
                return;
            }
            //创建进库对象


            InChsStorageView inChsStorageView = new InChsStorageView();
            // The type comes from the tree. A tagged node supplies both name and code. An untagged
            // node supplies only the name of the first child of the first root, and TypeCode is
            // left unset. With no selected node, Type keeps its default.
            if (tvwChsMedicine.SelectedNode != null)
            {
                if (tvwChsMedicine.SelectedNode.Tag != null)
                {
                    inChsStorageView.Type = tvwChsMedicine.SelectedNode.Text;
                    inChsStorageView.TypeCode = tvwChsMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    inChsStorageView.Type = tvwChsMedicine.Nodes[0].FirstNode.Text;
                }
            }
            //设置EditInStorage的供应商，试验单位，库房ID属性
            if (cboSupplyFactory.Tag != null)
            {
                inChsStorageView.SupplyFactory = cboSupplyFactory.Text;
                inChsStorageView.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            }
            inChsStorageView.InStorageID = txtId.Text;
            InChsStorageEdit frm = new InChsStorageEdit(inChsStorageView, inChsStoragePermission, chkNewDataBase.Checked);
            // Yes stores the new item straight from the dialog's view model without touching the
            // grid. OK reloads the grid. Any other result does nothing here, unlike EditChs.
            switch (frm.ShowDialog())
            {
                case DialogResult.Yes:  // 入库
                    InChsStorage(frm.CurInChsStorageView);
                    break;
                case DialogResult.OK:   // 保存
                    mnuItemRefresh_Click(null, null);
                    break;
            }
        }
        #endregion

        #region 删除饮片信息
        /// <summary>
        /// 删除饮片信息
        /// </summary>
        private void DeleteChs()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inChsStoragePermission.Delete)
            {
                return;
            }

            // Only the first selected row is deleted. The pending record is removed by ChsMdcID,
            // Name and storage id, and the grid row is removed directly instead of reloading.
            if (dgveInChsStorage.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", dgveInChsStorage.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    inStorageFCD.DeleteInChsStorage(dgveInChsStorage.SelectedRows[0].Cells["ChsMdcID"].Value.ToString(), dgveInChsStorage.SelectedRows[0].Cells["Name"].Value.ToString(), txtId.Text);
                    dgveInChsStorage.Rows.Remove(dgveInChsStorage.SelectedRows[0]);
                }
            }
        }
        #endregion

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="inStorage"></param>
        private void ShowData(InChsStorageView inStorage)
        {
            // Copies the view into the first selected row, so a row must be selected. Dates are
            // written as yyyy-MM-dd text. Cells not listed here, such as InStorageID, keep their
            // values.
            dgveInChsStorage.SelectedRows[0].Cells["ChsCode"].Value = inStorage.ChsCode;
            dgveInChsStorage.SelectedRows[0].Cells["ChsMdcID"].Value = inStorage.ChsMdcID;
            dgveInChsStorage.SelectedRows[0].Cells["Count"].Value = inStorage.Count;
            dgveInChsStorage.SelectedRows[0].Cells["InDate"].Value = inStorage.InDate.ToString("yyyy-MM-dd");
            dgveInChsStorage.SelectedRows[0].Cells["Name"].Value = inStorage.Name;
            dgveInChsStorage.SelectedRows[0].Cells["Price"].Value = inStorage.Price;
            dgveInChsStorage.SelectedRows[0].Cells["ProductionArea"].Value = inStorage.ProductionArea;
            dgveInChsStorage.SelectedRows[0].Cells["ProductionAreaCode"].Value = inStorage.ProductionAreaCode;
            dgveInChsStorage.SelectedRows[0].Cells["Standards"].Value = inStorage.Standards;
            dgveInChsStorage.SelectedRows[0].Cells["SupplyFactory"].Value = inStorage.SupplyFactory;
            dgveInChsStorage.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inStorage.SupplyFactoryCode;
            dgveInChsStorage.SelectedRows[0].Cells["Type"].Value = inStorage.Type;
            dgveInChsStorage.SelectedRows[0].Cells["TypeCode"].Value = inStorage.TypeCode;
            dgveInChsStorage.SelectedRows[0].Cells["Unit"].Value = inStorage.Unit;
            dgveInChsStorage.SelectedRows[0].Cells["UnitCode"].Value = inStorage.UnitCode;
            dgveInChsStorage.SelectedRows[0].Cells["Worker"].Value = inStorage.Worker;
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="inStorage"></param>
        private void ShowData(InStorageView inStorage)
        {
            // Copies the view into the medicine grid's first selected row. It also covers barcode,
            // batch number, effective and production dates, license, production factory and drug
            // form.
            dgveInStorage.SelectedRows[0].Cells["BarCode"].Value = inStorage.BarCode;
            dgveInStorage.SelectedRows[0].Cells["BatchNumber"].Value = inStorage.BatchNumber;
            dgveInStorage.SelectedRows[0].Cells["ChsCode"].Value = inStorage.ChsCode;
            dgveInStorage.SelectedRows[0].Cells["Count"].Value = inStorage.Count;
            dgveInStorage.SelectedRows[0].Cells["EffectiveDate"].Value = inStorage.EffectiveDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["InDate"].Value = inStorage.InDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["LicenseTitle"].Value = inStorage.LicenseTitle;
            dgveInStorage.SelectedRows[0].Cells["Name"].Value = inStorage.Name;
            dgveInStorage.SelectedRows[0].Cells["Price"].Value = inStorage.Price;
            dgveInStorage.SelectedRows[0].Cells["ProductionDate"].Value = inStorage.ProductionDate.ToString("yyyy-MM-dd");
            dgveInStorage.SelectedRows[0].Cells["ProductionFactory"].Value = inStorage.ProductionFactory;
            dgveInStorage.SelectedRows[0].Cells["ProductionFactoryCode"].Value = inStorage.ProductionFactoryCode;
            dgveInStorage.SelectedRows[0].Cells["Standards"].Value = inStorage.Standards;
            dgveInStorage.SelectedRows[0].Cells["SupplyFactory"].Value = inStorage.SupplyFactory;
            dgveInStorage.SelectedRows[0].Cells["SupplyFactoryCode"].Value = inStorage.SupplyFactoryCode;
            dgveInStorage.SelectedRows[0].Cells["Type"].Value = inStorage.Type;
            dgveInStorage.SelectedRows[0].Cells["TypeCode"].Value = inStorage.TypeCode;
            dgveInStorage.SelectedRows[0].Cells["Unit"].Value = inStorage.Unit;
            dgveInStorage.SelectedRows[0].Cells["UnitCode"].Value = inStorage.UnitCode;
            dgveInStorage.SelectedRows[0].Cells["Worker"].Value = inStorage.Worker;
            dgveInStorage.SelectedRows[0].Cells["DrugForm"].Value = inStorage.DrugForm;
            dgveInStorage.SelectedRows[0].Cells["DrugFormCode"].Value = inStorage.DrugFormCode;
        }

        #region 添加药剂信息
        /// <summary>
        /// 添加药剂信息
        /// </summary>
        private void Add()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inStoragePermission.Add)
            {
                return;
            }
            // Defaults follow the same rules as AddChs: the type comes from the tree node and the
            // supplier from the combo when it has a Tag.
            InStorageView inStorageView = new InStorageView();
            if (tvwMedicine.SelectedNode != null)
            {
                if (tvwMedicine.SelectedNode.Tag != null)
                {
                    inStorageView.Type = tvwMedicine.SelectedNode.Text;
                    inStorageView.TypeCode = tvwMedicine.SelectedNode.Tag as string;
                }
                else
                {
                    inStorageView.Type = tvwMedicine.Nodes[0].FirstNode.Text;
                }
            }
            //设置EditInStorage的供应商，试验单位，库房ID属性
            if (cboSupplyFactory.Tag != null)
            {
                inStorageView.SupplyFactory = cboSupplyFactory.Text;
                inStorageView.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            }
            inStorageView.InStorageID = txtId.Text;
            InStorageEdit frm = new InStorageEdit(inStorageView, inStoragePermission, chkNewDataBase.Checked);
            // Unlike AddChs, a Yes result both stores the item and refreshes the grid.
            switch (frm.ShowDialog())
            {
                case DialogResult.Yes:  // 入库
                    InStorage(frm.CurInStorageView);
                    mnuItemRefresh_Click(null, null);
                    break;
                case DialogResult.OK:   // 保存
                    mnuItemRefresh_Click(null, null);
                    break;
            }
        }
        #endregion

        #region 编辑药剂信息
        /// <summary>
        /// 编辑药剂信息
        /// </summary>
        private void Edit()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inStoragePermission.Edit)
            {
                return;
            }
            // The dialog view is filled from dgveInStorage, then the form's supplier and storage
            // id are applied.
            InStorageView inStorageView = Tool.ToModelValue(dgveInStorage, new InStorageView()) as InStorageView;
            //设置EditInStorage的供应商，试验单位，库房ID属性
            if (cboSupplyFactory.Tag != null)
            {
                inStorageView.SupplyFactory = cboSupplyFactory.Text;
                inStorageView.SupplyFactoryCode = cboSupplyFactory.Tag as string;
            }
            inStorageView.InStorageID = txtId.Text;
            InStorageEdit frm = new InStorageEdit(inStorageView, inStoragePermission, chkNewDataBase.Checked);
            switch (frm.ShowDialog())
            {
                case DialogResult.Yes:  // 入库
                    ShowData(frm.CurInStorageView);
                    // Binding is suspended because InStorage(row) may hide the selected row, which
                    // is the current position.
                    BindingManagerBase manager = BindingContext[dgveInStorage.DataSource];

                    manager.SuspendBinding();
                    InStorage(dgveInStorage.SelectedRows[0]);
                    manager.ResumeBinding();
                    break;
                case DialogResult.OK:   // 保存
                    ShowData(frm.CurInStorageView);
                    break;
                default:
                    if (rdoInStorage.Checked)
                    {
                        mnuItemRefresh_Click(null, null);
                    }
                    break;
            }
            // Outside rdoInStorage mode, the selected row is filled from GetInStorageByBarCode.
            if (!rdoInStorage.Checked)
            {
                ShowData(inStorageFCD.GetInStorageByBarCode("******", "***"));
            }
            //清空编码
            txtChsCode.Text = "";

            txtBarCode.Text = "";

            focusCtrl.Focus();
        }
        #endregion

        #region 删除药剂
        /// <summary>
        /// 删除药剂
        /// </summary>
        private void Delete()
        {
            //没有选择数据库则不允许编辑
            if (!rdoDictionary.Visible)
            {
                return;
            }
            //判断权限
            if (!inStoragePermission.Delete)
            {
                return;
            }

            // Medicine records are deleted by BarCode, Name and storage id, while ChsMdcID records
            // are deleted by ChsMdcID.
            if (dgveInStorage.SelectedRows.Count > 0)
            {
                if (MessageBox.Show(string.Format("确定删除［{0}］记录吗？", dgveInStorage.SelectedRows[0].Cells["Name"].Value.ToString()), "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    inStorageFCD.DeleteInStorage(dgveInStorage.SelectedRows[0].Cells["BarCode"].Value.ToString(), dgveInStorage.SelectedRows[0].Cells["Name"].Value.ToString(), txtId.Text);
                    dgveInStorage.Rows.Remove(dgveInStorage.SelectedRows[0]);
                }
            }
        }
        #endregion

        #region 导入计划表
        /// <summary>
        /// 导入计划表
        /// </summary>
        private void LoadInPlan()
        {
            // When no supplier is selected, every plan row is imported. Otherwise only rows whose
            // SupplyFactoryCode equals the selected Bind's Code are imported.
            Bind inStorageSupplyFactory = cboSupplyFactory.SelectedItem as Bind;
            DataTable dt = inStorageFCD.GetInterPlan();
            if (progress != null)
            {
                progress(0);
            }
            InStorage iInStorage;
            foreach (DataRow curRow in dt.Rows)
            {
                iInStorage = inStorageFCD.ToInStorage(curRow);
                iInStorage.InStorageID = txtId.Text;
                // The SelectedItem null test comes first, so inStorageSupplyFactory.Code is only
                // read when an item is selected.
                if ((cboSupplyFactory.SelectedItem == null) || inStorageSupplyFactory.Code.Equals(iInStorage.SupplyFactoryCode))
                {
                    // A pending record with the same barcode, name and storage id is updated.
                    // Otherwise a new record is inserted, but only if IsPlanInStore reports
                    // nothing for that barcode and InDate.
                    if (inStorageFCD.IsInStorageExistName(iInStorage.BarCode, iInStorage.Name, txtId.Text))
                    {
                        inStorageFCD.UpdateInStorage(iInStorage);
                    }
                    else
                    {
                        if (!inStorageFCD.IsPlanInStore(iInStorage.BarCode, iInStorage.InDate))
                        {
                            inStorageFCD.InsertInStorage(iInStorage);
                        }
                    }
                    if (progress != null)
                    {
                        // Progress is reported only for rows that pass the supplier filter, but
                        // the index counts all rows. With 10 rows, a matching row at index 5
                        // reports 50.
                        progress(dt.Rows.IndexOf(curRow) * 100 / dt.Rows.Count);
                    }
                }
            }

            if (progress != null)
            {
                progress(100);
            }
            MessageBox.Show("载入数据完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The tree handler is called with null arguments to reload the grid for the selected
            // node.
            tvwMedicine_AfterSelect(null, null);
        }

        /// <summary>
        /// 导入植物计划表
        /// </summary>
        private void LoadInChsPlan()
        {
            // This import compares against the combo's Tag string, not the selected item's Code.
            // The null test on SelectedItem still guards the comparison. Unlike LoadInPlan, it
            // sends no starting progress(0).
            string inStorageSupplyFactory = cboSupplyFactory.Tag as string;
            DataTable dt = inStorageFCD.GetInterChsPlan();

            InChsStorage iInChsStorage;
            foreach (DataRow curRow in dt.Rows)
            {
                iInChsStorage = inStorageFCD.ToInChsStorage(curRow);
                iInChsStorage.InStorageID = txtId.Text;
                if ((cboSupplyFactory.SelectedItem == null) || inStorageSupplyFactory.Equals(iInChsStorage.SupplyFactoryCode))
                {
                    // The pending record is matched on ChsMdcID, name and storage id. Otherwise a
                    // new one is inserted only when IsPlanInChsStore finds nothing for that
                    // ChsMdcID and InDate.
                    if (inStorageFCD.IsInChsStorageExistName(iInChsStorage.ChsMdcID, iInChsStorage.Name, txtId.Text))
                    {
                        inStorageFCD.UpdateInChsStorage(iInChsStorage);
                    }
                    else
                    {
                        if (!inStorageFCD.IsPlanInChsStore(iInChsStorage.ChsMdcID, iInChsStorage.InDate))
                        {
                            inStorageFCD.InsertInChsStorage(iInChsStorage);
                        }
                    }
                    if (progress != null)
                    {
                        progress(dt.Rows.IndexOf(curRow) * 100 / dt.Rows.Count);
                    }
                }
            }

            if (progress != null)
            {
                progress(100);
            }
            MessageBox.Show("载入数据完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            tvwChsMedicine_AfterSelect(null, null);
        }
        #endregion

        #region 快捷键
        /// <summary>
        /// 快捷键处理
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Insert and Home choose the medicine or ChsMdcID action from the selected tab's
                // name. End runs the store action only in rdoInStorage mode, but the key is marked
                // handled in either mode.
                switch (keyData)
                {
                    case Keys.Insert:   // 添加
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            Add();
                        }
                        else
                        {
                            AddChs();
                        }
                        return true;
                    case Keys.Home:     // 编辑
                        if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                        {
                            Edit();
                        }
                        else
                        {
                            EditChs();
                        }
                        return true;
                    case Keys.End:      // 入库
                        if (rdoInStorage.Checked)
                        {
                            mnuItemInStorage_Click(null, null);
                        }
                        return true;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception ex)
            {
                // An error in an action is shown, and then the key still goes to the base handler.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        #endregion

        private void tvwMedicine_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Selecting a node clears both code boxes and switches to rdoInStorage mode before
                // loading rows.
                txtBarCode.Text = "";
                txtChsCode.Text = "";
                rdoInStorage.Checked = true;
                if (tvwMedicine.SelectedNode != null)
                {
                    DataTable dt = new DataTable();
                    // The medicine permissions become the active set while this tree drives the
                    // grid.
                    SelectStoragePermission = inStoragePermission;
                    // An untagged node loads every pending record for the storage id. A tagged
                    // node checks role permission first, then loads only records whose type code
                    // equals the node's Tag. The label shows the node text and the row count.
                    if (tvwMedicine.SelectedNode.Tag == null)
                    {
                        dt = inStorageFCD.GetInStorage(txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dt.Rows.Count);
                        ShowData(dt);
                        ComputeMdc();
                    }
                    else
                    {
                        CheckRolePermission();
                        dt = inStorageFCD.GetInStorage(tvwMedicine.SelectedNode.Tag as string, txtId.Text);
                        lblMsg.Text = string.Format("{0}:{1}条记录", tvwMedicine.SelectedNode.Text, dt.Rows.Count);
                        ShowData(dt);
                        ComputeMdc();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInStorage_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A RowIndex of -1 is the column header, so double-clicking a header never opens
                // the editor.
                if (e.RowIndex > -1 && inStoragePermission.Edit)
                {
                    Edit();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgveInStorage_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes mean header cells. Columns named Delete, Add and Edit act as
                // row buttons, and clicks on other columns do nothing.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    switch (dgveInStorage.Columns[e.ColumnIndex].Name)
                    {
                        case "Delete":
                            Delete();
                            break;
                        case "Add":
                            Add();
                            break;
                        case "Edit":
                            Edit();
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnLoadInPlan_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel aborts the import. Otherwise the selected tab's name chooses which plan
                // is imported, and any other tab does nothing.
                if (MessageBox.Show("如果载入计划，当前的记录将更新。\n是否确定载入计划？", "提示：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    return;
                }
                switch (tbcMedicine.SelectedTab.Name)
                {
                    case "tabMdcPage":
                        LoadInPlan();
                        break;
                    case "tabChsMdcPage":
                        LoadInChsPlan();
                        break;
                }
            }
            catch (Exception ex)
            {
                // An import can fail after some progress has been reported, so Completing(100) is
                // called before the error is shown.
                Completing(100);
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InStorageFrm_Load(object sender, EventArgs e)
        {
        }
    }
}
