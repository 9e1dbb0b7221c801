/*
 * Extends DataGridView with .xls export and a read-only .xls reader built on NPOI's HSSF classes.
 * ToExcel asks for a file and writes the visible non-image columns in display order, one sheet row
 * per grid row, reporting progress through ExcelComplete. Import is a stateful sequence:
 * Excel_Open loads one sheet into the shared sheet field, the Excel_Get methods read it with
 * 1-based indexes, and Excel_Close drops it. Each new row is an ExtendRow, which changes how
 * hiding a data-bound row behaves.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 可导出、导入 Excel（.xls）的表格
    /// </summary>
    public class DataGridExtend : DataGridView
    {
        public delegate void ToExcelHandler(int percent);

        /// <summary>
        /// 导出进度（百分比）
        /// </summary>
        public event ToExcelHandler ExcelComplete;

        /// <summary>
        /// Set by Excel_Open and cleared by Excel_Close or a failed open. The Excel_Get methods
        /// read it without a null check, so they need a successful open first.
        /// </summary>
        private ISheet sheet;

        public DataGridExtend()
        {
            RowTemplate = new ExtendRow();
        }

        /// <summary>
        /// 绑定数据的行。.NET 在 SuspendBinding 期间允许隐藏当前行，Mono 则总是拒绝隐藏
        /// CurrencyManager 所在的行；这里先把位置移到另一可见行再隐藏，没有别的可见行时不隐藏
        /// </summary>
        private class ExtendRow : DataGridViewRow
        {
            public override bool Visible
            {
                get { return base.Visible; }
                set
                {
                    DataGridView grid = DataGridView;
                    if (!value && grid != null && grid.DataSource != null && grid.BindingContext != null)
                    {
                        BindingManagerBase manager = grid.BindingContext[grid.DataSource];
                        // Only the row the binding manager points at needs its position moved
                        // first; other rows are hidden directly.
                        if (manager.Position == Index)
                        {
                            // Takes the first visible row by index other than this one. For
                            // example, hiding row 0 while rows 1 and 2 are visible moves the
                            // position to row 1. With no such row the setter returns and the row
                            // stays visible.
                            DataGridViewRow other = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Index != Index && r.Visible);
                            if (other == null) return;
                            manager.Position = other.Index;
                        }
                    }
                    base.Visible = value;
                }
            }
        }

        /// <summary>
        /// 选择保存位置（建议文件名为 fileName.xls），导出可见列的表头和各行显示的值
        /// </summary>
        public void ToExcel(string fileName, Form owner)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "导出";
            dialog.Filter = "Excel 文件(*.xls)|*.xls";
            dialog.FileName = fileName + ".xls";
            if (dialog.ShowDialog(owner) != DialogResult.OK) return;

            // Image columns are left out. Sorting by DisplayIndex writes columns in the order the
            // user sees them, while cells are still fetched by the column's Index.
            var columns = Columns.Cast<DataGridViewColumn>().Where(c => c.Visible && !(c is DataGridViewImageColumn)).OrderBy(c => c.DisplayIndex).ToList();
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet excelSheet = workbook.CreateSheet("Sheet1");
            IRow header = excelSheet.CreateRow(0);
            for (int i = 0; i < columns.Count; i++)
                header.CreateCell(i).SetCellValue(columns[i].HeaderText);
            // Every grid row is written, hidden ones included. Sheet row r+1 is used because sheet
            // row 0 holds the header.
            for (int r = 0; r < Rows.Count; r++)
            {
                IRow row = excelSheet.CreateRow(r + 1);
                for (int i = 0; i < columns.Count; i++)
                {
                    DataGridViewCell cell = Rows[r].Cells[columns[i].Index];
                    // Values of type int, float, double and decimal become numeric cells. Anything
                    // else, such as long or DateTime, is written as the cell's display text.
                    if (cell.Value is int || cell.Value is float || cell.Value is double || cell.Value is decimal)
                        row.CreateCell(i).SetCellValue(Convert.ToDouble(cell.Value));
                    else
                        row.CreateCell(i).SetCellValue(Convert.ToString(cell.FormattedValue));
                }
                // Reports integer progress after each row, based on the rows finished before it.
                // With 4 rows the events carry 0, 25, 50 and 75. With no rows the loop never
                // divides.
                if (ExcelComplete != null) ExcelComplete(r * 100 / Rows.Count);
            }
            // FileMode.Create overwrites a file already at the chosen path, and 100 is reported
            // only after the write.
            using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create))
                workbook.Write(stream);
            if (ExcelComplete != null) ExcelComplete(100);
        }

        /// <summary>
        /// 打开 Excel 文件的第 sheetIndex 张表（从 1 起），能打开时返回 true
        /// </summary>
        public bool Excel_Open(string fileName, int sheetIndex)
        {
            // Any failure returns false and leaves no sheet. That covers a missing or locked file,
            // content that is not an .xls workbook, or a sheetIndex out of range.
            try
            {
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    sheet = new HSSFWorkbook(stream).GetSheetAt(sheetIndex - 1);
                return true;
            }
            catch
            {
                sheet = null;
                return false;
            }
        }

        /// <summary>
        /// 最后一行的行号（表头为第 1 行）
        /// </summary>
        public int Excel_GetRowCount()
        {
            // LastRowNum is the 0-based index of the last row. A header plus 10 data rows returns
            // 11, and empty rows in between still count.
            return sheet.LastRowNum + 1;
        }

        /// <summary>
        /// 表头为 headerText 的列号（从 1 起），没有时为 0
        /// </summary>
        public int Excel_GetColIndex(string headerText)
        {
            IRow header = sheet.GetRow(0);
            if (header == null) return 0;
            // LastCellNum is one past the last cell index, so i visits every header cell. Each
            // cell is read through Excel_GetCellValue, and the first exact match wins.
            for (int i = 0; i < header.LastCellNum; i++)
            {
                if (Excel_GetCellValue(1, i + 1) == headerText) return i + 1;
            }
            return 0;
        }

        /// <summary>
        /// 单元格的文字（行、列从 1 起）：空为 ""，日期为 yyyy-MM-dd，整数不带小数
        /// </summary>
        public string Excel_GetCellValue(int rowIndex, int colIndex)
        {
            // A colIndex below 1, a missing row or a missing cell all read as empty text instead
            // of throwing.
            IRow row = colIndex < 1 ? null : sheet.GetRow(rowIndex - 1);
            ICell cell = row == null ? null : row.GetCell(colIndex - 1);
            if (cell == null) return "";
            // Formula cells are read by their last calculated result; nothing is recalculated
            // here.
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    // Plain numbers use the current culture's default ToString, so 3 gives "3",
                    // and 2.5 gives "2.5" or "2,5" depending on culture.
                    return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue.ToString("yyyy-MM-dd") : cell.NumericCellValue.ToString();
                case CellType.String:
                    return cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                default:
                    // Blank, error and any other cell types read as empty.
                    return "";
            }
        }

        /// <summary>
        /// 关闭打开的 Excel 文件
        /// </summary>
        public void Excel_Close()
        {
            // Only the reference is dropped; Excel_Open already closed the file.
            sheet = null;
        }
    }
}
