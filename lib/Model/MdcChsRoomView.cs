/*
 * Only the editable stock settings of MdcChsRoom, without the identity or descriptive fields;
 * names and types match property for property.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 中药库存设置
    /// </summary>
    public class MdcChsRoomView
    {
        public int MaxStorage { get; set; }
        public int MinStorage { get; set; }
        public bool IsDiscount { get; set; }
        public bool IsFraction { get; set; }
        public float FractionBase { get; set; }
        public int Discount { get; set; }
    }
}
