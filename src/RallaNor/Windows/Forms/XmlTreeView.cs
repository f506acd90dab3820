/*
 * A TreeView that shows a catalog of folders and files kept as rows of a DataSet, usually loaded
 * from and saved to an XML file under the application's startup folder. Each row's Code encodes
 * its place in the tree with three digits per level, so a child's code is its parent's code plus
 * three digits, and every TreeNode.Tag holds that code. Tree edits (add, rename, delete, drag and
 * drop) write into the shared DataView dataSource, whose Sort and RowFilter many methods switch
 * before calling Find or scanning rows. Row events from the table are forwarded as
 * DataSourceChanged and DataSourceSyncNeed so a host can mirror the changes.
 */
namespace RallaNor.Windows.Forms
{
	#region using

	using System;
	using System.IO;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing;
	using System.Xml;
	using System.Text;
	#endregion


	/// <summary>
	/// XmlTreeView 的摘要说明。
	/// </summary>
	public class XmlTreeView : TreeView
	{
		#region 变量定义

		#region 公开用
		//指示数据库表是否发生变化的事件
		private DataSourceChangeHandler _DataSourceChanged;
		/// <summary>
		/// Raised after a row is added or a subtree is deleted, telling the host it may refresh its
		/// own list from the data.
		/// </summary>
		private DataSourceSyncNeedHandler _DataSourceSyncNeed;
		/// <summary>
		/// Digits per tree level in a Code. Root codes are exactly this long, and every child code
		/// is its parent's code plus this many digits, e.g. "002" then "002001".
		/// </summary>
		private const int codeLength = 3;
		/// <summary>		
		///  控件的数据源
		/// </summary>
		private DataView dataSource;
		/// <summary>
		/// The DataSet whose first table holds the catalog rows; dataSource becomes that table's
		/// DefaultView once FillCatalog or AddNode has run, so both refer to the same table.
		/// </summary>
		private DataSet ds;
		#endregion

		#region 私有用
		/// <summary>
		/// 获取设置是否允许拖放
		/// </summary>
		private bool EnableDrag=true;
		/// <summary>
		/// Path of the catalog file relative to Application.StartupPath; Load replaces it with its
		/// own argument.
		/// </summary>
		private string xmlfile="Catalog.xml";
		private string defaultNewCatalogText="新目录";
		private string defaultNewFileText="新文件";
		#endregion
		#endregion

		#region 控件设计时需要用到的变量
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#region 控件设计时需要用到的变量
		/// <summary>
		/// Catalog nodes use image 1 and selected image 0, file nodes use 2 for both; a
		/// SelectedImageIndex of 2 is how the rest of the code recognises a file node.
		/// </summary>
		internal System.Windows.Forms.ImageList imgFolder;
		#endregion


		#endregion

