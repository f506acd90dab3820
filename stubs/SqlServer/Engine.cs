// 替身（stub）：SQL Server 替身服务器的执行部分。它认识的 T-SQL：CREATE/DROP DATABASE、TABLE、VIEW、
// PROCEDURE、FUNCTION，USE，SET 选项，生成器写的 "if exists (select * from dbo.sysobjects …) drop …" 保护，
// 扩展属性存储过程，以及 MSSQL 提供程序（Provider.cs）发出的目录查询和系统存储过程，结果都由目录算出。
// 不认识的语句作为 SQL 错误返回。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CodePlus.Stubs.SqlServer
{
    public class Engine
    {
        const RegexOptions I = RegexOptions.IgnoreCase;
        const string Name = @"(?:\[[^\]]+\]|[\w#@$]+)(?:\s*\.\s*(?:\[[^\]]+\]|[\w#@$]+))*";
        const string Str = @"N?'((?:[^']|'')*)'";
        readonly Dictionary<string, Database> databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
        int nextId = 1000;
        readonly object sync = new object();

        public Engine() { databases["master"] = new Database { Name = "master" }; }

        public bool HasDatabase(string name) { lock (sync) return databases.ContainsKey(name); }
        public string DatabaseName(string name) { lock (sync) return databases[name].Name; }

        /// <summary>执行一个批处理（可以有多条语句）。</summary>
        public List<Result> Execute(string sql, ref string db)
        {
            lock (sync)
            {
                List<Result> results = new List<Result>();
                string code = StripComments(sql);
                int pos = 0;
                while (true)
                {
                    while (pos < code.Length && (char.IsWhiteSpace(code[pos]) || code[pos] == ';')) pos++;
                    if (pos >= code.Length) break;
                    pos = Statement(sql, code, pos, ref db, results);
                }
                return results;
            }
        }

        /// <summary>执行一个 RPC 调用的存储过程。</summary>
        public List<Result> Call(string db, string proc, Dictionary<string, object> args, List<object> positional)
        {
            lock (sync)
            {
                string name = Unquote(proc);
                object objname;
                switch (name.ToLower())
                {
                    case "sp_databases": return new List<Result> { Databases() };
                    case "sp_helptext":
                        if (!args.TryGetValue("@objname", out objname) && positional.Count > 0) objname = positional[0];
                        return new List<Result> { HelpText(Db(db), Convert.ToString(objname)) };
                    default:
                        DbObject o = Find(Db(db), name);
                        // User stored procedures found in the catalog are never run and give error
                        // 2812, whereas SQL Server executes them.
                        if (o != null && o.XType == "P") throw new SqlError(2812, "替身不执行用户存储过程 '" + name + "'。");
                        throw new SqlError(2812, "找不到存储过程 '" + name + "'。");
                }
            }
        }

        int Statement(string sql, string code, int pos, ref string db, List<Result> results)
        {
            Match m;
            string rest = code.Substring(pos);
            if ((m = Regex.Match(rest, @"^CREATE\s+(PROCEDURE|PROC|VIEW|FUNCTION)\s+(" + Name + ")", I)).Success)
            {
                // 整个余下的批处理是对象的定义；首句之前的注释也算在文本中
                string text = (code.Substring(0, pos).Trim().Length == 0 ? sql : sql.Substring(pos)).Trim();
                Create(Db(db), m.Groups[1].Value.ToUpper(), Unquote(m.Groups[2].Value), text, code.Substring(pos + m.Length));
                results.Add(new Result { RowCount = -1 });
                return code.Length;
            }
            if ((m = Regex.Match(rest, @"^CREATE\s+TABLE\s+(" + Name + @")\s*\(", I)).Success)
                return pos + CreateTable(Db(db), Unquote(m.Groups[1].Value), rest, m.Length);
            if ((m = Regex.Match(rest, @"^CREATE\s+DATABASE\s+(" + Name + ")", I)).Success)
            {
                string n = Unquote(m.Groups[1].Value);
                if (databases.ContainsKey(n)) throw new SqlError(1801, "数据库 '" + n + "' 已存在。");
                databases[n] = new Database { Name = n };
                return pos + m.Length;
            }
            if ((m = Regex.Match(rest, @"^USE\s+(" + Name + ")", I)).Success)
            {
                string n = Unquote(m.Groups[1].Value);
                if (!databases.ContainsKey(n)) throw new SqlError(911, "数据库 '" + n + "' 不存在。");
                db = databases[n].Name;
                return pos + m.Length;
            }
            // These four options are accepted but change nothing for later statements, unlike SQL
            // Server; any other SET reaches Query and fails there.
            if ((m = Regex.Match(rest, @"^SET\s+(QUOTED_IDENTIFIER|ANSI_NULLS|NOCOUNT|ANSI_PADDING)\s+(ON|OFF)\b", I)).Success)
                return pos + m.Length;
            if ((m = Regex.Match(rest, @"^DROP\s+(TABLE|VIEW|PROCEDURE|PROC|FUNCTION)\s+(" + Name + ")", I)).Success)
            {
                Drop(Db(db), m.Groups[1].Value, Unquote(m.Groups[2].Value));
                results.Add(new Result { RowCount = -1 });
                return pos + m.Length;
            }
            // Only a DROP may follow this IF EXISTS guard here (anything else gives error 156),
            // whereas SQL Server accepts any statement after IF.
            if ((m = Regex.Match(rest, @"^IF\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+(?:dbo\s*\.\s*)?sysobjects\s+WHERE\s+id\s*=\s*object_id\s*\(\s*" + Str
                + @"\s*\)(?:\s+AND\s+OBJECTPROPERTY\s*\(\s*id\s*,\s*" + Str + @"\s*\)\s*=\s*1)?\s*\)\s*", I)).Success)
            {
                DbObject o = Find(Db(db), Unquote(m.Groups[1].Value.Replace("''", "'")));
                bool exists = o != null && (!m.Groups[2].Success || ObjectProperty(o, m.Groups[2].Value));
                Match drop = Regex.Match(rest.Substring(m.Length), @"^DROP\s+(TABLE|VIEW|PROCEDURE|PROC|FUNCTION)\s+(" + Name + ")", I);
                if (!drop.Success) throw new SqlError(156, "替身只认识 IF EXISTS 之后的 DROP 语句。");
                if (exists) Drop(Db(db), drop.Groups[1].Value, Unquote(drop.Groups[2].Value));
                return pos + m.Length + drop.Length;
            }
            if ((m = Regex.Match(rest, @"^(?:EXEC(?:UTE)?\s+)?(sp_addextendedproperty|sp_updateextendedproperty|sp_dropextendedproperty)\s+((?:" + Str + @"|NULL)(?:\s*,\s*(?:" + Str + @"|NULL))*)", I)).Success)
            {
                ExtendedProperty(Db(db), m.Groups[1].Value.ToLower(), Args(m.Groups[2].Value));
                results.Add(new Result { RowCount = 1 });
                return pos + m.Length;
            }
            // 其余的是只读的查询和系统存储过程：整个余下部分是一条语句
            string q = Regex.Replace(rest, @"\s+", " ").Trim().TrimEnd(';').Trim();
            results.Add(Query(Db(db), q));
            return code.Length;
        }

        /// <summary>
        /// Statements are matched against fixed texts after whitespace is collapsed, so a query
        /// worded or ordered differently fails with error 102 where SQL Server would parse and run
        /// it.
        /// </summary>
        Result Query(Database d, string q)
        {
            Match m;
            if ((m = Regex.Match(q, @"^SELECT name FROM sysobjects where xtype='(\w+)'(?: and name<>'dtproperties')?(?: and category=0)? order by name$", I)).Success)
                return Names(d, m.Groups[1].Value);
            if (Regex.IsMatch(q, @"^SELECT name FROM sysobjects where xtype in\('TF','FN'\) and category=0 order by name$", I))
                return Names(d, "FN", "TF");
            if ((m = Regex.Match(q, @"^select xtype from sysobjects where name = " + Str + "$", I)).Success)
            {
                Result r = Result.Table("xtype", typeof(string));
                DbObject o = Find(d, Text(m.Groups[1]));
                if (o != null) r.Add(o.XType);
                return r;
            }
            if ((m = Regex.Match(q, @"^SELECT (dbo\.)?syscolumns\.id, ?.* WHERE \(?(?:dbo\.)?syscolumns\.id = OBJECT_ID\(" + Str + @"\)\)? and \(?(?:dbo\.)?syscolumns\.name ?<> ?'dtproperties'\)? ORDER BY (?:dbo\.)?syscolumns\.colid$", I)).Success)
                return Columns(d, Text(m.Groups[2]), m.Groups[1].Success);
            if ((m = Regex.Match(q, @"^select length, xprec, xscale from dbo\.systypes where name = '(\w+)'$", I)).Success)
            {
                Result r = Result.Table("length", typeof(int), "xprec", typeof(int), "xscale", typeof(int));
                int[] t = SysTypes.Get(m.Groups[1].Value);
                if (t != null) r.Add(t[0], t[1], t[2]);
                return r;
            }
            if ((m = Regex.Match(q, @"^SELECT sysproperties\.name as desName,syscolumns\.Name,sysproperties\.value FROM dbo\.syscolumns INNER JOIN dbo\.sysproperties ON dbo\.syscolumns\.id = dbo\.sysproperties\.id AND dbo\.syscolumns\.colid = dbo\.sysproperties\.smallid where dbo\.syscolumns\.id = object_id\(" + Str + @"\)$", I)).Success)
            {
                Result r = Result.Table("desName", typeof(string), "Name", typeof(string), "value", typeof(string));
                DbObject o = Find(d, Text(m.Groups[1]));
                if (o != null) foreach (Column c in o.Columns) if (o.Descriptions.ContainsKey(c.Name)) r.Add("MS_Description", c.Name, o.Descriptions[c.Name]);
                return r;
            }
            if ((m = Regex.Match(q, @"^SELECT dbo\.sysproperties\.\[value\] FROM dbo\.syscolumns INNER JOIN dbo\.sysproperties ON dbo\.syscolumns\.id = dbo\.sysproperties\.id AND dbo\.syscolumns\.colid = dbo\.sysproperties\.smallid where dbo\.syscolumns\.id = object_id\(" + Str + @"\) and dbo\.syscolumns\.name = " + Str + "$", I)).Success)
            {
                Result r = Result.Table("value", typeof(string));
                DbObject o = Find(d, Text(m.Groups[1]));
                string v;
                if (o != null && o.Descriptions.TryGetValue(Text(m.Groups[2]), out v)) r.Add(v);
                return r;
            }
            if ((m = Regex.Match(q, @"^select \* from ::fn_listextendedproperty ?\((.*)\)$", I)).Success)
            {
                List<string> a = Args(m.Groups[1].Value);
                Result r = Result.Table("objtype", typeof(string), "objname", typeof(string), "name", typeof(string), "value", typeof(string));
                if (a.Count == 7 && a[5] != null && a[5].Equals("column", StringComparison.OrdinalIgnoreCase))
                {
                    DbObject o = Find(d, a[4]);
                    string v;
                    if (o != null && o.Descriptions.TryGetValue(a[6], out v) && (a[0] == null || a[0] == "MS_Description"))
                        r.Add("COLUMN", o.Column(a[6]).Name, "MS_Description", v);
                }
                return r;
            }
            if ((m = Regex.Match(q, @"^SELECT c\.Name as cName, o\.Name as oName from dbo\.sysindexes ix join dbo\.sysforeignkeys ixk on ixk\.rkeyid = ix\.id join dbo\.syscolumns c on c\.id = ix\.id and ixk\.keyno = c\.colorder join dbo\.sysobjects o on o\.id = c\.id where ix\.name = " + Str + "$", I)).Success)
            {
                // 被引用的键（按名称）的各列和它所在的表
                Result r = Result.Table("cName", typeof(string), "oName", typeof(string));
                foreach (DbObject o in d.Objects.Values)
                    foreach (Key k in o.Keys)
                        if (k.Kind != 3 && k.Name.Equals(Text(m.Groups[1]), StringComparison.OrdinalIgnoreCase))
                            foreach (string c in k.Columns) r.Add(c, o.Name);
                return r;
            }
            if ((m = Regex.Match(q, @"^EXEC(?:UTE)? sp_MShelpcolumns " + Str + @", @orderby = 'id'$", I)).Success)
                return HelpColumns(Table(d, Text(m.Groups[1])));
            if ((m = Regex.Match(q, @"^EXEC(?:UTE)? sp_MStablekeys " + Str + @", null, 14$", I)).Success)
                return TableKeys(Table(d, Text(m.Groups[1])));
            if (Regex.IsMatch(q, @"^(EXEC(UTE)? )?sp_databases$", I)) return Databases();
            if ((m = Regex.Match(q, @"^(?:EXEC(?:UTE)? )?sp_helptext (?:@objname ?= ?)?" + Str + "$", I)).Success)
                return HelpText(d, Text(m.Groups[1]));
            throw new SqlError(102, "替身不理解这条语句：" + (q.Length > 80 ? q.Substring(0, 80) + "…" : q));
        }

        #region 查询结果
        Result Databases()
        {
            Result r = Result.Table("DATABASE_NAME", typeof(string), "DATABASE_SIZE", typeof(int), "REMARKS", typeof(string));
            // DATABASE_SIZE is 1024 plus the object count, not the size in kilobytes that SQL
            // Server's sp_databases reports.
            foreach (Database d in databases.Values.OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase)) r.Add(d.Name, 1024 + d.Objects.Count, null);
            return r;
        }

        static Result Names(Database d, params string[] xtypes)
        {
            Result r = Result.Table("name", typeof(string));
            foreach (DbObject o in d.Objects.Values.Where(o => xtypes.Contains(o.XType, StringComparer.OrdinalIgnoreCase)).OrderBy(o => o.Name, StringComparer.Ordinal)) r.Add(o.Name);
            return r;
        }

        Result Columns(Database d, string objName, bool viewForm)
        {
            Result r = viewForm
                ? Result.Table("id", typeof(int), "colid", typeof(int), "name", typeof(string), "type", typeof(string), "length", typeof(int), "isnullable", typeof(int),
                    "xprec", typeof(int), "xscale", typeof(int), "text", typeof(string), "value", typeof(string), "isView", typeof(int), "depid", typeof(int))
                : Result.Table("id", typeof(int), "name", typeof(string), "type", typeof(string), "length", typeof(int), "isnullable", typeof(int),
                    "xprec", typeof(int), "xscale", typeof(int), "text", typeof(string), "value", typeof(string), "isView", typeof(int), "depid", typeof(int));
            DbObject o = Find(d, objName);
            if (o == null) return r;
            int colid = 0;
            foreach (Column c in o.Columns)
            {
                colid++;
                string desc;
                o.Descriptions.TryGetValue(c.Name, out desc);
                DbObject source = c.SourceTable == null ? null : Find(d, c.SourceTable);
                List<object> row = new List<object> { o.Id };
                if (viewForm) row.Add(colid);
                row.AddRange(new object[] { c.Name, c.Type, StoredLength(c), c.Nullable ? 1 : 0, c.Prec, c.Scale, c.Default, desc,
                    source != null && source.XType == "V" ? 1 : 0, source == null ? (object)null : source.Id });
                r.Rows.Add(row.ToArray());
            }
            return r;
        }

        /// <summary>syscolumns.length：字节数，nchar/nvarchar 每字符两字节。</summary>
        static int StoredLength(Column c)
        {
            if (SysTypes.Sized(c.Type)) return c.Type.StartsWith("n", StringComparison.OrdinalIgnoreCase) ? c.Length * 2 : c.Length;
            if (SysTypes.Exact(c.Type)) return c.Prec <= 9 ? 5 : c.Prec <= 19 ? 9 : c.Prec <= 28 ? 13 : 17;
            int[] t = SysTypes.Get(c.Type);
            return t == null ? 0 : t[0];
        }

        static Result HelpColumns(DbObject t)
        {
            Result r = Result.Table("col_name", typeof(string), "col_id", typeof(int), "col_typename", typeof(string), "col_len", typeof(int),
                "col_prec", typeof(int), "col_scale", typeof(int), "col_null", typeof(bool), "col_identity", typeof(bool), "col_seed", typeof(int),
                "col_increment", typeof(int), "col_dridefname", typeof(string), "text", typeof(string), "collation", typeof(string));
            int id = 0;
            foreach (Column c in t.Columns)
            {
                bool exact = SysTypes.Exact(c.Type);
                r.Add(c.Name, ++id, c.Type, SysTypes.Sized(c.Type) ? c.Length : StoredLength(c), exact ? (object)c.Prec : null, exact ? (object)c.Scale : null,
                    c.Nullable, c.Identity, c.Identity ? (object)c.Seed : null, c.Identity ? (object)c.Increment : null,
                    c.Default == null ? null : c.DefaultName, c.Default, c.Collation);
            }
            return r;
        }

        static Result TableKeys(DbObject t)
        {
            List<object> names = new List<object> { "cType", typeof(int), "cName", typeof(string), "cFlags", typeof(int), "cColCount", typeof(int) };
            for (int i = 1; i <= 16; i++) { names.Add("cKeyCol" + i); names.Add(typeof(string)); }
            names.AddRange(new object[] { "cGroupName", typeof(string), "cRefTable", typeof(string), "cRefKey", typeof(string) });
            Result r = Result.Table(names.ToArray());
            foreach (Key k in t.Keys)
            {
                List<object> row = new List<object> { k.Kind, k.Name, k.Clustered ? 1 : 0, k.Columns.Count };
                for (int i = 0; i < 16; i++) row.Add(i < k.Columns.Count ? k.Columns[i] : null);
                // cGroupName is always PRIMARY for primary and unique keys, and cRefKey is built
                // as PK_ plus the referenced table rather than the name of the key actually
                // referenced, as sp_MStablekeys reports.
                row.Add(k.Kind == 3 ? null : "PRIMARY");
                row.Add(k.RefTable);
                row.Add(k.Kind == 3 ? "PK_" + k.RefTable : null);
                r.Rows.Add(row.ToArray());
            }
            return r;
        }

        static Result HelpText(Database d, string objName)
        {
            DbObject o = Find(d, objName);
            if (o == null) throw new SqlError(15009, "对象 '" + objName + "' 不存在于数据库 '" + d.Name + "' 中。");
            if (o.Text == null) throw new SqlError(15197, "对象 '" + objName + "' 没有文本。");
            Result r = Result.Table("Text", typeof(string));
            // Lines are split only at line feeds, whereas SQL Server's sp_helptext also breaks
            // lines longer than 255 characters.
            foreach (Match line in Regex.Matches(o.Text, @"[^\n]*\n|[^\n]+$")) r.Add(line.Value);
            return r;
        }
        #endregion

        #region 改变目录
        void Create(Database d, string kind, string name, string text, string afterName)
        {
            if (Find(d, name) != null) throw new SqlError(2714, "数据库中已存在名为 '" + name + "' 的对象。");
            DbObject o = new DbObject { Id = nextId++, Name = name, Text = text };
            switch (kind)
            {
                case "VIEW": o.XType = "V"; ViewColumns(d, o, afterName); break;
                // Both inline and multi-statement table functions are marked TF here; SQL Server
                // marks an inline one IF, so ObjectProperty answers IsInlineFunction from TF.
                case "FUNCTION": o.XType = Regex.IsMatch(afterName, @"RETURNS\s+@\w+\s+TABLE|RETURNS\s+TABLE", I) ? "TF" : "FN"; break;
                default: o.XType = "P"; break;
            }
            d.Objects[name] = o;
        }

        /// <summary>视图的列来自 SELECT 列表：dbo.表.列、表.列 或 列，可带 AS 别名；类型取自来源的列。</summary>
        void ViewColumns(Database d, DbObject view, string afterName)
        {
            Match m = Regex.Match(afterName, @"^\s*AS\s+SELECT\s+(?:DISTINCT\s+|TOP\s+\d+\s+)?(.*?)\s+FROM\s+(" + Name + ")", I | RegexOptions.Singleline);
            // Only a plain column list over one FROM name is understood; expressions, * and
            // functions that SQL Server accepts give error 156 here.
            if (!m.Success) throw new SqlError(156, "替身只认识 CREATE VIEW … AS SELECT … FROM … 形式的视图。");
            string firstTable = LastPart(m.Groups[2].Value);
            foreach (string item in SplitTop(m.Groups[1].Value, ','))
            {
                Match a = Regex.Match(item.Trim(), @"^(" + Name + @")(?:\s+(?:AS\s+)?(\[[^\]]+\]|\w+))?$", I);
                if (!a.Success) throw new SqlError(156, "替身不认识视图中的列 '" + item.Trim() + "'。");
                string[] parts = Parts(a.Groups[1].Value);
                string table = parts.Length >= 2 ? parts[parts.Length - 2] : firstTable, column = parts[parts.Length - 1];
                DbObject source = Find(d, table);
                Column sc = source == null ? null : source.Column(column);
                if (sc == null) throw new SqlError(207, "列名 '" + column + "' 无效。");
                view.Columns.Add(new Column
                {
                    Name = a.Groups[2].Success ? Unquote(a.Groups[2].Value) : sc.Name, Type = sc.Type, Length = sc.Length, Prec = sc.Prec, Scale = sc.Scale,
                    Nullable = sc.Nullable, SourceTable = source.Name, SourceColumn = sc.Name
                });
            }
        }

        int CreateTable(Database d, string name, string rest, int bodyStart)
        {
            if (Find(d, name) != null) throw new SqlError(2714, "数据库中已存在名为 '" + name + "' 的对象。");
            int end = Closing(rest, bodyStart - 1);
            DbObject t = new DbObject { Id = nextId++, Name = name, XType = "U" };
            foreach (string item in SplitTop(rest.Substring(bodyStart, end - bodyStart), ','))
            {
                string s = item.Trim();
                if (s.Length == 0) continue;
                Match k = Regex.Match(s, @"^(?:CONSTRAINT\s+(" + Name + @")\s+)?(PRIMARY\s+KEY|UNIQUE|FOREIGN\s+KEY)\s*(CLUSTERED|NONCLUSTERED)?\s*\(([^)]*)\)\s*(?:REFERENCES\s+(" + Name + @")\s*(?:\(([^)]*)\))?)?(?:\s*ON\s+(?:\[[^\]]+\]|\w+))?", I);
                if (k.Success && k.Length == s.Length) { t.Keys.Add(MakeKey(t, k.Groups[1].Value, k.Groups[2].Value, k.Groups[3].Value, k.Groups[4].Value, k.Groups[5].Value, k.Groups[6].Value)); continue; }
                t.Columns.Add(ColumnDefinition(t, s));
            }
            d.Objects[name] = t;
            int pos = end + 1;
            Match on = Regex.Match(rest.Substring(pos), @"^\s*ON\s+(\[[^\]]+\]|\w+)", I);
            return on.Success ? pos + on.Length : pos;
        }

        Column ColumnDefinition(DbObject t, string s)
        {
            Match m = Regex.Match(s, @"^(\[[^\]]+\]|[\w#@$]+)\s+(\[[^\]]+\]|\w+)\s*(?:\(\s*(\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", I);
            if (!m.Success) throw new SqlError(102, "替身不认识列定义 '" + s + "'。");
            Column c = new Column { Name = Unquote(m.Groups[1].Value), Type = Unquote(m.Groups[2].Value).ToLower() };
            int[] info = SysTypes.Get(c.Type);
            if (info == null) throw new SqlError(2715, "类型 '" + c.Type + "' 未定义。");
            if (SysTypes.Exact(c.Type)) { c.Prec = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 18; c.Scale = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) : 0; }
            else if (SysTypes.Sized(c.Type)) c.Length = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 1;
            else { c.Length = info[0]; c.Prec = info[1]; c.Scale = info[2]; }
            if (SysTypes.Exact(c.Type)) c.Length = c.Prec;
            string rest = s.Substring(m.Length);
            string constraint = null;
            while (rest.Trim().Length > 0)
            {
                rest = rest.TrimStart();
                Match x;
                if ((x = Regex.Match(rest, @"^IDENTITY\s*(?:\(\s*(-?\d+)\s*,\s*(-?\d+)\s*\))?", I)).Success)
                { c.Identity = true; c.Seed = x.Groups[1].Success ? int.Parse(x.Groups[1].Value) : 1; c.Increment = x.Groups[2].Success ? int.Parse(x.Groups[2].Value) : 1; }
                else if ((x = Regex.Match(rest, @"^NOT\s+NULL", I)).Success) c.Nullable = false;
                else if ((x = Regex.Match(rest, @"^NULL", I)).Success) c.Nullable = true;
                else if ((x = Regex.Match(rest, @"^COLLATE\s+(\w+)", I)).Success) c.Collation = x.Groups[1].Value;
                else if ((x = Regex.Match(rest, @"^CONSTRAINT\s+(" + Name + ")", I)).Success) { constraint = Unquote(x.Groups[1].Value); }
                else if ((x = Regex.Match(rest, @"^DEFAULT\s+", I)).Success)
                {
                    int e = DefaultEnd(rest, x.Length);
                    string v = rest.Substring(x.Length, e - x.Length).Trim();
                    c.Default = v.StartsWith("(") && Closing(v, 0) == v.Length - 1 ? v : "(" + v + ")";
                    // Without a CONSTRAINT name the default is named DF_table_column, whereas SQL
                    // Server generates a name with double underscores and a generated suffix.
                    c.DefaultName = constraint ?? "DF_" + t.Name + "_" + c.Name;
                    constraint = null;
                    x = Regex.Match(rest, "^" + Regex.Escape(rest.Substring(0, e)));
                }
                else if ((x = Regex.Match(rest, @"^(PRIMARY\s+KEY|UNIQUE)\s*(CLUSTERED|NONCLUSTERED)?", I)).Success)
                { t.Keys.Add(MakeKey(t, constraint, x.Groups[1].Value, x.Groups[2].Value, c.Name, null, null)); constraint = null; }
                else if ((x = Regex.Match(rest, @"^(?:FOREIGN\s+KEY\s+)?REFERENCES\s+(" + Name + @")\s*(?:\(([^)]*)\))?", I)).Success)
                { t.Keys.Add(MakeKey(t, constraint, "FOREIGN KEY", "", c.Name, x.Groups[1].Value, x.Groups[2].Value)); constraint = null; }
                else throw new SqlError(102, "替身不认识列 '" + c.Name + "' 的定义 '" + rest + "'。");
                rest = rest.Substring(x.Length);
            }
            return c;
        }

        static Key MakeKey(DbObject t, string name, string kind, string clustering, string columns, string refTable, string refColumns)
        {
            Key k = new Key { Kind = kind.StartsWith("P", StringComparison.OrdinalIgnoreCase) ? 1 : kind.StartsWith("U", StringComparison.OrdinalIgnoreCase) ? 2 : 3 };
            k.Clustered = clustering.Length > 0 ? clustering.Equals("CLUSTERED", StringComparison.OrdinalIgnoreCase) : k.Kind == 1;
            foreach (string c in columns.Split(',')) if (c.Trim().Length > 0) k.Columns.Add(Unquote(Regex.Replace(c.Trim(), @"\s+(ASC|DESC)$", "", I)));
            // The referenced table and columns are not checked, whereas SQL Server refuses a
            // foreign key to a table or columns that do not exist.
            if (!string.IsNullOrEmpty(refTable)) k.RefTable = LastPart(refTable);
            if (!string.IsNullOrEmpty(refColumns)) foreach (string c in refColumns.Split(',')) k.RefColumns.Add(Unquote(c.Trim()));
            // Unnamed keys get fixed names here, whereas SQL Server adds a generated suffix, so
            // two unnamed foreign keys to one table share a name here.
            k.Name = string.IsNullOrEmpty(name) ? (k.Kind == 1 ? "PK_" + t.Name : k.Kind == 2 ? "UQ_" + t.Name + "_" + k.Columns[0] : "FK_" + t.Name + "_" + k.RefTable) : Unquote(name);
            return k;
        }

        void Drop(Database d, string kind, string name)
        {
            DbObject o = Find(d, name);
            string want = kind.ToUpper().StartsWith("PROC") ? "P" : kind.ToUpper() == "TABLE" ? "U" : kind.ToUpper() == "VIEW" ? "V" : "F";
            if (o == null || !o.XType.StartsWith(want)) throw new SqlError(3701, "无法删除 '" + name + "'，因为它不存在或类型不符。");
            // Dependents are not checked, so a table still referenced by a foreign key is removed,
            // whereas SQL Server refuses to drop it.
            d.Objects.Remove(o.Name);
        }

        static bool ObjectProperty(DbObject o, string property)
        {
            switch (property.ToLower())
            {
                case "isprocedure": return o.XType == "P";
                case "isview": return o.XType == "V";
                case "isusertable": return o.XType == "U";
                case "isinlinefunction": case "istablefunction": return o.XType == "TF";
                case "isscalarfunction": return o.XType == "FN";
                default: throw new SqlError(8116, "替身不认识对象属性 '" + property + "'。");
            }
        }

        void ExtendedProperty(Database d, string proc, List<string> a)
        {
            // 参数：名称、值、'user'、'dbo'、'table'、表名、'column'、列名（删除时没有值）
            if (proc == "sp_dropextendedproperty") a.Insert(1, null);
            if (a.Count != 8 || a[4] == null || !a[4].Equals("table", StringComparison.OrdinalIgnoreCase) || a[6] == null || !a[6].Equals("column", StringComparison.OrdinalIgnoreCase))
                throw new SqlError(15135, "替身只支持表列上的扩展属性。");
            // Only MS_Description on table columns is stored and the user and dbo arguments are
            // not checked, while SQL Server accepts properties of any name at many levels.
            if (a[0] != "MS_Description") throw new SqlError(15135, "替身只支持 MS_Description 属性。");
            DbObject t = Find(d, a[5]);
            if (t == null || t.XType != "U" || t.Column(a[7]) == null) throw new SqlError(15135, "对象 '" + a[5] + "." + a[7] + "' 无效。");
            bool has = t.Descriptions.ContainsKey(a[7]);
            if (proc == "sp_addextendedproperty" && has) throw new SqlError(15233, "属性已存在。");
            if (proc != "sp_addextendedproperty" && !has) throw new SqlError(15217, "属性不存在。");
            if (proc == "sp_dropextendedproperty") t.Descriptions.Remove(a[7]); else t.Descriptions[t.Column(a[7]).Name] = a[1] ?? "";
        }
        #endregion

        #region 辅助
        Database Db(string name) { return databases[name]; }

        /// <summary>
        /// Only the last part of a qualified name is used, so a database or schema prefix is
        /// ignored rather than resolved as in SQL Server.
        /// </summary>
        static DbObject Find(Database d, string name)
        {
            DbObject o;
            return name != null && d.Objects.TryGetValue(LastPart(name), out o) ? o : null;
        }

        static DbObject Table(Database d, string name)
        {
            DbObject o = Find(d, name);
            if (o == null || o.XType != "U") throw new SqlError(15009, "对象 '" + name + "' 不存在于数据库 '" + d.Name + "' 中或不是表。");
            return o;
        }

        static string Text(Group g) { return g.Value.Replace("''", "'"); }
        static string Unquote(string name) { return LastPart(name); }
        static string[] Parts(string name) { return Regex.Split(name.Trim(), @"\s*\.\s*").Select(p => p.Trim('[', ']')).ToArray(); }
        static string LastPart(string name) { string[] p = Parts(name); return p[p.Length - 1]; }

        static List<string> Args(string list)
        {
            List<string> a = new List<string>();
            foreach (Match m in Regex.Matches(list, Str + @"|NULL", I)) a.Add(m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : null);
            return a;
        }

        /// <summary>把注释换成空格（位置不变），字符串中的内容不动。</summary>
        static string StripComments(string sql)
        {
            char[] s = sql.ToCharArray();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'') { i++; while (i < s.Length && s[i] != '\'') i++; }
                else if (s[i] == '-' && i + 1 < s.Length && s[i + 1] == '-') { while (i < s.Length && s[i] != '\n') s[i++] = ' '; }
                else if (s[i] == '/' && i + 1 < s.Length && s[i + 1] == '*')
                {
                    while (i < s.Length && !(s[i] == '*' && i + 1 < s.Length && s[i + 1] == '/')) s[i++] = ' ';
                    // A block comment ends at the first closing mark, whereas SQL Server lets
                    // block comments nest.
                    if (i + 1 < s.Length) { s[i] = ' '; s[i + 1] = ' '; i++; }
                }
            }
            return new string(s);
        }

        /// <summary>与 open 处的左括号配对的右括号位置。</summary>
        static int Closing(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '\'') { i++; while (i < s.Length && s[i] != '\'') i++; }
                else if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            throw new SqlError(102, "括号不配对。");
        }

        /// <summary>DEFAULT 值的结束位置：同层的下一个约束关键字或结尾。</summary>
        static int DefaultEnd(string s, int start)
        {
            int depth = 0;
            for (int i = start; i < s.Length; i++)
            {
                if (s[i] == '\'') { i++; while (i < s.Length && s[i] != '\'') i++; }
                else if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (depth == 0 && char.IsWhiteSpace(s[i]) && Regex.IsMatch(s.Substring(i + 1), @"^(NOT\s+NULL|NULL|CONSTRAINT|PRIMARY|UNIQUE|REFERENCES|IDENTITY|COLLATE)\b", I)) return i;
            }
            return s.Length;
        }

        static List<string> SplitTop(string s, char sep)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\'') { i++; while (i < s.Length && s[i] != '\'') i++; }
                else if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
                else if (s[i] == sep && depth == 0) { parts.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            parts.Add(s.Substring(start));
            return parts;
        }
        #endregion
    }
}
