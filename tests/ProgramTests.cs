// 程序部分的测试：插件配置节（PluginManager 通过 PluginSectionHandler 读取）和生成器目录树（XmlTreeView）。
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.Windows.Forms;
using Xunit;

namespace RallaNor.CodePlus.Tests
{
    /// <summary>
    /// Checks the plugin configuration as PluginManager reads it, and the XmlTreeView catalog:
    /// editing, saving, reloading, searching and creating a missing file. Broken configuration
    /// entries are read in a separate application domain whose configuration file is an edited copy
    /// of this domain's. Catalog files are copied into or created under Application.StartupPath,
    /// where XmlTreeView reads and writes them. The proxy test changes the current user's registry
    /// and restores the previous values in a finally block.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void ShippedConfigLoadsProvidersDatabasesAndBaseClasses()
        {
            PluginManager pm = new PluginManager();
            Assert.Contains(pm.GetDBProviders().Cast<IDBProvider>(), p => p.DatabaseType == "Microsoft SQL Servers");
            // The lower-case type name still finds the SQL Server entry, so this lookup ignores
            // case.
            DatabaseCollection dbs = pm.GetDatabases("microsoft sql servers");
            Assert.Equal(1, dbs.Count);
            Assert.True(dbs[0].Selected);
            // The shipped connection string leaves the database name empty.
            Assert.EndsWith("database=", dbs[0].ConnectionString);
            GeneratorBaseCollection bases = pm.GetGeneratorCodeBases("Oracle");
            Assert.Equal(1, bases.Count);
            Assert.Equal("RallaNor.CodePlus.OracleGenerator4Dotnet.CsharpCodeBase", bases[0].FullPathClassName);
            Assert.Equal("RallaNor.CodePlus.OracleGenerator4Dotnet.dll", bases[0].FileName);
            Assert.Null(pm.GetDatabase("没有这个连接"));
        }

        /// <summary>在另一个以 config 为配置文件的应用程序域中读取三个配置节。</summary>
        public class ConfigProbe : MarshalByRefObject
        {
            /// <summary>
            /// Joins four values with '|': provider count, SQL Server database count, SQL Server
            /// code-base count, and the database name of the good entry (or an empty string).
            /// </summary>
            public string Read()
            {
                PluginManager pm = new PluginManager();
                return pm.GetDBProviders().Count + "|" + pm.GetDatabases("Microsoft SQL Servers").Count + "|"
                    + pm.GetGeneratorCodeBases("Microsoft SQL Servers").Count + "|" + (pm.GetDatabase("好的") == null ? "" : pm.GetDatabase("好的").DatabaseName);
            }
        }