		#region 构造函数
		/// <summary>
		/// Only stores the relative path returned by Xmlfile; nothing is read until Load runs.
		/// </summary>
		public XmlTreeView(string xmlfile)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.xmlfile=xmlfile;
		}
		/// <summary>
		/// Wires the image list, accepts drops and keeps label editing off; the add and edit
		/// methods switch LabelEdit on just before BeginEdit, and TreeView_AfterLabelEdit switches
		/// it off again.
		/// </summary>
		public XmlTreeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.ImageList =this.imgFolder;
			this.AllowDrop =true;
			this.LabelEdit =false;
		}
		#endregion

		#region Dispose方法
		/// <summary>
		/// Releases the designer container, which owns imgFolder, before the base control is
		/// disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region DataSourceChanged事件
		/// <summary>
		/// 数据变化事件
		/// </summary>
		[Category("XML TreeView")]
		[Description("表示数据发生了变化")] 
		public event DataSourceChangeHandler DataSourceChanged
		{
			add { _DataSourceChanged += value; }
			remove { _DataSourceChanged -= value; }
		}
		#endregion

		#region DataSourceSyncNeed 时间
		[Description("这个事件提示调用者可以同步列表数据")]
		[Category("XML TreeView")]
		public event DataSourceSyncNeedHandler DataSourceSyncNeed
		{
			add{_DataSourceSyncNeed+=value;}
			remove{_DataSourceSyncNeed-=value;}
		}
		#endregion

		#region DataSource属性
		/// <summary>
		/// Setting this only replaces the DataSet; DataBind must follow so FillCatalog builds the
		/// view and the nodes from it.
		/// </summary>
		[Category("XML TreeView")]
		[Description("数据源")] 
		public DataSet DataSource
		{
			get{return ds;}
			set{ds=value;}
		}
		#endregion DataSource属性

		#region SelectedCatalogInfo属性
		/// <summary>
		/// 当前被选择的目录结点的信息
		/// </summary>
		[Description("当前被选中编辑的结点信息")]
		[Browsable(false)]
		public CatalogInfo SelectedCatalogInfo
		{
			// Finds the row for the selected node by its code: the view is sorted on Code because
			// DataView.Find searches the sort column, and the filter is reset so rows hidden by an
			// earlier filter can be found. If no row matches, an empty CatalogInfo is returned;
			// null comes back only when nothing is selected.
			get
			{
				if(this.SelectedNode!=null)
				{
					CatalogInfo info=new CatalogInfo();
					dataSource.Sort="Code";
					dataSource.RowFilter="1=1";
					int index=dataSource.Find(this.SelectedNode.Tag.ToString());
					if(index!=-1)
					{
						
						info.Code=dataSource[index]["Code"].ToString();
						info.Id=dataSource[index]["Id"].ToString();
						info.IsCatalog=bool.Parse(dataSource[index]["IsCatalog"].ToString());
						info.Name=dataSource[index]["Name"].ToString();
						info.Ordinal=int.Parse(dataSource[index]["Ordinal"].ToString());
						info.Tag=dataSource[index]["Tag"].ToString();
					}
					return info;
				}
				else
					return null;
			}
		}
		#endregion

		#region Xmlfile属性
		[Description("xml文件相对路径")]
		[Category("XML TreeView")]
		public string Xmlfile
		{
			get{return xmlfile;}
		}
		#endregion

		#region DefaultNewCatalogText属性
		[Description("创建新目录时的默认文字")]
		[Category("XML TreeView")]
		public string DefaultNewCatalogText
		{
			get{return defaultNewCatalogText;}
			set{defaultNewCatalogText=value;}
		}
		#endregion DefaultNewCatalogText属性

		#region DefaultNewFileText属性
		[Description("创建新文件时的默认文字")]
		[Category("XML TreeView")]
		public string DefaultNewFileText
		{
			get{return defaultNewFileText;}
			set{defaultNewFileText=value;}
		}
		#endregion 

		#region 将Xml文件装配到目录树
		/// <summary>
		/// A missing file gets its folders and an empty file created. A file that fails
		/// IsValidCatalogFile is renamed to .bak, replacing any older backup, and an empty file
		/// takes its place. Only a valid file is read into ds and shown; in the other two cases the
		/// tree stays as it was. Any exception is shown in a message box instead of being thrown.
		/// </summary>
		[Description("将Xml文件装配到目录树")]
		public void Load(string xmlfileRelativePath)//相对路径
		{
			try
			{
				xmlfile=xmlfileRelativePath;
				//如果没有指定文件
				if(xmlfile!=String.Empty)
				{
					//如果没有相应的xml文件，则创建所有目录和文件
					if(!	File.Exists(Application.StartupPath+"\\"+xmlfile))
					{
						CreateValidFile(xmlfile);//建立目录结构文件
					}
					else//如果有相应的文件
					{					
						//如果xml文件的格式不垢，则备份
						//创建一个新的有效文件
						if(!IsValidCatalogFile(xmlfile))
						{	
							//删除.bak文件
							File.Delete(Application.StartupPath+"\\"+xmlfile+".bak");
							//更名
							File.Move(Application.StartupPath+"\\"+xmlfile,Application.StartupPath+"\\"+xmlfile+".bak");
							//创建一个新的xml文件
							CreateValidFile(xmlfile);
							
						}
						else//装入已有的文件
						{
							InitXmlDataSource();
							//填充目录树
							FillCatalog();
						}
					}
				}
				else
				{
					//创建一个新的文件
					File.Create(Application.StartupPath+"\\"+xmlfile).Close();
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		#endregion

		#region 绑定数据源，适用于对设置了DataSet的方式，请先设置DataSet
		/// <summary>
		/// Rebuilds the nodes from a DataSet assigned through DataSource, ignoring any exception.
		/// </summary>
		[Description("绑定数据源，适用于对设置了DataSet的方式，请先设置DataSet")]
		public void DataBind()
		{
			try
			{
				FillCatalog();
			}
			catch{}
		}
		#endregion

		#region 创建有效文件
		/// <summary>
		/// Creates each folder named in the relative path under the startup folder, then the file
		/// itself if absent. For data\cat\Catalog.xml it creates data, then data\cat, then an empty
		/// Catalog.xml; empty segments from doubled or leading backslashes are skipped.
		/// </summary>
		private void CreateValidFile(string xmlfile)
		{
			string[] path=xmlfile.Split('\\');
			string folder=String.Empty;
			for(int i=0;i<path.Length-1;i++)
			{
				if(path[i].Length>0)
				{
					if(!Directory.Exists(Application.StartupPath+"\\"+folder+"\\"+path[i]))
					{
						Directory.CreateDirectory(Application.StartupPath+"\\"+folder+"\\"+path[i]);
					}
					// folder accumulates the path so far with a trailing backslash, so the next
					// level is created inside it.
					folder=folder+path[i]+"\\";
				}
			}
			//创建.xml文件
			if(!File.Exists(Application.StartupPath+"\\"+xmlfile))
			{
				File.Create(Application.StartupPath+"\\"+xmlfile).Close();
			}
		}
		#endregion

		#region 确认.xml文件是合法的目录列表
		/// <summary>
		/// A file is accepted only if it parses into a DataSet whose first table is CodeCatalog
		/// with six columns, Id first and IsCatalog fourth, which is the column order AddNode
		/// creates. Any exception, including a file that yields no tables, counts as invalid.
		/// </summary>
		private bool IsValidCatalogFile(string xmlfile)
		{
			//打开数据文件
			StreamReader reader=null;
			try
			{
				reader=  new StreamReader(Application.StartupPath+"\\"+this.xmlfile,System.Text.Encoding.Default);	
				StringReader sr=new StringReader(reader.ReadToEnd());
				DataSet ds= new DataSet();
				ds.ReadXml(sr);
				//如果所读入的文件不满足结构要求就返回false
				//构框架的要求：数据表有6个列，表名称为"CodeCatalog",第4列名称为"IsCatalog"
				//，第1列名称为"Id"
				if(ds.Tables[0].Columns.Count!=6||ds.Tables[0].TableName!="CodeCatalog"
					||ds.Tables[0].Columns[3].ColumnName!="IsCatalog"||ds.Tables[0].Columns[0].ColumnName!="Id")
				{
					sr.Close();
					reader.Close();
					return false;
				}
				reader.Close();
				sr.Close();
				return true;
			}
			catch(Exception e)
			{
				if(reader!=null) reader.Close();
				return false;
			}
			finally
			{
				//确保关闭可能已经打开的文件
				if(reader!=null) reader.Close();
			}
		}
		#endregion

		#region 读取到目录表中
		/// <summary>	
		/// 从xml文件中读取数据
		/// </summary>
		/// <returns></returns>
		private bool InitXmlDataSource()
		{	
			//打开数据文件
			StreamReader reader=null;
			//声明一个数据集
			ds=new DataSet("FavorCode");

			//打开数据文件
			reader=  new StreamReader(Application.StartupPath+"\\"+xmlfile,System.Text.Encoding.Default);

			//声明一个字符串化的数据流
			StringReader sr=new StringReader(reader.ReadToEnd());

			//读取数据
			ds.ReadXml(sr);
			// The whole file is read as text in the system default encoding, the same one SaveTree
			// writes with, and parsed from memory.
			reader.Close();

			// Returns false for an empty table; ds keeps the parsed DataSet either way.
			if(ds.Tables[0].Rows.Count==0)
				return false;
			return true;
		}
		#endregion		

		#region 目录列表填充
		/// <summary>	
		/// 该方法用于填充目录树
		/// </summary>
		private void FillCatalog()
		{
			try
			{
				// Rebuilds every node from ds: roots are the rows with three-digit codes, and
				// ListTreeNode adds each catalog's descendants, while file rows never get
				// children. Any exception is swallowed and leaves a partly built tree.
				this.Nodes.Clear();
				dataSource=ds.Tables[0].DefaultView;
				// Sorting on Ordinal puts siblings in their stored order, and ListTreeNode walks
				// this same view, so the order holds at every level.
				dataSource.Sort="Ordinal";

				//对数据集中的数据进行处理：建立目录树的根结点
				foreach(DataRowView drv in dataSource)
				{
					//如果这个代码为三位，则为大类必然是根结点
					if(drv["Code"].ToString().Length==codeLength)
					{
						TreeNode node=new TreeNode(drv["Name"].ToString());
						node.Tag=drv["Code"].ToString();
						if(bool.Parse(drv["IsCatalog"].ToString())==true)
						{
							node.ImageIndex=1;
							node.SelectedImageIndex=0;
							this.Nodes.Add(node);
							ListTreeNode(dataSource,drv["Code"].ToString(),node);
						}
						else
						{
							node.ImageIndex =2;
							node.SelectedImageIndex =2;
							this.Nodes.Add(node);
						}
					}
				}

				//设置值修改的响应事件（先去掉以前挂接的，同一数据集只挂接一次）
				ds.Tables[0].RowChanged-=new DataRowChangeEventHandler(XmlTreeView_RowChanged);
				ds.Tables[0].RowDeleting-=new DataRowChangeEventHandler(XmlTreeView_RowDeleting);
				ds.Tables[0].RowChanged+=new DataRowChangeEventHandler(XmlTreeView_RowChanged);
				ds.Tables[0].RowDeleting+=new DataRowChangeEventHandler(XmlTreeView_RowDeleting);
				
			}
			catch{}
		}

		#endregion

		#region 递归填充树节点
		/// <summary>
		/// 递归列出一个树
		/// </summary>
		/// <param name="dv"></param>
		/// <param name="parentNode"></param>
		/// <param name="node"></param>
		private void ListTreeNode(DataView dv,string parentNode,TreeNode node)
		{
			// Scans the whole view for rows exactly one level below parentNode. With parentNode
			// "002", "002010" matches, while "002010001" (two levels down) and "003010" (another
			// branch) do not. Catalog children recurse with their own code, so the tree is built
			// depth first.
			try
			{
				//如果这个代码比父结点的代码长三位，并且是以父结点代码打头的，则子结点必然是父结点的子结点
				foreach(DataRowView drv in dv)
				{
					if(drv["Code"].ToString().Length-parentNode.Length==codeLength&&drv["Code"].ToString().Remove(drv["Code"].ToString().Length-codeLength,codeLength)==parentNode)
					{
						TreeNode childNode=new TreeNode(drv["Name"].ToString());
						childNode.Tag=drv["Code"].ToString();
						if(bool.Parse(drv["IsCatalog"].ToString())==true)
						{
							childNode.ImageIndex=1;
							childNode.SelectedImageIndex=0;
							node.Nodes.Add(childNode);
							this.ListTreeNode(this.dataSource,drv["Code"].ToString(),childNode);
						}
						else
						{
							childNode.ImageIndex=2;
							childNode.SelectedImageIndex=2;
							node.Nodes.Add(childNode);
						}
					}
				}

			}
			catch{}
		}
		#endregion		

		#region 存储目录树
		/// <summary>	
		/// 本函数用于将目录树重新以XML的格式保存到数据文件中，
		/// 在目录改变时调用
		/// </summary>
		/// <param name="xmlfile"></param>
		public void SaveTree(string xmlfile)
		{
			//如果不是本地文件，相对于应用程序的路径
			if(xmlfile.Substring(1,1)!=":")
			{
				// A second character of ':' marks an absolute path such as C:\data\x.xml; anything
				// else is placed under the startup folder.
				xmlfile=Application.StartupPath+"\\"+xmlfile;
			}

			// Writes the whole DataSet as XML indented by two spaces per level, in the system
			// default encoding that InitXmlDataSource reads with.
			XmlTextWriter writer=new XmlTextWriter(xmlfile,System.Text.Encoding.Default);
			//进行缩进
			writer.Formatting=Formatting.Indented;
			writer.Indentation=2;
			writer.IndentChar=' ';

			ds.WriteXml(writer);

			writer.Flush();
			writer.Close();

		}
		#endregion

		#region 删除树节点
		/// <summary>
		/// 删除一个结点
		/// </summary>
		/// <param name="nodeCode"></param>
		private void DeleteNode(string nodeCode)
		{
			// After confirmation, whose default button is Cancel, removes the row for nodeCode and
			// every row whose code starts with it, i.e. the whole subtree, then the selected node,
			// then asks the host to resync.
			if(!dataSource.AllowDelete||this.SelectedNode==null)
				return;
			if(MessageBox.Show("确定要删除吗？","请确认！",MessageBoxButtons.OKCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2)!=DialogResult.OK)
				return;
			// Each DataView.Delete drops the row from the current-rows view, so deleting index 0
			// as many times as the filtered count clears the subtree; each deletion also raises
			// RowDeleting and so a Delete change event.
			dataSource.RowFilter="Code like '"+nodeCode+"%'";
			for(int i=dataSource.Count,k=0;k<i;k++)
				dataSource.Delete(0);
			// '1=1' is the filter the code uses to show all rows again.
			dataSource.RowFilter="1=1";
			this.SelectedNode.Remove();
			OnDataSourceSyncNeed(this,new EventArgs());
		}
		/// <summary>
		/// 删除当前结点
		/// </summary>
		[Description("删除选中的节点")]
		public void DeleteNode()
		{
			{
				// Deletes the selected node's subtree, using the code held in its Tag.
				if(!dataSource.AllowDelete||this.SelectedNode==null)
					return ;
				this.DeleteNode(this.SelectedNode.Tag.ToString());
			}
		}	
		#endregion		

		#region 结点操作
		/// <summary>
		/// 往数据库表中增加一条记录,设置值之前一定要调用AddNew方法
		/// </summary>
		/// <param name="info"></param>
		private void AddNode(CatalogInfo info)
		{
			//如果视图不允许增加则返回
			if(this.dataSource!=null&&!dataSource.AllowNew)
				return;

			//如果没有数据集，则需要建立，通常情况下应该有数据集。
			if(dataSource==null)
			{
				// Used when no data has been loaded: builds a CodeCatalog table with six columns
				// in the order IsValidCatalogFile checks, so a tree started from scratch has the
				// same layout as a loaded one.
				DataTable table=new DataTable("CodeCatalog");
				//建立结构
				table.Columns.Add("Id",typeof(string));
				table.Columns.Add("Name",typeof(string));
				table.Columns.Add("Ordinal",typeof(int));
				table.Columns.Add("IsCatalog",typeof(bool));
				table.Columns.Add("Code",typeof(string));
				table.Columns.Add("Tag",typeof(string));
				//建立数据表
				ds=new DataSet("CodeCatalog");
				ds.Tables.Add(table);

				//建立视图引用
				dataSource=ds.Tables[0].DefaultView;
			}

			// AddNew starts a pending row; EndEdit commits it to the table, which raises
			// RowChanged with Add, reported as a Create change plus a sync request.
			DataRowView row=dataSource.AddNew();
			row["Id"]=info.Id;
			row["Name"]=info.Name;
			row["Ordinal"]=info.Ordinal;
			row["IsCatalog"]=info.IsCatalog;
			row["Code"]=info.Code;
			row["Tag"]=info.Tag;
			row.EndEdit();

		}

		/// <summary>
		/// 修改视图的某一条记录
		/// </summary>
		/// <param name="info"></param>
		private void ModifyNode(CatalogInfo info)
		{
			if(!dataSource.AllowEdit)
				return;

			int index=dataSource.Find(info.Id);
			dataSource[index]["Name"]=info.Name;
			dataSource[index]["Ordinal"]=info.Ordinal;
			dataSource[index]["IsCatalog"]=info.IsCatalog;
			dataSource[index]["Code"]=info.Code;
			dataSource[index]["Tag"]=info.Tag;
		}
		#endregion


		#region 添加新的目录结点
		/// <summary>
		/// 添加一个目录节点
		/// </summary>
		[Description("添加目录节点")]
		public void AddCatalogNode()
		{
			{
				//如果结点是节点不是目录结点则返回
				if(this.SelectedNode!=null&&this.SelectedNode.SelectedImageIndex==2)
					return;
				// A selected file returns early above, since files hold no children; otherwise the
				// new catalog goes under the selected catalog, or at root when nothing is
				// selected.
				TreeNode node=new TreeNode(this.defaultNewCatalogText ,1,0);

				//生成结点代码
				string parentCode=String.Empty;
				if(this.SelectedNode!=null)
				{
					parentCode=this.SelectedNode.Tag.ToString();
				}
				string newCode;
				int ordinal=0;
				// Code and Ordinal come from the parent's existing children: under "001" with
				// children up to "001004" and highest ordinal 4, the new node gets "001005" and
				// ordinal 5.
				this.GenNewNodeCode(parentCode,out newCode,out ordinal);
				node.Tag=newCode;

				//新建一个结点信息，在数据库表中新建一项记录
				CatalogInfo info=new CatalogInfo();
				info.Id=Guid.NewGuid().ToString();
				info.Name=this.defaultNewCatalogText ;
				info.Ordinal=ordinal;
				info.IsCatalog=true;
				info.Code=newCode;
				info.Tag=String.Empty;
				// The row is added with the default name before the node is shown; the label edit
				// that follows writes the chosen name into the same row.
				AddNode(info);

				//进入编辑状态
				this.LabelEdit=true;
				// LabelEdit is switched on just before BeginEdit; TreeView_AfterLabelEdit switches
				// it off once the edit ends.
				if(this.SelectedNode!=null)
				{
					this.SelectedNode.Nodes.Add(node);
					this.SelectedNode=node;
					this.SelectedNode.BeginEdit();
				}
				else
				{
					this.Nodes.Add(node);
					this.SelectedNode=node;
					node.BeginEdit();
				}
			}
		}
		#endregion

		#region 添加新结点
		/// <summary>
		/// 增加一个目录根结点到目录树
		/// </summary>
		[Description("添加根节点")]
		public void AddCatalogRoot()
		{
			{
				//增加这一项
				TreeNode node=new TreeNode(this.defaultNewCatalogText ,1,0);

				//生成结点代码
				string newCode;
				int ordinal=0;
				// Always a root entry whatever is selected: with roots "001" to "003" the new code
				// is "004".
				this.GenNewNodeCode(String.Empty,out newCode,out ordinal);
				node.Tag=newCode;

				//新建一个结点信息，在数据库表中新建一项记录
				CatalogInfo info=new CatalogInfo();
				info.Id=Guid.NewGuid().ToString();
				info.Name=this.defaultNewCatalogText ;
				info.Ordinal=ordinal;
				info.IsCatalog=true;
				info.Code=newCode;
				info.Tag=String.Empty;
				AddNode(info);

				//增加节点
				this.Nodes.Add(node);
				this.SelectedNode=node;
				//进入编辑状态
				this.LabelEdit=true;
				node.BeginEdit();
			}
		}
		#endregion

		#region 添加新的文件结点
		/// <summary>
		/// 增加一个文件结点到目录树
		/// </summary>
		[Description("添加文件节点")]
		public void AddFileNode()
		{
			{
				//如果结点是节点不是目录结点则返回
				if(this.SelectedNode!=null&&this.SelectedNode.SelectedImageIndex==2)
					return;
				// Same flow as AddCatalogNode, but the row has IsCatalog false and the node uses
				// image 2, which marks it as a file for later checks.
				TreeNode node=new TreeNode(this.defaultNewFileText ,2,2);

				//生成结点代码
				string parentCode=String.Empty;
				if(this.SelectedNode!=null)
				{
					parentCode=this.SelectedNode.Tag.ToString();
				}
				string newCode;
				int ordinal=0;
				this.GenNewNodeCode(parentCode,out newCode,out ordinal);
				node.Tag=newCode;

				//新建一个结点信息，在数据库表中新建一项记录
				CatalogInfo info=new CatalogInfo();
				info.Id=Guid.NewGuid().ToString();
				info.Name=this.defaultNewFileText ;
				info.Ordinal=ordinal;
				info.IsCatalog=false;
				info.Code=newCode;
				info.Tag=String.Empty;
				AddNode(info);

				//进入编辑状态
				this.LabelEdit=true;
				if(this.SelectedNode!=null)
				{
					this.SelectedNode.Nodes.Add(node);
					this.SelectedNode=node;
					this.SelectedNode.BeginEdit();
				}
				else
				{
					this.Nodes.Add(node);
					this.SelectedNode=node;
					node.BeginEdit();
				}
			}
		}
		#endregion

		#region 编辑选择的目录结点
		/// <summary>
		/// 使选中的目录结点处于编辑状态。
		/// </summary>
		[Description("使节点处于编辑状态")]
		public void BeginEdit()
		{
			if(this.SelectedNode==null)
				return;
			// Label editing is enabled only for the duration of one edit.
			this.LabelEdit=true;
			this.SelectedNode.BeginEdit();
		}
		#endregion

		#region 目录变化事件
		/// <summary>
		/// 响应结点变化
		/// </summary>
		protected virtual void OnDataSourceChanged(object sender,DataSourceChangedArgs e)
		{
			// Both raisers pass on the sender they receive, which for row events is the DataTable
			// rather than this control.
			if(this._DataSourceChanged != null)
				_DataSourceChanged(sender,e);
		}
		/// <summary>
		/// 响应同步数据源
		/// </summary>
		protected virtual void OnDataSourceSyncNeed(object sender,EventArgs e)
		{
			if(this._DataSourceSyncNeed!=null)
				_DataSourceSyncNeed(sender,e);
		}
		#endregion
		#region 目录结点变化
		/// <summary>
		/// Deletion is reported from RowDeleting, before the row is removed, so its values can
		/// still be read into the CatalogInfo.
		/// </summary>
		private void XmlTreeView_RowDeleting(object sender, System.Data.DataRowChangeEventArgs e)
		{
			DataRowChanged(sender,e);
		}

		private void XmlTreeView_RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			DataRowChanged(sender,e);
		}



		/// <summary>
		/// 修改触发事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataRowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			//如果当前目录的行发生了变动
			if(e.Action!=DataRowAction.Nothing)
			{
				// Reads all six columns of the affected row; IsCatalog and Ordinal are parsed from
				// their string form, so an empty value in either throws.
				CatalogInfo info=new CatalogInfo();
				info.Code=e.Row["Code"].ToString();
				info.Id=e.Row["Id"].ToString();
				info.IsCatalog=bool.Parse(e.Row["IsCatalog"].ToString());
				info.Name=e.Row["Name"].ToString();
				info.Ordinal=int.Parse(e.Row["Ordinal"].ToString());
				info.Tag=e.Row["Tag"].ToString();

				// Only an Add also requests a sync; Change, Rollback and Commit are all reported
				// as Update.
				switch(e.Action)
				{
						//增加
					case DataRowAction.Add:
						OnDataSourceChanged(sender,new DataSourceChangedArgs(DataSourceChangeType.Create,info));
						OnDataSourceSyncNeed(sender,new EventArgs());
						break;
						//修改
					case DataRowAction.Change:
					case DataRowAction.Rollback:
					case DataRowAction.Commit:
						OnDataSourceChanged(sender,new DataSourceChangedArgs(DataSourceChangeType.Update,info));
						break;
						//删除
					case DataRowAction.Delete:
						OnDataSourceChanged(sender,new DataSourceChangedArgs(DataSourceChangeType.Delete,info));
						break;
				}
			}
		}

		#endregion


		#region 改变当前选择结点的文字
		/// <summary>
		/// 改变当前目录树的文本内容
		/// </summary>
		/// <param name="newText"></param>
		[Description("改变当前选择结点的文字")]
		public void SetSelectedNodeText(string newText)
		{
			if(this.SelectedNode==null)
				return;
			// Updates both the visible label and the Name column of the row whose Code equals the
			// node's Tag; the row change raises an Update event.
			this.SelectedNode.Text=newText;
			dataSource.Sort="Code";
			int index=dataSource.Find(this.SelectedNode.Tag.ToString());
			if(index!=-1)
			{
				dataSource[index]["Name"]=newText;
			}
		}
		#endregion

		#region 改变当前选择结点的Tag信息
		/// <summary>
		/// 改变当前选择结点的Tag内容
		/// </summary>
		/// <param name="newTag"></param>
		[Description("改变当前选择结点的Tag信息")]
		public void SetSelectedNodeTag(string newTag)
		{
			//如果选择的结点为空，则不加以处理
			if(this.SelectedNode==null)
				return;
			// Writes the row's Tag column only; TreeNode.Tag keeps holding the code used for
			// lookups.
			dataSource.Sort="Code";
			int index=dataSource.Find(this.SelectedNode.Tag.ToString());
			//找到就改
			if(index!=-1)
			{
				dataSource[index]["Tag"]=newTag;
			}
		}
		#endregion
		
		#region	//得到父节点编码
		/// <summary>
		/// 得到父节点编码
		/// </summary>
		/// <param name="nodeCode"></param>
		/// <returns></returns>
		[Description("得到父节点编码")]
		public string GetFatherNodeCode(string nodeCode)
		{
			// Drops the last level: "001002" gives "001", and a code of three digits or fewer
			// gives an empty string, meaning the root.
			string fatherNodeCode=string.Empty;
			if(nodeCode.Length>codeLength)
			{
				fatherNodeCode=nodeCode.Substring(0,nodeCode.Length-codeLength);
			}
			return fatherNodeCode;
		}
		#endregion	
		#region 生成新的结点代码
		/// <summary>
		/// 根据父节点生成当前节点的编码
		/// </summary>
		/// <param name="fatherNodeCode"></param>
		/// <param name="newNodeCode"></param>
		/// <param name="newOrdinal"></param>
		protected void GenNewNodeCode(string fatherNodeCode,out string newNodeCode,out int newOrdinal)
		{
			//得到父节点下的最大编码和最大排序值
			string maxNodeCode=string.Empty;
			int maxOrdinal=0;
			this.GetSubCodeMax(fatherNodeCode,out maxNodeCode,out maxOrdinal);
			
			//默认为最大长度
			newNodeCode="1";
			// Starts from "001", the code kept when there is no existing sibling at root level.
			for(int i=0;i<codeLength-1;i++)
			{
				newNodeCode="0"+newNodeCode;
			}
			//没有父节点，也就是说父节点为根目录
			if(fatherNodeCode==string.Empty)
			{
				//在已有的最大码基础上建立新码，最大码+1
				if(maxNodeCode.Length>0)
				{
					// Takes the last three digits of the largest sibling code and adds one: after
					// "007" the new root code is "008", and the padding loop restores the leading
					// zeros.
					string node=maxNodeCode.Substring(maxNodeCode.Length-codeLength,codeLength);
					int cur=int.Parse(node)+1;
					newNodeCode=cur.ToString();
					for(int i=codeLength-newNodeCode.Length,j=0;j<i;j++)
					{
						newNodeCode="0"+newNodeCode;
					}
				}
			}
			//有父节点
			else
			{
				//空的话为父节点+最大长度的0
				if(maxNodeCode.Length==0)
				{
					// Under a parent with no children the first child is the parent's code plus
					// "001", e.g. "002" gives "002001".
					newNodeCode="1";
					for(int i=0;i<codeLength-1;i++)
					{
						newNodeCode="0"+newNodeCode;
					}
					newNodeCode=fatherNodeCode+newNodeCode;
				}
				//不为空，则取最大码，加1，然后编码为为父节点+当前节点的码
				else
				{
					// With siblings up to "002012" the new code is "002" plus "013".
					string node=maxNodeCode.Substring(maxNodeCode.Length-codeLength,codeLength);
					int cur=int.Parse(node)+1;
					newNodeCode=cur.ToString();
					for(int i=codeLength-newNodeCode.Length,j=0;j<i;j++)
					{
						newNodeCode="0"+newNodeCode;
					}
					newNodeCode=fatherNodeCode+newNodeCode;
				}
			}
			//对同一层来说，最大的排序值+1
			newOrdinal=maxOrdinal+1;
		}

		/// <summary>
		/// 得到Code的最大值并且返回
		/// </summary>
		/// <param name="fatherNodeCode"></param>
		/// <param name="maxNodeCode"></param>
		/// <param name="maxOrdinal"></param>
		private void GetSubCodeMax(string fatherNodeCode,out string maxNodeCode,out int maxOrdinal)
		{
			//记录最大数值
			int max=0;
			maxNodeCode=String.Empty;
			maxOrdinal=0;
			// Both outputs start empty or zero, which is also what callers get when no view exists
			// or no child is found.
			if(dataSource==null)
				return;
			//声明过滤条件
			string filter="Code like '"+fatherNodeCode+"%'";
			//设置过滤条件
			dataSource.RowFilter=filter;
			// The prefix filter still includes deeper descendants, so each row must be exactly one
			// level below the parent before its last three digits or its Ordinal count. The
			// highest code and highest ordinal are tracked separately, as they can come from
			// different rows.
			for(int i=0;i<dataSource.Count;i++)
			{
				//必须更父节点有同样的前缀，同时长度比父节点长codeLength位			
				if(dataSource[i]["Code"].ToString().Length-codeLength==fatherNodeCode.Length&&int.Parse(dataSource[i]["Code"].ToString().Substring(dataSource[i]["Code"].ToString().Length-codeLength,codeLength))>max)
				{
					maxNodeCode=dataSource[i]["Code"].ToString();
					max=int.Parse(dataSource[i]["Code"].ToString().Substring(dataSource[i]["Code"].ToString().Length-codeLength,codeLength));
				}
				if(dataSource[i]["Code"].ToString().Length-codeLength==fatherNodeCode.Length&&int.Parse(dataSource[i]["Ordinal"].ToString())>maxOrdinal)
				{
					maxOrdinal=int.Parse(dataSource[i]["Ordinal"].ToString());
				}
			}
			//清除过滤条件，以便以后的查找和修改
			dataSource.RowFilter="1=1";
		}
		#endregion

		#region 组件初始化
		/// <summary>
		/// Loads the image list from the control's resources and hooks the mouse, keyboard,
		/// label-edit and drag-drop handlers; both constructors run it first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XmlTreeView));
			this.imgFolder = new System.Windows.Forms.ImageList(this.components);
			// 
			// imgFolder
			// 
			this.imgFolder.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imgFolder.ImageSize = new System.Drawing.Size(15, 15);
			this.imgFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgFolder.ImageStream")));
			this.imgFolder.TransparentColor = System.Drawing.Color.Transparent;
			//事件挂接
			this.KeyDown+=new KeyEventHandler(TreeView_KeyDown);
			this.MouseDown+=new MouseEventHandler(TreeView_MouseDown);
			this.DragOver+=new DragEventHandler(TreeView_DragOver);
			this.AfterLabelEdit+=new NodeLabelEditEventHandler(TreeView_AfterLabelEdit);
			this.DragEnter+=new DragEventHandler(TreeView_DragEnter);
			this.ItemDrag+=new ItemDragEventHandler(TreeView_ItemDrag);
			this.DragDrop+=new DragEventHandler(this.TreeView_DragDrop);
		}

		#region AfterLabelEdit事件的处理
		/// <summary>
		/// An empty, unchanged or cancelled label is discarded; otherwise the new text goes into
		/// the Name of the row whose Code matches the edited node, raising an Update event.
		/// LabelEdit is turned off on every path.
		/// </summary>
		private void TreeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			//如果终止编辑则修改数据源，这应该是大多数情况，只有新增加的结点才可能会被取消
			if(e.CancelEdit)
			{
				this.LabelEdit=false;
				return;
			}
				//如果没有修改，则返回不做处理的消息
			else
			{
				if(e.Label==null||e.Label.Length<1||e.Label==this.SelectedNode.Text)
				{//不做修改
					// Setting CancelEdit keeps the old text on screen.
					e.CancelEdit=true;
					this.LabelEdit=false;
					return;
				}
				else
				{
					//修改属性表中的名称
					dataSource.Sort="Code";
					//查找并且修改
					int index=dataSource.Find(e.Node.Tag.ToString());
					if(index!=-1)
					{
						dataSource[index]["Name"]=e.Label;
					}
					//停止编辑状态
					this.LabelEdit=false;

				}
			}
		}
		#endregion

		#region TreeView_MouseDown以便其支持右键菜单
		/// <summary>
		/// Any mouse button selects the node under the pointer, so a context menu opened by
		/// right-click acts on that node; clicks on empty space keep the old selection.
		/// </summary>
		private void TreeView_MouseDown(object sender, MouseEventArgs e)
		{
			Point point=new Point(e.X ,e.Y);
			TreeNode node=this.GetNodeAt(point);
			//如果结点不存在则直接返回
			if(node==null)
				return;
			this.SelectedNode=node;
		}
		#endregion

		#region TreeView_KeyDown
		/// <summary>
		/// F2 renames, Ctrl+N adds a catalog, Ctrl+M adds a file and Delete removes the selected
		/// subtree. Modifiers is compared exactly, so Ctrl+Shift+N does nothing. With a loaded view
		/// an item is added only when a node is selected; with no view at all it is added either
		/// way.
		/// </summary>
		private void TreeView_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyValue)
			{
				//F2
				case (int)Keys.F2:
					this.BeginEdit();
					break;
				//Ctrl+N
				case (int)Keys.N:
					if(e.Modifiers==Keys.Control)
					{
						if(dataSource==null)
							this.AddCatalogNode();
						else if(this.SelectedNode!=null&&dataSource.AllowNew==true)
							this.AddCatalogNode();
					}
					break;
					//"DEL"
				case (int)Keys.Delete:
					if(dataSource==null||!dataSource.AllowDelete||this.SelectedNode==null)
						break;
					this.DeleteNode(this.SelectedNode.Tag.ToString());
					break;
				//Ctrl+M
				case (int)Keys.M:
					if(e.Modifiers==Keys.Control)
					{
						if(dataSource==null)
							this.AddFileNode();
						else if(this.SelectedNode!=null&&dataSource.AllowNew==true)
							this.AddFileNode();
					}
					break;
			}
		}
		#endregion			
		#region TreeView_ItemDrag
		//拖动用鼠标经过
		private void TreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			// A drag starts only while EnableDrag is set; TreeView_DragDrop clears it while it
			// rewrites codes and sets it again when done.
			TreeView tree=(TreeView)sender;
			if(EnableDrag)
				tree.DoDragDrop(e.Item,DragDropEffects.Move);
		}

		//TreeView的DragEnter事件
		private void TreeView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only TreeNode data is accepted; anything else shows the no-drop cursor.
			if(e.Data.GetDataPresent(typeof(TreeNode)))
			{
				e.Effect=DragDropEffects.Move;
			}
			else
			{
				e.Effect=DragDropEffects.None;
			}
		}
		#endregion		

		#region TreeView_DragOver
		// 拖动经过结点时
		private void TreeView_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			//记录当前鼠标到达的结点
			TreeNode node=new TreeNode();
			//用来表示当前鼠标位置的坐标
			Point screenPoint=new Point(0,0);
			//由用户拖动触发的，所以只能得到。本控件和当前e所在窗口的坐标，
			//而无法得到drop发生时的原始窗口
			screenPoint.X=e.X;
			screenPoint.Y=e.Y;
			//得到当前鼠标位置的节点
			screenPoint=this.PointToClient(screenPoint);
			// e.X and e.Y are screen coordinates, so they are converted before GetNodeAt;
			// selecting the node under the cursor highlights the drop target.
			node=this.GetNodeAt(screenPoint);
			//如果结点不为空
			if(node!=null)
			{
				//设置选择结点的颜色
				this.SelectedNode=node;
				e.Effect=DragDropEffects.Move|DragDropEffects.Copy|DragDropEffects.Scroll;
			}

		}
		#endregion

		#region TreeView_DragDrop
		//拖动到结点上时发生
		private void TreeView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Moves the dragged node and its subtree. A catalog dropped on a catalog, or anything
			// dropped on a file, is inserted before the target as its sibling; a file dropped on a
			// catalog becomes its last child. Each case generates a fresh code under the new
			// parent, rewrites the Code of every affected row and resets sibling Ordinals to their
			// new positions.
			EnableDrag=false;
			//得到拖动的效果
			e.Effect=e.AllowedEffect;
			TreeView tree=(TreeView)sender;
			//当前目标结点
			TreeNode node=tree.GetNodeAt(tree.PointToClient(new Point(e.X,e.Y)));
			//被拖动的结点data.getdata(typeof(treenode)的数据类型枚举值
			TreeNode nodeDragged=(TreeNode)e.Data.GetData(typeof(System.Windows.Forms.TreeNode));
			//得到结点的一个拷贝
			TreeNode newNode=(TreeNode)nodeDragged.Clone();
			//得到被拖动结点的编码
			string parentCode=nodeDragged.Tag.ToString();
			//如果目标父节点为被移动的节点的子节点，则是非法的				
			if(node!=null&&node.Tag.ToString().Length>parentCode.Length&&node.Tag.ToString().Substring(0,parentCode.Length).Equals(parentCode))
			{
				// Reached when the target lies inside the dragged subtree, e.g. dragging "001"
				// onto "001002"; the drop is ignored.
				this.EnableDrag=true;
				return;
			}

			//当前的节点处于选择状态
			if(node!=null)
			{	
				//一个新的结点的编码
				string newNodeCode=String.Empty;
				int dataSourceCount,i;
				string tagString;
				int currentRecordIndex;
				int newOrdinal;
				//目标结点是一个目录结点
				if(node.SelectedImageIndex !=2)
				{
					//被拖动的是一个目录结点，此时被拖动的结点可能存在子节点，将其作为目标结点的兄弟结点
					if(newNode.SelectedImageIndex !=2)
					{
						//根据目标结点的父节点的编码生成一个新的结点编码
						if(node.Parent!=null)
						{
							// The new code is a free one among the target's siblings, since the
							// moved catalog joins that level.
							this.GenNewNodeCode(node.Parent.Tag.ToString(),out newNodeCode,out newOrdinal);
						}
						else
						{
							this.GenNewNodeCode(String.Empty,out newNodeCode,out newOrdinal);
						}
						//设置该结点的结点码
						newNode.Tag=newNodeCode;

						//增加结点，此时结点编码还是老的的，也就是说目录树这时是非法的
						if(node.Parent!=null)
						{
							// Inserting at the target's index places the moved catalog just before
							// the target.
							node.Parent.Nodes.Insert(node.Index,newNode);
						}
						else
						{
							this.Nodes.Insert(node.Index,newNode);
						}

						//对被拖动的结点修改编码以及数据库表中的记录的编码

						//得到表格中结点编码与拖动结点编码类似的记录
						dataSource.RowFilter="Code like '"+parentCode+"%'";

						// The count is fixed before the loop, and each pass reads row 0, because a
						// row whose Code no longer starts with parentCode drops out of the
						// filtered view and the next row moves to the front.
						dataSourceCount=dataSource.Count;
						//对每一项进行处理
						for(i=0;i<dataSourceCount;i++)
						{
							//结点编码
							tagString=dataSource[0]["Code"].ToString();

							//修改该记录，具体的说，生成一个新的记录
							//比如说，原结点编码为001，现在被拖动的是结点001,原目标节点编码为002，
							//新的目标结点为00203，那么原来结点001021被改成00203021(001->00203)
							tagString=newNodeCode+tagString.Remove(0,parentCode.Length);
							//需要修改结点码
							if(!tagString.Equals(newNodeCode))
							{
								// The matching node inside the cloned subtree is found by its old
								// code and retagged; the dragged node's own row yields exactly
								// newNodeCode, whose Tag is already set. With parentCode "004" and
								// newNodeCode "002005", row "004007" becomes "002005007".
								SearchNodeTag(newNode,dataSource[0]["Code"].ToString()).Tag=tagString;//保证所有结点都为合法结点
							}
							dataSource[0]["Code"]=tagString;

						}
						// Clears the filter so the sibling pass below sees every row.
						dataSource.RowFilter="1=1";
						//删除原来的结点
						nodeDragged.Remove();

						//修改该节点所在层的所有节点的排序值
						if(node.Parent!=null)
						{
							foreach(TreeNode childNode in node.Parent.Nodes)
							{
								// Each sibling's Ordinal becomes its index in the collection, so
								// the stored order matches the tree after the insertion and
								// removal.
								dataSource.Sort="Code";
								currentRecordIndex=dataSource.Find(childNode.Tag.ToString());
								dataSource[currentRecordIndex]["Ordinal"]=childNode.Index;
							}
						}
						else
						{
							foreach(TreeNode childNode in this.Nodes)
							{
								dataSource.Sort="Code";
								currentRecordIndex=dataSource.Find(childNode.Tag.ToString());
								dataSource[currentRecordIndex]["Ordinal"]=childNode.Index;
							}
						}
					}
					else
					{
						//被拖动的是一个文件结点，将其作为目标结点的子节点
						//根据目标结点编码生成的结点编码为目标结点的子节点编码
						this.GenNewNodeCode(node.Tag.ToString(),out newNodeCode,out newOrdinal);
						//设置该结点的结点码
						newNode.Tag=newNodeCode;

						//增加结点
						node.Nodes.Add(newNode);
						// A file has no descendants, so only its own row is recoded, found by the
						// old code with the filter cleared.
						nodeDragged.Remove();
						//根据新的编码修改Dataview和数据文件中的记录
						dataSource.Sort="Code";
						dataSource.RowFilter="1=1";
						currentRecordIndex=dataSource.Find(parentCode);
						dataSource[currentRecordIndex]["Code"]=newNodeCode;

						//修改目标结点的所有子节点的排序值
						foreach(TreeNode childNode in node.Nodes)
						{
							// Renumbers the ordinals of all the target's children, including the
							// appended file.
							currentRecordIndex=dataSource.Find(childNode.Tag.ToString());
							dataSource[currentRecordIndex]["Ordinal"]=childNode.Index;
						}
					}
				} 
				else
				{
					//目标结点是一个文件结点，文件节点是没有子节点的，此种情况下只能和目标结点为兄弟结点关系
					string fatherCode=node.Parent!=null?node.Parent.Tag.ToString():String.Empty;
					// The moved node becomes the file's sibling, so the file's parent code, or an
					// empty string at root, is the base for the new code.
					TreeNodeCollection siblings=node.Parent!=null?node.Parent.Nodes:this.Nodes;
					//根据目标结点的父节点的编码生成一个新的结点编码
					this.GenNewNodeCode(fatherCode,out newNodeCode,out newOrdinal);
					//设置该结点的结点码
					newNode.Tag=newNodeCode;

					//增加结点，此时结点编码还是老的的，也就是说目录树这时是非法的
					siblings.Insert(node.Index,newNode);
					//删除原来的结点
					nodeDragged.Remove();

					//得到表格中结点编码与拖动结点编码类似的记录
					dataSource.RowFilter="Code like '"+parentCode+"%'";

					// Same recoding loop as in the catalog case: count fixed first, row 0 read
					// each pass.
					dataSourceCount=dataSource.Count;
					//对每一项进行处理
					for(i=0;i<dataSourceCount;i++)
					{
						//结点编码
						tagString=dataSource[0]["Code"].ToString();

						//修改该记录，具体的说，生成一个新的记录
						//比如说，原结点编码为001，现在被拖动的是结点001,原目标节点编码为002，
						//新的目标结点为00203，那么原来结点001021被改成00203021(001->00203)
						tagString=newNodeCode+tagString.Remove(0,parentCode.Length);
						//需要修改结点码
						if(!tagString.Equals(newNodeCode))
						{
							SearchNodeTag(newNode,dataSource[0]["Code"].ToString()).Tag=tagString;//保证所有结点都为合法结点
						}
						dataSource[0]["Code"]=tagString;

					}
					dataSource.RowFilter="1=1";

					//修改该节点所在层的所有节点的排序值
					dataSource.Sort="Code";
					// Sort on Code is set once before the loop because Find depends on it.
					foreach(TreeNode childNode in siblings)
					{
						currentRecordIndex=dataSource.Find(childNode.Tag.ToString());
						dataSource[currentRecordIndex]["Ordinal"]=childNode.Index;
					}
				}
			}

			// Dragging is enabled again here; a drop onto empty space changes nothing.
			EnableDrag=true;
		}
		#endregion		

		#region 得到包含标志的结点
		/// <summary>
		/// 根据标志得到相应的结点，没有则返回null
		/// </summary>
		/// <param name="node"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		private TreeNode SearchNodeTag(TreeNode node,string tag)
		{
			// Depth-first search of node's descendants, not node itself, for a Tag equal to tag;
			// returns the first match or null.
			TreeNode resNode=null;
			for(int i=0;i<node.Nodes.Count;i++)
			{
				//找到问题，返回结点
				if(node.Nodes[i].Tag.ToString()==tag)
				{
					resNode=node.Nodes[i];
					break;
				}
					//不是，但是子节点大于0个
				else if(node.Nodes[i].Nodes.Count>0)
				{
					resNode=this.SearchNodeTag(node.Nodes[i],tag);
					if(resNode!=null)
						break;
				}


			}
			return resNode;
		}
		#endregion
		#endregion

		#region 搜索目录表
		/// <summary>
		/// 搜索目录表
		/// </summary>
		/// <param name="name">要搜索的名称</param>
		/// <returns></returns>
		#region 目录表搜索 参数搜索的字符串
		/// <summary>	
		/// 在目录上搜索第一个符合name的节点，但不止于此。
		/// 该方法的搜索是一次性彻底搜索。
		/// 搜索后将改变各节点颜色
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		[Description("在目录上搜索第一个存在name的节点")]
		public bool Search(string name)
		{
			// Case-insensitive substring match over every node: matches turn yellow, others white,
			// and each ancestor of a match is expanded. Returns true if any node matched; an empty
			// name matches every node.
			bool resFind=false;
			//全部搜索成小写
			name=name.ToLower();

			//重绘各节点
			for(int i=0;i<Nodes.Count;i++)
			{
				//如果存在相应的字符串则设置为yello
				if(Nodes[i].Text.ToLower().IndexOf(name)!=-1)
				{
					Nodes[i].BackColor =Color.Yellow;
					resFind=true;
				}
					//否则设置为白色
				else
				{
					Nodes[i].BackColor=Color.White;
				}
				//如果该结点含有子结点，则需递归将子节点均查询一遍
				if(Nodes[i].Nodes.Count>0)
				{
					//如果子节点存在，则父节点也得扩展
					if(this.Search(Nodes[i],name))
					{
						Nodes[i].Expand();
						resFind=true;
					}
				}
			}
			return resFind;
		}
		#endregion

		#region 目录表搜索 参数搜索的节点 、搜索的字符
		/// <summary>	
		/// 递归搜索树节点 
		/// </summary>
		/// <param name="node">起始节点</param>
		/// <param name="name">搜索的字符</param>
		/// <returns>如果任何一个子节点符合则返回</returns>
		private bool Search(TreeNode node,string name)
		{
			// Expands node when any direct child or deeper descendant matches, so every match ends
			// up visible; colors are reset on each call, clearing an earlier search's highlights.
			bool resFind=false;
			//逐项加以处理
			for(int i=0;i<node.Nodes.Count;i++)
			{
				//如果存在相应的字符串则设置为yellow
				if(node.Nodes[i].Text.ToLower().IndexOf(name)!=-1)
				{
					node.Expand();
					node.Nodes[i].BackColor=Color.Yellow;
					resFind=true;
				}
					//否则设置为白色
				else
				{
					node.Nodes[i].BackColor=Color.White;
				}

				//如果该结点含有子结点，则需递归将子节点均查询一遍
				if(node.Nodes[i].Nodes.Count>0)
				{
					if(this.Search(node.Nodes[i],name))
					{
						node.Expand();
						resFind=true;
					}
				}
			}
			return resFind;
		}
		#endregion
		#endregion

	}
}
