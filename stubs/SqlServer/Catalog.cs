// 替身（stub）：SQL Server 替身服务器的目录——数据库、表（列、类型、长度、精度、可空、标识、默认值、
// 主键/唯一/外键）、视图、存储过程、函数和列说明（MS_Description）。只由种子脚本和收到的 T-SQL 改变。
using System;
using System.Collections.Generic;

namespace CodePlus.Stubs.SqlServer
{
    public class Column
    {
        public string Name, Type, Default, DefaultName, Collation;
        public int Length, Prec, Scale, Seed, Increment;
        public bool Nullable = true, Identity;
        /// <summary>视图列：来源的表和列。</summary>
        public string SourceTable, SourceColumn;
    }

    public class Key
    {
        public string Name, RefTable;
        public int Kind;              // 1 主键，2 唯一，3 外键
        public bool Clustered;
        public List<string> Columns = new List<string>(), RefColumns = new List<string>();
    }

    public class DbObject
    {
        public int Id;
        public string Name, XType, Text;
        public List<Column> Columns = new List<Column>();
        public List<Key> Keys = new List<Key>();
        /// <summary>
        /// Holds one description per column, keyed by column name, whereas SQL Server keeps
        /// extended properties of any name at many levels.
        /// </summary>
        public Dictionary<string, string> Descriptions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public Column Column(string name)
        {
            foreach (Column c in Columns) if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }
    }

    public class Database
    {
        public string Name;
        /// <summary>
        /// Objects are keyed by bare name with no schema, so two objects sharing a name in
        /// different schemas cannot coexist here as they can in SQL Server.
        /// </summary>
        public Dictionary<string, DbObject> Objects = new Dictionary<string, DbObject>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>系统类型：名称、systypes 中的长度、精度和小数位。</summary>
    public static class SysTypes
    {
        static readonly Dictionary<string, int[]> types = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "bigint", new[] { 8, 19, 0 } }, { "binary", new[] { 8000, 0, 0 } }, { "bit", new[] { 1, 1, 0 } },
            { "char", new[] { 8000, 0, 0 } }, { "datetime", new[] { 8, 23, 3 } }, { "decimal", new[] { 17, 38, 38 } },
            { "float", new[] { 8, 53, 0 } }, { "image", new[] { 16, 0, 0 } }, { "int", new[] { 4, 10, 0 } },
            { "money", new[] { 8, 19, 4 } }, { "nchar", new[] { 8000, 0, 0 } }, { "ntext", new[] { 16, 0, 0 } },
            { "numeric", new[] { 17, 38, 38 } }, { "nvarchar", new[] { 8000, 0, 0 } }, { "real", new[] { 4, 24, 0 } },
            { "smalldatetime", new[] { 4, 16, 0 } }, { "smallint", new[] { 2, 5, 0 } }, { "smallmoney", new[] { 4, 10, 4 } },
            { "text", new[] { 16, 0, 0 } }, { "timestamp", new[] { 8, 0, 0 } }, { "tinyint", new[] { 1, 3, 0 } },
            { "uniqueidentifier", new[] { 16, 0, 0 } }, { "varbinary", new[] { 8000, 0, 0 } }, { "varchar", new[] { 8000, 0, 0 } },
            { "sql_variant", new[] { 8016, 0, 0 } },
        };

        public static int[] Get(string name) { int[] t; return types.TryGetValue(name, out t) ? t : null; }

        /// <summary>有长度的类型（写成 type(n)）。</summary>
        public static bool Sized(string name) { return "binary char nchar nvarchar varbinary varchar".Split(' ').Contains(name.ToLower()); }

        /// <summary>有精度和小数位的类型（写成 type(p,s)）。</summary>
        public static bool Exact(string name) { return name.Equals("decimal", StringComparison.OrdinalIgnoreCase) || name.Equals("numeric", StringComparison.OrdinalIgnoreCase); }

        static bool Contains(this string[] list, string value) { return Array.IndexOf(list, value) >= 0; }
    }
}
