// Oracle 提供程序的测试：像程序那样通过 PluginManager 和发布的配置取得提供程序和连接，
// 经 stubs/OracleClient 连到 tests/run.sh（和 .ci/run）启动的 PostgreSQL。
using System;
using System.Data;
using System.Linq;
using RallaNor.CodePlus.PluginSDK;
using Xunit;

namespace RallaNor.CodePlus.Tests
{
    /// <summary>
    /// Tests the Oracle provider against a database entry from the shipped configuration, using the
    /// provider type and connection string that PluginManager gives for it. xUnit creates a new
    /// instance for each test, so every test gets a newly built provider. The tests list users and
    /// objects, read columns and comments, fetch scripts and run SQL. Expected object names are
    /// upper case, and sequence comparisons also check their order.
    /// </summary>
    public class OracleTests
    {
        readonly IDBProvider p;

        public OracleTests()
        {
            PluginManager pm = new PluginManager();
            // GetDatabase returns null for an unknown name, so a missing configuration entry fails
            // here.
            DatabaseInfo db = pm.GetDatabase("本机Oracle");
            p = pm.GetProvider(db.DatabaseType);
            p.ConnectionString = db.ConnectionString;
        }

        [Fact]
        public void ListsUserAndObjectsByCategory()
        {
            Assert.Equal(new[] { "CODEPLUS" }, p.GetAllDataBase());
            Assert.Equal(new[] { "CUSTOMERS", "ORDERS" }, p.GetDBObjectList("CODEPLUS", DBObjectType.Table));
            Assert.Equal(new[] { "V_CUSTOMER_ORDERS" }, p.GetDBObjectList("CODEPLUS", DBObjectType.View));
            Assert.Contains("ADD_CUSTOMER", p.GetDBObjectList("CODEPLUS", DBObjectType.Procedure));
        }

        [Fact]
        public void ReadsColumnsWithOracleTypes()
        {
            DBColumnCollection cols = p.GetColumns("CODEPLUS", "ORDERS", DBObjectType.Table);
            // Columns come back in table-definition order, which the index-based assertions below
            // rely on.
            Assert.Equal(new[] { "ORDER_ID", "CUSTOMER_ID", "ORDER_DATE", "AMOUNT", "REMARK" }, cols.Cast<DBColumn>().Select(c => c.Name));
            Assert.Equal("NUMBER", cols[3].Type);
            Assert.Equal(12, cols[3].Xprec);
            Assert.Equal(2, cols[3].Xscale);
            Assert.False(cols[3].IsNullAble);
            Assert.Equal("订单金额", cols[3].CHName);
            Assert.Equal("VARCHAR2", cols[4].Type);
            Assert.Equal(200, cols[4].Length);
            Assert.Equal("DATE", cols[2].Type);
            Assert.Equal(3, p.GetColumns("CODEPLUS", "V_CUSTOMER_ORDERS", DBObjectType.View).Count);
        }

        [Fact]
        public void ShowsScriptsOfTablesViewsAndProcedures()
        {
            string table = p.GetSourceCode("CODEPLUS", "CUSTOMERS", DBObjectType.Table);
            Assert.Contains("CREATE TABLE \"CODEPLUS\".\"CUSTOMERS\"", table);
            Assert.Contains("\"CUSTOMER_NAME\" VARCHAR2(50) NOT NULL ENABLE", table);
            Assert.Contains("PRIMARY KEY (CUSTOMER_ID)", table);
            Assert.Contains("FROM customers c", p.GetSourceCode("CODEPLUS", "V_CUSTOMER_ORDERS", DBObjectType.View));
            Assert.Contains("add_customer", p.GetSourceCode("CODEPLUS", "ADD_CUSTOMER", DBObjectType.Procedure));
        }

        [Fact]
        public void ColumnCommentIsWrittenAndReadBack()
        {
            // The Ticks suffix makes each run write a new value, so the read-back cannot pass on a
            // value left behind by an earlier run.
            string value = "城市" + DateTime.Now.Ticks;
            Assert.True(p.UpdateCHName("CODEPLUS", "CUSTOMERS", "CITY", value, DBObjectType.Table));
            // Index 2 is the CITY column.
            Assert.Equal(value, p.GetColumns("CODEPLUS", "CUSTOMERS", DBObjectType.Table)[2].CHName);
        }

        [Fact]
        public void RunsWhatTheDatabaseAcceptsAndReportsTheRest()
        {
            Assert.True(p.RunSQL("CREATE OR REPLACE VIEW codeplus.v_test AS SELECT customer_id FROM codeplus.customers", "CODEPLUS"));
            DataSet ds;
            // The out overload fills a DataSet. The lower-case column name is exactly what the
            // database reported.
            p.RunSQL("SELECT * FROM codeplus.v_test", "CODEPLUS", out ds);
            Assert.Equal("customer_id", ds.Tables[0].Columns[0].ColumnName);
            Assert.True(p.RunSQL("DROP VIEW codeplus.v_test", "CODEPLUS"));
            // 生成的 Oracle 存储过程是 PL/SQL，PostgreSQL 不接受：提供程序报告失败
            string plsql = GeneratorTests.Run(new GeneratorFactory().Create(GeneratorTests.BinDir + "RallaNor.CodePlus.CustomGenerators.dll",
                "RallaNor.CodePlus.CustomGenerators.ProcDelete4Oracle", null), p.GetColumns("CODEPLUS", "CUSTOMERS", DBObjectType.Table), "CUSTOMERS").Value;
            // A script the database rejects makes RunSQL return false instead of throwing.
            Assert.False(p.RunSQL(plsql, "CODEPLUS"));
        }
    }
}
