/*
 * Static helpers. ToChsCode turns a name into uppercase initials by finding each Chinese
 * character's GB2312 code in the sorted Bounds table. Fill copies values from any name-to-value
 * lookup into a model's writable properties, converting types on the way. ToModelValue feeds Fill
 * from the selected grid row; InStorageFCD feeds it from data rows, tables and view models.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 常用工具
    /// </summary>
    public static class Tool
    {
        // GB2312 一级汉字按拼音排序：每个声母首字的区位码，依次对应 Letters 中的字母
        private static readonly int[] Bounds = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        /// <summary>
        /// Letters has one entry fewer than Bounds, so letter i covers codes from Bounds[i] up to,
        /// but not including, Bounds[i+1]. The letters I, U and V have no range.
        /// </summary>
        private const string Letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取名称的拼音首字母，如“阿莫西林”为“AMXL”；字母和数字照留，其余字符略去
        /// </summary>
        public static string ToChsCode(string text)
        {
            StringBuilder code = new StringBuilder();
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            // A null name gives an empty code.
            foreach (char c in text ?? "")
            {
                if (c < 128)
                {
                    if (char.IsLetterOrDigit(c)) code.Append(char.ToUpperInvariant(c));
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // A character GB2312 cannot encode comes back as one replacement byte and is
                // dropped here.
                if (bytes.Length != 2) continue;
                // The first byte is the high part. Bytes 0xC1 and 0xA0 give 193*256+160 = 49568,
                // which lies between Bounds[10] and Bounds[11], so Letters[10], 'L', is appended.
                // Codes outside the whole table append nothing.
                int value = bytes[0] * 256 + bytes[1];
                for (int i = 0; i < Letters.Length; i++)
                {
                    if (value >= Bounds[i] && value < Bounds[i + 1])
                    {
                        code.Append(Letters[i]);
                        break;
                    }
                }
            }
            return code.ToString();
        }

        /// <summary>
        /// 用表格选中行中与属性同名的单元格填写 model，空单元格和表格没有的列不动
        /// </summary>
        public static object ToModelValue(DataGridView grid, object model)
        {
            // Prefers the first selected row and falls back to the current cell's row. With
            // neither, the model comes back untouched.
            DataGridViewRow row = grid.SelectedRows.Count > 0 ? grid.SelectedRows[0] : grid.CurrentRow;
            if (row == null) return model;
            // Property names are matched to column names. A property with no column of that name
            // gets null, which Fill skips.
            return Fill(model, name => grid.Columns.Contains(name) ? row.Cells[name].Value : null);
        }

        /// <summary>
        /// 按属性名取值填写 model 的可写属性，并转换为属性的类型；取不到或为空的属性不动
        /// </summary>
        internal static object Fill(object model, Func<string, object> valueOf)
        {
            foreach (var property in model.GetType().GetProperties())
            {
                // Read-only properties are never looked up.
                object value = property.CanWrite ? valueOf(property.Name) : null;
                // Null, DBNull and values whose text is empty leave the property as it was.
                // Defaults set before Fill, such as Discount = 100, therefore survive.
                if (value == null || value is DBNull || value.ToString() == "") continue;
                Type type = property.PropertyType;
                // A date given as text must be exactly in yyyy-MM-dd form, or ParseExact throws.
                if (type == typeof(DateTime) && !(value is DateTime))
                    value = DateTime.ParseExact(value.ToString(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                // String properties take the value's text. Other types go through
                // Convert.ChangeType, which throws when the value cannot convert, for example
                // "abc" into an int.
                property.SetValue(model, type == typeof(string) ? value.ToString() : Convert.ChangeType(value, type));
            }
            return model;
        }
    }
}
