/*
 * The six stock-setting properties of MdcRoom, without barcode or descriptive fields; they match
 * MdcChsRoomView property for property.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药库存设置
    /// </summary>
    public class MdcRoomView
    {
        public int MaxStorage { get; set; }
        public int MinStorage { get; set; }
        public bool IsDiscount { get; set; }
        public bool IsFraction { get; set; }
        public float FractionBase { get; set; }
        public int Discount { get; set; }
    }
}
