/*
 * A combo box with the same FocusMove navigation as TextBoxEx. The second constructor adds it to a
 * designer IContainer, which then owns and disposes it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 可用方向键和回车移动焦点的下拉框
    /// </summary>
    public class Combox : ComboBox
    {
        public Combox()
        {
        }

        public Combox(IContainer container)
        {
            container.Add(this);
        }

        public Control FocusUpControl { get; set; }
        public Control FocusDownControl { get; set; }
        public Control FocusLeftControl { get; set; }
        public Control FocusRightControl { get; set; }
        public Control FocusEnterControl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Text.Length is the caret limit, so Right leaves only when the caret is after the
            // last character. When Up or Down has a target, focus moves there instead of the
            // selected item changing.
            if (FocusMove.Move(e.KeyData, SelectionStart, SelectionStart + SelectionLength, Text.Length,
                FocusUpControl, FocusDownControl, FocusLeftControl, FocusRightControl, FocusEnterControl))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
