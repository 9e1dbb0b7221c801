using CalmeVik.CSharp.Ctrl;

namespace CalmeVik.BRIMETEC.Ctrl
{
    /// <summary>
    /// 系统通用文本框
    /// </summary>
    public class TextBoxComm : TextBoxEx
    {
    }
}
