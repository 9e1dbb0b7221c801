/*
 * Current count and both prices for that kind, with the supplier's display name beside its code.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 中药当前库存与价格
    /// </summary>
    public class MdcChsBatchView
    {
        public int Count { get; set; }
        public float InPrice { get; set; }
        public string SupplyFactory { get; set; }
        public string SupplyFactoryCode { get; set; }
        public float OutPrice { get; set; }
    }
}
