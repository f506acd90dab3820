// SQL Server 提供程序的测试：像程序那样通过 PluginManager 和发布的配置取得提供程序，
// 连到测试自己在空闲端口上启动的 SQL Server 替身（stubs/SqlServer）。
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using RallaNor.CodePlus.PluginSDK;
using Xunit;

namespace RallaNor.CodePlus.Tests
{
    public class SqlServerFixture : IDisposable
    {
        readonly Process server;
        public readonly IDBProvider Provider;

        public SqlServerFixture()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string dir = Path.Combine(GeneratorTests.BinDir, "stubs", "SqlServer");
            // Runs SqlServer.exe under mono with the port and the seed script as arguments. Both
            // paths are quoted so that spaces in them survive.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "SqlServer.exe") + "\" " + port + " \"" + Path.Combine(dir, "seed.sql") + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls until a TCP connect succeeds, at most 100 tries 100 ms apart (about 10
            // seconds). If no try succeeds, the loop just ends and the constructor carries on.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            PluginManager pm = new PluginManager();
            // Reads the published database entry, then asks for the provider that matches its
            // database type.
            DatabaseInfo db = pm.GetDatabase("本机SQLServer");
            Provider = pm.GetProvider(db.DatabaseType);
            // The configured connection string carries port 14330. Every occurrence of that text
            // is swapped for the port actually chosen.
            Provider.ConnectionString = db.ConnectionString.Replace("14330", port.ToString());
            Provider.DatabaseName = db.DatabaseName;
        }

