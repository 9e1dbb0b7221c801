/*
 * Voucher header with display names; it is the type the report takes. ReportTemplate uses IsIn to
 * choose the line lookup and prints the ID, VoucherNo, names, date, worker and memo in the page
 * header.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 入库单（显示名称）
    /// </summary>
    public class MdcInVouchersView
    {
        public string ID { get; set; }
        public string VoucherNo { get; set; }
        public string InWorker { get; set; }
        public string Memo { get; set; }
        public DateTime VoucherDate { get; set; }
        public string InStorageType { get; set; }
        public string InStorageTypeCode { get; set; }
        public string SupplyFactory { get; set; }
        public string SupplyFactoryCode { get; set; }
        public bool IsIn { get; set; }
    }
}
