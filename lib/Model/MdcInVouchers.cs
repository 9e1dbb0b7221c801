/*
 * Entry voucher header: ID, VoucherNo, worker, memo, date, entry-type and supplier codes, and
 * IsIn. MdcInVouchersView adds names for the two codes.
 */
using System;
namespace CalmeVik.BRIMETEC.Model
{
    /// <summary>
    /// 西药入库单
    /// </summary>
    public class MdcInVouchers
    {
        public string ID { get; set; }
        public string VoucherNo { get; set; }
        public string InWorker { get; set; }
        public string Memo { get; set; }
        public DateTime VoucherDate { get; set; }
        public string InStorageTypeCode { get; set; }
        public string SupplyFactoryCode { get; set; }
        public bool IsIn { get; set; }
    }
}
