/*
 * A pending entry line as shown to users: every field of InStorage plus a display name beside each
 * code (ProductionFactory, SupplyFactory, Type, Unit, DrugForm). Each code and its name are
 * independent properties, so changing one alone leaves the pair out of step.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 等待入库的西药（含显示名称）
    /// </summary>
    public class InStorageView
    {
        public string BarCode { get; set; }
        public string BatchNumber { get; set; }
        public string ChsCode { get; set; }
        public int Count { get; set; }
        public DateTime EffectiveDate { get; set; }
        public DateTime InDate { get; set; }
        public string LicenseTitle { get; set; }
        public string Name { get; set; }
        public float Price { get; set; }
        public DateTime ProductionDate { get; set; }
        public string ProductionFactory { get; set; }
        public string ProductionFactoryCode { get; set; }
        public string Standards { get; set; }
        public string SupplyFactory { get; set; }
        public string SupplyFactoryCode { get; set; }
        public string Type { get; set; }
        public string TypeCode { get; set; }
        public string Unit { get; set; }
        public string UnitCode { get; set; }
        public string Worker { get; set; }
        public string DrugForm { get; set; }
        public string DrugFormCode { get; set; }
        public string InStorageID { get; set; }
    }
}
