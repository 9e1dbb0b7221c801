/*
 * Holds a user's stock-entry rights as eleven independent boolean flags. Nothing here enforces
 * them, so enforcement lies with the code that reads them.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 用户的药品入库权限
    /// </summary>
    public class InStoragePermission
    {
        /// <summary>
        /// Leaves every flag false, which is the bool default.
        /// </summary>
        public InStoragePermission()
        {
        }

        /// <summary>
        /// all 为 true 时拥有全部权限
        /// </summary>
        public InStoragePermission(bool all)
        {
            // The chained assignment gives all eleven flags the single value of all.
            View = Add = Delete = Edit = Excel = InStorageItem = Load = Find = CreateDB = Order = Report = all;
        }

        public bool View { get; set; }
        public bool Add { get; set; }
        public bool Delete { get; set; }
        public bool Edit { get; set; }
        public bool Excel { get; set; }
        public bool InStorageItem { get; set; }
        public bool Load { get; set; }
        public bool Find { get; set; }
        public bool CreateDB { get; set; }
        public bool Order { get; set; }
        public bool Report { get; set; }
    }
}
