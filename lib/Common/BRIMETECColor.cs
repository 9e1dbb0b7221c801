using System.Drawing;

namespace CalmeVik.BRIMETEC.Common
{
    /// <summary>
    /// 系统配色
    /// </summary>
    public static class BRIMETECColor
    {
        /// <summary>
        /// 必填输入框的背景色
        /// </summary>
        public static Color Info
        {
            get { return Color.LemonChiffon; }
        }
    }
}
