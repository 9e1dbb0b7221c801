/*
 * Exposes on/off switches stored as rows of the SysDisposition table. Each property runs a new
 * query on every read, so nothing is cached.
 */
namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public static class SysDispositionFCD
    {
        /// <summary>
        /// 使用西药
        /// </summary>
        public static bool Medicine
        {
            get { return Value("Medicine"); }
        }

        /// <summary>
        /// 使用中药
        /// </summary>
        public static bool MedicineChinese
        {
            get { return Value("MedicineChinese"); }
        }

        /// <summary>
        /// 入库数量与库存（负数）合并
        /// </summary>
        public static bool InCountTogether
        {
            get { return Value("InCountTogether"); }
        }

        private static bool Value(string name)
        {
            // A flag is on only when the scalar is a boxed boolean true; null, 1, "true" or any
            // other non-boolean result gives false.
            return true.Equals(DBHelper.Scalar("select Value from SysDisposition where Name=@n", "@n", name));
        }
    }
}
