/*
 * Edits one drug receipt, either as a pending in-storage row or, on the create path, as a full
 * booking into stock. The constructor loads the category, unit and drug-form lists and fills the
 * controls from the passed InStorageView; when creating, it also fills them from the existing
 * batch and room records for the same barcode. It then lays the form out for one of two modes. In
 * edit mode btnSave writes the pending row through ToUIInStorage; in create mode btnOK writes the
 * price-grid rows and then calls InStorage, which builds room, batch and history models from the
 * controls, writes them, and removes the pending row. Hidden controls carry the shared state:
 * txtBarCodeOld and txtOldName hold the loaded barcode and name, lblID the entry ID, and
 * lblPriceCode the code of the ticked price row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 修改入库药品
    /// </summary>
    public partial class InStorageEdit : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stored when an effective or production date is left empty; ShowData treats this text and
        /// the DateTime default 0001-01-01 alike as "no date".
        /// </summary>
        private const string DEFAULT_DATE = "1753-01-01";
        //入库药品
        public CalmeVik.BRIMETEC.Model.InStorageView CurInStorageView = new CalmeVik.BRIMETEC.Model.InStorageView();
        

        /// <summary>
        /// Every pending-row, room, batch and history read or write in this form goes through this
        /// facade; price rows go through storageManageFCD instead.
        /// </summary>
        private CalmeVik.BRIMETEC.Facade.InStorageFCD inStorageFCD = new CalmeVik.BRIMETEC.Facade.InStorageFCD();
        //入库权限
        private CalmeVik.BRIMETEC.Model.InStoragePermission inStoragePermission = new CalmeVik.BRIMETEC.Model.InStoragePermission(false);
        //药店批次入库
        private CalmeVik.BRIMETEC.Facade.StorageManageFCD storageManageFCD = new CalmeVik.BRIMETEC.Facade.StorageManageFCD();
        //是否为创建界面
        private bool IsCreate = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imlTable;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtStandards;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtLicenseTitle;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebCount;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtChsCode;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtBarCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebPrice;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblInDate;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Label lblProductionFactory;
        private System.Windows.Forms.Label lblStandards;
        private System.Windows.Forms.Label lblLicenseTitle;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblPrice;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTypeCode;
        private System.Windows.Forms.Label lblBarCode;
        private ErrorProvider error;
        private Label lblWorker;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtWorker;
        private Label lblEffectiveDate;
        private Label lblProductionDate;
        private Label lblBatchNumber;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtBatchNumber;
        private CalmeVik.CSharp.Ctrl.DateEdit dtpProductionDate;
        private CalmeVik.CSharp.Ctrl.DateEdit dtpEffectiveDate;
        private GroupBox gpbInfo;
        private GroupBox gpbInBatch;
        private DateTimePicker dtpInDate;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm mcbName;
        /// <summary>
        /// Hidden; keeps the barcode as loaded, so the save handlers can still find the pending row
        /// after the visible barcode has been edited.
        /// </summary>
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtBarCodeOld;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboMdcType;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboUnit;
        private Button btnBarCode;
        private Button btnOK;
        private Button btnUnit;
        private ImageList imlTreeNode;
        private Button btnSupplyFactory;
        private Button btnProductionFactory;
        private Button btnMdcType;
        private Label lblDrugForm;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboDrugForm;
        private CalmeVik.BRIMETEC.Ctrl.ComboxChsCode cboProductionFactory;
        private CalmeVik.BRIMETEC.Ctrl.ComboxChsCode cboSupplyFactory;
        private Button btnDrugForm;
        private GroupBox gpbMdcManage;
        private Label lblFranction;
        private NumericUpDown txtDiscount;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox txtFractionBase;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebMinStorage;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebMaxStorage;
        private Label lblDiscount;
        private Label lblFractionBase;
        private Label lblMinStorage;
        private Label lblMaxStorage;
        private CheckBox cboIsDiscount;
        private CheckBox cboIsFraction;
        private CalmeVik.BRIMETEC.Ctrl.EditNumBox nebOutPrice;
        private Label lblOutPrice;
        /// <summary>
        /// Filled only by InitPrice, which runs only in create mode; edit mode hides the grid.
        /// </summary>
        private DataGridView dgvPrice;
        /// <summary>
        /// Hidden; holds the code of the ticked price row, which ToUIMdcBatch copies into the
        /// batch's PriceCode.
        /// </summary>
        private Label lblPriceCode;
        private Label lblPriceType;
        /// <summary>
        /// Hidden; holds the in-storage ID that keys the pending row in the update, insert and
        /// delete calls.
        /// </summary>
        private Label lblID;
        /// <summary>
        /// Hidden; keeps the name as loaded, the partner of txtBarCodeOld in btnSave_Click's lookup
        /// of the existing pending row.
        /// </summary>
        private TextBox txtOldName;
        #region 初始化加载

        /// <param name="editInStorage">选中的入库药品</param>
        /// <param name="permiss">权限</param>
        /// <param name="isCreate">是否未创建界面</param>
        public InStorageEdit(CalmeVik.BRIMETEC.Model.InStorageView editInStorage, 
            CalmeVik.BRIMETEC.Model.InStoragePermission permiss, 
            bool isCreate)
        {
            InitializeComponent();
            
            // Must be set before Init, because Init sets btnOK.Visible from
            // inStoragePermission.InStorageItem.
            inStoragePermission = permiss;
            // Init gets isCreate directly because the IsCreate field is only assigned below; until
            // then the field still holds its initial true.
            Init(editInStorage,isCreate);

            //权限控制
            CheckPermission();

            // From here on, btnOK_Click reads this field to choose between the full booking and
            // the pending-row update.
            IsCreate = isCreate;
            // 如果是编辑药品，则隐藏入库批次
            if (!IsCreate)
            {
                //显示修改按钮，隐藏添加按钮
                btnSave.Visible = true;
                // Edit mode drops the sale-price box, the price grid and the stock-management
                // group, then moves purchase price and count into the space the grid used.
                lblOutPrice.Visible = false;
                nebOutPrice.Visible = false;
                dgvPrice.Visible = false;
                gpbMdcManage.Visible = false;
                lblPriceType.Visible = false;
                //设置可见控件的位置
                lblPrice.Location = new Point(lblInDate.Location.X, lblBatchNumber.Location.Y);
                // Coordinates mix two groups: nebPrice takes dtpInDate's X (356) from the info
                // group and txtBatchNumber's Y (20) inside the batch group, so it lands beside the
                // batch number; its width becomes txtChsCode's 126.
                nebPrice.Location = new Point(dtpInDate.Location.X, txtBatchNumber.Location.Y);
                nebPrice.Width = txtChsCode.Width;
                lblCount.Location = new Point(lblInDate.Location.X, lblProductionDate.Location.Y);
                nebCount.Location = new Point(dtpInDate.Location.X, lblProductionDate.Location.Y);
                nebCount.Width = txtChsCode.Width;
                
                //隐藏多余部分
                gpbInBatch.Height = 125;
                // With the management group hidden and the batch group cut to 125, the form
                // shrinks to 430 to remove the empty space.
                this.Height = 430;

                //设置按钮位置
                int bheight = gpbInBatch.Location.Y + gpbInBatch.Height + 10;
                // Buttons sit 10 pixels below the shortened batch group: 210 + 125 + 10 = 345.
                btnOK.Location = new Point(btnOK.Location.X, bheight);
                btnSave.Location = new Point(btnSave.Location.X, bheight);
                btnCancel.Location = new Point(btnCancel.Location.X, bheight);
                //隐藏释放按钮
                btnOK.Visible = false;
            }
            else
            {
                // Overwrites the ID that ShowData copied from the view. The result is "RX", the
                // six-digit yyMMdd of today, then "000", eleven characters in all.
                this.lblID.Text = "RX" + DateTime.Now.ToString("yyMMdd") + "000";
                // The grid is built only here, after Init, so in edit mode it stays empty.
                InitPrice();
                
            }
        }
        /// <summary>
        /// Builds the four price columns, then adds one row per price type from storageManageFCD
        /// with price 0, and ticks row 0 as the current sale price.
        /// </summary>
        private void InitPrice()
        {
            //初始化价格列表
                dgvPrice.Columns.Clear();
                dgvPrice.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                dgvPrice.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
                dgvPrice.MultiSelect = false;
                // Full-row, single selection guarantees one selected row; dgvPrice_CellValidating
                // relies on it when it reads SelectedRows[0].
                dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                col2.HeaderText = "价格类型"; col2.DataPropertyName = "PriceName"; col2.Name = "PriceName";
                // The name column takes the header colours, also when selected, and is read-only,
                // so it reads like a row header.
                col2.DefaultCellStyle.BackColor = dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
                col2.DefaultCellStyle.SelectionBackColor = dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
                col2.DefaultCellStyle.SelectionForeColor = Color.Black;
                col2.ReadOnly = true;
                col2.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvPrice.Columns.Add(col2);

                // The price column is the only editable numeric one and holds two decimals;
                // btnOK_Click parses its value with float.Parse.
                CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn col4 = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
                col4.HeaderText = "所定价格"; col4.DataPropertyName = "Price"; col4.Name = "Price";
                col4.SortMode = DataGridViewColumnSortMode.NotSortable;
                col4.DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                col4.DecimalLength = 2;
                dgvPrice.Columns.Add(col4);

                
                // The tick column acts like a set of option buttons through
                // dgvPrice_CellContentClick, which keeps only one row ticked.
                DataGridViewCheckBoxColumn col5 = new DataGridViewCheckBoxColumn();
                col5.HeaderText = "当前售价"; col5.DataPropertyName = "CurPrice"; col5.Name = "CurPrice";
                col5.SortMode = DataGridViewColumnSortMode.NotSortable;
                dgvPrice.Columns.Add(col5);

                // Hidden by the code below, yet read by name in the click handler, the validating
                // handler and btnOK_Click, so it must stay in the grid.
                DataGridViewTextBoxColumn col1 = new DataGridViewTextBoxColumn();
                col1.HeaderText = "价格代码"; col1.DataPropertyName = "PriceCode"; col1.Name = "PriceCode";
                col1.SortMode = DataGridViewColumnSortMode.NotSortable;
                col1.ReadOnly = true;
                dgvPrice.Columns.Add(col1);

                dgvPrice.RowHeadersWidth = 25;
                dgvPrice.RowHeadersVisible = false;

                dgvPrice.Columns["CurPrice"].Width = 40;
                dgvPrice.Columns["PriceName"].Width = 70;
                dgvPrice.Columns["Price"].Width = 80;
                // DisplayIndex only reorders what is shown; the code reaches every column by Name,
                // so this order can change freely.
                dgvPrice.Columns["CurPrice"].DisplayIndex = 0;
                dgvPrice.Columns["PriceName"].DisplayIndex = 1;
                dgvPrice.Columns["Price"].DisplayIndex = 2;
                dgvPrice.Columns["PriceCode"].Visible = false;
                // AllowUserToAddRows is false, so RowCount equals the number of price types with
                // no extra new row. With three types, rows 0 to 2 each get name, code and price 0.
                CalmeVik.BRIMETEC.Facade.Bind[] pricetype = storageManageFCD.GetPriceType();
                dgvPrice.RowCount = pricetype.Length;
                for (int i = 0; i < pricetype.Length; i++)
                {
                    dgvPrice.Rows[i].Cells["PriceName"].Value = pricetype[i].Name;
                    dgvPrice.Rows[i].Cells["PriceCode"].Value = pricetype[i].Code;
                    dgvPrice.Rows[i].Cells["Price"].Value = 0;
                }
                // Assumes GetPriceType returns at least one entry; with an empty array, RowCount
                // is 0 and the Rows[0] access throws.
                dgvPrice.Rows[0].Selected = true;
                // Row 0 is ticked here and gives lblPriceType and lblPriceCode. They change again
                // when the user clicks a CurPrice cell or edits the current row's price.
                dgvPrice.Rows[0].Cells["CurPrice"].Value = true;
                // Mirrors the tick on row 0 into the labels, so a booking without any grid click
                // uses row 0's price code.
                lblPriceType.Text = pricetype[0].Name;
                lblPriceCode.Text = pricetype[0].Code;
        }
        /// <summary>
        /// Clears before AddRange, so the refresh after btnMdcType_Click replaces the list instead
        /// of appending a second copy.
        /// </summary>
        private void LoadMdcType()
        {
            this.cboMdcType.Items.Clear();
            cboMdcType.ValueMember = "Code";
            cboMdcType.DisplayMember = "Name";
            this.cboMdcType.Items.AddRange(CalmeVik.BRIMETEC.Facade.CommonFCD.GetMdsType());
        }
        //药品单位
        private void LoadMdcUnit()
        {
            // Refilled the same way after btnUnit_Click; the selection handler reads the chosen
            // item's Code into Tag.
            this.cboUnit.Items.Clear();
            cboUnit.ValueMember = "Code";
            cboUnit.DisplayMember = "Name";
            this.cboUnit.Items.AddRange(CalmeVik.BRIMETEC.Facade.CommonFCD.GetMdsUnit());
        }
        //加载剂型
        private void LoadMdcDrugForm()
        {
            // Refilled after btnDrugForm_Click; ValueMember and DisplayMember match the Code and
            // Name that the selection handler reads.
            cboDrugForm.Items.Clear();
            cboDrugForm.ValueMember = "Code";
            cboDrugForm.DisplayMember = "Name";
            this.cboDrugForm.Items.AddRange(CalmeVik.BRIMETEC.Facade.CommonFCD.GetMdsDrugForm());
        }


        /// <summary>
        /// 权限控制 
        /// 根据ＲＯＬＥ对权限进行控制
        /// </summary>
        private void CheckPermission()
        {
            // Looks up whether the current role holds the sub-permission with code "X11".
            CalmeVik.BRIMETEC.Facade.UserFCD userFCD = new CalmeVik.BRIMETEC.Facade.UserFCD();
            DataTable dt1 = userFCD.GetRolePermissionSubCode(CalmeVik.BRIMETEC.Facade.UserLogin.RoleID, "X11");
            // Role 0 keeps every button enabled; any other role with no matching row loses the
            // category, producer, supplier and unit maintenance buttons.
            if (CalmeVik.BRIMETEC.Facade.UserLogin.RoleID != 0 && dt1.Rows.Count <= 0)
            {
                btnMdcType.Enabled = false;
                btnProductionFactory.Enabled = false;
                btnSupplyFactory.Enabled = false;
                btnUnit.Enabled = false;
            }
        }

        /// <summary>
        /// The lists are loaded before ShowData, so the combos already hold their items when
        /// ShowData sets their text and tags.
        /// </summary>
        public void Init(CalmeVik.BRIMETEC.Model.InStorageView editInStorage, bool isCreate)
        {
            // 设置输入框的背景主题色
            this.txtBarCode.BackColor = CalmeVik.BRIMETEC.Common.BRIMETECColor.Info;
            // These five tinted fields are the ones the save handlers refuse when empty or zero;
            // the supplier is checked only by btnOK_Click.
            this.mcbName.BackColor = CalmeVik.BRIMETEC.Common.BRIMETECColor.Info;
            this.cboSupplyFactory.BackColor = CalmeVik.BRIMETEC.Common.BRIMETECColor.Info;
            this.nebPrice.BackColor = CalmeVik.BRIMETEC.Common.BRIMETECColor.Info;
            this.nebCount.BackColor = CalmeVik.BRIMETEC.Common.BRIMETECColor.Info;
            //==============================================

            // 加载药品分类
            LoadMdcType();

            // 加载药品单位
            LoadMdcUnit();

            //加载剂型
            LoadMdcDrugForm();
            cboProductionFactory.Height = 20; 
            cboSupplyFactory.Height = 20;

            //权限控制
            btnOK.Visible = inStoragePermission.InStorageItem;

            //修改加载信息
            ShowData(editInStorage);
            //新增获取之前信息
            if (isCreate)
            {
                // On create, the existing batch and room records for the same barcode prefill sale
                // price and stock settings; an empty barcode skips both lookups.
                string barCode = editInStorage.BarCode;
                if (!string.IsNullOrEmpty(barCode))
                {
                    // Runs after the view's own ShowData, so these values replace the sale-price
                    // and stock fields it left.
                    ShowData(inStorageFCD.GetMdcBatchView(barCode));
                    ShowData(inStorageFCD.GetMdcRoomView(barCode));
                }
            }
        }

        /// <summary>
        /// Only the sale price is taken from the batch record.
        /// </summary>
        private void ShowData(CalmeVik.BRIMETEC.Model.MdcBatchView mdcBatchView)
        {
            this.nebOutPrice.Text = mdcBatchView.OutPrice.ToString();
        }
        /// <summary>
        /// Copies the stored stock limits, discount and point settings into the management group.
        /// </summary>
        private void ShowData(CalmeVik.BRIMETEC.Model.MdcRoomView mdcRoom)
        {
            this.nebMaxStorage.Text = mdcRoom.MaxStorage.ToString();
            this.nebMinStorage.Text = mdcRoom.MinStorage.ToString();
            this.cboIsDiscount.Checked = mdcRoom.IsDiscount;
            this.cboIsFraction.Checked = mdcRoom.IsFraction;
            this.txtFractionBase.Text = mdcRoom.FractionBase.ToString();
            // NumericUpDown.Value must lie within Minimum and Maximum, left at their defaults of 0
            // and 100; a stored discount outside that range throws here.
            this.txtDiscount.Value = Convert.ToDecimal(mdcRoom.Discount);
        }
        /// <summary>
        /// 显示药品列表中的信息
        /// </summary>
        /// <param name="inStorage">药品</param>
        private void ShowData(CalmeVik.BRIMETEC.Model.InStorageView inStorage)
        {
            //-----------------工作界面--------------
            this.txtBarCodeOld.Text = inStorage.BarCode;
            this.txtBarCode.Text = inStorage.BarCode;
            this.txtChsCode.Text = inStorage.ChsCode;
            this.nebCount.Text = inStorage.Count.ToString();
            this.txtLicenseTitle.Text = inStorage.LicenseTitle;
            // The hidden txtOldName and txtBarCodeOld keep these first values, so btnSave_Click
            // can still find the pending row after the user renames or recodes it.
            this.txtOldName.Text = this.mcbName.Text = inStorage.Name;
            this.nebPrice.Text = inStorage.Price.ToString();
            
            this.cboProductionFactory.Text = inStorage.ProductionFactory;
            // Tag carries the code while Text shows the name; the ToUI methods read the code from
            // Tag.
            this.cboProductionFactory.Tag = inStorage.ProductionFactoryCode;

            this.txtStandards.Text = inStorage.Standards;
            this.cboSupplyFactory.Text = inStorage.SupplyFactory;
            this.cboSupplyFactory.Tag = inStorage.SupplyFactoryCode;
            this.cboDrugForm.Text = inStorage.DrugForm;
            this.cboDrugForm.Tag = inStorage.DrugFormCode;

            // Only an exact empty string falls back to the logged-in user name; any stored worker
            // is kept.
            if (inStorage.Worker == "")
            {
                this.txtWorker.Text = CalmeVik.BRIMETEC.Facade.UserLogin.UserName;
            }
            else
            {
                this.txtWorker.Text = inStorage.Worker;
            }
            // Tag is set after Text, so whatever a selection handler puts into Tag here, the code
            // from the view is what the ToUI methods read later.
            this.cboMdcType.Text = inStorage.Type;
            this.cboMdcType.Tag = inStorage.TypeCode;
            this.cboUnit.Text = inStorage.Unit;
            this.cboUnit.Tag = inStorage.UnitCode;

            //----------------批次入库---------------
            if ((inStorage.InDate.ToString("yyyy-MM-dd") != "0001-01-01") & (inStorage.InDate.ToString("yyyy-MM-dd") != DEFAULT_DATE))
            {
                // A stored date that formats as 0001-01-01 or as DEFAULT_DATE counts as unset and
                // falls to today's date below.
                this.dtpInDate.Value = inStorage.InDate;
            }
            else
            {
                this.dtpInDate.Value = DateTime.Now.Date;
            }
            this.txtBatchNumber.Text = inStorage.BatchNumber;
            // An unset effective date leaves the DateEdit at its empty-mask value, which the ToUI
            // methods map back to DEFAULT_DATE.
            if ((inStorage.EffectiveDate.ToString("yyyy-MM-dd") != DEFAULT_DATE) && (inStorage.EffectiveDate.ToString("yyyy-MM-dd") != "0001-01-01"))
            {
                // DateEdit.Value is a string, so the date goes in as yyyy-MM-dd text.
                dtpEffectiveDate.Value = inStorage.EffectiveDate.ToString("yyyy-MM-dd");
            }
            if ((inStorage.ProductionDate.ToString("yyyy-MM-dd") != DEFAULT_DATE) && (inStorage.ProductionDate.ToString("yyyy-MM-dd") != "0001-01-01"))
            {
                dtpProductionDate.Value = inStorage.ProductionDate.ToString("yyyy-MM-dd");
            }

            // In create mode the constructor replaces this ID afterwards.
            this.lblID.Text = inStorage.InStorageID;
        }

        #endregion

        #region 操作方法

        /// <summary>
        /// 入库
        /// </summary>
        private bool InStorage()
        {
            // All three models are built before InStorage writes anything, so a value that fails
            // to parse throws before any room, batch or history row is touched.
            CalmeVik.BRIMETEC.Model.MdcRoom mdcRoom = ToUIMdcRoom();
            CalmeVik.BRIMETEC.Model.MdcBatch mdcBatch = ToUIMdcBatch();
            CalmeVik.BRIMETEC.Model.InStorageHistory inStorageHistory = ToUIInStorageHistory();
            inStorageHistory.Worker = this.txtWorker.Text;

            //判断入库信息是否已经存在！
            //存在，提示确定重复入库？？
            if (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode,inStorageHistory.InStorageDate))
            {
                // The prompt names the drug and the taken in-storage date; OK moves the date
                // forward, Cancel ends the booking with false.
                DialogResult dr = MessageBox.Show(String.Format("［{0}］批次<{1}>已经入库！\n如果继续入库，该药品可能重复录入，{2}", 
                    inStorageHistory.Name,
                    inStorageHistory.InStorageDate.ToString("yyyy-MM-dd"), "是否确定继续入库？"), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (dr == DialogResult.OK)
                {
                    // i counts days past the picked date. If day D and D+1 are taken, the loop
                    // stops with i = 2 and books on D+2.
                    double i = 0;
                    do
                    {
                        i++;
                        // Batch and history get the same moved InStorageDate; the history's InDate
                        // keeps the picked date set by ToUIInStorageHistory.
                        mdcBatch.InStorageDate = inStorageHistory.InStorageDate = this.dtpInDate.Value.Date.AddDays(i);
                    } while (inStorageFCD.IsInStoreHistory(inStorageHistory.BarCode, inStorageHistory.InStorageDate));
                    //存在则日期继续顺延
                }
                else
                {
                    //取消入库操作
                    return false;
                }
            }

            //药剂科
            //已经存在－修改
            if (inStorageFCD.IsMdcRoomExistBarCode(mdcRoom.BarCode))
            {
                // Each write must affect at least one row before the next one runs; a failed room
                // update stops before any batch is written.
                if (inStorageFCD.UpdateMdcRoom(mdcRoom) > 0)
                {
                    // True is returned once the batch insert affected rows; the results of the
                    // three calls that follow are not examined. The pending row, keyed by barcode,
                    // name and lblID, is deleted last.
                    if (inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                    {
                        //门诊药局入库
                        inStorageFCD.InStorageDeleteMdcBatch(mdcRoom.BarCode);
                        //记入到药品入库记录表中
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        //最后删除等待入库表
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, this.lblID.Text);
                        return true;
                    }
                }

            }
            else//不存在-新增
            {
                // A barcode with no room record gets one inserted first; this path does not call
                // InStorageDeleteMdcBatch.
                if (inStorageFCD.InsertMdcRoom(mdcRoom) > 0)
                {
                    if (inStorageFCD.InsertMdcBatch(mdcBatch) > 0)
                    {

                        //记入到药品入库记录表中
                        inStorageFCD.InsertInStorageHistory(inStorageHistory);
                        //最后删除等待入库表
                        inStorageFCD.DeleteInStorage(mdcRoom.BarCode, mdcRoom.Name, this.lblID.Text);
                        return true;
                    }
                }
            }

            // Reached only when a room or batch write affected no rows: nothing was booked.
            return false;
        }


        #endregion
        #region 数据转换

        /// <summary>
        /// 将inStorage(stu) in version 1.0.0.8
        /// </summary>
        private CalmeVik.BRIMETEC.Model.InStorage ToUIInStorage()
        {
            // Copies each control into a new InStorage and, in the same statement, into the public
            // CurInStorageView, which the caller can read after the dialog closes.
            CalmeVik.BRIMETEC.Model.InStorage inStorage = new CalmeVik.BRIMETEC.Model.InStorage();
            inStorage.BarCode = CurInStorageView.BarCode =  this.txtBarCode.Text;
            inStorage.ChsCode = CurInStorageView.ChsCode = this.txtChsCode.Text;
            inStorage.Worker = CurInStorageView.Worker = this.txtWorker.Text;

            // batch
            inStorage.BatchNumber = CurInStorageView.BatchNumber = this.txtBatchNumber.Text;
            // The DateEdit value is a string. "    -  -" is its empty-mask text, as set in the
            // designer. Both that and "0001-01-01" are stored as DEFAULT_DATE. Any other text goes
            // to DateTime.Parse, so a partly typed date throws, and the catch in btnSave_Click or
            // btnOK_Click reports it.
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01")) | (this.dtpEffectiveDate.Value.Equals("    -  -")))
            {
                inStorage.EffectiveDate = CurInStorageView.EffectiveDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                inStorage.EffectiveDate = CurInStorageView.EffectiveDate = DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if (this.dtpProductionDate.Value.Equals("0001-01-01") | this.dtpProductionDate.Value.Equals("    -  -"))
            {
                inStorage.ProductionDate = CurInStorageView.ProductionDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                inStorage.ProductionDate = CurInStorageView.ProductionDate = DateTime.Parse(this.dtpProductionDate.Value);
            }
            // int.Parse accepts only whole numbers, so "12" passes while "12.5" throws; the save
            // handlers' catch shows the message.
            inStorage.Count = CurInStorageView.Count =int.Parse(this.nebCount.Text);

            inStorage.InDate = CurInStorageView.InDate = this.dtpInDate.Value.Date;
            inStorage.LicenseTitle = CurInStorageView.LicenseTitle = this.txtLicenseTitle.Text;
            inStorage.Name = CurInStorageView.Name = this.mcbName.Text;
            // Parses the text nebPrice shows, such as "15.80"; btnSave_Click has already refused
            // "0.00".
            inStorage.Price = CurInStorageView.Price =float.Parse(this.nebPrice.Text);

            // With no code, the view's producer name is left as it was, while the supplier branch
            // below blanks both name and code.
            if (this.cboProductionFactory.Tag == null)
            {
                CurInStorageView.ProductionFactoryCode = inStorage.ProductionFactoryCode = "";
            }
            else
            {
                CurInStorageView.ProductionFactoryCode = inStorage.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
                CurInStorageView.ProductionFactory = this.cboProductionFactory.Text;
            }

            inStorage.Standards = CurInStorageView.Standards = this.txtStandards.Text;
            if (this.cboSupplyFactory.Tag == null)
            {

                CurInStorageView.SupplyFactory = CurInStorageView.SupplyFactoryCode = inStorage.SupplyFactoryCode = "";
            }
            else
            {
                CurInStorageView.SupplyFactoryCode =  inStorage.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
                CurInStorageView.SupplyFactory = this.cboSupplyFactory.Text;
            }
            // A null or empty category tag both give the fixed code "000000", so the stored type
            // code is never empty.
            if (this.cboMdcType.Tag == null)
            {
                CurInStorageView.TypeCode = inStorage.TypeCode = "000000";
            }
            else if (this.cboMdcType.Tag.Equals(""))
            {
                CurInStorageView.TypeCode = inStorage.TypeCode = "000000";
            }
            else
            {
                CurInStorageView.TypeCode = inStorage.TypeCode = this.cboMdcType.Tag as string;
                CurInStorageView.Type = this.cboMdcType.Text;
            }

            // Unit and drug form fall back to an empty code, like the factories.
            if (this.cboUnit.Tag == null)
            {

                CurInStorageView.UnitCode = inStorage.UnitCode = "";
            }
            else
            {
                CurInStorageView.UnitCode = inStorage.UnitCode = this.cboUnit.Tag as string;
                CurInStorageView.Unit = this.cboUnit.Text;
            }

            if (this.cboDrugForm.Tag == null)
            {
                CurInStorageView.DrugFormCode = inStorage.DrugFormCode = "";
            }
            else
            {
                CurInStorageView.DrugFormCode = inStorage.DrugFormCode = this.cboDrugForm.Tag as string;
                CurInStorageView.DrugForm = this.cboDrugForm.Text;
            }
            // Carries the hidden ID that the facade uses to find the pending row.
            CurInStorageView.InStorageID = inStorage.InStorageID = this.lblID.Text;
            return inStorage;
        }

        /// <summary>
        /// 将InStorage(stu) in version 1.0.0.8
        /// </summary>
        private CalmeVik.BRIMETEC.Model.InStorageHistory ToUIInStorageHistory()
        {
            // Same field mapping as ToUIInStorage, without touching CurInStorageView.
            CalmeVik.BRIMETEC.Model.InStorageHistory inStorage = new CalmeVik.BRIMETEC.Model.InStorageHistory();
            inStorage.BarCode = this.txtBarCode.Text;
            inStorage.ChsCode = this.txtChsCode.Text;
            inStorage.Worker = this.txtWorker.Text;

            // batch
            inStorage.BatchNumber = this.txtBatchNumber.Text;
            // An empty-mask date becomes DEFAULT_DATE; any other text goes to DateTime.Parse.
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01")) | (this.dtpEffectiveDate.Value.Equals("    -  -")))
            {
                inStorage.EffectiveDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                inStorage.EffectiveDate = DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if (this.dtpProductionDate.Value.Equals("0001-01-01") | this.dtpProductionDate.Value.Equals("    -  -"))
            {
                inStorage.ProductionDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                inStorage.ProductionDate = DateTime.Parse(this.dtpProductionDate.Value);
            }
            inStorage.Count = int.Parse(this.nebCount.Text);

            // Both dates start as the picked in-date; InStorage may later move only InStorageDate.
            inStorage.InStorageDate = inStorage.InDate = this.dtpInDate.Value.Date;
            inStorage.LicenseTitle = this.txtLicenseTitle.Text;
            inStorage.Name = this.mcbName.Text;
            inStorage.Price = float.Parse(this.nebPrice.Text);

            if (this.cboProductionFactory.Tag == null)
            {
                inStorage.ProductionFactoryCode = "";
            }
            else
            {
                inStorage.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }

            inStorage.Standards = this.txtStandards.Text;
            if (this.cboSupplyFactory.Tag == null)
            {
                inStorage.SupplyFactoryCode = "";
            }
            else
            {
                inStorage.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            }
            // Category falls back to "000000", matching the room and pending-row models.
            if (this.cboMdcType.Tag == null)
            {
                inStorage.TypeCode = "000000";
            }
            else if (this.cboMdcType.Tag.Equals(""))
            {
                inStorage.TypeCode = "000000";
            }
            else
            {
                inStorage.TypeCode = this.cboMdcType.Tag as string;
            }

            if (this.cboUnit.Tag == null)
            {
                inStorage.UnitCode = "";
            }
            else
            {
                inStorage.UnitCode = this.cboUnit.Tag as string;
            }
            if (this.cboDrugForm.Tag == null)
            {
                inStorage.DrugFormCode = "";
            }
            else
            {
                inStorage.DrugFormCode = this.cboDrugForm.Tag as string;
            }
            inStorage.InStorageID = this.lblID.Text;
            return inStorage;
        }

        /// <summary>
        /// 将ui信息转换为MdcBatch（model） in version 1.0.0.8
        /// </summary>
        private CalmeVik.BRIMETEC.Model.MdcBatch ToUIMdcBatch()
        {
            // Builds the stock batch from the batch group plus the sale price and the ticked price
            // code.
            CalmeVik.BRIMETEC.Model.MdcBatch mdcBatch = new CalmeVik.BRIMETEC.Model.MdcBatch();
            mdcBatch.BarCode = this.txtBarCode.Text;
            // Count and InCount both take the purchase count.
            mdcBatch.Count = int.Parse(this.nebCount.Text);
            mdcBatch.BatchNumber = this.txtBatchNumber.Text;
            mdcBatch.InPrice = float.Parse(this.nebPrice.Text);
            // No empty-string fallback here: a null Tag gives a null code, but btnOK_Click refuses
            // a null or empty supplier tag before this runs.
            mdcBatch.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;

            mdcBatch.InCount = int.Parse(this.nebCount.Text);
            // nebOutPrice is disabled for typing; only the grid handlers and ShowData for the
            // batch view change it.
            mdcBatch.OutPrice = float.Parse(this.nebOutPrice.Text);
            if ((this.dtpEffectiveDate.Value.Equals("0001-01-01")) | (this.dtpEffectiveDate.Value.Equals("    -  -")))
            {
                mdcBatch.EffectiveDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                mdcBatch.EffectiveDate = DateTime.Parse(this.dtpEffectiveDate.Value);
            }
            if (this.dtpProductionDate.Value.Equals("0001-01-01") | this.dtpProductionDate.Value.Equals("    -  -"))
            {
                mdcBatch.ProductionDate = DateTime.Parse(DEFAULT_DATE);
            }
            else
            {
                mdcBatch.ProductionDate = DateTime.Parse(this.dtpProductionDate.Value);
            }

            // Same date that InStorage may move forward past taken days.
            mdcBatch.InStorageDate = this.dtpInDate.Value.Date;
            // InitPrice and the grid handlers keep this label in step with the ticked row; before
            // that it holds its designer text.
            mdcBatch.PriceCode = lblPriceCode.Text;
            return mdcBatch;
        }

        /// <summary>
        /// 将UI转换为mdcRoom（model） in version 1.0.0.8
        /// </summary>
        private CalmeVik.BRIMETEC.Model.MdcRoom ToUIMdcRoom()
        {
            // Builds the room record: identity, codes and the stock-management settings.
            CalmeVik.BRIMETEC.Model.MdcRoom mdcRoom = new CalmeVik.BRIMETEC.Model.MdcRoom();

            mdcRoom.BarCode = txtBarCode.Text;
            mdcRoom.ChsCode = txtChsCode.Text;
            mdcRoom.LicenseTitle = txtLicenseTitle.Text;
            mdcRoom.Name = mcbName.Text;

            // Code fallbacks match ToUIInStorage, so room and pending row get the same codes.
            if (this.cboProductionFactory.Tag == null)
            {
                mdcRoom.ProductionFactoryCode = "";
            }
            else
            {
                mdcRoom.ProductionFactoryCode = this.cboProductionFactory.Tag as string;
            }

            mdcRoom.Standards = txtStandards.Text;

            if (this.cboMdcType.Tag == null)
            {
                mdcRoom.TypeCode = "000000";
            }
            else if (this.cboMdcType.Tag.Equals(""))
            {
                mdcRoom.TypeCode = "000000";
            }
            else
            {
                mdcRoom.TypeCode = this.cboMdcType.Tag as string;
            }

            if (this.cboUnit.Tag == null)
            {
                mdcRoom.UnitCode = "";
            }
            else
            {
                mdcRoom.UnitCode = this.cboUnit.Tag as string;
            }
            if (this.cboDrugForm.Tag == null)
            {
                mdcRoom.DrugFormCode = "";
            }
            else
            {
                mdcRoom.DrugFormCode = this.cboDrugForm.Tag as string;
            }

            //库存设置

            mdcRoom.MaxStorage = int.Parse(this.nebMaxStorage.Text);
            // btnOK_Click has already refused a minimum above the maximum.
            mdcRoom.MinStorage = int.Parse(this.nebMinStorage.Text);
            mdcRoom.IsDiscount = cboIsDiscount.Checked;
            mdcRoom.IsFraction = cboIsFraction.Checked;
            // This form always stores the drug as not barred from sale.
            mdcRoom.IsUnSell = false;
            //积分
            mdcRoom.FractionBase = float.Parse(this.txtFractionBase.Text);
            // Goes from decimal to string to int: a Value of 95 gives "95" and then 95.
            mdcRoom.Discount = int.Parse(this.txtDiscount.Value.ToString());
            return mdcRoom;
        }

        #endregion
        
        #region 用户操作

        /// <summary>
        /// 将工作窗口中药品信息情况
        /// </summary>
        private void Clear()
        {
            // Resets the identity and batch fields; category, unit, drug form, the ID and the
            // price grid are left as they are.
            this.txtBarCodeOld.Text = "";
            this.txtBarCode.Text = "";
            this.txtChsCode.Text = "";
            this.nebCount.Text = "0";
            this.dtpInDate.Value = System.DateTime.Now;
            this.txtLicenseTitle.Text = "";
            this.mcbName.Text = "";
            this.nebPrice.Text = "0";

            // Also empties the producer's item list, not only its text, and nulls the Tag so the
            // ToUI methods map it to an empty code.
            this.cboProductionFactory.Items.Clear();
            this.cboProductionFactory.Text = "";
            this.cboProductionFactory.Tag = null;

            this.txtStandards.Text = "";
            this.cboSupplyFactory.Text = "";
            this.cboSupplyFactory.Tag = null;
            // Worker returns to the logged-in user, as in ShowData for an empty worker.
            this.txtWorker.Text = CalmeVik.BRIMETEC.Facade.UserLogin.UserName;
            this.txtBatchNumber.Text = "";
            this.dtpEffectiveDate.Value = "";
            this.dtpProductionDate.Value = "";
        }

        /// <summary>
        /// 选择药品类别
        /// </summary>
        private void mcbMdcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is cast to Bind; when it is not one, Tag keeps its previous code.
            CalmeVik.BRIMETEC.Facade.Bind item = this.cboMdcType.SelectedItem as CalmeVik.BRIMETEC.Facade.Bind;
            if (item != null)
            {
                // The ToUI methods read the category code from Tag, so choosing an item must
                // update it.
                this.cboMdcType.Tag = item.Code;
            }
        }

        /// <summary>
        /// 入库到表InStorage中 in version 1.0.0.8
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure, which is marked on its field
            // through the ErrorProvider.
            try
            {
                // Clears marks left by an earlier attempt, so only the current failure shows.
                this.error.Clear();

                //条形码非空判断
                if (this.txtBarCode.Text == string.Empty)
                {
                    this.error.SetError(this.txtBarCode, "条形码不能为空值！");
                    this.txtBarCode.Focus();
                    return;
                }
                //药品名称非空判断
                if (this.mcbName.Text == string.Empty)
                {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }

                // The dates are compared only when both differ from the empty mask; a missing date
                // skips the check.
                if ((this.dtpProductionDate.Value != "    -  -") && (this.dtpEffectiveDate.Value != "    -  -"))
                {
                    // Equal dates are also refused: production and effective date on the same day
                    // fails, because the test is >=.
                    if (System.Convert.ToDateTime(this.dtpProductionDate.Value) >= System.Convert.ToDateTime(this.dtpEffectiveDate.Value))
                    {
                        this.dtpEffectiveDate.SetError("有效日期应大于生产日期！");
                        return;
                    }
                }

                //进价非空判断
                if (this.nebPrice.Text == "0.00")
                {
                    // The test compares text, with zero written as nebPrice shows it: two
                    // decimals.
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    ((CalmeVik.CSharp.Ctrl.TextBoxEx)this.nebPrice).Focus();
                    return;
                }

                //采购数量非空判断
                if (this.nebCount.Text == "0")
                {
                    // Zero purchase count is refused the same way, by its text "0".
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    ((CalmeVik.CSharp.Ctrl.TextBoxEx)this.nebCount).Focus();
                    return;
                }


                //信息来源
                CalmeVik.BRIMETEC.Model.InStorage editInStorage = this.ToUIInStorage();
                //已经存在药品-修改,修改条码号，药品名称没有改变可以修改
                if (inStorageFCD.IsInStorageExistName(this.txtBarCodeOld.Text, this.txtOldName.Text,this.lblID.Text))
                {
                    // Lookup and update use the loaded barcode, name and ID from the hidden
                    // controls, so a renamed or recoded entry still finds its row.
                    if (inStorageFCD.UpdateInStorage(editInStorage, this.lblID.Text, this.txtBarCodeOld.Text, this.txtOldName.Text) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else//不存在药品-新增！
                {
                    //不存在-修改条码操作
                    if (this.txtBarCodeOld.Text != editInStorage.BarCode)
                    {
                        //添加新药品前，先删除就药品
                        inStorageFCD.DeleteInStorage(this.txtBarCodeOld.Text, this.txtOldName.Text, this.lblID.Text);
                        //释放本界面
                        this.Dispose();
                    }

                    // When the barcode changed, the old row was deleted and the form disposed
                    // above; this insert still runs, and OK is set only when it affected rows.
                    if (inStorageFCD.InsertInStorage(editInStorage) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors from ToUIInStorage and facade exceptions all end here as a message
                // box.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品名称失去焦点，转拼音 in version 1.0.0.8
        /// </summary>
        private void mcbName_Validating(object sender, CancelEventArgs e)
        {
            // Only an empty code is generated from the name, so a code typed by the user is kept.
            if (this.txtChsCode.Text == string.Empty)
            {
                this.txtChsCode.Text = CalmeVik.BRIMETEC.Common.Tool.ToChsCode(this.mcbName.Text);
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel has CausesValidation off, so leaving works even while
            // txtBarCode_Validating would hold focus.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 生产厂商
        /// </summary>
        private void mcbProductionFactory_KeyUp(object sender, KeyEventArgs e)
        {

        }
        private void mcbProductionFactory_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void cboProductionFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboProductionFactory.SelectTagCode();
        }
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// 选择药品单位
        /// </summary>
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // As for the category, Tag receives the unit code that the ToUI methods read.
            CalmeVik.BRIMETEC.Facade.Bind item = this.cboUnit.SelectedItem as CalmeVik.BRIMETEC.Facade.Bind;
            if (item != null)
            {
                this.cboUnit.Tag = item.Code;
            }
        }

        /// <summary>
        /// 系统分配 in version 1.0.0.8
        /// 新药品数据库
        /// </summary>
        private void btnBarCode_Click(object sender, EventArgs e)
        {
            // btnBarCode has CausesValidation off, so a code can be generated without first
            // passing txtBarCode_Validating.
            try
            {
                // An empty barcode is filled at once; an existing one is replaced only after the
                // user answers Yes.
                if (this.txtBarCode.Text == "")
                {
                    this.txtBarCode.Text = CalmeVik.BRIMETEC.Facade.CommonFCD.GetNewSysBarCode();
                }
                else
                {
                    if (MessageBox.Show("该药品已经有条码号，是否还需系统分配？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.txtBarCode.Text = CalmeVik.BRIMETEC.Facade.CommonFCD.GetNewSysBarCode();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 将药品入库，并审核 in version 1.0.0.8
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Books the drug into stock in create mode, or updates the pending row otherwise; each
            // check stops at the first failure.
            try
            {
                // Repeats the permission that already decides the button's visibility in Init.
                if (!inStoragePermission.InStorageItem)
                {
                    return;
                }

                this.error.Clear();
                //条形码非空判断
                if (this.txtBarCode.Text == string.Empty)
                {
                    this.error.SetError(this.txtBarCode, "条形码不能为空值！");
                    this.txtBarCode.Focus();
                    return;
                }
                //药品名称非空判断
                if (this.mcbName.Text == string.Empty)
                {
                    this.error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }
                // The supplier is required only here. The second test runs only when Tag is not
                // null, so ToString cannot meet a null.
                if (this.cboSupplyFactory.Tag == null | this.cboSupplyFactory.Text == "")
                {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                else if (this.cboSupplyFactory.Tag.ToString() == "" | this.cboSupplyFactory.Text == "")
                {
                    this.error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                // Same date rule as btnSave_Click: production must come strictly before effective.
                if ((this.dtpProductionDate.Value != "    -  -") && (this.dtpEffectiveDate.Value != "    -  -"))
                {
                    if (System.Convert.ToDateTime(this.dtpProductionDate.Value) >= System.Convert.ToDateTime(this.dtpEffectiveDate.Value))
                    {
                        this.dtpEffectiveDate.SetError("有效日期应大于生产日期！");
                        return;
                    }
                }

                //进价非空判断
                if (this.nebPrice.Text == "0.00")
                {
                    this.error.SetError(this.nebPrice, "进价不能为空值！");
                    ((CalmeVik.CSharp.Ctrl.TextBoxEx)this.nebPrice).Focus();
                    return;
                }

                //采购数量非空判断
                if (this.nebCount.Text == "0")
                {
                    this.error.SetError(this.nebCount, "采购数量不能为空值！");
                    ((CalmeVik.CSharp.Ctrl.TextBoxEx)this.nebCount).Focus();
                    return;
                }
                // Only the create path checks stock limits and sale price and writes prices and
                // stock.
                if (this.IsCreate)
                {

                    // A minimum of 10 with a maximum of 5 is refused; equal limits pass.
                    if (int.Parse(this.nebMinStorage.Text) > int.Parse(this.nebMaxStorage.Text))
                    {
                        this.error.SetError(nebMaxStorage, "最大库存量已经小于最小库存量！");
                        return;
                    }

                    // "0.00" means no price has reached nebOutPrice from the grid or from an
                    // existing batch.
                    if (this.nebOutPrice.Text.Equals("0.00"))
                    {
                        this.error.SetError(nebOutPrice, "未定价！");
                        return;
                    }
                    // All stored prices for the trimmed barcode are deleted first, so a price set
                    // back to 0 disappears; each row with a non-zero price is then inserted again.
                    storageManageFCD.DeleteMdcPrice(txtBarCode.Text.Trim());
                    foreach (DataGridViewRow row in dgvPrice.Rows )
                    {
                        CalmeVik.BRIMETEC.Model.MdcPrice priceSet = new CalmeVik.BRIMETEC.Model.MdcPrice();
                        priceSet.BarCode = txtBarCode.Text.Trim();
                        // The hidden code column supplies the key of each price row.
                        priceSet.PriceCode = row.Cells["PriceCode"].Value.ToString();
                        priceSet.PriceValue = float.Parse(row.Cells["Price"].Value.ToString());
                        // With rows priced 12.50, 0 and 10, two price rows are inserted.
                        if (priceSet.PriceValue != 0)
                            storageManageFCD.InsertMdcPrice(priceSet);
                    }
                    // The price rows are already rewritten when InStorage returns false, from a
                    // cancelled duplicate prompt or a write that affected no rows; the form then
                    // stays open.
                    if (!InStorage())
                        return;

                    // A completed booking closes the dialog with Cancel.
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    
                        //信息来源
                        CalmeVik.BRIMETEC.Model.InStorage editInStorage = this.ToUIInStorage();
                        //已经存在药品-修改,修改条码号，药品名称没有改变可以修改
                        if (inStorageFCD.IsInStorageExistName(editInStorage.BarCode,editInStorage.Name, this.lblID.Text))
                        {
                            // Unlike btnSave_Click, this lookup and update use the current barcode
                            // and name; success closes with Yes.
                            if (inStorageFCD.UpdateInStorage(editInStorage) > 0)
                            {
                                this.DialogResult = DialogResult.Yes;
                            }
                        }
                        else//不存在药品-新增！
                        {
                            //不存在-修改条码操作
                            if (this.txtBarCodeOld.Text != editInStorage.BarCode)
                            {
                                //添加新药品前，先删除就药品
                                inStorageFCD.DeleteInStorage(this.txtBarCodeOld.Text, editInStorage.Name, this.lblID.Text);
                                //释放本界面
                                this.Dispose();
                            }

                            // After a barcode change, the old row was deleted and the form
                            // disposed above; the insert still runs, and Yes is set only when it
                            // affected rows.
                            if (inStorageFCD.InsertInStorage(editInStorage) > 0)
                            {
                                this.DialogResult = DialogResult.Yes;
                            }
                        }
                    
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 生产商信息维护
        /// </summary>
        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            // Opens the producer maintenance dialog; the producer combo is not reloaded here.
            CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm fr = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(true, "生产厂商");
            fr.ShowDialog();
            fr.Dispose();
        }

        /// <summary>
        /// 供应商信息维护
        /// </summary>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            // Opens the supplier maintenance dialog; the supplier combo is not reloaded here.
            CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm fr = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(true, "供应厂商");
            fr.ShowDialog();
            fr.Dispose();
        }

        /// <summary>
        /// 单位信息设置
        /// </summary>
        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm fr = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(true, "单位");
                fr.ShowDialog();
                fr.Dispose();
                // Reloads the unit list after the dialog closes, so units added there can be
                // chosen at once.
                this.LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 分类信息维护
        /// </summary>
        private void btnMdcType_Click(object sender, EventArgs e)
        {
            try
            {
                CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm fr = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(true,"分类");
                fr.ShowDialog();
                fr.Dispose();
                // Reloads the category list so changes made in the dialog show up.
                this.LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stores the chosen drug-form code in Tag, where the ToUI methods read it.
        /// </summary>
        private void cboDrugForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalmeVik.BRIMETEC.Facade.Bind item = this.cboDrugForm.SelectedItem as CalmeVik.BRIMETEC.Facade.Bind;
            if (item != null)
            {
                this.cboDrugForm.Tag = item.Code;
            }
        }

        private void btnDrugForm_Click(object sender, EventArgs e)
        {
            try
            {
                CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm fr = new CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm(true, "剂型");
                fr.ShowDialog();
                fr.Dispose();
                // Reloads the drug-form list after the dialog closes.
                this.LoadMdcDrugForm();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtDiscount_Validating(object sender, CancelEventArgs e)
        {
            // A discount left at 0 is reset to 100, the designer's starting value.
            if (txtDiscount.Value == 0)
            {
                txtDiscount.Value = 100;
            }
        }

        /// <summary>
        /// Makes the tick column act as a single choice and copies the ticked row into the
        /// sale-price fields.
        /// </summary>
        private void dgvPrice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks in any other column are ignored.
            if (dgvPrice.Columns[e.ColumnIndex].Name == "CurPrice")
            {
                foreach (DataGridViewRow row in dgvPrice.Rows)
                {
                    // With rows 0 to 2 and a click on row 2, row 2 becomes true, rows 0 and 1
                    // false, and row 2's name, code and price move to the labels and nebOutPrice.
                    if(row.Index == e.RowIndex)
                    {
                        row.Cells[e.ColumnIndex].Value = true;
                        lblPriceType.Text= row.Cells["PriceName"].Value.ToString();
                        lblPriceCode.Text = row.Cells["PriceCode"].Value.ToString();
                        // Reads the committed cell value, so a price still being edited reaches
                        // nebOutPrice through dgvPrice_CellValidating instead.
                        nebOutPrice.Text = row.Cells["Price"].Value.ToString();
                    }
                    else
                        row.Cells[e.ColumnIndex].Value = false;
                }               
            }
        }

        /// <summary>
        /// Keeps nebOutPrice in step while the ticked row's price is being edited.
        /// </summary>
        private void dgvPrice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (dgvPrice.Columns[e.ColumnIndex].Name == "Price")
            {
                // InitPrice sets only row 0's tick, so the other rows hold null until their first
                // click; the null test comes before bool.Parse.
                if (dgvPrice.SelectedRows[0].Cells["CurPrice"].Value != null && bool.Parse(dgvPrice.SelectedRows[0].Cells["CurPrice"].Value.ToString()))
                {
                    // FormattedValue is the text typed so far, before it is committed to the cell.
                    nebOutPrice.Text = e.FormattedValue.ToString();
                    lblPriceType.Text = dgvPrice.SelectedRows[0].Cells["PriceName"].Value.ToString();
                    lblPriceCode.Text = dgvPrice.SelectedRows[0].Cells["PriceCode"].Value.ToString();
                }
                    
            }
        }

        /// <summary>
        /// 条码号失去焦点，判断分配条码是否重复
        /// </summary>
        private void txtBarCode_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling the event keeps focus in the barcode box until the code passes.
            try
            {
                // Clears every mark on the form, not only the barcode's.
                error.Clear();
                //对新增和修改时，条码号进行判断，不能和系统分配条码冲突
                if (this.txtBarCode.Text != this.txtBarCodeOld.Text)
                {
                    // Checked only when the code differs from the loaded one, so an existing entry
                    // does not flag its own barcode.
                    if (CalmeVik.BRIMETEC.Facade.CommonFCD.IsSysExistBarCode(this.txtBarCode.Text))
                    {
                        error.SetError(this.txtBarCode, "该条形码已经分配，请重新分配！");
                        // Setting Cancel keeps focus in the barcode box.
                        e.Cancel = true;
                    }
                }
                // Only codes that start with "SYS_" and trim to exactly 10 characters are checked
                // further; other codes skip the format test.
                if (this.txtBarCode.Text.IndexOf("SYS_") == 0 && this.txtBarCode.Text.Trim().Length == 10)
                {
                    //创建正则表达式对象
                    System.Text.RegularExpressions.Regex reg;
                    //校验系统条码格式
                    reg = new System.Text.RegularExpressions.Regex(@"^[S][Y][S][_][A-Z][0-9]{5}$");
                    // The pattern needs "SYS_", one capital letter, then five digits: "SYS_A12345"
                    // passes, while "SYS_AB1234" fails at its sixth character.
                    if (!reg.IsMatch(this.txtBarCode.Text))
                    {
                        error.SetError(this.txtBarCode, "该条形码为系统条码，但不符合系统条码生成规则！");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here only marks the field; focus is not held.
                error.SetError(this.txtBarCode, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Releases the components container, which owns the image lists, the ErrorProvider and the
        /// combos built with it, then the form itself.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InStorageEdit));
            this.imlTable = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblInDate = new System.Windows.Forms.Label();
            this.lblSupplyFactory = new System.Windows.Forms.Label();
            this.lblProductionFactory = new System.Windows.Forms.Label();
            this.lblStandards = new System.Windows.Forms.Label();
            this.lblLicenseTitle = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.lblChsCode = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTypeCode = new System.Windows.Forms.Label();
            this.lblBarCode = new System.Windows.Forms.Label();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblWorker = new System.Windows.Forms.Label();
            this.lblBatchNumber = new System.Windows.Forms.Label();
            this.lblProductionDate = new System.Windows.Forms.Label();
            this.lblEffectiveDate = new System.Windows.Forms.Label();
            this.gpbInfo = new System.Windows.Forms.GroupBox();
            this.txtOldName = new System.Windows.Forms.TextBox();
            this.lblID = new System.Windows.Forms.Label();
            this.btnDrugForm = new System.Windows.Forms.Button();
            this.imlTreeNode = new System.Windows.Forms.ImageList(this.components);
            this.cboProductionFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.txtStandards = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboUnit = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.txtBatchNumber = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.dtpProductionDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.dtpEffectiveDate = new CalmeVik.CSharp.Ctrl.DateEdit();
            this.nebPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebCount = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebOutPrice = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMinStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.nebMaxStorage = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtFractionBase = new CalmeVik.BRIMETEC.Ctrl.EditNumBox();
            this.txtDiscount = new System.Windows.Forms.NumericUpDown();
            this.txtLicenseTitle = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtChsCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.mcbName = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboMdcType = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.txtBarCode = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.cboSupplyFactory = new CalmeVik.BRIMETEC.Ctrl.ComboxChsCode();
            this.dtpInDate = new System.Windows.Forms.DateTimePicker();
            this.cboDrugForm = new CalmeVik.BRIMETEC.Ctrl.Combox(this.components);
            this.lblDrugForm = new System.Windows.Forms.Label();
            this.btnUnit = new System.Windows.Forms.Button();
            this.btnSupplyFactory = new System.Windows.Forms.Button();
            this.btnProductionFactory = new System.Windows.Forms.Button();
            this.btnMdcType = new System.Windows.Forms.Button();
            this.btnBarCode = new System.Windows.Forms.Button();
            this.txtBarCodeOld = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.txtWorker = new CalmeVik.BRIMETEC.Ctrl.TextBoxComm();
            this.gpbInBatch = new System.Windows.Forms.GroupBox();
            this.dgvPrice = new System.Windows.Forms.DataGridView();
            this.lblPriceCode = new System.Windows.Forms.Label();
            this.lblPriceType = new System.Windows.Forms.Label();
            this.lblOutPrice = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.gpbMdcManage = new System.Windows.Forms.GroupBox();
            this.lblFranction = new System.Windows.Forms.Label();
            this.lblDiscount = new System.Windows.Forms.Label();
            this.lblFractionBase = new System.Windows.Forms.Label();
            this.lblMinStorage = new System.Windows.Forms.Label();
            this.lblMaxStorage = new System.Windows.Forms.Label();
            this.cboIsDiscount = new System.Windows.Forms.CheckBox();
            this.cboIsFraction = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.gpbInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).BeginInit();
            this.gpbInBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.gpbMdcManage.SuspendLayout();
            this.SuspendLayout();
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
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCancel.ImageIndex = 3;
            this.btnCancel.ImageList = this.imlTable;
            this.btnCancel.Location = new System.Drawing.Point(431, 533);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 44);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "退出";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSave.ImageIndex = 4;
            this.btnSave.ImageList = this.imlTable;
            this.btnSave.Location = new System.Drawing.Point(317, 533);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 44);
            this.btnSave.TabIndex = 54;
            this.btnSave.Text = "等待入库";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.Location = new System.Drawing.Point(14, 155);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(53, 12);
            this.lblCount.TabIndex = 49;
            this.lblCount.Text = "采购数量";
            // 
            // lblInDate
            // 
            this.lblInDate.AutoSize = true;
            this.lblInDate.Location = new System.Drawing.Point(303, 159);
            this.lblInDate.Name = "lblInDate";
            this.lblInDate.Size = new System.Drawing.Size(53, 12);
            this.lblInDate.TabIndex = 48;
            this.lblInDate.Text = "计划时间";
            // 
            // lblSupplyFactory
            // 
            this.lblSupplyFactory.AutoSize = true;
            this.lblSupplyFactory.Location = new System.Drawing.Point(301, 102);
            this.lblSupplyFactory.Name = "lblSupplyFactory";
            this.lblSupplyFactory.Size = new System.Drawing.Size(53, 12);
            this.lblSupplyFactory.TabIndex = 47;
            this.lblSupplyFactory.Text = "供应厂商";
            // 
            // lblProductionFactory
            // 
            this.lblProductionFactory.AutoSize = true;
            this.lblProductionFactory.Location = new System.Drawing.Point(301, 75);
            this.lblProductionFactory.Name = "lblProductionFactory";
            this.lblProductionFactory.Size = new System.Drawing.Size(53, 12);
            this.lblProductionFactory.TabIndex = 46;
            this.lblProductionFactory.Text = "生产厂商";
            // 
            // lblStandards
            // 
            this.lblStandards.AutoSize = true;
            this.lblStandards.Location = new System.Drawing.Point(15, 106);
            this.lblStandards.Name = "lblStandards";
            this.lblStandards.Size = new System.Drawing.Size(29, 12);
            this.lblStandards.TabIndex = 45;
            this.lblStandards.Text = "规格";
            // 
            // lblLicenseTitle
            // 
            this.lblLicenseTitle.AutoSize = true;
            this.lblLicenseTitle.Location = new System.Drawing.Point(15, 79);
            this.lblLicenseTitle.Name = "lblLicenseTitle";
            this.lblLicenseTitle.Size = new System.Drawing.Size(53, 12);
            this.lblLicenseTitle.TabIndex = 44;
            this.lblLicenseTitle.Text = "批准文号";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(15, 133);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(29, 12);
            this.lblUnit.TabIndex = 43;
            this.lblUnit.Text = "单位";
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new System.Drawing.Point(15, 121);
            this.lblPrice.Name = "lblPrice";
            this.lblPrice.Size = new System.Drawing.Size(29, 12);
            this.lblPrice.TabIndex = 42;
            this.lblPrice.Text = "进价";
            // 
            // lblChsCode
            // 
            this.lblChsCode.AutoSize = true;
            this.lblChsCode.Location = new System.Drawing.Point(301, 48);
            this.lblChsCode.Name = "lblChsCode";
            this.lblChsCode.Size = new System.Drawing.Size(41, 12);
            this.lblChsCode.TabIndex = 41;
            this.lblChsCode.Text = "拼音码";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(15, 52);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(29, 12);
            this.lblName.TabIndex = 40;
            this.lblName.Text = "名称";
            // 
            // lblTypeCode
            // 
            this.lblTypeCode.AutoSize = true;
            this.lblTypeCode.Location = new System.Drawing.Point(301, 19);
            this.lblTypeCode.Name = "lblTypeCode";
            this.lblTypeCode.Size = new System.Drawing.Size(29, 12);
            this.lblTypeCode.TabIndex = 39;
            this.lblTypeCode.Text = "分类";
            // 
            // lblBarCode
            // 
            this.lblBarCode.AutoSize = true;
            this.lblBarCode.Location = new System.Drawing.Point(15, 23);
            this.lblBarCode.Name = "lblBarCode";
            this.lblBarCode.Size = new System.Drawing.Size(41, 12);
            this.lblBarCode.TabIndex = 38;
            this.lblBarCode.Text = "条形码";
            // 
            // error
            // 
            this.error.ContainerControl = this;
            this.error.Icon = ((System.Drawing.Icon)(resources.GetObject("error.Icon")));
            // 
            // lblWorker
            // 
            this.lblWorker.AutoSize = true;
            this.lblWorker.Location = new System.Drawing.Point(15, 159);
            this.lblWorker.Name = "lblWorker";
            this.lblWorker.Size = new System.Drawing.Size(53, 12);
            this.lblWorker.TabIndex = 65;
            this.lblWorker.Text = "采购人员";
            // 
            // lblBatchNumber
            // 
            this.lblBatchNumber.AutoSize = true;
            this.lblBatchNumber.Location = new System.Drawing.Point(14, 23);
            this.lblBatchNumber.Name = "lblBatchNumber";
            this.lblBatchNumber.Size = new System.Drawing.Size(53, 12);
            this.lblBatchNumber.TabIndex = 68;
            this.lblBatchNumber.Text = "产品批号";
            // 
            // lblProductionDate
            // 
            this.lblProductionDate.AutoSize = true;
            this.lblProductionDate.Location = new System.Drawing.Point(14, 50);
            this.lblProductionDate.Name = "lblProductionDate";
            this.lblProductionDate.Size = new System.Drawing.Size(53, 12);
            this.lblProductionDate.TabIndex = 69;
            this.lblProductionDate.Text = "生产日期";
            // 
            // lblEffectiveDate
            // 
            this.lblEffectiveDate.AutoSize = true;
            this.lblEffectiveDate.Location = new System.Drawing.Point(14, 80);
            this.lblEffectiveDate.Name = "lblEffectiveDate";
            this.lblEffectiveDate.Size = new System.Drawing.Size(53, 12);
            this.lblEffectiveDate.TabIndex = 70;
            this.lblEffectiveDate.Text = "有效日期";
            // 
            // gpbInfo
            // 
            this.gpbInfo.Controls.Add(this.txtOldName);
            this.gpbInfo.Controls.Add(this.lblID);
            this.gpbInfo.Controls.Add(this.btnDrugForm);
            this.gpbInfo.Controls.Add(this.cboProductionFactory);
            this.gpbInfo.Controls.Add(this.cboSupplyFactory);
            this.gpbInfo.Controls.Add(this.cboDrugForm);
            this.gpbInfo.Controls.Add(this.lblDrugForm);
            this.gpbInfo.Controls.Add(this.btnUnit);
            this.gpbInfo.Controls.Add(this.btnSupplyFactory);
            this.gpbInfo.Controls.Add(this.btnProductionFactory);
            this.gpbInfo.Controls.Add(this.btnMdcType);
            this.gpbInfo.Controls.Add(this.btnBarCode);
            this.gpbInfo.Controls.Add(this.cboUnit);
            this.gpbInfo.Controls.Add(this.cboMdcType);
            this.gpbInfo.Controls.Add(this.txtBarCodeOld);
            this.gpbInfo.Controls.Add(this.mcbName);
            this.gpbInfo.Controls.Add(this.dtpInDate);
            this.gpbInfo.Controls.Add(this.lblBarCode);
            this.gpbInfo.Controls.Add(this.lblStandards);
            this.gpbInfo.Controls.Add(this.lblTypeCode);
            this.gpbInfo.Controls.Add(this.lblName);
            this.gpbInfo.Controls.Add(this.lblLicenseTitle);
            this.gpbInfo.Controls.Add(this.lblProductionFactory);
            this.gpbInfo.Controls.Add(this.txtStandards);
            this.gpbInfo.Controls.Add(this.txtWorker);
            this.gpbInfo.Controls.Add(this.lblWorker);
            this.gpbInfo.Controls.Add(this.txtLicenseTitle);
            this.gpbInfo.Controls.Add(this.txtBarCode);
            this.gpbInfo.Controls.Add(this.txtChsCode);
            this.gpbInfo.Controls.Add(this.lblUnit);
            this.gpbInfo.Controls.Add(this.lblInDate);
            this.gpbInfo.Controls.Add(this.lblChsCode);
            this.gpbInfo.Controls.Add(this.lblSupplyFactory);
            this.gpbInfo.Location = new System.Drawing.Point(12, 12);
            this.gpbInfo.Name = "gpbInfo";
            this.gpbInfo.Size = new System.Drawing.Size(505, 192);
            this.gpbInfo.TabIndex = 74;
            this.gpbInfo.TabStop = false;
            this.gpbInfo.Text = "药品信息";
            // 
            // txtOldName
            // 
            this.txtOldName.Location = new System.Drawing.Point(204, 79);
            this.txtOldName.Name = "txtOldName";
            this.txtOldName.Size = new System.Drawing.Size(58, 21);
            this.txtOldName.TabIndex = 87;
            this.txtOldName.Visible = false;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(232, 90);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(41, 12);
            this.lblID.TabIndex = 86;
            this.lblID.Text = "label1";
            this.lblID.Visible = false;
            // 
            // btnDrugForm
            // 
            this.btnDrugForm.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnDrugForm.ImageKey = "Capsule.ico";
            this.btnDrugForm.ImageList = this.imlTreeNode;
            this.btnDrugForm.Location = new System.Drawing.Point(454, 130);
            this.btnDrugForm.Name = "btnDrugForm";
            this.btnDrugForm.Size = new System.Drawing.Size(28, 23);
            this.btnDrugForm.TabIndex = 84;
            this.btnDrugForm.UseVisualStyleBackColor = true;
            this.btnDrugForm.Click += new System.EventHandler(this.btnDrugForm_Click);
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
            // cboProductionFactory
            // 
            this.cboProductionFactory.DisplayMember = "Name";
            this.cboProductionFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboProductionFactory.FormattingEnabled = true;
            this.cboProductionFactory.FocusDownControl = null;
            this.cboProductionFactory.FocusEnterControl = this.txtStandards;
            this.cboProductionFactory.FocusLeftControl = this.txtLicenseTitle;
            this.cboProductionFactory.FocusRightControl = this.txtStandards;
            this.cboProductionFactory.FocusUpControl = this.txtChsCode;
            this.cboProductionFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboProductionFactory.Location = new System.Drawing.Point(356, 76);
            this.cboProductionFactory.MaxDropDownItems = 6;
            this.cboProductionFactory.MdcType = 'X';
            this.cboProductionFactory.Name = "cboProductionFactory";
            this.cboProductionFactory.NodeType = "SC";
            this.cboProductionFactory.Size = new System.Drawing.Size(92, 22);
            this.cboProductionFactory.TabIndex = 83;
            this.cboProductionFactory.ValueMember = "Code";
            this.cboProductionFactory.SelectedIndexChanged += new System.EventHandler(this.cboProductionFactory_SelectedIndexChanged);
            // 
            // txtStandards
            // 
            this.txtStandards.FocusDownControl = this.cboUnit;
            this.txtStandards.FocusEnterControl = null;
            this.txtStandards.FocusLeftControl = null;
            this.txtStandards.FocusRightControl = null;
            this.txtStandards.FocusUpControl = this.txtLicenseTitle;
            this.txtStandards.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtStandards.Location = new System.Drawing.Point(79, 106);
            this.txtStandards.Name = "txtStandards";
            this.txtStandards.Size = new System.Drawing.Size(119, 21);
            this.txtStandards.TabIndex = 63;
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUnit.FormattingEnabled = true;
            this.cboUnit.FocusEnterControl = this.txtBatchNumber;
            this.cboUnit.Location = new System.Drawing.Point(80, 133);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new System.Drawing.Size(84, 20);
            this.cboUnit.TabIndex = 74;
            this.cboUnit.SelectedIndexChanged += new System.EventHandler(this.cboUnit_SelectedIndexChanged);
            // 
            // txtBatchNumber
            // 
            this.txtBatchNumber.FocusDownControl = this.dtpProductionDate;
            this.txtBatchNumber.FocusEnterControl = this.dtpProductionDate;
            this.txtBatchNumber.FocusLeftControl = this.cboUnit;
            this.txtBatchNumber.FocusRightControl = this.nebPrice;
            this.txtBatchNumber.FocusUpControl = this.cboUnit;
            this.txtBatchNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBatchNumber.Location = new System.Drawing.Point(79, 20);
            this.txtBatchNumber.Name = "txtBatchNumber";
            this.txtBatchNumber.Size = new System.Drawing.Size(118, 21);
            this.txtBatchNumber.TabIndex = 71;
            // 
            // dtpProductionDate
            // 
            this.dtpProductionDate.FocusDownControl = this.dtpEffectiveDate;
            this.dtpProductionDate.FocusEnterControl = this.dtpEffectiveDate;
            this.dtpProductionDate.FocusLeftControl = this.txtBatchNumber;
            this.dtpProductionDate.FocusRightControl = this.nebCount;
            this.dtpProductionDate.FocusUpControl = this.txtBatchNumber;
            this.dtpProductionDate.Location = new System.Drawing.Point(79, 47);
            this.dtpProductionDate.Name = "dtpProductionDate";
            this.dtpProductionDate.Size = new System.Drawing.Size(121, 27);
            this.dtpProductionDate.TabIndex = 72;
            this.dtpProductionDate.Value = "    -  -";
            // 
            // dtpEffectiveDate
            // 
            this.dtpEffectiveDate.FocusDownControl = this.nebPrice;
            this.dtpEffectiveDate.FocusEnterControl = this.nebPrice;
            this.dtpEffectiveDate.FocusLeftControl = this.dtpProductionDate;
            this.dtpEffectiveDate.FocusRightControl = this.nebPrice;
            this.dtpEffectiveDate.FocusUpControl = this.dtpProductionDate;
            this.dtpEffectiveDate.Location = new System.Drawing.Point(78, 80);
            this.dtpEffectiveDate.Name = "dtpEffectiveDate";
            this.dtpEffectiveDate.Size = new System.Drawing.Size(121, 26);
            this.dtpEffectiveDate.TabIndex = 73;
            this.dtpEffectiveDate.Value = "    -  -";
            // 
            // nebPrice
            // 
            this.nebPrice.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebPrice.DecimalLength = 2;
            this.nebPrice.FocusDownControl = this.nebCount;
            this.nebPrice.FocusEnterControl = this.nebCount;
            this.nebPrice.FocusLeftControl = this.txtBatchNumber;
            this.nebPrice.FocusRightControl = this.nebCount;
            this.nebPrice.FocusUpControl = this.dtpEffectiveDate;
            this.nebPrice.Location = new System.Drawing.Point(78, 121);
            this.nebPrice.Name = "nebPrice";
            this.nebPrice.Size = new System.Drawing.Size(119, 21);
            this.nebPrice.TabIndex = 53;
            this.nebPrice.Text = "0.00";
            // 
            // nebCount
            // 
            this.nebCount.BackColor = System.Drawing.Color.LemonChiffon;
            this.nebCount.FocusDownControl = this.nebOutPrice;
            this.nebCount.FocusEnterControl = this.nebOutPrice;
            this.nebCount.FocusLeftControl = this.dtpProductionDate;
            this.nebCount.FocusRightControl = this.nebMinStorage;
            this.nebCount.FocusUpControl = this.nebPrice;
            this.nebCount.Location = new System.Drawing.Point(78, 155);
            this.nebCount.Name = "nebCount";
            this.nebCount.Size = new System.Drawing.Size(119, 21);
            this.nebCount.TabIndex = 52;
            // 
            // nebOutPrice
            // 
            this.nebOutPrice.BackColor = System.Drawing.Color.Empty;
            this.nebOutPrice.DecimalLength = 2;
            this.nebOutPrice.Enabled = false;
            this.nebOutPrice.FocusDownControl = this.nebMinStorage;
            this.nebOutPrice.FocusEnterControl = this.nebMinStorage;
            this.nebOutPrice.FocusLeftControl = this.dtpEffectiveDate;
            this.nebOutPrice.FocusRightControl = this.nebMinStorage;
            this.nebOutPrice.FocusUpControl = this.nebCount;
            this.nebOutPrice.Location = new System.Drawing.Point(359, 14);
            this.nebOutPrice.Name = "nebOutPrice";
            this.nebOutPrice.Size = new System.Drawing.Size(80, 21);
            this.nebOutPrice.TabIndex = 136;
            this.nebOutPrice.Text = "0.00";
            // 
            // nebMinStorage
            // 
            this.nebMinStorage.FocusDownControl = this.nebMaxStorage;
            this.nebMinStorage.FocusEnterControl = this.nebMaxStorage;
            this.nebMinStorage.FocusLeftControl = this.cboUnit;
            this.nebMinStorage.FocusRightControl = this.txtFractionBase;
            this.nebMinStorage.FocusUpControl = this.txtStandards;
            this.nebMinStorage.Location = new System.Drawing.Point(81, 33);
            this.nebMinStorage.Name = "nebMinStorage";
            this.nebMinStorage.Size = new System.Drawing.Size(116, 21);
            this.nebMinStorage.TabIndex = 110;
            // 
            // nebMaxStorage
            // 
            this.nebMaxStorage.FocusDownControl = this.txtFractionBase;
            this.nebMaxStorage.FocusEnterControl = this.txtFractionBase;
            this.nebMaxStorage.FocusLeftControl = this.nebMinStorage;
            this.nebMaxStorage.FocusRightControl = this.txtDiscount;
            this.nebMaxStorage.FocusUpControl = this.nebMinStorage;
            this.nebMaxStorage.Location = new System.Drawing.Point(81, 97);
            this.nebMaxStorage.Name = "nebMaxStorage";
            this.nebMaxStorage.Size = new System.Drawing.Size(116, 21);
            this.nebMaxStorage.TabIndex = 111;
            // 
            // txtFractionBase
            // 
            this.txtFractionBase.FocusDownControl = this.txtDiscount;
            this.txtFractionBase.FocusEnterControl = this.txtDiscount;
            this.txtFractionBase.FocusLeftControl = this.nebMinStorage;
            this.txtFractionBase.FocusRightControl = this.nebMaxStorage;
            this.txtFractionBase.FocusUpControl = this.nebMaxStorage;
            this.txtFractionBase.Location = new System.Drawing.Point(355, 36);
            this.txtFractionBase.Name = "txtFractionBase";
            this.txtFractionBase.Size = new System.Drawing.Size(81, 21);
            this.txtFractionBase.TabIndex = 121;
            // 
            // txtDiscount
            // 
            this.txtDiscount.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtDiscount.Location = new System.Drawing.Point(355, 97);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDiscount.Size = new System.Drawing.Size(121, 21);
            this.txtDiscount.TabIndex = 123;
            this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiscount.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtDiscount.Validating += new System.ComponentModel.CancelEventHandler(this.txtDiscount_Validating);
            // 
            // txtLicenseTitle
            // 
            this.txtLicenseTitle.FocusDownControl = this.txtStandards;
            this.txtLicenseTitle.FocusEnterControl = null;
            this.txtLicenseTitle.FocusLeftControl = this.txtChsCode;
            this.txtLicenseTitle.FocusRightControl = null;
            this.txtLicenseTitle.FocusUpControl = this.mcbName;
            this.txtLicenseTitle.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.txtLicenseTitle.Location = new System.Drawing.Point(79, 79);
            this.txtLicenseTitle.Name = "txtLicenseTitle";
            this.txtLicenseTitle.Size = new System.Drawing.Size(119, 21);
            this.txtLicenseTitle.TabIndex = 62;
            // 
            // txtChsCode
            // 
            this.txtChsCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtChsCode.FocusDownControl = null;
            this.txtChsCode.FocusEnterControl = this.txtLicenseTitle;
            this.txtChsCode.FocusLeftControl = this.mcbName;
            this.txtChsCode.FocusRightControl = this.txtLicenseTitle;
            this.txtChsCode.FocusUpControl = this.cboMdcType;
            this.txtChsCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtChsCode.Location = new System.Drawing.Point(356, 48);
            this.txtChsCode.Name = "txtChsCode";
            this.txtChsCode.Size = new System.Drawing.Size(126, 21);
            this.txtChsCode.TabIndex = 61;
            // 
            // mcbName
            // 
            this.mcbName.BackColor = System.Drawing.Color.LemonChiffon;
            this.mcbName.FocusDownControl = this.txtLicenseTitle;
            this.mcbName.FocusEnterControl = this.txtChsCode;
            this.mcbName.FocusLeftControl = this.cboMdcType;
            this.mcbName.FocusRightControl = this.txtChsCode;
            this.mcbName.FocusUpControl = this.txtBarCode;
            this.mcbName.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.mcbName.Location = new System.Drawing.Point(79, 52);
            this.mcbName.Name = "mcbName";
            this.mcbName.Size = new System.Drawing.Size(119, 21);
            this.mcbName.TabIndex = 71;
            this.mcbName.Validating += new System.ComponentModel.CancelEventHandler(this.mcbName_Validating);
            // 
            // cboMdcType
            // 
            this.cboMdcType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMdcType.FormattingEnabled = true;
            this.cboMdcType.FocusEnterControl = this.mcbName;
            this.cboMdcType.Location = new System.Drawing.Point(356, 19);
            this.cboMdcType.Name = "cboMdcType";
            this.cboMdcType.Size = new System.Drawing.Size(92, 20);
            this.cboMdcType.TabIndex = 73;
            this.cboMdcType.SelectedIndexChanged += new System.EventHandler(this.mcbMdcType_SelectedIndexChanged);
            // 
            // txtBarCode
            // 
            this.txtBarCode.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtBarCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtBarCode.FocusDownControl = this.mcbName;
            this.txtBarCode.FocusEnterControl = this.cboMdcType;
            this.txtBarCode.FocusLeftControl = null;
            this.txtBarCode.FocusRightControl = null;
            this.txtBarCode.FocusUpControl = null;
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtBarCode.Location = new System.Drawing.Point(79, 24);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(119, 21);
            this.txtBarCode.TabIndex = 60;
            this.txtBarCode.Validating += new System.ComponentModel.CancelEventHandler(this.txtBarCode_Validating);
            // 
            // cboSupplyFactory
            // 
            this.cboSupplyFactory.BackColor = System.Drawing.Color.LemonChiffon;
            this.cboSupplyFactory.DisplayMember = "Name";
            this.cboSupplyFactory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboSupplyFactory.FormattingEnabled = true;
            this.cboSupplyFactory.FocusDownControl = this.dtpInDate;
            this.cboSupplyFactory.FocusEnterControl = this.cboUnit;
            this.cboSupplyFactory.FocusLeftControl = this.txtStandards;
            this.cboSupplyFactory.FocusRightControl = this.cboUnit;
            this.cboSupplyFactory.FocusUpControl = null;
            this.cboSupplyFactory.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.cboSupplyFactory.Location = new System.Drawing.Point(356, 102);
            this.cboSupplyFactory.MaxDropDownItems = 6;
            this.cboSupplyFactory.MdcType = 'X';
            this.cboSupplyFactory.Name = "cboSupplyFactory";
            this.cboSupplyFactory.NodeType = "GY";
            this.cboSupplyFactory.Size = new System.Drawing.Size(92, 30);
            this.cboSupplyFactory.TabIndex = 82;
            this.cboSupplyFactory.ValueMember = "Code";
            this.cboSupplyFactory.SelectedIndexChanged += new System.EventHandler(this.cboSupplyFactory_SelectedIndexChanged);
            // 
            // dtpInDate
            // 
            this.dtpInDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpInDate.Enabled = false;
            this.dtpInDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpInDate.Location = new System.Drawing.Point(356, 158);
            this.dtpInDate.Name = "dtpInDate";
            this.dtpInDate.Size = new System.Drawing.Size(126, 21);
            this.dtpInDate.TabIndex = 68;
            this.dtpInDate.Value = new System.DateTime(2009, 7, 29, 0, 0, 0, 0);
            // 
            // cboDrugForm
            // 
            this.cboDrugForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugForm.FormattingEnabled = true;
            this.cboDrugForm.FocusEnterControl = this.txtBatchNumber;
            this.cboDrugForm.Location = new System.Drawing.Point(356, 132);
            this.cboDrugForm.Name = "cboDrugForm";
            this.cboDrugForm.Size = new System.Drawing.Size(92, 20);
            this.cboDrugForm.TabIndex = 81;
            this.cboDrugForm.SelectedIndexChanged += new System.EventHandler(this.cboDrugForm_SelectedIndexChanged);
            // 
            // lblDrugForm
            // 
            this.lblDrugForm.AutoSize = true;
            this.lblDrugForm.Location = new System.Drawing.Point(303, 133);
            this.lblDrugForm.Name = "lblDrugForm";
            this.lblDrugForm.Size = new System.Drawing.Size(29, 12);
            this.lblDrugForm.TabIndex = 80;
            this.lblDrugForm.Text = "剂型";
            // 
            // btnUnit
            // 
            this.btnUnit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUnit.ImageKey = "ruler.ico";
            this.btnUnit.ImageList = this.imlTreeNode;
            this.btnUnit.Location = new System.Drawing.Point(170, 130);
            this.btnUnit.Name = "btnUnit";
            this.btnUnit.Size = new System.Drawing.Size(28, 23);
            this.btnUnit.TabIndex = 78;
            this.btnUnit.UseVisualStyleBackColor = true;
            this.btnUnit.Click += new System.EventHandler(this.btnUnit_Click);
            // 
            // btnSupplyFactory
            // 
            this.btnSupplyFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSupplyFactory.ImageKey = "24.ico";
            this.btnSupplyFactory.ImageList = this.imlTreeNode;
            this.btnSupplyFactory.Location = new System.Drawing.Point(454, 102);
            this.btnSupplyFactory.Name = "btnSupplyFactory";
            this.btnSupplyFactory.Size = new System.Drawing.Size(28, 23);
            this.btnSupplyFactory.TabIndex = 77;
            this.btnSupplyFactory.UseVisualStyleBackColor = true;
            this.btnSupplyFactory.Click += new System.EventHandler(this.btnSupplyFactory_Click);
            // 
            // btnProductionFactory
            // 
            this.btnProductionFactory.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnProductionFactory.ImageIndex = 3;
            this.btnProductionFactory.ImageList = this.imlTreeNode;
            this.btnProductionFactory.Location = new System.Drawing.Point(454, 73);
            this.btnProductionFactory.Name = "btnProductionFactory";
            this.btnProductionFactory.Size = new System.Drawing.Size(28, 23);
            this.btnProductionFactory.TabIndex = 76;
            this.btnProductionFactory.UseVisualStyleBackColor = true;
            this.btnProductionFactory.Click += new System.EventHandler(this.btnProductionFactory_Click);
            // 
            // btnMdcType
            // 
            this.btnMdcType.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnMdcType.ImageKey = "01012.ICO";
            this.btnMdcType.ImageList = this.imlTreeNode;
            this.btnMdcType.Location = new System.Drawing.Point(454, 16);
            this.btnMdcType.Name = "btnMdcType";
            this.btnMdcType.Size = new System.Drawing.Size(28, 23);
            this.btnMdcType.TabIndex = 79;
            this.btnMdcType.UseVisualStyleBackColor = true;
            this.btnMdcType.Click += new System.EventHandler(this.btnMdcType_Click);
            // 
            // btnBarCode
            // 
            this.btnBarCode.CausesValidation = false;
            this.btnBarCode.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBarCode.Location = new System.Drawing.Point(201, 23);
            this.btnBarCode.Name = "btnBarCode";
            this.btnBarCode.Size = new System.Drawing.Size(66, 23);
            this.btnBarCode.TabIndex = 75;
            this.btnBarCode.Text = "系统分配";
            this.btnBarCode.UseVisualStyleBackColor = true;
            this.btnBarCode.Click += new System.EventHandler(this.btnBarCode_Click);
            // 
            // txtBarCodeOld
            // 
            this.txtBarCodeOld.FocusDownControl = null;
            this.txtBarCodeOld.FocusEnterControl = null;
            this.txtBarCodeOld.FocusLeftControl = null;
            this.txtBarCodeOld.FocusRightControl = null;
            this.txtBarCodeOld.FocusUpControl = null;
            this.txtBarCodeOld.Location = new System.Drawing.Point(201, 48);
            this.txtBarCodeOld.Name = "txtBarCodeOld";
            this.txtBarCodeOld.Size = new System.Drawing.Size(58, 21);
            this.txtBarCodeOld.TabIndex = 72;
            this.txtBarCodeOld.Visible = false;
            // 
            // txtWorker
            // 
            this.txtWorker.Enabled = false;
            this.txtWorker.FocusDownControl = null;
            this.txtWorker.FocusEnterControl = null;
            this.txtWorker.FocusLeftControl = null;
            this.txtWorker.FocusRightControl = null;
            this.txtWorker.FocusUpControl = null;
            this.txtWorker.Location = new System.Drawing.Point(80, 159);
            this.txtWorker.Name = "txtWorker";
            this.txtWorker.Size = new System.Drawing.Size(118, 21);
            this.txtWorker.TabIndex = 67;
            // 
            // gpbInBatch
            // 
            this.gpbInBatch.Controls.Add(this.dgvPrice);
            this.gpbInBatch.Controls.Add(this.lblPriceCode);
            this.gpbInBatch.Controls.Add(this.lblPriceType);
            this.gpbInBatch.Controls.Add(this.nebOutPrice);
            this.gpbInBatch.Controls.Add(this.lblOutPrice);
            this.gpbInBatch.Controls.Add(this.lblPrice);
            this.gpbInBatch.Controls.Add(this.dtpEffectiveDate);
            this.gpbInBatch.Controls.Add(this.nebPrice);
            this.gpbInBatch.Controls.Add(this.lblEffectiveDate);
            this.gpbInBatch.Controls.Add(this.dtpProductionDate);
            this.gpbInBatch.Controls.Add(this.txtBatchNumber);
            this.gpbInBatch.Controls.Add(this.lblCount);
            this.gpbInBatch.Controls.Add(this.lblProductionDate);
            this.gpbInBatch.Controls.Add(this.lblBatchNumber);
            this.gpbInBatch.Controls.Add(this.nebCount);
            this.gpbInBatch.Location = new System.Drawing.Point(12, 210);
            this.gpbInBatch.Name = "gpbInBatch";
            this.gpbInBatch.Size = new System.Drawing.Size(505, 182);
            this.gpbInBatch.TabIndex = 75;
            this.gpbInBatch.TabStop = false;
            this.gpbInBatch.Text = "入库批次";
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.BackgroundColor = System.Drawing.Color.White;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dgvPrice.Location = new System.Drawing.Point(289, 38);
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(210, 138);
            this.dgvPrice.TabIndex = 152;
            this.dgvPrice.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvPrice_CellValidating);
            this.dgvPrice.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPrice_CellContentClick);
            // 
            // lblPriceCode
            // 
            this.lblPriceCode.AutoSize = true;
            this.lblPriceCode.Location = new System.Drawing.Point(248, 20);
            this.lblPriceCode.Name = "lblPriceCode";
            this.lblPriceCode.Size = new System.Drawing.Size(41, 12);
            this.lblPriceCode.TabIndex = 151;
            this.lblPriceCode.Text = "000001";
            this.lblPriceCode.Visible = false;
            // 
            // lblPriceType
            // 
            this.lblPriceType.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPriceType.Location = new System.Drawing.Point(445, 14);
            this.lblPriceType.Name = "lblPriceType";
            this.lblPriceType.Size = new System.Drawing.Size(48, 21);
            this.lblPriceType.TabIndex = 150;
            this.lblPriceType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutPrice
            // 
            this.lblOutPrice.AutoSize = true;
            this.lblOutPrice.Location = new System.Drawing.Point(304, 20);
            this.lblOutPrice.Name = "lblOutPrice";
            this.lblOutPrice.Size = new System.Drawing.Size(29, 12);
            this.lblOutPrice.TabIndex = 135;
            this.lblOutPrice.Text = "售价";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnOK.ImageIndex = 5;
            this.btnOK.ImageList = this.imlTable;
            this.btnOK.Location = new System.Drawing.Point(213, 533);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 44);
            this.btnOK.TabIndex = 76;
            this.btnOK.Text = "审核并入库";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gpbMdcManage
            // 
            this.gpbMdcManage.Controls.Add(this.lblFranction);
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
            this.gpbMdcManage.Location = new System.Drawing.Point(12, 398);
            this.gpbMdcManage.Name = "gpbMdcManage";
            this.gpbMdcManage.Size = new System.Drawing.Size(505, 129);
            this.gpbMdcManage.TabIndex = 121;
            this.gpbMdcManage.TabStop = false;
            this.gpbMdcManage.Text = "药品管理";
            // 
            // lblFranction
            // 
            this.lblFranction.AutoSize = true;
            this.lblFranction.Location = new System.Drawing.Point(443, 44);
            this.lblFranction.Name = "lblFranction";
            this.lblFranction.Size = new System.Drawing.Size(35, 12);
            this.lblFranction.TabIndex = 124;
            this.lblFranction.Text = "元/分";
            // 
            // lblDiscount
            // 
            this.lblDiscount.AutoSize = true;
            this.lblDiscount.Location = new System.Drawing.Point(300, 99);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new System.Drawing.Size(53, 12);
            this.lblDiscount.TabIndex = 119;
            this.lblDiscount.Text = "大众折扣";
            // 
            // lblFractionBase
            // 
            this.lblFractionBase.AutoSize = true;
            this.lblFractionBase.Location = new System.Drawing.Point(300, 36);
            this.lblFractionBase.Name = "lblFractionBase";
            this.lblFractionBase.Size = new System.Drawing.Size(53, 12);
            this.lblFractionBase.TabIndex = 118;
            this.lblFractionBase.Text = "积分基数";
            // 
            // lblMinStorage
            // 
            this.lblMinStorage.AutoSize = true;
            this.lblMinStorage.Location = new System.Drawing.Point(14, 33);
            this.lblMinStorage.Name = "lblMinStorage";
            this.lblMinStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMinStorage.TabIndex = 100;
            this.lblMinStorage.Text = "最小库存量";
            // 
            // lblMaxStorage
            // 
            this.lblMaxStorage.AutoSize = true;
            this.lblMaxStorage.Location = new System.Drawing.Point(14, 97);
            this.lblMaxStorage.Name = "lblMaxStorage";
            this.lblMaxStorage.Size = new System.Drawing.Size(65, 12);
            this.lblMaxStorage.TabIndex = 101;
            this.lblMaxStorage.Text = "最大库存量";
            // 
            // cboIsDiscount
            // 
            this.cboIsDiscount.Location = new System.Drawing.Point(355, 63);
            this.cboIsDiscount.Name = "cboIsDiscount";
            this.cboIsDiscount.Size = new System.Drawing.Size(121, 32);
            this.cboIsDiscount.TabIndex = 114;
            this.cboIsDiscount.Text = "会员不参与大众折扣(享受会员折扣)";
            this.cboIsDiscount.UseVisualStyleBackColor = true;
            // 
            // cboIsFraction
            // 
            this.cboIsFraction.AutoSize = true;
            this.cboIsFraction.Location = new System.Drawing.Point(355, 14);
            this.cboIsFraction.Name = "cboIsFraction";
            this.cboIsFraction.Size = new System.Drawing.Size(96, 16);
            this.cboIsFraction.TabIndex = 112;
            this.cboIsFraction.Text = "会员参与积分";
            this.cboIsFraction.UseVisualStyleBackColor = true;
            // 
            // InStorageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(527, 589);
            this.Controls.Add(this.gpbMdcManage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gpbInBatch);
            this.Controls.Add(this.gpbInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InStorageEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "药品入库";
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.gpbInfo.ResumeLayout(false);
            this.gpbInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscount)).EndInit();
            this.gpbInBatch.ResumeLayout(false);
            this.gpbInBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.gpbMdcManage.ResumeLayout(false);
            this.gpbMdcManage.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
