/*
 * Wraps a masked text box in a date entry control. Its Value is the trimmed box text, an
 * ErrorProvider shows validation messages, and FocusMove supplies arrow and Enter navigation.
 * Setting Value clears any shown error, so an error must be set after the value to stay visible.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 日期输入框（yyyy-MM-dd）。Value 为框中文字，空时为 "    -  -"
    /// </summary>
    public class DateEdit : UserControl
    {
        private const string Empty = "    -  -";
        private readonly MaskedTextBox box = new MaskedTextBox("0000-00-00");
        private readonly ErrorProvider error = new ErrorProvider();

        public Control FocusUpControl { get; set; }
        public Control FocusDownControl { get; set; }
        public Control FocusLeftControl { get; set; }
        public Control FocusRightControl { get; set; }
        public Control FocusEnterControl { get; set; }

        public DateEdit()
        {
            box.PromptChar = ' ';
            // Prompt characters are spaces and the literals are kept. An untouched box therefore
            // reads as spaces and dashes with trailing spaces, and the getter trims these to the
            // Empty form.
            box.TextMaskFormat = MaskFormat.IncludePromptAndLiterals;
            box.Dock = DockStyle.Fill;
            box.KeyDown += (sender, e) =>
            {
                // Passing the caret range and text length lets Left and Right leave only at the
                // ends of the text. A move also suppresses the key so the box does not act on it.
                if (FocusMove.Move(e.KeyData, box.SelectionStart, box.SelectionStart + box.SelectionLength, box.TextLength,
                    FocusUpControl, FocusDownControl, FocusLeftControl, FocusRightControl, FocusEnterControl))
                    e.Handled = e.SuppressKeyPress = true;
            };
            Controls.Add(box);
        }

        /// <summary>
        /// "yyyy-MM-dd"，空时为 "    -  -"；设为 "" 即清空
        /// </summary>
        public string Value
        {
            // TrimEnd drops only trailing prompt spaces; leading spaces of an unfilled year stay
            // in the value.
            get { return box.Text.TrimEnd(); }
            set
            {
                error.SetError(this, "");
                // Assigning "" clears the mask input; any other text is pushed through the mask as
                // given.
                box.Text = value == Empty ? "" : value;
            }
        }

        /// <summary>
        /// 在控件旁显示错误
        /// </summary>
        public void SetError(string message)
        {
            error.SetError(this, message);
        }
    }
}
