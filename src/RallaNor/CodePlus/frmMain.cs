/*
 * Main window form that keeps the working state: a plugin manager, the chosen database and table,
 * column metadata and properties, generator properties, and the output file extension and type. It
 * also holds the docked panels, toolbars, trees, grid and editors that make up its layout. The
 * chosen table name goes through the CurrentTable property, whose setter stores it and also shows
 * it in the status bar. InitializeComponent builds the controls in the constructor, and Dispose
 * releases the components container before the base form cleans up.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Xsl;
using System.Management;
namespace RallaNor.CodePlus
{
	public partial class frmMain : System.Windows.Forms.Form
	{
		#region "Private filed"
		
		/// <summary>
		/// Starts as null and is not created here, so any use needs an assignment first.
		/// </summary>
		private PluginManager pluginManager = null;
        /// <summary>
        /// Starts at -1, which is below every valid zero-based row index, so code that reads it
        /// must treat a negative value as no row.
        /// </summary>
        private int dgColumnsCurrentIndex = -1;
		/// <summary>
		/// Has no initializer, so like the two fields below it is null until something assigns it.
		/// </summary>
		private RallaNor.CodePlus.PluginSDK.DBColumnCollection dbColumns;
		private RallaNor.CodePlus.PluginSDK.DBColumnPropertiesCollection dbColumnProps = null;
        private RallaNor.CodePlus.PluginSDK.GeneratorProperties gprs = null;
        /// <summary>
        /// Starts as string.Empty rather than null, so string calls and comparisons on it do not
        /// throw before a database is chosen.
        /// </summary>
        private string CurrentDatabase = string.Empty;
	    /// <summary>
	    /// Backing field for CurrentTable. Write it through the property so the status bar stays in
	    /// step, because assigning ctb directly skips the panel update.
	    /// </summary>
	    private string ctb;
	    /// <summary>
	    /// Keeps the leading dot so it can be appended directly to a file name. Its default pairs
	    /// with the "SQL" type on the next line, and the two should be changed together.
	    /// </summary>
	    string GenedFileExt = ".sql" ;
	    string GenedFileType = "SQL";
        /// <summary>
        /// Defaults to Table, so until it is reassigned the rest of the form works with tables
        /// rather than another object kind.
        /// </summary>
        RallaNor.CodePlus.PluginSDK.DBObjectType dbobjType = PluginSDK.DBObjectType.Table;
		#endregion
		
		#region "Public property"
		
		/// <summary>
		/// Private despite the region name. The setter has a side effect, so every assignment also
		/// updates the user interface.
		/// </summary>
		private string CurrentTable
		{
		    get { return ctb; }
		    set {
		    	ctb = value;
		    	// Panels[3] is the fourth panel, so the status bar must have at least four panels
		    	// or this throws ArgumentOutOfRangeException. Setting the property before
		    	// InitializeComponent has created uStatus throws NullReferenceException.
		    	this.uStatus.Panels[3].Text = value;
		    }
		}
		#endregion
		
		#region "Form Controls Singleton"		

		#region "Class Controls"
		/// <summary>
		/// These control fields are null until InitializeComponent assigns them in the constructor.
		/// No member should touch them earlier.
		/// </summary>
		private System.Windows.Forms.Panel frmMain_Fill_Panel;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _frmMainUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _frmMainAutoHideControl;
        private System.Windows.Forms.Panel pelDatabase;
        private System.Windows.Forms.TreeView rvDatabase;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private System.Windows.Forms.Panel pelGenerators;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        /// <summary>
        /// The UltraDockManager owns the dockable windows and docking areas declared around it,
        /// which host the database, generator and property panels.
        /// </summary>
        private Infragistics.Win.UltraWinDock.UltraDockManager udkManager;
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar uStatus;
        private System.Windows.Forms.ImageList imglDbUse;
        private System.Windows.Forms.Panel pelProperties;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        /// <summary>
        /// A PropertyGrid shows whatever object is assigned to its SelectedObject and edits that
        /// object's public properties in place.
        /// </summary>
        private System.Windows.Forms.PropertyGrid propGrid;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private System.Windows.Forms.ImageList imglMenu;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmMain_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.Panel pelGenerators_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelGenerators_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelGenerators_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelGenerators_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelGenerators_Toolbars_Dock_Area_Bottom;
        private RallaNor.Windows.Forms.XmlTreeView xtvGenerators;
        private System.Windows.Forms.ContextMenu cxMenuGenerators;
        private System.Windows.Forms.MenuItem miCatalogAddRoot;
        private System.Windows.Forms.MenuItem miCatalogAddChild;
        private System.Windows.Forms.MenuItem miCatalogAddGenerator;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem miCatalogRename;
        private System.Windows.Forms.MenuItem miCatalogDelete;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utcGeneratorCenter;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// DataGrid is the classic WinForms grid, and it draws with the column styles declared
		/// below only through a matching table style.
		/// </summary>
		private System.Windows.Forms.DataGrid dgColumnsInfo;
		/// <summary>
		/// A DataGridTableStyle applies only when its MappingName matches the bound source's name,
		/// and for an ArrayList that name is "ArrayList". Otherwise the grid falls back to default
		/// columns and ignores the bool and text column styles.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle dgtsArrayList;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl utbDetail;
		private System.Windows.Forms.DataGridBoolColumn dgtbSelected;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbCHName;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbName;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbType;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbLength;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbXprec;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbXscale;
		private System.Windows.Forms.DataGridTextBoxColumn dgtbDefaultValue;
		private System.Windows.Forms.DataGridBoolColumn dgbcAllowNull;
		private System.Windows.Forms.ImageList imgForGeneratorsTree;
		private System.Windows.Forms.Panel pelSourceEditor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtGenClassName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtGenFileName;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbarGeneratorsBar;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbarManager;
		private System.Windows.Forms.Panel pelSourceEditor_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelSourceEditor_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelSourceEditor_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelSourceEditor_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _pelSourceEditor_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbarGenGenerators;
		private ICSharpCode.TextEditor.TextEditorControl rtxtResult;
        private System.Windows.Forms.OpenFileDialog FileOpen;
		private System.Windows.Forms.SaveFileDialog FileSave;
		private System.Windows.Forms.Panel pelGeneratorFileInfo;
		private System.Windows.Forms.Panel pelEditor;
		private ICSharpCode.TextEditor.TextEditorControl txtSourceEditor;
		/// <summary>
		/// A System.Windows.Forms.Timer raises Tick on the UI thread, so its handler can touch
		/// controls directly but blocks the window while it runs.
		/// </summary>
		private System.Windows.Forms.Timer tmWorker;
		private System.Windows.Forms.ContextMenu cxMenuDatabase;
		private System.Windows.Forms.MenuItem miDatabaseRefresh;
        private System.Windows.Forms.MenuItem miCatalogDesign;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.ContextMenu cxMenuForEditor;
        private System.Windows.Forms.MenuItem miEditorSelectAll;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem miEditorCut;
        private System.Windows.Forms.MenuItem miEditorCopy;
        private System.Windows.Forms.MenuItem miEditorPaste;
        private System.Windows.Forms.MenuItem miEditorSave;
        private System.Windows.Forms.ContextMenu cxMenuDesigner;
        private System.Windows.Forms.MenuItem menuItem14;
        private System.Windows.Forms.MenuItem menuItem17;
        private System.Windows.Forms.MenuItem menuItem22;
        private System.Windows.Forms.MenuItem miDesignerNew;
        private System.Windows.Forms.MenuItem miDesignerOpen;
        private System.Windows.Forms.MenuItem miDesignerSave;
        private System.Windows.Forms.MenuItem miDesignerUndo;
        private System.Windows.Forms.MenuItem miDesignerRedo;
        private System.Windows.Forms.MenuItem miDesignerSelectAll;
        private System.Windows.Forms.MenuItem miDesignerCut;
        private System.Windows.Forms.MenuItem miDesignerCopy;
        private System.Windows.Forms.MenuItem miDesignerPaste;
        private System.Windows.Forms.ContextMenu cxMenuColumnsInfo;
        private System.Windows.Forms.MenuItem miColumnsSelectAll;
        private System.Windows.Forms.MenuItem miColumnsInverseSelect;
        private System.Windows.Forms.MenuItem miColumnsClearSelection;
        private System.Windows.Forms.MenuItem miDatabaseNewRegistration;
        private System.Windows.Forms.MenuItem miDatabaseEditRegistration;
        private System.Windows.Forms.MenuItem miDatabaseDeleteRegistration;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem miDatabaseConnect;
		/// <summary>
		/// Container for designer-created components that are not child controls. Dispose releases
		/// everything added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion
		
		#endregion
		
		#region "Constructor, Destructor, InitializeComponent"

		/// <summary>
		/// Takes no arguments, so all state starts from the field initializers above.
		/// </summary>
		public frmMain()
		{
			// Must come first because it creates every control field. Before it returns, uStatus
			// is null and the CurrentTable setter would throw.
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only for an explicit Dispose call, not for finalization. Managed
			// components are released only then, since during finalization they may already have
			// been collected.
			if( disposing )
			{
				// components can be null when the designer added nothing to the container, so the
				// check avoids a NullReferenceException.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs in both cases and after the container is released. It lets the base form free
			// its window handle and child controls.
			base.Dispose( disposing );
		}
		#endregion
	}
}
