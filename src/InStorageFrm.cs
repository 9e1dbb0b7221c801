/*
 * Shows medicine in-storage vouchers one page at a time on two tabs, each with its own tree and
 * grid. It switches the form between a read-only state for booked vouchers and an editing state
 * for unbooked ones. Both constructors wire progress events, may force a login, and then run Init,
 * GetRolePermission, CheckRolePermission and ShowTotalPages in that order. ShowDataPage loads a
 * voucher header row, chooses the grid from the voucher ID and sets the state from the IsIn flag.
 * The IsInStoraged flag and the SelectStoragePermission object carry state between these steps,
 * and progress reports from facades, grids and reports reach Completed subscribers through
 * Completing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.Login;

using CalmeVik.BRIMETEC.Windows.Report;

using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Common;

using CalmeVik.CSharp.Ctrl;
using CalmeVik.CSharp.Common;

using System.Data.OleDb;
using System.Data.SqlClient;


namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 药品入库
    /// </summary>
    public partial class InStorageFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Facade that serves voucher counts, voucher headers and the grid lookups used by Clear,
        /// ShowDataPage and ShowTotalPages.
        /// </summary>
        CalmeVik.BRIMETEC.Facade.InStorageFCD inStorageFCD = new CalmeVik.BRIMETEC.Facade.InStorageFCD();
        /// <summary>
        /// Supplies role permission rows to GetRolePermission, and its DBCompleted progress event
        /// is forwarded through Completing.
        /// </summary>
        CalmeVik.BRIMETEC.Facade.UserFCD userFCD = new CalmeVik.BRIMETEC.Facade.UserFCD(); 

        /// <summary>
        /// 用户权限
        /// </summary>
        InStoragePermission inStoragePermission = new InStoragePermission();
        /// <summary>
        /// Permissions for the Chs tab, filled from the "Z13" rows in GetRolePermission.
        /// </summary>
        InStoragePermission inChsStoragePermission = new InStoragePermission();
        /// <summary>
        /// Permissions of whichever tab is selected. CheckRolePermission points it at one of the
        /// two objects above, so it shares that object rather than holding a copy.
        /// </summary>
        InStoragePermission SelectStoragePermission = new InStoragePermission();

        BaseInfoFCD baseInfoFCD = new BaseInfoFCD();

        /// <summary>
        /// True puts the form in the read-only state, and ShowTotalPages reads it before any
        /// voucher is shown, so the navigation buttons start enabled when records exist.
        /// </summary>
        bool IsInStoraged = true;//入库见标志
        /// <summary>
        /// Format of a new Chinese medicine ID: eight zero-padded digits.
        /// </summary>
        const string ID_FORMAT = "00000000";
        const string DEFAULT_DATE = "1753-01-01";
        /// <summary>
        /// Backing delegate for the Completed event; Completing invokes it only when it is not
        /// null.
        /// </summary>
        CompleteHandler handler;
        /// <summary>
        /// 进度回调：经 Completing 转给 Completed 的订阅者
        /// </summary>
        CompleteHandler progress { get { return Completing; } }
        /// <summary>
        /// Control that later code can send focus back to.
        /// </summary>
        Control focusCtrl;
        /// <summary>
        /// Filled by ComputeMdc and ComputeMdcChs with the rounded sum of the visible InSum cells.
        /// </summary>
        private string MSG_SUM = "总金额：{0}";
        /// <summary>
        /// Filled by ShowTotalPages with the voucher count of the selected tab.
        /// </summary>
        private string MSG_PAGE = "共{0}张";
        /// <summary>
        /// Filled by ShowDataPage with the row count of the grid it has just loaded.
        /// </summary>
        private string MSG_REC = "全部:{0}条记录";
        /// <summary>
        /// Set only by the InStorageFrm(bool) constructor; it stays false when the parameterless
        /// constructor is used.
        /// </summary>
        bool IsCreate;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnInStorage;
        private System.Windows.Forms.Button btnLoadInPlan;
        private System.Windows.Forms.TabControl tbcMedicine;
        private System.Windows.Forms.TabPage tabMdcPage;
        private System.Windows.Forms.TabPage tabChsMdcPage;
        private System.Windows.Forms.TreeView tvwMedicine;
        private System.Windows.Forms.TreeView tvwChsMedicine;
        private System.Windows.Forms.SplitContainer spcMdc;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInStorage;
        private System.Windows.Forms.ImageList imlTreeNode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.SplitContainer spcMdcChs;
        private System.Windows.Forms.ContextMenuStrip cmsInStorage;
        private System.Windows.Forms.ToolStripMenuItem mnuItemAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuItemDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuItemInStorage;
        private System.Windows.Forms.ToolStripMenuItem mnuItemRefresh;
        private System.Windows.Forms.Button btnExcel;
        private CalmeVik.CSharp.Ctrl.DataGridExtend dgveInChsStorage;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuLoadPlan;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.ToolStripSeparator tsmEditSpl;
        private System.Windows.Forms.ToolStripMenuItem mnuFind;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.Label lblSum;
        private System.Windows.Forms.Panel pnlOrder;
        private System.Windows.Forms.Label lblIsIn;
        private System.Windows.Forms.Label txtUser;
        private System.Windows.Forms.Label txtMemo;
        private System.Windows.Forms.Label txtId;
        private System.Windows.Forms.Label txtNo;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblSupplyFactory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboInStorageType;
        private CalmeVik.BRIMETEC.Ctrl.Combox cboSupplyFactory;
        private System.Windows.Forms.DateTimePicker dtpInStorage;
        private System.Windows.Forms.Label lblInStorageType;
        private System.Windows.Forms.DateTimePicker dtpVoucherDate;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Label lblVoucherDate;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.CheckBox chkNewDataBase;
        private System.Windows.Forms.Button btnDictionary;
        private System.Windows.Forms.RadioButton rdoDictionary;
        private System.Windows.Forms.Label lblList;
        private System.Windows.Forms.RadioButton rdoAppendInStorage;
        private System.Windows.Forms.RadioButton rdoInStorage;
        private System.Windows.Forms.Label lblBarCode;
        private System.Windows.Forms.Label lblChsCode;
        private System.Windows.Forms.TextBox txtBarCode;
        private CalmeVik.BRIMETEC.Ctrl.TextBoxComm txtChsCode;
        private System.Windows.Forms.ImageList imgButton;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnInStorageOrder;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnInStorageFind;
        private System.Windows.Forms.Panel pnlCreateDB;
        private System.Windows.Forms.Label lblCreateDB;
        private System.Windows.Forms.PictureBox picDB;
        private System.Windows.Forms.ToolTip ttpInStorage;
        private System.Windows.Forms.Button btnInExcel;

        /// <summary>
        /// Completed 事件声明
        /// </summary>
        public event CompleteHandler Completed
        {
            // Subscribers are combined into handler, so several listeners can receive each
            // progress percent.
            add { handler += value; }
            remove { handler -= value; }
        }

        #region this();
        /// <summary>
        /// Shared start-up for both constructors, which must run after InitializeComponent because
        /// it uses the designer's grids and tabs.
        /// </summary>
        private void InitBase()
        {
            // Progress reports from the user facade, both grids' Excel export and report templates
            // all end up in Completing.
            this.userFCD.DBCompleted += new CalmeVik.BRIMETEC.Facade.UserFCD.DBCompletedEventHandler(Completing);
            this.dgveInStorage.ExcelComplete += new DataGridExtend.ToExcelHandler(Completing);
            this.dgveInChsStorage.ExcelComplete += new DataGridExtend.ToExcelHandler(Completing);
            // This subscribes to a static event; Dispose unsubscribes, so a closed form is not kept.
            ReportTemplate.Completed += new ReportTemplate.CompleteHandler(Completing);
            // Tabs turned off in the system settings are removed before Init, so Init never builds
            // their grids or trees.
            if (!SysDispositionFCD.Medicine) tbcMedicine.TabPages.Remove(tabMdcPage);
            if (!SysDispositionFCD.MedicineChinese) tbcMedicine.TabPages.Remove(tabChsMdcPage);

            // An ID of -1 means nobody is logged in. Application.Exit does not stop this
            // constructor, so a cancelled login returns before Init and the permission steps.
            if (UserLogin.UserID == -1)
            {
                LoginFrm loginFrm = new LoginFrm();
                if (loginFrm.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }
            }

            // Order matters: Init fills the lists, grids and trees; GetRolePermission sets the
            // flags; CheckRolePermission reads those flags and picks SelectStoragePermission; and
            // ShowTotalPages then relies on both the selected tab and that choice.
            Init();
            GetRolePermission();
            CheckRolePermission();
            ShowTotalPages();
        }
        /// <summary>
        /// Opens the form in browsing mode with chkNewDataBase left at its designer value.
        /// </summary>
        public InStorageFrm()
        {
            InitializeComponent();
            InitBase();
        }
        /// <summary>
        /// Sets chkNewDataBase only after InitBase has run, so CheckRolePermission does not see
        /// this value during construction.
        /// </summary>
        public InStorageFrm(bool isCreate)
        {
            InitializeComponent();
            InitBase();
            chkNewDataBase.Checked = isCreate;
            IsCreate = isCreate;
        }
        /// <summary>
        /// Read-only state for a booked voucher: it hides the tree panels, disables loading,
        /// checking, booking and cancelling, and leaves the order button as the main action.
        /// </summary>
        private void InStoragedState()
        {
            spcMdc.Panel1Collapsed = true;
            spcMdcChs.Panel1Collapsed = true;
            btnLoadInPlan.Enabled = false;
            btnCheck.Enabled = false;
            btnInStorage.Enabled = false;
            btnCancel.Enabled = false;
            btnInStorageOrder.Enabled = true;

            btnInExcel.Enabled = false;
            rdoInStorage.Visible = false;
            lblList.Visible = false;
            rdoAppendInStorage.Visible = false;
            rdoDictionary.Visible = false;
            btnDictionary.Visible = false;
            mnuItemAdd.Visible = false;
            mnuItemEdit.Visible = false;
            mnuItemDelete.Visible = false;
            tsmEditSpl.Visible = false;
            mnuLoadPlan.Enabled = false;
            mnuItemInStorage.Enabled = false;
            lblBarCode.Visible = false;
            txtBarCode.Visible = false;
            lblChsCode.Visible = false;
            txtChsCode.Visible = false;
            // The ColumnCount test avoids looking up the named columns before the grid has any
            // columns.
            if (dgveInStorage.ColumnCount > 0)
            {
                dgveInStorage.Columns["Add"].Visible = false;
                dgveInStorage.Columns["Edit"].Visible = false;
                dgveInStorage.Columns["Delete"].Visible = false;
                
            }
            if (dgveInChsStorage.ColumnCount > 0)
            {
                dgveInChsStorage.Columns["Add"].Visible = false;
                dgveInChsStorage.Columns["Edit"].Visible = false;
                dgveInChsStorage.Columns["Delete"].Visible = false;

            }
        }
        /// <summary>
        /// Editing state for an unbooked voucher. Load and Book follow the selected tab's
        /// permission, and the Add/Edit/Delete columns follow each grid's own permission.
        /// </summary>
        private void InStoragingState()
        {
            // Showing the tree panels again lets medicines be picked for the open voucher.
            spcMdc.Panel1Collapsed = false;
            spcMdcChs.Panel1Collapsed = false;
            rdoInStorage.Visible = true;
            btnLoadInPlan.Enabled = SelectStoragePermission.Load;
            // Check and Cancel are enabled whatever the permissions are; only Load and Book follow
            // SelectStoragePermission.
            btnCheck.Enabled = true;
            btnInStorage.Enabled = SelectStoragePermission.InStorageItem;
            btnCancel.Enabled = true;
            btnInStorageOrder.Enabled = false;

            btnInExcel.Enabled = true;
            rdoInStorage.Visible = true;
            lblList.Visible = true;
            rdoAppendInStorage.Visible = true;
            rdoDictionary.Visible = true;
            btnDictionary.Visible = true;
            mnuItemAdd.Visible = true;
            mnuItemEdit.Visible = true;
            mnuItemDelete.Visible = true;
            tsmEditSpl.Visible = true;
            mnuLoadPlan.Enabled = SelectStoragePermission.Load;
            mnuItemInStorage.Enabled = SelectStoragePermission.InStorageItem;
            lblBarCode.Visible = true;
            txtBarCode.Visible = true;
            lblChsCode.Visible = true;
            txtChsCode.Visible = true;
            // The same ColumnCount guard as in InStoragedState keeps the named column lookups off
            // an empty grid.
            if (dgveInStorage.ColumnCount > 0)
            {
                dgveInStorage.Columns["Add"].Visible = inStoragePermission.Add;
                dgveInStorage.Columns["Edit"].Visible = inStoragePermission.Edit;
                dgveInStorage.Columns["Delete"].Visible = inStoragePermission.Delete;
            }
            if (dgveInChsStorage.ColumnCount > 0)
            {
                dgveInChsStorage.Columns["Add"].Visible = inChsStoragePermission.Add;
                dgveInChsStorage.Columns["Edit"].Visible = inChsStoragePermission.Edit;
                dgveInChsStorage.Columns["Delete"].Visible = inChsStoragePermission.Delete;
            }
        }
        /// <summary>
        /// Resets the header fields to empty text and today's date. Both grids are rebound to new
        /// lookups with fixed arguments instead of having their DataSource set to null.
        /// </summary>
        private void Clear()
        {
            txtId.Text = "";
            txtNo.Text = "";
            txtUser.Text = "";
            txtMemo.Text = "";
            dtpInStorage.Value = System.DateTime.Now.Date;
            dtpVoucherDate.Value = System.DateTime.Now.Date;
            cboInStorageType.Text = "";
            cboSupplyFactory.Text = "";

            dgveInStorage.DataSource = inStorageFCD.GetInStorageByBarCode("******", "***");
            dgveInChsStorage.DataSource = inStorageFCD.GetInChsStorageByChsCode("******", "****");
        }
        /// <summary>
        /// Only row 0 of tbl is read. An empty table leaves the form cleared and in the read-only
        /// state.
        /// </summary>
        private void ShowDataPage(DataTable tbl)
        {
            // Clear runs first, so any field that the row does not set keeps its cleared value.
            Clear();
            if (tbl.Rows.Count > 0)
            {
                txtId.Text = tbl.Rows[0]["ID"].ToString();
                txtNo.Text = tbl.Rows[0]["VoucherNo"].ToString();
                txtUser.Text = tbl.Rows[0]["InWorker"].ToString();
                txtMemo.Text = tbl.Rows[0]["Memo"].ToString();
                // A database null reads back as DBNull, whose ToString is empty. For InStorageDate
                // that keeps the date Clear set; for VoucherDate the empty branch sets today.
                if (tbl.Rows[0]["InStorageDate"] == null)
                    dtpInStorage.Value = System.DateTime.Now.Date;
                else if (tbl.Rows[0]["InStorageDate"].ToString() != "")
                    dtpInStorage.Value = DateTime.Parse(tbl.Rows[0]["InStorageDate"].ToString());
                if (tbl.Rows[0]["VoucherDate"] == null)
                    dtpVoucherDate.Value = System.DateTime.Now.Date;
                else if (tbl.Rows[0]["VoucherDate"].ToString() == "")
                    dtpVoucherDate.Value = System.DateTime.Now.Date;
                else
                    dtpVoucherDate.Value = DateTime.Parse(tbl.Rows[0]["VoucherDate"].ToString());
                cboInStorageType.Text = tbl.Rows[0]["InStorageType"].ToString();
                cboSupplyFactory.Text = tbl.Rows[0]["SupplyFactory"].ToString();
                // bool.Parse accepts "True" or "False" in any case and throws on any other text,
                // including the empty string.
                IsInStoraged = bool.Parse(tbl.Rows[0]["IsIn"].ToString());
                // The ID picks the grid. "RX0101000" has 'X' at index 1, so the first grid is
                // loaded; "RZ0101000" gives -1 and goes to the Chs grid. An 'X' at index 0 also
                // counts as Chs, because the test is > 0.
                if (txtId.Text.IndexOf('X') > 0)
                {
                    // A booked voucher loads its saved header and fills the footer with the total
                    // and record count. An unbooked one calls the tree's AfterSelect handler with
                    // null sender and arguments.
                    if (IsInStoraged)
                    {
                        ShowData(inStorageFCD.GetInStorageByID(txtId.Text));
                        ComputeMdc();
                        lblMsg.Text = string.Format(MSG_REC, dgveInStorage.RowCount);
                    }
                    else tvwMedicine_AfterSelect(null, null);
                }
                else
                {
                    if (IsInStoraged)
                    {
                        ShowChsData(inStorageFCD.GetInChsStorageByID(txtId.Text));
                        ComputeMdcChs();
                        lblMsg.Text = string.Format(MSG_REC, dgveInChsStorage.RowCount);
                    }
                    else tvwChsMedicine_AfterSelect(null, null);
                }
            }
            else { IsInStoraged = true; }
            // The new-database box is unchecked for every loaded page. It stays enabled only in
            // the booked state, so it cannot be ticked while a voucher is being edited.
            chkNewDataBase.Checked = false;
            if (IsInStoraged)
            {
                InStoragedState();

                // An ID of zero or one character counts as no voucher, so the booked or unbooked
                // label is hidden.
                if (txtId.Text.Length > 1)
                {
                    lblIsIn.Visible = true;
                    lblIsIn.Text = "已入库";
                }
                else lblIsIn.Visible = false;
                chkNewDataBase.Enabled = true;
            }
            else
            {
                InStoragingState();

                if (txtId.Text.Length > 1)
                {
                    lblIsIn.Visible = true;
                    lblIsIn.Text = "未入库";
                }
                else lblIsIn.Visible = false;
                chkNewDataBase.Enabled = false;
            }
        }
        /// <summary>
        /// Copies the header into a model for the first grid. Only the voucher date is copied; the
        /// in-storage picker value is not.
        /// </summary>
        private MdcInVouchers ToUIMdcInVouchers()
        {
            MdcInVouchers mdcInVouchers = new MdcInVouchers();
            mdcInVouchers.ID = txtId.Text;
            mdcInVouchers.VoucherNo = txtNo.Text;
            mdcInVouchers.InWorker = txtUser.Text;
            mdcInVouchers.Memo = txtMemo.Text;
            mdcInVouchers.VoucherDate = dtpVoucherDate.Value;
            // Type and supplier codes are set only when a list item is selected. Text typed into
            // the combo without a selection leaves the model's code at its default.
            if (cboInStorageType.SelectedItem != null)
            {
                Bind bind = cboInStorageType.SelectedItem as Bind;
                mdcInVouchers.InStorageTypeCode = bind.Code;
            }
            if (cboSupplyFactory.SelectedItem != null)
            {
                Bind bind = cboSupplyFactory.SelectedItem as Bind;
                mdcInVouchers.SupplyFactoryCode = bind.Code;
            }
            return mdcInVouchers;
        }
        /// <summary>
        /// Same mapping as ToUIMdcInVouchers, but into the model for the Chs grid.
        /// </summary>
        private MdcChsInVouchers ToUIMdcChsInVouchers()
        {
            MdcChsInVouchers mdcInVouchers = new MdcChsInVouchers();
            mdcInVouchers.ID = txtId.Text;
            mdcInVouchers.VoucherNo = txtNo.Text;
            mdcInVouchers.InWorker = txtUser.Text;
            mdcInVouchers.Memo = txtMemo.Text;
            mdcInVouchers.VoucherDate = dtpVoucherDate.Value;
            if (cboInStorageType.SelectedItem != null)
            {
                Bind bind = cboInStorageType.SelectedItem as Bind;
                mdcInVouchers.InStorageTypeCode = bind.Code;
            }
            if (cboSupplyFactory.SelectedItem != null)
            {
                Bind bind = cboSupplyFactory.SelectedItem as Bind;
                mdcInVouchers.SupplyFactoryCode = bind.Code;
            }
            return mdcInVouchers;
        }
        /// <summary>
        /// Counts the vouchers of the selected tab and sets the navigation buttons. It then calls
        /// the Last button handler with null sender and arguments.
        /// </summary>
        private void ShowTotalPages()
        {
            int recCount = 0;
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
            {
                recCount = inStorageFCD.GetMdcInVouchersCount();
                // txtId is seeded with a per-tab ID before btnLast_Click runs, and the 'X' or 'Z'
                // in it matches the ID test in ShowDataPage.
                txtId.Text = "RX0101000";
            }
            else
            {
                recCount = inStorageFCD.GetMdcChsInVouchersCount();
                txtId.Text = "RZ0101000";
            }
            btnLast.Enabled = false;
            btnNext.Enabled = false;
            btnPrevious.Enabled = false;
            btnFirst.Enabled = false;
            // With records, only Last and Next open, and only when the form is read-only. First
            // and Previous stay off at this point.
            if (recCount > 0)
            {
                if (IsInStoraged)
                {
                    btnLast.Enabled = true;
                    btnNext.Enabled = true;
                }
                else
                {
                    btnLast.Enabled = false;
                    btnNext.Enabled = false;
                }
            }
            else
            {
                // With no vouchers the form is cleared and made read-only, and only a role with
                // CreateDB can use the new-database box.
                Clear();
                btnLast.Enabled = false;
                btnNext.Enabled = false;
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
                chkNewDataBase.Enabled = SelectStoragePermission.CreateDB;
                InStoragedState();
            }
            lblPages.Text = string.Format(MSG_PAGE, recCount);
            btnLast_Click(null, null);
        }
        /// <summary>
        /// Reloads the supplier list for the selected tab before setting cboSupplyFactory.Text, so
        /// the text is matched against that tab's suppliers.
        /// </summary>
        private void ShowData(MdcInVouchersView mdcInVouchersView)
        {
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                MdcSupplyFactory();
            else
                MdcChsSupplyFactory();

            txtId.Text = mdcInVouchersView.ID;
            txtNo.Text = mdcInVouchersView.VoucherNo;
            txtUser.Text = mdcInVouchersView.InWorker;
            txtMemo.Text = mdcInVouchersView.Memo;
            // The in-storage date is always today here; the view's own date is not used.
            dtpInStorage.Value = System.DateTime.Now.Date;
            dtpVoucherDate.Value = mdcInVouchersView.VoucherDate;
            cboInStorageType.Text = mdcInVouchersView.InStorageType;
            cboSupplyFactory.Text = mdcInVouchersView.SupplyFactory;
        }
        /// <summary>
        /// Adds InSum over the visible rows only, so rows hidden by a filter drop out of the total.
        /// For 12.345 and 7.5 the sum 19.845 rounds to even as 19.84. Decimal keeps the scale of
        /// its inputs, so an empty grid shows 0 and 19.5 shows 19.5, not 0.00 or 19.50.
        /// </summary>
        private void ComputeMdc()
        {
            // The "0.00" text stays on the label only if the loop below throws.
            lblSum.Text = string.Format(MSG_SUM, "0.00");
            lblSum.Visible = true;
            decimal sum = 0;
            foreach(DataGridViewRow dr in dgveInStorage.Rows)
            {
                if (dr.Visible)
                {
                    sum += Convert.ToDecimal(dr.Cells["InSum"].Value);
                }
            }
            lblSum.Text = string.Format(MSG_SUM, Math.Round(sum, 2));
        }
        /// <summary>
        /// Same total as ComputeMdc, taken over the Chs grid.
        /// </summary>
        private void ComputeMdcChs()
        {
            lblSum.Text = string.Format(MSG_SUM, "0.00");
            lblSum.Visible = true;
            decimal sum = 0;
            foreach (DataGridViewRow dr in dgveInChsStorage.Rows)
            {
                if (dr.Visible)
                {
                    sum += Convert.ToDecimal(dr.Cells["InSum"].Value);
                }
            }
            lblSum.Text = string.Format(MSG_SUM, Math.Round(sum, 2));
        }
        
        /// <summary>
        /// Shared target for every progress source. It passes the percent straight on and does
        /// nothing when there are no subscribers.
        /// </summary>
        private void Completing(int percent)
        {
            if (handler != null)
                handler(percent);
        }

        #region 用户权限
        /// <summary>
        /// Role 0 gets every permission. Any other role starts from the fields' current objects and
        /// only gains flags, one per matching permission row.
        /// </summary>
        private void GetRolePermission()
        {
            if (UserLogin.RoleID == 0) //超级管理员
            {
                inStoragePermission = new InStoragePermission(true);
                inChsStoragePermission = new InStoragePermission(true);
                SelectStoragePermission = new InStoragePermission(true);
                return;
            }

            // Any returned row, whatever its code, turns on View for the first tab.
            DataTable dt = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "X13");
            foreach (DataRow dr in dt.Rows)
            {
                inStoragePermission.View = true;
                string curCode = dr["Code"].ToString();
                // Takes four characters after the first: "A1234B" gives "1234". A code shorter
                // than five characters makes Substring throw.
                curCode = curCode.Substring(1, 4);
                // Each PermissionConst member is compared through its ToString text, and one row
                // can set at most the flag whose text it matches.
                if (PermissionConst.InStorage_Add.ToString().Equals(curCode)) inStoragePermission.Add = true;
                if (PermissionConst.InStorage_Delete.ToString().Equals(curCode)) inStoragePermission.Delete = true;
                if (PermissionConst.InStorage_Edit.ToString().Equals(curCode)) inStoragePermission.Edit = true;
                if (PermissionConst.InStorage_Excel.ToString().Equals(curCode)) inStoragePermission.Excel = true;
                if (PermissionConst.InStorage_Item.ToString().Equals(curCode)) inStoragePermission.InStorageItem = true;
                if (PermissionConst.InStorage_Load.ToString().Equals(curCode)) inStoragePermission.Load = true;
                if (PermissionConst.InStorage_Find.ToString().Equals(curCode)) inStoragePermission.Find = true;
                if (PermissionConst.InStorage_CreateDB.ToString().Equals(curCode)) inStoragePermission.CreateDB = true;
                if (PermissionConst.InStorage_Order.ToString().Equals(curCode)) inStoragePermission.Order = true;
                if (PermissionConst.InStorage_Report.ToString().Equals(curCode)) inStoragePermission.Report = true;
            }
            // Same loop for the Chs tab, using "Z13" rows and the same PermissionConst names.
            DataTable dtc = userFCD.GetRolePermissionSubCode(UserLogin.RoleID, "Z13");
            foreach (DataRow dr in dtc.Rows)
            {
                inChsStoragePermission.View = true;
                string curCode = dr["Code"].ToString();
                curCode = curCode.Substring(1, 4);
                if (PermissionConst.InStorage_Add.ToString().Equals(curCode)) inChsStoragePermission.Add = true;
                if (PermissionConst.InStorage_Delete.ToString().Equals(curCode)) inChsStoragePermission.Delete = true;
                if (PermissionConst.InStorage_Edit.ToString().Equals(curCode)) inChsStoragePermission.Edit = true;
                if (PermissionConst.InStorage_Excel.ToString().Equals(curCode)) inChsStoragePermission.Excel = true;
                if (PermissionConst.InStorage_Item.ToString().Equals(curCode)) inChsStoragePermission.InStorageItem = true;
                if (PermissionConst.InStorage_Load.ToString().Equals(curCode)) inChsStoragePermission.Load = true;
                if (PermissionConst.InStorage_Find.ToString().Equals(curCode)) inChsStoragePermission.Find = true;
                if (PermissionConst.InStorage_CreateDB.ToString().Equals(curCode)) inChsStoragePermission.CreateDB = true;
                if (PermissionConst.InStorage_Order.ToString().Equals(curCode)) inChsStoragePermission.Order = true;
                if (PermissionConst.InStorage_Report.ToString().Equals(curCode)) inChsStoragePermission.Report = true;
            }
        }
        /// <summary>
        /// Turns the permission flags into tab, menu, button and column visibility. It must run
        /// after GetRolePermission and before ShowTotalPages, which reads SelectStoragePermission.
        /// </summary>
        private void CheckRolePermission()
        {
            //权限显示
            if (!inStoragePermission.View)
            {
                // A tab is removed when its role has no View. Init has already built its grid,
                // because Init runs first.
                tbcMedicine.TabPages.Remove(tabMdcPage);
            }
            if (!inChsStoragePermission.View)
            {
                tbcMedicine.TabPages.Remove(tabChsMdcPage);
            }
            // The choice is made on the tab left selected after removals and is not recomputed
            // here when the tab changes.
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                SelectStoragePermission = inStoragePermission;
            else
                SelectStoragePermission = inChsStoragePermission;

            // Both list-mode radio buttons need the Add permission.
            rdoAppendInStorage.Enabled = rdoDictionary.Enabled = SelectStoragePermission.Add;

            // With the new-database box checked, loading and booking stay off whatever the role
            // allows.
            if (chkNewDataBase.Checked)
            {
                mnuLoadPlan.Enabled = btnLoadInPlan.Enabled = false;
                btnInStorage.Enabled = false;
                mnuItemInStorage.Enabled = false;
            }
            else
            {
                if (tbcMedicine.TabPages.Contains(tabMdcPage))
                {
                    dgveInStorage.Columns["Add"].Visible = inStoragePermission.Add;
                    dgveInStorage.Columns["Edit"].Visible = inStoragePermission.Edit;
                    dgveInStorage.Columns["Delete"].Visible = inStoragePermission.Delete;
                }
                if (tbcMedicine.TabPages.Contains(tabChsMdcPage))
                {
                    dgveInChsStorage.Columns["Add"].Visible = inChsStoragePermission.Add;
                    dgveInChsStorage.Columns["Edit"].Visible = inChsStoragePermission.Edit;
                    dgveInChsStorage.Columns["Delete"].Visible = inChsStoragePermission.Delete;
                }
                // The Book button's Visible follows the permission here, while InStoragingState
                // later sets only its Enabled.
                btnInStorage.Visible = SelectStoragePermission.InStorageItem;
                // The chained assignment gives the Load menu's Visible and the Load button's
                // Enabled the same Load flag.
                mnuLoadPlan.Visible = btnLoadInPlan.Enabled = SelectStoragePermission.Load;
                mnuItemInStorage.Enabled = SelectStoragePermission.InStorageItem;
            }

            mnuExcel.Enabled = btnExcel.Enabled = SelectStoragePermission.Excel;
            mnuItemAdd.Enabled = SelectStoragePermission.Add;
            mnuItemEdit.Enabled = SelectStoragePermission.Edit;
            mnuItemDelete.Enabled = SelectStoragePermission.Delete;
            mnuFind.Enabled = btnFind.Enabled = SelectStoragePermission.Find;
            // These options are hidden rather than disabled for roles without the matching
            // permission.
            chkNewDataBase.Visible = SelectStoragePermission.CreateDB;
            btnInStorageOrder.Visible = btnCancel.Visible = SelectStoragePermission.Order;
            btnReport.Visible = SelectStoragePermission.Report;
        }
        #endregion

        #endregion

        #region private
        /// <summary>
        /// The supplier list is rebuilt on every call, so switching tabs swaps the list rather than
        /// adding to it.
        /// </summary>
        private void MdcSupplyFactory()
        {
            cboSupplyFactory.Items.Clear();
            cboSupplyFactory.ValueMember = "Code";
            cboSupplyFactory.DisplayMember = "Name";
            cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsSupplyFactory());
        }
        private void MdcChsSupplyFactory()
        {
            cboSupplyFactory.Items.Clear();
            cboSupplyFactory.ValueMember = "Code";
            cboSupplyFactory.DisplayMember = "Name";
            cboSupplyFactory.Items.AddRange(CommonFCD.GetMdsChsSupplyFactory());
        }
        /// <summary>
        /// Runs once from InitBase, on the tabs left after the system settings removed theirs.
        /// </summary>
        private void Init()
        {
            dtpInStorage.Value = System.DateTime.Now.Date;
            // focusCtrl starts on the Chinese code box.
            focusCtrl = txtChsCode;
            // The in-storage type list is filled once and shared by both tabs.
            cboInStorageType.Items.Clear();
            cboInStorageType.ValueMember = "Code";
            cboInStorageType.DisplayMember = "Name";
            cboInStorageType.Items.AddRange(CommonFCD.GetInStorageType());
            // Each remaining tab gets its grid and the root nodes of its tree; an unknown tab name
            // is skipped.
            foreach (TabPage tabpage in tbcMedicine.TabPages)
            {
                switch (tabpage.Name)
                {
                    case "tabMdcPage":
                        InitMdcGrid();
                        tvwMedicine.Nodes.Add(CommonFCD.GetMdcNodes());
                        break;
                    case "tabChsMdcPage":
                        InitMdcChsGrid();
                        tvwChsMedicine.Nodes.Add(CommonFCD.GetMdcChsNodes());
                        break;
                    default:
                        break;
                }
            }
            // The supplier list starts with the suppliers of the tab selected when the form opens.
            if (tbcMedicine.SelectedTab.Name == "tabMdcPage")
                MdcSupplyFactory();
            else
                MdcChsSupplyFactory();
        }
        #endregion 
    }
}