        [Fact]
        public void MalformedConfigEntriesAreSkipped()
        {
            string config = Path.Combine(Path.GetTempPath(), "codeplus-malformed.config");
            // The copy inserts extra entries after each opening tag. These are two bad providers
            // (an unknown type and an empty add), a database without required attributes, a good
            // database, and a code base whose type has no comma.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace("<DBProviders>", "<DBProviders>\n    <add type=\"No.Such.Provider, NoSuchAssembly\" />\n    <add />")
                .Replace("<Databases>", "<Databases>\n    <add Name=\"坏的\" DatabaseType=\"Microsoft SQL Servers\" />\n    <add Name=\"好的\" DatabaseType=\"Microsoft SQL Servers\" DatabaseName=\"Sample\" Selected=\"no\" ConnectionString=\"x\" />")
                .Replace("<GeneratorBase>", "<GeneratorBase>\n    <add language=\"C#\" databasetype=\"Microsoft SQL Servers\" type=\"NoComma\" />"));
            // The new domain reads the edited copy as its configuration file instead of the normal
            // one.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            AppDomain domain = AppDomain.CreateDomain("config", null, setup);
            try
            {
                ConfigProbe probe = (ConfigProbe)domain.CreateInstanceAndUnwrap(typeof(ConfigProbe).Assembly.FullName, typeof(ConfigProbe).FullName);
                // 两个坏的提供程序被跳过（Oracle 提供程序在它的程序集存在时才算）；缺属性的连接被跳过，好的那个读到了
                string[] r = probe.Read().Split('|');
                // The count is compared against a normal manager in this domain, so the bad
                // provider entries must add nothing.
                Assert.Equal(new PluginManager().GetDBProviders().Count.ToString(), r[0]);
                Assert.Equal("2", r[1]);
                Assert.Equal("1", r[2]);
                Assert.Equal("Sample", r[3]);
            }
            finally { AppDomain.Unload(domain); }
        }

        /// <summary>
        /// Creates the control without showing it, then loads the catalog file, whose path is
        /// relative to StartupPath.
        /// </summary>
        static XmlTreeView LoadCatalog(string file)
        {
            XmlTreeView tree = new XmlTreeView();
            tree.CreateControl();
            tree.Load(file);
            return tree;
        }

        [Fact]
        public void CatalogOperationsAreSavedAndReloaded()
        {
            // XmlTreeView 在 Application.StartupPath 下读写目录文件
            string file = "catalog-test.xml";
            File.Copy(Path.Combine(GeneratorTests.BinDir, "Microsoft SQL Servers.xml"), Path.Combine(Application.StartupPath, file), true);
            XmlTreeView tree = LoadCatalog(file);
            int roots = tree.Nodes.Count;
            Assert.Equal("存储过程", tree.Nodes[0].Text);
            Assert.Equal("ProcCreate", tree.Nodes[0].Nodes[0].Text);

            // Each Add call selects the node it creates, which is why each following
            // SetSelectedNodeText renames that new node.
            tree.AddCatalogRoot();                               // 新目录
            tree.SetSelectedNodeText("我的生成器");
            tree.AddCatalogNode();                               // 子目录
            tree.SetSelectedNodeText("子目录");
            tree.AddFileNode();                                  // 生成器结点
            tree.SetSelectedNodeText("MyGenerator");
            tree.SetSelectedNodeTag("My.Generator,MyGenerator");
            TreeNode added = tree.SelectedNode;
            tree.SelectedNode = tree.Nodes[0];                   // 在别的目录下新增结点之后，改名仍然存到目录里
            tree.SetSelectedNodeText("存储过程生成器");
            tree.SelectedNode = added;
            Assert.Equal("My.Generator,MyGenerator", tree.SelectedCatalogInfo.Tag);
            // 重复绑定后每次改动只通知一次
            int changes = 0;
            tree.DataSourceChanged += delegate { changes++; };
            tree.DataBind();
            tree.SelectedNode = tree.Nodes[1];
            string second = tree.Nodes[1].Text + "2";
            tree.SetSelectedNodeText(second);
            Assert.Equal(1, changes);
            tree.SaveTree(file);

            XmlTreeView again = LoadCatalog(file);
            // Exactly one root more than before, the one added above. The new root is last.
            Assert.Equal(roots + 1, again.Nodes.Count);
            TreeNode mine = again.Nodes[roots];
            Assert.Equal("我的生成器", mine.Text);
            Assert.Equal("存储过程生成器", again.Nodes[0].Text);
            Assert.Equal(second, again.Nodes[1].Text);
            Assert.Equal("子目录", mine.Nodes[0].Text);
            Assert.Equal("MyGenerator", mine.Nodes[0].Nodes[0].Text);
            // 搜索把找到的结点标成黄色并展开它的上级
            Assert.True(again.Search("mygen"));
            Assert.Equal(System.Drawing.Color.Yellow, mine.Nodes[0].Nodes[0].BackColor);
            Assert.True(mine.IsExpanded);
            again.SelectedNode = mine.Nodes[0].Nodes[0];
            Assert.False(again.SelectedCatalogInfo.IsCatalog);
            Assert.Equal("My.Generator,MyGenerator", again.SelectedCatalogInfo.Tag);
            Assert.False(again.Search("没有这个生成器"));
        }

        [Fact]
        public void ANewCatalogFileIsCreatedInNestedFoldersAndSaved()
        {
            // 目录文件还不存在：建立各级文件夹和空文件（文件随即关闭，可以保存）
            string dir = Path.Combine(Application.StartupPath, "catalogs");
            // The folder is removed first, so Load has to create every level of the path.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            Timer closer = new Timer { Interval = 300 };   // 出错时 Load 弹出的消息框
            // This closes the first open form of any kind, because the test has no main form.
            closer.Tick += delegate { foreach (Form f in Application.OpenForms) { f.Close(); break; } };
            closer.Start();
            XmlTreeView tree = LoadCatalog("catalogs\\a\\b\\new.xml");
            closer.Stop();
            Assert.True(File.Exists(Path.Combine(dir, "a", "b", "new.xml")));
            tree.AddCatalogRoot();
            tree.SetSelectedNodeText("新的目录");
            tree.SaveTree("catalogs\\a\\b\\new.xml");
            // A new tree loaded from the same path reads back the saved root.
            Assert.Equal("新的目录", LoadCatalog("catalogs\\a\\b\\new.xml").Nodes[0].Text);
        }

        [Fact]
        public void ProxySettingWithoutProxyEnableIsOff()
        {
            // 注册表里只有代理服务器、没有 ProxyEnable 时读作未启用（测试后恢复原来的值）
            const string path = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
            // The original values are kept so the finally block can restore them.
            object enable, server;
            using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path))
            {
                enable = k.GetValue("ProxyEnable");
                server = k.GetValue("ProxyServer");
                k.SetValue("ProxyServer", "127.0.0.1:8080");
                // Passing false means the call does not throw when ProxyEnable is already absent.
                k.DeleteValue("ProxyEnable", false);
            }
            try
            {
                Utility.IEProxy proxy = Utility.IEProxySetting;
                Assert.False(proxy.Enable);
                // The port comes from the text after the colon in the server value.
                Assert.Equal(8080, proxy.port);
            }
            finally
            {
                using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(path))
                {
                    // ProxyEnable is written back only if it existed before; otherwise it stays
                    // deleted. ProxyServer is deleted if it was absent.
                    if (enable != null) k.SetValue("ProxyEnable", enable);
                    if (server != null) k.SetValue("ProxyServer", server); else k.DeleteValue("ProxyServer", false);
                }
            }
        }

        [Fact]
        public void ClonedColumnPropertiesAreCopies()
        {
            // 每列的属性是生成器默认属性的副本：改一列不影响默认属性和别的列
            DBColumnProperties defaults = new DBColumnProperties();
            defaults.ExtendPrams.Add(new ExtendParams("Width", "100", "宽度"));
            DBColumnProperties copy = (DBColumnProperties)defaults.Clone();
            copy.ExtendPrams["Width"].Value = "200";
            copy.UIControlInfo = new UIControl("TextBox", "System.Web.UI.WebControls.TextBox", "txt", ".Text", 140, 0);
            // The default still shows 100, so the extend parameters were copied, not shared.
            Assert.Equal("100", defaults.ExtendPrams["Width"].Value);
            // The control was set only on the copy, so the default's control is still null.
            Assert.Null(defaults.UIControlInfo);
            Assert.Equal("200", copy.ExtendPrams["Width"].Value);
        }
    }
}
