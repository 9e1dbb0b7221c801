/*
 * Reads the price types and removes or adds stored price rows. MdcPrice rows are keyed by bar code
 * and MdcChsPrice rows by ChsMdcID. Each method sends one statement straight to DBHelper and
 * returns its result unchanged.
 */
using CalmeVik.BRIMETEC.Model;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 库存管理：售价
    /// </summary>
    public class StorageManageFCD
    {
        /// <summary>
        /// 售价类型
        /// </summary>
        public Bind[] GetPriceType()
        {
            return CommonFCD.ToBind(DBHelper.Table("select Code, Name from PriceType order by Code"));
        }

        /// <summary>
        /// Deletes every MdcPrice row with this bar code and passes on the value DBHelper.Execute
        /// returns.
        /// </summary>
        public int DeleteMdcPrice(string barCode)
        {
            return DBHelper.Execute("delete from MdcPrice where BarCode=@b", "@b", barCode);
        }

        /// <summary>
        /// Writes the properties of the price object as a new MdcPrice row through DBHelper.Insert.
        /// </summary>
        public int InsertMdcPrice(MdcPrice price)
        {
            return DBHelper.Insert("MdcPrice", price);
        }

        /// <summary>
        /// Clears all MdcChsPrice rows for one ChsMdcID, which leaves room for fresh inserts.
        /// </summary>
        public int DeleteMdcChsPrice(string chsMdcID)
        {
            return DBHelper.Execute("delete from MdcChsPrice where ChsMdcID=@i", "@i", chsMdcID);
        }

        public int InsertMdcChsPrice(MdcChsPrice price)
        {
            return DBHelper.Insert("MdcChsPrice", price);
        }
    }
}
