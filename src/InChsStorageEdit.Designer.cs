namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    partial class InChsStorageEdit
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InChsStorageEdit));
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.gpbInfo = new System.Windows.Forms.GroupBox();
            this.txtOldID = new System.Windows.Forms.TextBox();
            this.btnID = new System.Windows.Forms.Button();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.lblNo = new System.Windows.Forms.Label();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.btnProductionArea = new System.Windows.Forms.Button();
            this.cboUnit = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.cboSupplyFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.nebPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.nebOutPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMinStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMaxStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtFractionBase = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.txtStandards = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboProductionArea = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.txtChsCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.mcbName = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.lblID = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.txtWorker = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblWorker = new System.Windows.Forms.Label();
            this.txtChsMdcID = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.gpbInBatch = new System.Windows.Forms.GroupBox();
            this.lblPriceType = new System.Windows.Forms.Label();
            this.dgvPrice = new System.Windows.Forms.DataGridView();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbMdcManage = new System.Windows.Forms.GroupBox();
            this.lblFrantion = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.lblMinStorage = new System.Windows.Forms.Label();
            this.lblMaxStorage = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            this.gpbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            this.gpbInBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gpbMdcManage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Enabled = false;
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(335, 133);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(128, 21);
            this.dtpInDate.TabIndex = 68;
            // 
            // gpbInfo
            // 
            this.gpbInfo.Controls.Add(this.txtOldID);
            this.gpbInfo.Controls.Add(this.btnID);
            this.gpbInfo.Controls.Add(this.txtOldName);
            this.gpbInfo.Controls.Add(this.lblNo);
            this.gpbInfo.Controls.Add(this.btnMdcType);
            this.gpbInfo.Controls.Add(this.btnUnit);
            this.gpbInfo.Controls.Add(this.btnSupplyFactory);
            this.gpbInfo.Controls.Add(this.btnProductionArea);
            this.gpbInfo.Controls.Add(this.cboUnit);
            this.gpbInfo.Controls.Add(this.cboMdcType);
            this.gpbInfo.Controls.Add(this.mcbName);
            this.gpbInfo.Controls.Add(this.cboProductionArea);
            this.gpbInfo.Controls.Add(this.cboSupplyFactory);
            this.gpbInfo.Controls.Add(this.dtpInDate);
            this.gpbInfo.Controls.Add(this.lblID);
            this.gpbInfo.Controls.Add(this.lblStandards);
            this.gpbInfo.Controls.Add(this.lblTypeCode);
            this.gpbInfo.Controls.Add(this.lblName);
            this.gpbInfo.Controls.Add(this.lblProductionFactory);
            this.gpbInfo.Controls.Add(this.txtStandards);
            this.gpbInfo.Controls.Add(this.txtWorker);
            this.gpbInfo.Controls.Add(this.lblWorker);
            this.gpbInfo.Controls.Add(this.txtChsMdcID);
            this.gpbInfo.Controls.Add(this.txtChsCode);
            this.gpbInfo.Controls.Add(this.lblUnit);
            this.gpbInfo.Controls.Add(this.lblInDate);
            this.gpbInfo.Controls.Add(this.lblChsCode);
            this.gpbInfo.Controls.Add(this.lblSupplyFactory);
            this.gpbInfo.Location = new System.Drawing.Point(12, 3);
            this.gpbInfo.Name = "gpbInfo";
            this.gpbInfo.Size = new System.Drawing.Size(505, 188);
            this.gpbInfo.TabIndex = 78;
            this.gpbInfo.TabStop = false;
            this.gpbInfo.Text = "中药信息";
            // 
            // txtOldID
            // 
            this.txtOldID.Location = new System.Drawing.Point(202, 84);
            this.txtOldID.Name = "txtOldID";
            this.txtOldID.Size = new System.Drawing.Size(100, 21);
            this.txtOldID.TabIndex = 84;
            this.txtOldID.Visible = false;
            // 
            // btnID
            // 
            this.btnID.CausesValidation = false;
            this.btnID.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnID.Location = new System.Drawing.Point(186, 24);
            this.btnID.Name = "btnID";
            this.btnID.Size = new System.Drawing.Size(75, 23);
            this.btnID.TabIndex = 83;
            this.btnID.Text = "系统分配";
            this.btnID.UseVisualStyleBackColor = true;
            this.btnID.Click += new System.EventHandler(this.btnID_Click);
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(187, 51);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Size = new System.Drawing.Size(100, 21);
            this.txtOldName.TabIndex = 80;
            this.txtOldName.Visible = false;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(232, 88);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(41, 12);
            this.lblNo.TabIndex = 79;
            this.lblNo.Text = "label1";
            this.lblNo.Visible = false;
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(435, 23);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 77;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // imlTreeNode
            // 
            this.imlTreeNode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeNode.ImageStream")));
            this.imlTreeNode.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeNode.Images.SetKeyName(0, "01012.ICO");
            this.imlTreeNode.Images.SetKeyName(1, "Design.ico");
            this.imlTreeNode.Images.SetKeyName(2, "MISC1100.ICO");
            this.imlTreeNode.Images.SetKeyName(3, "MISC1102.ICO");
            this.imlTreeNode.Images.SetKeyName(4, "MARIJUAN.ICO");
            this.imlTreeNode.Images.SetKeyName(5, "ruler.ico");
            this.imlTreeNode.Images.SetKeyName(6, "24.ico");
            this.imlTreeNode.Images.SetKeyName(7, "Capsule.ico");
            this.imlTreeNode.Images.SetKeyName(8, "POINT04.ICO");
            this.imlTreeNode.Images.SetKeyName(9, "Acorn.ico");
            this.imlTreeNode.Images.SetKeyName(10, "MONEY.ICO");
            this.imlTreeNode.Images.SetKeyName(11, "arrow last.ico");
            this.imlTreeNode.Images.SetKeyName(12, "orange_jam.ico");
            this.imlTreeNode.Images.SetKeyName(13, "Info.ico");
            this.imlTreeNode.Images.SetKeyName(14, "OutDatabase.ico");
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(152, 104);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 76;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(435, 103);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 75;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // btnProductionArea
            // 
            this.btnProductionArea.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionArea.ImageIndex = 3;
            this.btnProductionArea.ImageList = this.imlTreeNode;
            this.btnProductionArea.Location = new System.Drawing.Point(435, 77);
            this.btnProductionArea.Name = "btnProductionArea";
            this.btnProductionArea.Size = new System.Drawing.Size(28, 23);
            this.btnProductionArea.TabIndex = 74;
            this.btnProductionArea.UseVisualStyleBackColor = true;
            this.btnProductionArea.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FocusEnterControl = this.cboSupplyFactory;
            this.cboUnit.Location = new System.Drawing.Point(67, 106);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(79, 20);
            this.cboUnit.TabIndex = 73;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FocusDownControl = this.nebPrice;
            this.cboSupplyFactory.FocusEnterControl = this.nebPrice;
            this.cboSupplyFactory.FocusLeftControl = this.cboUnit;
            this.cboSupplyFactory.FocusRightControl = this.nebPrice;
            this.cboSupplyFactory.FocusUpControl = this.cboProductionArea;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(335, 106);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'Z';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(94, 30);
            this.cboSupplyFactory.TabIndex = 69;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebPrice.DecimalLength = 4;
            this.nebPrice.FocusDownControl = this.nebCount;
            this.nebPrice.FocusEnterControl = this.nebCount;
            this.nebPrice.FocusLeftControl = this.cboSupplyFactory;
            this.nebPrice.FocusRightControl = this.nebCount;
            this.nebPrice.FocusUpControl = this.cboUnit;
            this.nebPrice.Location = new System.Drawing.Point(75, 32);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(105, 21);
            this.nebPrice.TabIndex = 53;
            this.nebPrice.Text = "0.0000";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.FocusDownControl = this.btnSave;
            this.nebCount.FocusEnterControl = this.nebOutPrice;
            this.nebCount.FocusLeftControl = this.nebPrice;
            this.nebCount.FocusRightControl = this.btnSave;
            this.nebCount.FocusUpControl = this.cboSupplyFactory;
            this.nebCount.Location = new System.Drawing.Point(75, 85);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(105, 21);
            this.nebCount.TabIndex = 52;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(314, 522);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(87, 44);
            this.btnSave.TabIndex = 76;
            this.btnSave.Text = "等待入库";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imlTable
            // 
            this.imlTable.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTable.ImageStream")));
            this.imlTable.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTable.Images.SetKeyName(0, "Database-Add.ico");
            this.imlTable.Images.SetKeyName(1, "Database-Edit.ico");
            this.imlTable.Images.SetKeyName(2, "Database-Delete.ico");
            this.imlTable.Images.SetKeyName(3, "Database-Close.ico");
            this.imlTable.Images.SetKeyName(4, "Database-Save.ico");
            this.imlTable.Images.SetKeyName(5, "Database-Close.ico");
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.BackColor = System.Drawing.Color.Empty;
            this.nebOutPrice.DecimalLength = 4;
            this.nebOutPrice.Enabled = false;
            this.nebOutPrice.FocusDownControl = this.nebMinStorage;
            this.nebOutPrice.FocusEnterControl = this.nebMinStorage;
            this.nebOutPrice.FocusLeftControl = this.nebPrice;
            this.nebOutPrice.FocusRightControl = this.nebCount;
            this.nebOutPrice.FocusUpControl = this.nebPrice;
            this.nebOutPrice.Location = new System.Drawing.Point(75, 136);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(105, 21);
            this.nebOutPrice.TabIndex = 157;
            this.nebOutPrice.Text = "0.0000";
            // 
            // nebMinStorage
            // 
            this.nebMinStorage.FocusDownControl = this.nebMaxStorage;
            this.nebMinStorage.FocusEnterControl = this.nebMaxStorage;
            this.nebMinStorage.FocusLeftControl = this.cboUnit;
            this.nebMinStorage.FocusRightControl = this.txtFractionBase;
            this.nebMinStorage.FocusUpControl = this.txtStandards;
            this.nebMinStorage.Location = new System.Drawing.Point(75, 33);
            this.nebMinStorage.Name = "nebMinStorage";
            this.nebMinStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMinStorage.TabIndex = 110;
            // 
            // nebMaxStorage
            // 
            this.nebMaxStorage.FocusDownControl = this.txtFractionBase;
            this.nebMaxStorage.FocusEnterControl = this.txtFractionBase;
            this.nebMaxStorage.FocusLeftControl = this.nebMinStorage;
            this.nebMaxStorage.FocusRightControl = this.txtDiscount;
            this.nebMaxStorage.FocusUpControl = this.nebMinStorage;
            this.nebMaxStorage.Location = new System.Drawing.Point(75, 103);
            this.nebMaxStorage.Name = "nebMaxStorage";
            this.nebMaxStorage.Size = new System.Drawing.Size(105, 21);
            this.nebMaxStorage.TabIndex = 111;
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FocusDownControl = this.txtDiscount;
            this.txtFractionBase.FocusEnterControl = this.txtDiscount;
            this.txtFractionBase.FocusLeftControl = this.nebMinStorage;
            this.txtFractionBase.FocusRightControl = this.txtDiscount;
            this.txtFractionBase.FocusUpControl = this.cboUnit;
            this.txtFractionBase.Location = new System.Drawing.Point(335, 36);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(86, 21);
            this.txtFractionBase.TabIndex = 121;
            // 
            // txtDiscount
            // 
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDiscount.Location = new System.Drawing.Point(335, 103);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(128, 21);
            this.txtDiscount.TabIndex = 123;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // txtStandards
            // 
            this.txtStandards.FocusDownControl = this.cboUnit;
            this.txtStandards.FocusEnterControl = this.cboProductionArea;
            this.txtStandards.FocusLeftControl = this.txtChsCode;
            this.txtStandards.FocusRightControl = this.cboProductionArea;
            this.txtStandards.FocusUpControl = this.mcbName;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(67, 79);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(113, 21);
            this.txtStandards.TabIndex = 63;
            // 
            // cboProductionArea
            // 
            this.cboProductionArea.DisplayMember = "Name";
            this.cboProductionArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionArea.FormattingEnabled = true;
            this.cboProductionArea.FocusDownControl = this.cboSupplyFactory;
            this.cboProductionArea.FocusEnterControl = this.cboUnit;
            this.cboProductionArea.FocusLeftControl = this.txtStandards;
            this.cboProductionArea.FocusRightControl = this.cboUnit;
            this.cboProductionArea.FocusUpControl = this.txtChsCode;
            this.cboProductionArea.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionArea.Location = new System.Drawing.Point(335, 79);
            this.cboProductionArea.MaxDropDownItems = 6;
            this.cboProductionArea.MdcType = 'Z';
            this.cboProductionArea.Name = "cboProductionArea";
            this.cboProductionArea.NodeType = "CD";
            this.cboProductionArea.Size = new System.Drawing.Size(94, 22);
            this.cboProductionArea.TabIndex = 70;
            this.cboProductionArea.ValueMember = "Code";
            this.cboProductionArea.SelectedIndexChanged += new System.EventHandler(this.cboProductionArea_SelectedIndexChanged);
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FocusDownControl = this.cboProductionArea;
            this.txtChsCode.FocusEnterControl = this.txtStandards;
            this.txtChsCode.FocusLeftControl = this.mcbName;
            this.txtChsCode.FocusRightControl = this.txtStandards;
            this.txtChsCode.FocusUpControl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(335, 52);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(128, 21);
            this.txtChsCode.TabIndex = 61;
            // 
            // mcbName
            // 
            this.mcbName.BackColor = System.Drawing.Color.LemonChiffon;
            this.mcbName.FocusDownControl = this.txtStandards;
            this.mcbName.FocusEnterControl = this.txtChsCode;
            this.mcbName.FocusLeftControl = this.cboMdcType;
            this.mcbName.FocusRightControl = this.txtChsCode;
            this.mcbName.FocusUpControl = this.cboMdcType;
            this.mcbName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.mcbName.Location = new System.Drawing.Point(67, 52);
            this.mcbName.Name = "mcbName";
            this.mcbName.Size = new System.Drawing.Size(113, 21);
            this.mcbName.TabIndex = 71;
            this.mcbName.Validating += new System.ComponentModel.CancelEventHandler(this.mcbName_Validating);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FocusEnterControl = this.mcbName;
            this.cboMdcType.Location = new System.Drawing.Point(335, 26);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(94, 20);
            this.cboMdcType.TabIndex = 72;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(15, 26);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(17, 12);
            this.lblID.TabIndex = 38;
            this.lblID.Text = "ID";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(16, 82);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 45;
            this.lblStandards.Text = "规格";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(280, 26);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 39;
            this.lblTypeCode.Text = "分类";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 55);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "名称";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(280, 82);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(29, 12);
            this.lblProductionFactory.TabIndex = 46;
            this.lblProductionFactory.Text = "产地";
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FocusDownControl = null;
            this.txtWorker.FocusEnterControl = null;
            this.txtWorker.FocusLeftControl = null;
            this.txtWorker.FocusRightControl = null;
            this.txtWorker.FocusUpControl = null;
            this.txtWorker.Location = new System.Drawing.Point(68, 133);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(112, 21);
            this.txtWorker.TabIndex = 67;
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(16, 136);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 65;
            this.lblWorker.Text = "采购人员";
            // 
            // txtChsMdcID
            // 
            this.txtChsMdcID.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtChsMdcID.FocusDownControl = null;
            this.txtChsMdcID.FocusEnterControl = null;
            this.txtChsMdcID.FocusLeftControl = null;
            this.txtChsMdcID.FocusRightControl = null;
            this.txtChsMdcID.FocusUpControl = null;
            this.txtChsMdcID.Location = new System.Drawing.Point(67, 24);
            this.txtChsMdcID.MaxLength = 8;
            this.txtChsMdcID.Name = "txtChsMdcID";
            this.txtChsMdcID.Size = new System.Drawing.Size(113, 21);
            this.txtChsMdcID.TabIndex = 60;
            this.txtChsMdcID.Validating += new System.ComponentModel.CancelEventHandler(this.txtChsMdcID_Validating);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(16, 106);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 43;
            this.lblUnit.Text = "单位";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(278, 136);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 48;
            this.lblInDate.Text = "计划时间";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(280, 55);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 41;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(278, 106);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 47;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // gpbInBatch
            // 
            this.gpbInBatch.Controls.Add(this.lblPriceType);
            this.gpbInBatch.Controls.Add(this.dgvPrice);
            this.gpbInBatch.Controls.Add(this.lblPriceCode);
            this.gpbInBatch.Controls.Add(this.nebOutPrice);
            this.gpbInBatch.Controls.Add(this.lblOutPrice);
            this.gpbInBatch.Controls.Add(this.lblPrice);
            this.gpbInBatch.Controls.Add(this.nebPrice);
            this.gpbInBatch.Controls.Add(this.lblCount);
            this.gpbInBatch.Controls.Add(this.nebCount);
            this.gpbInBatch.Location = new System.Drawing.Point(12, 197);
            this.gpbInBatch.Name = "gpbInBatch";
            this.gpbInBatch.Size = new System.Drawing.Size(505, 172);
            this.gpbInBatch.TabIndex = 79;
            this.gpbInBatch.TabStop = false;
            this.gpbInBatch.Text = "入库批次";
            // 
            // lblPriceType
            // 
            this.lblPriceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceType.Location = new System.Drawing.Point(186, 135);
            this.lblPriceType.Name = "lblPriceType";
            this.lblPriceType.Size = new System.Drawing.Size(65, 21);
            this.lblPriceType.TabIndex = 163;
            this.lblPriceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dgvPrice.Location = new System.Drawing.Point(282, 20);
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(210, 138);
            this.dgvPrice.TabIndex = 162;
            this.dgvPrice.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPrice_CellValidating);
            this.dgvPrice.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrice_CellContentClick);
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(234, 50);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 161;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(14, 139);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(29, 12);
            this.lblOutPrice.TabIndex = 156;
            this.lblOutPrice.Text = "售价";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(14, 32);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 42;
            this.lblPrice.Text = "进价";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(14, 88);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 49;
            this.lblCount.Text = "采购数量";
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(407, 522);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 44);
            this.btnCancel.TabIndex = 77;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageIndex = 5;
            this.btnOK.ImageList = this.imlTable;
            this.btnOK.Location = new System.Drawing.Point(199, 522);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 44);
            this.btnOK.TabIndex = 80;
            this.btnOK.Text = "审核并入库";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbMdcManage
            // 
            this.gpbMdcManage.Controls.Add(this.lblFrantion);
            this.gpbMdcManage.Controls.Add(this.txtDiscount);
            this.gpbMdcManage.Controls.Add(this.txtFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblDiscount);
            this.gpbMdcManage.Controls.Add(this.lblFractionBase);
            this.gpbMdcManage.Controls.Add(this.lblMinStorage);
            this.gpbMdcManage.Controls.Add(this.lblMaxStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsDiscount);
            this.gpbMdcManage.Controls.Add(this.nebMinStorage);
            this.gpbMdcManage.Controls.Add(this.cboIsFraction);
            this.gpbMdcManage.Controls.Add(this.nebMaxStorage);
            this.gpbMdcManage.Location = new System.Drawing.Point(12, 375);
            this.gpbMdcManage.Name = "gpbMdcManage";
            this.gpbMdcManage.Size = new System.Drawing.Size(505, 130);
            this.gpbMdcManage.TabIndex = 125;
            this.gpbMdcManage.TabStop = false;
            this.gpbMdcManage.Text = "中药管理";
            // 
            // lblFrantion
            // 
            this.lblFrantion.AutoSize = true;
            this.lblFrantion.Location = new System.Drawing.Point(428, 44);
            this.lblFrantion.Name = "lblFrantion";
            this.lblFrantion.Size = new System.Drawing.Size(35, 12);
            this.lblFrantion.TabIndex = 124;
            this.lblFrantion.Text = "元/分";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(279, 103);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 119;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(279, 39);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 118;
            this.lblFractionBase.Text = "积分基数";
            // 
            // lblMinStorage
            // 
            this.lblMinStorage.AutoSize = true;
            this.lblMinStorage.Location = new System.Drawing.Point(8, 33);
            this.lblMinStorage.Name = "lblMinStorage";
            this.lblMinStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMinStorage.TabIndex = 100;
            this.lblMinStorage.Text = "最小库存量";
            // 
            // lblMaxStorage
            // 
            this.lblMaxStorage.AutoSize = true;
            this.lblMaxStorage.Location = new System.Drawing.Point(8, 103);
            this.lblMaxStorage.Name = "lblMaxStorage";
            this.lblMaxStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMaxStorage.TabIndex = 101;
            this.lblMaxStorage.Text = "最大库存量";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(335, 63);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(128, 34);
            this.cboIsDiscount.TabIndex = 114;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(334, 14);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 112;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // InChsStorageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 578);
            this.Controls.Add(this.gpbMdcManage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gpbInfo);
            this.Controls.Add(this.gpbInBatch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InChsStorageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中药入库";
            this.gpbInfo.ResumeLayout(false);
            this.gpbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            this.gpbInBatch.ResumeLayout(false);
            this.gpbInBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gpbMdcManage.ResumeLayout(false);
            this.gpbMdcManage.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm mcbName;
        private CalmeVik.BRIMETEC.Ctrl.ComboxChsCode cboProductionArea;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCount;
        private CalmeVik.BRIMETEC.Ctrl.ComboxChsCode cboSupplyFactory;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtStandards;
        private System.Windows.Forms.DateTimePicker dtpInDate;
        private System.Windows.Forms.GroupBox gpbInfo;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblProductionFactory;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtWorker;
        private System.Windows.Forms.Label lblWorker;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtChsMdcID;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtChsCode;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblInDate;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblSupplyFactory;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebPrice;
        private System.Windows.Forms.GroupBox gpbInBatch;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ImageList imlTable;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ErrorProvider error;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboMdcType;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboUnit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnMdcType;
        private CalmeVik.BRIMETEC.Model.InStoragePermission inStoragePermission = new CalmeVik.BRIMETEC.Model.InStoragePermission();
        private CalmeVik.BRIMETEC.Facade.InStorageFCD inStorageFCD = new CalmeVik.BRIMETEC.Facade.InStorageFCD();
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Button btnUnit;
        private System.Windows.Forms.Button btnSupplyFactory;
        private System.Windows.Forms.Button btnProductionArea;
        private CalmeVik.BRIMETEC.Facade.StorageManageFCD storageManageFCD = new CalmeVik.BRIMETEC.Facade.StorageManageFCD();
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebOutPrice;
        private System.Windows.Forms.Label lblOutPrice;
        public CalmeVik.BRIMETEC.Model.InChsStorageView CurInChsStorageView = new CalmeVik.BRIMETEC.Model.InChsStorageView();//当前的信息
        private System.Windows.Forms.GroupBox gpbMdcManage;
        private System.Windows.Forms.Label lblFrantion;
        private System.Windows.Forms.NumericUpDown txtDiscount;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox txtFractionBase;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebMinStorage;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebMaxStorage;
        private System.Windows.Forms.Label lblDiscount;
        private System.Windows.Forms.Label lblFractionBase;
        private System.Windows.Forms.Label lblMinStorage;
        private System.Windows.Forms.Label lblMaxStorage;
        private System.Windows.Forms.CheckBox cboIsDiscount;
        private System.Windows.Forms.CheckBox cboIsFraction;
        private System.Windows.Forms.Label lblPriceType;
        private System.Windows.Forms.DataGridView dgvPrice;
        private System.Windows.Forms.Label lblPriceCode;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.TextBox txtOldName;
        private System.Windows.Forms.Button btnID;
        private System.Windows.Forms.TextBox txtOldID;
    }
}
