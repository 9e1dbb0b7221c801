/*
 * A text box that hands arrow and Enter keys to FocusMove. When focus moves, the key is marked
 * handled and the base handler is skipped, so neither the box nor KeyDown subscribers see it.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 可用方向键和回车移动焦点的文本框
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public Control FocusUpControl { get; set; }
        public Control FocusDownControl { get; set; }
        public Control FocusLeftControl { get; set; }
        public Control FocusRightControl { get; set; }
        public Control FocusEnterControl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Left moves only when the selection starts at 0, and Right only when the selection
            // ends at the text length.
            if (FocusMove.Move(e.KeyData, SelectionStart, SelectionStart + SelectionLength, TextLength,
                FocusUpControl, FocusDownControl, FocusLeftControl, FocusRightControl, FocusEnterControl))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
