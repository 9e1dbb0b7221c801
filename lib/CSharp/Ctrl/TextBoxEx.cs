using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 可用方向键和回车移动焦点的文本框
    /// </summary>
    public class TextBoxEx : TextBox
    {
        public Control FoucUpContrl { get; set; }
        public Control FoucDownContrl { get; set; }
        public Control FoucLeftContrl { get; set; }
        public Control FoucRightContrl { get; set; }
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (FocusMove.Move(e.KeyData, SelectionStart, SelectionStart + SelectionLength, TextLength,
                FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