        /// <summary>
        /// Kill throws InvalidOperationException when the process has already exited, and that case
        /// is ignored.
        /// </summary>
        public void Dispose() { try { server.Kill(); } catch (InvalidOperationException) { } }
    }

    public class SqlServerTests : IClassFixture<SqlServerFixture>
    {
        readonly IDBProvider p;
        /// <summary>
        /// xUnit passes in the shared fixture, so all tests use one provider instance.
        /// </summary>
        public SqlServerTests(SqlServerFixture f) { p = f.Provider; }

        [Fact]
        public void ListsDatabasesAndObjectsByCategory()
        {
            Assert.Contains("master", p.GetAllDataBase());
            Assert.Contains("Sample", p.GetAllDataBase());
            // Assert.Equal on sequences needs the exact order and no extra names.
            Assert.Equal(new[] { "Customers", "Orders" }, p.GetDBObjectList("Sample", DBObjectType.Table));
            Assert.Equal(new[] { "vCustomerOrders" }, p.GetDBObjectList("Sample", DBObjectType.View));
            // Contains is used here because other tests add procedures, such as Customers_Create,
            // to the shared Sample database.
            Assert.Contains("Customers_SelectAll", p.GetDBObjectList("Sample", DBObjectType.Procedure));
            Assert.Equal(new[] { "fn_OrderTotal" }, p.GetDBObjectList("Sample", DBObjectType.UserFunction));
        }

        [Fact]
        public void ReadsColumnsOfTablesAndViews()
        {
            DBColumnCollection cols = p.GetColumns("Sample", "Orders", DBObjectType.Table);
            Assert.Equal(new[] { "OrderID", "CustomerID", "OrderDate", "Amount", "Remark" }, cols.Cast<DBColumn>().Select(c => c.Name));
            // Index 3 is Amount, going by the column order asserted just above.
            DBColumn amount = cols[3];
            Assert.Equal("decimal", amount.Type);
            // Xprec and Xscale are the precision and scale of the decimal(12,2) column.
            Assert.Equal(12, amount.Xprec);
            Assert.Equal(2, amount.Xscale);
            Assert.False(amount.IsNullAble);
            Assert.Equal("订单金额", amount.CHName);
            // The default is the stored expression text, outer parentheses included.
            Assert.Equal("(getdate())", cols[2].DefaultValue);
            Assert.True(cols[4].IsNullAble);
            Assert.Equal(200, cols[4].Length);

            // 视图的列说明取自它的基表；别名列也按 AS 之前的列找
            DBColumnCollection view = p.GetColumns("Sample", "vCustomerOrders", DBObjectType.View);
            Assert.Equal(new[] { "CustomerName", "OrderID", "OrderAmount" }, view.Cast<DBColumn>().Select(c => c.Name));
            // CustomerName and the aliased OrderAmount get their descriptions from Customers and
            // Orders.
            Assert.Equal("客户名称", view[0].CHName);
            Assert.Equal("订单金额", view[2].CHName);
            Assert.Equal("decimal", view[2].Type);

            // 小写关键字的视图；列 Name 是 City 的别名，不是名字里含有 Name 的 CustomerName
            Assert.True(p.RunSQL("create view dbo.vNames as select dbo.Customers.CustomerName as FullName, dbo.Customers.City as Name from dbo.Customers", "Sample"));
            // City is given a description first, so that the alias Name has something to resolve
            // to at index 1.
            Assert.True(p.UpdateCHName("Sample", "Customers", "City", "城市", DBObjectType.Table));
            DBColumnCollection names = p.GetColumns("Sample", "vNames", DBObjectType.View);
            Assert.Equal("客户名称", names[0].CHName);
            Assert.Equal("城市", names[1].CHName);
        }

        [Fact]
        public void ConnectionsGoBackToThePool()
        {
            // 每次调用都把连接还回连接池（池里最多 100 个），失败的调用也一样
            for (int i = 0; i < 120; i++)
            {
                // 120 rounds of four calls make 480 connection uses, well over the pool limit of
                // 100. Any connection that is not returned exhausts the pool and makes later calls
                // fail.
                Assert.Contains("Orders", p.GetDBObjectList("Sample", DBObjectType.Table));
                Assert.Contains("Sample", p.GetAllDataBase());
                Assert.True(p.RunSQL("SET NOCOUNT ON", "Sample"));
                // A missing procedure makes GetSourceCode throw SqlException. Its connection must
                // still go back to the pool.
                Assert.Throws<System.Data.SqlClient.SqlException>(() => p.GetSourceCode("Sample", "NoSuchProc", DBObjectType.Procedure));
            }
        }

        [Fact]
        public void TableScriptHasColumnAndKeyLinesAndRunsAgain()
        {
            // The single quote checks escaping: the script embeds descriptions in quoted
            // sp_addextendedproperty literals, and the rerun below fails if the quote is not
            // doubled.
            Assert.True(p.UpdateCHName("Sample", "Orders", "Remark", "客户's 备注", DBObjectType.Table));   // 说明里有单引号
            string script = p.GetSourceCode("Sample", "Orders", DBObjectType.Table);
            Assert.Contains("[OrderID] [int] IDENTITY (1,1) NOT NULL", script);
            Assert.Contains("[Amount] [decimal] (12,2) NOT NULL", script);
            Assert.Contains("[Remark] [varchar] (200) NULL ,", script);
            Assert.Contains("CONSTRAINT [DF_Orders_OrderDate] DEFAULT (getdate())", script);
            Assert.Contains("CONSTRAINT [PK_Orders] PRIMARY KEY CLUSTERED \n\t(\n\t\t[OrderID]\n\t) ON [PRIMARY],", script);
            Assert.Contains("CONSTRAINT [FK_Orders_Customers] FOREIGN KEY \n\t(\n\t\t[CustomerID]\n\t)REFERENCES [Customers](\n\t\t[CustomerID]\n\t)", script);
            // PK_Orders must appear exactly once. MatchCollection is non-generic, hence
            // Cast<object>.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(script, "PK_Orders").Cast<object>());
            Assert.Contains("exec sp_addextendedproperty 'MS_Description','订单金额', 'user', 'dbo', 'table', 'Orders', 'column', 'Amount'", script);

            // 脚本本身是可以执行的 T-SQL：在另一个数据库里重建这张表，得到相同的列
            Assert.True(p.RunSQL("CREATE DATABASE ScriptCopy", "master"));
            // The FK_Orders_Customers constraint references Customers, so a minimal Customers
            // table with that key must exist in the copy database first.
            Assert.True(p.RunSQL("CREATE TABLE [Customers] ([CustomerID] [int] NOT NULL, CONSTRAINT [PK_Customers] PRIMARY KEY ([CustomerID]))", "ScriptCopy"));
            // Batches in the script are separated by three newlines. Empty pieces are dropped so
            // that nothing blank is run.
            foreach (string batch in script.Split(new[] { "\n\n\n" }, StringSplitOptions.RemoveEmptyEntries))
                Assert.True(p.RunSQL(batch, "ScriptCopy"));
            DBColumnCollection copy = p.GetColumns("ScriptCopy", "Orders", DBObjectType.Table);
            // Each column is compared as name, type, length and description joined together. The
            // quoted Remark description therefore has to survive the round trip.
            Assert.Equal(p.GetColumns("Sample", "Orders", DBObjectType.Table).Cast<DBColumn>().Select(c => c.Name + c.Type + c.Length + c.CHName),
                copy.Cast<DBColumn>().Select(c => c.Name + c.Type + c.Length + c.CHName));
        }

        [Fact]
        public void ShowsTextOfViewsProceduresAndFunctions()
        {
            // Newlines in the stored text are single \n characters.
            Assert.StartsWith("CREATE VIEW dbo.vCustomerOrders\nAS\nSELECT", p.GetSourceCode("Sample", "vCustomerOrders", DBObjectType.View));
            Assert.Contains("FROM Customers", p.GetSourceCode("Sample", "Customers_SelectAll", DBObjectType.Procedure));
            // Trim strips trailing whitespace so the text can end in END.
            Assert.EndsWith("END", p.GetSourceCode("Sample", "fn_OrderTotal", DBObjectType.UserFunction).Trim());
        }

        [Fact]
        public void ColumnDescriptionIsWrittenAndReadBack()
        {
            // The first call creates the description and the second overwrites it. Both must
            // report success.
            Assert.True(p.UpdateCHName("Sample", "Customers", "City", "城市", DBObjectType.Table));      // 新增
            Assert.True(p.UpdateCHName("Sample", "Customers", "City", "所在城市", DBObjectType.Table));  // 修改
            // Index 2 is City.
            Assert.Equal("所在城市", p.GetColumns("Sample", "Customers", DBObjectType.Table)[2].CHName);
            // 通过视图修改的是基表的列
            Assert.True(p.UpdateCHName("Sample", "vCustomerOrders", "OrderID", "订单号", DBObjectType.View));
            // OrderID is index 0 in Orders and index 1 in the view.
            Assert.Equal("订单号", p.GetColumns("Sample", "Orders", DBObjectType.Table)[0].CHName);
            Assert.Equal("订单号", p.GetColumns("Sample", "vCustomerOrders", DBObjectType.View)[1].CHName);
        }

        [Fact]
        public void ColumnPropertiesFollowTheChosenTable()
        {
            // 选了生成器时选表 Orders，再选目录结点后选表 Customers：换行时不显示 Orders 的列属性
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = GeneratorTests.BinDir;
            System.Reflection.Assembly.LoadFrom(GeneratorTests.BinDir + "RallaNor.CodePlus.CustomGenerators.dll");
            // Copies the generator tree XML under the file name that is loaded below.
            File.Copy(GeneratorTests.BinDir + "Microsoft SQL Servers.xml", Path.Combine(System.Windows.Forms.Application.StartupPath, "columns-test.xml"), true);
            frmMain form = new frmMain();
            PluginManager pm = new PluginManager();
            try
            {
                pm.DBProvider = p;
                // Replaces the form's private pluginManager through reflection, so that the form
                // uses provider p.
                form.GetType().GetField("pluginManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, pm);
                RallaNor.Windows.Forms.XmlTreeView generators = (RallaNor.Windows.Forms.XmlTreeView)DesignerTests.Field(form, "xtvGenerators");
                generators.Load("columns-test.xml");
                System.Windows.Forms.TreeView databases = (System.Windows.Forms.TreeView)DesignerTests.Field(form, "rvDatabase");
                // Builds the database tree path by hand: server type, connection, database, then
                // the table category. The table nodes are added later as leaves under it.
                System.Windows.Forms.TreeNode tables = databases.Nodes.Add("Microsoft SQL Servers").Nodes.Add("测试连接").Nodes.Add("Sample").Nodes.Add("表");
                // With a generator node selected, choosing Orders fills dbColumnProps with one
                // entry for each of its five columns.
                generators.SelectedNode = generators.Nodes[0].Nodes[0];
                DesignerTests.Call(form, "rvDatabase_AfterSelect", null, new System.Windows.Forms.TreeViewEventArgs(tables.Nodes.Add("Orders")));
                Assert.Equal(5, ((DBColumnPropertiesCollection)DesignerTests.Field(form, "dbColumnProps")).Count);
                // The root generator node is a directory node and not a generator.
                generators.SelectedNode = generators.Nodes[0];
                DesignerTests.Call(form, "rvDatabase_AfterSelect", null, new System.Windows.Forms.TreeViewEventArgs(tables.Nodes.Add("Customers")));
                System.Windows.Forms.DataGrid grid = (System.Windows.Forms.DataGrid)DesignerTests.Field(form, "dgColumnsInfo");
                // Reading Handle creates the grid's window handle before CurrentCell is set and
                // the handler is called.
                Assert.NotEqual(IntPtr.Zero, grid.Handle);
                grid.CurrentCell = new System.Windows.Forms.DataGridCell(1, 1);
                DesignerTests.Call(form, "dgColumnsInfo_CurrentCellChanged", null, EventArgs.Empty);
                // The property grid shows no object, so no properties carried over from Orders.
                Assert.Null(((System.Windows.Forms.PropertyGrid)DesignerTests.Field(form, "propGrid")).SelectedObject);
            }
            finally
            {
                // Cleanup is in finally, so it runs even when an assertion fails.
                pm.ClearGeneratorDomain();
                form.Dispose();
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void RunsGeneratedScriptsAndReportsErrors()
        {
            // 生成的存储过程脚本按 GO 分批执行两次（第二次先删掉旧的），存储过程出现在列表中
            string script = GeneratorTests.Run(new GeneratorFactory().Create(GeneratorTests.BinDir + "RallaNor.CodePlus.CustomGenerators.dll",
                "RallaNor.CodePlus.CustomGenerators.ProcCreate", null), p.GetColumns("Sample", "Customers", DBObjectType.Table), "Customers").Value;
            // Each "GO\n" is replaced by one marker character so that Split(char) can cut the
            // script into batches. GO is a batch separator and not T-SQL, which is why each batch
            // runs on its own. The whole script runs twice.
            for (int i = 0; i < 2; i++)
                foreach (string batch in script.Replace("GO\n", "д").Split('д'))
                    Assert.True(p.RunSQL(batch, "Sample"));
            Assert.Contains("Customers_Create", p.GetDBObjectList("Sample", DBObjectType.Procedure));
            Assert.Contains("INSERT INTO Customers", p.GetSourceCode("Sample", "Customers_Create", DBObjectType.Procedure));

            DataSet ds;
            // This RunSQL overload returns the result rows through the out DataSet.
            p.RunSQL("SELECT name FROM sysobjects where xtype='u' and name<>'dtproperties' order by name", "Sample", out ds);
            // Exactly two user tables, Customers and Orders, which holds only because the
            // script-copy test builds its table in ScriptCopy and not in Sample.
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            // Invalid syntax surfaces as a SqlException rather than as a false result.
            Assert.Throws<System.Data.SqlClient.SqlException>(() => p.RunSQL("ALTER TABLE Customers Add Column X int", "Sample"));
            Assert.Throws<System.Data.SqlClient.SqlException>(() => p.RunSQL("DROP TABLE NoSuchTable", "Sample"));
        }
    }
}
