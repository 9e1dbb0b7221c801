/*
 * Builds a printable entry voucher and opens it in a print preview. The report methods choose a
 * facade lookup for the lines by the voucher's IsIn flag and pass the title, header view and
 * DataTable to InStorageDocument. The document spreads the rows over as many pages as needed,
 * repeating the header on each page and printing the total on the last. It reports progress
 * through the static Completed event by way of Completing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Windows.Report
{
    /// <summary>
    /// 入库单报表：打印预览，可从预览打印
    /// </summary>
    public static class ReportTemplate
    {
        public delegate void CompleteHandler(int percent);

        /// <summary>
        /// 生成报表页的进度
        /// </summary>
        public static event CompleteHandler Completed;

        /// <summary>
        /// 西药入库单
        /// </summary>
        public static void InStorageReport(BRIMETEC_PaperSize paperSize, MdcInVouchersView view)
        {
            InStorageFCD inStorageFCD = new InStorageFCD();
            // IsIn true calls GetInStorageByID and false calls GetInStorage; both take the voucher
            // ID.
            Preview(new InStorageDocument("西药入库单", view, view.IsIn ? inStorageFCD.GetInStorageByID(view.ID) : inStorageFCD.GetInStorage(view.ID)));
        }

        /// <summary>
        /// 中药入库单
        /// </summary>
        public static void InChsStorageReport(BRIMETEC_PaperSize paperSize, MdcInVouchersView view)
        {
            InStorageFCD inStorageFCD = new InStorageFCD();
            // Makes the same IsIn choice, using the Chs lookups.
            Preview(new InStorageDocument("中药入库单", view, view.IsIn ? inStorageFCD.GetInChsStorageByID(view.ID) : inStorageFCD.GetInChsStorage(view.ID)));
        }

        private static void Preview(InStorageDocument document)
        {
            // The dialog is disposed once it closes. Printing from the dialog reuses the same
            // document, which restarts in OnBeginPrint.
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = document;
                dialog.Width = 800;
                dialog.Height = 700;
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Lets the document class raise the static event, which only this class can invoke
        /// directly.
        /// </summary>
        internal static void Completing(int percent)
        {
            if (Completed != null) Completed(percent);
        }
    }

    /// <summary>
    /// 入库单的打印文档（A4）：单头、药品行（名称、规格、单位、数量、进价、金额）和合计
    /// </summary>
    public class InStorageDocument : PrintDocument
    {
        private static readonly string[] Columns = { "Name", "Standards", "Unit", "Count", "Price", "InSum" };
        private static readonly string[] Headers = { "名称", "规格", "单位", "数量", "进价", "金额" };
        private static readonly int[] Widths = { 200, 130, 60, 80, 90, 100 };
        private readonly string title;
        private readonly MdcInVouchersView view;
        /// <summary>
        /// Index of the next line to print; it carries over from one page to the next.
        /// </summary>
        private int nextRow;

        public InStorageDocument(string title, MdcInVouchersView view, DataTable lines)
        {
            this.title = title;
            this.view = view;
            Lines = lines;
            DocumentName = title + view.ID;
            // 827 by 1169 hundredths of an inch, which is 8.27 by 11.69 inches.
            DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // Total is summed once, here. Every InSum must convert to decimal, or the constructor
            // throws.
            foreach (DataRow row in lines.Rows)
                Total += Convert.ToDecimal(row["InSum"]);
        }

        public DataTable Lines { get; private set; }

        /// <summary>
        /// 金额合计
        /// </summary>
        public decimal Total { get; private set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Restarts at the first line for each print run. Without this, printing after a
            // preview would find nextRow already at the end and print no lines.
            nextRow = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            using (Font titleFont = new Font(SystemFonts.DefaultFont.FontFamily, 16, FontStyle.Bold))
            using (Font font = new Font(SystemFonts.DefaultFont.FontFamily, 10))
            {
                float left = e.MarginBounds.Left, y = e.MarginBounds.Top, line = font.GetHeight(g) + 6;
                g.DrawString(title, titleFont, Brushes.Black, left + 250, y);
                y += titleFont.GetHeight(g) + 10;
                g.DrawString(string.Format("入库单号：{0}    发票单号：{1}    {2}", view.ID, view.VoucherNo, view.IsIn ? "已入库" : "未入库"), font, Brushes.Black, left, y);
                y += line;
                g.DrawString(string.Format("供应厂商：{0}    入库类型：{1}    发票日期：{2:yyyy-MM-dd}", view.SupplyFactory, view.InStorageType, view.VoucherDate), font, Brushes.Black, left, y);
                y += line;
                g.DrawString(string.Format("验收人员：{0}    备注：{1}", view.InWorker, view.Memo), font, Brushes.Black, left, y);
                // Leaves an extra half line before the table header.
                y += line * 1.5f;
                DrawRow(g, font, left, y, Headers);
                g.DrawLine(Pens.Black, left, y + line - 3, e.MarginBounds.Right, y + line - 3);
                y += line;
                // Stops while two row heights still fit above the bottom margin, leaving room for
                // the closing rule and the total.
                while (nextRow < Lines.Rows.Count && y + line * 2 < e.MarginBounds.Bottom)
                {
                    DataRow row = Lines.Rows[nextRow++];
                    // Decimal values print with two places, so 12.5 becomes 12.50; all other
                    // values use ToString.
                    DrawRow(g, font, left, y, Array.ConvertAll(Columns, c => row[c] is decimal ? ((decimal)row[c]).ToString("0.00") : row[c].ToString()));
                    y += line;
                    // Dividing by Count + 1 keeps the loop below 100. With 3 lines it reports 25,
                    // 50 and 75, and 100 comes only after the total is drawn.
                    ReportTemplate.Completing(nextRow * 100 / (Lines.Rows.Count + 1));
                }
                // A further page is requested while lines remain; it starts again from the title,
                // so the header repeats.
                e.HasMorePages = nextRow < Lines.Rows.Count;
                if (!e.HasMorePages)
                {
                    g.DrawLine(Pens.Black, left, y, e.MarginBounds.Right, y);
                    g.DrawString(string.Format("合计：{0:0.00}", Total), font, Brushes.Black, left, y + 4);
                    ReportTemplate.Completing(100);
                }
            }
        }

        private static void DrawRow(Graphics g, Font font, float left, float y, string[] cells)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                g.DrawString(cells[i], font, Brushes.Black, left, y);
                // Cells start at 0, 200, 330, 390, 470 and 560 from the left margin.
                left += Widths[i];
            }
        }
    }
}
