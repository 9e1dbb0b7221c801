/*
 * Builds the columns of the Chinese-herbal grid, sets column visibility and context-menu items on
 * both grids, and moves pending receipts into stock. Each stock-in path uses inStorageFCD to turn
 * a view or grid row into a room record, a batch and a history entry, and stamps them with the
 * date from dtpInStorage. If history already holds that key on that date, the user is asked to
 * continue, and the date then moves forward one day at a time until a free day is found. The room
 * record is then updated or inserted; only when that write and the batch insert both report
 * affected rows are the history written and the pending receipt under txtId deleted. The bulk
 * InStorage copies supplier and receipt number into each row, runs the row overload on visible
 * rows, and reports percent through progress.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    public partial class InStorageFrm : Form
    {
        #region 主窗体
        /// <summary>
        /// 中药材字典窗体初始化
        /// </summary>
        private void InitMdcChsGrid()
        {
            // Clearing first lets this method run again without stacking duplicate columns. With
            // AutoGenerateColumns off, binding a DataTable adds nothing of its own, so only the
            // columns built below appear, each filled through its DataPropertyName.
            dgveInChsStorage.Columns.Clear();

            dgveInChsStorage.AutoGenerateColumns = false;
            DataGridViewTextBoxColumn colType = new DataGridViewTextBoxColumn();
            colType.HeaderText = "分类";
            colType.DataPropertyName = "Type";
            colType.Name = "Type";
            colType.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colType);

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            colName.HeaderText = "名称";
            colName.DataPropertyName = "Name";
            colName.Name = "Name";
            colName.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colName);

            DataGridViewTextBoxColumn colUnit = new DataGridViewTextBoxColumn();
            colUnit.HeaderText = "单位";
            colUnit.DataPropertyName = "Unit";
            colUnit.Name = "Unit";
            colUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colUnit);


            // Count, Price and InSum use the library's numeric edit column, and DecimalLength
            // differs for each: 0 for Count, 4 for Price and 2 for InSum.
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colCount = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colCount.HeaderText = "采购数量";
            colCount.DataPropertyName = "Count";
            colCount.Name = "Count";
            colCount.DecimalLength = 0;
            colCount.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colCount);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colPrice = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colPrice.HeaderText = "进价";
            colPrice.DataPropertyName = "Price";
            colPrice.Name = "Price";
            colPrice.DecimalLength = 4;
            colPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colPrice);

            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn colSum = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            colSum.HeaderText = "金额";
            colSum.DataPropertyName = "InSum";
            colSum.Name = "InSum";
            colSum.DecimalLength = 2;
            colSum.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colSum);

            DataGridViewTextBoxColumn colProductionArea = new DataGridViewTextBoxColumn();
            colProductionArea.HeaderText = "产地";
            colProductionArea.DataPropertyName = "ProductionArea";
            colProductionArea.Name = "ProductionArea";
            colProductionArea.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colProductionArea);

            DataGridViewTextBoxColumn colStandards = new DataGridViewTextBoxColumn();
            colStandards.HeaderText = "规格";
            colStandards.DataPropertyName = "Standards";
            colStandards.Name = "Standards";
            colStandards.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colStandards);

            DataGridViewTextBoxColumn colSupplyFactory = new DataGridViewTextBoxColumn();
            colSupplyFactory.HeaderText = "供应厂商";
            colSupplyFactory.DataPropertyName = "SupplyFactory";
            colSupplyFactory.Name = "SupplyFactory";
            colSupplyFactory.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colSupplyFactory);


            // InDate uses the library's calendar column instead of a text box and is bound the
            // same way as the other columns.
            CalmeVik.CSharp.Ctrl.CalendarColumn colInDate = new CalmeVik.CSharp.Ctrl.CalendarColumn();
            colInDate.HeaderText = "计划时间";
            colInDate.DataPropertyName = "InDate";
            colInDate.Name = "InDate";
            colInDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colInDate);

            // The ID, receipt-number and code columns are bound like the visible ones; ShowChsData
            // toggles none of them, so their display is left to the rest of the form.
            DataGridViewTextBoxColumn colChsMdcID = new DataGridViewTextBoxColumn();
            colChsMdcID.HeaderText = "ID";
            colChsMdcID.DataPropertyName = "ChsMdcID";
            colChsMdcID.Name = "ChsMdcID";
            colChsMdcID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colChsMdcID);

            DataGridViewTextBoxColumn colInStorageID = new DataGridViewTextBoxColumn();
            colInStorageID.HeaderText = "入库单号";
            colInStorageID.DataPropertyName = "InStorageID";
            colInStorageID.Name = "InStorageID";
            colInStorageID.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colInStorageID);

            DataGridViewTextBoxColumn coltypeCode = new DataGridViewTextBoxColumn();
            coltypeCode.HeaderText = "分类代码";
            coltypeCode.DataPropertyName = "TypeCode";
            coltypeCode.Name = "TypeCode";
            coltypeCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(coltypeCode);

            DataGridViewTextBoxColumn colUnitCode = new DataGridViewTextBoxColumn();
            colUnitCode.HeaderText = "单位代码";
            colUnitCode.DataPropertyName = "UnitCode";
            colUnitCode.Name = "UnitCode";
            colUnitCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colUnitCode);

            DataGridViewTextBoxColumn colProductionAreaCode = new DataGridViewTextBoxColumn();
            colProductionAreaCode.HeaderText = "出产地区代码";
            colProductionAreaCode.DataPropertyName = "ProductionAreaCode";
            colProductionAreaCode.Name = "ProductionAreaCode";
            colProductionAreaCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colProductionAreaCode);

            DataGridViewTextBoxColumn colSupplyFactoryCode = new DataGridViewTextBoxColumn();
            colSupplyFactoryCode.HeaderText = "供应厂商代码";
            colSupplyFactoryCode.DataPropertyName = "SupplyFactoryCode";
            colSupplyFactoryCode.Name = "SupplyFactoryCode";
            colSupplyFactoryCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colSupplyFactoryCode);

            DataGridViewTextBoxColumn colWorker = new DataGridViewTextBoxColumn();
            colWorker.HeaderText = "采购人员";
            colWorker.DataPropertyName = "Worker";
            colWorker.Name = "Worker";
            colWorker.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colWorker);

            DataGridViewTextBoxColumn colChsCode = new DataGridViewTextBoxColumn();
            colChsCode.HeaderText = "拼音码";
            colChsCode.DataPropertyName = "ChsCode";
            colChsCode.Name = "ChsCode";
            colChsCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgveInChsStorage.Columns.Add(colChsCode);

            // The three image columns have no DataPropertyName, so every cell shows the fixed
            // resource image, zoomed to fit. ShowChsData finds them by the Names "Add", "Edit" and
            // "Delete", so those names must not change.
            DataGridViewImageColumn colAdd = new DataGridViewImageColumn();
            colAdd.HeaderText = "添加";
            colAdd.Name = "Add";
            colAdd.Image = Properties.Resources.FORMATDO;
            colAdd.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgveInChsStorage.Columns.Add(colAdd);

            DataGridViewImageColumn colEdit = new DataGridViewImageColumn();
            colEdit.HeaderText = "修改";
            colEdit.Name = "Edit";
            colEdit.Image = Properties.Resources.FORMATED;
            colEdit.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgveInChsStorage.Columns.Add(colEdit);


            DataGridViewImageColumn colDelete = new DataGridViewImageColumn();
            colDelete.HeaderText = "删除";
            colDelete.Name = "Delete";
            colDelete.Image = Properties.Resources.Delete1;
            colDelete.ImageLayout = DataGridViewImageCellLayout.Zoom;
            dgveInChsStorage.Columns.Add(colDelete);

            // Called only after every column is in the collection; ShowChsData calls it again
            // after each rebinding.
            GridChsColumnOrder();
        }


        #region 显示数据
        /// <summary>
        /// 查询入库药品详细列表显示在表格中
        /// </summary>
        /// <param name="dataTbl"></param>
        private void ShowData(DataTable dataTbl)
        {
            // An empty table hides Edit and Delete and disables the three menu items whatever the
            // permissions allow; a non-empty table lets inStoragePermission decide each one.
            if (dataTbl.Rows.Count == 0)
            {
                dgveInStorage.Columns["Delete"].Visible = false;
                dgveInStorage.Columns["Edit"].Visible = false;
                cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                cmsInStorage.Items["mnuItemEdit"].Enabled = false;
            }
            else
            {
                dgveInStorage.Columns["Delete"].Visible = inStoragePermission.Delete;
                cmsInStorage.Items["mnuItemDelete"].Enabled = inStoragePermission.Delete;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = inStoragePermission.InStorageItem;
                cmsInStorage.Items["mnuItemEdit"].Enabled = inStoragePermission.Edit;
                dgveInStorage.Columns["Edit"].Visible = inStoragePermission.Edit;
            }
            // The mode block runs after the permission block, so it can override it. In receipt
            // mode the Edit column is labelled 修改, and the batch, date, count and worker columns
            // are shown.
            if (rdoInStorage.Checked)
            {
                dgveInStorage.Columns["Edit"].HeaderText = "修改";
                dgveInStorage.Columns["BatchNumber"].Visible = true;
                dgveInStorage.Columns["ProductionDate"].Visible = true;
                dgveInStorage.Columns["EffectiveDate"].Visible = true;
                dgveInStorage.Columns["InDate"].Visible = true;
                dgveInStorage.Columns["Count"].Visible = true;
                dgveInStorage.Columns["Worker"].Visible = true;
                dgveInStorage.Columns["Type"].Visible = true;
                dgveInStorage.Columns["Price"].Visible = true;
                btnCheck.Enabled = true;
            }
            else
            {
                // Outside receipt mode the Edit column is relabelled 入库 and Count is hidden. Type
                // and Price are hidden only when rdoDictionary is checked.
                dgveInStorage.Columns["Edit"].HeaderText = "入库";
                dgveInStorage.Columns["Count"].Visible = false;
                if (rdoDictionary.Checked)
                {
                    dgveInStorage.Columns["Type"].Visible = false;
                    dgveInStorage.Columns["Price"].Visible = false;
                }
                else {
                    dgveInStorage.Columns["Type"].Visible = true;
                    dgveInStorage.Columns["Price"].Visible = true;
                }

                // These lines win over the permission step above. For example, with a non-empty
                // table and Delete permission, the Delete column is made visible first and then
                // hidden here; mnuItemEdit is left as the permission step set it.
                dgveInStorage.Columns["Delete"].Visible = false;
                cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                dgveInStorage.Columns["BatchNumber"].Visible = false;
                dgveInStorage.Columns["ProductionDate"].Visible = false;
                dgveInStorage.Columns["EffectiveDate"].Visible = false;
                dgveInStorage.Columns["InDate"].Visible = false;
                dgveInStorage.Columns["Worker"].Visible = false;
                btnCheck.Enabled = false;
            }

            // Visibility and headers are set before the new table is bound, and GridColumnOrder
            // runs after it.
            dgveInStorage.DataSource = dataTbl;
            GridColumnOrder();

        }

        /// <summary>
        /// 查询入库中药品详细列表显示在表格中
        /// </summary>
        /// <param name="dataTbl"></param>
        private void ShowChsData(DataTable dataTbl)
        {
            // Follows the same steps as ShowData, but for dgveInChsStorage and
            // inChsStoragePermission. This grid has no batch or production-date columns, and it
            // has an Add column that shows only in receipt mode with the Add permission.
            if (dataTbl.Rows.Count == 0)
            {
                dgveInChsStorage.Columns["Delete"].Visible = false;
                dgveInChsStorage.Columns["Edit"].Visible = false;
                cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                cmsInStorage.Items["mnuItemEdit"].Enabled = false;
            }
            else
            {
                dgveInChsStorage.Columns["Delete"].Visible = inChsStoragePermission.Delete;
                dgveInChsStorage.Columns["Edit"].Visible = inChsStoragePermission.Edit;
                cmsInStorage.Items["mnuItemDelete"].Enabled = inChsStoragePermission.Delete;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = inChsStoragePermission.InStorageItem;
                cmsInStorage.Items["mnuItemEdit"].Enabled = inChsStoragePermission.Edit;
            }
            if (rdoInStorage.Checked)
            {
                dgveInChsStorage.Columns["Edit"].HeaderText = "修改";
                dgveInChsStorage.Columns["InDate"].Visible = true;
                dgveInChsStorage.Columns["Worker"].Visible = true;
                dgveInChsStorage.Columns["Add"].Visible = inChsStoragePermission.Add;
                dgveInChsStorage.Columns["Count"].Visible = true;
                dgveInChsStorage.Columns["Type"].Visible = true;
                dgveInChsStorage.Columns["Price"].Visible = true;
                btnCheck.Enabled = true;
            }
            else
            {
                dgveInChsStorage.Columns["Edit"].HeaderText = "入库";
                dgveInChsStorage.Columns["Count"].Visible = false;
                if (rdoDictionary.Checked)
                {
                    dgveInChsStorage.Columns["Type"].Visible = false;
                    dgveInChsStorage.Columns["Price"].Visible = false;
                }
                else
                {
                    dgveInChsStorage.Columns["Type"].Visible = true;
                    dgveInChsStorage.Columns["Price"].Visible = true;
                }
                // As in ShowData, these assignments override whatever the permission block enabled
                // for a non-empty table.
                cmsInStorage.Items["mnuItemDelete"].Enabled = false;
                cmsInStorage.Items["mnuItemInStorage"].Enabled = false;
                dgveInChsStorage.Columns["InDate"].Visible = false;
                dgveInChsStorage.Columns["Worker"].Visible = false;
                dgveInChsStorage.Columns["Add"].Visible = false;
                dgveInChsStorage.Columns["Delete"].Visible = false;
                btnCheck.Enabled = false;
            }

            dgveInChsStorage.DataSource = dataTbl;
            GridChsColumnOrder();

        }
        #endregion
        #endregion

        /// <summary>
        /// 药品入库
        /// </summary>
        /// <param name="inStorageView"></param>
        private void InStorage(InStorageView inStorageView)
        {
            // The three records come from the same view, and the chained assignment gives the
            // batch and the history the same timestamp. That stamp is the picker's full Value,
            // including its time of day.
            MdcRoom mdcRoom = inStorageFCD.ToMdcRoom(inStorageView);
            MdcBatch mdcBatch = inStorageFCD.ToMdcBatch(inStorageView);
            InStorageHistory inStorageHistory = inStorageFCD.ToInStorageHistory(inStorageView);
            mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value;
            // A duplicate is a history entry with the same bar code on the stamped date.
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate))//若已入库——提示是否入库
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？", inStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Later tries use the picker's Date, which is midnight, plus i days. For
                    // example, if the picked day and the next two days all have entries, i=1 and
                    // i=2 are taken, and i=3 stamps both records at midnight three days after the
                    // picked day. The loop ends only when IsInStoreHistory returns false.
                    for (double i = 1; true; i++)
                    {
                        mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                        if (!inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate))
                        {
                            break;
                        }
                    }

                }
                else
                {
                    // Cancel leaves the room, batch, history and pending receipt untouched.
                    return;
                }
            }
            // The && short-circuits, so if the room update affects no rows, no batch is inserted
            // and the cleanup calls below are skipped.
            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode))//room存在,更新,入room记录,删除inStorage,删除batch,插入batch
            {                
                if (inStorageFCD.UpdateMdcRoomInfo(mdcRoom) > 0 && inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                {
                    // The batch deletion by bar code runs after the new batch is inserted,
                    // followed by the history write and the removal of the pending receipt; keep
                    // this order.
                    inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);    
                    inStorageFCD.InsertInStorageHistory(inStorageHistory);
                    inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name,txtId.Text );
                }
            }
            else//插入下room 记录 ,插入batch,入room记录,删除inStorage
            {
                // If the room insert reports no rows, the batch insert is not attempted, and
                // neither history nor deletion happens.
                if (inStorageFCD.InsertMdcRoom(mdcRoom) > 0 &&  inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                {
                    inStorageFCD.InsertInStorageHistory(inStorageHistory);
                    inStorageFCD.DeleteInStorage( mdcRoom.BarCode, mdcRoom.Name,txtId.Text );
                }
            }
        }

        /// <summary>
        /// 药品入库      
        /// </summary>
        /// <param name="curRow"></param>
        private void InStorage(DataGridViewRow curRow)
        {
            // A rejected row is coloured red and skipped without an exception, so the bulk loop
            // carries on with the next row. The row stays visible, so it is tried again on the
            // next bulk run.
            if (curRow.Cells["BarCode"].Value.ToString() == "")
            {
                curRow.DefaultCellStyle.BackColor = Color.Red;
                return;
            }
            // An empty cell or any spelling of zero, such as "0.00", is caught here.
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

            // The row already holds the supplier and receipt number that the bulk InStorage wrote
            // into it before calling this overload.
            MdcRoom mdcRoom = inStorageFCD.ToMdcRoom(curRow);
            MdcBatch mdcBatch = inStorageFCD.ToMdcBatch(curRow);
            InStorageHistory inStorageHistory = inStorageFCD.ToInStorageHistory(curRow);

            mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value;
            // Same duplicate check and day-by-day date search as the view overload, keyed on bar
            // code and the stamped date.
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate))//若已入库——提示是否入库
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？", inStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    for (double i = 1; true; i++)
                    {
                        mdcBatch.InStorageDate = inStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                        if (!inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate))
                        {
                            break;
                        }
                    }
                }
                else
                {
                    return;
                }
            }

            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode))//room存在,更新,入room记录,删除inStorage,删除batch,插入batch
            {
                // Unlike the view overload, the batch is inserted only after the room update
                // succeeds, and ToMdcBatchStorage may first change its Count. The return value is
                // discarded, so the change has to come from the object passed in.
                if (inStorageFCD.UpdateMdcRoomInfo(mdcRoom) > 0)
                {
                    ToMdcBatchStorage(mdcBatch);
                    if (inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                    {
                        inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);
                            inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text);
                        // Hiding the row marks it as done: the bulk loop skips rows that are not
                        // visible, so a later run will not store it twice.
                        curRow.Visible = false;
                    }
                }
            }
            else//插入下room 记录 ,插入batch,入room记录,删除inStorage
            {
                // A new room gets its batch unmerged, because ToMdcBatchStorage is called only for
                // a room that already exists.
                if (inStorageFCD.InsertMdcRoom(mdcRoom) > 0 && inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                {
                    inStorageFCD.InsertInStorageHistory(inStorageHistory);
                    inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, txtId.Text);
                    curRow.Visible = false;
                }
            }
        }

        /// <summary>
        /// 若库存合并，则与库存中数量一并入库
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        private MdcBatch ToMdcBatchStorage(MdcBatch mdcBatch)
        {
            // Only when InCountTogether is set and the stored batch count is negative is that
            // count added. For example, a new Count of 10 and a stored count of -3 give 7; a
            // stored count of zero or more leaves Count as it is. The object passed in is changed
            // in place and then returned.
            if (SysDispositionFCD.InCountTogether)
            {
                MdcBatchView batchView = inStorageFCD.GetMdcBatchView(mdcBatch.BarCode);
                if (batchView.Count < 0)
                {
                    mdcBatch.Count += batchView.Count;
                }
            }
            return mdcBatch;
        }

        /// <summary>
        /// 若库存合并，则与库存中数量一并入库
        /// </summary>
        /// <param name="mdcBatch"></param>
        /// <returns></returns>
        private MdcChsBatch ToMdcChsBatchStorage(MdcChsBatch mdcBatch)
        {
            // Same rule as ToMdcBatchStorage, but the stored batch is looked up by the herbal ID
            // instead of a bar code.
            if (SysDispositionFCD.InCountTogether)
            {
                MdcChsBatchView batchView = inStorageFCD.GetMdcChsBatchView(mdcBatch.ID);
                if (batchView.Count < 0)
                {
                    mdcBatch.Count += batchView.Count;
                }
            }
            return mdcBatch;
        }

        /// <summary>
        /// 全部入库
        /// </summary>
        /// <returns></returns>
        private void InStorage()
        {
            // The binding manager for the grid's DataSource is suspended around each row's
            // stock-in, so rows can be changed and hidden while the stock is written, then
            // resumed.
            BindingManagerBase bmb = this.BindingContext[dgveInStorage.DataSource];
            // totalCount includes hidden rows, so the percent is based on position in the grid
            // rather than on how many rows are stored.
            int totalCount = dgveInStorage.Rows.Count;
            foreach (DataGridViewRow curRow in dgveInStorage.Rows)
            {
                int curIndex = dgveInStorage.Rows.IndexOf(curRow);
                // Supplier, supplier code and receipt number are written into every row, including
                // hidden ones, before the visibility check.
                curRow.Cells["SupplyFactory"].Value = cboSupplyFactory.Text;
                curRow.Cells["SupplyFactoryCode"].Value = cboSupplyFactory.Tag as string;
                curRow.Cells["InStorageID"].Value = txtId.Text.Trim();
                if (curRow.Visible)
                {
                    bmb.SuspendBinding();
                    InStorage(curRow);
                    bmb.ResumeBinding();
                    // Integer division rounds down. With four rows at indexes 0 to 3, the values
                    // reported are 0, 25, 50 and 75; the final call after the loop then reports
                    // 100.
                    if (progress!=null)
                    {
                        progress(curIndex * 100 / totalCount);
                    }
                }

            }
            if (progress!=null)
            {
                progress(100);
            }
            
        }
         /// <summary>
        /// 药品入库
        /// </summary>
         /// <param name="inChsStorageView"></param>
        private void InChsStorage(InChsStorageView inChsStorageView)
        {
            // Same steps as the view overload of InStorage, but herbal records are keyed by
            // ChsMdcID instead of a bar code, for both the duplicate check and the room lookup.
            MdcChsRoom mdcChsRoom = inStorageFCD.ToMdcChsRoom(inChsStorageView);
            MdcChsBatch mdcChsBatch = inStorageFCD.ToMdcChsBatch(inChsStorageView);
            InChsStorageHistory inChsStorageHistory = inStorageFCD.ToInChsStorageHistory(inChsStorageView);
            mdcChsBatch.InStorageDate = inChsStorageHistory.InStorageDate = dtpInStorage.Value;

            if (inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate))//若已入库——提示是否入库
            {
                if (MessageBox.Show(string.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，是否确定继续入库？", inChsStorageHistory.Name, dtpInStorage.Value.ToString("yyyy-MM-dd")), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Same day-by-day search: start from midnight of the picked date plus i days,
                    // and stop at the first day with no history entry for this ID.
                    for (double i = 1; true; i++)
                    {
                        mdcChsBatch.InStorageDate = inChsStorageHistory.InStorageDate = dtpInStorage.Value.Date.AddDays(i);
                        if (!inStorageFCD.IsInChsStoreHistory(inChsStorageHistory.ChsMdcID, inChsStorageHistory.InStorageDate))
                        {
                            break;
                        }
                    }

                }
                else
                {
                    return;
                }
            }
            // An existing herbal room is updated, then a batch is inserted; only if both report
            // affected rows are the batch cleanup, history write and pending-receipt deletion run.
            if (inStorageFCD.IsMdcChsRoomExistID(mdcChsRoom.ID))//room存在,更新,入room记录,删除inStorage,删除batch,插入batch
            {
                if (inStorageFCD.UpdateMdcChsRoomInfo(mdcChsRoom)>0 && inStorageFCD.InsertMdcChsBatch(mdcChsBatch)>0)
                {
                    inStorageFCD.InStorageDeleteChsBatch(mdcChsRoom.ID);
                     inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);
               
                    inStorageFCD.DeleteInChsStorage(mdcChsRoom.ID, mdcChsRoom.Name,txtId.Text);   

                } 
            }
            else//插入下room 记录 ,插入batch,入room记录,删除inStorage
            {
                // A new ID is taken and formatted with ID_FORMAT before the user is asked. The
                // chained assignment gives the room, batch and history the same ID, so all three
                // point to the same herb.
                inChsStorageHistory.ChsMdcID = mdcChsBatch.ID = mdcChsRoom.ID = inStorageFCD.GetNewMdcChsRoomID().ToString(ID_FORMAT);
                DialogResult dr = MessageBox.Show(string.Format("是否新增中药品种［{0}］?", mdcChsRoom.Name), "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Answering No leaves the new ID unused and writes no records; the pending receipt
                // stays where it is.
                if (dr == DialogResult.Yes)
                {
                    if (inStorageFCD.InsertMdcChsRoom(mdcChsRoom) > 0 && inStorageFCD.InsertMdcChsBatch(mdcChsBatch) > 0)
                    {
                        inStorageFCD.InsertInChsStorageHistory(inChsStorageHistory);    
                        // Unlike the existing-room branch, the first argument passed here is empty
                        // rather than the room's ID; the name and receipt number are passed as in
                        // the other branch.
                        inStorageFCD.DeleteInChsStorage("", mdcChsRoom.Name,txtId.Text);
                    }
                }
            }
        }
    }
}
