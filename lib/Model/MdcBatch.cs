/*
 * One stock batch row keyed by BarCode and BatchNumber, with entry price and count beside sale
 * price and current count. Count and InCount are separate fields with no link enforced between
 * them.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药库存批次
    /// </summary>
    public class MdcBatch
    {
        public string BarCode { get; set; }
        public int Count { get; set; }
        public string BatchNumber { get; set; }
        public float InPrice { get; set; }
        public string SupplyFactoryCode { get; set; }
        public int InCount { get; set; }
        public float OutPrice { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime ProductionDate { get; set; }
        public DateTime InStorageDate { get; set; }
        public string PriceCode { get; set; }
    }
}
