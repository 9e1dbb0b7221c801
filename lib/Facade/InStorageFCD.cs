/*
 * Data access for receiving drugs into stock, with a western (Mdc) side and a Chinese (Chs) side
 * that mirror each other. Inbound vouchers are read and numbered here. Their lines wait in
 * InStorage or InChsStorage, are turned into stock rows, batches and history by the To...
 * converters, and are listed through the MdcLines and ChsLines templates, which join dictionary
 * names onto any source query. Every converter goes through Tool.Fill with a lookup built from a
 * grid row, data row, table or view model. Matching names between grid columns, query columns and
 * model properties is therefore what carries values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 药品入库：入库单、等待入库的药品、入库到库存
    /// </summary>
    public class InStorageFCD
    {
        #region 查询语句

        // 西药表格的列：{0} 为数据来源（列名同 InStorage 表，另有 InStorageDate），{1} 为条件
        private const string MdcLines = @"select t.Name as Type, s.Name, u.Name as Unit, s.Count, s.Price, round(s.Count * s.Price::numeric, 2) as InSum,
 p.Name as ProductionFactory, s.LicenseTitle, s.Standards, s.BatchNumber, s.ProductionDate, s.InStorageDate, s.EffectiveDate,
 g.Name as SupplyFactory, j.Name as DrugForm, s.DrugFormCode, s.InDate, s.InStorageID, s.BarCode, s.TypeCode, s.UnitCode,
 s.ProductionFactoryCode, s.SupplyFactoryCode, s.ChsCode, s.Worker
 from ({0}) s
 left join BaseDictionary t on t.Kind='X' and t.NodeType='FL' and t.Code=s.TypeCode
 left join BaseDictionary u on u.Kind='X' and u.NodeType='DW' and u.Code=s.UnitCode
 left join BaseDictionary p on p.Kind='X' and p.NodeType='SC' and p.Code=s.ProductionFactoryCode
 left join BaseDictionary g on g.Kind='X' and g.NodeType='GY' and g.Code=s.SupplyFactoryCode
 left join BaseDictionary j on j.Kind='X' and j.NodeType='JX' and j.Code=s.DrugFormCode
 where {1} order by s.Name";
        /// <summary>
        /// Pending lines have no storage time yet, so a NULL timestamp fills the InStorageDate slot
        /// that MdcLines selects.
        /// </summary>
        private const string MdcPending = "select *, null::timestamp as InStorageDate from InStorage";
        /// <summary>
        /// MdcLines selects s.InStorageDate, so this source needs that column in the history table
        /// itself.
        /// </summary>
        private const string MdcHistory = "select * from InStorageHistory";
        /// <summary>
        /// Stock items in the pending-line shape: Count 0, empty batch and dates, and price and
        /// supplier from the newest batch by BatchID. The lateral join keeps items with no batch,
        /// giving price 0 and no supplier.
        /// </summary>
        private const string MdcStock = @"select r.BarCode, r.Name, r.ChsCode, r.LicenseTitle, r.Standards, r.ProductionFactoryCode, r.TypeCode, r.UnitCode,
 r.DrugFormCode, '' as InStorageID, '' as BatchNumber, 0 as Count, coalesce(b.InPrice, 0) as Price, b.SupplyFactoryCode, null::timestamp as EffectiveDate,
 null::timestamp as ProductionDate, null::timestamp as InDate, null::timestamp as InStorageDate, '' as Worker
 from MdcRoom r left join lateral (select InPrice, SupplyFactoryCode from MdcBatch where BarCode=r.BarCode order by BatchID desc limit 1) b on true";
        /// <summary>
        /// Catalogue items in the same shape with price 0 and no supplier, covering drugs that have
        /// never been stocked.
        /// </summary>
        private const string MdcDictionary = @"select BarCode, Name, ChsCode, LicenseTitle, Standards, ProductionFactoryCode, TypeCode, UnitCode, DrugFormCode,
 '' as InStorageID, '' as BatchNumber, 0 as Count, 0::real as Price, '' as SupplyFactoryCode, null::timestamp as EffectiveDate,
 null::timestamp as ProductionDate, null::timestamp as InDate, null::timestamp as InStorageDate, '' as Worker from MdcDictionary";

        // 中药表格的列：{0} 为数据来源（列名同 InChsStorage 表），{1} 为条件
        private const string ChsLines = @"select t.Name as Type, s.Name, u.Name as Unit, s.Count, s.Price, round(s.Count * s.Price::numeric, 2) as InSum,
 a.Name as ProductionArea, s.Standards, g.Name as SupplyFactory, s.InDate, s.ChsMdcID, s.InStorageID, s.TypeCode, s.UnitCode,
 s.ProductionAreaCode, s.SupplyFactoryCode, s.Worker, s.ChsCode
 from ({0}) s
 left join BaseDictionary t on t.Kind='Z' and t.NodeType='FL' and t.Code=s.TypeCode
 left join BaseDictionary u on u.Kind='Z' and u.NodeType='DW' and u.Code=s.UnitCode
 left join BaseDictionary a on a.Kind='Z' and a.NodeType='CD' and a.Code=s.ProductionAreaCode
 left join BaseDictionary g on g.Kind='Z' and g.NodeType='GY' and g.Code=s.SupplyFactoryCode
 where {1} order by s.Name";
        /// <summary>
        /// No timestamp is added here, because ChsLines does not select InStorageDate.
        /// </summary>
        private const string ChsPending = "select * from InChsStorage";
        private const string ChsHistory = "select * from InChsStorageHistory";
        /// <summary>
        /// Chinese stock in the ChsLines shape, with r.ID shown as ChsMdcID. Price and supplier
        /// come from the newest batch, and items without batches still appear with price 0.
        /// </summary>
        private const string ChsStock = @"select r.ID as ChsMdcID, r.Name, r.ChsCode, r.Standards, r.ProductionAreaCode, r.TypeCode, r.UnitCode, '' as InStorageID,
 0 as Count, coalesce(b.InPrice, 0) as Price, b.SupplyFactoryCode, null::timestamp as InDate, '' as Worker
 from MdcChsRoom r left join lateral (select InPrice, SupplyFactoryCode from MdcChsBatch where ID=r.ID order by BatchID desc limit 1) b on true";
        /// <summary>
        /// Chinese catalogue entries in the same shape, with ID renamed to ChsMdcID and price 0.
        /// </summary>
        private const string ChsDictionary = @"select ID as ChsMdcID, Name, ChsCode, Standards, ProductionAreaCode, TypeCode, UnitCode, '' as InStorageID,
 0 as Count, 0::real as Price, '' as SupplyFactoryCode, null::timestamp as InDate, '' as Worker from MdcChsDictionary";

        private static DataTable MdcTable(string source, string where, params object[] args)
        {
            // The where text is spliced into the SQL, so values go in args as named parameters, as
            // every caller in this class does.
            return DBHelper.Table(string.Format(MdcLines, source, where), args);
        }

        private static DataTable ChsTable(string source, string where, params object[] args)
        {
            return DBHelper.Table(string.Format(ChsLines, source, where), args);
        }

        #endregion

        #region 入库单

        /// <summary>
        /// 单号第二个字母为 'X' 的是西药入库单，其余为中药入库单
        /// </summary>
        private static bool IsMdc(string id)
        {
            // The second character alone picks the side. Any character other than 'X', or an ID
            // that is null or one character long, counts as Chinese.
            return id != null && id.Length > 1 && id[1] == 'X';
        }

        private static DataTable Vouchers(bool isMdc, string where, params object[] args)
        {
            // Inbound types are always joined under Kind 'X', matching CommonFCD.GetInStorageType.
            // The supplier join uses 'X' or 'Z' by voucher side.
            return DBHelper.Table(string.Format(@"select v.ID, v.VoucherNo, v.InWorker, v.Memo, v.InStorageDate, v.VoucherDate,
 t.Name as InStorageType, g.Name as SupplyFactory, v.IsIn from {0} v
 left join BaseDictionary t on t.Kind='X' and t.NodeType='RK' and t.Code=v.InStorageTypeCode
 left join BaseDictionary g on g.Kind='{1}' and g.NodeType='GY' and g.Code=v.SupplyFactoryCode
 where {2}", isMdc ? "MdcInVouchers" : "MdcChsInVouchers", isMdc ? 'X' : 'Z', where), args);
        }

        public DataTable First(string currentID)
        {
            // currentID only chooses the table. The result is that table's lowest ID, or an empty
            // table when it holds no vouchers.
            return Vouchers(IsMdc(currentID), "true order by v.ID limit 1");
        }

        public DataTable Previous(string currentID)
        {
            // Nearest lower ID in text order. An empty result means currentID is already the
            // first.
            return Vouchers(IsMdc(currentID), "v.ID < @id order by v.ID desc limit 1", "@id", currentID);
        }

        public DataTable Next(string currentID)
        {
            // Nearest higher ID in text order; empty when currentID is the last.
            return Vouchers(IsMdc(currentID), "v.ID > @id order by v.ID limit 1", "@id", currentID);
        }

        public DataTable Last(string currentID)
        {
            return Vouchers(IsMdc(currentID), "true order by v.ID desc limit 1");
        }

        public DataTable GetMdcInVouchers(string id)
        {
            // The ID's own second character picks the table, so the lookup only searches the side
            // that character names.
            return Vouchers(IsMdc(id), "v.ID = @id", "@id", id);
        }

        public DataTable GetMdcInVouchersByNo(string voucherNo)
        {
            // More than one voucher can carry the same number, so the rows come back ordered by
            // ID.
            return Vouchers(true, "v.VoucherNo = @no order by v.ID", "@no", voucherNo);
        }

        public DataTable GetMdcChsInVouchersByNo(string voucherNo)
        {
            return Vouchers(false, "v.VoucherNo = @no order by v.ID", "@no", voucherNo);
        }

        public int GetMdcInVouchersCount()
        {
            // Counts every voucher, stored or not.
            return Convert.ToInt32(DBHelper.Scalar("select count(*) from MdcInVouchers"));
        }

        public int GetMdcChsInVouchersCount()
        {
            return Convert.ToInt32(DBHelper.Scalar("select count(*) from MdcChsInVouchers"));
        }

        /// <summary>
        /// 前缀（如 "RX" + yyMMdd）加 3 位流水号，从 "001" 起
        /// </summary>
        public string GetNewMdcInVouchersID(string prefix)
        {
            return NewVoucherID("MdcInVouchers", prefix);
        }

        public string GetNewMdcChsInVouchersID(string prefix)
        {
            return NewVoucherID("MdcChsInVouchers", prefix);
        }

        private static string NewVoucherID(string table, string prefix)
        {
            // Each '_' matches one character, so only IDs exactly three characters longer than the
            // prefix are considered.
            object max = DBHelper.Scalar("select max(ID) from " + table + " where ID like @p || '___'", "@p", prefix);
            // Adds one to the highest serial: a maximum ending in "012" gives "013", and no match
            // gives "001".
            int number = max is DBNull ? 1 : int.Parse(((string)max).Substring(prefix.Length)) + 1;
            return prefix + number.ToString("000");
        }

        public int InsertMdcInVouchers(MdcInVouchers vouchers)
        {
            // Columns are taken from the model's property names.
            return DBHelper.Insert("MdcInVouchers", vouchers);
        }

        public int InsertMdcChsInVouchers(MdcChsInVouchers vouchers)
        {
            return DBHelper.Insert("MdcChsInVouchers", vouchers);
        }

        public int DeleteMdcInVouchers(string id)
        {
            // Deletes the voucher row. Its pending lines are removed by
            // DeleteInStorage(inStorageID).
            return DBHelper.Execute("delete from MdcInVouchers where ID=@id", "@id", id);
        }

        public int DeleteMdcChsInVouchers(string id)
        {
            return DBHelper.Execute("delete from MdcChsInVouchers where ID=@id", "@id", id);
        }

        public bool IsExistMdcInVouchersNo(string voucherNo)
        {
            return DBHelper.Exists("select 1 from MdcInVouchers where VoucherNo=@no", "@no", voucherNo);
        }

        public bool IsExistMdcChsInVouchersByNo(string voucherNo)
        {
            return DBHelper.Exists("select 1 from MdcChsInVouchers where VoucherNo=@no", "@no", voucherNo);
        }

        /// <summary>
        /// 入库单已入库，记下入库时间
        /// </summary>
        public int UpdateMdcInState(string id)
        {
            // The table is chosen from the ID as in the other voucher methods. The time comes from
            // the database clock.
            return DBHelper.Execute("update " + (IsMdc(id) ? "MdcInVouchers" : "MdcChsInVouchers") + " set IsIn=true, InStorageDate=now() where ID=@id", "@id", id);
        }

        #endregion

        #region 西药等待入库

        public DataTable GetInStorage(string inStorageID)
        {
            // Pending lines of one voucher with dictionary names joined. InSum is Count times
            // Price rounded to 2 places, so 3 at 1.255 gives 3.77.
            return MdcTable(MdcPending, "s.InStorageID=@id", "@id", inStorageID);
        }

        public DataTable GetInStorage(string typeCode, string inStorageID)
        {
            // The same lines, limited to one category code.
            return MdcTable(MdcPending, "s.TypeCode=@t and s.InStorageID=@id", "@t", typeCode, "@id", inStorageID);
        }

        /// <summary>
        /// 入库单已经入库的药品
        /// </summary>
        public DataTable GetInStorageByID(string inStorageID)
        {
            return MdcTable(MdcHistory, "s.InStorageID=@id", "@id", inStorageID);
        }

        public DataTable GetInStorageByBarCode(string barCode, string inStorageID)
        {
            // A pending line is identified by barcode and voucher here; the name is not checked.
            return MdcTable(MdcPending, "s.BarCode=@b and s.InStorageID=@id", "@b", barCode, "@id", inStorageID);
        }

        public DataTable GetInStorageByChsCode(string chsCode, string inStorageID)
        {
            // Prefix search on initials, ignoring case, so "amx" finds "AMXL". The input acts as a
            // like pattern, so '%' and '_' in it are wildcards.
            return MdcTable(MdcPending, "upper(s.ChsCode) like upper(@c) || '%' and s.InStorageID=@id", "@c", chsCode, "@id", inStorageID);
        }

        public DataTable GetMdcInStorageByBarCode(string barCode)
        {
            // Searches current stock rather than pending lines, giving a template row with Count 0
            // and the last batch price.
            return MdcTable(MdcStock, "s.BarCode=@b", "@b", barCode);
        }

        public DataTable GetMdcInStorageByChsCode(string chsCode)
        {
            return MdcTable(MdcStock, "upper(s.ChsCode) like upper(@c) || '%'", "@c", chsCode);
        }

        public DataTable GetDictionaryMdcByBarCode(string barCode)
        {
            // Searches the drug catalogue, which holds entries with no stock row.
            return MdcTable(MdcDictionary, "s.BarCode=@b", "@b", barCode);
        }

        public DataTable GetDictionaryMdcByChsCode(string chsCode)
        {
            return MdcTable(MdcDictionary, "upper(s.ChsCode) like upper(@c) || '%'", "@c", chsCode);
        }

        /// <summary>
        /// 采购计划（采购模块写入）
        /// </summary>
        public DataTable GetInterPlan()
        {
            // Plan rows come back with no dictionary joins.
            return DBHelper.Table("select * from InterPlan");
        }

        public InStorage ToInStorage(DataRow row)
        {
            // Copies same-named columns of the row into a new InStorage; columns with no matching
            // property are ignored.
            return (InStorage)Tool.Fill(new InStorage(), Cell(row));
        }

        public bool IsInStorageExistName(string barCode, string name, string inStorageID)
        {
            // A pending line is identified by barcode, name and voucher together; the update and
            // delete methods here use the same three keys.
            return DBHelper.Exists("select 1 from InStorage where BarCode=@b and Name=@n and InStorageID=@id", "@b", barCode, "@n", name, "@id", inStorageID);
        }

        /// <summary>
        /// 该药品已有计划时间为 inDate 的入库记录
        /// </summary>
        public bool IsPlanInStore(string barCode, DateTime inDate)
        {
            // InDate is compared exactly, time included.
            return DBHelper.Exists("select 1 from InStorageHistory where BarCode=@b and InDate=@d", "@b", barCode, "@d", inDate);
        }

        public int InsertInStorage(InStorage inStorage)
        {
            return DBHelper.Insert("InStorage", inStorage);
        }

        /// <summary>
        /// 按条形码、名称和入库单号找到该药品并修改
        /// </summary>
        public int UpdateInStorage(InStorage inStorage)
        {
            // Writes every column, keys included, matching on the model's own BarCode, Name and
            // InStorageID, so the keys stay the same. Moving a line to new keys needs the overload
            // with old values.
            return DBHelper.Update("InStorage", inStorage, DBHelper.Columns(typeof(InStorage)), "BarCode=@BarCode and Name=@Name and InStorageID=@InStorageID");
        }

        /// <summary>
        /// 按原来的条形码和名称找到该药品并修改
        /// </summary>
        public int UpdateInStorage(InStorage inStorage, string inStorageID, string oldBarCode, string oldName)
        {
            // Old keys use distinct parameter names so they do not clash with the model's @BarCode
            // and @Name. The set list can then write the new keys.
            return DBHelper.Update("InStorage", inStorage, DBHelper.Columns(typeof(InStorage)), "BarCode=@oldBarCode and Name=@oldName and InStorageID=@oldID",
                "@oldBarCode", oldBarCode, "@oldName", oldName, "@oldID", inStorageID);
        }

        public int DeleteInStorage(string inStorageID)
        {
            // Removes every pending line of the voucher.
            return DBHelper.Execute("delete from InStorage where InStorageID=@id", "@id", inStorageID);
        }

        public int DeleteInStorage(string barCode, string name, string inStorageID)
        {
            return DBHelper.Execute("delete from InStorage where BarCode=@b and Name=@n and InStorageID=@id", "@b", barCode, "@n", name, "@id", inStorageID);
        }

        #endregion

        #region 西药入库

        public MdcRoom ToMdcRoom(InStorageView view)
        {
            // Reads the view model's properties by name.
            return ToMdcRoom(Property(view));
        }

        public MdcRoom ToMdcRoom(DataGridViewRow row)
        {
            // Reads grid cells by column name; the row must belong to a grid.
            return ToMdcRoom(Cell(row));
        }

        private static MdcRoom ToMdcRoom(Func<string, object> valueOf)
        {
            // Discount starts at 100 and stays there unless the source gives a non-empty Discount.
            return (MdcRoom)Tool.Fill(new MdcRoom { Discount = 100 }, valueOf);
        }

        public MdcBatch ToMdcBatch(InStorageView view)
        {
            return ToMdcBatch(Property(view));
        }

        public MdcBatch ToMdcBatch(DataGridViewRow row)
        {
            return ToMdcBatch(Cell(row));
        }

        /// <summary>
        /// 批次的进价、进货数量即入库的进价、数量；售价和价格代码沿用该药品当前的批次
        /// </summary>
        private static MdcBatch ToMdcBatch(Func<string, object> valueOf)
        {
            // Rename makes InPrice read Price and InCount read Count from the source; every other
            // name is read as itself.
            MdcBatch batch = (MdcBatch)Tool.Fill(new MdcBatch(), Rename(valueOf, "InPrice", "Price", "InCount", "Count"));
            // A second Fill adds OutPrice and PriceCode from the newest batch of the same barcode.
            // It uses batch.BarCode, so it must follow the first Fill. For a drug with no batch
            // the table is empty and both fields keep their defaults.
            return (MdcBatch)Tool.Fill(batch, Cell(DBHelper.Table("select OutPrice, PriceCode from MdcBatch where BarCode=@b order by BatchID desc limit 1", "@b", batch.BarCode)));
        }

        public InStorageHistory ToInStorageHistory(InStorageView view)
        {
            // History takes every property whose name matches one on the view.
            return (InStorageHistory)Tool.Fill(new InStorageHistory(), Property(view));
        }

        public InStorageHistory ToInStorageHistory(DataGridViewRow row)
        {
            return (InStorageHistory)Tool.Fill(new InStorageHistory(), Cell(row));
        }

        /// <summary>
        /// 该药品在 inStorageDate 当天已有入库记录
        /// </summary>
        public bool IsInStoreHistory(string barCode, DateTime inStorageDate)
        {
            // Compares calendar days only, so any time on that day counts.
            return DBHelper.Exists("select 1 from InStorageHistory where BarCode=@b and InStorageDate::date=@d::date", "@b", barCode, "@d", inStorageDate);
        }

        public bool IsMdcRoomExistBarCode(string barCode)
        {
            return DBHelper.Exists("select 1 from MdcRoom where BarCode=@b", "@b", barCode);
        }

        /// <summary>
        /// 修改库存药品的说明信息
        /// </summary>
        public int UpdateMdcRoomInfo(MdcRoom mdcRoom)
        {
            // Only the listed descriptive columns change; other MdcRoom columns keep their stored
            // values.
            return DBHelper.Update("MdcRoom", mdcRoom, "Name,ChsCode,LicenseTitle,Standards,ProductionFactoryCode,TypeCode,UnitCode,DrugFormCode", "BarCode=@BarCode");
        }

        /// <summary>
        /// 修改库存药品的说明信息和库存设置
        /// </summary>
        public int UpdateMdcRoom(MdcRoom mdcRoom)
        {
            // Writes every MdcRoom column, matched by BarCode.
            return DBHelper.Update("MdcRoom", mdcRoom, DBHelper.Columns(typeof(MdcRoom)), "BarCode=@BarCode");
        }

        public int InsertMdcRoom(MdcRoom mdcRoom)
        {
            return DBHelper.Insert("MdcRoom", mdcRoom);
        }

        public int InsertMdcBatch(MdcBatch mdcBatch)
        {
            return DBHelper.Insert("MdcBatch", mdcBatch);
        }

        /// <summary>
        /// 新批次入库后，删除该药品数量已不足 1 的批次
        /// </summary>
        public int InStorageDeleteMdcBatch(string barCode)
        {
            // Removes this barcode's batches whose Count is zero or negative.
            return DBHelper.Execute("delete from MdcBatch where BarCode=@b and Count<=0", "@b", barCode);
        }

        public int InsertInStorageHistory(InStorageHistory history)
        {
            return DBHelper.Insert("InStorageHistory", history);
        }

        /// <summary>
        /// Count 为该药品的库存（各批次之和），售价取最新的批次
        /// </summary>
        public MdcBatchView GetMdcBatchView(string barCode)
        {
            // Count is the sum over all batches as an int, or 0 when there are none. OutPrice
            // comes from the highest BatchID; it is NULL without batches, so Fill leaves it at its
            // default.
            return (MdcBatchView)Tool.Fill(new MdcBatchView(), Cell(DBHelper.Table(@"select coalesce(sum(Count), 0)::int as Count,
 (select OutPrice from MdcBatch where BarCode=@b order by BatchID desc limit 1) as OutPrice from MdcBatch where BarCode=@b", "@b", barCode)));
        }

        public MdcRoomView GetMdcRoomView(string barCode)
        {
            // Takes the whole MdcRoom row. A missing barcode gives a view with only Discount = 100
            // set.
            return (MdcRoomView)Tool.Fill(new MdcRoomView { Discount = 100 }, Cell(DBHelper.Table("select * from MdcRoom where BarCode=@b", "@b", barCode)));
        }

        #endregion

        #region 中药等待入库

        public DataTable GetInChsStorage(string inStorageID)
        {
            // Chinese pending lines, with InSum computed as on the western side.
            return ChsTable(ChsPending, "s.InStorageID=@id", "@id", inStorageID);
        }

        public DataTable GetInChsStorage(string typeCode, string inStorageID)
        {
            return ChsTable(ChsPending, "s.TypeCode=@t and s.InStorageID=@id", "@t", typeCode, "@id", inStorageID);
        }

        public DataTable GetInChsStorageByID(string inStorageID)
        {
            // Lines already moved into stock.
            return ChsTable(ChsHistory, "s.InStorageID=@id", "@id", inStorageID);
        }

        /// <summary>
        /// 各入库单中该 ID 的中药
        /// </summary>
        public DataTable GetInChsStoragById(string chsMdcID)
        {
            // Searches pending lines only; history is not included.
            return ChsTable(ChsPending, "s.ChsMdcID=@i", "@i", chsMdcID);
        }

        public DataTable GetInChsStorageByChsCode(string chsCode, string inStorageID)
        {
            // Same initials prefix search as the western side, limited to one voucher.
            return ChsTable(ChsPending, "upper(s.ChsCode) like upper(@c) || '%' and s.InStorageID=@id", "@c", chsCode, "@id", inStorageID);
        }

        public DataTable GetMdcChsInStorageByID(string chsMdcID)
        {
            // Current Chinese stock by ID, in the pending-line shape.
            return ChsTable(ChsStock, "s.ChsMdcID=@i", "@i", chsMdcID);
        }

        public DataTable GetMdcChsInStorageByChsCode(string chsCode)
        {
            return ChsTable(ChsStock, "upper(s.ChsCode) like upper(@c) || '%'", "@c", chsCode);
        }

        public DataTable GetDictionaryMdcChsByChsCode(string chsCode)
        {
            // Catalogue search by initials; the catalogue side has no ID lookup here.
            return ChsTable(ChsDictionary, "upper(s.ChsCode) like upper(@c) || '%'", "@c", chsCode);
        }

        public DataTable GetInterChsPlan()
        {
            return DBHelper.Table("select * from InterChsPlan");
        }

        public InChsStorage ToInChsStorage(DataRow row)
        {
            return (InChsStorage)Tool.Fill(new InChsStorage(), Cell(row));
        }

        public bool IsInChsStorageExistName(string chsMdcID, string name, string inStorageID)
        {
            // Chinese lines are identified by ID, name and voucher, where the western side uses
            // barcode.
            return DBHelper.Exists("select 1 from InChsStorage where ChsMdcID=@i and Name=@n and InStorageID=@id", "@i", chsMdcID, "@n", name, "@id", inStorageID);
        }

        public bool IsPlanInChsStore(string chsMdcID, DateTime inDate)
        {
            // InDate is compared exactly, time included.
            return DBHelper.Exists("select 1 from InChsStorageHistory where ChsMdcID=@i and InDate=@d", "@i", chsMdcID, "@d", inDate);
        }

        public int InsertInChsStorage(InChsStorage inChsStorage)
        {
            return DBHelper.Insert("InChsStorage", inChsStorage);
        }

        public int UpdateInChsStorage(InChsStorage inChsStorage)
        {
            // Matches on the model's own keys, so they stay the same.
            return DBHelper.Update("InChsStorage", inChsStorage, DBHelper.Columns(typeof(InChsStorage)), "ChsMdcID=@ChsMdcID and Name=@Name and InStorageID=@InStorageID");
        }

        public int UpdateInChsStorage(InChsStorage inChsStorage, string inStorageID, string oldID, string oldName)
        {
            // Old keys use @oldID, @oldName and @oldInStorageID, so the set list can write new
            // keys.
            return DBHelper.Update("InChsStorage", inChsStorage, DBHelper.Columns(typeof(InChsStorage)), "ChsMdcID=@oldID and Name=@oldName and InStorageID=@oldInStorageID",
                "@oldID", oldID, "@oldName", oldName, "@oldInStorageID", inStorageID);
        }

        public int DeleteInChsStorage(string inStorageID)
        {
            return DBHelper.Execute("delete from InChsStorage where InStorageID=@id", "@id", inStorageID);
        }

        /// <summary>
        /// chsMdcID 为 "" 时只按名称和入库单号删除
        /// </summary>
        public int DeleteInChsStorage(string chsMdcID, string name, string inStorageID)
        {
            // Every line matching the conditions is removed, including duplicates of one name
            // within a voucher.
            return DBHelper.Execute("delete from InChsStorage where (@i='' or ChsMdcID=@i) and Name=@n and InStorageID=@id", "@i", chsMdcID, "@n", name, "@id", inStorageID);
        }

        #endregion

        #region 中药入库

        public MdcChsRoom ToMdcChsRoom(InChsStorageView view)
        {
            return ToMdcChsRoom(Property(view));
        }

        public MdcChsRoom ToMdcChsRoom(DataGridViewRow row)
        {
            return ToMdcChsRoom(Cell(row));
        }

        private static MdcChsRoom ToMdcChsRoom(Func<string, object> valueOf)
        {
            // The stock model's ID is read from the source's ChsMdcID, and Discount starts at 100.
            return (MdcChsRoom)Tool.Fill(new MdcChsRoom { Discount = 100 }, Rename(valueOf, "ID", "ChsMdcID"));
        }

        public MdcChsBatch ToMdcChsBatch(InChsStorageView view)
        {
            return ToMdcChsBatch(Property(view));
        }

        public MdcChsBatch ToMdcChsBatch(DataGridViewRow row)
        {
            return ToMdcChsBatch(Cell(row));
        }

        private static MdcChsBatch ToMdcChsBatch(Func<string, object> valueOf)
        {
            // ID comes from ChsMdcID, InPrice from Price and InCount from Count.
            MdcChsBatch batch = (MdcChsBatch)Tool.Fill(new MdcChsBatch(), Rename(valueOf, "ID", "ChsMdcID", "InPrice", "Price", "InCount", "Count"));
            // Then OutPrice and PriceCode come from the newest batch with that ID, which needs the
            // ID filled by the first step.
            return (MdcChsBatch)Tool.Fill(batch, Cell(DBHelper.Table("select OutPrice, PriceCode from MdcChsBatch where ID=@i order by BatchID desc limit 1", "@i", batch.ID)));
        }

        public InChsStorageHistory ToInChsStorageHistory(InChsStorageView view)
        {
            // History takes every property whose name matches one on the view.
            return (InChsStorageHistory)Tool.Fill(new InChsStorageHistory(), Property(view));
        }

        public InChsStorageHistory ToInChsStorageHistory(DataGridViewRow row)
        {
            return (InChsStorageHistory)Tool.Fill(new InChsStorageHistory(), Cell(row));
        }

        public bool IsInChsStoreHistory(string chsMdcID, DateTime inStorageDate)
        {
            // Same calendar day, as in the western history check.
            return DBHelper.Exists("select 1 from InChsStorageHistory where ChsMdcID=@i and InStorageDate::date=@d::date", "@i", chsMdcID, "@d", inStorageDate);
        }

        public bool IsMdcChsRoomExistID(string id)
        {
            return DBHelper.Exists("select 1 from MdcChsRoom where ID=@i", "@i", id);
        }

        public int UpdateMdcChsRoomInfo(MdcChsRoom mdcChsRoom)
        {
            // Only descriptive columns change, matched by ID.
            return DBHelper.Update("MdcChsRoom", mdcChsRoom, "Name,ChsCode,Standards,ProductionAreaCode,TypeCode,UnitCode", "ID=@ID");
        }

        public int UpdateMdcChsRoom(MdcChsRoom mdcChsRoom)
        {
            // Writes every MdcChsRoom column, matched by ID.
            return DBHelper.Update("MdcChsRoom", mdcChsRoom, DBHelper.Columns(typeof(MdcChsRoom)), "ID=@ID");
        }

        public int InsertMdcChsRoom(MdcChsRoom mdcChsRoom)
        {
            return DBHelper.Insert("MdcChsRoom", mdcChsRoom);
        }

        public int InsertMdcChsBatch(MdcChsBatch mdcChsBatch)
        {
            return DBHelper.Insert("MdcChsBatch", mdcChsBatch);
        }

        public int InStorageDeleteChsBatch(string id)
        {
            // Removes this ID's batches whose Count is zero or negative.
            return DBHelper.Execute("delete from MdcChsBatch where ID=@i and Count<=0", "@i", id);
        }

        public int InsertInChsStorageHistory(InChsStorageHistory history)
        {
            return DBHelper.Insert("InChsStorageHistory", history);
        }

        /// <summary>
        /// 还没有中药库存用过的 ID
        /// </summary>
        public int GetNewMdcChsRoomID()
        {
            // The next number after the highest 8-digit ID in Chinese stock and pending lines.
            return CommonFCD.GetNewSysID();
        }

        public MdcChsBatchView GetMdcChsBatchView(string id)
        {
            // The one-row select keeps a result even when there are no batches. Count is then 0
            // and price, supplier code and supplier name are NULL, so Fill leaves those at their
            // defaults.
            return (MdcChsBatchView)Tool.Fill(new MdcChsBatchView(), Cell(DBHelper.Table(@"select (select coalesce(sum(Count), 0)::int from MdcChsBatch where ID=@i) as Count,
 b.InPrice, b.OutPrice, b.SupplyFactoryCode, g.Name as SupplyFactory from (select 1) one
 left join lateral (select * from MdcChsBatch where ID=@i order by BatchID desc limit 1) b on true
 left join BaseDictionary g on g.Kind='Z' and g.NodeType='GY' and g.Code=b.SupplyFactoryCode", "@i", id)));
        }

        #endregion

        #region 入库查询

        /// <summary>
        /// 入库日期在 from 与 to 之间、名称含 text 或拼音码以 text 开头或条形码（中药为 ID）为 text 的入库记录
        /// </summary>
        public DataTable FindInStorageHistory(bool isMdc, DateTime from, DateTime to, string text)
        {
            // Both ends are compared as days, so the to day counts in full. When text is empty,
            // every record in range matches. Otherwise text matches a name substring, an initials
            // prefix or an exact key, and {0} names the key column for each side.
            string where = "s.InStorageDate::date between @from::date and @to::date and (@t='' or s.Name like '%' || @t || '%' or upper(s.ChsCode) like upper(@t) || '%' or s.{0}=@t)";
            return isMdc ? MdcTable(MdcHistory, string.Format(where, "BarCode"), "@from", from, "@to", to, "@t", text)
                : ChsTable(ChsHistory, string.Format(where, "ChsMdcID"), "@from", from, "@to", to, "@t", text);
        }

        #endregion

        #region 取值

        private static Func<string, object> Property(object model)
        {
            // Looks the property up on each call. A name the model lacks gives null, which Fill
            // skips.
            return name =>
            {
                var property = model.GetType().GetProperty(name);
                return property == null ? null : property.GetValue(model);
            };
        }

        private static Func<string, object> Cell(DataGridViewRow row)
        {
            // Uses the owning grid's columns; a missing column gives null.
            return name => row.DataGridView.Columns.Contains(name) ? row.Cells[name].Value : null;
        }

        private static Func<string, object> Cell(DataRow row)
        {
            // A missing column gives null. DBNull values are passed on and then skipped by Fill.
            return name => row.Table.Columns.Contains(name) ? row[name] : null;
        }

        private static Func<string, object> Cell(DataTable table)
        {
            // Only the first row is used. An empty table gives a lookup that returns null for
            // every name, so Fill changes nothing.
            return table.Rows.Count > 0 ? Cell(table.Rows[0]) : (name => null);
        }

        /// <summary>
        /// 按 新名, 原名 依次取另一个名称下的值
        /// </summary>
        private static Func<string, object> Rename(Func<string, object> valueOf, params string[] names)
        {
            // names holds pairs of new name and old name, so with "InPrice", "Price" a request for
            // InPrice reads Price. Only even positions count as new names. Asking for Price, which
            // sits at an odd position, still reads Price.
            return name =>
            {
                int index = Array.IndexOf(names, name);
                return valueOf(index >= 0 && index % 2 == 0 ? names[index + 1] : name);
            };
        }

        #endregion
    }
}
