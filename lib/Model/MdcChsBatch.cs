/*
 * A batch row for the other medicine kind, keyed by ID instead of BarCode, with no batch number,
 * effective date or production date.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 中药库存批次
    /// </summary>
    public class MdcChsBatch
    {
        public string ID { get; set; }
        public int Count { get; set; }
        public float InPrice { get; set; }
        public string SupplyFactoryCode { get; set; }
        public int InCount { get; set; }
        public float OutPrice { get; set; }
        public DateTime InStorageDate { get; set; }
        public string PriceCode { get; set; }
    }
}
