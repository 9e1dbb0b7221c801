using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    partial class InStorageFrm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imlTreeNode = new ImageList(this.components);
            this.imgButton = new ImageList(this.components);
            this.error = new ErrorProvider(this.components) { ContainerControl = this };
            this.ttpInStorage = new ToolTip(this.components);

            // 按钮栏
            this.panel1 = new Panel { Dock = DockStyle.Top, Height = 36 };
            this.btnInStorageOrder = new Button { Name = "btnInStorageOrder", Text = "新单" };
            this.btnCancel = new Button { Name = "btnCancel", Text = "取消" };
            this.btnInStorageFind = new Button { Name = "btnInStorageFind", Text = "查单" };
            this.btnLoadInPlan = new Button { Name = "btnLoadInPlan", Text = "载入计划" };
            this.btnInExcel = new Button { Name = "btnInExcel", Text = "导入" };
            this.btnExcel = new Button { Name = "btnExcel", Text = "导出" };
            this.btnCheck = new Button { Name = "btnCheck", Text = "检查" };
            this.btnInStorage = new Button { Name = "btnInStorage", Text = "入库" };
            this.btnFind = new Button { Name = "btnFind", Text = "查询" };
            this.btnReport = new Button { Name = "btnReport", Text = "报表" };
            this.chkNewDataBase = new CheckBox { Name = "chkNewDataBase", Text = "建库", AutoSize = true };
            Control[] tools = { btnInStorageOrder, btnCancel, btnInStorageFind, btnLoadInPlan, btnInExcel, btnExcel, btnCheck, btnInStorage, btnFind, btnReport, chkNewDataBase };
            for (int i = 0; i < tools.Length; i++)
            {
                tools[i].Location = new System.Drawing.Point(8 + i * 82, 6);
                tools[i].Width = 76;
            }
            this.panel1.Controls.AddRange(tools);
            this.ttpInStorage.SetToolTip(this.btnInStorageFind, "按入库单号或发票单号查找入库单");
            this.ttpInStorage.SetToolTip(this.btnFind, "查询已经入库的药品");
            this.ttpInStorage.SetToolTip(this.chkNewDataBase, "建立新的药品库存");

            // 入库单单头
            this.pnlOrder = new Panel { Dock = DockStyle.Top, Height = 64 };
            this.lblID = new Label { Text = "入库单号", AutoSize = true };
            this.txtId = new Label { BorderStyle = BorderStyle.Fixed3D, Width = 120 };
            this.lblNo = new Label { Text = "发票单号", AutoSize = true };
            this.txtNo = new Label { BorderStyle = BorderStyle.Fixed3D, Width = 120 };
            this.lblVoucherDate = new Label { Text = "发票日期", AutoSize = true };
            this.dtpVoucherDate = new DateTimePicker { Width = 120, Enabled = false, Format = DateTimePickerFormat.Short };
            this.lblInStorageType = new Label { Text = "入库类型", AutoSize = true };
            this.cboInStorageType = new ComboBox { Width = 120, Enabled = false };
            this.lblSupplyFactory = new Label { Text = "供应厂商", AutoSize = true };
            this.cboSupplyFactory = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components) { Name = "cboSupplyFactory", Width = 120 };
            this.lblUser = new Label { Text = "验收人员", AutoSize = true };
            this.txtUser = new Label { BorderStyle = BorderStyle.Fixed3D, Width = 120 };
            this.lblMemo = new Label { Text = "备注", AutoSize = true };
            this.txtMemo = new Label { BorderStyle = BorderStyle.Fixed3D, Width = 120 };
            this.label3 = new Label { Text = "入库日期", AutoSize = true };
            this.dtpInStorage = new DateTimePicker { Width = 120, Format = DateTimePickerFormat.Short };
            this.lblIsIn = new Label { AutoSize = true, ForeColor = System.Drawing.Color.Red };
            Control[] header = { lblID, txtId, lblNo, txtNo, lblVoucherDate, dtpVoucherDate, lblInStorageType, cboInStorageType,
                lblSupplyFactory, cboSupplyFactory, lblUser, txtUser, lblMemo, txtMemo, label3, dtpInStorage };
            for (int i = 0; i < header.Length; i++)
                header[i].Location = new System.Drawing.Point(8 + (i / 2 % 4) * 200 + (i % 2) * 60, 8 + (i / 8) * 28);
            this.lblIsIn.Location = new System.Drawing.Point(810, 10);
            this.pnlOrder.Controls.AddRange(header);
            this.pnlOrder.Controls.Add(this.lblIsIn);

            // 建库
            this.pnlCreateDB = new Panel { Dock = DockStyle.Top, Height = 64, Visible = false };
            this.picDB = new PictureBox { Location = new System.Drawing.Point(8, 8), Size = new System.Drawing.Size(48, 48) };
            this.lblCreateDB = new Label { Text = "建库：按条形码或拼音码从字典或库存中查找药品，直接入库", AutoSize = true, Location = new System.Drawing.Point(64, 24) };
            this.pnlCreateDB.Controls.AddRange(new Control[] { picDB, lblCreateDB });

            // 列表和查找
            this.panel2 = new Panel { Dock = DockStyle.Top, Height = 30 };
            this.lblList = new Label { Text = "列表", AutoSize = true, Location = new System.Drawing.Point(8, 8) };
            this.rdoInStorage = new RadioButton { Text = "入库单", Checked = true, Location = new System.Drawing.Point(48, 6), Width = 80 };
            this.rdoAppendInStorage = new RadioButton { Text = "追加库", Location = new System.Drawing.Point(138, 6), Width = 80 };
            this.rdoDictionary = new RadioButton { Text = "字典", Location = new System.Drawing.Point(228, 6), Width = 70 };
            this.btnDictionary = new Button { Text = "字典目录", Location = new System.Drawing.Point(308, 3) };
            this.lblBarCode = new Label { Text = "条形码", AutoSize = true, Location = new System.Drawing.Point(400, 8) };
            this.txtBarCode = new TextBox { Location = new System.Drawing.Point(460, 4), Width = 130 };
            this.lblChsCode = new Label { Text = "拼音码", AutoSize = true, Location = new System.Drawing.Point(610, 8) };
            this.txtChsCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm { Location = new System.Drawing.Point(670, 4), Width = 130, CharacterCasing = CharacterCasing.Upper };
            this.panel2.Controls.AddRange(new Control[] { lblList, rdoInStorage, rdoAppendInStorage, rdoDictionary, btnDictionary, lblBarCode, txtBarCode, lblChsCode, txtChsCode });

            // 西药、中药两页：分类树和药品表格
            this.tbcMedicine = new TabControl { Dock = DockStyle.Fill };
            this.tabMdcPage = new TabPage { Name = "tabMdcPage", Text = "西药" };
            this.tabChsMdcPage = new TabPage { Name = "tabChsMdcPage", Text = "中药" };
            this.spcMdc = new SplitContainer { Size = new System.Drawing.Size(1000, 400), FixedPanel = FixedPanel.Panel1, SplitterDistance = 160, Dock = DockStyle.Fill };
            this.spcMdcChs = new SplitContainer { Size = new System.Drawing.Size(1000, 400), FixedPanel = FixedPanel.Panel1, SplitterDistance = 160, Dock = DockStyle.Fill };
            this.tvwMedicine = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = this.imlTreeNode };
            this.tvwChsMedicine = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ImageList = this.imlTreeNode };
            this.dgveInStorage = new DataGridExtend();
            this.dgveInChsStorage = new DataGridExtend();
            foreach (DataGridExtend grid in new[] { dgveInStorage, dgveInChsStorage })
            {
                grid.Dock = DockStyle.Fill;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.ReadOnly = true;
                grid.MultiSelect = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            this.spcMdc.Panel1.Controls.Add(this.tvwMedicine);
            this.spcMdc.Panel2.Controls.Add(this.dgveInStorage);
            this.spcMdcChs.Panel1.Controls.Add(this.tvwChsMedicine);
            this.spcMdcChs.Panel2.Controls.Add(this.dgveInChsStorage);
            this.tabMdcPage.Controls.Add(this.spcMdc);
            this.tabChsMdcPage.Controls.Add(this.spcMdcChs);
            this.tbcMedicine.TabPages.AddRange(new[] { tabMdcPage, tabChsMdcPage });

            // 状态和翻页
            this.panel3 = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            this.panel4 = new Panel { Dock = DockStyle.Fill };
            this.lblMsg = new Label { AutoSize = true, Location = new System.Drawing.Point(8, 8) };
            this.lblSum = new Label { AutoSize = true, Location = new System.Drawing.Point(220, 8) };
            this.panel4.Controls.AddRange(new Control[] { lblMsg, lblSum });
            this.pnlPage = new Panel { Dock = DockStyle.Right, Width = 400 };
            this.btnFirst = new Button { Text = "首张", Location = new System.Drawing.Point(0, 3) };
            this.btnPrevious = new Button { Text = "上一张", Location = new System.Drawing.Point(80, 3) };
            this.btnNext = new Button { Text = "下一张", Location = new System.Drawing.Point(160, 3) };
            this.btnLast = new Button { Text = "末张", Location = new System.Drawing.Point(240, 3) };
            this.lblPages = new Label { AutoSize = true, Location = new System.Drawing.Point(325, 8) };
            this.pnlPage.Controls.AddRange(new Control[] { btnFirst, btnPrevious, btnNext, btnLast, lblPages });
            this.panel3.Controls.AddRange(new Control[] { panel4, pnlPage });

            // 右键菜单
            this.cmsInStorage = new ContextMenuStrip(this.components);
            this.mnuItemAdd = new ToolStripMenuItem { Name = "mnuItemAdd", Text = "添加(Insert)" };
            this.mnuItemEdit = new ToolStripMenuItem { Name = "mnuItemEdit", Text = "修改(Home)" };
            this.mnuItemDelete = new ToolStripMenuItem { Name = "mnuItemDelete", Text = "删除(Del)" };
            this.tsmEditSpl = new ToolStripSeparator();
            this.mnuItemInStorage = new ToolStripMenuItem { Name = "mnuItemInStorage", Text = "入库(End)" };
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.mnuItemRefresh = new ToolStripMenuItem { Name = "mnuItemRefresh", Text = "刷新" };
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.mnuExcel = new ToolStripMenuItem { Name = "mnuExcel", Text = "导出" };
            this.mnuLoadPlan = new ToolStripMenuItem { Name = "mnuLoadPlan", Text = "载入计划" };
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.mnuFind = new ToolStripMenuItem { Name = "mnuFind", Text = "查询" };
            this.cmsInStorage.Items.AddRange(new ToolStripItem[] { mnuItemAdd, mnuItemEdit, mnuItemDelete, tsmEditSpl, mnuItemInStorage,
                toolStripMenuItem1, mnuItemRefresh, toolStripMenuItem2, mnuExcel, mnuLoadPlan, toolStripMenuItem3, mnuFind });

            // 事件
            this.Load += new System.EventHandler(this.InStorageFrm_Load);
            this.Shown += new System.EventHandler(this.InStorageFrm_Shown);
            this.tbcMedicine.SelectedIndexChanged += new System.EventHandler(this.tbcMedicine_SelectedIndexChanged);
            this.tvwMedicine.AfterSelect += new TreeViewEventHandler(this.tvwMedicine_AfterSelect);
            this.tvwChsMedicine.AfterSelect += new TreeViewEventHandler(this.tvwChsMedicine_AfterSelect);
            this.dgveInStorage.CellClick += new DataGridViewCellEventHandler(this.dgveInStorage_CellClick);
            this.dgveInStorage.CellDoubleClick += new DataGridViewCellEventHandler(this.dgveInStorage_CellDoubleClick);
            this.dgveInStorage.MouseDown += new MouseEventHandler(this.dgveInStorage_MouseDown);
            this.dgveInStorage.KeyDown += new KeyEventHandler(this.dgveInStorage_KeyDown);
            this.dgveInChsStorage.CellClick += new DataGridViewCellEventHandler(this.dgveInChsStorage_CellClick);
            this.dgveInChsStorage.CellDoubleClick += new DataGridViewCellEventHandler(this.dgveInChsStorage_CellDoubleClick);
            this.dgveInChsStorage.MouseDown += new MouseEventHandler(this.dgveInChsStorage_MouseDown);
            this.dgveInChsStorage.KeyDown += new KeyEventHandler(this.dgveInChsStorage_KeyDown);
            this.btnInStorage.Click += new System.EventHandler(this.btnInStorage_Click);
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            this.btnLoadInPlan.Click += new System.EventHandler(this.btnLoadInPlan_Click);
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            this.btnDictionary.Click += new System.EventHandler(this.btnDictionary_Click);
            this.btnInStorageOrder.Click += new System.EventHandler(this.btnInStorageOrder_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            this.btnInStorageFind.Click += new System.EventHandler(this.btnInStorageFind_Click);
            this.btnInExcel.Click += new System.EventHandler(this.btnInExcel_Click);
            this.mnuItemAdd.Click += new System.EventHandler(this.mnuItemAdd_Click);
            this.mnuItemEdit.Click += new System.EventHandler(this.mnuItemEdit_Click);
            this.mnuItemDelete.Click += new System.EventHandler(this.mnuItemDelete_Click);
            this.mnuItemInStorage.Click += new System.EventHandler(this.mnuItemInStorage_Click);
            this.mnuItemRefresh.Click += new System.EventHandler(this.mnuItemRefresh_Click);
            this.mnuFind.Click += new System.EventHandler(this.mnuFind_Click);
            this.mnuExcel.Click += new System.EventHandler(this.btnExcel_Click);
            this.mnuLoadPlan.Click += new System.EventHandler(this.btnLoadInPlan_Click);
            this.txtBarCode.KeyDown += new KeyEventHandler(this.txtBarCode_KeyDown);
            this.txtChsCode.KeyDown += new KeyEventHandler(this.txtChsCode_KeyDown);
            this.rdoInStorage.CheckedChanged += new System.EventHandler(this.rdoAppendInStorage_CheckedChanged);
            this.rdoAppendInStorage.CheckedChanged += new System.EventHandler(this.rdoAppendInStorage_CheckedChanged);
            this.rdoDictionary.CheckedChanged += new System.EventHandler(this.rdoAppendInStorage_CheckedChanged);
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            this.chkNewDataBase.CheckedChanged += new System.EventHandler(this.chkNewDataBase_CheckedChanged);

            // 药品入库
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.AddRange(new Control[] { tbcMedicine, panel3, panel2, pnlCreateDB, pnlOrder, panel1 });
            this.Name = "InStorageFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "药品入库";
        }



        /// <summary>
        /// 列排序
        /// </summary>
        private void GridColumnOrder()
        {
            this.dgveInStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInStorage.Columns["Price"].DisplayIndex = 4;
            this.dgveInStorage.Columns["InSum"].DisplayIndex = 5;
            this.dgveInStorage.Columns["ProductionFactory"].DisplayIndex = 6;
            this.dgveInStorage.Columns["LicenseTitle"].DisplayIndex = 7;
            this.dgveInStorage.Columns["Standards"].DisplayIndex = 8;
            this.dgveInStorage.Columns["DrugForm"].DisplayIndex = 9;
            this.dgveInStorage.Columns["BatchNumber"].DisplayIndex = 10;
            this.dgveInStorage.Columns["ProductionDate"].DisplayIndex = 11;
            this.dgveInStorage.Columns["EffectiveDate"].DisplayIndex = 12;
            this.dgveInStorage.Columns["SupplyFactory"].DisplayIndex = 13;
            this.dgveInStorage.Columns["InDate"].DisplayIndex = 14;
            this.dgveInStorage.Columns["BarCode"].DisplayIndex = 15;
            this.dgveInStorage.Columns["TypeCode"].DisplayIndex = 16;
            this.dgveInStorage.Columns["UnitCode"].DisplayIndex = 17;
            this.dgveInStorage.Columns["ProductionFactoryCode"].DisplayIndex = 18;
            this.dgveInStorage.Columns["SupplyFactoryCode"].DisplayIndex = 19;
            this.dgveInStorage.Columns["ChsCode"].DisplayIndex = 20;
            this.dgveInStorage.Columns["Worker"].DisplayIndex = 21;
            this.dgveInStorage.Columns["InStorageDate"].DisplayIndex = 22;

            this.dgveInStorage.Columns["InSum"].Width = 70;
            this.dgveInStorage.Columns["Type"].Width = 70;
            this.dgveInStorage.Columns["Name"].Width = 100;
            this.dgveInStorage.Columns["Unit"].Width = 40;
            this.dgveInStorage.Columns["Count"].Width = 60;
            this.dgveInStorage.Columns["Price"].Width = 60;
            this.dgveInStorage.Columns["ProductionFactory"].Width = 100;
            this.dgveInStorage.Columns["LicenseTitle"].Width = 60;
            this.dgveInStorage.Columns["Standards"].Width = 60;
            this.dgveInStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveInStorage.Columns["InDate"].Width = 70;
            this.dgveInStorage.Columns["Worker"].Width = 50;
            this.dgveInStorage.Columns["DrugForm"].Width = 55;
            this.dgveInStorage.Columns["BatchNumber"].Width = 70;
            this.dgveInStorage.Columns["ProductionDate"].Width = 70;
            this.dgveInStorage.Columns["EffectiveDate"].Width = 70;
            this.dgveInStorage.Columns["Add"].Width = 40;
            this.dgveInStorage.Columns["Edit"].Width = 40;
            this.dgveInStorage.Columns["Delete"].Width = 40;
            this.dgveInStorage.RowHeadersWidth = 25;

            this.dgveInStorage.Columns["InStorageID"].Visible = false;
            this.dgveInStorage.Columns["TypeCode"].Visible = false;
            this.dgveInStorage.Columns["UnitCode"].Visible = false;
            this.dgveInStorage.Columns["ProductionFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInStorage.Columns["ChsCode"].Visible = false;
            this.dgveInStorage.Columns["DrugFormCode"].Visible = false;
            this.dgveInStorage.Columns["InStorageDate"].Visible = false;
            this.dgveInStorage.Columns["SupplyFactory"].Visible = false;
            


        }

        private void InitMdcGrid()
        {
            this.dgveInStorage.Columns.Clear();
            this.dgveInStorage.AutoGenerateColumns = false;

            DataGridViewTextBoxColumn typeXCol = new DataGridViewTextBoxColumn();
            typeXCol.HeaderText = "分类";
            typeXCol.DataPropertyName = "Type";
            typeXCol.Name = "Type";
            typeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(typeXCol);

            DataGridViewTextBoxColumn nameXCol = new DataGridViewTextBoxColumn();
            nameXCol.HeaderText = "名称";
            nameXCol.DataPropertyName = "Name";
            nameXCol.Name = "Name";
            nameXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(nameXCol);

            DataGridViewTextBoxColumn unitXCol = new DataGridViewTextBoxColumn();
            unitXCol.HeaderText = "单位";
            unitXCol.DataPropertyName = "Unit";
            unitXCol.Name = "Unit";
            unitXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(unitXCol);

            NumEditDataGridViewColumn countXCol = new NumEditDataGridViewColumn();
            countXCol.HeaderText = "采购数量";
            countXCol.DataPropertyName = "Count";
            countXCol.Name = "Count";
            countXCol.DecimalLength = 0;
            countXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(countXCol);

            NumEditDataGridViewColumn priceXCol = new NumEditDataGridViewColumn();
            priceXCol.HeaderText = "进价";
            priceXCol.DataPropertyName = "Price";
            priceXCol.Name = "Price";
            priceXCol.DecimalLength = 2;
            priceXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(priceXCol);

            NumEditDataGridViewColumn inSumXCol = new NumEditDataGridViewColumn();
            inSumXCol.HeaderText = "金额";
            inSumXCol.DataPropertyName = "InSum";
            inSumXCol.Name = "InSum";
            inSumXCol.DecimalLength = 2;
            inSumXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inSumXCol);

            DataGridViewTextBoxColumn productionFactoryXCol = new DataGridViewTextBoxColumn();
            productionFactoryXCol.HeaderText = "生产厂商";
            productionFactoryXCol.DataPropertyName = "ProductionFactory";
            productionFactoryXCol.Name = "ProductionFactory";
            productionFactoryXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionFactoryXCol);

            DataGridViewTextBoxColumn licenseTitleXCol = new DataGridViewTextBoxColumn();
            licenseTitleXCol.HeaderText = "批准文号";
            licenseTitleXCol.DataPropertyName = "LicenseTitle";
            licenseTitleXCol.Name = "LicenseTitle";
            licenseTitleXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(licenseTitleXCol);

            DataGridViewTextBoxColumn standardsXCol = new DataGridViewTextBoxColumn();
            standardsXCol.HeaderText = "规格";
            standardsXCol.DataPropertyName = "Standards";
            standardsXCol.Name = "Standards";
            standardsXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(standardsXCol);

            DataGridViewTextBoxColumn batchNumberXCol = new DataGridViewTextBoxColumn();
            batchNumberXCol.HeaderText = "产品批号";
            batchNumberXCol.DataPropertyName = "BatchNumber";
            batchNumberXCol.Name = "BatchNumber";
            batchNumberXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(batchNumberXCol);

            CalendarColumn productionDateCal = new CalendarColumn();
            productionDateCal.HeaderText = "生产日期";
            productionDateCal.DataPropertyName = "ProductionDate";
            productionDateCal.Name = "ProductionDate";
            productionDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionDateCal);

            CalendarColumn inStorageDateCal = new CalendarColumn();
            inStorageDateCal.HeaderText = "入库日期";
            inStorageDateCal.DataPropertyName = "InStorageDate";
            inStorageDateCal.Name = "InStorageDate";
            inStorageDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inStorageDateCal);

            CalendarColumn effectiveDateCal = new CalendarColumn();
            effectiveDateCal.HeaderText = "有效日期";
            effectiveDateCal.DataPropertyName = "EffectiveDate";
            effectiveDateCal.Name = "EffectiveDate";
            effectiveDateCal.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(effectiveDateCal);

            DataGridViewTextBoxColumn supplyFactoryXCol = new DataGridViewTextBoxColumn();
            supplyFactoryXCol.HeaderText = "供应厂商";
            supplyFactoryXCol.DataPropertyName = "SupplyFactory";
            supplyFactoryXCol.Name = "SupplyFactory";
            supplyFactoryXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(supplyFactoryXCol);

            DataGridViewTextBoxColumn drugFormXCol = new DataGridViewTextBoxColumn();
            drugFormXCol.HeaderText = "剂型";
            drugFormXCol.DataPropertyName = "DrugForm";
            drugFormXCol.Name = "DrugForm";
            drugFormXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(drugFormXCol);

            DataGridViewTextBoxColumn drugFormCodeXCol = new DataGridViewTextBoxColumn();
            drugFormCodeXCol.HeaderText = "剂型代码";
            drugFormCodeXCol.DataPropertyName = "DrugFormCode";
            drugFormCodeXCol.Name = "DrugFormCode";
            drugFormCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(drugFormCodeXCol);

            CalendarColumn inDateXCol = new CalendarColumn();
            inDateXCol.HeaderText = "计划时间";
            inDateXCol.DataPropertyName = "InDate";
            inDateXCol.Name = "InDate";
            inDateXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inDateXCol);

            DataGridViewTextBoxColumn inStorageIDXCol = new DataGridViewTextBoxColumn();
            inStorageIDXCol.HeaderText = "入库单号";
            inStorageIDXCol.DataPropertyName = "InStorageID";
            inStorageIDXCol.Name = "InStorageID";
            inStorageIDXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(inStorageIDXCol);

            DataGridViewTextBoxColumn barCodeXCol = new DataGridViewTextBoxColumn();
            barCodeXCol.HeaderText = "条形码";
            barCodeXCol.DataPropertyName = "BarCode";
            barCodeXCol.Name = "BarCode";
            barCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(barCodeXCol);

            DataGridViewTextBoxColumn typeCodeXCol = new DataGridViewTextBoxColumn();
            typeCodeXCol.HeaderText = "分类代码";
            typeCodeXCol.DataPropertyName = "TypeCode";
            typeCodeXCol.Name = "TypeCode";
            typeCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(typeCodeXCol);

            DataGridViewTextBoxColumn unitCodeXCol = new DataGridViewTextBoxColumn();
            unitCodeXCol.HeaderText = "单位代码";
            unitCodeXCol.DataPropertyName = "UnitCode";
            unitCodeXCol.Name = "UnitCode";
            unitCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(unitCodeXCol);

            DataGridViewTextBoxColumn productionFactoryCodeXCol = new DataGridViewTextBoxColumn();
            productionFactoryCodeXCol.HeaderText = "生产厂商代码";
            productionFactoryCodeXCol.DataPropertyName = "ProductionFactoryCode";
            productionFactoryCodeXCol.Name = "ProductionFactoryCode";
            productionFactoryCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(productionFactoryCodeXCol);

            DataGridViewTextBoxColumn supplyFactoryCodeXCol = new DataGridViewTextBoxColumn();
            supplyFactoryCodeXCol.HeaderText = "供应厂商代码";
            supplyFactoryCodeXCol.DataPropertyName = "SupplyFactoryCode";
            supplyFactoryCodeXCol.Name = "SupplyFactoryCode";
            supplyFactoryCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(supplyFactoryCodeXCol);

            DataGridViewTextBoxColumn chsCodeXCol = new DataGridViewTextBoxColumn();
            chsCodeXCol.HeaderText = "拼音码";
            chsCodeXCol.DataPropertyName = "ChsCode";
            chsCodeXCol.Name = "ChsCode";
            chsCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(chsCodeXCol);

            DataGridViewTextBoxColumn workerCodeXCol = new DataGridViewTextBoxColumn();
            workerCodeXCol.HeaderText = "采购人员";
            workerCodeXCol.DataPropertyName = "Worker";
            workerCodeXCol.Name = "Worker";
            workerCodeXCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgveInStorage.Columns.Add(workerCodeXCol);
           
            // addImg
            DataGridViewImageColumn addimgXCol = new DataGridViewImageColumn();
            addimgXCol.HeaderText = "添加";
            addimgXCol.Name = "Add";
            addimgXCol.Image = Properties.Resources.FORMATDO;
            addimgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(addimgXCol);

            // editImg
            DataGridViewImageColumn editimgXCol = new DataGridViewImageColumn();
            editimgXCol.HeaderText = "修改";
            editimgXCol.Name = "Edit";
            editimgXCol.Image = Properties.Resources.FORMATED;
            editimgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(editimgXCol);

            // delete
            DataGridViewImageColumn deleteImgXCol = new DataGridViewImageColumn();
            deleteImgXCol.HeaderText = "删除";
            deleteImgXCol.Name = "Delete";
            deleteImgXCol.Image = Properties.Resources.Delete1;
            deleteImgXCol.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.dgveInStorage.Columns.Add(deleteImgXCol);

            GridColumnOrder();
          
        }


        private void GridChsColumnOrder()
        {
            this.dgveInChsStorage.Columns["Type"].DisplayIndex = 0;
            this.dgveInChsStorage.Columns["Type"].Width = 100;
            this.dgveInChsStorage.Columns["Name"].DisplayIndex = 1;
            this.dgveInChsStorage.Columns["Unit"].DisplayIndex = 2;
            this.dgveInChsStorage.Columns["Count"].DisplayIndex = 3;
            this.dgveInChsStorage.Columns["Price"].DisplayIndex = 4;
            this.dgveInChsStorage.Columns["InSum"].DisplayIndex = 5;
            this.dgveInChsStorage.Columns["ProductionArea"].DisplayIndex = 6;
            this.dgveInChsStorage.Columns["Standards"].DisplayIndex = 7;
            this.dgveInChsStorage.Columns["SupplyFactory"].DisplayIndex = 8;
            this.dgveInChsStorage.Columns["InDate"].DisplayIndex = 9;
            this.dgveInChsStorage.Columns["ChsMdcID"].DisplayIndex = 10;
            this.dgveInChsStorage.Columns["TypeCode"].DisplayIndex = 11;
            this.dgveInChsStorage.Columns["UnitCode"].DisplayIndex = 12;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].DisplayIndex = 13;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].DisplayIndex = 14;
            this.dgveInChsStorage.Columns["ChsCode"].DisplayIndex = 15;
            this.dgveInChsStorage.Columns["Worker"].DisplayIndex = 16;

            this.dgveInChsStorage.Columns["Add"].DisplayIndex = 17;
            this.dgveInChsStorage.Columns["Edit"].DisplayIndex = 18;
            this.dgveInChsStorage.Columns["Delete"].DisplayIndex = 19;

            this.dgveInChsStorage.Columns["Type"].Width = 70;
            this.dgveInChsStorage.Columns["Name"].Width = 100;
            this.dgveInChsStorage.Columns["Unit"].Width = 40;
            this.dgveInChsStorage.Columns["Count"].Width = 60;
            this.dgveInChsStorage.Columns["Price"].Width = 60;
            this.dgveInChsStorage.Columns["ProductionArea"].Width = 100;
            this.dgveInChsStorage.Columns["Standards"].Width = 60;
            this.dgveInChsStorage.Columns["SupplyFactory"].Width = 100;
            this.dgveInChsStorage.Columns["InDate"].Width = 70;
            this.dgveInChsStorage.Columns["InSum"].Width = 70;
            this.dgveInChsStorage.Columns["Worker"].Width = 70;

            this.dgveInChsStorage.Columns["Add"].Width = 40;
            this.dgveInChsStorage.Columns["Edit"].Width = 40;
            this.dgveInChsStorage.Columns["Delete"].Width = 40;
            this.dgveInChsStorage.RowHeadersWidth = 25;


            this.dgveInChsStorage.Columns["InStorageID"].Visible = false;
            this.dgveInChsStorage.Columns["ChsMdcID"].Visible = true;
            this.dgveInChsStorage.Columns["TypeCode"].Visible = false;
            this.dgveInChsStorage.Columns["UnitCode"].Visible = false;
            this.dgveInChsStorage.Columns["ProductionAreaCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactoryCode"].Visible = false;
            this.dgveInChsStorage.Columns["ChsCode"].Visible = false;
            this.dgveInChsStorage.Columns["SupplyFactory"].Visible = false;
        }

        #endregion
    }
}
