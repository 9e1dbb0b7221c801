/*
 * A reduced batch projection holding just the count and the sale price.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药当前库存与售价
    /// </summary>
    public class MdcBatchView
    {
        public int Count { get; set; }
        public float OutPrice { get; set; }
    }
}
