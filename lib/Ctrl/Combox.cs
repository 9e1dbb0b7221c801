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

        public Control FoucUpContrl { get; set; }
        public Control FoucDownContrl { get; set; }
        public Control FoucLeftContrl { get; set; }
        public Control FoucRightContrl { get; set; }
        public Control FoucEnterContrl { get; set; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (FocusMove.Move(e.KeyData, SelectionStart, SelectionStart + SelectionLength, Text.Length,
                FoucUpContrl, FoucDownContrl, FoucLeftContrl, FoucRightContrl, FoucEnterContrl))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
