/*
 * Collects the header of one inbound stock voucher and saves it through InStorageFCD. The isMdc
 * flag given to the constructor is kept in IsMdc and decides everything that follows: the ID
 * prefix, the supplier box's MdcType, which mapping method and insert call OK uses, and which flag
 * opens BaseInfoFrm. OK checks the type and supplier, copies the controls into a voucher and into
 * CurMdcInVouchersView, and sets DialogResult.OK only when the insert reports rows. The two small
 * buttons open BaseInfoFrm modally and then reload their list. Leaving the voucher-number box
 * checks that number against saved vouchers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Model;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Windows.BaseCommon;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    public partial class InStorageOrder : Form
    {
        private LoginFCD loginFCD = new LoginFCD();
        private InStorageFCD inStorageFCD = new InStorageFCD();
        /// <summary>
        /// Public and replaced on every mapping call, so after DialogResult.OK it holds the display
        /// values of the saved voucher. Its InStorageType and SupplyFactory are only filled when a
        /// type or supplier code was present.
        /// </summary>
        public MdcInVouchersView CurMdcInVouchersView;

        /// <summary>
        /// Fixed by the constructor and never changed afterwards.
        /// </summary>
        private bool IsMdc = true;

        public InStorageOrder(bool isMdc)
        {
            this.InitializeComponent();
            // Set after InitializeComponent, so these colours and the height of 20 replace the
            // designer values of 30 and LemonChiffon.
            cboInStorageType.BackColor = BRIMETECColor.Info;
            
            cboSupplyFactory.BackColor = BRIMETECColor.Info;
            cboSupplyFactory.Height = 20;
            IsMdc = isMdc;
            // Date only, so the default voucher date is today at midnight.
            dtpVoucherDate.Value = DateTime.Now.Date;
            if (isMdc)
            {
                this.MdcSupplyFactory();
                // The argument is a two-letter prefix followed by a six-digit yyMMdd date. The
                // facade returns the ID shown in lblID, and that ID is saved unchanged by the
                // mapping methods.
                lblID.Text = inStorageFCD.GetNewMdcInVouchersID("RX" + DateTime.Now.ToString("yyMMdd"));
            }
            else
            {
                this.MdcChsSupplyFactory();
                lblID.Text = inStorageFCD.GetNewMdcChsInVouchersID("RZ" + DateTime.Now.ToString("yyMMdd"));
            }
            this.MdcInStorageType();
            // The mapping methods cast each selected item to Bind and read Name. Items from
            // GetUserInfo must therefore be Bind objects.
            cboUser.Items.Clear();
            cboUser.DisplayMember = "Name";
            cboUser.ValueMember = "ID";
            cboUser.Items.AddRange(loginFCD.GetUserInfo());
        }

        #region 其他事件

        /// <summary>
        /// Runs at construction and again after the type editor closes. Items.Clear drops any
        /// current selection, so the user has to choose the type again.
        /// </summary>
        private void MdcInStorageType()
        {
            cboInStorageType.Items.Clear();
            cboInStorageType.ValueMember = "Code";
            cboInStorageType.DisplayMember = "Name";
            cboInStorageType.Items.AddRange(CommonFCD.GetInStorageType());
        }

        /// <summary>
        /// Re-assigning this value after the supplier editor closes is the only refresh the form
        /// makes to the supplier list.
        /// </summary>
        private void MdcSupplyFactory()
        {
            cboSupplyFactory.MdcType = 'X';
        }

        private void MdcChsSupplyFactory()
        {
            cboSupplyFactory.MdcType = 'Z';
        }

        #endregion 其他事件

        #region 私有方法

        /// <summary>
        /// 获取供应对象
        /// </summary>
        private MdcInVouchers ToUIMdcInVouchers()
        {
            // Each chained assignment gives the saved voucher and CurMdcInVouchersView the same
            // value. With no user selected, the worker falls back to UserLogin.UserName. With no
            // selected type or supplier Tag, the codes become empty strings.
            MdcInVouchers mdcInVouchers = new MdcInVouchers();

            CurMdcInVouchersView = new MdcInVouchersView();

            CurMdcInVouchersView.ID = mdcInVouchers.ID = lblID.Text;
            if (cboInStorageType.SelectedItem != null)
            {
                Bind mdcInStorage = cboInStorageType.SelectedItem as Bind;
                CurMdcInVouchersView.InStorageTypeCode = mdcInVouchers.InStorageTypeCode = mdcInStorage.Code;
                CurMdcInVouchersView.InStorageType = mdcInStorage.Name;
            }
            else
            {
                CurMdcInVouchersView.InStorageTypeCode = mdcInVouchers.InStorageTypeCode = "";
            }
            if (cboUser.SelectedItem != null)
            {
                Bind user = cboUser.SelectedItem as Bind;
                CurMdcInVouchersView.InWorker = mdcInVouchers.InWorker = user.Name;
            }
            else
            {
                CurMdcInVouchersView.InWorker = mdcInVouchers.InWorker = UserLogin.UserName;
            }
            CurMdcInVouchersView.IsIn = mdcInVouchers.IsIn = false;
            CurMdcInVouchersView.Memo = mdcInVouchers.Memo = txtMemo.Text.Trim();

            if (cboSupplyFactory.Tag != null)
            {
                // The supplier code comes from Tag, and the name comes from the box's text.
                CurMdcInVouchersView.SupplyFactoryCode = mdcInVouchers.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                CurMdcInVouchersView.SupplyFactory = cboSupplyFactory.Text;
            }
            else
            {
                CurMdcInVouchersView.SupplyFactoryCode = mdcInVouchers.SupplyFactoryCode = "";
            }
            CurMdcInVouchersView.VoucherDate = mdcInVouchers.VoucherDate = dtpVoucherDate.Value;
            CurMdcInVouchersView.VoucherNo = mdcInVouchers.VoucherNo = txtVoucherNo.Text.Trim();
            
            return mdcInVouchers;
        }

        /// <summary>
        /// Same mapping as ToUIMdcInVouchers, but it targets MdcChsInVouchers. Keep the two methods
        /// in step.
        /// </summary>
        private MdcChsInVouchers ToUIMdcChsInVouchers()
        {
            MdcChsInVouchers mdcInVouchers = new MdcChsInVouchers();

            CurMdcInVouchersView = new MdcInVouchersView();

            CurMdcInVouchersView.ID = mdcInVouchers.ID = lblID.Text;
            if (cboInStorageType.SelectedItem != null)
            {
                Bind mdcInStorage = cboInStorageType.SelectedItem as Bind;
                CurMdcInVouchersView.InStorageTypeCode = mdcInVouchers.InStorageTypeCode = mdcInStorage.Code;
                CurMdcInVouchersView.InStorageType = mdcInStorage.Name;
            }
            else
            {
                CurMdcInVouchersView.InStorageTypeCode = mdcInVouchers.InStorageTypeCode = "";
            }
            if (cboUser.SelectedItem != null)
            {
                Bind user = cboUser.SelectedItem as Bind;
                CurMdcInVouchersView.InWorker = mdcInVouchers.InWorker = user.Name;
            }
            else
            {
                CurMdcInVouchersView.InWorker = mdcInVouchers.InWorker = UserLogin.UserName;
            }
            CurMdcInVouchersView.IsIn = mdcInVouchers.IsIn = false;
            CurMdcInVouchersView.Memo = mdcInVouchers.Memo = txtMemo.Text.Trim();

            if (cboSupplyFactory.Tag != null)
            {
                CurMdcInVouchersView.SupplyFactoryCode = mdcInVouchers.SupplyFactoryCode = cboSupplyFactory.Tag as string;
                CurMdcInVouchersView.SupplyFactory = cboSupplyFactory.Text;
            }
            else
            {
                CurMdcInVouchersView.SupplyFactoryCode = mdcInVouchers.SupplyFactoryCode = "";
            }
            CurMdcInVouchersView.VoucherDate = mdcInVouchers.VoucherDate = dtpVoucherDate.Value;
            CurMdcInVouchersView.VoucherNo = mdcInVouchers.VoucherNo = txtVoucherNo.Text.Trim();

            return mdcInVouchers;
        }

        #endregion 私有方法

        #region 主窗体事件
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears every error mark, including one left by txtVoucherNo_Validating.
                error.Clear();

                #region 非空验证

                if (cboInStorageType.SelectedItem == null)
                {
                    error.SetError(cboInStorageType, "未选择入库类型！");
                    return;
                }

                if (cboSupplyFactory.Tag == null | cboSupplyFactory.Text=="")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }

                // Tag is known to be non-null here, so this check catches an empty supplier code.
                if (cboSupplyFactory.Tag.ToString() == "" | cboSupplyFactory.Text == "")
                {
                    error.SetError(cboSupplyFactory, "未选择供应厂商！");
                    return;
                }
                #endregion 非空验证

                if (IsMdc)
                {
                    MdcInVouchers mdcInVouchers = ToUIMdcInVouchers();
                    // Only a positive count sets DialogResult, which closes a modal form. A zero
                    // count leaves the form open with no message.
                    if (inStorageFCD.InsertMdcInVouchers(mdcInVouchers) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    MdcChsInVouchers mdcInVouchers = ToUIMdcChsInVouchers();
                    if (inStorageFCD.InsertMdcChsInVouchers(mdcInVouchers) > 0)
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception, the form stays open with its contents intact, so the user can
                // retry.
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When the form is shown with ShowDialog, closing it this way gives the caller
            // DialogResult.Cancel.
            this.Close();
        }
        #endregion 主窗体事件

        private void InStorageOrder_Paint(object sender, PaintEventArgs e)
        {
            // Draws a groove 10 px above the OK button. The 2 px white line goes first, and the 1
            // px shadow line is drawn over it and ends 2 px sooner. Reversing the order would hide
            // the shadow line.
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.White, 2))
                e.Graphics.DrawLine(pen, new Point(5, btnOk.Top - 10), new Point(this.Width - 15, btnOk.Top - 10));
            using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.SystemColors.ButtonShadow))
                e.Graphics.DrawLine(pen, new Point(5, btnOk.Top - 10), new Point(this.Width - 17, btnOk.Top - 10));
        }

        private void btnSupplyFactory_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsMdc)
                {
                    // ShowDialog does not dispose the form, so it is disposed explicitly. The
                    // true/false argument mirrors IsMdc.
                    BaseInfoFrm frmBaseInfo = new BaseInfoFrm(true, "供应厂商");
                    frmBaseInfo.ShowDialog();
                    frmBaseInfo.Dispose();
                    MdcSupplyFactory();
                }
                else
                {
                    BaseInfoFrm frmBaseInfo = new BaseInfoFrm(false, "供应厂商");
                    frmBaseInfo.ShowDialog();
                    frmBaseInfo.Dispose();
                    MdcChsSupplyFactory();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnInStorageType_Click(object sender, EventArgs e)
        {
            try
            {
                if (IsMdc)
                {
                    BaseInfoFrm frmBaseInfo = new BaseInfoFrm(true, "入库类型");
                    frmBaseInfo.ShowDialog();
                    frmBaseInfo.Dispose();
                }
                else
                {
                    BaseInfoFrm frmBaseInfo = new BaseInfoFrm(false, "入库类型");
                    frmBaseInfo.ShowDialog();
                    frmBaseInfo.Dispose();
                }
                // Runs after either branch, which clears the chosen type.
                this.MdcInStorageType();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void txtVoucherNo_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // Clear also removes other marks on the form, such as the ones btnOk_Click sets.
                error.Clear();
                if (txtVoucherNo.Text.Length > 0)
                {
                    // With &, both facade queries run on every check. The letter found after the
                    // first character of lblID decides which result can raise the error, not
                    // IsMdc. Setting e.Cancel keeps focus in the box until the number is changed.
                    // An empty box skips both checks.
                    if (inStorageFCD.IsExistMdcInVouchersNo(txtVoucherNo.Text) & lblID.Text.IndexOf('X') > 0)
                    {
                        error.SetError(txtVoucherNo, "已存在该发票单号！");
                        e.Cancel = true;
                    }
                    if (inStorageFCD.IsExistMdcChsInVouchersByNo(txtVoucherNo.Text) & lblID.Text.IndexOf('Z') > 0)
                    {
                        error.SetError(txtVoucherNo, "已存在该发票单号！");
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failed lookup also keeps focus in the box.
                e.Cancel = true;
            }
        }

        private void cboSupplyFactory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // btnOk_Click and the mapping methods read cboSupplyFactory.Tag rather than
            // SelectedItem, so every selection change is passed to SelectTagCode.
            cboSupplyFactory.SelectTagCode();
        }
    }
}
