using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Windows.EnterStorage;
using CalmeVik.CSharp.Ctrl;
using Xunit;

namespace EnterStorage.Tests
{
    /// <summary>
    /// 主窗体的各项操作，经 InStorageFrm 和它打开的对话框，如同程序运行时
    /// </summary>
    public class JobTests
    {
        static readonly string Today = DateTime.Now.ToString("yyMMdd");

        /// <summary>
        /// 基础字典：每类两项（代码 01、02）
        /// </summary>
        static void SeedDictionaries()
        {
            foreach (string kind in new[] { "X", "Z" })
                foreach (string node in new[] { "DW", "JX", "SC", "GY", "FL", "CD", "RK" })
                    for (int i = 1; i <= 2; i++)
                        Db.Execute("insert into BaseDictionary values (@p0, @p1, @p2, @p3)", kind, node, "0" + i, kind + node + i);
        }

        /// <summary>
        /// 以管理员登录，如程序一样建立并显示主窗体
        /// </summary>
        static InStorageFrm Open()
        {
            UserLogin.UserID = -1;
            Ui.Login("admin", "admin");
            var start = typeof(InStorageFrm).Assembly.GetType("CalmeVik.BRIMETEC.Windows.EnterStorage.Program").GetMethod("Start", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            var frm = (InStorageFrm)start.Invoke(null, null);
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        static void Voucher(string id, string voucherNo, bool isIn)
        {
            Db.Execute("insert into " + (id[1] == 'X' ? "MdcInVouchers" : "MdcChsInVouchers") + " (ID, VoucherNo, InWorker, VoucherDate, InStorageTypeCode, SupplyFactoryCode, IsIn) values (@p0, @p1, 'admin', now(), '01', '01', @p2)", id, voucherNo, isIn);
        }

        static void Line(string voucher, string barCode, string name, int count, float price, string type = "01")
        {
            Db.Execute("insert into InStorage (InStorageID, BarCode, Name, ChsCode, Count, Price, TypeCode, UnitCode, SupplyFactoryCode, InDate) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '01', '01', current_date)",
                voucher, barCode, name, CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name), count, price, type);
        }

        static void ChsLine(string voucher, string id, string name, int count, float price, string type = "01")
        {
            Db.Execute("insert into InChsStorage (InStorageID, ChsMdcID, Name, ChsCode, Count, Price, TypeCode, UnitCode, SupplyFactoryCode, InDate) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '01', '01', current_date)",
                voucher, id, name, CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name), count, price, type);
        }

        static int Count(string sql, params object[] args)
        {
            return Convert.ToInt32(Db.Scalar(sql, args));
        }

        static DataGridExtend Grid(InStorageFrm frm, bool mdc = true)
        {
            return Get<DataGridExtend>(frm, mdc ? "dgveInStorage" : "dgveInChsStorage");
        }

