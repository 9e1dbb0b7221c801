/*
 * Runs on the shared UI thread and pins down how four input controls behave. The numeric edit box
 * keeps its text formatted to a set number of decimals and filters keystrokes. The date edit's
 * value is its mask text. The dictionary combo box loads entries by kind and node and filters them
 * as text is typed. The grid exports its visible columns to a spreadsheet file and reads cells
 * back. Keystrokes go straight to the box's protected key handler through reflection, and the save
 * dialog is answered through the Ui helpers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Ctrl;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.CSharp.Ctrl;
using Xunit;

namespace EnterStorage.Tests
{
    /// <summary>
    /// 控件的规则
    /// </summary>
    public class ControlTests
    {
        /// <summary>
        /// Sends one character through the box's protected OnKeyPress. It returns '\0' when the box
        /// marks the event handled, meaning the key was refused, and otherwise the character
        /// itself, so each assert reads as what would actually be typed.
        /// </summary>
        static char Typed(EditNumBox box, char c)
        {
            var e = new KeyPressEventArgs(c);
            Private.Call(box, "OnKeyPress", e);
            return e.Handled ? '\0' : c;
        }

        [Fact]
        public void EditNumBoxAlwaysReadsAsANumberWithItsDecimals()
        {
            Ui.Run(() =>
            {
                var count = new EditNumBox();
                var price = new EditNumBox { DecimalLength = 2 };
                // A new box with no decimals shows "0", and with DecimalLength 2 it shows "0.00".
                // Assigned text is reformatted: "12.5" becomes "12.50", and text that is not a
                // number, such as "abc", falls back to zero in the box's format.
                Assert.Equal("0", count.Text);
                Assert.Equal("0.00", price.Text);
                price.Text = "12.5";
                Assert.Equal("12.50", price.Text);
                price.Text = "abc";
                Assert.Equal("0.00", price.Text);
                count.Text = "7";
                Assert.Equal("7", count.Text);

                count.Text = "";
                // With no decimals a point is refused, letters are refused, and a minus sign is
                // accepted at the start of empty text.
                Assert.Equal('\0', Typed(count, '.'));
                Assert.Equal('\0', Typed(count, 'a'));
                Assert.Equal('-', Typed(count, '-'));
                count.Text = "5";
                // With the caret after "5", a minus sign is no longer at the start, so it is
                // refused.
                count.SelectionStart = 1;
                Assert.Equal('\0', Typed(count, '-'));
                price.Text = "5";
                // "5" is reformatted to "5.00", which has four characters, so position 4 is the
                // end. A second point is refused there because the text already has one.
                price.SelectionStart = 4;
                Assert.Equal('\0', Typed(price, '.'));
                // With everything selected the typed point replaces the existing one, so it is
                // accepted.
                price.SelectAll();
                Assert.Equal('.', Typed(price, '.'));
            });
        }

        [Fact]
        public void DateEditValueIsTheMaskTextEmptyOrFilled()
        {
            Ui.Run(() =>
            {
                var date = new DateEdit();
                // An empty date reads back as the mask with blanks in place of digits, not as "".
                // Assigning "" returns it to that form.
                Assert.Equal("    -  -", date.Value);
                date.Value = "2026-12-13";
                Assert.Equal("2026-12-13", date.Value);
                date.Value = "";
                Assert.Equal("    -  -", date.Value);
            });
        }

        [Fact]
        public void ComboxChsCodeLoadsItsDictionaryFiltersByNameOrPinyinAndTagsTheCode()
        {
            Db.Reset();
            // Three entries have kind X and node GY, and one has kind Z. Codes repeat across
            // kinds.
            Db.Execute("insert into BaseDictionary values ('X', 'GY', '01', '华北制药'), ('X', 'GY', '02', '哈药集团'), ('X', 'GY', '03', '太极'), ('Z', 'GY', '01', '同仁堂')");
            Ui.Run(() =>
            {
                var combo = new ComboxChsCode { DisplayMember = "Name", DropDownStyle = ComboBoxStyle.Simple };
                Func<string[]> names = () => combo.Items.Cast<Bind>().Select(b => b.Name).ToArray();
                // Setting only the kind loads nothing. The list fills once the node is also set,
                // and changing the kind afterwards reloads it.
                combo.MdcType = 'X';
                Assert.Empty(names());
                combo.NodeType = "GY";
                Assert.Equal(new[] { "华北制药", "哈药集团", "太极" }, names());
                combo.MdcType = 'Z';
                Assert.Equal(new[] { "同仁堂" }, names());
                combo.MdcType = 'X';

                var form = new Form();
                form.Controls.Add(combo);
                // Filtering is checked only after the combo is shown on a form and has focus.
                form.Show();
                combo.Focus();
                // "h" keeps the two entries whose pinyin initials start with H, while "太" matches
                // by the characters of the name.
                combo.Text = "h";
                Assert.Equal(new[] { "华北制药", "哈药集团" }, names());
                combo.Text = "太";
                Assert.Equal(new[] { "太极" }, names());

                // After filtering, index 0 is the single remaining entry, and SelectTagCode puts
                // its code, "03", into Tag.
                combo.SelectedIndex = 0;
                combo.SelectTagCode();
                Assert.Equal("03", combo.Tag);

                var next = new TextBox();
                form.Controls.Add(next);
                combo.Focus();
                // "hy" matches one entry by its initials. Moving focus to another control is what
                // selects that entry in the combo.
                combo.Text = "hy";
                next.Focus();
                Assert.Equal("哈药集团", ((Bind)combo.SelectedItem).Name);
            });
        }

        [Fact]
        public void DataGridExtendWritesTheShownGridToExcelAndReadsItBack()
        {
            // A fresh file name in the temp folder keeps runs from meeting an earlier file.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".xls");
            var progress = new System.Collections.Generic.List<int>();
            // Declared outside Ui.Run so that the read-back calls after the run use the same
            // instance.
            var grid = new DataGridExtend();
            Ui.Run(() =>
            {
                var form = new Form();
                // Without the new-row line the sheet holds a header row plus the two added rows,
                // which the row count of 3 checks.
                grid.AllowUserToAddRows = false;
                grid.Columns.Add("Name", "名称");
                grid.Columns.Add(new NumEditDataGridViewColumn { Name = "Count", HeaderText = "数量" });
                grid.Columns.Add(new CalendarColumn { Name = "InDate", HeaderText = "计划时间" });
                grid.Columns.Add(new NumEditDataGridViewColumn { Name = "Price", HeaderText = "进价", DecimalLength = 2 });
                // The hidden column is left out of the export, so its header is not found (index
                // 0) and the four visible columns take indexes 1 to 4.
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Code", HeaderText = "代码", Visible = false });
                grid.Rows.Add("阿莫西林", 10, new DateTime(2026, 12, 1), 2.5m, "X");
                grid.Rows.Add("维生素", 4, new DateTime(2027, 1, 2), 1.25m, "Y");
                form.Controls.Add(grid);
                form.Show();
                // Progress values arrive through ExcelComplete, and the last one reported must be
                // 100.
                grid.ExcelComplete += progress.Add;
                // The file answer is queued before ToExcel opens the save dialog, so the timer can
                // fill in the path once the dialog appears.
                Ui.AnswerFile(path);
                grid.ToExcel("导出", form);
            });
            Assert.Equal(100, progress.Last());
            Assert.True(grid.Excel_Open(path, 1));
            Assert.Equal(3, grid.Excel_GetRowCount());
            Assert.Equal(0, grid.Excel_GetColIndex("代码"));
            int name = grid.Excel_GetColIndex("名称"), count = grid.Excel_GetColIndex("数量"), date = grid.Excel_GetColIndex("计划时间"), price = grid.Excel_GetColIndex("进价");
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { name, count, date, price });
            // Row 1 is the header, so the data rows are 2 and 3. Values come back as text: the
            // count as "10", the date as year-month-day with dashes, and the price as "1.25". A
            // row past the data, such as 9, gives "".
            Assert.Equal("维生素", grid.Excel_GetCellValue(3, name));
            Assert.Equal("10", grid.Excel_GetCellValue(2, count));
            Assert.Equal("2026-12-01", grid.Excel_GetCellValue(2, date));
            Assert.Equal("1.25", grid.Excel_GetCellValue(3, price));
            Assert.Equal("", grid.Excel_GetCellValue(9, name));
            grid.Excel_Close();
            // A path with no file behind it makes Excel_Open return false.
            Assert.False(grid.Excel_Open(path + ".none", 1));
        }
    }
}
