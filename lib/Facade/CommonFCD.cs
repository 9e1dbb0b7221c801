/*
 * Static lookups over shared reference data. GetDictionary reads one Kind and NodeType class of
 * BaseDictionary, ordered by code, as Bind items; the named getters fix the class for each use,
 * and Nodes builds a category tree from the FL class. New system barcodes and IDs are issued from
 * the highest value already used across the stock and pending inbound tables. The existence checks
 * query those same table pairs.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 公用的基础信息
    /// </summary>
    public static class CommonFCD
    {
        /// <summary>
        /// 基础字典的一类：kind 为 'X' 西药或 'Z' 中药，nodeType 为 DW/JX/SC/GY/FL/CD/RK
        /// </summary>
        public static Bind[] GetDictionary(char kind, string nodeType)
        {
            return ToBind(DBHelper.Table("select Code, Name from BaseDictionary where Kind=@k and NodeType=@n order by Code",
                "@k", kind.ToString(), "@n", nodeType));
        }

        internal static Bind[] ToBind(DataTable table)
        {
            // Columns are read as Code and Name, a casing DBHelper restores from PostgreSQL's
            // lowercase names. A NULL value becomes an empty string.
            return table.Rows.Cast<DataRow>().Select(r => new Bind { Code = r["Code"].ToString(), Name = r["Name"].ToString() }).ToArray();
        }

        public static Bind[] GetMdsSupplyFactory() { return GetDictionary('X', "GY"); }
        public static Bind[] GetMdsChsSupplyFactory() { return GetDictionary('Z', "GY"); }
        public static Bind[] GetMdsType() { return GetDictionary('X', "FL"); }
        public static Bind[] GetMdsUnit() { return GetDictionary('X', "DW"); }
        public static Bind[] GetMdsDrugForm() { return GetDictionary('X', "JX"); }
        public static Bind[] GetMdsChsType() { return GetDictionary('Z', "FL"); }
        public static Bind[] GetMdsChsUnit() { return GetDictionary('Z', "DW"); }

        /// <summary>
        /// 入库类型，西药中药共用（存于 'X' 下）
        /// </summary>
        public static Bind[] GetInStorageType() { return GetDictionary('X', "RK"); }

        public static TreeNode GetMdcNodes() { return Nodes('X'); }
        public static TreeNode GetMdcChsNodes() { return Nodes('Z'); }

        /// <summary>
        /// 分类树：根节点（Tag 为 null）表示全部，子节点 Text 为分类名称，Tag 为分类代码
        /// </summary>
        private static TreeNode Nodes(char kind)
        {
            TreeNode root = new TreeNode("全部");
            foreach (Bind bind in GetDictionary(kind, "FL"))
                root.Nodes.Add(new TreeNode(bind.Name) { Tag = bind.Code });
            root.Expand();
            return root;
        }

        /// <summary>
        /// 系统条形码 "SYS_" + 大写字母 + 5 位数字，取已用的最大一个的下一个
        /// </summary>
        public static string GetNewSysBarCode()
        {
            // Takes the text maximum over both tables. The pattern gives every code the same
            // length and layout, so text order follows the letter and then the number.
            object max = DBHelper.Scalar("select max(BarCode) from (select BarCode from MdcRoom union select BarCode from InStorage) b where BarCode ~ '^SYS_[A-Z][0-9]{5}$'");
            // max over no rows is NULL, which ExecuteScalar returns as DBNull.
            if (max is DBNull) return "SYS_A00001";
            string last = (string)max;
            // The letter sits at index 4 and the digits start at index 5, after the four-character
            // prefix. "SYS_B00042" gives letter B and number 43, so the result is "SYS_B00043".
            int number = int.Parse(last.Substring(5)) + 1;
            char letter = last[4];
            // Past 99999 the letter advances and the number restarts at 0, so "SYS_A99999" is
            // followed by "SYS_B00000".
            if (number > 99999)
            {
                letter++;
                number = 0;
            }
            return "SYS_" + letter + number.ToString("00000");
        }

        public static bool IsSysExistBarCode(string barCode)
        {
            // True when the barcode is in stock or on any pending inbound line.
            return DBHelper.Exists("select 1 from MdcRoom where BarCode=@b union select 1 from InStorage where BarCode=@b", "@b", barCode);
        }

        /// <summary>
        /// 中药的 8 位系统 ID，取库存和待入库中最大的一个加一
        /// </summary>
        public static int GetNewSysID()
        {
            // Only 8-digit IDs count. The result is an int, so "00000123" is followed by 124,
            // returned without padding.
            return Convert.ToInt32(DBHelper.Scalar("select coalesce(max(ID::int), 0) + 1 from (select ID from MdcChsRoom union select ChsMdcID from InChsStorage) i where ID ~ '^[0-9]{8}$'"));
        }

        public static bool IsSysExistID(string id)
        {
            return DBHelper.Exists("select 1 from MdcChsRoom where ID=@i union select 1 from InChsStorage where ChsMdcID=@i", "@i", id);
        }
    }
}
