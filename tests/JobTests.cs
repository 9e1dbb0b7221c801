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
    }
}
