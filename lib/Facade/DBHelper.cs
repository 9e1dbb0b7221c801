/*
 * A thin static layer over Npgsql. Each query method opens a new connection from the BRIMETEC
 * connection string, runs one command and closes it, so calls share no connection or transaction.
 * Parameters arrive as a flat name, value, name, value array. Insert, Update and Columns build SQL
 * from a model's public properties, whose names must therefore match table columns. Table renames
 * result columns to model casing through ColumnNames.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;

namespace CalmeVik.BRIMETEC.Facade
{
    /// <summary>
    /// PostgreSQL 数据访问（代替原来的数据库服务器），连接串为配置文件中的 "BRIMETEC"。
    /// 参数按名称、值依次传入，如 Table("select * from MdcRoom where BarCode=@b", "@b", barCode)。
    /// </summary>
    internal static class DBHelper
    {
        // PostgreSQL 把列名转为小写，查询结果的列名按模型的属性名还原大小写，表格才能按名称绑定
        private static readonly Dictionary<string, string> ColumnNames = typeof(DBHelper).Assembly.GetTypes()
            .Where(t => t.Namespace == "CalmeVik.BRIMETEC.Model" || t == typeof(Bind))
            .SelectMany(t => t.GetProperties()).Select(p => p.Name).Concat(new[] { "InSum" })
            .Distinct().ToDictionary(n => n.ToLowerInvariant());

        private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            // Reads the pairs two at a time, so an odd-length array throws at its last name. A
            // null value is sent as DBNull, which becomes SQL NULL.
            for (int i = 0; i < args.Length; i += 2)
                command.Parameters.AddWithValue((string)args[i], args[i + 1] ?? (object)DBNull.Value);
            return command;
        }

        private static NpgsqlConnection Open()
        {
            // Throws if the configuration file has no BRIMETEC entry.
            NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["BRIMETEC"].ConnectionString);
            connection.Open();
            return connection;
        }

        public static DataTable Table(string sql, params object[] args)
        {
            DataTable table = new DataTable();
            // The connection is closed as soon as Fill finishes, before any columns are renamed.
            using (NpgsqlConnection connection = Open())
                new NpgsqlDataAdapter(Command(connection, sql, args)).Fill(table);
            foreach (DataColumn column in table.Columns)
            {
                string name;
                // Names not in ColumnNames, such as an alias no model declares, stay lowercase.
                if (ColumnNames.TryGetValue(column.ColumnName, out name)) column.ColumnName = name;
            }
            return table;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection connection = Open())
                return Command(connection, sql, args).ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] args)
        {
            // Gives null when the query returns no rows and DBNull when the first value is NULL;
            // callers check for the one their query can produce.
            using (NpgsqlConnection connection = Open())
                return Command(connection, sql, args).ExecuteScalar();
        }

        public static bool Exists(string sql, params object[] args)
        {
            // Runs the full query into a table and tests for at least one row.
            return Table(sql, args).Rows.Count > 0;
        }

        /// <summary>
        /// 按模型的属性插入一行，列名即属性名
        /// </summary>
        public static int Insert(string table, object model)
        {
            var properties = model.GetType().GetProperties();
            // Every public property becomes both a column and a same-named parameter. A model with
            // Code and Name gives "insert into T (Code,Name) values (@Code,@Name)".
            return Execute(string.Format("insert into {0} ({1}) values ({2})", table,
                string.Join(",", properties.Select(p => p.Name)), string.Join(",", properties.Select(p => "@" + p.Name))),
                Arguments(model));
        }

        /// <summary>
        /// 用模型的属性更新 columns 中的列（逗号分隔），where 可引用模型的属性和 args 中的参数
        /// </summary>
        public static int Update(string table, object model, string columns, string where, params object[] args)
        {
            // Builds "col=@col" for each listed name, trimming spaces: "Name, ChsCode" gives
            // "Name=@Name,ChsCode=@ChsCode".
            string set = string.Join(",", columns.Split(',').Select(c => c.Trim() + "=@" + c.Trim()));
            // All model properties are bound even when not listed, so the where text can use any
            // of them, such as @BarCode. Extra args come after them and need names that differ
            // from the property parameters.
            return Execute(string.Format("update {0} set {1} where {2}", table, set, where), Arguments(model).Concat(args).ToArray());
        }

        /// <summary>
        /// 模型的全部列名，逗号分隔
        /// </summary>
        public static string Columns(Type type)
        {
            return string.Join(",", type.GetProperties().Select(p => p.Name));
        }

        private static object[] Arguments(object model)
        {
            // A null string property is sent as empty text; other nulls are sent as SQL NULL by
            // way of Command.
            return model.GetType().GetProperties().SelectMany(p => new[] { "@" + p.Name, p.GetValue(model) ?? (p.PropertyType == typeof(string) ? "" : null) }).ToArray();
        }
    }
}
