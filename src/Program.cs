/*
 * Starts the stock-entry application: Start builds the main window, and Main runs it only when
 * Start returns one.
 */
using System;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Facade;

namespace CalmeVik.BRIMETEC.Windows.EnterStorage
{
    /// <summary>
    /// 药品入库程序的入口
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            InStorageFrm inStorageFrm = Start();
            if (inStorageFrm != null) Application.Run(inStorageFrm);
        }

        /// <summary>
        /// 建立主窗体（其构造函数先要求登录）并在标题上显示进度；取消登录时返回 null，
        /// 因为 Mono 下构造函数里的 Application.Exit 挡不住之后的 Application.Run
        /// </summary>
        internal static InStorageFrm Start()
        {
            InStorageFrm inStorageFrm = new InStorageFrm();
            // A UserID still at -1 after construction ends the program without running the window.
            if (UserLogin.UserID == -1) return null;
            // The base title is captured once, so each update replaces the percent, as in "Title -
            // 40%", instead of appending to it.
            string title = inStorageFrm.Text;
            inStorageFrm.Completed += percent => inStorageFrm.Text = string.Format("{0} - {1}%", title, percent);
            return inStorageFrm;
        }
    }
}
