/*
 * Runs a dialog that edits one pending Chinese-medicine intake record and, in create mode,
 * approves it into stock. The constructor loads the controls through Init and ShowData and applies
 * role permissions. It then either shrinks the form to a pending-entry layout or builds the price
 * grid and a provisional intake number. State lives in the controls: combo Tags hold the chosen
 * codes, txtOldID and txtOldName keep the values the record was loaded with, and lblNo and
 * lblPriceCode hold the intake number and chosen price code. The ToUI* methods read the controls
 * back into model objects, which the button handlers and InChsStorage pass to the InStorageFCD and
 * StorageManageFCD facades.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using System.Data;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Ctrl;
using System.Drawing;
using CalmeVik.BRIMETEC.Windows.BaseCommon;
using System.Text.RegularExpressions;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    public partial class InChsStorageEdit : Form
    {
        //是否创建
        private bool IsCreate = true;

        //系统ID的格式
        private const string ID_FORMAT = "00000000";
        /// <summary>
        /// ShowData compares this against the intake date formatted as yyyy-MM-dd, so the constant
        /// must keep exactly that text format to match.
        /// </summary>
        private const string DEFAULT_DATE = "1753-01-01";

        #region “编辑”构造函数和成员函数
        /// <summary>
        /// 编辑界面构造函数
        /// </summary>
        /// <param name="editInChsStorage">编辑的药品进库信息</param>
        /// <param name="permiss">权限信息</param>
        public InChsStorageEdit(InChsStorageView editInChsStorage, InStoragePermission permiss, bool isCreate)
        {
            // InitializeComponent must run first, because Init and CheckPermission use the
            // controls it creates.
            InitializeComponent();
            // The permission object must be stored before Init, because Init reads InStorageItem
            // to decide whether btnOK is shown.
            this.inStoragePermission = permiss;
            Init(editInChsStorage);
            CheckPermission();

            // IsCreate is assigned only after Init and CheckPermission have run, so neither of
            // them sees the argument; during those calls the field still holds its default of
            // true.
            this.IsCreate = isCreate;
            if (!this.IsCreate)
            {
                // Edit layout: approval, selling price and the price grid are hidden, and the
                // stock-management group is hidden below. The form then saves only the pending
                // record, through btnSave_Click.
                this.btnOK.Visible = false;
                this.lblOutPrice.Visible = false;
                this.nebOutPrice.Visible = false;
                this.dgvPrice.Visible = false;

                // The count label moves into the purchase-price row at the date label's column.
                // With the designer values this gives (278, 32), which stays inside the batch
                // group once it is shortened to 72 pixels.
                this.lblCount.Location = new Point(lblInDate.Location.X, lblPrice.Location.Y);

                // With the designer values, the count box moves to (335, 32) and takes the date
                // picker's width of 128, so it lines up under the date field.
                this.nebCount.Location = new Point(dtpInDate.Location.X, nebPrice.Location.Y);
                this.nebCount.Width = dtpInDate.Width;

                this.gpbInBatch.Height = 72;
                this.Height = 390;
                this.btnSave.Visible = true;
                this.gpbMdcManage.Visible = false;

                // The buttons move to 10 pixels below the shortened batch group. With the group at
                // Y 197 and height 72, that is 197 + 72 + 10 = 279. btnOK is moved too, although
                // it is hidden in this mode.
                this.btnOK.Location = new Point(this.btnOK.Location.X, gpbInBatch.Location.Y + gpbInBatch.Height + 10);
                this.btnSave.Location = new Point(this.btnSave.Location.X, gpbInBatch.Location.Y + gpbInBatch.Height + 10);
                this.btnCancel.Location = new Point(this.btnCancel.Location.X, gpbInBatch.Location.Y + gpbInBatch.Height + 10);
            }
            else
            {
                // This replaces the InStorageID that ShowData has just put in lblNo. The result is
                // "RZ" plus six date digits plus "000". InChsStorage later passes it to
                // DeleteInChsStorage, and the ToUI* methods store it as InStorageID.
                this.lblNo.Text = "RZ" + DateTime.Now.ToString("yyMMdd") + "000";//入库单号生成
                // The price grid is built only in create mode. In edit mode the grid stays hidden
                // and empty, and nothing reads it, because InChsStorage runs only when IsCreate is
                // true.
                InitPrice();

            }
        }

        /// <summary>
        /// 价格列表初始化
        /// </summary>
        private void InitPrice()
        {
            // Any columns are cleared and rebuilt in code, so the grid's columns come only from
            // this method. Because FullRowSelect is set with MultiSelect off, SelectedRows holds
            // at most one row, which dgvPrice_CellValidating relies on.
            this.dgvPrice.Columns.Clear();
            this.dgvPrice.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvPrice.CellBorderStyle = DataGridViewCellBorderStyle.Raised;
            this.dgvPrice.MultiSelect = false;
            this.dgvPrice.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            //价格类型
            DataGridViewTextBoxColumn PriceName = new DataGridViewTextBoxColumn();
            PriceName.HeaderText = "价格类型";
            PriceName.DataPropertyName = "PriceName";
            PriceName.Name = "PriceName";
            // The name column takes the header colours and stays black when selected, so it reads
            // as a fixed row label rather than an editable cell.
            PriceName.DefaultCellStyle.BackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            PriceName.DefaultCellStyle.SelectionBackColor = this.dgvPrice.ColumnHeadersDefaultCellStyle.BackColor;
            PriceName.DefaultCellStyle.SelectionForeColor = Color.Black;
            PriceName.ReadOnly = true;
            PriceName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(PriceName);
            //价格
            CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn Price = new CalmeVik.CSharp.Ctrl.NumEditDataGridViewColumn();
            Price.HeaderText = "所定价格";
            Price.DataPropertyName = "Price";
            Price.Name = "Price";
            Price.SortMode = DataGridViewColumnSortMode.NotSortable;
            Price.DefaultCellStyle.BackColor = Color.LightGreen;
            Price.DecimalLength = 4;
            this.dgvPrice.Columns.Add(Price);
            //应用
            DataGridViewCheckBoxColumn CurPrice = new DataGridViewCheckBoxColumn();
            CurPrice.HeaderText = "当前售价";
            CurPrice.DataPropertyName = "CurPrice";
            CurPrice.Name = "CurPrice";
            CurPrice.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dgvPrice.Columns.Add(CurPrice);
            //代码
            DataGridViewTextBoxColumn code = new DataGridViewTextBoxColumn();
            code.HeaderText = "价格代码";
            code.DataPropertyName = "PriceCode";
            code.Name = "PriceCode";
            code.SortMode = DataGridViewColumnSortMode.NotSortable;
            code.ReadOnly = true;
            this.dgvPrice.Columns.Add(code);

            // CurPrice is added third but shown first. PriceCode is hidden, yet the event handlers
            // and InChsStorage still read it by column name.
            this.dgvPrice.RowHeadersWidth = 25;
            this.dgvPrice.RowHeadersVisible = false;
            this.dgvPrice.Columns["CurPrice"].Width = 40;
            this.dgvPrice.Columns["PriceName"].Width = 70;
            this.dgvPrice.Columns["Price"].Width = 80;
            this.dgvPrice.Columns["CurPrice"].DisplayIndex = 0;
            this.dgvPrice.Columns["PriceName"].DisplayIndex = 1;
            this.dgvPrice.Columns["Price"].DisplayIndex = 2;
            this.dgvPrice.Columns["PriceCode"].Visible = false;

            // There is one grid row per price type, in the order GetPriceType returns them.
            Bind[] priceTypeBind = storageManageFCD.GetPriceType();
            this.dgvPrice.RowCount = priceTypeBind.Length;
            for (int i = 0; i < priceTypeBind.Length; i++)
            {
                this.dgvPrice.Rows[i].Cells["PriceName"].Value = priceTypeBind[i].Name;
                this.dgvPrice.Rows[i].Cells["PriceCode"].Value = priceTypeBind[i].Code;
                // Each price starts at 0. InChsStorage skips rows whose price is still 0, so
                // untouched price types are never written.
                this.dgvPrice.Rows[i].Cells["Price"].Value = 0;
            }
            // This needs at least one price type, since Rows[0] is indexed unconditionally.
            // The checked row 0 gives lblPriceType and lblPriceCode; nebOutPrice follows the
            // grid events below.
            this.dgvPrice.Rows[0].Selected = true;
            this.dgvPrice.Rows[0].Cells["CurPrice"].Value = true;
            this.lblPriceType.Text = priceTypeBind[0].Name;
            this.lblPriceCode.Text = priceTypeBind[0].Code;
        }

        /// <summary>
        /// 加载中药分类
        /// </summary>
        private void LoadMdcType()
        {
            // The list is cleared and refilled with Bind items from CommonFCD. Clearing drops the
            // selection, but mcbMdcType_SelectedIndexChanged changes Tag only when a Bind is
            // selected. The previously chosen type code therefore stays in Tag until the user
            // picks again.
            this.cboMdcType.Items.Clear();
            this.cboMdcType.ValueMember = "Code";
            this.cboMdcType.DisplayMember = "Name";
            this.cboMdcType.Items.AddRange(CommonFCD.GetMdsChsType());
        }

        /// <summary>
        /// 加载中药单位
        /// </summary>
        private void LoadMdcUnit()
        {
            // This works like LoadMdcType: after a reload the visible selection is cleared, but
            // cboUnit.Tag keeps the last chosen unit code.
            this.cboUnit.Items.Clear();
            this.cboUnit.ValueMember = "Code";
            this.cboUnit.DisplayMember = "Name";
            this.cboUnit.Items.AddRange(CommonFCD.GetMdsChsUnit());
        }
        /// <summary>
        /// Asks for the role's rows under sub-code "Z11". If the role ID is non-zero and no rows
        /// come back, the four buttons that open the base-data editors are disabled. A role ID of 0
        /// skips the restriction.
        /// </summary>
        private void CheckPermission()
        {
            UserFCD userFCD = new UserFCD();
            DataTable returnTable = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z11");
            if ((UserLogin.RoleID != 0) && (returnTable.Rows.Count <= 0))
            {
                this.btnMdcType.Enabled = false;
                this.btnProductionArea.Enabled = false;
                this.btnSupplyFactory.Enabled = false;
                this.btnUnit.Enabled = false;
            }
        }

        /// <summary>
        /// 初始化中药入库信息
        /// </summary>
        /// <param name="editInChsStorage">要编辑的中药入库信息</param>
        public void Init(InChsStorageView editInChsStorage)
        {
            // The required fields are recoloured with BRIMETECColor.Info, replacing the
            // LemonChiffon set in the designer.
            this.txtChsMdcID.BackColor = BRIMETECColor.Info;
            this.mcbName.BackColor = BRIMETECColor.Info;
            this.cboSupplyFactory.BackColor = BRIMETECColor.Info;
            this.nebPrice.BackColor = BRIMETECColor.Info;
            this.nebCount.BackColor = BRIMETECColor.Info;

            //...加载基础信息
            this.LoadMdcType();
            this.LoadMdcUnit();
            // Both simple-style code combos are forced to a height of 20, replacing the designer
            // heights of 22 and 30, so they line up with the other single-line fields.
            cboProductionArea.Height = 20;
            this.cboSupplyFactory.Height = 20;

            // btnOK depends on the InStorageItem permission here. In edit mode the constructor
            // hides it afterwards anyway.
            btnOK.Visible = inStoragePermission.InStorageItem;
            //...显示数据
            this.ShowData(editInChsStorage);
        }

        /// <summary>
        /// 显示批次信息
        /// </summary>
        /// <param name="inChsStorage"></param>
        private void ShowData(InChsStorageView inChsStorage)
        {
            // txtOldID and txtOldName keep the loaded ID and name. btnSave_Click uses them to find
            // and update the original pending record even if the user changes either field.
            // txtChsMdcID_Validating skips its duplicate check while the ID still equals txtOldID.
            this.txtOldID.Text = this.txtChsMdcID.Text = inChsStorage.ChsMdcID;
            this.txtChsCode.Text = inChsStorage.ChsCode;
            this.nebCount.Text = inChsStorage.Count.ToString();
            this.txtOldName.Text = this.mcbName.Text = inChsStorage.Name;
            this.nebPrice.Text = inChsStorage.Price.ToString();
            this.cboProductionArea.Text = inChsStorage.ProductionArea;
            // Each code combo shows the display name in Text and keeps the matching code in Tag.
            // The ToUI* methods read codes only from Tag.
            this.cboProductionArea.Tag = inChsStorage.ProductionAreaCode;
            this.txtStandards.Text = inChsStorage.Standards;
            this.cboSupplyFactory.Text = inChsStorage.SupplyFactory;
            this.cboSupplyFactory.Tag = inChsStorage.SupplyFactoryCode;
            this.cboMdcType.Text = inChsStorage.Type;
            this.cboMdcType.Tag = inChsStorage.TypeCode;
            this.cboUnit.Text = inChsStorage.Unit;
            this.cboUnit.Tag = inChsStorage.UnitCode;
            // When the record has no worker, the logged-in user's name is shown instead.
            if (inChsStorage.Worker == "")
            {
                this.txtWorker.Text = UserLogin.UserName;
            }
            else
            {
                this.txtWorker.Text = inChsStorage.Worker;
            }
            // Both DateTime.MinValue and DEFAULT_DATE count as no date, and today's date is shown
            // instead.
            if((inChsStorage.InDate.ToString("yyyy-MM-dd") != "0001-01-01") && (inChsStorage.InDate.ToString("yyyy-MM-dd") != DEFAULT_DATE))
            {
                this.dtpInDate.Value = inChsStorage.InDate;
            }else
            {
                this.dtpInDate.Value=DateTime.Now.Date;
            }
            // lblNo holds the intake number that identifies the pending record for the facade's
            // exists, update and delete calls.
            lblNo.Text = inChsStorage.InStorageID;
        }

        /// <summary>
        /// 显示中药库存
        /// </summary>
        /// <param name="mdcChsRoom"></param>
        private void ShowData(MdcChsRoomView mdcChsRoom)
        {
            // Fills the stock-management group. txtDiscount is a NumericUpDown, so a Discount
            // outside its Minimum–Maximum range, left at the defaults of 0–100, makes the Value
            // assignment throw.
            this.nebMaxStorage.Text = mdcChsRoom.MaxStorage.ToString();
            this.nebMinStorage.Text = mdcChsRoom.MinStorage.ToString();
            this.cboIsDiscount.Checked = mdcChsRoom.IsDiscount;
            this.cboIsFraction.Checked = mdcChsRoom.IsFraction;
            this.txtFractionBase.Text = mdcChsRoom.FractionBase.ToString();
            this.txtDiscount.Value = Convert.ToDecimal(mdcChsRoom.Discount); 
        }

        /// <summary>
        /// 显示中药批次
        /// </summary>
        /// <param name="mdcChsBatchView"></param>
        private void ShowData(MdcChsBatchView mdcChsBatchView)
        {
            // Fills the batch fields. The supplier code again goes into Tag, next to the supplier
            // name in Text.
            this.nebCount.Text = mdcChsBatchView.Count.ToString();
            this.nebPrice.Text = mdcChsBatchView.InPrice.ToString();
            this.cboSupplyFactory.Text = mdcChsBatchView.SupplyFactory;
            this.cboSupplyFactory.Tag = mdcChsBatchView.SupplyFactoryCode;
            this.nebOutPrice.Text = mdcChsBatchView.OutPrice.ToString();
        }

        /// <summary>
        /// 把现有信息转换到中药入库界面中
        /// </summary>
        /// <returns></returns>
        private InChsStorage ToUIInChsStorage()
        {
            // Builds the pending record and copies each value into the public CurInChsStorageView,
            // so the caller can read what was saved after the dialog closes. int.Parse and
            // float.Parse throw on empty or malformed text; the calling button handler catches
            // this and shows a message box.
            InChsStorage inChsStorage = new InChsStorage();
            CurInChsStorageView.ChsMdcID = inChsStorage.ChsMdcID = this.txtChsMdcID.Text;
            CurInChsStorageView.ChsCode = inChsStorage.ChsCode = this.txtChsCode.Text;
            CurInChsStorageView.Worker = inChsStorage.Worker = this.txtWorker.Text;
            // The count must be a whole number. For example, "12" parses, but "12.5" or an empty
            // box throws.
            CurInChsStorageView.Count = inChsStorage.Count = int.Parse(this.nebCount.Text);
            CurInChsStorageView.InDate = inChsStorage.InDate = dtpInDate.Value.Date;
            CurInChsStorageView.Name = inChsStorage.Name = this.mcbName.Text;
            CurInChsStorageView.Price = inChsStorage.Price = float.Parse(this.nebPrice.Text);
            if (this.cboProductionArea.Tag == null)
            {
                // When there is no Tag, only the code becomes "";
                // CurInChsStorageView.ProductionArea keeps whatever name it held before. The
                // supplier, type and unit blocks below work the same way.
                CurInChsStorageView.ProductionAreaCode = inChsStorage.ProductionAreaCode = "";
            }
            else
            {
                // The as cast gives null when Tag holds something other than a string, so a
                // non-string Tag reaches the model as a null code.
                CurInChsStorageView.ProductionAreaCode = (inChsStorage.ProductionAreaCode = this.cboProductionArea.Tag as string);
                CurInChsStorageView.ProductionArea = this.cboProductionArea.Text;
            }
            CurInChsStorageView.Standards = inChsStorage.Standards = this.txtStandards.Text;
            if (this.cboSupplyFactory.Tag == null)
            {
                CurInChsStorageView.SupplyFactoryCode = inChsStorage.SupplyFactoryCode = "";
            }
            else
            {
                CurInChsStorageView.SupplyFactoryCode = (inChsStorage.SupplyFactoryCode = this.cboSupplyFactory.Tag as string);
                CurInChsStorageView.SupplyFactory = this.cboSupplyFactory.Text;
            }
             if (this.cboMdcType.Tag == null)
            {
                // A missing type code and an empty one are both stored as "000000"; other codes
                // pass through unchanged.
                CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
            }
             else if(this.cboMdcType.Tag.Equals(""))
             {
                 CurInChsStorageView.TypeCode = inChsStorage.TypeCode = "000000";
             }
            else
            {
                CurInChsStorageView.TypeCode = (inChsStorage.TypeCode = this.cboMdcType.Tag as string);
                CurInChsStorageView.Type = this.cboMdcType.Text;
            }
            if (this.cboUnit.Tag == null)
            {
                CurInChsStorageView.UnitCode = inChsStorage.UnitCode = "";
            }
            else
            {
                CurInChsStorageView.UnitCode = (inChsStorage.UnitCode = this.cboUnit.Tag as string);
                CurInChsStorageView.Unit = this.cboUnit.Text;
            }
            CurInChsStorageView.InStorageID = inChsStorage.InStorageID=lblNo.Text;
            return inChsStorage;
        }

        /// <summary>
        /// 把现有信息转换到中药入库历史界面中
        /// </summary>
        /// <returns></returns>
        private InChsStorageHistory ToUIInChsStorageHistory()
        {
            // This is the same mapping as ToUIInChsStorage but for the history row, and it does
            // not update CurInChsStorageView. InDate and InStorageDate both take the picker's date
            // with the time part dropped.
            InChsStorageHistory inChsStorageHistory = new InChsStorageHistory();
            inChsStorageHistory.ChsMdcID = this.txtChsMdcID.Text;
            inChsStorageHistory.ChsCode = this.txtChsCode.Text;
            inChsStorageHistory.Worker = this.txtWorker.Text;
            inChsStorageHistory.Count = int.Parse(this.nebCount.Text);
            inChsStorageHistory.InStorageDate = inChsStorageHistory.InDate = dtpInDate.Value.Date;
            inChsStorageHistory.Name = this.mcbName.Text;
            inChsStorageHistory.Price = float.Parse(this.nebPrice.Text);
            if (this.cboProductionArea.Tag == null)
            {
                inChsStorageHistory.ProductionAreaCode = "";
            }
            else
            {
                inChsStorageHistory.ProductionAreaCode = this.cboProductionArea.Tag as string;
            }
            inChsStorageHistory.Standards = this.txtStandards.Text;
            if (this.cboSupplyFactory.Tag == null)
            {
                inChsStorageHistory.SupplyFactoryCode = "";
            }
            else
            {
                inChsStorageHistory.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            }
            if (this.cboMdcType.Tag == null)
            {
                inChsStorageHistory.TypeCode = "000000";
            }
            else if (this.cboMdcType.Tag.Equals(""))
            {
                inChsStorageHistory.TypeCode = "000000";
            }
            else
            {
                inChsStorageHistory.TypeCode = this.cboMdcType.Tag as string;
            }
            if (this.cboUnit.Tag == null)
            {
                inChsStorageHistory.UnitCode = "";
            }
            else
            {
                inChsStorageHistory.UnitCode = this.cboUnit.Tag as string;
            }
            inChsStorageHistory.InStorageID = lblNo.Text;
            return inChsStorageHistory;
        }

        /// <summary>
        /// 把现有信息转换到中药库存界面中
        /// </summary>
        /// <returns></returns>
        private MdcChsRoom ToUIMdcChsRoom()
        {
            // Builds the stock master record. The ID comes from txtChsMdcID, but InChsStorage
            // replaces it with a newly generated ID when that ID is not yet in stock.
            MdcChsRoom mdcChsRoom = new MdcChsRoom();
            mdcChsRoom.ID = this.txtChsMdcID.Text;
            mdcChsRoom.ChsCode = this.txtChsCode.Text;
            mdcChsRoom.Name = this.mcbName.Text;
            if (this.cboProductionArea.Tag == null)
            {
                mdcChsRoom.ProductionAreaCode = "";
            }
            else
            {
                mdcChsRoom.ProductionAreaCode = this.cboProductionArea.Tag as string;
            }
            mdcChsRoom.Standards = this.txtStandards.Text;
            // The || short-circuits, so Tag.Equals is reached only when Tag is non-null. The
            // empty-code and null cases both map to "000000", as in the two methods above.
            if (this.cboMdcType.Tag == null || this.cboMdcType.Tag.Equals(""))
            {
                mdcChsRoom.TypeCode = "000000";
            }
            else
            {
                mdcChsRoom.TypeCode = this.cboMdcType.Tag as string;
            }
            if (this.cboUnit.Tag == null)
            {
                mdcChsRoom.UnitCode = "";
            }
            else
            {
                mdcChsRoom.UnitCode = this.cboUnit.Tag as string;
            }
            // int.Parse throws if either storage box is empty or holds a fraction. btnOK_Click has
            // already parsed both values for its min/max comparison before this runs.
            mdcChsRoom.MaxStorage = int.Parse(this.nebMaxStorage.Text);
            mdcChsRoom.MinStorage = int.Parse(this.nebMinStorage.Text);
            mdcChsRoom.IsDiscount = this.cboIsDiscount.Checked;
            mdcChsRoom.IsFraction = this.cboIsFraction.Checked;
            mdcChsRoom.FractionBase = float.Parse(this.txtFractionBase.Text);
            // The NumericUpDown value goes through its string form. The designer default of 100
            // gives "100" and then 100. Because DecimalPlaces is left at 0, the up/down arrows and
            // typed entries keep the value whole.
            mdcChsRoom.Discount = int.Parse(this.txtDiscount.Value.ToString());
            return mdcChsRoom;
        }

        /// <summary>
        /// 把现有信息转换到中药批次界面中
        /// </summary>
        /// <returns></returns>
        private MdcChsBatch ToUIMdcChsBatch()
        {
            // Builds the batch row. Count and InCount both come from the purchase quantity, and
            // OutPrice comes from nebOutPrice, which follows the checked price row.
            MdcChsBatch mdcChsBatch = new MdcChsBatch();
            mdcChsBatch.ID = this.txtChsMdcID.Text;
            mdcChsBatch.Count = int.Parse(this.nebCount.Text);
            mdcChsBatch.InPrice = float.Parse(this.nebPrice.Text);
            // This can be null, because the as cast lets a missing or non-string Tag through.
            // btnOK_Click refuses to continue when the supplier Tag is null or empty.
            mdcChsBatch.SupplyFactoryCode = this.cboSupplyFactory.Tag as string;
            mdcChsBatch.InCount = int.Parse(this.nebCount.Text);
            mdcChsBatch.OutPrice = float.Parse(this.nebOutPrice.Text);
            mdcChsBatch.InStorageDate = dtpInDate.Value.Date;
            // lblPriceCode holds the code of the price row checked in the grid.
            mdcChsBatch.PriceCode = this.lblPriceCode.Text;
            return mdcChsBatch;
        }

        /// <summary>
        /// 新增中药入库
        /// </summary>
        private bool InChsStorage()
        {
            // All three records are read from the controls before any database call. A parse
            // failure therefore throws before anything is written.
            MdcChsRoom chsRoom = ToUIMdcChsRoom();
            MdcChsBatch chsBatch = ToUIMdcChsBatch();
            InChsStorageHistory chsStorageHistory = ToUIInChsStorageHistory();
            chsStorageHistory.Worker = this.txtWorker.Text;
            // Refuses approval when a history row already exists for this medicine ID on the
            // picker's date, so the same item can be approved at most once per date.
            if (inStorageFCD.IsInChsStoreHistory(chsStorageHistory.ChsMdcID, chsStorageHistory.InStorageDate))
            {
                MessageBox.Show(string.Format("［{0}］批次今天已经入库！", chsStorageHistory.Name), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (inStorageFCD.IsMdcChsRoomExistID(chsRoom.ID))
            {
                // The stock row is updated and the batch inserted only as a pair: if the update
                // affects no rows, the && skips the batch insert.
                if (inStorageFCD.UpdateMdcChsRoom(chsRoom) > 0 && inStorageFCD.InsertMdcChsBatch(chsBatch) > 0)
                {
                    // After both writes succeed, the batch cleanup, the history insert and the
                    // removal of the pending record run in that order. Their return values are not
                    // checked, and true is returned regardless.
                    inStorageFCD.InStorageDeleteChsBatch(chsRoom.ID);

                    inStorageFCD.InsertInChsStorageHistory(chsStorageHistory);
                    inStorageFCD.DeleteInChsStorage(chsRoom.ID, chsRoom.Name, this.lblNo.Text);
                    return true;
                }
            }
            else
            {
                // The stock item is new, so one fresh ID is shared by the stock row, batch and
                // history. For example, 42 formatted with ID_FORMAT becomes "00000042". The ID is
                // fetched before the user is asked to confirm.
                chsRoom.ID = chsBatch.ID = chsStorageHistory.ChsMdcID = inStorageFCD.GetNewMdcChsRoomID().ToString(ID_FORMAT);
                if (MessageBox.Show(string.Format("是否新增中药品种［{0}］?", chsRoom.Name), "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                if (inStorageFCD.InsertMdcChsRoom(chsRoom) > 0)
                {
                    // Any prices already stored under the new ID are deleted first. One price row
                    // is then inserted per grid row, so a retry with the same ID does not pile up
                    // duplicates.
                    storageManageFCD.DeleteMdcChsPrice(chsBatch.ID);
                    foreach (DataGridViewRow dr in this.dgvPrice.Rows)
                    {
                        MdcChsPrice price = new MdcChsPrice();
                        price.ChsMdcID = chsBatch.ID;
                        price.PriceCode = dr.Cells["PriceCode"].Value.ToString();
                        // The cell value goes through its string form, so an untouched 0 becomes
                        // 0f and is skipped. An edited "8.5" becomes 8.5f and is stored under that
                        // row's hidden price code.
                        price.PriceValue = float.Parse(dr.Cells["Price"].Value.ToString());
                        if (price.PriceValue != 0)
                        {
                            storageManageFCD.InsertMdcChsPrice(price);
                        }
                    }
                    if (inStorageFCD.InsertMdcChsBatch(chsBatch) > 0)
                    {
                        inStorageFCD.InsertInChsStorageHistory(chsStorageHistory);
                        // An empty ID is passed here, unlike the existing-stock branch: chsRoom.ID
                        // now holds the newly generated ID, not the one the pending record was
                        // saved with.
                        inStorageFCD.DeleteInChsStorage("", chsRoom.Name, this.lblNo.Text);
                        return true;
                    }
                }
            }
            // Reached only when a room or batch write affected no rows: nothing was approved.
            return false;
        }

        /// <summary>
        /// 清空TextBox
        /// </summary>
        private void Clear()
        {
            // Resets the entry fields to blank or zero. It also clears the production-area list
            // and both code Tags, so the ToUI* methods would write empty codes until the user
            // makes new selections.
            this.txtChsMdcID.Text = "";
            this.txtChsCode.Text = "";
            this.nebCount.Text = "0";
            this.dtpInDate.Value = DateTime.Now;
            this.mcbName.Text = "";
            this.nebPrice.Text = "0";
            this.cboProductionArea.Items.Clear();
            this.cboProductionArea.Text = "";
            this.cboProductionArea.Tag = null;
            this.txtStandards.Text = "";
            this.cboSupplyFactory.Text = "";
            this.cboSupplyFactory.Tag = null;
            this.txtWorker.Text = UserLogin.UserName;
        }

        #endregion

        #region “编辑”TextBox事件

        /// <summary>
        /// ComBox控件选择事件
        /// </summary>
        /// <param name="sender">引发事件的当前正在使用的ComBox</param>
        /// <param name="e"></param>
        private void mcbMdcType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag changes only when the selected item is a Bind. A list reload, which selects
            // nothing, therefore leaves the previous type code in place.
            Bind temp = (this.cboMdcType.SelectedItem as Bind);//隐式类型转换,不成功返回NULL
            if (temp != null)
            {
                this.cboMdcType.Tag = temp.Code;
            }
        }

        /// <summary>
        /// 保存按钮事件
        /// </summary>
        /// <param name="sender">引发事件的当前正在使用的ComBox</param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                #region 合法性检验
                // Earlier error markers are cleared first. The checks then run in field order, and
                // only the first failing field is marked and focused.
                error.Clear();
                if (this.txtChsMdcID.Text == string.Empty)
                {
                    error.SetError(this.txtChsMdcID, "中药ID不能为空值！");
                    this.txtChsMdcID.Focus();
                    return;
                }
                if (this.mcbName.Text == string.Empty)
                {
                    error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }
                // Only the exact text "0.0000" and, below, the exact text "0" count as empty,
                // because the checks compare the boxes' formatted text rather than parsed numbers.
                if (this.nebPrice.Text == "0.0000")
                {
                    error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }
                if (this.nebCount.Text == "0")
                {
                    error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }
                #endregion

                // Reading the controls can throw on unparsable numbers; the catch below reports
                // this in a message box and leaves the form open.
                InChsStorage uiInChsStorage = ToUIInChsStorage();
                // The existing pending record is looked up by the ID and name it was loaded with,
                // plus the intake number. The update is keyed on those same old values, so a
                // renamed or re-numbered item still updates its own row instead of adding a second
                // one.
                if (inStorageFCD.IsInChsStorageExistName(txtOldID.Text, txtOldName.Text, lblNo.Text))
                {
                    if (inStorageFCD.UpdateInChsStorage(uiInChsStorage,lblNo.Text,txtOldID.Text,txtOldName.Text) > 0)
                    {
                        // The modal dialog closes with OK only when a row was affected. If the
                        // write affected nothing, the form stays open with no message.
                        DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    if (inStorageFCD.InsertInChsStorage(uiInChsStorage) > 0)
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品名称生成拼音码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mcbName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The code is filled from the name only while the code box is empty, so a code the
            // user typed or loaded is never overwritten. The Validating event fires when focus
            // leaves the name box.
            if (this.txtChsCode.Text == string.Empty)
            {
                this.txtChsCode.Text = Tool.ToChsCode(this.mcbName.Text);
            }
        }

        /// <summary>
        /// 退出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel has CausesValidation off, so leaving through it does not trigger the ID or
            // name Validating handlers. A failing ID validation therefore cannot block exit.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region “编辑”键盘和鼠标事件

        /// <summary>
        /// 产地选择事件
        /// </summary>
        /// <param name="sender">引发事件的当前正在使用的ComBox</param>
        /// <param name="e"></param>
        private void cboProductionArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The custom combo sets its own code Tag from the selected item, which the ToUI*
            // methods later read.
            cboProductionArea.SelectTagCode();
        }

        /// <summary>
        /// 供应厂商选择事件
        /// </summary>
        /// <param name="sender">引发事件的当前正在使用的ComBox</param>
        /// <param name="e"></param>
        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSupplyFactory.SelectTagCode();
        }

        /// <summary>
        /// 药品单位选择事件
        /// </summary>
        /// <param name="sender">引发事件的当前正在使用的ComBox</param>
        /// <param name="e"></param>
        private void cboUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
             // Same rule as the type combo: Tag changes only when the selection is a Bind, so
             // reloading the unit list keeps the previous unit code.
             Bind temp = (this.cboUnit.SelectedItem as Bind);//隐式类型转换,不成功返回NULL
             if (temp != null)
             {
                 this.cboUnit.Tag = temp.Code;
             }
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Approval returns without any message when the permission flag is false, even if
                // the button is visible.
                if (!this.inStoragePermission.InStorageItem)
                {
                    return;
                }

                #region 合法性检验

                error.Clear();
                if (this.txtChsMdcID.Text == string.Empty)
                {
                    error.SetError(this.txtChsMdcID, "中药ID不能为空值！");
                    this.txtChsMdcID.Focus();
                    return;
                }
                if (this.mcbName.Text == string.Empty)
                {
                    error.SetError(this.mcbName, "名称不能为空值！");
                    this.mcbName.Focus();
                    return;
                }
                // The first check rejects a null Tag or an empty name. It must come before the
                // next one, because Tag.ToString() would throw on null. Both sides of each
                // non-short-circuit | are evaluated, which is harmless here because neither side
                // can throw.
                if (this.cboSupplyFactory.Tag == null | this.cboSupplyFactory.Text == "")
                {
                    error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (this.cboSupplyFactory.Tag.ToString() == "" | this.cboSupplyFactory.Text == "")
                {
                    error.SetError(this.cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                if (this.nebPrice.Text == "0.0000")
                {
                    error.SetError(this.nebPrice, "进价不能为空值！");
                    this.nebPrice.Focus();
                    return;
                }
                if (this.nebCount.Text == "0")
                {
                    error.SetError(this.nebCount, "采购数量不能为空值！");
                    this.nebCount.Focus();
                    return;
                }
                #endregion

                // In create mode an approval also needs a selling price other than "0.0000" and a
                // minimum stock not above the maximum. For example, a minimum of 50 and a maximum
                // of 20 marks the maximum field.
                if (this.IsCreate)
                {
                    if (this.nebOutPrice.Text.Equals("0.0000"))
                    {
                        error.SetError(this.nebOutPrice, "未定价！");
                        return;
                    }
                    if (int.Parse(this.nebMinStorage.Text) > int.Parse(this.nebMaxStorage.Text))
                    {
                        error.SetError(this.nebMaxStorage, "最大库存量已经小于最小库存量！");
                        return;
                    }
                    // A successful approval closes the dialog with Cancel, the same result as the
                    // exit button. A failed approval returns false and leaves the form open.
                    if (this.InChsStorage())
                    {
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
                else
                {
                    // In edit mode, where the constructor hides btnOK, this path saves the pending
                    // record. It looks the record up by the current ID and name instead of the
                    // loaded ones, and closes with DialogResult.Yes on success.
                    InChsStorage uiInChsStorage = ToUIInChsStorage();
                    if (inStorageFCD.IsInChsStorageExistName(uiInChsStorage.ChsMdcID, uiInChsStorage.Name, lblNo.Text))
                    {
                        if (inStorageFCD.UpdateInChsStorage(uiInChsStorage) > 0)
                        {
                            DialogResult = DialogResult.Yes;
                        }
                    }
                    else
                    {
                        if (inStorageFCD.InsertInChsStorage(uiInChsStorage) > 0)
                        {
                            DialogResult = DialogResult.Yes;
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
        /// 产地按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnProductionFactory_Click(object sender, EventArgs e)
        {
            // The modal base-data editor is disposed explicitly, because a form shown with
            // ShowDialog is not disposed when it closes. The production-area list is not reloaded
            // afterwards, unlike the unit and type lists.
            BaseInfoFrm baseInfoFrm = new BaseInfoFrm(false, "产地");
            baseInfoFrm.ShowDialog();
            baseInfoFrm.Dispose();
        }

        /// <summary>
        /// 供应商按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            // Same as the production-area button: the supplier combo keeps its current items and
            // Tag after the editor closes.
            BaseInfoFrm baseInfoFrm = new BaseInfoFrm(false, "供应厂商");
            baseInfoFrm.ShowDialog();
            baseInfoFrm.Dispose();
        }

        /// <summary>
        /// 中药单位按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUnit_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm baseInfoFrm = new BaseInfoFrm(false, "单位");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
                // The unit list is reloaded so units added in the editor can be picked. The Tag
                // keeps the previous unit code until a new one is chosen.
                this.LoadMdcUnit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 药品类型按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMdcType_Click(object sender, EventArgs e)
        {
            try
            {
                BaseInfoFrm baseInfoFrm = new BaseInfoFrm(false, "分类");
                baseInfoFrm.ShowDialog();
                baseInfoFrm.Dispose();
                // The type list is reloaded after the editor closes, and the chosen type code
                // survives in Tag.
                this.LoadMdcType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dgvPrice_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a current-price checkbox checks that row and unchecks all others. The row's
            // name, code and stored price go to lblPriceType, lblPriceCode and nebOutPrice, where
            // ToUIMdcChsBatch reads them. Clicking the already-checked row leaves it checked.
            if (this.dgvPrice.Columns[e.ColumnIndex].Name == "CurPrice")
            {
                foreach (DataGridViewRow item in dgvPrice.Rows)
                {
                    if (item.Index == e.RowIndex)
                    {
                        item.Cells[e.ColumnIndex].Value = true;

                        this.lblPriceType.Text = item.Cells["PriceName"].Value.ToString();
                        this.lblPriceCode.Text = item.Cells["PriceCode"].Value.ToString();
                        this.nebOutPrice.Text = item.Cells["Price"].Value.ToString();
                    }
                    else
                    {
                        item.Cells[e.ColumnIndex].Value = false;
                    }
                }
            }
        }

        private void dgvPrice_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // While a price cell is being committed, a checked selected row copies the new
            // FormattedValue into nebOutPrice. The selling price therefore follows edits to the
            // current price without another checkbox click. The null test comes first, so
            // bool.Parse never sees a missing value.
            if (this.dgvPrice.Columns[e.ColumnIndex].Name == "Price")
            {
                if (this.dgvPrice.SelectedRows[0].Cells["CurPrice"].Value!=null && bool.Parse(this.dgvPrice.SelectedRows[0].Cells["CurPrice"].Value.ToString()))
                {
                    this.nebOutPrice.Text = e.FormattedValue.ToString();
                    this.lblPriceType.Text = this.dgvPrice.SelectedRows[0].Cells["PriceName"].Value.ToString();
                    this.lblPriceCode.Text = this.dgvPrice.SelectedRows[0].Cells["PriceCode"].Value.ToString();
                }

            }
        }

        private void txtChsMdcID_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                error.Clear();
                // The existing-ID lookup runs only when the ID differs from the loaded one, so
                // reopening a record with its own ID does not fail. Setting Cancel keeps focus in
                // the box until the user corrects it.
                if ((this.txtChsMdcID.Text != this.txtOldID.Text) && CommonFCD.IsSysExistID(this.txtChsMdcID.Text))
                {
                    error.SetError(this.txtChsMdcID,"该ID已经分配，请重新分配！");
                    e.Cancel = true;
                }
                // Only IDs exactly 8 characters long must be all digits. For example, "0000123A"
                // is rejected, while "12345" is not checked here. MaxLength 8 caps typed input at
                // that length.
                if (this.txtChsMdcID.Text.Trim().Length == 8)
                {
                    Regex rex = new Regex("^[0-9]{8}$");
                    if (!rex.IsMatch(this.txtChsMdcID.Text))
                    {
                        error.SetError(this.txtChsMdcID,"该ID为系统ID，但不符合系统ID生成规则！");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup is only marked on the field; Cancel is not set, so focus can
                // still leave the box.
                error.SetError(this.txtChsMdcID, ex.Message);
            }
        }

        private void btnID_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty ID gets a new system ID formatted to 8 digits, for example 7 becomes
                // "00000007". An existing ID is replaced only after the user confirms. btnID has
                // CausesValidation off, so clicking it does not first run the ID's Validating
                // check.
                if (this.txtChsMdcID.Text == "")
                {
                    this.txtChsMdcID.Text = CalmeVik.BRIMETEC.Facade.CommonFCD.GetNewSysID().ToString(ID_FORMAT);
                }
                else if (MessageBox.Show("该中药已经有ID号，是否还需系统分配？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.txtChsMdcID.Text = CalmeVik.BRIMETEC.Facade.CommonFCD.GetNewSysID().ToString(ID_FORMAT);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
