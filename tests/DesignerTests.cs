// 运行中的生成器：通过 PluginManager 在独立的应用程序域里加载并生成；设计器用 frmMain 自己的方法
// 编译模板并把新生成器安装到目录结点上，之后它像其他生成器一样从目录运行。
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace RallaNor.CodePlus.Tests
{
    /// <summary>
    /// Runs generators through PluginManager and drives the designer inside frmMain, reaching
    /// frmMain's private fields and methods by reflection through the Field and Call helpers. Each
    /// test sets Environment.CurrentDirectory and puts it back in a finally block, because
    /// generator DLLs and catalog files are found through relative paths. Every PluginManager a
    /// test creates has ClearGeneratorDomain called on it before the test returns. The designer
    /// test calls FillGeneratorBases, then BuildGenerator, then InstallGenerator in that order. It
    /// then reloads the saved catalog and runs the new generator from its node tag, the same way
    /// any other generator is run.
    /// </summary>
    public class DesignerTests
    {
        /// <summary>
        /// These identifiers use the "full type name,assembly name" form that GetGenerator accepts.
        /// This is also the form the catalog stores as a node tag, as the installed generator's tag
        /// checked below shows.
        /// </summary>
        const string ProcCreate = "RallaNor.CodePlus.CustomGenerators.ProcCreate,RallaNor.CodePlus.CustomGenerators";
        const string Models = "RallaNor.CodePlus.CustomGenerators.CsharpGenModels,RallaNor.CodePlus.CustomGenerators";

        [Fact]
        public void GeneratesWithTwoGeneratorsThroughThePluginManager()
        {
            // 程序从它的输出目录运行，生成器 DLL 按相对路径加载
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = GeneratorTests.BinDir;
            // 测试域的基目录不是 bin：先载入生成器程序集，跨域代理才能得到生成器的真实类型
            Assembly.LoadFrom(Path.Combine(GeneratorTests.BinDir, "RallaNor.CodePlus.CustomGenerators.dll"));
            // The manager is created only after the assembly is loaded into this domain, so the
            // proxies it returns can be cast to the generator types.
            PluginManager pm = new PluginManager();
            try
            {
                Assert.Contains("CREATE PROCEDURE [dbo].[Orders_Create]", GeneratorTests.Run(pm.GetGenerator(ProcCreate), GeneratorTests.Columns(), "Orders").Value);
                Assert.Contains("private String m_customerName;", GeneratorTests.Run(pm.GetGenerator(Models), GeneratorTests.Columns(), "Orders").Value);
                // This asks for ProcCreate again after both generators are loaded. The count check
                // that follows shows that a repeated request reuses the entry instead of adding a
                // third one.
                pm.GetGenerator(ProcCreate);
                Assert.Equal(2, pm.Generators.Count);        // 已加载的不再加载
                // After the clear, Generators is null. The next GetGenerator has to rebuild
                // everything from nothing and must still produce the same procedure.
                pm.ClearGeneratorDomain();
                Assert.Null(pm.Generators);
                Assert.Contains("Orders_Create", GeneratorTests.Run(pm.GetGenerator(ProcCreate), GeneratorTests.Columns(), "Orders").Value);
                // An unknown type name in a known assembly gives null, not an exception.
                Assert.Null(pm.GetGenerator("No.Such.Generator,RallaNor.CodePlus.CustomGenerators"));
            }
            finally
            {
                // This unloads whatever the last GetGenerator loaded, including when an assertion
                // failed earlier.
                pm.ClearGeneratorDomain();
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>在基目录不是 bin 的应用程序域里取生成器：这个域看不到生成器的真实类型。</summary>
        public class GeneratorProbe : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the probe domain. It creates its own PluginManager there and returns
            /// only a bool, which crosses the domain boundary by value. The generator domain it may
            /// have created is cleared before it returns.
            /// </summary>
            public bool Get(string type)
            {
                PluginManager pm = new PluginManager();
                try { return pm.GetGenerator(type) != null; }
                finally { pm.ClearGeneratorDomain(); }
            }
        }

        [Fact]
        public void AGeneratorWhoseTypeNameDoesNotMatchIsLoadedOnce()
        {
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = GeneratorTests.BinDir;
            // The probe domain uses the test domain's base directory, which is not bin. As a
            // result, it has never loaded the generator assembly.
            AppDomain domain = AppDomain.CreateDomain("probe", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                // GeneratorProbe derives from MarshalByRefObject, so this returns a proxy. Calls
                // made on it execute in the probe domain.
                GeneratorProbe probe = (GeneratorProbe)domain.CreateInstanceAndUnwrap(typeof(GeneratorProbe).Assembly.FullName, typeof(GeneratorProbe).FullName);
                bool got = false;
                // The call runs on its own thread. If GetGenerator never returns, the test fails
                // at the 60-second Join instead of hanging the whole run.
                System.Threading.Thread t = new System.Threading.Thread(() => got = probe.Get(ProcCreate));
                t.Start();
                Assert.True(t.Join(60000), "GetGenerator 没有结束");
                Assert.True(got);
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>
        /// Reads a private instance field from the object's runtime type. Private fields declared
        /// on a base class are not found. An unknown name makes GetField return null, so the
        /// GetValue call throws.
        /// </summary>
        internal static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }

        /// <summary>
        /// Invokes the first non-public instance method with this name and this number of
        /// parameters. Overloads are told apart only by argument count, not by type. For example,
        /// BuildGenerator with no arguments and with four arguments resolve to different methods.
        /// Public methods are not searched. Exceptions thrown by the target arrive wrapped by
        /// Invoke.
        /// </summary>
        internal static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
                if (m.Name == name && m.GetParameters().Length == args.Length) return m.Invoke(o, args);
            throw new MissingMethodException(name);
        }

        [Fact]
        public void SavingAnUnnamedBufferAsksForAFileName()
        {
            // 没有新建或打开就输入的代码：保存先打开“另存为”（由计时器取消），不抛异常
            frmMain form = new frmMain();
            try
            {
                // The text goes straight into the editor, so the editor has no file name yet.
                ICSharpCode.TextEditor.TextEditorControl editor = (ICSharpCode.TextEditor.TextEditorControl)Field(form, "txtSourceEditor");
                editor.Text = "public class Typed {}";
                Form asked = null;
                // A Windows Forms timer ticks through the UI message loop. The modal dialog keeps
                // that loop running, so the tick fires while SaveFile is still blocked.
                Timer closer = new Timer { Interval = 300 };
                closer.Tick += delegate { foreach (Form f in Application.OpenForms) if (f != form) { asked = f; f.Close(); break; } };
                closer.Start();
                Call(form, "SaveFile");
                closer.Stop();
                // A non-null value means some window other than the main form opened during
                // SaveFile.
                Assert.NotNull(asked);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void CompilesAndInstallsANewGeneratorFromTheTemplate()
        {
            // 设计器在 Application.StartupPath（这里是测试目录，也设为当前目录）下编译和加载
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Application.StartupPath;
            // The shipped catalog is copied under a test name so saving never touches the shipped
            // file. Overwriting on copy makes every run start from the shipped content.
            string catalog = "designer-test.xml";
            File.Copy(Path.Combine(GeneratorTests.BinDir, "Microsoft SQL Servers.xml"), Path.Combine(Application.StartupPath, catalog), true);
            frmMain form = new frmMain();
            try
            {
                // Gives the form a fresh PluginManager before any designer step runs.
                form.GetType().GetField("pluginManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new PluginManager());
                XmlTreeView tree = (XmlTreeView)Field(form, "xtvGenerators");
                tree.Load(catalog);
                // The failing build is checked against the child count of this selected first
                // root.
                tree.SelectedNode = tree.Nodes[0];

                // NewGenerator becomes DesignerTestGenerator. This is the class name the installed
                // tag is later expected to contain.
                string code = File.ReadAllText(Path.Combine(GeneratorTests.BinDir, "GeneratorTemplate.cs"))
                    .Replace("$CodeBase$", "RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase").Replace("NewGenerator", "DesignerTestGenerator");

                // 安装方式下编译出错：报告错误（关掉消息框），不加结点、不设标记
                Call(form, "FillGeneratorBases", "Microsoft SQL Servers");
                UltraToolbarsManager bar = (UltraToolbarsManager)Field(form, "tbarGenGenerators");
                ((ComboBoxTool)bar.Tools["thebaseClass"]).SelectedIndex = 0;
                ((ComboBoxTool)bar.Tools["RunWay"]).SelectedIndex = 2;
                ICSharpCode.TextEditor.TextEditorControl editor = (ICSharpCode.TextEditor.TextEditorControl)Field(form, "txtSourceEditor");
                // Replacing every "public" with "publik" guarantees the build fails.
                editor.Text = code.Replace("public", "publik");
                editor.FileName = Path.Combine(Application.StartupPath, "DesignerBad.cs");
                Timer closer = new Timer { Interval = 300 };
                closer.Tick += delegate { foreach (Form f in Application.OpenForms) if (f != form) { f.Close(); break; } };
                closer.Start();
                // The child count is taken before the failing build, so an unwanted new node would
                // show up in the comparison.
                int count = tree.Nodes[0].Nodes.Count;
                Call(form, "BuildGenerator");
                closer.Stop();
                Assert.Equal(count, tree.Nodes[0].Nodes.Count);
                Assert.False(File.Exists(Path.Combine(Application.StartupPath, "DesignerBad.dll")));
                // Call selects the four-argument overload by argument count. It compiles the
                // unchanged template against the SQL Server generator DLL into DesignerTest.dll
                // and returns true on success.
                Assert.True((bool)Call(form, "BuildGenerator", "RallaNor.CodePlus.MSSQLGenerator.dll", code, "DesignerTest.dll", false));
                Assert.True(File.Exists(Path.Combine(Application.StartupPath, "DesignerTest.dll")));
                ((TextBox)Field(form, "txtGenFileName")).Text = "DesignerTest.dll";   // SaveFile 由保存的文件名得到
                Assert.True((bool)Call(form, "InstallGenerator"));
                // Only after saving can a newly created tree see the installed node.
                tree.SaveTree(catalog);

                // 重新载入目录：新结点以文件名命名，标记指向新的生成器，它像其他生成器一样运行
                XmlTreeView again = new XmlTreeView();
                again.Load(catalog);
                // The installed node is expected to be the last child of the first root.
                TreeNode node = again.Nodes[0].Nodes[again.Nodes[0].Nodes.Count - 1];
                Assert.Equal("DesignerTest", node.Text);
                again.SelectedNode = node;
                string tag = again.SelectedCatalogInfo.Tag;
                // The tag combines the template's namespace and the renamed class with the DLL
                // file name, minus its extension.
                Assert.Equal("RallaNor.CodePlus.CustomGenerators.DesignerTestGenerator,DesignerTest", tag);
                PluginManager pm = new PluginManager();
                string output = GeneratorTests.Run(pm.GetGenerator(tag), GeneratorTests.Columns(), "Orders").Value;
                pm.ClearGeneratorDomain();
                Assert.Contains("//表：Orders", output);
                Assert.Contains("//order_id int Int32", output);
            }
            finally
            {
                form.Dispose();
                Environment.CurrentDirectory = cwd;
            }
        }
    }
}
