namespace RallaNor.CodePlus
{
	#region 引用
	using System;
	using System.Drawing;
	using System.Data.SqlClient;
	using System.ComponentModel;
	using Microsoft.Win32;	
	using System.Data.OleDb;
	using System.Windows.Forms;
	using System.Management;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Text;
	using ICSharpCode.TextEditor;
	using ICSharpCode.TextEditor.Document;
	using ICSharpCode.TextEditor.Actions;
	using RallaNor.Windows.Forms;
	using System.Threading ;			
		
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinStatusBar;		
	#endregion

	public partial class frmMain : System.Windows.Forms.Form
	{   
        /// <summary>
        /// Designer-generated layout; tools are matched by key across toolbars and managers, so
        /// reusing a key like "Run" or "Save" shares one tool's caption, image and ToolClick
        /// handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbGenGenerators = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbarGenGenerators");
            Infragistics.Win.UltraWinToolbars.ButtonTool New1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.UltraWinToolbars.ButtonTool Open1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool ReDo5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReDo");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool Run = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool RunWay = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("RunWay");
            Infragistics.Win.UltraWinToolbars.UltraToolbar utBaseClassForEditor = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbBaseClass");
            Infragistics.Win.UltraWinToolbars.LabelTool lblbaseClass = new Infragistics.Win.UltraWinToolbars.LabelTool("BaseClass");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cbobaseClass = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("thebaseClass");
            Infragistics.Win.UltraWinToolbars.ButtonTool New2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Open2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Save4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool toolComboBoxTool24 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("RunWay");
            Infragistics.Win.ValueList valueList18 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinToolbars.LabelTool toolLabelTool3 = new Infragistics.Win.UltraWinToolbars.LabelTool("BaseClass");
            Infragistics.Win.UltraWinToolbars.TextBoxTool toolTextBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("theBase");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool toolComboBoxTool25 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("thebaseClass");
            Infragistics.Win.ValueList valueList19 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool Undo4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Undo");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ReDo4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ReDo");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar utGeneratorBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("utGeneratorBar");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewCatalog = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCatalog");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewGenerator = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewGenerator");
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool Design = new Infragistics.Win.UltraWinToolbars.ButtonTool("Design");
            Infragistics.Win.UltraWinToolbars.ButtonTool Run2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.UltraWinToolbars.TextBoxTool Search = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Search");
            Infragistics.Win.UltraWinToolbars.ButtonTool SearchImg = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchImg");
            Infragistics.Win.UltraWinToolbars.ButtonTool NewCatalog1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewCatalog");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool NewGenerator1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NewGenerator");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Design1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Design");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Run1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool Search1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("Search");
            Infragistics.Win.UltraWinToolbars.ButtonTool Delete1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool SearchImg1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("SearchImg");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusflagMain = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusTopBlank = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusLeftBlank = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBorderClassic = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusBorderClassic2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel statusInfo = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar utbTop = new Infragistics.Win.UltraWinToolbars.UltraToolbar("tbTop");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.UltraWinToolbars.ButtonTool ShowDB = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowDB");
            Infragistics.Win.UltraWinToolbars.ButtonTool ShowGen = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowGen");
            Infragistics.Win.UltraWinToolbars.ButtonTool ShowProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowProperties");
            Infragistics.Win.UltraWinToolbars.ButtonTool ExecSQL = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExecSQL");
            Infragistics.Win.UltraWinToolbars.ButtonTool Help = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ImportedMainMenuBar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ImportedMainMenuBar");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem9");
            Infragistics.Win.UltraWinToolbars.ButtonTool Save6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Copy6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Paste6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Paste");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool Cut6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cut");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem1");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem2");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem2");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem3");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem4");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem5");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem4");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem5");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem6");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem6");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool5_2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem7");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem8");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("menuItem8");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool toolPopupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("menuItem9");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuBaseDemo = new Infragistics.Win.UltraWinToolbars.ButtonTool("访问CodePlus.Net站点");
            Infragistics.Win.UltraWinToolbars.ButtonTool buyYear = new Infragistics.Win.UltraWinToolbars.ButtonTool("Buy");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("关于");
            Infragistics.Win.UltraWinToolbars.ButtonTool toolButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ButtonTool1");
            Infragistics.Win.UltraWinToolbars.ButtonTool bttnCreateCatag = new Infragistics.Win.UltraWinToolbars.ButtonTool("tbbCreateCatag");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool toolLabelTool2_2 = new Infragistics.Win.UltraWinToolbars.LabelTool("Find");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbFindGenerator = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("FindGenerator");
            Infragistics.Win.ValueList valueList20 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ButtonTool miShowDB = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowDB");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool miShowGen = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowGen");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool miShowProperties = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowProperties");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool miExcuteSQL = new Infragistics.Win.UltraWinToolbars.ButtonTool("ExecSQL");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool miHelp = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help");
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool miAbout = new Infragistics.Win.UltraWinToolbars.ButtonTool("关于");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuBaseDemo2_2_2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("访问CodePlus.Net站点");
            Infragistics.Win.UltraWinToolbars.ButtonTool menuConfirmProductKeyFor = new Infragistics.Win.UltraWinToolbars.ButtonTool("Buy");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab12 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinDock.DockAreaPane LeftExplorerPanel = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("9c2fae8b-f507-461f-9b1b-70a12d9e96c3"));
            Infragistics.Win.UltraWinDock.DockableControlPane pelDatabase = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("899f7d36-0530-454f-b1e9-8c41fdb3a90a"), new System.Guid("0ccf0797-3217-4cc3-b06d-d4cb4a86fa7c"), -1, new System.Guid("9c2fae8b-f507-461f-9b1b-70a12d9e96c3"), 0);
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane spltMain = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("0ccf0797-3217-4cc3-b06d-d4cb4a86fa7c"));
            Infragistics.Win.UltraWinDock.DockAreaPane RightExplorerPanel = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("41fe1943-4026-4a66-af16-fd543de2f347"));
            Infragistics.Win.UltraWinDock.DockableControlPane pelGenerators = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4df67540-f657-41cb-a35e-4d4cd5b90ca5"), new System.Guid("0ccf0797-3217-4cc3-b06d-d4cb4a86fa7c"), -1, new System.Guid("41fe1943-4026-4a66-af16-fd543de2f347"), 1);
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane pelProperties = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("f61ca39f-a23b-421a-9ba7-e991af3df6ca"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("41fe1943-4026-4a66-af16-fd543de2f347"), -1);
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            this.utcGeneratorCenter = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.rtxtResult = new ICSharpCode.TextEditor.TextEditorControl();
            this.cxMenuForEditor = new System.Windows.Forms.ContextMenu();
            this.miEditorSave = new System.Windows.Forms.MenuItem();
            this.miEditorSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.miEditorCut = new System.Windows.Forms.MenuItem();
            this.miEditorCopy = new System.Windows.Forms.MenuItem();
            this.miEditorPaste = new System.Windows.Forms.MenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.dgColumnsInfo = new System.Windows.Forms.DataGrid();
            this.cxMenuColumnsInfo = new System.Windows.Forms.ContextMenu();
            this.miColumnsSelectAll = new System.Windows.Forms.MenuItem();
            this.miColumnsInverseSelect = new System.Windows.Forms.MenuItem();
            this.miColumnsClearSelection = new System.Windows.Forms.MenuItem();
            this.dgtsArrayList = new System.Windows.Forms.DataGridTableStyle();
            this.dgtbSelected = new System.Windows.Forms.DataGridBoolColumn();
            this.dgtbCHName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbName = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbType = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbLength = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbXprec = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbXscale = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgtbDefaultValue = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dgbcAllowNull = new System.Windows.Forms.DataGridBoolColumn();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pelSourceEditor = new System.Windows.Forms.Panel();
            this.pelSourceEditor_Fill_Panel = new System.Windows.Forms.Panel();
            this.pelEditor = new System.Windows.Forms.Panel();
            this.txtSourceEditor = new ICSharpCode.TextEditor.TextEditorControl();
            this.cxMenuDesigner = new System.Windows.Forms.ContextMenu();
            this.miDesignerNew = new System.Windows.Forms.MenuItem();
            this.miDesignerOpen = new System.Windows.Forms.MenuItem();
            this.miDesignerSave = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.miDesignerUndo = new System.Windows.Forms.MenuItem();
            this.miDesignerRedo = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.miDesignerSelectAll = new System.Windows.Forms.MenuItem();
            this.menuItem22 = new System.Windows.Forms.MenuItem();
            this.miDesignerCut = new System.Windows.Forms.MenuItem();
            this.miDesignerCopy = new System.Windows.Forms.MenuItem();
            this.miDesignerPaste = new System.Windows.Forms.MenuItem();
            this.pelGeneratorFileInfo = new System.Windows.Forms.Panel();
            this.txtGenFileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGenClassName = new System.Windows.Forms.TextBox();
            this._pelSourceEditor_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tbarGenGenerators = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imglMenu = new System.Windows.Forms.ImageList(this.components);
            this._pelSourceEditor_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pelSourceEditor_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.pelDatabase = new System.Windows.Forms.Panel();
            this.rvDatabase = new System.Windows.Forms.TreeView();
            this.cxMenuDatabase = new System.Windows.Forms.ContextMenu();
            this.miDatabaseNewRegistration = new System.Windows.Forms.MenuItem();
            this.miDatabaseEditRegistration = new System.Windows.Forms.MenuItem();
            this.miDatabaseDeleteRegistration = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.miDatabaseConnect = new System.Windows.Forms.MenuItem();
            this.miDatabaseRefresh = new System.Windows.Forms.MenuItem();
            this.imglDbUse = new System.Windows.Forms.ImageList(this.components);
            this.pelGenerators = new System.Windows.Forms.Panel();
            this.pelGenerators_Fill_Panel = new System.Windows.Forms.Panel();
            this.xtvGenerators = new RallaNor.Windows.Forms.XmlTreeView();
            this.cxMenuGenerators = new System.Windows.Forms.ContextMenu();
            this.miCatalogAddRoot = new System.Windows.Forms.MenuItem();
            this.miCatalogAddChild = new System.Windows.Forms.MenuItem();
            this.miCatalogAddGenerator = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.miCatalogDesign = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.miCatalogRename = new System.Windows.Forms.MenuItem();
            this.miCatalogDelete = new System.Windows.Forms.MenuItem();
            this.imgForGeneratorsTree = new System.Windows.Forms.ImageList(this.components);
            this._pelGenerators_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.tbarGeneratorsBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._pelGenerators_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pelGenerators_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._pelGenerators_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.pelProperties = new System.Windows.Forms.Panel();
            this.propGrid = new System.Windows.Forms.PropertyGrid();
            this.uStatus = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.tbarManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.frmMain_Fill_Panel = new System.Windows.Forms.Panel();
            this.utbDetail = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.udkManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._frmMainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._frmMainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this._frmMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._frmMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.FileOpen = new System.Windows.Forms.OpenFileDialog();
            this.FileSave = new System.Windows.Forms.SaveFileDialog();
            this.tmWorker = new System.Windows.Forms.Timer(this.components);
            this.utcGeneratorCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgColumnsInfo)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.pelSourceEditor.SuspendLayout();
            this.pelSourceEditor_Fill_Panel.SuspendLayout();
            this.pelEditor.SuspendLayout();
            this.pelGeneratorFileInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarGenGenerators)).BeginInit();
            this.pelDatabase.SuspendLayout();
            this.pelGenerators.SuspendLayout();
            this.pelGenerators_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarGeneratorsBar)).BeginInit();
            this.pelProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbarManager)).BeginInit();
            this.frmMain_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.utbDetail)).BeginInit();
            this.utbDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udkManager)).BeginInit();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.SuspendLayout();
            // 
            // utcGeneratorCenter
            // 
            this.utcGeneratorCenter.Controls.Add(this.rtxtResult);
            this.utcGeneratorCenter.Controls.Add(this.splitter1);
            this.utcGeneratorCenter.Controls.Add(this.dgColumnsInfo);
            this.utcGeneratorCenter.Location = new System.Drawing.Point(3, 22);
            this.utcGeneratorCenter.Name = "utcGeneratorCenter";
            this.utcGeneratorCenter.Size = new System.Drawing.Size(474, 347);
            // 
            // rtxtResult
            // 
            this.rtxtResult.ContextMenu = this.cxMenuForEditor;
            this.rtxtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtResult.Encoding = ((System.Text.Encoding)(resources.GetObject("rtxtResult.Encoding")));
            this.rtxtResult.Location = new System.Drawing.Point(0, 220);
            this.rtxtResult.Name = "rtxtResult";
            this.rtxtResult.ShowEOLMarkers = true;
            this.rtxtResult.ShowInvalidLines = false;
            this.rtxtResult.ShowSpaces = true;
            this.rtxtResult.ShowTabs = true;
            this.rtxtResult.ShowVRuler = true;
            this.rtxtResult.Size = new System.Drawing.Size(474, 127);
            this.rtxtResult.TabIndex = 7;
            // 
            // cxMenuForEditor
            // 
            this.cxMenuForEditor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miEditorSave,
            this.miEditorSelectAll,
            this.menuItem11,
            this.miEditorCut,
            this.miEditorCopy,
            this.miEditorPaste});
            // 
            // miEditorSave
            // 
            this.miEditorSave.Index = 0;
            this.miEditorSave.ShowShortcut = false;
            this.miEditorSave.Text = "保存(&S)  Ctrl+S";
            this.miEditorSave.Click += new System.EventHandler(this.miEditorSave_Click);
            // 
            // miEditorSelectAll
            // 
            this.miEditorSelectAll.Index = 1;
            this.miEditorSelectAll.ShowShortcut = false;
            this.miEditorSelectAll.Text = "全选(&A)  Ctrl+A";
            this.miEditorSelectAll.Click += new System.EventHandler(this.miEditorSelectAll_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 2;
            this.menuItem11.Text = "-";
            // 
            // miEditorCut
            // 
            this.miEditorCut.Index = 3;
            this.miEditorCut.ShowShortcut = false;
            this.miEditorCut.Text = "剪切(&X)  Ctrl+X";
            this.miEditorCut.Click += new System.EventHandler(this.miEditorCut_Click);
            // 
            // miEditorCopy
            // 
            this.miEditorCopy.Index = 4;
            this.miEditorCopy.ShowShortcut = false;
            this.miEditorCopy.Text = "复制(&C)  Ctrl+C";
            this.miEditorCopy.Click += new System.EventHandler(this.miEditorCopy_Click);
            // 
            // miEditorPaste
            // 
            this.miEditorPaste.Index = 5;
            this.miEditorPaste.ShowShortcut = false;
            this.miEditorPaste.Text = "粘贴(&V)  Ctrl+V";
            this.miEditorPaste.Click += new System.EventHandler(this.miEditorPaste_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 216);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(474, 4);
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // dgColumnsInfo
            // 
            this.dgColumnsInfo.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgColumnsInfo.CaptionVisible = false;
            this.dgColumnsInfo.ContextMenu = this.cxMenuColumnsInfo;
            this.dgColumnsInfo.DataMember = "";
            this.dgColumnsInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgColumnsInfo.HeaderForeColor = System.Drawing.SystemColors.Desktop;
            this.dgColumnsInfo.Location = new System.Drawing.Point(0, 0);
            this.dgColumnsInfo.Name = "dgColumnsInfo";
            this.dgColumnsInfo.RowHeadersVisible = false;
            this.dgColumnsInfo.Size = new System.Drawing.Size(474, 216);
            this.dgColumnsInfo.TabIndex = 5;
            this.dgColumnsInfo.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgtsArrayList});
            this.dgColumnsInfo.CurrentCellChanged += new System.EventHandler(this.dgColumnsInfo_CurrentCellChanged);
            // 
            // cxMenuColumnsInfo
            // 
            this.cxMenuColumnsInfo.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miColumnsSelectAll,
            this.miColumnsInverseSelect,
            this.miColumnsClearSelection});
            this.cxMenuColumnsInfo.Popup += new System.EventHandler(this.cxMenuColumnsInfo_Popup);
            // 
            // miColumnsSelectAll
            // 
            this.miColumnsSelectAll.Index = 0;
            this.miColumnsSelectAll.Text = "全选(&A)";
            this.miColumnsSelectAll.Click += new System.EventHandler(this.miColumnsSelectAll_Click);
            // 
            // miColumnsInverseSelect
            // 
            this.miColumnsInverseSelect.Index = 1;
            this.miColumnsInverseSelect.Text = "反选(&I)";
            this.miColumnsInverseSelect.Click += new System.EventHandler(this.miColumnsInverseSelect_Click);
            // 
            // miColumnsClearSelection
            // 
            this.miColumnsClearSelection.Index = 2;
            this.miColumnsClearSelection.Text = "全不选(&C)";
            this.miColumnsClearSelection.Click += new System.EventHandler(this.miColumnsClearSelection_Click);
            // 
            // dgtsArrayList
            // 
            this.dgtsArrayList.DataGrid = this.dgColumnsInfo;
            this.dgtsArrayList.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dgtbSelected,
            this.dgtbCHName,
            this.dgtbName,
            this.dgtbType,
            this.dgtbLength,
            this.dgtbXprec,
            this.dgtbXscale,
            this.dgtbDefaultValue,
            this.dgbcAllowNull});
            this.dgtsArrayList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgtsArrayList.MappingName = "DBColumnCollection";
            this.dgtsArrayList.RowHeadersVisible = false;
            // 
            // dgtbSelected
            // 
            this.dgtbSelected.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.dgtbSelected.AllowNull = false;
            this.dgtbSelected.FalseValue = false;
            this.dgtbSelected.HeaderText = "选择";
            this.dgtbSelected.MappingName = "Selected";
            this.dgtbSelected.NullValue = "False";
            this.dgtbSelected.TrueValue = true;
            this.dgtbSelected.Width = 65;
            // 
            // dgtbCHName
            // 
            this.dgtbCHName.Format = "";
            this.dgtbCHName.FormatInfo = null;
            this.dgtbCHName.HeaderText = "描述";
            this.dgtbCHName.MappingName = "CHName";
            this.dgtbCHName.Width = 130;
            // 
            // dgtbName
            // 
            this.dgtbName.Format = "";
            this.dgtbName.FormatInfo = null;
            this.dgtbName.HeaderText = "字段名";
            this.dgtbName.MappingName = "Name";
            this.dgtbName.ReadOnly = true;
            this.dgtbName.Width = 120;
            // 
            // dgtbType
            // 
            this.dgtbType.Format = "";
            this.dgtbType.FormatInfo = null;
            this.dgtbType.HeaderText = "数据类型";
            this.dgtbType.MappingName = "Type";
            this.dgtbType.ReadOnly = true;
            this.dgtbType.Width = 60;
            // 
            // dgtbLength
            // 
            this.dgtbLength.Format = "";
            this.dgtbLength.FormatInfo = null;
            this.dgtbLength.HeaderText = "长度";
            this.dgtbLength.MappingName = "Length";
            this.dgtbLength.ReadOnly = true;
            this.dgtbLength.Width = 45;
            // 
            // dgtbXprec
            // 
            this.dgtbXprec.Format = "";
            this.dgtbXprec.FormatInfo = null;
            this.dgtbXprec.HeaderText = "精度";
            this.dgtbXprec.MappingName = "Xprec";
            this.dgtbXprec.ReadOnly = true;
            this.dgtbXprec.Width = 45;
            // 
            // dgtbXscale
            // 
            this.dgtbXscale.Format = "";
            this.dgtbXscale.FormatInfo = null;
            this.dgtbXscale.HeaderText = "小位数";
            this.dgtbXscale.MappingName = "Xscale";
            this.dgtbXscale.ReadOnly = true;
            this.dgtbXscale.Width = 50;
            // 
            // dgtbDefaultValue
            // 
            this.dgtbDefaultValue.Format = "";
            this.dgtbDefaultValue.FormatInfo = null;
            this.dgtbDefaultValue.HeaderText = "默认值";
            this.dgtbDefaultValue.MappingName = "DefaultValue";
            this.dgtbDefaultValue.ReadOnly = true;
            this.dgtbDefaultValue.Width = 50;
            // 
            // dgbcAllowNull
            // 
            this.dgbcAllowNull.FalseValue = false;
            this.dgbcAllowNull.HeaderText = "可空";
            this.dgbcAllowNull.MappingName = "IsNullAble";
            this.dgbcAllowNull.NullValue = null;
            this.dgbcAllowNull.ReadOnly = true;
            this.dgbcAllowNull.TrueValue = true;
            this.dgbcAllowNull.Width = 40;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.pelSourceEditor);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(474, 347);
            // 
            // pelSourceEditor
            // 
            this.pelSourceEditor.Controls.Add(this.pelSourceEditor_Fill_Panel);
            this.pelSourceEditor.Controls.Add(this._pelSourceEditor_Toolbars_Dock_Area_Left);
            this.pelSourceEditor.Controls.Add(this._pelSourceEditor_Toolbars_Dock_Area_Right);
            this.pelSourceEditor.Controls.Add(this._pelSourceEditor_Toolbars_Dock_Area_Top);
            this.pelSourceEditor.Controls.Add(this._pelSourceEditor_Toolbars_Dock_Area_Bottom);
            this.pelSourceEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelSourceEditor.Location = new System.Drawing.Point(0, 0);
            this.pelSourceEditor.Name = "pelSourceEditor";
            this.pelSourceEditor.Size = new System.Drawing.Size(474, 347);
            this.pelSourceEditor.TabIndex = 2;
            // 
            // pelSourceEditor_Fill_Panel
            // 
            this.pelSourceEditor_Fill_Panel.Controls.Add(this.pelEditor);
            this.pelSourceEditor_Fill_Panel.Controls.Add(this.pelGeneratorFileInfo);
            this.pelSourceEditor_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pelSourceEditor_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelSourceEditor_Fill_Panel.Location = new System.Drawing.Point(0, 48);
            this.pelSourceEditor_Fill_Panel.Name = "pelSourceEditor_Fill_Panel";
            this.pelSourceEditor_Fill_Panel.Size = new System.Drawing.Size(474, 299);
            this.pelSourceEditor_Fill_Panel.TabIndex = 0;
            // 
            // pelEditor
            // 
            this.pelEditor.Controls.Add(this.txtSourceEditor);
            this.pelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelEditor.Location = new System.Drawing.Point(0, 64);
            this.pelEditor.Name = "pelEditor";
            this.pelEditor.Size = new System.Drawing.Size(474, 235);
            this.pelEditor.TabIndex = 2;
            // 
            // txtSourceEditor
            // 
            this.txtSourceEditor.ContextMenu = this.cxMenuDesigner;
            this.txtSourceEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSourceEditor.Encoding = ((System.Text.Encoding)(resources.GetObject("txtSourceEditor.Encoding")));
            this.txtSourceEditor.Location = new System.Drawing.Point(0, 0);
            this.txtSourceEditor.Name = "txtSourceEditor";
            this.txtSourceEditor.ShowEOLMarkers = true;
            this.txtSourceEditor.ShowInvalidLines = false;
            this.txtSourceEditor.ShowSpaces = true;
            this.txtSourceEditor.ShowTabs = true;
            this.txtSourceEditor.ShowVRuler = true;
            this.txtSourceEditor.Size = new System.Drawing.Size(474, 235);
            this.txtSourceEditor.TabIndex = 0;
            // 
            // cxMenuDesigner
            // 
            this.cxMenuDesigner.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDesignerNew,
            this.miDesignerOpen,
            this.miDesignerSave,
            this.menuItem14,
            this.miDesignerUndo,
            this.miDesignerRedo,
            this.menuItem17,
            this.miDesignerSelectAll,
            this.menuItem22,
            this.miDesignerCut,
            this.miDesignerCopy,
            this.miDesignerPaste});
            // 
            // miDesignerNew
            // 
            this.miDesignerNew.Index = 0;
            this.miDesignerNew.Text = "新建(&N)";
            this.miDesignerNew.Click += new System.EventHandler(this.miDesignerNew_Click);
            // 
            // miDesignerOpen
            // 
            this.miDesignerOpen.Index = 1;
            this.miDesignerOpen.Text = "打开(&O)";
            this.miDesignerOpen.Click += new System.EventHandler(this.miDesignerOpen_Click);
            // 
            // miDesignerSave
            // 
            this.miDesignerSave.Index = 2;
            this.miDesignerSave.Text = "保存(&S)";
            this.miDesignerSave.Click += new System.EventHandler(this.miDesignerSave_Click);
            // 
            // menuItem14
            // 
            this.menuItem14.Index = 3;
            this.menuItem14.Text = "-";
            // 
            // miDesignerUndo
            // 
            this.miDesignerUndo.Index = 4;
            this.miDesignerUndo.Text = "撤消(&U)";
            this.miDesignerUndo.Click += new System.EventHandler(this.miDesignerUndo_Click);
            // 
            // miDesignerRedo
            // 
            this.miDesignerRedo.Index = 5;
            this.miDesignerRedo.Text = "恢复(&R)";
            this.miDesignerRedo.Click += new System.EventHandler(this.miDesignerRedo_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Index = 6;
            this.menuItem17.Text = "-";
            // 
            // miDesignerSelectAll
            // 
            this.miDesignerSelectAll.Index = 7;
            this.miDesignerSelectAll.Text = "全选(&A)";
            this.miDesignerSelectAll.Click += new System.EventHandler(this.miDesignerSelectAll_Click);
            // 
            // menuItem22
            // 
            this.menuItem22.Index = 8;
            this.menuItem22.Text = "-";
            // 
            // miDesignerCut
            // 
            this.miDesignerCut.Index = 9;
            this.miDesignerCut.Text = "剪切(&X)";
            this.miDesignerCut.Click += new System.EventHandler(this.miDesignerCut_Click);
            // 
            // miDesignerCopy
            // 
            this.miDesignerCopy.Index = 10;
            this.miDesignerCopy.Text = "复制(&C)";
            this.miDesignerCopy.Click += new System.EventHandler(this.miDesignerCopy_Click);
            // 
            // miDesignerPaste
            // 
            this.miDesignerPaste.Index = 11;
            this.miDesignerPaste.Text = "粘贴(&V)";
            this.miDesignerPaste.Click += new System.EventHandler(this.miDesignerPaste_Click);
            // 
            // pelGeneratorFileInfo
            // 
            this.pelGeneratorFileInfo.Controls.Add(this.txtGenFileName);
            this.pelGeneratorFileInfo.Controls.Add(this.label1);
            this.pelGeneratorFileInfo.Controls.Add(this.label2);
            this.pelGeneratorFileInfo.Controls.Add(this.txtGenClassName);
            this.pelGeneratorFileInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pelGeneratorFileInfo.Location = new System.Drawing.Point(0, 0);
            this.pelGeneratorFileInfo.Name = "pelGeneratorFileInfo";
            this.pelGeneratorFileInfo.Size = new System.Drawing.Size(474, 64);
            this.pelGeneratorFileInfo.TabIndex = 1;
            this.pelGeneratorFileInfo.Visible = false;
            // 
            // txtGenFileName
            // 
            this.txtGenFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGenFileName.Location = new System.Drawing.Point(112, 32);
            this.txtGenFileName.Name = "txtGenFileName";
            this.txtGenFileName.Size = new System.Drawing.Size(344, 21);
            this.txtGenFileName.TabIndex = 1;
            this.txtGenFileName.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "生成器完整类名：";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "生成器文件名：";
            // 
            // txtGenClassName
            // 
            this.txtGenClassName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtGenClassName.Location = new System.Drawing.Point(112, 8);
            this.txtGenClassName.Name = "txtGenClassName";
            this.txtGenClassName.Size = new System.Drawing.Size(344, 21);
            this.txtGenClassName.TabIndex = 1;
            this.txtGenClassName.Text = "";
            // 
            // _pelSourceEditor_Toolbars_Dock_Area_Left
            // 
            this._pelSourceEditor_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelSourceEditor_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._pelSourceEditor_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._pelSourceEditor_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelSourceEditor_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 48);
            this._pelSourceEditor_Toolbars_Dock_Area_Left.Name = "_pelSourceEditor_Toolbars_Dock_Area_Left";
            this._pelSourceEditor_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 299);
            this._pelSourceEditor_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbarGenGenerators;
            // 
            // tbarGenGenerators
            // 
            this.tbarGenGenerators.DesignerFlags = 1;
            this.tbarGenGenerators.DockWithinContainer = this.pelSourceEditor;
            this.tbarGenGenerators.ImageListSmall = this.imglMenu;
            this.tbarGenGenerators.ShowFullMenusDelay = 500;
            utbGenGenerators.DockedColumn = 0;
            utbGenGenerators.DockedRow = 0;
            utbGenGenerators.FloatingSize = new System.Drawing.Size(444, 22);
            utbGenGenerators.Text = "tbarGenGenerators";
            Undo5.InstanceProps.IsFirstInGroup = true;
            Cut5.InstanceProps.IsFirstInGroup = true;
            Run.InstanceProps.IsFirstInGroup = true;
            RunWay.InstanceProps.Width = 111;
            utbGenGenerators.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            New1,
            Open1,
            Save5,
            Undo5,
            ReDo5,
            Cut5,
            Copy5,
            Paste5,
            Run,
            RunWay});
            utBaseClassForEditor.DockedColumn = 0;
            utBaseClassForEditor.DockedRow = 1;
            utBaseClassForEditor.Text = "tbBaseClass";
            utBaseClassForEditor.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            lblbaseClass,
            cbobaseClass});
            this.tbarGenGenerators.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbGenGenerators,
            utBaseClassForEditor});
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            New2.SharedProps.AppearancesSmall.Appearance = appearance1;
            New2.SharedProps.Caption = "New";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            Open2.SharedProps.AppearancesSmall.Appearance = appearance2;
            Open2.SharedProps.Caption = "Open";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            Save4.SharedProps.AppearancesSmall.Appearance = appearance3;
            Save4.SharedProps.Caption = "Save";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            Cut4.SharedProps.AppearancesSmall.Appearance = appearance4;
            Cut4.SharedProps.Caption = "Cut";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            Copy4.SharedProps.AppearancesSmall.Appearance = appearance5;
            Copy4.SharedProps.Caption = "Copy";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            Paste4.SharedProps.AppearancesSmall.Appearance = appearance6;
            Paste4.SharedProps.Caption = "Paste";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            toolButtonTool2.SharedProps.AppearancesSmall.Appearance = appearance7;
            toolButtonTool2.SharedProps.Caption = "Run";
            toolComboBoxTool24.SharedProps.Caption = "测试";
            toolComboBoxTool24.Text = "测试";
            valueList18.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.DisplayTextAndPicture;
            valueListItem34.DataValue = "Test";
            valueListItem34.DisplayText = "测试";
            valueListItem35.DataValue = "Build";
            valueListItem35.DisplayText = "编译";
            valueListItem36.DataValue = "Install";
            valueListItem36.DisplayText = "安装";
            valueList18.ValueListItems.Add(valueListItem34);
            valueList18.ValueListItems.Add(valueListItem35);
            valueList18.ValueListItems.Add(valueListItem36);
            toolComboBoxTool24.ValueList = valueList18;
            toolLabelTool3.SharedProps.Caption = "基类";
            toolLabelTool3.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            toolTextBoxTool1.SharedProps.Caption = "theBase";
            toolComboBoxTool25.SharedProps.Caption = "thebaseClass";
            toolComboBoxTool25.SharedProps.Spring = true;
            toolComboBoxTool25.SharedProps.Width = 400;
            toolComboBoxTool25.ValueList = valueList19;
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            Undo4.SharedProps.AppearancesSmall.Appearance = appearance8;
            Undo4.SharedProps.Caption = "Undo";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            ReDo4.SharedProps.AppearancesSmall.Appearance = appearance9;
            ReDo4.SharedProps.Caption = "ReDo";
            this.tbarGenGenerators.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            New2,
            Open2,
            Save4,
            Cut4,
            Copy4,
            Paste4,
            toolButtonTool2,
            toolComboBoxTool24,
            toolLabelTool3,
            toolTextBoxTool1,
            toolComboBoxTool25,
            Undo4,
            ReDo4});
            this.tbarGenGenerators.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbarGenGenerators_ToolClick);
            // 
            // imglMenu
            // 
            this.imglMenu.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglMenu.ImageSize = new System.Drawing.Size(16, 16);
            this.imglMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglMenu.ImageStream")));
            this.imglMenu.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _pelSourceEditor_Toolbars_Dock_Area_Right
            // 
            this._pelSourceEditor_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelSourceEditor_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._pelSourceEditor_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._pelSourceEditor_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelSourceEditor_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(474, 48);
            this._pelSourceEditor_Toolbars_Dock_Area_Right.Name = "_pelSourceEditor_Toolbars_Dock_Area_Right";
            this._pelSourceEditor_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 299);
            this._pelSourceEditor_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbarGenGenerators;
            // 
            // _pelSourceEditor_Toolbars_Dock_Area_Top
            // 
            this._pelSourceEditor_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelSourceEditor_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._pelSourceEditor_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._pelSourceEditor_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelSourceEditor_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._pelSourceEditor_Toolbars_Dock_Area_Top.Name = "_pelSourceEditor_Toolbars_Dock_Area_Top";
            this._pelSourceEditor_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(474, 48);
            this._pelSourceEditor_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbarGenGenerators;
            // 
            // _pelSourceEditor_Toolbars_Dock_Area_Bottom
            // 
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 347);
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.Name = "_pelSourceEditor_Toolbars_Dock_Area_Bottom";
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(474, 0);
            this._pelSourceEditor_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbarGenGenerators;
            // 
            // pelDatabase
            // 
            this.pelDatabase.Controls.Add(this.rvDatabase);
            this.pelDatabase.Location = new System.Drawing.Point(0, 20);
            this.pelDatabase.Name = "pelDatabase";
            this.pelDatabase.Size = new System.Drawing.Size(183, 350);
            this.pelDatabase.TabIndex = 0;
            // 
            // rvDatabase
            // 
            this.rvDatabase.ContextMenu = this.cxMenuDatabase;
            this.rvDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rvDatabase.ImageList = this.imglDbUse;
            this.rvDatabase.Location = new System.Drawing.Point(0, 0);
            this.rvDatabase.Name = "rvDatabase";
            this.rvDatabase.Size = new System.Drawing.Size(183, 350);
            this.rvDatabase.TabIndex = 0;
            this.rvDatabase.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.rvDatabase_AfterSelect);
            // 
            // cxMenuDatabase
            // 
            this.cxMenuDatabase.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miDatabaseNewRegistration,
            this.miDatabaseEditRegistration,
            this.miDatabaseDeleteRegistration,
            this.menuItem15,
            this.miDatabaseConnect,
            this.miDatabaseRefresh});
            // 
            // miDatabaseNewRegistration
            // 
            this.miDatabaseNewRegistration.Index = 0;
            this.miDatabaseNewRegistration.Text = "新建 SQL Server 注册(&I)";
            // 
            // miDatabaseEditRegistration
            // 
            this.miDatabaseEditRegistration.Index = 1;
            this.miDatabaseEditRegistration.Text = "编辑 SQL Server 注册属性(&E)";
            // 
            // miDatabaseDeleteRegistration
            // 
            this.miDatabaseDeleteRegistration.Index = 2;
            this.miDatabaseDeleteRegistration.Text = "删除 SQL Server 注册(&D)";
            // 
            // menuItem15
            // 
            this.menuItem15.Index = 3;
            this.menuItem15.Text = "-";
            // 
            // miDatabaseConnect
            // 
            this.miDatabaseConnect.Index = 4;
            this.miDatabaseConnect.Text = "连接(&C)";
            this.miDatabaseConnect.Click += new System.EventHandler(this.miDatabaseConnect_Click);
            // 
            // miDatabaseRefresh
            // 
            this.miDatabaseRefresh.Index = 5;
            this.miDatabaseRefresh.Text = "刷新(&R)";
            this.miDatabaseRefresh.Click += new System.EventHandler(this.miDatabaseRefresh_Click);
            // 
            // imglDbUse
            // 
            this.imglDbUse.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imglDbUse.ImageSize = new System.Drawing.Size(16, 16);
            this.imglDbUse.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglDbUse.ImageStream")));
            this.imglDbUse.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pelGenerators
            // 
            this.pelGenerators.Controls.Add(this.pelGenerators_Fill_Panel);
            this.pelGenerators.Controls.Add(this._pelGenerators_Toolbars_Dock_Area_Left);
            this.pelGenerators.Controls.Add(this._pelGenerators_Toolbars_Dock_Area_Right);
            this.pelGenerators.Controls.Add(this._pelGenerators_Toolbars_Dock_Area_Top);
            this.pelGenerators.Controls.Add(this._pelGenerators_Toolbars_Dock_Area_Bottom);
            this.pelGenerators.Location = new System.Drawing.Point(0, 20);
            this.pelGenerators.Name = "pelGenerators";
            this.pelGenerators.Size = new System.Drawing.Size(199, 164);
            this.pelGenerators.TabIndex = 0;
            // 
            // pelGenerators_Fill_Panel
            // 
            this.pelGenerators_Fill_Panel.Controls.Add(this.xtvGenerators);
            this.pelGenerators_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.pelGenerators_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pelGenerators_Fill_Panel.Location = new System.Drawing.Point(0, 24);
            this.pelGenerators_Fill_Panel.Name = "pelGenerators_Fill_Panel";
            this.pelGenerators_Fill_Panel.Size = new System.Drawing.Size(199, 140);
            this.pelGenerators_Fill_Panel.TabIndex = 0;
            // 
            // xtvGenerators
            // 
            this.xtvGenerators.AllowDrop = true;
            this.xtvGenerators.ContextMenu = this.cxMenuGenerators;
            this.xtvGenerators.DataSource = null;
            this.xtvGenerators.DefaultNewCatalogText = "新目录";
            this.xtvGenerators.DefaultNewFileText = "新生成器";
            this.xtvGenerators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtvGenerators.ImageList = this.imgForGeneratorsTree;
            this.xtvGenerators.Location = new System.Drawing.Point(0, 0);
            this.xtvGenerators.Name = "xtvGenerators";
            this.xtvGenerators.Size = new System.Drawing.Size(199, 140);
            this.xtvGenerators.TabIndex = 0;
            this.xtvGenerators.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.xtvGenerators_AfterSelect);
            this.xtvGenerators.DoubleClick += new System.EventHandler(this.xtvGenerators_DoubleClick);
            // 
            // cxMenuGenerators
            // 
            this.cxMenuGenerators.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miCatalogAddRoot,
            this.miCatalogAddChild,
            this.miCatalogAddGenerator,
            this.menuItem9,
            this.miCatalogDesign,
            this.menuItem4,
            this.miCatalogRename,
            this.miCatalogDelete});
            // 
            // miCatalogAddRoot
            // 
            this.miCatalogAddRoot.Index = 0;
            this.miCatalogAddRoot.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.miCatalogAddRoot.Text = "添加根目录";
            this.miCatalogAddRoot.Click += new System.EventHandler(this.miCatalogAddRoot_Click);
            // 
            // miCatalogAddChild
            // 
            this.miCatalogAddChild.Index = 1;
            this.miCatalogAddChild.Text = "添加子目录";
            this.miCatalogAddChild.Click += new System.EventHandler(this.miCatalogAddChild_Click);
            // 
            // miCatalogAddGenerator
            // 
            this.miCatalogAddGenerator.Index = 2;
            this.miCatalogAddGenerator.Text = "添加生成器模板";
            this.miCatalogAddGenerator.Click += new System.EventHandler(this.miCatalogAddGenerator_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 3;
            this.menuItem9.Text = "-";
            // 
            // miCatalogDesign
            // 
            this.miCatalogDesign.Index = 4;
            this.miCatalogDesign.Text = "设计";
            this.miCatalogDesign.Click += new System.EventHandler(this.miCatalogDesign_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 5;
            this.menuItem4.Text = "-";
            // 
            // miCatalogRename
            // 
            this.miCatalogRename.Index = 6;
            this.miCatalogRename.Text = "重命名";
            this.miCatalogRename.Click += new System.EventHandler(this.miCatalogRename_Click);
            // 
            // miCatalogDelete
            // 
            this.miCatalogDelete.Index = 7;
            this.miCatalogDelete.Text = "删除";
            this.miCatalogDelete.Click += new System.EventHandler(this.miCatalogDelete_Click);
            // 
            // imgForGeneratorsTree
            // 
            this.imgForGeneratorsTree.ImageSize = new System.Drawing.Size(16, 16);
            this.imgForGeneratorsTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgForGeneratorsTree.ImageStream")));
            this.imgForGeneratorsTree.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _pelGenerators_Toolbars_Dock_Area_Left
            // 
            this._pelGenerators_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelGenerators_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._pelGenerators_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._pelGenerators_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelGenerators_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 24);
            this._pelGenerators_Toolbars_Dock_Area_Left.Name = "_pelGenerators_Toolbars_Dock_Area_Left";
            this._pelGenerators_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 140);
            this._pelGenerators_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbarGeneratorsBar;
            // 
            // tbarGeneratorsBar
            // 
            this.tbarGeneratorsBar.DesignerFlags = 1;
            this.tbarGeneratorsBar.DockWithinContainer = this.pelGenerators;
            this.tbarGeneratorsBar.ImageListSmall = this.imglMenu;
            this.tbarGeneratorsBar.ShowQuickCustomizeButton = false;
            utGeneratorBar.DockedColumn = 0;
            utGeneratorBar.DockedRow = 0;
            utGeneratorBar.Text = "utGeneratorBar";
            Search.InstanceProps.IsFirstInGroup = true;
            Search.InstanceProps.Width = 78;
            utGeneratorBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            NewCatalog,
            NewGenerator,
            Delete,
            Design,
            Run2,
            Search,
            SearchImg});
            this.tbarGeneratorsBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utGeneratorBar});
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            NewCatalog1.SharedProps.AppearancesSmall.Appearance = appearance10;
            NewCatalog1.SharedProps.Caption = "NewCatalog";
            appearance11.Image = 43;
            NewGenerator1.SharedProps.AppearancesSmall.Appearance = appearance11;
            NewGenerator1.SharedProps.Caption = "NewGenerator";
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            Design1.SharedProps.AppearancesSmall.Appearance = appearance12;
            Design1.SharedProps.Caption = "Design";
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            Run1.SharedProps.AppearancesSmall.Appearance = appearance13;
            Run1.SharedProps.Caption = "Run";
            Search1.SharedProps.Caption = "Search";
            Search1.SharedProps.Spring = true;
            Search1.SharedProps.Width = 60;
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            Delete1.SharedProps.AppearancesSmall.Appearance = appearance14;
            Delete1.SharedProps.Caption = "Delete";
            appearance15.Image = ((object)(resources.GetObject("appearance15.Image")));
            SearchImg1.SharedProps.AppearancesSmall.Appearance = appearance15;
            SearchImg1.SharedProps.Caption = "SearchImg";
            this.tbarGeneratorsBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            NewCatalog1,
            NewGenerator1,
            Design1,
            Run1,
            Search1,
            Delete1,
            SearchImg1});
            this.tbarGeneratorsBar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utbGeneratorsBar_ToolClick);
            // 
            // _pelGenerators_Toolbars_Dock_Area_Right
            // 
            this._pelGenerators_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelGenerators_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._pelGenerators_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._pelGenerators_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelGenerators_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(199, 24);
            this._pelGenerators_Toolbars_Dock_Area_Right.Name = "_pelGenerators_Toolbars_Dock_Area_Right";
            this._pelGenerators_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 140);
            this._pelGenerators_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbarGeneratorsBar;
            // 
            // _pelGenerators_Toolbars_Dock_Area_Top
            // 
            this._pelGenerators_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelGenerators_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._pelGenerators_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._pelGenerators_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelGenerators_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._pelGenerators_Toolbars_Dock_Area_Top.Name = "_pelGenerators_Toolbars_Dock_Area_Top";
            this._pelGenerators_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(199, 24);
            this._pelGenerators_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbarGeneratorsBar;
            // 
            // _pelGenerators_Toolbars_Dock_Area_Bottom
            // 
            this._pelGenerators_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._pelGenerators_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._pelGenerators_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._pelGenerators_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._pelGenerators_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 164);
            this._pelGenerators_Toolbars_Dock_Area_Bottom.Name = "_pelGenerators_Toolbars_Dock_Area_Bottom";
            this._pelGenerators_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(199, 0);
            this._pelGenerators_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbarGeneratorsBar;
            // 
            // pelProperties
            // 
            this.pelProperties.Controls.Add(this.propGrid);
            this.pelProperties.Location = new System.Drawing.Point(0, 20);
            this.pelProperties.Name = "pelProperties";
            this.pelProperties.Size = new System.Drawing.Size(199, 163);
            this.pelProperties.TabIndex = 1;
            // 
            // propGrid
            // 
            this.propGrid.CommandsVisibleIfAvailable = true;
            this.propGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.propGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propGrid.LargeButtons = false;
            this.propGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propGrid.Location = new System.Drawing.Point(0, 0);
            this.propGrid.Name = "propGrid";
            this.propGrid.Size = new System.Drawing.Size(199, 163);
            this.propGrid.TabIndex = 1;
            this.propGrid.Text = "属性框";
            this.propGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // uStatus
            // 
            this.uStatus.Location = new System.Drawing.Point(0, 418);
            this.uStatus.Name = "uStatus";
            statusflagMain.SizingMode = Infragistics.Win.UltraWinStatusBar.PanelSizingMode.Spring;
            statusflagMain.Text = "Ready!";
            statusflagMain.Width = 200;
            statusTopBlank.Width = 60;
            statusLeftBlank.Width = 120;
            statusBorderClassic.Width = 120;
            statusBorderClassic2.Width = 180;
            appearance16.TextHAlign = Infragistics.Win.HAlign.Center;
            statusInfo.Appearance = appearance16;
            statusInfo.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            statusInfo.Text = "Lin Mora (c) 2005-2008";
            statusInfo.Width = 185;
            this.uStatus.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            statusflagMain,
            statusTopBlank,
            statusLeftBlank,
            statusBorderClassic,
            statusBorderClassic2,
            statusInfo});
            this.uStatus.Size = new System.Drawing.Size(872, 23);
            this.uStatus.TabIndex = 0;
            this.uStatus.ViewStyle = Infragistics.Win.UltraWinStatusBar.ViewStyle.Classic;
            // 
            // tbarManager
            // 
            this.tbarManager.DesignerFlags = 1;
            this.tbarManager.DockWithinContainer = this;
            this.tbarManager.ImageListSmall = this.imglMenu;
            this.tbarManager.ShowFullMenusDelay = 500;
            utbTop.DockedColumn = 0;
            utbTop.DockedRow = 1;
            utbTop.Text = "tbTop";
            Cut2.InstanceProps.IsFirstInGroup = true;
            ShowDB.InstanceProps.IsFirstInGroup = true;
            ExecSQL.InstanceProps.IsFirstInGroup = true;
            Help.InstanceProps.IsFirstInGroup = true;
            utbTop.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Save2,
            Cut2,
            Copy2,
            Paste2,
            ShowDB,
            ShowGen,
            ShowProperties,
            ExecSQL,
            Help});
            ImportedMainMenuBar.DockedColumn = 0;
            ImportedMainMenuBar.DockedRow = 0;
            ImportedMainMenuBar.IsMainMenuBar = true;
            ImportedMainMenuBar.Text = "ImportedMainMenuBar";
            ImportedMainMenuBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolPopupMenuTool2});
            this.tbarManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            utbTop,
            ImportedMainMenuBar});
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            Save6.SharedProps.AppearancesSmall.Appearance = appearance17;
            Save6.SharedProps.Caption = "Save";
            Save6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            Copy6.SharedProps.AppearancesSmall.Appearance = appearance18;
            Copy6.SharedProps.Caption = "Copy";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            Paste6.SharedProps.AppearancesSmall.Appearance = appearance19;
            Paste6.SharedProps.Caption = "Paste";
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            Cut6.SharedProps.AppearancesSmall.Appearance = appearance20;
            Cut6.SharedProps.Caption = "Cut";
            toolPopupMenuTool3.SharedProps.Caption = "文件(&F)";
            toolPopupMenuTool3.SharedProps.Category = "Imported";
            toolPopupMenuTool3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolButtonTool17});
            toolButtonTool18.SharedProps.Caption = "新建(&N)";
            toolButtonTool18.SharedProps.Category = "Imported";
            toolPopupMenuTool4.SharedProps.Caption = "数据源(&D)";
            toolPopupMenuTool4.SharedProps.Category = "Imported";
            toolPopupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolButtonTool8,
            toolPopupMenuTool5});
            toolButtonTool12.SharedProps.Caption = "数据库类型管理";
            toolButtonTool12.SharedProps.Category = "Imported";
            toolPopupMenuTool6.SharedProps.Caption = "数据源";
            toolPopupMenuTool6.SharedProps.Category = "Imported";
            toolPopupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolButtonTool16});
            toolButtonTool6.SharedProps.Caption = "自定义...";
            toolButtonTool6.SharedProps.Category = "Imported";
            toolPopupMenuTool5_2.SharedProps.Caption = "生成器(&G)";
            toolPopupMenuTool5_2.SharedProps.Category = "Imported";
            toolPopupMenuTool5_2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            toolButtonTool10});
            toolButtonTool11.SharedProps.Category = "Imported";
            toolPopupMenuTool10.SharedProps.Caption = "关于(&A)";
            toolPopupMenuTool10.SharedProps.Category = "Imported";
            buyYear.InstanceProps.IsFirstInGroup = true;
            toolPopupMenuTool10.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            menuBaseDemo,
            buyYear,
            menuAbout});
            toolButtonTool1.SharedProps.Caption = "ButtonTool1";
            appearance22.Image = 46;
            bttnCreateCatag.SharedProps.AppearancesSmall.Appearance = appearance22;
            bttnCreateCatag.SharedProps.Category = "Imported";
            toolLabelTool2_2.SharedProps.Caption = "Find";
            toolLabelTool2_2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.TextOnlyAlways;
            cmbFindGenerator.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            cmbFindGenerator.SharedProps.Caption = "FindGenerator";
            cmbFindGenerator.ValueList = valueList20;
            appearance24.Image = ((object)(resources.GetObject("appearance22.Image")));
            miShowDB.SharedProps.AppearancesSmall.Appearance = appearance24;
            miShowDB.SharedProps.Caption = "ShowDB";
            appearance26.Image = 43;
            miShowGen.SharedProps.AppearancesSmall.Appearance = appearance26;
            miShowGen.SharedProps.Caption = "ShowGen";
            appearance28.Image = ((object)(resources.GetObject("appearance24.Image")));
            miShowProperties.SharedProps.AppearancesSmall.Appearance = appearance28;
            miShowProperties.SharedProps.Caption = "ShowProperties";
            appearance30.Image = ((object)(resources.GetObject("appearance25.Image")));
            miExcuteSQL.SharedProps.AppearancesSmall.Appearance = appearance30;
            miExcuteSQL.SharedProps.Caption = "ExecSQL";
            appearance32.Image = ((object)(resources.GetObject("appearance26.Image")));
            miHelp.SharedProps.AppearancesSmall.Appearance = appearance32;
            miHelp.SharedProps.Caption = "Help";
            miAbout.SharedProps.Caption = "关于";
            menuBaseDemo2_2_2.SharedProps.Caption = "访问CodePlus.Net站点";
            menuConfirmProductKeyFor.SharedProps.Caption = "购买正式版";
            this.tbarManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Save6,
            Copy6,
            Paste6,
            Cut6,
            toolPopupMenuTool3,
            toolButtonTool18,
            toolPopupMenuTool4,
            toolButtonTool12,
            toolPopupMenuTool6,
            toolButtonTool6,
            toolPopupMenuTool5_2,
            toolButtonTool11,
            toolPopupMenuTool10,
            toolButtonTool1,
            bttnCreateCatag,
            toolLabelTool2_2,
            cmbFindGenerator,
            miShowDB,
            miShowGen,
            miShowProperties,
            miExcuteSQL,
            miHelp,
            miAbout,
            menuBaseDemo2_2_2,
            menuConfirmProductKeyFor});
            this.tbarManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.tbarManager_ToolClick);
            // 
            // frmMain_Fill_Panel
            // 
            this.frmMain_Fill_Panel.Controls.Add(this.utbDetail);
            this.frmMain_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.frmMain_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmMain_Fill_Panel.Location = new System.Drawing.Point(188, 46);
            this.frmMain_Fill_Panel.Name = "frmMain_Fill_Panel";
            this.frmMain_Fill_Panel.Size = new System.Drawing.Size(480, 372);
            this.frmMain_Fill_Panel.TabIndex = 0;
            // 
            // utbDetail
            // 
            this.utbDetail.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utbDetail.Controls.Add(this.utcGeneratorCenter);
            this.utbDetail.Controls.Add(this.ultraTabPageControl2);
            this.utbDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utbDetail.FlatMode = true;
            this.utbDetail.Location = new System.Drawing.Point(0, 0);
            this.utbDetail.Name = "utbDetail";
            this.utbDetail.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utbDetail.Size = new System.Drawing.Size(480, 372);
            this.utbDetail.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.FormInBoard;
            this.utbDetail.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Automatic;
            appearance34.BackColor = System.Drawing.Color.Beige;
            this.utbDetail.TabHeaderAreaAppearance = appearance34;
            this.utbDetail.TabIndex = 0;
            this.utbDetail.TabPageMargins.Bottom = 2;
            this.utbDetail.TabPageMargins.Left = 2;
            this.utbDetail.TabPageMargins.Right = 2;
            this.utbDetail.TabPageMargins.Top = 2;
            ultraTab12.TabPage = this.utcGeneratorCenter;
            ultraTab12.Text = "代码生成";
            ultraTab8.TabPage = this.ultraTabPageControl2;
            ultraTab8.Text = "模板设计";
            this.utbDetail.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab12,
            ultraTab8});
            this.utbDetail.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2003;
            this.utbDetail.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.utbDetail_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(474, 347);
            // 
            // LeftExplorerPanel
            // 
            LeftExplorerPanel.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            LeftExplorerPanel.DockedBefore = new System.Guid("0ccf0797-3217-4cc3-b06d-d4cb4a86fa7c");
            LeftExplorerPanel.FloatingLocation = new System.Drawing.Point(88, 88);
            pelDatabase.Control = this.pelDatabase;
            pelDatabase.FlyoutSize = new System.Drawing.Size(154, -1);
            pelDatabase.OriginalControlBounds = new System.Drawing.Rectangle(208, 48, 200, 152);
            appearance38.Image = ((object)(resources.GetObject("appearance28.Image")));
            pelDatabase.Settings.TabAppearance = appearance38;
            pelDatabase.Size = new System.Drawing.Size(100, 100);
            pelDatabase.Text = "数据库";
            LeftExplorerPanel.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            pelDatabase});
            LeftExplorerPanel.Size = new System.Drawing.Size(183, 372);
            // 
            // spltMain
            // 
            spltMain.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            spltMain.DockedBefore = new System.Guid("41fe1943-4026-4a66-af16-fd543de2f347");
            spltMain.FloatingLocation = new System.Drawing.Point(88, 88);
            spltMain.Size = new System.Drawing.Size(154, 469);
            // 
            // RightExplorerPanel
            // 
            pelGenerators.Control = this.pelGenerators;
            pelGenerators.FlyoutSize = new System.Drawing.Size(154, -1);
            pelGenerators.OriginalControlBounds = new System.Drawing.Rectangle(80, 112, 200, 176);
            appearance39.Image = ((object)(resources.GetObject("appearance29.Image")));
            pelGenerators.Settings.PaneAppearance = appearance39;
            appearance40.Image = ((object)(resources.GetObject("appearance30.Image")));
            pelGenerators.Settings.TabAppearance = appearance40;
            pelGenerators.Size = new System.Drawing.Size(100, 100);
            pelGenerators.Text = "模板";
            pelProperties.Control = this.pelProperties;
            pelProperties.FlyoutSize = new System.Drawing.Size(171, -1);
            pelProperties.OriginalControlBounds = new System.Drawing.Rectangle(136, 168, 200, 100);
            appearance41.Image = ((object)(resources.GetObject("appearance31.Image")));
            pelProperties.Settings.SlidingGroupAppearance = appearance41;
            appearance42.Image = ((object)(resources.GetObject("appearance32.Image")));
            pelProperties.Settings.TabAppearance = appearance42;
            pelProperties.Size = new System.Drawing.Size(100, 100);
            pelProperties.Text = "属性";
            RightExplorerPanel.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            pelGenerators,
            pelProperties});
            RightExplorerPanel.SelectedTabIndex = 1;
            RightExplorerPanel.Size = new System.Drawing.Size(199, 372);
            // 
            // udkManager
            // 
            this.udkManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            LeftExplorerPanel,
            spltMain,
            RightExplorerPanel});
            this.udkManager.HostControl = this;
            // 
            // _frmMainUnpinnedTabAreaLeft
            // 
            this._frmMainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._frmMainUnpinnedTabAreaLeft.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this._frmMainUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 46);
            this._frmMainUnpinnedTabAreaLeft.Name = "_frmMainUnpinnedTabAreaLeft";
            this._frmMainUnpinnedTabAreaLeft.Owner = this.udkManager;
            this._frmMainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 372);
            this._frmMainUnpinnedTabAreaLeft.TabIndex = 5;
            // 
            // _frmMainUnpinnedTabAreaRight
            // 
            this._frmMainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._frmMainUnpinnedTabAreaRight.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this._frmMainUnpinnedTabAreaRight.Location = new System.Drawing.Point(872, 46);
            this._frmMainUnpinnedTabAreaRight.Name = "_frmMainUnpinnedTabAreaRight";
            this._frmMainUnpinnedTabAreaRight.Owner = this.udkManager;
            this._frmMainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 372);
            this._frmMainUnpinnedTabAreaRight.TabIndex = 6;
            // 
            // _frmMainUnpinnedTabAreaTop
            // 
            this._frmMainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._frmMainUnpinnedTabAreaTop.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this._frmMainUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 46);
            this._frmMainUnpinnedTabAreaTop.Name = "_frmMainUnpinnedTabAreaTop";
            this._frmMainUnpinnedTabAreaTop.Owner = this.udkManager;
            this._frmMainUnpinnedTabAreaTop.Size = new System.Drawing.Size(872, 0);
            this._frmMainUnpinnedTabAreaTop.TabIndex = 7;
            // 
            // _frmMainUnpinnedTabAreaBottom
            // 
            this._frmMainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._frmMainUnpinnedTabAreaBottom.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this._frmMainUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 418);
            this._frmMainUnpinnedTabAreaBottom.Name = "_frmMainUnpinnedTabAreaBottom";
            this._frmMainUnpinnedTabAreaBottom.Owner = this.udkManager;
            this._frmMainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(872, 0);
            this._frmMainUnpinnedTabAreaBottom.TabIndex = 8;
            // 
            // _frmMainAutoHideControl
            // 
            this._frmMainAutoHideControl.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this._frmMainAutoHideControl.Location = new System.Drawing.Point(675, 24);
            this._frmMainAutoHideControl.Name = "_frmMainAutoHideControl";
            this._frmMainAutoHideControl.Owner = this.udkManager;
            this._frmMainAutoHideControl.Size = new System.Drawing.Size(176, 362);
            this._frmMainAutoHideControl.TabIndex = 9;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.pelDatabase);
            this.dockableWindow1.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.udkManager;
            this.dockableWindow1.Size = new System.Drawing.Size(183, 372);
            this.dockableWindow1.TabIndex = 0;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.pelGenerators);
            this.dockableWindow2.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.udkManager;
            this.dockableWindow2.Size = new System.Drawing.Size(199, 184);
            this.dockableWindow2.TabIndex = 0;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow1);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 46);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.udkManager;
            this.windowDockingArea2.Size = new System.Drawing.Size(188, 372);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.pelProperties);
            this.dockableWindow3.Location = new System.Drawing.Point(5, 189);
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.udkManager;
            this.dockableWindow3.Size = new System.Drawing.Size(199, 183);
            this.dockableWindow3.TabIndex = 0;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.windowDockingArea3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.windowDockingArea3.Location = new System.Drawing.Point(0, 24);
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.udkManager;
            this.windowDockingArea3.Size = new System.Drawing.Size(154, 469);
            this.windowDockingArea3.TabIndex = 13;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            this.windowDockingArea4.Controls.Add(this.dockableWindow2);
            this.windowDockingArea4.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
            this.windowDockingArea4.Location = new System.Drawing.Point(668, 46);
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.udkManager;
            this.windowDockingArea4.Size = new System.Drawing.Size(204, 372);
            this.windowDockingArea4.TabIndex = 23;
            // 
            // _frmMain_Toolbars_Dock_Area_Left
            // 
            this._frmMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._frmMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._frmMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._frmMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 46);
            this._frmMain_Toolbars_Dock_Area_Left.Name = "_frmMain_Toolbars_Dock_Area_Left";
            this._frmMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 372);
            this._frmMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.tbarManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Right
            // 
            this._frmMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._frmMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._frmMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._frmMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(872, 46);
            this._frmMain_Toolbars_Dock_Area_Right.Name = "_frmMain_Toolbars_Dock_Area_Right";
            this._frmMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 372);
            this._frmMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.tbarManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Top
            // 
            this._frmMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._frmMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._frmMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._frmMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._frmMain_Toolbars_Dock_Area_Top.Name = "_frmMain_Toolbars_Dock_Area_Top";
            this._frmMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(872, 46);
            this._frmMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.tbarManager;
            // 
            // _frmMain_Toolbars_Dock_Area_Bottom
            // 
            this._frmMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this._frmMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._frmMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._frmMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._frmMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 418);
            this._frmMain_Toolbars_Dock_Area_Bottom.Name = "_frmMain_Toolbars_Dock_Area_Bottom";
            this._frmMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(872, 0);
            this._frmMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.tbarManager;
            // 
            // tmWorker
            // 
            this.tmWorker.Enabled = true;
            this.tmWorker.Interval = 10000;
            this.tmWorker.Tick += new System.EventHandler(this.tmWorker_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(872, 441);
            this.Controls.Add(this._frmMainAutoHideControl);
            this.Controls.Add(this.frmMain_Fill_Panel);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this._frmMainUnpinnedTabAreaTop);
            this.Controls.Add(this._frmMainUnpinnedTabAreaBottom);
            this.Controls.Add(this._frmMainUnpinnedTabAreaLeft);
            this.Controls.Add(this._frmMainUnpinnedTabAreaRight);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._frmMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.uStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "CodePlus.Net 代码生成器 V2.0 标准版";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.utcGeneratorCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgColumnsInfo)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.pelSourceEditor.ResumeLayout(false);
            this.pelSourceEditor_Fill_Panel.ResumeLayout(false);
            this.pelEditor.ResumeLayout(false);
            this.pelGeneratorFileInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbarGenGenerators)).EndInit();
            this.pelDatabase.ResumeLayout(false);
            this.pelGenerators.ResumeLayout(false);
            this.pelGenerators_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbarGeneratorsBar)).EndInit();
            this.pelProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbarManager)).EndInit();
            this.frmMain_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.utbDetail)).EndInit();
            this.utbDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.udkManager)).EndInit();
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
