/*
 * Records an item already taken into storage. It has the same coded fields as InChsStorage plus
 * InStorageDate, so the waiting record's InDate and the storage date are both kept.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 中药入库记录
    /// </summary>
    public class InChsStorageHistory
    {
        public string ChsMdcID { get; set; }
        public string ChsCode { get; set; }
        public int Count { get; set; }
        public DateTime InDate { get; set; }
        /// <summary>
        /// Date the item entered storage, separate from InDate.
        /// </summary>
        public DateTime InStorageDate { get; set; }
        public string Name { get; set; }
        public float Price { get; set; }
        public string ProductionAreaCode { get; set; }
        public string Standards { get; set; }
        public string SupplyFactoryCode { get; set; }
        public string TypeCode { get; set; }
        public string UnitCode { get; set; }
        public string Worker { get; set; }
        public string InStorageID { get; set; }
    }
}
