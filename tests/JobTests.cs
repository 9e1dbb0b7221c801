/*
 * Drives the stock-receiving main form end to end against a database that each test resets and
 * seeds, covering western-medicine and Chinese-medicine vouchers side by side. Each test seeds
 * rows through Db, then inside Ui.Run opens the form, registers answers for the dialogs and
 * message boxes it expects, and invokes event handlers by method name. A dialog's answer is always
 * registered before the handler call that opens it. When a dialog opens another dialog, the inner
 * answer is registered inside the outer one. Assertions read controls, visible grid cells and
 * table rows to check what each operation did.
 */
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
        /// <summary>
        /// Six digits (two-digit year, month, day), computed once when the class loads. Voucher IDs
        /// in these tests are a prefix ("RX" western, "RZ" Chinese), this stamp and a three-digit
        /// serial.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyMMdd");

        /// <summary>
        /// 基础字典：每类两项（代码 01、02）
        /// </summary>
        static void SeedDictionaries()
        {
            // Writes 2 kinds × 7 node codes × 2 entries = 28 rows, each named kind + node + index.
            // For example, kind "X", node "GY", entry 1 gets code "01" and name "XGY1", and
            // asserts below compare against names built this way.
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
            // UserID is set to -1 before logging in; Permissions repeats these same steps by hand
            // for a non-admin user.
            UserLogin.UserID = -1;
            Ui.Login("admin", "admin");
            var frm = App.Start();
            frm.Show();
            // Showing the form and pumping pending messages with DoEvents lets queued UI work run
            // before the tests read any control.
            Application.DoEvents();
            // Selecting the root tree node makes the grid list every line of the current voucher
            // instead of one category's lines.
            ShowAll(frm, true);
            return frm;
        }

        /// <summary>
        /// 两张未入库的单：西药 阿莫西林 10×2.5、维生素 4×1.25，中药 黄连 3×1.5
        /// </summary>
        static void OpenVouchers()
        {
            // Wipes the database first, so every caller starts from the same two unbooked
            // vouchers. Lines a test adds after this call (as DeleteLine and BookVoucher do) join
            // these vouchers.
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", false);
            Line("RX" + Today + "001", "6901", "阿莫西林", 10, 2.5f);
            Line("RX" + Today + "001", "6902", "维生素", 4, 1.25f);
            Voucher("RZ" + Today + "001", "FPZ", false);
            ChsLine("RZ" + Today + "001", "00000001", "黄连", 3, 1.5f);
        }

        static void Voucher(string id, string voucherNo, bool isIn)
        {
            // The table is chosen by the second character of the ID: "RX…" goes to MdcInVouchers
            // and anything else, such as "RZ…", to MdcChsInVouchers. Every voucher gets supplier
            // '01', which is what LoadPlan relies on to filter plan rows.
            Db.Execute("insert into " + (id[1] == 'X' ? "MdcInVouchers" : "MdcChsInVouchers") + " (ID, VoucherNo, InWorker, VoucherDate, InStorageTypeCode, SupplyFactoryCode, IsIn) values (@p0, @p1, 'admin', now(), '01', '01', @p2)", id, voucherNo, isIn);
        }

        static void Line(string voucher, string barCode, string name, int count, float price, string type = "01")
        {
            // ChsCode is derived from the name with Tool.ToChsCode so that search by code works,
            // e.g. "AMXL" for 阿莫西林 as AddLine asserts. Unit and supplier are fixed to '01', a code
            // the seeded dictionaries hold.
            Db.Execute("insert into InStorage (InStorageID, BarCode, Name, ChsCode, Count, Price, TypeCode, UnitCode, SupplyFactoryCode, InDate) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '01', '01', current_date)",
                voucher, barCode, name, CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name), count, price, type);
        }

        static void ChsLine(string voucher, string id, string name, int count, float price, string type = "01")
        {
            // Same shape as Line, but the key is ChsMdcID in InChsStorage instead of a bar code.
            Db.Execute("insert into InChsStorage (InStorageID, ChsMdcID, Name, ChsCode, Count, Price, TypeCode, UnitCode, SupplyFactoryCode, InDate) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, '01', '01', current_date)",
                voucher, id, name, CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name), count, price, type);
        }

        static int Count(string sql, params object[] args)
        {
            // Used both for count(*) queries and for reading a single Count or sum(Count) value,
            // so the scalar must be convertible to int.
            return Convert.ToInt32(Db.Scalar(sql, args));
        }

        static DataGridExtend Grid(InStorageFrm frm, bool mdc = true)
        {
            // mdc true picks the western grid, false the Chinese one.
            return Get<DataGridExtend>(frm, mdc ? "dgveInStorage" : "dgveInChsStorage");
        }

        static string[] Column(DataGridView grid, string name)
        {
            // Hidden rows are skipped, so the result reflects the grid's current filter. Null cell
            // values come back as empty strings through Convert.ToString.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => Convert.ToString(r.Cells[name].Value)).ToArray();
        }

        /// <summary>
        /// 回答下一个 T 类型的对话框
        /// </summary>
        static void OnDialog<T>(Action<T> answer) where T : Form
        {
            // Matches any open form of type T and casts it for the answer. Callers must register
            // this before the handler call that opens the dialog.
            Ui.Answer(form => form is T, form => answer((T)form));
        }

        /// <summary>
        /// Every control lookup in these tests goes through this helper, using the designer field
        /// names as strings.
        /// </summary>
        static T Get<T>(object form, string name) { return Private.Get<T>(form, name); }

        static void Click(object form, string handler)
        {
            // Calls the handler method named handler with a null sender and EventArgs.Empty,
            // instead of clicking the control.
            Private.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// 新单：在 InStorageOrder 中选第 type 个入库类型、第 supplier 个供应厂商，填发票单号
        /// </summary>
        static void NewVoucher(InStorageFrm frm, string voucherNo, int supplier = 0)
        {
            // Picks the first storage type and the supplier at index supplier, then fills the
            // invoice number and a memo built from it, before confirming. The dialog only opens
            // from btnInStorageOrder_Click below.
            OnDialog<InStorageOrder>(form =>
            {
                Get<ComboBox>(form, "cboInStorageType").SelectedIndex = 0;
                Get<ComboxChsCode>(form, "cboSupplyFactory").SelectedIndex = supplier;
                Get<TextBox>(form, "txtVoucherNo").Text = voucherNo;
                Get<TextBox>(form, "txtMemo").Text = "备注" + voucherNo;
                Click(form, "btnOk_Click");
            });
            Click(frm, "btnInStorageOrder_Click");
        }

        static void SelectTab(InStorageFrm frm, bool mdc)
        {
            var tabs = Get<TabControl>(frm, "tbcMedicine");
            tabs.SelectedTab = Get<TabPage>(frm, mdc ? "tabMdcPage" : "tabChsMdcPage");
            // DoEvents lets the tab-change handling run before ShowAll picks the root node of the
            // newly shown tab's tree.
            Application.DoEvents();
            ShowAll(frm, mdc);
        }

        /// <summary>
        /// 选分类树的根节点（全部），列出入库单的全部药品
        /// </summary>
        static void ShowAll(InStorageFrm frm, bool mdc)
        {
            var tree = Get<TreeView>(frm, mdc ? "tvwMedicine" : "tvwChsMedicine");
            // Assumes the tree has at least one root node; Nodes[0] throws on an empty tree.
            tree.SelectedNode = tree.Nodes[0];
        }

        [Fact]
        public void NewVoucherTakesTheNextNumberOfItsKind()
        {
            // Empty voucher tables, so the first western voucher gets serial 001.
            Db.Reset();
            SeedDictionaries();
            Ui.Run(() =>
            {
                var frm = Open();
                NewVoucher(frm, "FP001");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("FP001", Get<Label>(frm, "txtNo").Text);
                // Supplier index 0 in a western order shows "XGY1" (kind X, node GY, entry 1).
                Assert.Equal("XGY1", Get<Combox>(frm, "cboSupplyFactory").Text);
                Assert.True(Get<Button>(frm, "btnInStorage").Enabled);

                // Chinese numbering is independent of western numbering: it also starts at 001.
                // Index 1 shows "ZGY2", so the supplier list follows the selected tab's kind.
                SelectTab(frm, false);
                NewVoucher(frm, "FP002", 1);
                Assert.Equal("RZ" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("ZGY2", Get<Combox>(frm, "cboSupplyFactory").Text);
                frm.Dispose();
            });
        }

        [Fact]
        public void Paging()
        {
            Db.Reset();
            SeedDictionaries();
            // Three booked western vouchers with serials 001 to 003, plus one booked Chinese
            // voucher.
            for (int i = 1; i <= 3; i++) Voucher("RX" + Today + "00" + i, "FP" + i, true);
            Voucher("RZ" + Today + "001", "FPZ", true);
            Ui.Run(() =>
            {
                var frm = Open();
                Func<string, bool> enabled = name => Get<Button>(frm, name).Enabled;
                // The form opens on the newest voucher, 003, with a count of three. On the last
                // page only First and Previous are enabled.
                Assert.Equal("RX" + Today + "003", Get<Label>(frm, "txtId").Text);
                Assert.Equal("共3张", Get<Label>(frm, "lblPages").Text);
                Assert.True(enabled("btnFirst") && enabled("btnPrevious") && !enabled("btnNext") && !enabled("btnLast"));
                Click(frm, "btnPrevious_Click");
                Assert.Equal("RX" + Today + "002", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnFirst_Click");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.True(!enabled("btnFirst") && !enabled("btnPrevious") && enabled("btnNext") && enabled("btnLast"));
                // Previous on the first page keeps voucher 001.
                Click(frm, "btnPrevious_Click");
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnNext_Click");
                Assert.Equal("RX" + Today + "002", Get<Label>(frm, "txtId").Text);
                Click(frm, "btnLast_Click");
                Assert.Equal("RX" + Today + "003", Get<Label>(frm, "txtId").Text);
                // Next on the last page leaves Next and Last disabled.
                Click(frm, "btnNext_Click");
                Assert.False(enabled("btnNext") || enabled("btnLast"));

                // The Chinese tab pages its own vouchers: one in total.
                SelectTab(frm, false);
                Assert.Equal("RZ" + Today + "001", Get<Label>(frm, "txtId").Text);
                Assert.Equal("共1张", Get<Label>(frm, "lblPages").Text);
            });
        }

        static void FindVoucher(InStorageFrm frm, string value, bool byID)
        {
            OnDialog<CalmeVik.BRIMETEC.Windows.BaseCommon.InputBox>(box =>
            {
                // Fills the box's first TextBox and checks the radio button whose label matches
                // the search mode.
                box.Controls.OfType<TextBox>().First().Text = value;
                box.Controls.OfType<RadioButton>().First(r => r.Text == (byID ? "入库单号" : "发票单号")).Checked = true;
                // Setting DialogResult on a modal form closes it.
                box.DialogResult = DialogResult.OK;
            });
            Click(frm, "btnInStorageFind_Click");
        }

        [Fact]
        public void FindVoucherByIDOrInvoiceNumber()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", true);
            Voucher("RX" + Today + "002", "FP2", true);
            Voucher("RZ" + Today + "001", "FPZ", true);
            Ui.Run(() =>
            {
                var frm = Open();
                // Searching a Chinese voucher ID from the western tab must switch the form to the
                // Chinese tab.
                FindVoucher(frm, "RZ" + Today + "001", true);
                Assert.Equal("tabChsMdcPage", Get<TabControl>(frm, "tbcMedicine").SelectedTab.Name);
                Assert.Equal("FPZ", Get<Label>(frm, "txtNo").Text);
                SelectTab(frm, true);
                FindVoucher(frm, "FP1", false);
                Assert.Equal("RX" + Today + "001", Get<Label>(frm, "txtId").Text);
                // For an invoice number that matches nothing, the message box is answered OK and
                // its text captured so the not-found wording can be checked.
                string message = null;
                Ui.AnswerMessage(DialogResult.OK, text => message = text);
                FindVoucher(frm, "FP9", false);
                Assert.Contains("未找到[FP9]发票单号", message);
            });
        }

        /// <summary>
        /// 在 InStorageEdit（条形码）或 InChsStorageEdit（中药 ID）中填写一行，选第一个单位和供应厂商，
        /// 并按保存；key、name 为 null 时不改
        /// </summary>
        static void EditLine<T>(string key, string name, string count, string price) where T : Form
        {
            OnDialog<T>(edit =>
            {
                // The key box differs by dialog type: bar code for InStorageEdit, medicine ID for
                // InChsStorageEdit.
                if (key != null) Get<TextBoxComm>(edit, edit is InStorageEdit ? "txtBarCode" : "txtChsMdcID").Text = key;
                if (name != null) Get<TextBoxComm>(edit, "mcbName").Text = name;
                // Setting Text in code does not move focus, so WinForms would not raise
                // Validating. It is called directly, and so it also runs when key and name were
                // left unchanged.
                Private.Call(edit, "mcbName_Validating", null, new System.ComponentModel.CancelEventArgs());
                Get<EditNumBox>(edit, "nebCount").Text = count;
                Get<EditNumBox>(edit, "nebPrice").Text = price;
                // Index 0 picks the first unit and the first supplier.
                Get<Combox>(edit, "cboUnit").SelectedIndex = 0;
                Get<ComboxChsCode>(edit, "cboSupplyFactory").SelectedIndex = 0;
                Click(edit, "btnSave_Click");
            });
        }

        [Fact]
        public void AddLine()
        {
            Db.Reset();
            SeedDictionaries();
            Ui.Run(() =>
            {
                var frm = Open();
                NewVoucher(frm, "FP1");
                // The answer is registered here and consumed by the InStorageEdit that
                // mnuItemAdd_Click opens on the next line.
                EditLine<InStorageEdit>("6901", "阿莫西林", "10", "2.5");
                Click(frm, "mnuItemAdd_Click");
                EditLine<InStorageEdit>("6902", "维生素", "4", "1.25");
                Click(frm, "mnuItemAdd_Click");
                // Grid order is not fixed, so the bar codes are sorted before comparing.
                Assert.Equal(new[] { "6901", "6902" }, Column(Grid(frm), "BarCode").OrderBy(b => b));
                Assert.Equal("AMXL", Db.Scalar("select ChsCode from InStorage where BarCode='6901'"));
                // 10 × 2.5 + 4 × 1.25 = 25 + 5 = 30, shown with two decimals.
                Assert.Equal("总金额：30.00", Get<Label>(frm, "lblSum").Text);

                SelectTab(frm, false);
                NewVoucher(frm, "FPZ");
                EditLine<InChsStorageEdit>("00000001", "黄连", "3", "1.5");
                Click(frm, "mnuItemAdd_Click");
                Assert.Equal(new[] { "黄连" }, Column(Grid(frm, false), "Name"));
                // 3 × 1.5 = 4.5; the sum label follows the voucher of the selected tab only.
                Assert.Equal("总金额：4.50", Get<Label>(frm, "lblSum").Text);
            });
        }

        static void Select(DataGridView grid, string column, string value)
        {
            // First throws if no row holds the value. Setting CurrentCell and Selected makes
            // SelectedRows[0] this row, which CellOf depends on.
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value);
            grid.CurrentCell = row.Cells[column];
            row.Selected = true;
        }

        static DataGridViewCellEventArgs CellOf(DataGridView grid, string column)
        {
            // Row index comes from SelectedRows[0], so Select must run first; the column index is
            // looked up by name.
            return new DataGridViewCellEventArgs(grid.Columns[column].Index, grid.SelectedRows[0].Index);
        }

        [Fact]
        public void EditLineRewritesCountAndPrice()
        {
            OpenVouchers();
            Ui.Run(() =>
            {
                var frm = Open();
                var grid = Grid(frm);
                Select(grid, "BarCode", "6901");
                EditLine<InStorageEdit>(null, null, "12", "2.5");
                // A western line opens for editing by double-clicking its Name cell, while a
                // Chinese line opens by clicking its Edit column (see below).
                Private.Call(frm, "dgveInStorage_CellDoubleClick", grid, CellOf(grid, "Name"));
                Assert.Equal(12, Count("select Count from InStorage where BarCode='6901'"));
                // Both the table and the grid row must show the new count.
                Assert.Equal("12", Convert.ToString(grid.SelectedRows[0].Cells["Count"].Value));

                SelectTab(frm, false);
                var chsGrid = Grid(frm, false);
                Select(chsGrid, "ChsMdcID", "00000001");
                EditLine<InChsStorageEdit>(null, null, "6", "1.5");
                Private.Call(frm, "dgveInChsStorage_CellClick", chsGrid, CellOf(chsGrid, "Edit"));
                Assert.Equal(6, Count("select Count from InChsStorage where ChsMdcID='00000001'"));
                // Editing an unbooked line must not create any batch row.
                Assert.Equal(0, Count("select count(*) from MdcChsBatch"));
            });
        }

        [Fact]
        public void DeleteLine()
        {
            OpenVouchers();
            // A second Chinese line, so one remains after the first is deleted.
            ChsLine("RZ" + Today + "001", "00000002", "黄芪", 2, 3f);
            Ui.Run(() =>
            {
                var frm = Open();
                var grid = Grid(frm);
                Select(grid, "BarCode", "6901");
                // Answering No must keep both lines in the grid and in the table.
                Ui.AnswerMessage(DialogResult.No);
                PressDelete(grid);
                Assert.Equal(new[] { "6901", "6902" }, Column(grid, "BarCode").OrderBy(b => b));
                Assert.Equal(2, Count("select count(*) from InStorage"));
                Ui.AnswerMessage(DialogResult.Yes);
                PressDelete(grid);
                Assert.Equal(new[] { "6902" }, Column(grid, "BarCode"));
                // string_agg over the remaining bar codes yields just "6902" once 6901 is gone.
                Assert.Equal("6902", Db.Scalar("select string_agg(BarCode, ',') from InStorage"));

                SelectTab(frm, false);
                var chsGrid = Grid(frm, false);
                Select(chsGrid, "ChsMdcID", "00000001");
                Ui.AnswerMessage(DialogResult.Yes);
                PressDelete(chsGrid);
                Assert.Equal(new[] { "00000002" }, Column(chsGrid, "ChsMdcID"));
                Assert.Equal("00000002", Db.Scalar("select string_agg(ChsMdcID, ',') from InChsStorage"));
                Ui.AnswerMessage(DialogResult.Yes);
                // The menu delete, confirmed with Yes, removes the remaining Chinese line, leaving
                // the table empty.
                Click(frm, "mnuItemDelete_Click");
                Assert.Equal(0, Count("select count(*) from InChsStorage"));
            });
        }

        /// <summary>
        /// 按下 Del 键，如同键盘传给表格
        /// </summary>
        static void PressDelete(DataGridView grid)
        {
            // Calls the grid's OnKeyDown, so the grid's own key handling runs as if the key came
            // from the keyboard.
            Private.Call(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
        }

        static void Enter(InStorageFrm frm, string box, string text)
        {
            Get<TextBox>(frm, box).Text = text;
            // The handler is found by the name pattern box + "_KeyDown", so the text box and its
            // handler must share that prefix.
            Private.Call(frm, box + "_KeyDown", null, new KeyEventArgs(Keys.Enter));
        }

        /// <summary>
        /// 查找后打开的编辑窗体：记下表格中的一列后取消
        /// </summary>
        static string[] FoundThenCancel<T>(InStorageFrm frm, bool mdc, string column, Action search) where T : Form
        {
            // Stays null if no dialog of type T opens during search.
            string[] found = null;
            OnDialog<T>(edit =>
            {
                // The grid is read while the edit dialog is still open, capturing the filter that
                // the search applied; the edit is then cancelled.
                found = Column(Grid(frm, mdc), column);
                Click(edit, "btnCancel_Click");
            });
            search();
            return found;
        }

        [Fact]
        public void BrowseAndSearch()
        {
            Db.Reset();
            SeedDictionaries();
            string id = "RX" + Today + "001", chsID = "RZ" + Today + "001";
            Voucher(id, "FP1", false);
            // Type codes 01, 02, 02, so filtering by category "02" should leave two lines.
            Line(id, "6901", "阿莫西林", 10, 2.5f, "01");
            Line(id, "6902", "维生素", 4, 1.25f, "02");
            Line(id, "6903", "阿司匹林", 4, 1.25f, "02");
            // 6910 exists only in MdcRoom, and 6920 and 6921 only in MdcDictionary; the radio
            // buttons below switch searches to those sources.
            Db.Execute("insert into MdcRoom (BarCode, Name, ChsCode) values ('6910', '青霉素', 'QMS')");
            Db.Execute("insert into MdcDictionary (BarCode, Name, ChsCode, TypeCode) values ('6920', '红霉素', 'HMS', '01'), ('6921', '红花油', 'HHY', '01')");
            Voucher(chsID, "FPZ", false);
            ChsLine(chsID, "00000001", "黄连", 3, 1.5f);
            ChsLine(chsID, "00000002", "黄芩", 3, 1.5f);
            Ui.Run(() =>
            {
                var frm = Open();
                var tree = Get<TreeView>(frm, "tvwMedicine");
                // Picks the child of the root whose Tag is "02".
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => (string)n.Tag == "02");
                Assert.Equal(new[] { "6902", "6903" }, Column(Grid(frm), "BarCode").OrderBy(b => b));
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal(3, Column(Grid(frm), "BarCode").Length);

                // An exact bar code opens the edit dialog with the grid narrowed to that one line.
                Assert.Equal(new[] { "6902" }, FoundThenCancel<InStorageEdit>(frm, true, "BarCode", () => Enter(frm, "txtBarCode", "6902")));
                Assert.Equal(new[] { "6901" }, FoundThenCancel<InStorageEdit>(frm, true, "BarCode", () => Enter(frm, "txtChsCode", "AMXL")));
                // The prefix "A" is expected to open no dialog here and to leave two of the three
                // lines visible.
                Enter(frm, "txtChsCode", "A");
                Assert.Equal(2, Column(Grid(frm), "BarCode").Length);

                Get<RadioButton>(frm, "rdoAppendInStorage").Checked = true;
                // In this mode the bar code 6910 is found in MdcRoom even though no voucher line
                // has it.
                Assert.Equal(new[] { "青霉素" }, FoundThenCancel<InStorageEdit>(frm, true, "Name", () => Enter(frm, "txtBarCode", "6910")));
                Get<RadioButton>(frm, "rdoDictionary").Checked = true;
                Enter(frm, "txtChsCode", "H");
                // Compared without sorting: the two dictionary names starting with code "H" must
                // appear in this order.
                Assert.Equal(new[] { "红花油", "红霉素" }, Column(Grid(frm), "Name"));

                SelectTab(frm, false);
                // On the Chinese tab the bar-code box matches ChsMdcID.
                Assert.Equal(new[] { "黄芩" }, FoundThenCancel<InChsStorageEdit>(frm, false, "Name", () => Enter(frm, "txtBarCode", "00000002")));
            });
        }

        [Fact]
        public void Check()
        {
            Db.Reset();
            SeedDictionaries();
            string id = "RX" + Today + "001", chsID = "RZ" + Today + "001";
            Voucher(id, "FP1", false);
            Line(id, "6901", "阿莫西林", 10, 2.5f);
            // Each of the next three lines lacks one field: an empty bar code, a zero count, a
            // zero price.
            Line(id, "", "无条码", 4, 1.25f);
            Line(id, "6903", "无数量", 0, 1.25f);
            Line(id, "6904", "无进价", 2, 0f);
            Voucher(chsID, "FPZ", false);
            ChsLine(chsID, "00000001", "黄连", 3, 1.5f);
            ChsLine(chsID, "", "黄芩", 3, 1.5f);
            Ui.Run(() =>
            {
                var frm = Open();
                var grid = Grid(frm);
                // The first row is painted red before the check; afterwards each valid line must
                // be white and each incomplete line red.
                grid.Rows[0].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                Click(frm, "btnCheck_Click");
                // Finds the row by its Name cell and returns its background color; First throws if
                // the name is absent.
                Func<DataGridView, string, System.Drawing.Color> color = (g, name) => g.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == name).DefaultCellStyle.BackColor;
                Assert.Equal(System.Drawing.Color.White, color(grid, "阿莫西林"));
                Assert.Equal(System.Drawing.Color.Red, color(grid, "无条码"));
                Assert.Equal(System.Drawing.Color.Red, color(grid, "无数量"));
                Assert.Equal(System.Drawing.Color.Red, color(grid, "无进价"));

                SelectTab(frm, false);
                Click(frm, "btnCheck_Click");
                Assert.Equal(System.Drawing.Color.White, color(Grid(frm, false), "黄连"));
                Assert.Equal(System.Drawing.Color.Red, color(Grid(frm, false), "黄芩"));
            });
        }

        static void Book(InStorageFrm frm)
        {
            // One OK answer is queued before the booking click.
            Ui.AnswerMessage(DialogResult.OK);
            Click(frm, "btnInStorage_Click");
        }

        [Fact]
        public void BookVoucher()
        {
            string id = "RX" + Today + "001";
            OpenVouchers();
            // A third western line with a zero price.
            Line(id, "6903", "无进价", 2, 0f);
            Ui.Run(() =>
            {
                var frm = Open();
                Book(frm);
                // The first booking takes only the two priced lines: 2 room rows, a batch of 10
                // for 6901 and 2 history rows. 6903 stays on the voucher, and the voucher stays
                // unbooked.
                Assert.Equal(2, Count("select count(*) from MdcRoom"));
                Assert.Equal(10, Count("select Count from MdcBatch where BarCode='6901'"));
                Assert.Equal(2, Count("select count(*) from InStorageHistory where InStorageID=@p0", id));
                Assert.Equal(new[] { "6903" }, Column(Grid(frm), "BarCode"));
                Assert.False((bool)Db.Scalar("select IsIn from MdcInVouchers"));

                // With every remaining line priced, a refresh and a second booking complete the
                // voucher. The label then reads booked, the button is disabled, and the grid still
                // lists 3 lines.
                Db.Execute("update InStorage set Price=3");
                Click(frm, "mnuItemRefresh_Click");
                Book(frm);
                Assert.True((bool)Db.Scalar("select IsIn from MdcInVouchers"));
                Assert.Equal("已入库", Get<Label>(frm, "lblIsIn").Text);
                Assert.False(Get<Button>(frm, "btnInStorage").Enabled);
                Assert.Equal(3, Column(Grid(frm), "BarCode").Length);

                // 同一天再次入库同一药品：确认后入库日期顺延一天
                Voucher("RX" + Today + "002", "FP2", false);
                // A second voucher on the same day with the same drug; btnLast_Click moves the
                // form to it.
                Line("RX" + Today + "002", "6901", "阿莫西林", 5, 2.5f);
                Click(frm, "btnLast_Click");
                string asked = null;
                // Two answers are queued, and only the second message's text is captured; it must
                // mention the drug being already booked.
                Ui.AnswerMessage(DialogResult.OK);
                Ui.AnswerMessage(DialogResult.OK, text => asked = text);
                Click(frm, "btnInStorage_Click");
                Assert.Contains("已经入库", asked);
                // The repeated booking's date is pushed one day past today.
                Assert.Equal(DateTime.Now.Date.AddDays(1), (DateTime)Db.Scalar("select max(InStorageDate)::date from InStorageHistory where BarCode='6901'"));
                // The batches for 6901 now sum to 10 + 5 = 15.
                Assert.Equal(15, Count("select sum(Count) from MdcBatch where BarCode='6901'"));

                SelectTab(frm, false);
                Book(frm);
                // The Chinese line's batch gets count 3.
                Assert.Equal(3, Count("select Count from MdcChsBatch where ID='00000001'"));
                Assert.True((bool)Db.Scalar("select IsIn from MdcChsInVouchers"));
            });
        }

        static void Plan(string table, string key, string name, string supplier, int count, float price)
        {
            // The table name picks the key column: InterPlan uses BarCode, any other table
            // ChsMdcID.
            Db.Execute("insert into " + table + " (" + (table == "InterPlan" ? "BarCode" : "ChsMdcID") + ", Name, ChsCode, Count, Price, SupplyFactoryCode, TypeCode, UnitCode, InDate, Worker) values (@p0, @p1, @p2, @p3, @p4, @p5, '01', '01', current_date, '采购员')",
                key, name, CalmeVik.BRIMETEC.Common.Tool.ToChsCode(name), count, price, supplier);
        }

        [Fact]
        public void LoadPlan()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", false);
            Voucher("RZ" + Today + "001", "FPZ", false);
            Plan("InterPlan", "6901", "阿莫西林", "01", 10, 2.5f);
            Plan("InterPlan", "6902", "维生素", "01", 4, 1.25f);
            // Supplier "02" differs from the vouchers' supplier '01', and these rows must not be
            // loaded.
            Plan("InterPlan", "6903", "别家的", "02", 4, 1.25f);
            Plan("InterChsPlan", "00000001", "黄连", "01", 3, 1.5f);
            Plan("InterChsPlan", "00000002", "别家的", "02", 3, 1.5f);
            Ui.Run(() =>
            {
                var frm = Open();
                // Loads twice, each time with two OK answers. The table still holds two rows, so
                // the second load adds no duplicates.
                for (int i = 0; i < 2; i++)
                {
                    Ui.AnswerMessage(DialogResult.OK);
                    Ui.AnswerMessage(DialogResult.OK);
                    Click(frm, "btnLoadInPlan_Click");
                }
                ShowAll(frm, true);
                Assert.Equal(new[] { "6901", "6902" }, Column(Grid(frm), "BarCode").OrderBy(b => b));
                Assert.Equal(2, Count("select count(*) from InStorage"));

                SelectTab(frm, false);
                Ui.AnswerMessage(DialogResult.OK);
                Ui.AnswerMessage(DialogResult.OK);
                Click(frm, "btnLoadInPlan_Click");
                ShowAll(frm, false);
                Assert.Equal(new[] { "黄连" }, Column(Grid(frm, false), "Name"));
            });
        }

        static string WriteXls(string[] headers, params string[][] rows)
        {
            // Builds an .xls (HSSF) workbook with one sheet named "Sheet1", header row first.
            var workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = workbook.CreateSheet("Sheet1");
            var all = new[] { headers }.Concat(rows).ToArray();
            for (int r = 0; r < all.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < all[r].Length; c++)
                {
                    double number;
                    // Headers are always text. A data cell that parses as a double is written as a
                    // number, so "10" and "2.5" become numeric; anything else, including "", is
                    // written as text.
                    if (r > 0 && double.TryParse(all[r][c], out number)) row.CreateCell(c).SetCellValue(number);
                    else row.CreateCell(c).SetCellValue(all[r][c]);
                }
            }
            // A GUID file name in the temp folder, so runs do not collide.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            using (var stream = System.IO.File.Create(path)) workbook.Write(stream);
            return path;
        }

        [Fact]
        public void ImportExcel()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", false);
            Voucher("RZ" + Today + "001", "FPZ", false);
            string[] headers = { "条形码", "名称", "采购数量", "进价", "采购人员", "产品批号", "批准文号", "规格", "生产日期", "有效日期", "计划时间", "单位", "剂型", "生产厂商", "供应厂商", "分类" };
            string xls = WriteXls(headers,
                new[] { "6901", "阿莫西林", "10", "2.5", "张三", "B1", "国药准字", "0.25g", "2026-01-01", "2028-01-01", "2026-12-01", "XDW1", "XJX1", "XSC1", "XGY1", "XFL2" },
                new[] { "6902", "维生素", "4", "1.25", "张三", "B2", "", "", "", "", "", "XDW2", "", "", "XGY1", "" });
            string chsXls = WriteXls(new[] { "ID", "名称", "采购数量", "进价", "采购人员", "规格", "计划时间", "单位", "产地", "供应厂商", "分类" },
                new[] { "00000001", "黄连", "3", "1.5", "李四", "片", "2026-12-01", "ZDW1", "ZCD1", "ZGY1", "ZFL1" });
            // A sheet without the expected headers, used to trigger the invalid-file message.
            string other = WriteXls(new[] { "日期", "摘要" }, new[] { "2026-12-01", "别的表" });
            Ui.Run(() =>
            {
                var frm = Open();
                Ui.AnswerFile(xls);
                Click(frm, "btnInExcel_Click");
                ShowAll(frm, true);
                Assert.Equal(new[] { "6901", "6902" }, Column(Grid(frm), "BarCode").OrderBy(b => b));
                // Category "XFL2" becomes TypeCode "02", and a blank category is expected to store
                // "000000".
                Assert.Equal("02", Db.Scalar("select TypeCode from InStorage where BarCode='6901'"));
                Assert.Equal("000000", Db.Scalar("select TypeCode from InStorage where BarCode='6902'"));
                Assert.Equal("AMXL", Db.Scalar("select ChsCode from InStorage where BarCode='6901'"));

                string message = null;
                Ui.AnswerFile(other);
                Ui.AnswerMessage(DialogResult.OK, text => message = text);
                Click(frm, "btnInExcel_Click");
                Assert.Contains("该入库文件无效，导入失败！", message);

                SelectTab(frm, false);
                Ui.AnswerFile(chsXls);
                Click(frm, "btnInExcel_Click");
                Assert.Equal(new[] { "黄连" }, Column(Grid(frm, false), "Name"));
                // Origin "ZCD1" becomes ProductionAreaCode "01".
                Assert.Equal("01", Db.Scalar("select ProductionAreaCode from InChsStorage"));
            });
        }

        [Fact]
        public void ExportExcel()
        {
            OpenVouchers();
            // Paths are chosen up front because the files are read after Ui.Run returns.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            string chsPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            Ui.Run(() =>
            {
                var frm = Open();
                Ui.AnswerFile(path);
                Click(frm, "btnExcel_Click");
                SelectTab(frm, false);
                Ui.AnswerFile(chsPath);
                Click(frm, "btnExcel_Click");
            });
            var reader = new DataGridExtend();
            Assert.True(reader.Excel_Open(path, 1));
            // One header row plus two western lines gives 3 rows.
            Assert.Equal(3, reader.Excel_GetRowCount());
            int name = reader.Excel_GetColIndex("名称"), count = reader.Excel_GetColIndex("采购数量"), sum = reader.Excel_GetColIndex("金额");
            // Rows 2 and 3 hold the lines. Name, count and amount are joined and sorted to ignore
            // row order; the amounts are 10 × 2.5 = 25 and 4 × 1.25 = 5.
            var rows = Enumerable.Range(2, 2).Select(r => reader.Excel_GetCellValue(r, name) + " " + reader.Excel_GetCellValue(r, count) + " " + reader.Excel_GetCellValue(r, sum)).OrderBy(x => x);
            Assert.Equal(new[] { "维生素 4 5", "阿莫西林 10 25" }, rows);
            Assert.True(reader.Excel_Open(chsPath, 1));
            Assert.Equal("黄连", reader.Excel_GetCellValue(2, reader.Excel_GetColIndex("名称")));
        }

        [Fact]
        public void CancelVoucher()
        {
            Db.Reset();
            SeedDictionaries();
            string booked = "RX" + Today + "001", open = "RX" + Today + "002", chs = "RZ" + Today + "001";
            Voucher(booked, "FP1", true);
            // The booked voucher gets a single history line.
            Db.Execute("insert into InStorageHistory (InStorageID, BarCode, Name, Count, Price) values (@p0, '6900', '已入库的', 1, 1)", booked);
            Voucher(open, "FP2", false);
            Line(open, "6901", "阿莫西林", 10, 2.5f);
            Voucher(chs, "FPZ", false);
            ChsLine(chs, "00000001", "黄连", 3, 1.5f);
            Ui.Run(() =>
            {
                var frm = Open();
                Ui.AnswerMessage(DialogResult.OK);
                // The form opens on 002, the newest voucher, which is unbooked. Cancelling it with
                // OK removes the voucher and its line, then shows 001 with one voucher left.
                Click(frm, "btnCancel_Click");
                Assert.Equal(0, Count("select count(*) from MdcInVouchers where ID=@p0", open));
                Assert.Equal(0, Count("select count(*) from InStorage"));
                Assert.Equal(booked, Get<Label>(frm, "txtId").Text);
                Assert.Equal("共1张", Get<Label>(frm, "lblPages").Text);

                string refused = null;
                Ui.AnswerMessage(DialogResult.OK);
                // Cancelling the booked voucher: the first answer confirms, the second captures
                // the refusal text, and the voucher must remain.
                Ui.AnswerMessage(DialogResult.OK, text => refused = text);
                Click(frm, "btnCancel_Click");
                Assert.Contains("无法取消单据", refused);
                Assert.Equal(1, Count("select count(*) from MdcInVouchers"));

                SelectTab(frm, false);
                Ui.AnswerMessage(DialogResult.OK);
                Click(frm, "btnCancel_Click");
                Assert.Equal(0, Count("select count(*) from MdcChsInVouchers"));
                Assert.Equal(0, Count("select count(*) from InChsStorage"));
            });
        }

        /// <summary>
        /// 报表：取预览窗体的文档，数页数和合计后关闭
        /// </summary>
        static void Report(InStorageFrm frm, out int pages, out decimal total)
        {
            // A lambda cannot capture an out parameter, so the answer writes these locals, which
            // are copied out after the click.
            int p = 0;
            decimal t = 0;
            OnDialog<PrintPreviewDialog>(preview =>
            {
                var document = (CalmeVik.BRIMETEC.Windows.Report.InStorageDocument)preview.Document;
                var controller = new System.Drawing.Printing.PreviewPrintController();
                // PreviewPrintController renders the pages in memory without a printer;
                // GetPreviewPageInfo returns one entry per page.
                document.PrintController = controller;
                document.Print();
                p = controller.GetPreviewPageInfo().Length;
                t = document.Total;
                // Cancel closes the preview so the click returns.
                preview.DialogResult = DialogResult.Cancel;
            });
            Click(frm, "btnReport_Click");
            pages = p;
            total = t;
        }

        [Fact]
        public void ReportPrintsEveryLineAndTheTotal()
        {
            Db.Reset();
            SeedDictionaries();
            string id = "RX" + Today + "001", chs = "RZ" + Today + "001";
            Voucher(id, "FP1", false);
            // 60 lines with bar codes 6900 to 6959, each 2 × 1.25 = 2.5, for a total of 150,
            // enough to need at least two pages.
            for (int i = 0; i < 60; i++) Line(id, "69" + i.ToString("00"), "药品" + i, 2, 1.25f);
            Voucher(chs, "FPZ", true);
            // The booked Chinese voucher has only a history row, yet its report totals 3 × 1.5 =
            // 4.5 on one page.
            Db.Execute("insert into InChsStorageHistory (InStorageID, ChsMdcID, Name, Count, Price) values (@p0, '00000001', '黄连', 3, 1.5)", chs);
            Ui.Run(() =>
            {
                var frm = Open();
                int pages;
                decimal total;
                Report(frm, out pages, out total);
                Assert.Equal(150m, total);
                Assert.True(pages >= 2);

                SelectTab(frm, false);
                Report(frm, out pages, out total);
                Assert.Equal(4.5m, total);
                Assert.Equal(1, pages);
            });
        }

        [Fact]
        public void QueryBookedReceipts()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", true);
            // Two history rows for 'RX1' dated now, and one for 'RX0' a year earlier. Searching
            // "AMXL" must return only the count 10, so the year-old row and the other drug are
            // excluded.
            Db.Execute("insert into InStorageHistory (InStorageID, BarCode, Name, ChsCode, Count, Price, InStorageDate) values ('RX1', '6901', '阿莫西林', 'AMXL', 10, 2.5, now()), ('RX1', '6902', '维生素', 'WSS', 4, 1.25, now()), ('RX0', '6901', '阿莫西林', 'AMXL', 1, 2.5, now() - interval '1 year')");
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            var progress = new System.Collections.Generic.List<int>();
            string[] found = null;
            Ui.Run(() =>
            {
                var frm = Open();
                // Completed hands each progress value to the list; the last one must be 100.
                frm.Completed += progress.Add;
                OnDialog<CalmeVik.BRIMETEC.Windows.Find.FindInStorageFrm>(query =>
                {
                    Get<TextBox>(query, "txtText").Text = "AMXL";
                    Click(query, "btnFind_Click");
                    // The result grid is read while the query form is still open, before exporting
                    // and closing it.
                    found = Column(Get<DataGridExtend>(query, "dgveResult"), "Count");
                    Ui.AnswerFile(path);
                    Click(query, "btnExcel_Click");
                    query.Close();
                });
                Click(frm, "btnFind_Click");
            });
            Assert.Equal(new[] { "10" }, found);
            Assert.Equal(100, progress.Last());
            var reader = new DataGridExtend();
            Assert.True(reader.Excel_Open(path, 1));
            Assert.Equal("阿莫西林", reader.Excel_GetCellValue(2, reader.Excel_GetColIndex("名称")));
        }

        /// <summary>
        /// 在 BaseInfoFrm 中新增一项后关闭
        /// </summary>
        static void AddBaseInfo(string expectedTitle, string name)
        {
            OnDialog<CalmeVik.BRIMETEC.Windows.BaseCommon.BaseInfoFrm>(info =>
            {
                // The title check ensures the right BaseInfoFrm opened for each button.
                Assert.Contains(expectedTitle, info.Text);
                Get<TextBox>(info, "txtName").Text = name;
                Click(info, "btnAdd_Click");
                info.Close();
            });
        }

        [Fact]
        public void BaseData()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", false);
            string[] units = null, types = null, suppliers = null;
            Ui.Run(() =>
            {
                var frm = Open();
                AddBaseInfo("字典目录", "新厂商");
                Click(frm, "btnDictionary_Click");
                // The new name is stored under kind X, node SC, code "000003".
                Assert.Equal("新厂商", Db.Scalar("select Name from BaseDictionary where Kind='X' and NodeType='SC' and Code='000003'"));

                // The unit dialog's answer is registered inside the edit dialog's answer, before
                // btnUnit_Click opens it.
                OnDialog<InStorageEdit>(edit =>
                {
                    AddBaseInfo("单位", "盒");
                    Click(edit, "btnUnit_Click");
                    units = Get<Combox>(edit, "cboUnit").Items.Cast<Bind>().Select(b => b.Name).ToArray();
                    Click(edit, "btnCancel_Click");
                });
                Click(frm, "mnuItemAdd_Click");
                Assert.Contains("盒", units);

                OnDialog<InStorageOrder>(order =>
                {
                    AddBaseInfo("入库类型", "赠送");
                    Click(order, "btnInStorageType_Click");
                    types = Get<ComboBox>(order, "cboInStorageType").Items.Cast<Bind>().Select(b => b.Name).ToArray();
                    AddBaseInfo("供应厂商", "新供应商");
                    Click(order, "btnSupplyFactory_Click");
                    suppliers = Get<ComboxChsCode>(order, "cboSupplyFactory").Items.Cast<Bind>().Select(b => b.Name).ToArray();
                    Click(order, "btnCancel_Click");
                });
                Click(frm, "btnInStorageOrder_Click");
                Assert.Contains("赠送", types);
                Assert.Contains("新供应商", suppliers);
            });
        }

        /// <summary>
        /// 建库对话框的售价表：第一种价格定为 price 并设为当前售价
        /// </summary>
        static void SetSalePrice(Form edit, decimal price)
        {
            var prices = Get<DataGridView>(edit, "dgvPrice");
            // Sets the first price row's value, then simulates a click on its CurPrice cell (row
            // 0).
            prices.Rows[0].Cells["Price"].Value = price;
            Private.Call(edit, "dgvPrice_CellContentClick", prices, new DataGridViewCellEventArgs(prices.Columns["CurPrice"].Index, 0));
        }

        [Fact]
        public void NewDatabase()
        {
            Db.Reset();
            SeedDictionaries();
            Db.Execute("insert into MdcDictionary (BarCode, Name, ChsCode, TypeCode, UnitCode) values ('6920', '红霉素', 'HMS', '01', '01')");
            // 已有库存的药品：售价取自上一批次
            Db.Execute("insert into MdcDictionary (BarCode, Name, ChsCode, TypeCode, UnitCode) values ('6921', '青霉素', 'QMS', '01', '01')");
            // 6921 already has stock: a batch with sale price 4 and price code '01', which its new
            // batch is expected to inherit.
            Db.Execute("insert into MdcRoom (BarCode, Name, ChsCode, TypeCode, UnitCode) values ('6921', '青霉素', 'QMS', '01', '01')");
            Db.Execute("insert into MdcBatch (BarCode, Count, InPrice, InCount, OutPrice, PriceCode) values ('6921', 5, 2, 5, 4, '01')");
            string allocated = null, refused = null;
            Ui.Run(() =>
            {
                var frm = Open();
                Get<CheckBox>(frm, "chkNewDataBase").Checked = true;
                // Checking the new-database box must also select the dictionary search mode.
                Assert.True(Get<RadioButton>(frm, "rdoDictionary").Checked);
                OnDialog<InStorageEdit>(edit =>
                {
                    Get<EditNumBox>(edit, "nebCount").Text = "20";
                    Get<EditNumBox>(edit, "nebPrice").Text = "3";
                    Get<ComboxChsCode>(edit, "cboSupplyFactory").SelectedIndex = 0;
                    // 6920 exists only in the dictionary. It is entered with count 20, cost 3 and
                    // sale price 5, and the asserts after Ui.Run check the room, batch and price
                    // rows.
                    SetSalePrice(edit, 5m);
                    Click(edit, "btnOK_Click");
                });
                Enter(frm, "txtBarCode", "6920");

                OnDialog<InStorageEdit>(edit =>
                {
                    Get<EditNumBox>(edit, "nebCount").Text = "10";
                    Get<EditNumBox>(edit, "nebPrice").Text = "2";
                    Get<ComboxChsCode>(edit, "cboSupplyFactory").SelectedIndex = 0;
                    // 6921 is entered without a sale price; its new batch (InCount 10) must carry
                    // OutPrice 4 and PriceCode '01'.
                    Click(edit, "btnOK_Click");
                });
                Enter(frm, "txtBarCode", "6921");

                OnDialog<InStorageEdit>(edit =>
                {
                    // For a code matching nothing, allocating a bar code must yield "SYS_A00001".
                    // Typing the used 6920 must fail validation with the ErrorProvider message.
                    Click(edit, "btnBarCode_Click");
                    allocated = Get<TextBoxComm>(edit, "txtBarCode").Text;
                    Get<TextBoxComm>(edit, "txtBarCode").Text = "6920";
                    var validating = new System.ComponentModel.CancelEventArgs();
                    Private.Call(edit, "txtBarCode_Validating", null, validating);
                    // refused stays null when validation does not cancel.
                    refused = validating.Cancel ? Get<ErrorProvider>(edit, "error").GetError(Get<TextBoxComm>(edit, "txtBarCode")) : null;
                    Click(edit, "btnCancel_Click");
                });
                Enter(frm, "txtChsCode", "XYZ");

                SelectTab(frm, false);
                Get<CheckBox>(frm, "chkNewDataBase").Checked = true;
                OnDialog<InChsStorageEdit>(edit =>
                {
                    // The allocated ID is later checked as 00000001 in the Chinese room table.
                    Click(edit, "btnID_Click");
                    Get<TextBoxComm>(edit, "mcbName").Text = "黄连";
                    Get<EditNumBox>(edit, "nebCount").Text = "3";
                    Get<EditNumBox>(edit, "nebPrice").Text = "1.5";
                    Get<ComboxChsCode>(edit, "cboSupplyFactory").SelectedIndex = 0;
                    SetSalePrice(edit, 2.5m);
                    // A Yes answer is queued for a confirmation raised while saving.
                    Ui.AnswerMessage(DialogResult.Yes);
                    Click(edit, "btnOK_Click");
                });
                Enter(frm, "txtChsCode", "HL");
            });
            // These checks run after Ui.Run returns, against the rows the dialogs saved.
            Assert.Equal("红霉素", Db.Scalar("select Name from MdcRoom where BarCode='6920'"));
            Assert.Equal(20, Count("select Count from MdcBatch where BarCode='6920'"));
            Assert.Equal(5f, (float)Db.Scalar("select PriceValue from MdcPrice where BarCode='6920' and PriceCode='01'"));
            Assert.Equal(5f, (float)Db.Scalar("select OutPrice from MdcBatch where BarCode='6920'"));
            Assert.Equal(4f, (float)Db.Scalar("select OutPrice from MdcBatch where BarCode='6921' and InCount=10"));
            Assert.Equal("01", Db.Scalar("select PriceCode from MdcBatch where BarCode='6921' and InCount=10"));
            Assert.Equal("SYS_A00001", allocated);
            Assert.Equal("该条形码已经分配，请重新分配！", refused);
            Assert.Equal("黄连", Db.Scalar("select Name from MdcChsRoom where ID='00000001'"));
            Assert.Equal(2.5f, (float)Db.Scalar("select PriceValue from MdcChsPrice where ChsMdcID='00000001'"));
            Assert.Equal(3, Count("select Count from MdcChsBatch where ID='00000001'"));
        }

        [Fact]
        public void Permissions()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", true);
            Voucher("RX" + Today + "002", "FP2", false);
            // The clerk's role 5 gets four permission codes; the asserts below pin which tabs,
            // buttons, menu items and columns they expose.
            Db.Execute("insert into Users (Name, Password, RoleID) values ('clerk', '123', 5)");
            Db.Execute("insert into RolePermission values (5, 'X1301'), (5, 'X1302'), (5, 'X1307'), (5, 'Y1303')");
            Ui.Run(() =>
            {
                UserLogin.UserID = -1;
                Ui.Login("clerk", "123");
                var frm = App.Start();
                frm.Show();
                Application.DoEvents();
                // Only the western tab remains for this role.
                Assert.Equal(new[] { "tabMdcPage" }, Get<TabControl>(frm, "tbcMedicine").TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.True(Get<Button>(frm, "btnFind").Enabled);
                Assert.False(Get<Button>(frm, "btnExcel").Enabled);
                Assert.False(Get<Button>(frm, "btnReport").Visible);
                Assert.False(Get<Button>(frm, "btnInStorage").Visible);
                Assert.False(Get<Button>(frm, "btnCancel").Visible);
                Assert.False(Get<CheckBox>(frm, "chkNewDataBase").Visible);
                Assert.True(Get<ToolStripMenuItem>(frm, "mnuItemAdd").Enabled);
                Assert.False(Get<ToolStripMenuItem>(frm, "mnuItemDelete").Enabled);
                Assert.False(Grid(frm).Columns["Delete"].Visible);

                // 翻到已入库的单再回到未入库的单：仍按角色的权限
                Click(frm, "btnPrevious_Click");
                // Back on the unbooked voucher, the role's rules still apply: Delete hidden, Edit
                // visible, booking and plan-loading menus disabled.
                Click(frm, "btnNext_Click");
                Assert.Equal("未入库", Get<Label>(frm, "lblIsIn").Text);
                Assert.False(Grid(frm).Columns["Delete"].Visible);
                Assert.True(Grid(frm).Columns["Edit"].Visible);
                Assert.False(Get<ToolStripMenuItem>(frm, "mnuItemInStorage").Enabled);
                Assert.False(Get<ToolStripMenuItem>(frm, "mnuLoadPlan").Enabled);
            });
        }

        [Fact]
        public void Progress()
        {
            Db.Reset();
            SeedDictionaries();
            Voucher("RX" + Today + "001", "FP1", false);
            Plan("InterPlan", "6901", "阿莫西林", "01", 10, 2.5f);
            Plan("InterPlan", "6902", "维生素", "01", 4, 1.25f);
            Voucher("RZ" + Today + "001", "FPZ", false);
            ChsLine("RZ" + Today + "001", "00000001", "黄连", 3, 1.5f);
            var progress = new System.Collections.Generic.List<int>();
            Ui.Run(() =>
            {
                var frm = Open();
                frm.Completed += progress.Add;
                Ui.AnswerMessage(DialogResult.OK);
                Ui.AnswerMessage(DialogResult.OK);
                Click(frm, "btnLoadInPlan_Click");
                // Loading two plan lines reports 0, 0, 50, 100, in steps of 100 / 2.
                Assert.Equal(new[] { 0, 0, 50, 100 }, progress);
                ShowAll(frm, true);
                progress.Clear();
                Click(frm, "btnCheck_Click");
                // Checking the same two lines reports 0, 50, 100.
                Assert.Equal(new[] { 0, 50, 100 }, progress);
                progress.Clear();
                Book(frm);
                // Booking two lines starts with 0, 50, 100 and ends at 100.
                Assert.Equal(new[] { 0, 50, 100 }, progress.Take(3));
                Assert.Equal(100, progress.Last());

                SelectTab(frm, false);
                progress.Clear();
                Book(frm);
                // The Chinese voucher has one line, so booking jumps from 0 straight to 100.
                Assert.Equal(new[] { 0, 100 }, progress.Take(2));
            });
        }
    }
}
