/*
 * Maintains the BaseDictionary table, whose rows are identified by Kind (from mdcType), NodeType
 * and Code and carry a Name. Each method runs parameterized SQL through DBHelper; the writes
 * return the affected row count, and the lookup returns a code.
 */
using System;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// 基础字典维护
    /// </summary>
    public class BaseInfoFCD
    {
        /// <summary>
        /// 按名称取字典代码，没有该名称时为 ""
        /// </summary>
        public string GetDictionaryCode(char mdcType, string nodeType, string name)
        {
            object code = DBHelper.Scalar("select Code from BaseDictionary where Kind=@k and NodeType=@n and Name=@name", "@k", mdcType.ToString(), "@n", nodeType, "@name", name);
            // When several rows share the name, the first row the database returns is used.
            return code == null ? "" : (string)code;
        }

        /// <summary>
        /// 新增一项，代码取该类已用的最大数字代码加一（6 位）
        /// </summary>
        public int InsertDictionary(char mdcType, string nodeType, string name)
        {
            object[] args = { "@k", mdcType.ToString(), "@n", nodeType, "@name", name };
            // Only all-digit codes count. With codes "000007", "000012" and "ABC", the next code
            // is 13, written as "000013". An empty class starts at 1.
            int code = Convert.ToInt32(DBHelper.Scalar("select coalesce(max(Code::int), 0) + 1 from BaseDictionary where Kind=@k and NodeType=@n and Code ~ '^[0-9]+$'", args));
            // The insert lists no column names, so it depends on the table's column order being
            // Kind, NodeType, Code, Name.
            return DBHelper.Execute("insert into BaseDictionary values (@k, @n, @c, @name)", "@k", mdcType.ToString(), "@n", nodeType, "@c", code.ToString("000000"), "@name", name);
        }

        public int UpdateDictionary(char mdcType, string nodeType, string code, string name)
        {
            return DBHelper.Execute("update BaseDictionary set Name=@name where Kind=@k and NodeType=@n and Code=@c", "@k", mdcType.ToString(), "@n", nodeType, "@c", code, "@name", name);
        }

        public int DeleteDictionary(char mdcType, string nodeType, string code)
        {
            return DBHelper.Execute("delete from BaseDictionary where Kind=@k and NodeType=@n and Code=@c", "@k", mdcType.ToString(), "@n", nodeType, "@c", code);
        }
    }
}
