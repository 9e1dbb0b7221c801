/*
 * Holds the shared key-to-focus logic for TextBoxEx, Combox and DateEdit. Each caller passes its
 * caret range, its text length and five neighbour controls, and suppresses the key when Move
 * returns true.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 输入框之间的焦点移动：上、下、回车移到指定的控件，左、右在光标位于文字开头、末尾时移动
    /// </summary>
    internal static class FocusMove
    {
        /// <summary>
        /// 焦点已移到目标控件时返回 true
        /// </summary>
        internal static bool Move(Keys key, int caretStart, int caretEnd, int length, Control up, Control down, Control left, Control right, Control enter)
        {
            Control target = null;
            // KeyData includes modifiers, so Shift+Up or Ctrl+Enter match no case and never move
            // focus.
            switch (key)
            {
                case Keys.Up: target = up; break;
                case Keys.Down: target = down; break;
                case Keys.Enter: target = enter; break;
                case Keys.Left: if (caretStart == 0) target = left; break;
                case Keys.Right: if (caretEnd >= length) target = right; break;
            }
            // Returns false when no target is set for the key or when Focus refuses, for example
            // on a disabled target.
            return target != null && target.Focus();
        }
    }
}
