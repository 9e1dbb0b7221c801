/*
 * Stock settings for one barcode item: descriptive fields with their codes, storage bounds,
 * discount and fraction options, and an IsUnSell flag. The bounds and the fraction base are stored
 * without any checks.
 */
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药库存
    /// </summary>
    public class MdcRoom
    {
        public string BarCode { get; set; }
        public string ChsCode { get; set; }
        public string LicenseTitle { get; set; }
        public string Name { get; set; }
        public string ProductionFactoryCode { get; set; }
        public string Standards { get; set; }
        public string TypeCode { get; set; }
        public string UnitCode { get; set; }
        public string DrugFormCode { get; set; }
        public int MaxStorage { get; set; }
        public int MinStorage { get; set; }
        public bool IsDiscount { get; set; }
        public bool IsFraction { get; set; }
        public bool IsUnSell { get; set; }
        public float FractionBase { get; set; }
        public int Discount { get; set; }
    }
}
