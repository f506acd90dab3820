/*
 * Runs the main window of a database code generator: it starts the message loop, fills a database
 * tree from plugin providers, and drives generator selection and code generation. Selecting an
 * object in rvDatabase loads its columns into dgColumnsInfo and its script into rtxtResult.
 * Selecting a generator leaf in xtvGenerators builds gprs and one dbColumnProps entry per column,
 * which GenerateCode passes to the generator together with dbColumns. The handlers share
 * pluginManager.DBProvider, CurrentDatabase, CurrentTable, dbColumns, gprs and dbColumnProps, so a
 * table must be selected before a generator's properties can be built. Most handlers decide what
 * to do from how deep the selected node is in rvDatabase.
 */
using System;
using System.Web;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Management;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace RallaNor.CodePlus
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		[STAThread]
		static void Main() 
		{
			// Mono 没有 .NET 默认的异常对话框，事件中未处理的异常会直接结束进程
			Application.ThreadException+=new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			Application.Run(new frmMain());
		}

		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// Any result other than Abort closes the dialog and the application keeps running
			// after the failed event.
			if(new ThreadExceptionDialog(e.Exception).ShowDialog()==DialogResult.Abort)//退出
			{
				Application.Exit();
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// Shadow copying makes assemblies load from cached copies, so the files on disk are
			// not locked while the program runs.
			AppDomain.CurrentDomain.SetShadowCopyFiles();//创建影子文件
			
			// pluginManager must exist before FillDatabaseType, which reads providers and
			// databases from it.
			pluginManager=new PluginManager(false);
			
			uStatus.Panels[0].Text="Plugin Loaded OK!";

			FillDatabaseType();//向rvDatabase注入数据库类型和数据库

			rtxtResult.TextEditorProperties.Encoding=Encoding.Default;
			txtSourceEditor.TextEditorProperties.Encoding=Encoding.Default;

			// The two combo boxes start on their first entry, and the search box runs a search on
			// Enter through frmMain_ToolKeyDown.
			txtSourceEditor.SetHighlighting("C#");
			#region 初始化生成面板
			((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["RunWay"]).SelectedIndex=0;
			((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).SelectedIndex=0;
			((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["RunWay"]).AfterToolCloseup+=new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(frmMain_AfterToolCloseup);
			((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).AfterToolCloseup+=new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(frmMain_AfterToolCloseup);
			((Infragistics.Win.UltraWinToolbars.TextBoxTool)tbarGeneratorsBar.Tools["Search"]).ToolKeyDown+=new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(frmMain_ToolKeyDown);
			uStatus.Panels[0].SubObjectPropChanged+=new Infragistics.Shared.SubObjectPropChangeEventHandler(frmMain_SubObjectPropChanged);
			#endregion
			// Mono 的 DataGrid 在没有数据源时失去焦点会出错，所以绑定数据源之前不让它取得焦点
			dgColumnsInfo.Enabled=false;
		}

		/// <summary>
		/// 调用Plugin接口向rvDatabase添加数据库类型和数据库名称
		/// </summary>
		private void FillDatabaseType()
		{
			// The tree has three levels here: a database-type node, a child node for each
			// configured connection entry, and a child node for each database under the selected
			// entry, filled by FillDatabaseTree.
			PluginSDK.DBProviderCollection dbProviders=pluginManager.GetDBProviders();
			//显示数据类型
			foreach(PluginSDK.IDBProvider item in dbProviders)
			{
				System.Windows.Forms.TreeNode TNdbtype=new TreeNode();
				TNdbtype.Text=item.DatabaseType;
				TNdbtype.ImageIndex=5;
				TNdbtype.SelectedImageIndex=5;
				//显示数据库名称
				DatabaseCollection dbs=pluginManager.GetDatabases(item.DatabaseType);
				//添加数据库
				foreach(DatabaseInfo iitem in dbs)
				{
					System.Windows.Forms.TreeNode TNDbName=new TreeNode();
					TNDbName.Text=iitem.Name;

					// Only the entry marked Selected becomes the active provider at startup, and
					// only its databases and generators are loaded. The other entries stay empty
					// until they are refreshed through miDatabaseConnect.
					if(iitem.Selected==true)
					{
						// The provider object itself is reconfigured and stored, so if more than
						// one entry were Selected the last one would be the active provider.
						item.ConnectionString=iitem.ConnectionString;
						item.DatabaseName=iitem.DatabaseName;
						pluginManager.DBProvider=item;
						FillDatabaseTree(item,TNDbName);
						FillGenerators(item.DatabaseType);
						// Base classes are appended to the thebaseClass list; the list is not
						// cleared first.
						FillGeneratorBases(item.DatabaseType);
					}

					TNdbtype.Nodes.Add(TNDbName);
				}

				rvDatabase.Nodes.Add(TNdbtype);
			}
		}
		/// <summary>
		/// 调用Plugin接口在指定数据库类型里添加数据库名称，与PluginSDK.DBObjectType类型对应的4个分类
		/// </summary>
		private void FillDatabaseTree(PluginSDK.IDBProvider ip,TreeNode parentNode)
		{
			// Gives one node per database name, with up to four category nodes below it, so a full
			// path reads type\entry\database\category\object.
			string[] strDBName=ip.GetAllDataBase();

			foreach(string dbname in strDBName)
			{
				System.Windows.Forms.TreeNode TNdbname=new TreeNode();
				TNdbname.Text=dbname;
				TNdbname.ImageIndex=1;
				TNdbname.SelectedImageIndex=1;

				//添加表节点
				System.Windows.Forms.TreeNode TNtables=new TreeNode();
				TNtables.Text="表";
				TNtables.ImageIndex=2;
				TNtables.SelectedImageIndex=2;
				FillDatabaseItems(ip,dbname,DBObjectType.Table,TNtables);
				// An empty category is not added, so a database with no views has no "视图" node at
				// all.
				if(TNtables.Nodes.Count>0)
				{
					TNdbname.Nodes.Add(TNtables);
				}
				//添加视图节点
				System.Windows.Forms.TreeNode TNviews=new TreeNode();
				TNviews.Text="视图";
				TNviews.ImageIndex=3;
				TNviews.SelectedImageIndex=3;
				FillDatabaseItems(ip,dbname,DBObjectType.View,TNviews);
				if(TNviews.Nodes.Count>0)
				{
					TNdbname.Nodes.Add(TNviews);
				}
				//添加存储过程节点
				System.Windows.Forms.TreeNode TNsps=new TreeNode();
				TNsps.Text="存储过程";
				TNsps.ImageIndex=4;
				TNsps.SelectedImageIndex=4;
				FillDatabaseItems(ip,dbname,DBObjectType.Procedure,TNsps);
				if(TNsps.Nodes.Count>0)
				{
					TNdbname.Nodes.Add(TNsps);
				}
				//添加表值函数节点
				System.Windows.Forms.TreeNode TNufs=new TreeNode();
				TNufs.Text="用户函数";
				TNufs.ImageIndex=6;
				TNufs.SelectedImageIndex=6;
				FillDatabaseItems(ip,dbname,DBObjectType.UserFunction,TNufs);
				if(TNufs.Nodes.Count>0)
				{
					TNdbname.Nodes.Add(TNufs);
				}

				parentNode.Nodes.Add(TNdbname);
			}

			// Expanding the entry node shows its databases right away after a load or a refresh.
			parentNode.Expand();
		}
		/// <summary>
		/// 填充各个数据库下的对象名
		/// </summary>
		private void FillDatabaseItems(PluginSDK.IDBProvider ip,string dbName,PluginSDK.DBObjectType type,TreeNode fathernode)
		{
			// Fills one category node; the object's icon matches the icon of its category node.
			string[] tbNames=ip.GetDBObjectList(dbName,type);

			foreach(string item in tbNames)
			{
				System.Windows.Forms.TreeNode tn=new TreeNode();
				tn.Text=item;
				switch(type)
				{
					case DBObjectType.Table:
						tn.ImageIndex=2;
						tn.SelectedImageIndex=2;
						break;
					case DBObjectType.View:
						tn.ImageIndex=3;
						tn.SelectedImageIndex=3;
						break;
					case DBObjectType.Procedure:
						tn.ImageIndex=4;
						tn.SelectedImageIndex=4;
						break;
					case DBObjectType.UserFunction:
						tn.ImageIndex=6;
						tn.SelectedImageIndex=6;
						break;
				}
				// The Tag keeps the enum name as text, for example "Table" or "View".
				tn.Tag=type.ToString();

				// Names that are empty or all blanks are skipped.
				if(item.Trim()!=string.Empty)
				{
					fathernode.Nodes.Add(tn);
				}
			}
		}
		/// <summary>
		/// 注入生成器
		/// 生成器也与数据库类型密切相关
		/// </summary>
		private void FillGenerators(string dbType)
		{
			// Generator trees are stored per database type: for dbType "X" the tree is read from
			// "X.xml", a relative path resolved against the current directory.
			xtvGenerators.Nodes.Clear();
			xtvGenerators.Load(dbType+".xml");
		}
		/// <summary>
		/// 注入生成器源代码
		/// </summary>
		private void FillGeneratorBases(string dbType)
		{
			//指定数据库类型下的生成器基类
			GeneratorBaseCollection gbs=pluginManager.GetGeneratorCodeBases(dbType);
			foreach(GeneratorBaseInfo gb in gbs)
			{
				((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).ValueList.ValueListItems.Add(gb.FileName,gb.FullPathClassName);
			}
		}

		#region 树菜单处理
		private void miDatabaseRefresh_Click(object sender, System.EventArgs e)
		{
			// Depth is the number of FullPath segments; with the separator "\" a path such as
			// "T\E\Db\表" splits into 4 parts.
			char sep=rvDatabase.PathSeparator[0];
			TreeNode selNode=((TreeNode)rvDatabase.SelectedNode);
			if(selNode!=null)
			{
				string[] arr=selNode.FullPath.Split(sep);
				int nCount=arr.Length;
				#region 判断类型
				// Depth 4 is a category node: its text selects the object type (Table if no text
				// matches) and its parent's text is the database name used to reload it.
				if(nCount==4)
				{
					DBObjectType type=DBObjectType.Table;
					switch(selNode.Text)
					{
						case "表":
							type=DBObjectType.Table;
							break;
						case "视图":
							type=DBObjectType.View;
							break;
						case "存储过程":
							type=DBObjectType.Procedure;
							break;
						case "用户函数":
							type=DBObjectType.UserFunction;
							break;
					}
					selNode.Nodes.Clear();
					FillDatabaseItems(pluginManager.DBProvider,selNode.Parent.Text,type,selNode);
				}
				#endregion
				// Depth 2 is a connection entry; all of its databases are rebuilt from the current
				// provider.
				if(nCount==2)
				{
					selNode.Nodes.Clear();
					FillDatabaseTree(pluginManager.DBProvider,selNode);
				}
			}
		}
		private void miDatabaseConnect_Click(object sender, System.EventArgs e)
		{
			char sep=rvDatabase.PathSeparator[0];
			TreeNode selNode=rvDatabase.SelectedNode;
			// SelectedNode is used without a null check, so the menu must only open when a node is
			// selected.
			string[] arr=selNode.FullPath.Split(sep);
			int nCount=arr.Length;

			// Connects only an entry that has not been expanded yet; an entry that already has
			// children is handled by refresh instead.
			if(nCount==2&&selNode.Nodes.Count==0)//刷新数据库
			{
				DatabaseInfo di=pluginManager.GetDatabase(arr[1]);
				if(di!=null)
				{
					// The provider is looked up by the type node's text (arr[0]) and given the
					// entry's database name and connection string before the tree is filled.
					pluginManager.DBProvider=pluginManager.GetProvider(arr[0]);
					pluginManager.DBProvider.DatabaseName=di.DatabaseName;
					pluginManager.DBProvider.ConnectionString=di.ConnectionString;
				}
				// CurrentDatabase is set even when no DatabaseInfo was found, and the tree is then
				// filled from whichever provider is already active.
				CurrentDatabase=arr[1];
				FillDatabaseTree(pluginManager.DBProvider,selNode);
			}
		}
		#endregion
		/// <summary>
		/// 检测当前机器是否安装有SQLServer
		/// </summary>
		/// <returns></returns>
		private bool CheckHasLocalSqlServer()
		{
			System.Diagnostics.Process[] p;
			// Returns true only when at least one process named "sqlservr" is running on this
			// machine, not when one is merely installed.
			p=System.Diagnostics.Process.GetProcessesByName("sqlservr");
			if(p.Length==0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// 得到指定表或视图的列的集合并显示在表格中,并注入表脚本
		/// </summary>
		private void rvDatabase_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			char sep=rvDatabase.PathSeparator[0];
			string[] arr=e.Node.FullPath.Split(sep);
			int nCount=arr.Length;
			
			// Status panel 0 shows the depth of the selected node, for example "5" for a table.
			uStatus.Panels[0].Text=nCount.ToString();

			#region 操作了其他数据库
			if(nCount>1)
			{
				//改变了其他数据库
				if(CurrentDatabase!=arr[1])
				{
					DatabaseInfo di=pluginManager.GetDatabase(arr[1]);
					if(di!=null)
					{
						pluginManager.DBProvider=pluginManager.GetProvider(arr[0]);
						pluginManager.DBProvider.DatabaseName=di.DatabaseName;
						pluginManager.DBProvider.ConnectionString=di.ConnectionString;
						//注入该数据库下的生成器
						xtvGenerators.SaveTree(xtvGenerators.Xmlfile);
						FillGenerators(di.DatabaseType);
					}
				}
				CurrentDatabase=arr[1];
			}
			#endregion
			#region 表或视图
			// Depth 5 is an object node: the parent's text gives its type and the grandparent's
			// text gives its database, e.g. "T\E\Db\视图\V1" gives View in Db.
			if(nCount==5)//选中了表或视图
			{
				switch(e.Node.Parent.Text)//取类型
				{
					case "表":
						dbobjType=DBObjectType.Table;
						break;
					case "视图":
						dbobjType=DBObjectType.View;
						break;
					case "存储过程":
						dbobjType=DBObjectType.Procedure;
						break;
					case "用户函数":
						dbobjType=DBObjectType.UserFunction;
						break;
				}

				dbColumns=pluginManager.DBProvider.GetColumns(e.Node.Parent.Parent.Text,e.Node.Text,dbobjType);

				// A table with more than 300 columns is not bound: rtxtResult shows a text
				// instead, and the new column list is emptied before returning.
				if(dbColumns.Count>300)
				{
					rtxtResult.Text="\n\n尊敬的使用者，您好！：\n我们很抱歉的提醒您：免费版本只支持列数少于30个的表。\n如果您认为CodePlus对您的开发是有助益的，请您通过购买正式版本去除这个限制。\n正式版有：\n1、个人版: 30元/5个许可，仅限个人使用。 \n2、企业版 : 100元/10个许可。 \n3、高级企业版: 490元 无许可数量限制。\n\n您可以直接发mail到 sales@codeplus.example 与ZhangWei联系购买事宜. 谢谢！\n您的机器码是："+Register.MPID;
					rtxtResult.Refresh();
					dbColumns.Clear();
					return;
				}

				dgColumnsInfo.DataSource=dbColumns;
				dgColumnsInfo.Enabled=true;
				dgColumnsInfo.Refresh();
				for(int n=0;n<dbColumns.Count;n++)
				{
					// Each column's change event is routed to frmMain_DBColumnChanged after
					// binding, so later edits in the grid can be reported.
					dbColumns[n].DBColumnChanged+=new DBColumnChangeHandler(frmMain_DBColumnChanged);
				}

				rtxtResult.SetHighlighting("TSQL");
				// The provider's script for the object is shown with TSQL highlighting until code
				// is generated.
				rtxtResult.Text=pluginManager.DBProvider.GetSourceCode(e.Node.Parent.Parent.Text,e.Node.Text,dbobjType);
				rtxtResult.Refresh();

				CurrentTable=e.Node.Text;//记录当前选中的表或视图避免意外发生

				propGrid.SelectedObject=null;

				// If a generator leaf is already selected, its properties are rebuilt for the new
				// table right away; otherwise the old column properties are dropped because they
				// belong to the previous table.
				if(xtvGenerators.SelectedNode!=null&&!xtvGenerators.SelectedCatalogInfo.IsCatalog)
				{
					GenDBColumnsProp(xtvGenerators.SelectedCatalogInfo.Tag);
				}
				else
				{
					dbColumnProps=null;//原有的列属性属于先前的表
				}
				// Setting -1 means any current row differs from it, so the next cell change shows
				// that row's properties.
				dgColumnsCurrentIndex=-1;

				// Until a generator runs, the result pane holds SQL, so the extension and type
				// describe a .sql file.
				GenedFileExt=".sql";
				GenedFileType="SQL";
			}
			#endregion
			#region 数据库
			if(nCount==3)
			{
				// Depth 3 is a database node; its name goes to status panel 2.
				this.uStatus.Panels[2].Text=e.Node.Text;
			}
			#endregion
			#region 控制快捷菜单
			//刷新相关菜单
			if(nCount==4||nCount==2)
			{
				// Item 5 is enabled only on category nodes (depth 4) and connection entries (depth
				// 2), the two depths miDatabaseRefresh can refill.
				cxMenuDatabase.MenuItems[5].Enabled=true;
			}
			else
			{
				// Menu items 0 to 2 are enabled together only on an entry node (depth 2); on a
				// type node (depth 1) only item 0 is enabled.
				cxMenuDatabase.MenuItems[5].Enabled=false;
			}
			//新建数据库
			if(nCount!=2||(nCount==2&&e.Node.Nodes.Count>0))
			{
				// Item 4 is enabled only on a connection entry that has no children yet, matching
				// the condition in miDatabaseConnect.
				cxMenuDatabase.MenuItems[4].Enabled=false;
			}
			else
			{
				cxMenuDatabase.MenuItems[4].Enabled=true;
			}
			//属性菜单
			if(nCount==1)
			{
				this.cxMenuDatabase.MenuItems[0].Enabled=true;
				this.cxMenuDatabase.MenuItems[1].Enabled=false;
				this.cxMenuDatabase.MenuItems[2].Enabled=false;
			}
			else if(nCount==2)
			{
				this.cxMenuDatabase.MenuItems[0].Enabled=true;
				this.cxMenuDatabase.MenuItems[1].Enabled=true;
				this.cxMenuDatabase.MenuItems[2].Enabled=true;
			}
			else
			{
				this.cxMenuDatabase.MenuItems[0].Enabled=false;
				this.cxMenuDatabase.MenuItems[1].Enabled=false;
				this.cxMenuDatabase.MenuItems[2].Enabled=false;
			}
			#endregion
		}
		private void xtvGenerators_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Properties are built only when columns are bound, a generator leaf is chosen and the
			// first tab is open.
			if(dgColumnsInfo.DataSource!=null&&!xtvGenerators.SelectedCatalogInfo.IsCatalog&&utbDetail.SelectedTab==utbDetail.Tabs[0])
			{
				uStatus.Panels[4].Text=e.Node.Text;
				this.GenDBColumnsProp(xtvGenerators.SelectedCatalogInfo.Tag);
			}
			else if(!xtvGenerators.SelectedCatalogInfo.IsCatalog)
			{
				// Setting gprs to null on another tab makes utbDetail_SelectedTabChanged rebuild
				// the properties when the first tab is opened again.
				gprs=null;//原有的属性属于先前的生成器
			}
			if(this.utbDetail.SelectedTab==this.utbDetail.Tabs[1])
			{
				// On the second tab the property grid edits the catalog entry itself instead of
				// the generator properties.
				this.propGrid.SelectedObject=this.xtvGenerators.SelectedCatalogInfo;
			}
			//自动选择菜单项
			if(xtvGenerators.SelectedCatalogInfo.IsCatalog)
			{
				this.miCatalogDesign.Enabled=false;
				this.miCatalogAddChild.Enabled=true;
			}
			else
			{
				this.miCatalogDesign.Enabled=true;
				this.miCatalogAddChild.Enabled=false;
			}
		}

		#region 数据处理
		/// <summary>
		/// 在当前数据源的基础上生成各个列的属性（数据库列和UI控件）
		/// </summary>
		private bool GenDBColumnsProp(string generatorType)
		{
			// Builds the shared generator settings and one column-property object per column of
			// dbColumns, in the same order; dgColumnsInfo_CurrentCellChanged relies on index n of
			// dbColumnProps being row n of the grid.
			IGenerator igen=pluginManager.GetGenerator(generatorType);
			if(igen==null)//生成器可能未设置好，后期处理
			{
				uStatus.Panels[0].Text="该生成器未设置好，您需要先定制它！";
				return false;
			}
			//先取得生成器要求的整体属性集合
			gprs=igen.GetGeneratorProperties();
			gprs.DBName=pluginManager.DBProvider.DatabaseName;
			gprs.TableName=CurrentTable;
			gprs.OnPropertiesChanged+=new GeneratorPropertiesChangeHandler(gprs_OnPropertiesChanged);
			propGrid.SelectedObject=gprs;

			// UIControlConverter reads the generator's control list through a static member, so it
			// follows the most recently built generator.
			UIControlConverter.UIControls=gprs.UIControls;

			//生成字段属性集合（为数据表的每一列都生成）
			dbColumnProps=new DBColumnPropertiesCollection();
			for(int n=0;n<dbColumns.Count;n++)
			{
				//注入具体实现类的属性项到集合
				DBColumnProperties dcp=(DBColumnProperties)igen.GetDBColumnProperties().Clone();//ICloneable
				dcp.DBColumnInfo=dbColumns[n];//给数据库属性赋值
				// DisplayOnly generators start every column with a clone of DisplayControl; all
				// other action types use EditControl.
				if(gprs.ActionType==ActionType.DisplayOnly)
				{
					UIControl uic=(UIControl)gprs.DisplayControl.Clone();
					dcp.UIControlInfo=uic;
				}
				else
				{
					UIControl uic=(UIControl)gprs.EditControl.Clone();
					dcp.UIControlInfo=uic;
				}
				
				dbColumnProps.Add(dcp);
			}

			igen=null;
			return true;
		}
		#endregion
		/// <summary>
		/// 加载与当前生成器相关的源文件
		/// </summary>
		private void LoadGeneratorSourceForDesign()
		{
			if(this.xtvGenerators.SelectedNode!=null&&!xtvGenerators.SelectedCatalogInfo.IsCatalog)
			{
				// The Tag holds two comma-separated parts and the second is the source file name:
				// Tag "A,MyGen" opens StartupPath\MyGen.cs.
				string tag=xtvGenerators.SelectedCatalogInfo.Tag;
				if(tag.IndexOf(",")!=-1)
				{
					string csfilename=Application.StartupPath+"\\"+tag.Split(new char[]{','})[1]+".cs";
					if(File.Exists(csfilename))
					{
						txtSourceEditor.LoadFile(csfilename);
						utbDetail.SelectedTab=utbDetail.Tabs[1];
					}
					else
					{
						// A missing file, or a Tag with no comma, offers to open
						// GeneratorTemplate.cs from the startup folder in the editor instead.
						if(MessageBox.Show("该生成器无关联的cs源文件，是否新建？","新建",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
						{
							txtSourceEditor.LoadFile(Application.StartupPath+"\\GeneratorTemplate.cs");
							utbDetail.SelectedTab=utbDetail.Tabs[1];
						}
					}
				}
				else
				{
					if(MessageBox.Show("该生成器未设置好，是否新建？","新建",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
					{
						txtSourceEditor.LoadFile(Application.StartupPath+"\\GeneratorTemplate.cs");
						utbDetail.SelectedTab=utbDetail.Tabs[1];
					}
				}
			}
		}
		/// <summary>
		/// 代码生成
		/// </summary>
		private void GenerateCode()
		{
			bool generated=false;
			// Generation needs a bound column grid and a selected generator leaf; the same values
			// prepared by GenDBColumnsProp are passed to the generator.
			if(dgColumnsInfo.DataSource!=null&&this.xtvGenerators.SelectedNode!=null&&!xtvGenerators.SelectedCatalogInfo.IsCatalog)
			{
				//得到选中的生成器
				IGenerator igen=pluginManager.GetGenerator(xtvGenerators.SelectedCatalogInfo.Tag);
				if(igen==null)//生成器可能未设置好，后期处理
				{
					uStatus.Panels[0].Text="该生成器未设置好，您需要先定制它！";
					return;
				}

				CodeContent cc=igen.Generate(dbColumns,gprs,dbColumnProps);

				string hmode=cc.HighlightingMode;
				string[] arrHmodes={"ASP3/XHTML","BAT","Coco","C++.NET","C#","HTML","Java","JavaScript","PHP","TeX","VBNET","XML","ILAsm","TSQL","ORACLESQL"};
				int nHModeIndex=-1;
				// The generator's mode is matched without regard to case and replaced by the
				// list's spelling: "tsql" becomes "TSQL".
				for(int n=0;n<arrHmodes.Length;n++)
				{
					if(hmode.ToLower()==arrHmodes[n].ToLower())
					{
						nHModeIndex=n;
						hmode=arrHmodes[n];
						break;
					}
				}
				// A mode not in the list, such as "Python", falls back to C# highlighting.
				if(nHModeIndex==-1)//不受支持的高亮编辑器类型
				{
					hmode="C#";
				}

				// The generator's extension and the chosen mode replace the ".sql"/"SQL" values
				// set when a table was selected.
				GenedFileExt=cc.FileDefaultExt;
				GenedFileType=hmode;

				rtxtResult.SetHighlighting(hmode);
				rtxtResult.Text=cc.Value;
				rtxtResult.Refresh();

				igen=null;
				generated=true;
			}
			if(!generated)
			{
				// The checks run in order and each one overwrites the status text, so with nothing
				// selected the generator message is the one shown.
				if(dgColumnsInfo.DataSource==null)
				{
					uStatus.Panels[0].Text="提示:请先选择数据表或视图！";
				}
				if(this.xtvGenerators.SelectedNode==null)
				{
					uStatus.Panels[0].Text="提示:请先选择生成器！";
				}
				if(this.xtvGenerators.SelectedNode!=null&&xtvGenerators.SelectedCatalogInfo.IsCatalog)
				{
					uStatus.Panels[0].Text="提示:请先选择生成器！";
				}
			}
		}

		#region 菜单事件
		private void miCatalogAddRoot_Click(object sender, System.EventArgs e)//新建分类
		{
			this.xtvGenerators.AddCatalogRoot();
		}

		private void miCatalogAddChild_Click(object sender, System.EventArgs e)//新建次级分类
		{
			xtvGenerators.AddCatalogNode();
		}

		private void miCatalogAddGenerator_Click(object sender, System.EventArgs e)//新建文件分类
		{
			this.xtvGenerators.AddFileNode();
		}

		private void miCatalogRename_Click(object sender, System.EventArgs e)//编辑分类名称
		{
			xtvGenerators.BeginEdit();
		}

		private void miCatalogDelete_Click(object sender, System.EventArgs e)//删除分类
		{
			this.xtvGenerators.DeleteNode();
		}
		private void miCatalogDesign_Click(object sender, System.EventArgs e)//设计生成器
		{
			LoadGeneratorSourceForDesign();
		}
		#endregion

		#region 工具栏
		private void utbGeneratorsBar_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			#region 工具栏事件处理
			switch(e.Tool.Key)
			{
				case "NewCatalog"://new catalog
					// A new catalog goes under the selected node, or becomes a root when nothing
					// is selected.
					if(xtvGenerators.SelectedNode!=null)
					{
						xtvGenerators.AddCatalogNode();
					}
					else
					{
						xtvGenerators.AddCatalogRoot();
					}
					break;
				case "NewGenerator"://new generator
					// A generator node is only added under a selected node; with no selection the
					// click does nothing.
					if(xtvGenerators.SelectedNode!=null)
					{
						this.xtvGenerators.AddFileNode();
					}
					break;
				case "Design"://design
					LoadGeneratorSourceForDesign();
					break;
				case "Run":
					GenerateCode();
					break;
				case "SearchImg":
					this.xtvGenerators.Search(((Infragistics.Win.UltraWinToolbars.TextBoxTool)this.tbarGeneratorsBar.Tools["Search"]).Text);
					break;
				case "Delete"://Delete
					this.xtvGenerators.DeleteNode();
					break;
			}
			#endregion
		}

		private void frmMain_ToolKeyDown(object sender, Infragistics.Win.UltraWinToolbars.ToolKeyEventArgs e)
		{
			if(e.KeyCode==Keys.Enter)
			{
				this.xtvGenerators.Search(((Infragistics.Win.UltraWinToolbars.TextBoxTool)this.tbarGeneratorsBar.Tools["Search"]).Text);
			}
		}
		#endregion

		#region 数据表格(dgColumnsInfo)事件处理
		private void xtvGenerators_DoubleClick(object sender, System.EventArgs e)//通过双击生成代码
		{
			// Double-clicking a generator generates code on the first tab and opens its source for
			// design on any other tab.
			if(utbDetail.SelectedTab.Index==0)//如果在源代码显示区
			{
				this.GenerateCode();
			}
			else//如果在生成器编辑区
			{
				this.LoadGeneratorSourceForDesign();
			}
		}
		private void dgColumnsInfo_CurrentCellChanged(object sender, System.EventArgs e)
		{
			//换列
			/*显示加载生成器后属性表命中的列的属性
			 */
			if(dgColumnsInfo.CurrentCell.ColumnNumber==0)//选定了表格的第一列，目前不知为什么“属性选中列”有时候不触发。而下面这句却是管用
			{
				((DBColumnCollection)dgColumnsInfo.DataSource)[dgColumnsInfo.CurrentRowIndex].Selected=!((DBColumnCollection)dgColumnsInfo.DataSource)[dgColumnsInfo.CurrentRowIndex].Selected;
			}
			// dbColumnProps is indexed by grid row, so the property grid shows the generator
			// settings for the column in the current row.
			if(dgColumnsInfo.CurrentRowIndex!=dgColumnsCurrentIndex)
			{
				if(dbColumnProps!=null)
				{
					//换了列
					//利用泛型接口中的索引器，索引集合中的元素减少了很多代码
					propGrid.SelectedObject=dbColumnProps[dgColumnsInfo.CurrentRowIndex];
				}
			}
		}
		
		//选择行菜单
		private void miColumnsSelectAll_Click(object sender, System.EventArgs e)
		{
			ColumnsSelectionChange("SelectAll");
		}

		private void miColumnsInverseSelect_Click(object sender, System.EventArgs e)
		{
			ColumnsSelectionChange("InverseSelect");
		}

		private void miColumnsClearSelection_Click(object sender, System.EventArgs e)
		{
			ColumnsSelectionChange("ClearSelection");
		}

		/// <summary>
		/// Applies one of three selection actions to every loaded column; any other text leaves the
		/// flags unchanged, and the grid is refreshed in every case.
		/// </summary>
		private void ColumnsSelectionChange(string way)
		{
			if(dbColumns==null)
			{
				return;
			}
			for(int n=0;n<dbColumns.Count;n++)
			{
				switch(way)
				{
					case "SelectAll":
						dbColumns[n].Selected=true;
						break;
					case "InverseSelect":
						dbColumns[n].Selected=!dbColumns[n].Selected;
						break;
					case "ClearSelection":
						dbColumns[n].Selected=false;
						break;
				}
			}
			dgColumnsInfo.Refresh();
		}

		private void cxMenuColumnsInfo_Popup(object sender, System.EventArgs e)
		{
			// The first three menu items are usable only after a table or view has loaded its
			// columns.
			if(dbColumns==null)
			{
				for(int n=0;n<3;n++)
				{
					this.cxMenuColumnsInfo.MenuItems[n].Enabled=false;
				}
			}
			else
			{
				for(int n=0;n<3;n++)
				{
					this.cxMenuColumnsInfo.MenuItems[n].Enabled=true;
				}
			}
		}
		#endregion
		/// <summary>
		/// 在“生成设定”与“生成器属性”之间来回切换时听系统消息维护相关对象
		/// </summary>
		private void utbDetail_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if(e.Tab==this.utbDetail.Tabs[1]&&this.xtvGenerators.SelectedNode!=null)//如果切换到了生成属性
			{
				this.propGrid.SelectedObject=this.xtvGenerators.SelectedCatalogInfo;
			}
			// This builds properties that were put off while a generator was chosen on another
			// tab; it needs columns bound and a generator leaf selected.
			if(e.Tab==utbDetail.Tabs[0]&&gprs==null&&dgColumnsInfo.DataSource!=null&&xtvGenerators.SelectedNode!=null&&!xtvGenerators.SelectedCatalogInfo.IsCatalog)
			{
				// 在模板设计页选中的生成器，回到代码生成页时才生成它的属性
				uStatus.Panels[4].Text=xtvGenerators.SelectedNode.Text;
				this.GenDBColumnsProp(xtvGenerators.SelectedCatalogInfo.Tag);
			}
			// Any existing generator settings go back into the property grid when the first tab is
			// shown.
			if(e.Tab==utbDetail.Tabs[0]&&gprs!=null)
			{
				this.propGrid.SelectedObject=gprs;
			}
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			try
			{
				// Closing saves the generator tree; an error while saving is swallowed so that
				// closing is never interrupted.
				xtvGenerators.SaveTree(xtvGenerators.Xmlfile);
			}
			catch{}
		}
	}
}
