/*
 * Checks the data layer and the shared helpers against a test PostgreSQL database that is rebuilt
 * before every test. Coverage includes pinyin codes, filling a model from a selected grid row,
 * permission subtrees, and generation of system bar codes and IDs. It also covers dictionary
 * lookup, voucher numbering and stepping, the column shape of empty lookups, booking a receipt
 * line into stock, batches and history, history checks by date, and deletion by name and voucher.
 * Expected values are derived from the rows each test inserts into the empty tables.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.BRIMETEC.Common;
using CalmeVik.BRIMETEC.Facade;
using CalmeVik.BRIMETEC.Model;
using Xunit;

namespace EnterStorage.Tests
{
    /// <summary>
    /// 数据层和工具的规则
    /// </summary>
    public class FacadeTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own facade and
        /// its own database reset.
        /// </summary>
        readonly InStorageFCD fcd = new InStorageFCD();

        public FacadeTests()
        {
            Db.Reset();
        }

        [Fact]
        public void ToChsCodeTakesPinyinInitialsAndKeepsLettersAndDigits()
        {
            // Each Chinese character gives its uppercase pinyin initial, Latin letters are
            // uppercased, digits are kept and the space is dropped. For example, the second name
            // gives "WSSC100MG".
            Assert.Equal("AMXL", Tool.ToChsCode("阿莫西林"));
            Assert.Equal("WSSC100MG", Tool.ToChsCode("维生素C 100mg"));
        }

        [Fact]
        public void ToModelValueFillsFromTheSelectedRowAndLeavesEmptyCellsAlone()
        {
            Ui.Run(() =>
            {
                var grid = new DataGridView { AllowUserToAddRows = false };
                // Column names match model property names, which is how ToModelValue pairs cells
                // with properties.
                foreach (string name in new[] { "Name", "Count", "Price", "InDate", "Standards" }) grid.Columns.Add(name, name);
                grid.Rows.Add("甲", 1, 1f, "2026-01-01", "片");
                // The second row holds strings that must be converted to the property types ("12"
                // to 12, "2.5" to 2.5f, the date text to a DateTime). Its empty Standards cell
                // must leave the preset value alone.
                grid.Rows.Add("乙", "12", "2.5", "2026-12-01", "");
                new Form { Controls = { grid } }.Show();
                // Only row 1 is selected, so every value must come from it and none from row 0.
                grid.Rows[1].Selected = true;
                // Unit has no column at all, so its preset "盒" must survive unchanged.
                var view = (InStorageView)Tool.ToModelValue(grid, new InStorageView { Standards = "原规格", Unit = "盒" });
                Assert.Equal("乙", view.Name);
                Assert.Equal(12, view.Count);
                Assert.Equal(2.5f, view.Price);
                Assert.Equal(new DateTime(2026, 12, 1), view.InDate);
                Assert.Equal("原规格", view.Standards);
                Assert.Equal("盒", view.Unit);
            });
        }

        [Fact]
        public void RolePermissionSubCodeHoldsOnlyThatRolesSubtree()
        {
            // Role 5 holds two codes under X13. Z1301 has a different prefix, X1101 belongs to
            // another subtree, and X1303 belongs to role 6, so all three are left out.
            Db.Execute("insert into RolePermission values (5, 'X1301'), (5, 'X1302'), (5, 'Z1301'), (5, 'X1101'), (6, 'X1303')");
            DataTable table = new UserFCD().GetRolePermissionSubCode(5, "X13");
            Assert.Equal(new[] { "X1301", "X1302" }, table.Rows.Cast<DataRow>().Select(r => (string)r["Code"]));
        }

        [Fact]
        public void SystemBarCodesAndIDsAreNeverOnesInUse()
        {
            // With no rows anywhere, numbering starts at 1 under letter A.
            Assert.Equal("SYS_A00001", CommonFCD.GetNewSysBarCode());
            // The highest code in use across MdcRoom and InStorage is A00010, so the next one is
            // A00011. SYS_X1 does not fit the letter-plus-five-digits form and does not count.
            Db.Execute("insert into MdcRoom (BarCode, Name) values ('SYS_A00009', '甲'), ('SYS_X1', '乙')");
            Db.Execute("insert into InStorage (InStorageID, BarCode, Name) values ('RX1', 'SYS_A00010', '丙')");
            Assert.Equal("SYS_A00011", CommonFCD.GetNewSysBarCode());
            Assert.True(CommonFCD.IsSysExistBarCode("SYS_A00010"));
            Assert.False(CommonFCD.IsSysExistBarCode("SYS_A00011"));
            // Once A99999 is used, the letter advances and the digits restart: B00000.
            Db.Execute("insert into MdcRoom (BarCode, Name) values ('SYS_A99999', '丁')");
            Assert.Equal("SYS_B00000", CommonFCD.GetNewSysBarCode());

            // System IDs start at 1 when empty. The numeric maximum across MdcChsRoom and
            // InChsStorage is 7, so the next is 8, and "ABC" is not counted. GetNewMdcChsRoomID
            // gives the same value.
            Assert.Equal(1, CommonFCD.GetNewSysID());
            Db.Execute("insert into MdcChsRoom (ID, Name) values ('00000005', '甲'), ('ABC', '乙')");
            Db.Execute("insert into InChsStorage (InStorageID, ChsMdcID, Name) values ('RZ1', '00000007', '丙')");
            Assert.Equal(8, CommonFCD.GetNewSysID());
            Assert.Equal(8, fcd.GetNewMdcChsRoomID());
            Assert.True(CommonFCD.IsSysExistID("00000007"));
            Assert.False(CommonFCD.IsSysExistID("00000008"));
        }

        [Fact]
        public void DictionaryCodeIsFoundByNameWithinKindAndNode()
        {
            // The same name appears under three kind and node pairs. The lookup returns the code
            // of the pair asked for, and "" when the name is absent.
            Db.Execute("insert into BaseDictionary values ('X', 'DW', '01', '盒'), ('Z', 'DW', '02', '盒'), ('X', 'JX', '03', '盒')");
            var baseInfo = new BaseInfoFCD();
            Assert.Equal("01", baseInfo.GetDictionaryCode('X', "DW", "盒"));
            Assert.Equal("02", baseInfo.GetDictionaryCode('Z', "DW", "盒"));
            Assert.Equal("", baseInfo.GetDictionaryCode('X', "DW", "瓶"));
        }

        [Fact]
        public void VouchersAreNumberedAndPagedWithinTheirKind()
        {
            // With no vouchers the counter under a prefix starts at 001.
            Assert.Equal("RX261213001", fcd.GetNewMdcInVouchersID("RX261213"));
            foreach (string id in new[] { "RX261212005", "RX261213001", "RX261213002" })
                fcd.InsertMdcInVouchers(new MdcInVouchers { ID = id, VoucherNo = "FP" + id, VoucherDate = DateTime.Now });
            fcd.InsertMdcChsInVouchers(new MdcChsInVouchers { ID = "RZ261213001", VoucherNo = "FPZ", VoucherDate = DateTime.Now });
            // Under the prefix, 001 and 002 exist, so the next is 003. Western and Chinese
            // vouchers keep separate counters and separate counts.
            Assert.Equal("RX261213003", fcd.GetNewMdcInVouchersID("RX261213"));
            Assert.Equal("RZ261213002", fcd.GetNewMdcChsInVouchersID("RZ261213"));
            Assert.Equal(3, fcd.GetMdcInVouchersCount());
            Assert.Equal(1, fcd.GetMdcChsInVouchersCount());

            // Gives the ID of the first row, or null when a lookup returns no rows.
            Func<DataTable, string> id0 = t => t.Rows.Count == 0 ? null : (string)t.Rows[0]["ID"];
            // First and Last take their voucher kind from the argument's leading letters and
            // return the ends of that kind. Previous and Next step one ID at a time, and stepping
            // past the last ID returns an empty table.
            Assert.Equal("RX261212005", id0(fcd.First("RX0101000")));
            Assert.Equal("RX261213002", id0(fcd.Last("RX0101000")));
            Assert.Equal("RX261213001", id0(fcd.Previous("RX261213002")));
            Assert.Equal("RX261213002", id0(fcd.Next("RX261213001")));
            Assert.Null(id0(fcd.Next("RX261213002")));
            Assert.Equal("RZ261213001", id0(fcd.Last("RZ0101000")));
            // GetMdcInVouchers also finds the Chinese voucher by its ID. The invoice number check
            // is kept per kind, so the Chinese check does not see a western number.
            Assert.Equal("RZ261213001", id0(fcd.GetMdcInVouchers("RZ261213001")));
            Assert.True(fcd.IsExistMdcInVouchersNo("FPRX261213001"));
            Assert.False(fcd.IsExistMdcChsInVouchersByNo("FPRX261213001"));

            // Marking the voucher as stored sets IsIn to true and fills InStorageDate.
            fcd.UpdateMdcInState("RZ261213001");
            DataRow voucher = fcd.GetMdcInVouchers("RZ261213001").Rows[0];
            Assert.True(bool.Parse(voucher["IsIn"].ToString()));
            Assert.NotEqual("", voucher["InStorageDate"].ToString());
        }

        [Fact]
        public void EmptyLookupsStillCarryEveryGridColumn()
        {
            // Each lookup below, run against empty tables, must still return these columns in this
            // order.
            string[] western = { "Type", "Name", "Unit", "Count", "Price", "InSum", "ProductionFactory", "LicenseTitle", "Standards", "BatchNumber", "ProductionDate",
                "InStorageDate", "EffectiveDate", "SupplyFactory", "DrugForm", "DrugFormCode", "InDate", "InStorageID", "BarCode", "TypeCode", "UnitCode",
                "ProductionFactoryCode", "SupplyFactoryCode", "ChsCode", "Worker" };
            string[] chinese = { "Type", "Name", "Unit", "Count", "Price", "InSum", "ProductionArea", "Standards", "SupplyFactory", "InDate", "ChsMdcID",
                "InStorageID", "TypeCode", "UnitCode", "ProductionAreaCode", "SupplyFactoryCode", "Worker", "ChsCode" };
            Func<DataTable, string[]> columns = t => t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            foreach (DataTable table in new[] { fcd.GetInStorageByBarCode("******", "***"), fcd.GetMdcInStorageByBarCode("******"), fcd.GetDictionaryMdcByBarCode("******"), fcd.GetInStorageByID("***") })
            {
                Assert.Equal(0, table.Rows.Count);
                Assert.Equal(western, columns(table));
            }
            foreach (DataTable table in new[] { fcd.GetInChsStorageByChsCode("******", "****"), fcd.GetMdcChsInStorageByID("******"), fcd.GetInChsStoragById("******"), fcd.GetDictionaryMdcChsByChsCode("******") })
            {
                Assert.Equal(0, table.Rows.Count);
                Assert.Equal(chinese, columns(table));
            }
            // The voucher lookups share this column set, even when nothing is found.
            Assert.Equal(new[] { "ID", "VoucherNo", "InWorker", "Memo", "InStorageDate", "VoucherDate", "InStorageType", "SupplyFactory", "IsIn" }, columns(fcd.Last("RX0101000")));
        }

        [Fact]
        public void BookingALineLeavesStockBatchesHistoryAndTheVoucherRight()
        {
            Db.Execute("insert into BaseDictionary values ('X', 'GY', '01', '供应商甲')");
            Db.Execute("insert into MdcRoom (BarCode, Name) values ('6901', '旧名')");
            // The bar code has one emptied batch (count 0) and one with 3 left, both with sale
            // price 4.5 and price code "02".
            Db.Execute("insert into MdcBatch (BarCode, Count, InPrice, OutPrice, PriceCode) values ('6901', 0, 2, 4.5, '02'), ('6901', 3, 2, 4.5, '02')");
            var view = new InStorageView { BarCode = "6901", Name = "阿莫西林", Count = 10, Price = 2.5f, SupplyFactoryCode = "01", InStorageID = "RX1", InDate = DateTime.Today };
            // A pending receipt line for voucher RX1, which the booking below removes.
            fcd.InsertInStorage(new InStorage { BarCode = "6901", Name = "阿莫西林", Count = 10, Price = 2.5f, InStorageID = "RX1" });

            MdcRoom room = fcd.ToMdcRoom(view);
            // The batch takes its count and buy price from the view, and its sale price and price
            // code from the existing batches of the same bar code.
            MdcBatch batch = fcd.ToMdcBatch(view);
            InStorageHistory history = fcd.ToInStorageHistory(view);
            batch.InStorageDate = history.InStorageDate = DateTime.Now;
            Assert.Equal(10, batch.InCount);
            Assert.Equal(2.5f, batch.InPrice);
            Assert.Equal(4.5f, batch.OutPrice);
            Assert.Equal("02", batch.PriceCode);
            Assert.True(fcd.IsMdcRoomExistBarCode("6901"));
            // UpdateMdcRoomInfo renames the room to the view's name and reports one affected row.
            Assert.Equal(1, fcd.UpdateMdcRoomInfo(room));
            Assert.Equal(1, fcd.InsertMdcBatch(batch));
            // After the insert there are three batches. Removing the emptied one leaves two, and
            // the stock becomes 3 + 10 = 13.
            fcd.InStorageDeleteMdcBatch("6901");
            fcd.InsertInStorageHistory(history);
            // Deleting the pending line empties GetInStorage("RX1"). GetInStorageByID still
            // returns the booked history row, with the supplier name resolved from code 01 and
            // InSum = 10 × 2.5 = 25.
            fcd.DeleteInStorage("6901", "阿莫西林", "RX1");

            Assert.Equal("阿莫西林", Db.Scalar("select Name from MdcRoom where BarCode='6901'"));
            Assert.Equal(2, Convert.ToInt32(Db.Scalar("select count(*) from MdcBatch where BarCode='6901'")));
            MdcBatchView stock = fcd.GetMdcBatchView("6901");
            Assert.Equal(13, stock.Count);
            Assert.Equal(0, fcd.GetInStorage("RX1").Rows.Count);
            DataRow booked = fcd.GetInStorageByID("RX1").Rows[0];
            Assert.Equal("供应商甲", booked["SupplyFactory"]);
            Assert.Equal(25m, booked["InSum"]);
            // An unknown bar code gives a batch view count of 0 and a room view discount of 100.
            Assert.Equal(0, fcd.GetMdcBatchView("6999").Count);
            Assert.Equal(100, fcd.GetMdcRoomView("6999").Discount);
        }

        [Fact]
        public void HistoryChecksMatchTheReceiptDayAndThePlannedDate()
        {
            var day = new DateTime(2026, 12, 13);
            // Receipt times fall at 15:00 and 09:00 on the same day, and the planned date is three
            // days earlier.
            fcd.InsertInStorageHistory(new InStorageHistory { BarCode = "6901", Name = "甲", InStorageDate = day.AddHours(15), InDate = day.AddDays(-3) });
            fcd.InsertInChsStorageHistory(new InChsStorageHistory { ChsMdcID = "00000001", Name = "乙", InStorageDate = day.AddHours(9), InDate = day.AddDays(-3) });
            // Receipt checks compare only the calendar day. 08:00 and 23:00 on that day match even
            // though the stored times differ, while the day before or after does not, and neither
            // does another code.
            Assert.True(fcd.IsInStoreHistory("6901", day.AddHours(8)));
            Assert.False(fcd.IsInStoreHistory("6901", day.AddDays(1)));
            Assert.False(fcd.IsInStoreHistory("6902", day));
            Assert.True(fcd.IsInChsStoreHistory("00000001", day.AddHours(23)));
            Assert.False(fcd.IsInChsStoreHistory("00000001", day.AddDays(-1)));

            // Plan checks compare the planned date, not the receipt day.
            Assert.True(fcd.IsPlanInStore("6901", day.AddDays(-3)));
            Assert.False(fcd.IsPlanInStore("6901", day));
            Assert.True(fcd.IsPlanInChsStore("00000001", day.AddDays(-3)));
            Assert.False(fcd.IsPlanInChsStore("00000002", day.AddDays(-3)));
        }

        [Fact]
        public void DeleteInChsStorageWithAnEmptyIDMatchesByNameAndVoucher()
        {
            foreach (var line in new[] { new[] { "00000001", "黄连", "RZ1" }, new[] { "00000002", "黄连", "RZ2" }, new[] { "00000003", "黄芩", "RZ1" }, new[] { "00000004", "黄连", "RZ1" } })
                fcd.InsertInChsStorage(new InChsStorage { ChsMdcID = line[0], Name = line[1], InStorageID = line[2] });
            // Given an ID, only that line goes, so 4 lines become 3.
            fcd.DeleteInChsStorage("00000004", "黄连", "RZ1");
            Assert.Equal(3, Convert.ToInt32(Db.Scalar("select count(*) from InChsStorage")));
            fcd.DeleteInChsStorage("", "黄连", "RZ1");
            Assert.Equal(new[] { "00000002", "00000003" }, Db.Scalar("select string_agg(ChsMdcID, ',' order by ChsMdcID) from InChsStorage").ToString().Split(','));
        }
    }
}