        static string[] Column(DataGridView grid, string name)
        {
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>
        /// 回答下一个 T 类型的对话框
        /// </summary>
        static void OnDialog<T>(Action<T> answer) where T : Form
        {
            Ui.Answer(form =>
            {
                if (!(form is T)) return false;
                answer((T)form);
                return true;
            });
        }

        static T Get<T>(object form, string name) { return Private.Get<T>(form, name); }

        static void Click(object form, string handler)
        {
            Private.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// 新单：在 InStorageOrder 中选第 type 个入库类型、第 supplier 个供应厂商，填发票单号
        /// </summary>
        static void NewVoucher(InStorageFrm frm, string voucherNo, int supplier = 0)
        {
            Ui.Answer(form =>
            {
                if (!(form is InStorageOrder)) return false;
                Get<ComboBox>(form, "cboInStorageType").SelectedIndex = 0;
                Get<ComboxChsCode>(form, "cboSupplyFactory").SelectedIndex = supplier;
                Get<TextBox>(form, "txtVoucherNo").Text = voucherNo;
                Get<TextBox>(form, "txtMemo").Text = "备注" + voucherNo;
                Click(form, "btnOk_Click");
                return true;
            });
            Click(frm, "btnInStorageOder_Click");
        }

        static void SelectTab(InStorageFrm frm, bool mdc)
        {
            var tabs = Get<TabControl>(frm, "tbcMedicine");
            tabs.SelectedTab = Get<TabPage>(frm, mdc ? "tabMdcPage" : "tabChsMdcPage");
            Application.DoEvents();
        }

        [Fact]
        public void Job01_NewVoucher()
        {
            Db.Reset();
            SeedDictionaries();
            Ui.Run(() =>
            {
                var frm = Open();
                NewVoucher(frm, "FP001");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("FP001", Get<Label>(frm, "txtNo").Text);
                Assert.Equal("XGY1", Get<Combox>(frm, "cboSupplyFactory").Text);
                Assert.True(Get<Button>(frm, "btnInStorage").Enabled);

                SelectTab(frm, false);
                NewVoucher(frm, "FP002", 1);
                Assert.Equal("RZ" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("ZGY2", Get<Combox>(frm, "cboSupplyFactory").Text);
                frm.Dispose();
            });
        }

        [Fact]
        public void Job02_Paging()
        {
            Db.Reset();
            SeedDictionaries();
            for (int i = 1; i <= 3; i++) Voucher("RX" + Today + "00" + i, "FP" + i, true);
            Voucher("RZ" + Today + "001", "FPZ", true);
            Ui.Run(() =>
            {
                var frm = Open();
                Func<string, bool> enabled = name => Get<Button>(frm, name).Enabled;
                Assert.Equal("RX" + Today + "003", Get<Label>(frm, "txtId").Text);
                Assert.Equal("共3张", Get<Label>(frm, "lblPages").Text);
                Assert.True(enabled("btnFirst") && enabled("btnPrevious") && !enabled("btnNext") && !enabled("btnLast"));
                Click(frm, "btnPrevious_Click");
                Assert.Equal("RX" + Today + "002", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnFirst_Click");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.True(!enabled("btnFirst") && !enabled("btnPrevious") && enabled("btnNext") && enabled("btnLast"));
                Click(frm, "btnPrevious_Click");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnNext_Click");
                Assert.Equal("RX" + Today + "002", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnLast_Click");
                Assert.Equal("RX" + Today + "003", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnNext_Click");
                Assert.False(enabled("btnNext") || enabled("btnLast"));

                SelectTab(frm, false);
                Assert.Equal("RZ" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("共1张", Get<Label>(frm, "lblPages").Text);
            });
        }

        static void FindVoucher(InStorageFrm frm, string value, bool byID)
        {
            OnDialog<CalmeVik.BRIMETEC.Windows.BaseCommon.InputBox>(box =>
            {
                box.Controls.OfType<TextBox>().First().Text = value;
                box.Controls.OfType<RadioButton>().First(r => r.Text == (byID ? "入库单号" : "发票单号")).Checked = true;
                box.DialogResult = DialogResult.OK;
            });
            Click(frm, "btnInStorageFind_Click");
        }

        [Fact]
        public void Job03_FindVoucher()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", true);
            Voucher("RX" + Today + "002", "FP2", true);
            Voucher("RZ" + Today + "001", "FPZ", true);
            Ui.Run(() =>
            {
                var frm = Open();
                FindVoucher(frm, "RZ" + Today + "001", true);
                Assert.Equal("tabChsMdcPage", Get<TabControl>(frm, "tbcMedicine").SelectedTab.Name);
                Assert.Equal("FPZ", Get<Label>(frm, "txtNo").Text);
                SelectTab(frm, true);
                FindVoucher(frm, "FP1", false);
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                string message = null;
                Ui.AnswerMessage(DialogResult.OK, text => message = text);
                FindVoucher(frm, "FP9", false);
                Assert.Contains("未找到[FP9]发票单号", message);
            });
        }

        /// <summary>
        /// 在 InStorageEdit 中填写一行并按 button（"btnSave_Click" 保存，"btnOK_Click" 确定入库）
        /// </summary>
        static void EditLine(string barCode, string name, string count, string price, string button)
        {
            OnDialog<InStorageEdit>(edit =>
            {
                if (barCode != null) Get<TextBoxComm>(edit, "txtBarCode").Text = barCode;
                if (name != null) Get<TextBoxComm>(edit, "mcbName").Text = name;
                Private.Call(edit, "mcbName_Validating", null, new System.ComponentModel.CancelEventArgs());
                Get<EditNumBox>(edit, "nebCount").Text = count;
                Get<EditNumBox>(edit, "nebPrice").Text = price;
                Get<Combox>(edit, "cboUnit").SelectedIndex = 0;
                var supplier = Get<ComboxChsCode>(edit, "cboSupplyFactory");
                supplier.SelectedIndex = 0;
                Click(edit, button);
            });
        }

        static void EditChsLine(string id, string name, string count, string price, string button)
        {
            OnDialog<InChsStorageEdit>(edit =>
            {
                if (id != null) Get<TextBoxComm>(edit, "txtChsMdcID").Text = id;
                if (name != null) Get<TextBoxComm>(edit, "mcbName").Text = name;
                Private.Call(edit, "mcbName_Validating", null, new System.ComponentModel.CancelEventArgs());
                Get<EditNumBox>(edit, "nebCount").Text = count;
                Get<EditNumBox>(edit, "nebPrice").Text = price;
                Get<Combox>(edit, "cboUnit").SelectedIndex = 0;
                Get<ComboxChsCode>(edit, "cboSupplyFactory").SelectedIndex = 0;
                Click(edit, button);
            });
        }

        [Fact]
        public void Job04_AddLine()
        {
            Db.Reset();
            SeedDictionaries();
            Ui.Run(() =>
            {
                var frm = Open();
                NewVoucher(frm, "FP1");
                EditLine("6901", "阿莫西林", "10", "2.5", "btnSave_Click");
                Click(frm, "mnuItemAdd_Click");
                EditLine("6902", "维生素", "4", "1.25", "btnSave_Click");
                Click(frm, "mnuItemAdd_Click");
                Assert.Equal(new[] { "6901", "6902" }, Column(Grid(frm), "BarCode").OrderBy(b => b));
                Assert.Equal("AMXL", Db.Scalar("select ChsCode from InStorage where BarCode='6901'"));
                Assert.Equal("总金额：30.00", Get<Label>(frm, "lblSum").Text);

                SelectTab(frm, false);
                NewVoucher(frm, "FPZ");
                EditChsLine("00000001", "黄连", "3", "1.5", "btnSave_Click");
                Click(frm, "mnuItemAdd_Click");
                Assert.Equal(new[] { "黄连" }, Column(Grid(frm, false), "Name"));
                Assert.Equal("总金额：4.50", Get<Label>(frm, "lblSum").Text);
            });
        }
    }
}
