// 生成器测试：按程序的方式（GeneratorFactory.Create 从输出目录的 DLL 创建）运行每个生成器，
// 以及生成器所依赖的命名、类型映射和参数长度规则。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RallaNor.CodePlus.PluginSDK;
using Xunit;

namespace RallaNor.CodePlus.Tests
{
    /// <summary>
    /// Runs generators loaded from the build output DLLs through GeneratorFactory.Create, and
    /// checks the code-base helpers they rely on. Run is the shared driver. It sets the database
    /// and table on the generator's properties, applies an optional setup callback, builds one
    /// column-properties copy per column and then calls Generate. Columns supplies a small Orders
    /// table. GenerateWith combines both for generators in the custom generators DLL. Several tests
    /// repeat a generator over DAL versions and cache settings, changed through ExtendPrams inside
    /// the setup callback.
    /// </summary>
    public class GeneratorTests
    {
        // 程序的输出目录（也是运行时的工作目录）
        public static readonly string BinDir = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(GeneratorTests).Assembly.Location), "..", "..", "bin")) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Produces one theory row (DLL name, full type name) for each concrete IGenerator type in
        /// the two DLLs. Interfaces and abstract bases are filtered out.
        /// </summary>
        public static IEnumerable<object[]> AllGenerators()
        {
            foreach (string dll in new[] { "RallaNor.CodePlus.CustomGenerators.dll", "RallaNor.CodePlus.OracleGenerator4Dotnet.dll" })
                foreach (Type t in Assembly.LoadFrom(BinDir + dll).GetTypes())
                    if (typeof(IGenerator).IsAssignableFrom(t) && !t.IsAbstract)
                        yield return new object[] { dll, t.FullName };
        }

        // 与 frmMain.GenDBColumnsProp / GenerateCode 相同的调用顺序
        public static CodeContent Run(IGenerator gen, DBColumnCollection cols, string table, Action<GeneratorProperties> setup = null)
        {
            GeneratorProperties gp = gen.GetGeneratorProperties();
            gp.DBName = "Sample";
            gp.TableName = table;
            if (setup != null) setup(gp);
            // This is a static setting, so it is set to this generator's controls before any
            // column properties are built. It stays set for whatever runs next.
            UIControlConverter.UIControls = gp.UIControls;
            DBColumnPropertiesCollection props = new DBColumnPropertiesCollection();
            foreach (DBColumn c in cols)
            {
                // Each column gets its own clone of the generator's default column properties, so
                // changing one column never changes the defaults or another column.
                DBColumnProperties p = (DBColumnProperties)gen.GetDBColumnProperties().Clone();
                p.DBColumnInfo = c;
                // A DisplayOnly action gives each column the display control; any other action
                // gives it the edit control. The control is cloned per column.
                p.UIControlInfo = (UIControl)(gp.ActionType == ActionType.DisplayOnly ? gp.DisplayControl : gp.EditControl).Clone();
                props.Add(p);
            }
            return gen.Generate(cols, gp, props);
        }

        /// <summary>
        /// The Chinese name is the column name plus a fixed suffix. Precision and scale default to
        /// 0, which is the case the length helpers treat as "not given".
        /// </summary>
        public static DBColumn Col(string name, string type, int length, bool selected, bool pk = false, int prec = 0, int scale = 0)
        {
            DBColumn c = new DBColumn();
            c.Name = name; c.Type = type; c.Length = length; c.Selected = selected;
            c.IsPrimaryKey = pk; c.Xprec = prec; c.Xscale = scale; c.CHName = name + "说明"; c.DefaultValue = "";
            return c;
        }

        /// <summary>
        /// order_id is a selected primary-key int with precision 10. customer_name is an unselected
        /// nvarchar(50). amount is an unselected decimal with length 9, precision 12 and scale 2.
        /// Each call returns a new collection, so tests can change it freely.
        /// </summary>
        public static DBColumnCollection Columns()
        {
            DBColumnCollection cols = new DBColumnCollection();
            cols.Add(Col("order_id", "int", 4, true, true, 10));
            cols.Add(Col("customer_name", "nvarchar", 50, false));
            cols.Add(Col("amount", "decimal", 9, false, false, 12, 2));
            return cols;
        }

        [Theory]
        [MemberData(nameof(AllGenerators))]
        public void EveryGeneratorRunsFromItsDll(string dll, string typeName)
        {
            IGenerator gen = new GeneratorFactory().Create(BinDir + dll, typeName, null);
            CodeContent cc = Run(gen, Columns(), "Orders");
            Assert.False(string.IsNullOrEmpty(cc.Value));
            Assert.False(string.IsNullOrEmpty(cc.FileDefaultExt));
            Assert.False(string.IsNullOrEmpty(cc.HighlightingMode));
            // Cursor4Oracle has its own check in the first branch. That means the else-if branch
            // below is reached only by MethodModelCollection, whose output is checked for the
            // table name.
            bool noColumns = typeName.EndsWith("Cursor4Oracle") || typeName.EndsWith("MethodModelCollection");
            if (typeName.EndsWith("Cursor4Oracle"))
                Assert.Contains("Pkg4MyCURSOR", cc.Value);   // 其他 Oracle 过程引用的游标包
            else if (noColumns)
                Assert.Contains("Orders", cc.Value);
            else   // 模型、可见性和参数类生成器只写列，其余的还写表名
                Assert.True(new[] { "order_id", "OrderId", "orderId", "customer_name", "CustomerName", "customerName" }
                    .Any(n => cc.Value.Contains(n)), cc.Value);
        }

        [Fact]
        public void NameCasingGivesPropertiesAndFields()
        {
            var ms = new RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase();
            var ora = new RallaNor.CodePlus.OracleGenerator4Dotnet.CsharpCodeBase();
            // Snake case becomes Pascal case for properties, which is also the default kind.
            // Fields get an m_ prefix plus camel case: customer_name becomes m_customerName. Both
            // code bases agree on this.
            Assert.Equal("CustomerName", ms.MakeProperProperty("customer_name", PropertyType.Properties));
            Assert.Equal("CustomerName", ms.MakeProperProperty("customer_name"));
            Assert.Equal("m_customerName", ms.MakeProperProperty("customer_name", PropertyType.Fields));
            Assert.Equal("CustomerName", ora.MakeProperProperty("customer_name", PropertyType.Properties));
            Assert.Equal("m_customerName", ora.MakeProperProperty("customer_name", PropertyType.Fields));

            // 模型类：字段与属性不同名；构造函数把参数赋给同一个字段
            string model = GenerateWith("CsharpGenModels");
            Assert.Contains("private String m_customerName;", model);
            Assert.Contains("public String CustomerName", model);
            Assert.Contains("return m_customerName;", model);
            Assert.Contains("this.m_orderId = orderId;", GenerateWith("CsharpModelConstructor"));
        }

        [Fact]
        public void TypeMapsFollowTheDatabaseTypes()
        {
            var ms = new RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase();
            // Type lookups ignore case, as "NVarChar" and "SQL_Variant" show. A type with no
            // mapping, such as geography, comes back as String.
            Assert.Equal("String", ms.GetCurrLanguageTypeFromDbType("NVarChar"));
            Assert.Equal("System.Guid", ms.GetCurrLanguageTypeFromDbType("uniqueidentifier", 0, 0));
            Assert.Equal("String", ms.GetCurrLanguageTypeFromDbType("geography"));
            Assert.Equal("NVarChar", ms.GetDbTypeFromCurrLanguageType("nvarchar"));
            Assert.Equal("Decimal", ms.GetDbTypeFromCurrLanguageType("numeric"));
            Assert.Equal("Variant", ms.GetDbTypeFromCurrLanguageType("sql_variant"));
            Assert.Equal("Object", ms.GetCurrLanguageTypeFromDbType("sql_variant"));
            Assert.Equal("Object", ms.GetCurrLanguageTypeFromDbType("SQL_Variant", 0, 0));

            var ora = new RallaNor.CodePlus.OracleGenerator4Dotnet.CsharpCodeBase();
            // For Oracle NUMBER, precision and scale choose the type: (1,0) gives Boolean, (12,0)
            // gives Int64 and (10,2) gives Double.
            Assert.Equal("Boolean", ora.GetCurrLanguageTypeFromDbType("NUMBER", 1, 0));
            Assert.Equal("Int64", ora.GetCurrLanguageTypeFromDbType("number", 12, 0));
            Assert.Equal("Double", ora.GetCurrLanguageTypeFromDbType("NUMBER", 10, 2));
            Assert.Equal("String", ora.GetCurrLanguageTypeFromDbType("VARCHAR2", 0, 0));
            Assert.Equal("VarChar", ora.GetDbTypeFromCurrLanguageType("VARCHAR2"));
            // An Oracle type the map does not know returns the literal "UnknowType" rather than
            // throwing.
            Assert.Equal("UnknowType", ora.GetDbTypeFromCurrLanguageType("xmltype"));
            Assert.Equal("LongRaw", ora.GetDbTypeFromCurrLanguageType("LONG RAW"));
            // 单个单选按钮的控件类型有 Checked
            Assert.Equal("System.Web.UI.WebControls.RadioButton", ms.UIControls["RadioButton"].TypeName);
            Assert.Equal("System.Web.UI.WebControls.RadioButton", ora.UIControls["RadioButton"].TypeName);
        }

        [Fact]
        public void ParameterLengthsFollowTheColumn()
        {
            var ms = new RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase();
            // Arguments are type, length, precision and scale. nvarchar uses the length: (50).
            // Decimal with precision 0 falls back to (18,2). Numeric with precision 12 and scale 4
            // gives (12,4). int gets no suffix.
            Assert.Equal("(50)", ms.GetProcVerLength("nvarchar", 50, 0, 0));
            Assert.Equal("(18,2)", ms.GetProcVerLength("decimal", 9, 0, 0));
            Assert.Equal("(12,4)", ms.GetProcVerLength("numeric", 9, 12, 4));
            Assert.Equal("", ms.GetProcVerLength("int", 4, 10, 0));
            var ora = new RallaNor.CodePlus.OracleGenerator4Dotnet.CsharpCodeBase();
            Assert.Equal("(30)", ora.GetProcVerLength("varchar2", 30, 0, 0));
            // For Oracle NUMBER, the length of 22 is ignored in favour of precision 10 and scale
            // 2. DATE gets no suffix.
            Assert.Equal("(10,2)", ora.GetProcVerLength("NUMBER", 22, 10, 2));
            Assert.Equal("", ora.GetProcVerLength("DATE", 7, 0, 0));
            // 存储过程参数带上长度
            Assert.Contains("@customer_name nvarchar(50)", GenerateWith("ProcCreate"));
        }

        [Fact]
        public void DataAccessMethodsKeepTheirBracesWithoutParameters()
        {
            // 没有参数列（MethodCreate 是全部选中）时，参数数组仍是完整的“{ }”，各版本和缓存方式都一样
            foreach (string name in new[] { "MethodDelete", "MethodSelectToSqlDataReader", "MethodCheckExist", "MethodInit", "MethodSelectToModelCollection", "MethodCreate" })
                foreach (string version in new[] { "1.0", "2.0" })
                    foreach (string cache in new[] { "false", "true" })
                    {
                        DBColumnCollection cols = Columns();
                        // Only MethodCreate gets every column selected; every other generator gets
                        // none.
                        foreach (DBColumn c in cols) c.Selected = name == "MethodCreate";
                        string code = GenerateWith(name, cols, gp => { gp.ExtendPrams["DALVersion"].Value = version; gp.ExtendPrams["EnableCachePrams"].Value = cache; });
                        // Counting covers the whole output, string literals included. The failure
                        // message names the generator, version and cache setting, and includes the
                        // code.
                        Assert.True(code.Count(ch => ch == '{') == code.Count(ch => ch == '}'), name + " " + version + " " + cache + "\n" + code);
                    }
        }

        [Fact]
        public void NullableGuidColumnsSkipDBNull()
        {
            DBColumnCollection cols = Columns();
            DBColumn guid = Col("row_guid", "uniqueidentifier", 16, false);
            guid.IsNullAble = true;
            cols.Add(guid);
            foreach (string name in new[] { "MethodSelectToModelCollection", "MethodInit" })
                foreach (string version in new[] { "1.0", "2.0" })
                {
                    string code = GenerateWith(name, cols, gp => gp.ExtendPrams["DALVersion"].Value = version);
                    // No semicolon may appear between the DBNull check and the Guid construction.
                    // So the check has to guard that same expression, not an earlier statement.
                    Assert.Matches("reader\\[\"row_guid\"\\]==System.DBNull.Value\\?[^;]*new System.Guid\\(reader\\[\"row_guid\"\\]", code);
                }
        }

        [Fact]
        public void ProcedureScriptsRespectCommentsKeysAndErrors()
        {
            // 最后一个参数的说明里有逗号：去掉的是参数后的逗号，说明保持原样
            DBColumnCollection cols = Columns();
            cols[2].CHName = "金额,元";
            // The expected text has a newline directly before AS. The generator ends the parameter
            // list with \n, and the comment's own comma is left intact.
            Assert.Contains("@amount decimal(12,2) --金额,元\nAS", GenerateWith("ProcCreate", cols));

            // Oracle 的更新：选中的列是条件，其余的列被更新；每列都是参数
            string update = GenerateWith("ProcUpdate4Oracle", Columns());
            Assert.Contains("p_order_id IN Orders.order_id%TYPE", update);
            Assert.Contains("set customer_name=p_customer_name,amount=p_amount \nWhere order_id=p_order_id ;", update);
            // 全部选中时没有条件，也没有多余的引号
            cols = Columns();
            foreach (DBColumn c in cols) c.Selected = true;
            Assert.Contains("Select * from Orders \n;", GenerateWith("ProcSelect4OracleBy", cols));
            // 出错时回滚后再抛出，调用者知道失败了
            foreach (string name in new[] { "ProcInsert4Oracle", "ProcDelete4Oracle", "ProcUpdate4Oracle" })
                Assert.Contains("when others then\nrollback;\nraise;", GenerateWith(name, Columns()));
            // SQL Server 增加列的语句没有 COLUMN 关键字，是 SQL
            CodeContent alter = Run(new GeneratorFactory().Create(BinDir + "RallaNor.CodePlus.CustomGenerators.dll", "RallaNor.CodePlus.CustomGenerators.DBAlterTable", null), Columns(), "Orders");
            Assert.Contains("ALTER TABLE Orders Add order_id int", alter.Value);
            Assert.Equal(".sql", alter.FileDefaultExt);
        }

        /// <summary>
        /// Always loads from the custom generators DLL and always uses table Orders. A null column
        /// list is replaced with a fresh Columns().
        /// </summary>
        static string GenerateWith(string name, DBColumnCollection cols = null, Action<GeneratorProperties> setup = null)
        {
            IGenerator gen = new GeneratorFactory().Create(BinDir + "RallaNor.CodePlus.CustomGenerators.dll", "RallaNor.CodePlus.CustomGenerators." + name, null);
            return Run(gen, cols ?? Columns(), "Orders", setup).Value;
        }
    }
}
