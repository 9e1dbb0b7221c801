namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 药品库存权限
    /// </summary>
    public class MdcRoomPermission
    {
        /// <summary>
        /// all 为 true 时拥有全部权限
        /// </summary>
        public MdcRoomPermission(bool all)
        {
            Excel = all;
        }

        public bool Excel { get; set; }
    }
}
