/*
 * Defines a right-aligned decimal grid column whose display format follows DecimalLength. Setting
 * it to 2 makes the style "F2", so 3.456 shows as 3.46.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字列，显示 DecimalLength 位小数
    /// </summary>
    public class NumEditDataGridViewColumn : DataGridViewColumn
    {
        private int decimalLength;

        public NumEditDataGridViewColumn() : base(new DataGridViewTextBoxCell())
        {
            ValueType = typeof(decimal);
            DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Going through the property, not the field, sets the initial format to "F0".
            DecimalLength = 0;
        }

        public int DecimalLength
        {
            get { return decimalLength; }
            set
            {
                decimalLength = value;
                DefaultCellStyle.Format = "F" + value;
            }
        }
    }
}
