/*
 * Holds one stored entry record with the same fields as InStorage plus InStorageDate. It has plain
 * settable properties, no validation, and related items kept only as codes.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药入库记录
    /// </summary>
    public class InStorageHistory
    {
        public string BarCode { get; set; }
        public string BatchNumber { get; set; }
        public string ChsCode { get; set; }
        public int Count { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime InDate { get; set; }
        /// <summary>
        /// The only property InStorage lacks; it is a separate value from InDate, and nothing here
        /// relates the two.
        /// </summary>
        public DateTime InStorageDate { get; set; }
        public string LicenseTitle { get; set; }
        public string Name { get; set; }
        public float Price { get; set; }
        public DateTime ProductionDate { get; set; }
        public string ProductionFactoryCode { get; set; }
        public string Standards { get; set; }
        public string SupplyFactoryCode { get; set; }
        public string TypeCode { get; set; }
        public string UnitCode { get; set; }
        public string Worker { get; set; }
        public string DrugFormCode { get; set; }
        public string InStorageID { get; set; }
    }
}
