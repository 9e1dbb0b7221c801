/*
 * A numeric text box built on TextBoxEx that keeps its text formatted to DecimalLength places.
 * OnKeyPress filters keystrokes, and the text is reformatted on leave and whenever Text or
 * DecimalLength is set. Format output is written through base.Text, which bypasses the overriding
 * setter.
 */
using System.Globalization;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 数字输入框：Text 总是带 DecimalLength 位小数的数字。（Mono 的 TextBox 设置 Text 时先与 Text 比较，
    /// 所以只重写设置，不重写读取。）
    /// </summary>
    public class EditNumBox : TextBoxEx
    {
        private int decimalLength;

        public EditNumBox()
        {
            // With the default of no decimals, the box starts as "0".
            base.Text = Format("");
        }

        public int DecimalLength
        {
            get { return decimalLength; }
            set
            {
                decimalLength = value;
                // Reformats the current text. Changing from 0 to 2 places turns "5" into "5.00";
                // changing back to 0 turns "5.67" into "6" by rounding.
                base.Text = Format(base.Text);
            }
        }

        /// <summary>
        /// 设置时按 DecimalLength 格式化；输入的文字在离开时格式化
        /// </summary>
        public override string Text
        {
            set { base.Text = Format(value); }
        }

        private string Format(string text)
        {
            decimal value;
            // Unparsable text leaves value at 0, so bad input becomes zero with the set places.
            // Parsing is invariant and allows thousands separators, so "1,234.5" reads as 1234.5.
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value);
            return value.ToString("F" + decimalLength, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 只接受数字、开头的负号，以及有小数位时的一个小数点
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Checks the text as it will be once the selection is replaced, so typing '.' over a
            // selected '.' is accepted.
            string rest = base.Text.Remove(SelectionStart, SelectionLength);
            bool allowed = char.IsControl(c) || char.IsDigit(c)
                || (c == '.' && decimalLength > 0 && !rest.Contains("."))
                || (c == '-' && SelectionStart == 0 && !rest.Contains("-"));
            e.Handled = !allowed;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.Text = Format(base.Text);
            base.OnLeave(e);
        }
    }
}
