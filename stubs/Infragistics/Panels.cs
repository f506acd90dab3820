// 替身（stub）：代替 Infragistics 的状态栏（UltraWinStatusBar）、选项卡（UltraWinTabControl）
// 和停靠窗格（UltraWinDock），建在 StatusStrip、ToolStrip 和 Panel 之上。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public enum ViewStyle { Default, Classic, Office2003 }
    public enum PanelSizingMode { Fixed, Automatic, Spring }

    /// <summary>状态栏的一格；文字改变时引发 SubObjectPropChanged。</summary>
    public class UltraStatusPanel
    {
        internal readonly ToolStripStatusLabel Label = new ToolStripStatusLabel();

        public UltraStatusPanel() { Label.TextAlign = ContentAlignment.MiddleLeft; Label.AutoSize = false; Label.Width = 100; }

        public event Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChanged;

        public string Text
        {
            get { return Label.Text; }
            set
            {
                Label.Text = value;
                if (SubObjectPropChanged != null) SubObjectPropChanged(new Infragistics.Shared.PropChangeInfo(this, "Text"));
            }
        }

        public int Width { get { return Label.Width; } set { Label.Width = value; } }
        /// <summary>
        /// Automatic is read back as Fixed and keeps the fixed width, while Infragistics sizes an
        /// Automatic panel to fit its content.
        /// </summary>
        public PanelSizingMode SizingMode { get { return Label.Spring ? PanelSizingMode.Spring : PanelSizingMode.Fixed; } set { Label.Spring = value == PanelSizingMode.Spring; } }
        public UIElementBorderStyle BorderStyle
        {
            get { return Label.BorderSides == ToolStripStatusLabelBorderSides.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; }
            set { Label.BorderSides = value == UIElementBorderStyle.None || value == UIElementBorderStyle.Default ? ToolStripStatusLabelBorderSides.None : ToolStripStatusLabelBorderSides.All; }
        }
        /// <summary>
        /// The appearance is only stored and is never applied to the label.
        /// </summary>
        public Appearance Appearance { get; set; }
    }

    public class StatusPanelsCollection : CollectionBase
    {
        readonly StatusStrip strip;
        internal StatusPanelsCollection(StatusStrip strip) { this.strip = strip; }
        public UltraStatusPanel this[int index] { get { return (UltraStatusPanel)List[index]; } }
        public int Add(UltraStatusPanel panel) { strip.Items.Add(panel.Label); return List.Add(panel); }
        public void AddRange(UltraStatusPanel[] panels) { foreach (UltraStatusPanel p in panels) Add(p); }
    }

    public class UltraStatusBar : StatusStrip
    {
        readonly StatusPanelsCollection panels;
        public UltraStatusBar() { panels = new StatusPanelsCollection(this); SizingGrip = true; }
        public StatusPanelsCollection Panels { get { return panels; } }
        /// <summary>
        /// The style is only stored, so the bar always looks like a plain StatusStrip whatever
        /// style is set.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005 }
    public enum UltraTabControlStyle { Default, Flat, FormInBoard, PropertyPage }

    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    public class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab PreviousSelectedTab { get; private set; }
        public UltraTab Tab { get; private set; }
    }

    public class UltraTab
    {
        internal UltraTabControl Owner;
        internal readonly ToolStripButton Button = new ToolStripButton();
        public string Text { get { return Button.Text; } set { Button.Text = value; } }
        public UltraTabPageControl TabPage { get; set; }
        public int Index { get { return Owner == null ? -1 : Owner.Tabs.IndexOf(this); } }
    }

    public class UltraTabsCollection : CollectionBase
    {
        readonly UltraTabControl owner;
        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }
        public UltraTab this[int index] { get { return (UltraTab)List[index]; } }
        public int IndexOf(UltraTab tab) { return List.IndexOf(tab); }
        public int Add(UltraTab tab) { tab.Owner = owner; int i = List.Add(tab); owner.TabAdded(tab); return i; }
        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) Add(t); }
    }

    public class Margins
    {
        public int Top { get; set; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    public class UltraTabPageControl : Panel { }

    public class UltraTabSharedControlsPage : Panel
    {
        public UltraTabSharedControlsPage() { Visible = false; }
    }

    /// <summary>选项卡：顶部一排按钮，选中的页填满其余部分。</summary>
    public class UltraTabControl : Panel, ISupportInitialize
    {
        readonly UltraTabsCollection tabs;
        readonly ToolStrip header = new ToolStrip();
        readonly Margins margins = new Margins();
        UltraTab selected;

        public UltraTabControl()
        {
            tabs = new UltraTabsCollection(this);
            header.GripStyle = ToolStripGripStyle.Hidden;
            header.Dock = DockStyle.Top;
            Controls.Add(header);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public UltraTabsCollection Tabs { get { return tabs; } }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        /// <summary>
        /// ViewStyle through FlatMode, and TabPageMargins, are only stored and change nothing,
        /// whereas in Infragistics they set how tabs and pages are drawn and spaced. Here the pages
        /// always fill the area below the buttons.
        /// </summary>
        public ViewStyle ViewStyle { get; set; }
        public UltraTabControlStyle Style { get; set; }
        public UIElementButtonStyle TabButtonStyle { get; set; }
        public Appearance TabHeaderAreaAppearance { get; set; }
        public Margins TabPageMargins { get { return margins; } }
        public bool FlatMode { get; set; }

        public UltraTab SelectedTab
        {
            get { return selected; }
            set
            {
                if (value == selected) return;
                UltraTab previous = selected;
                selected = value;
                ShowSelected();
                if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, value));
            }
        }

        internal void TabAdded(UltraTab tab)
        {
            header.Items.Add(tab.Button);
            tab.Button.Click += delegate { SelectedTab = tab; };
            if (selected == null) selected = tab;
            ShowSelected();
        }

        void ShowSelected()
        {
            foreach (UltraTab t in tabs)
            {
                t.Button.Checked = t == selected;
                if (t.TabPage == null) continue;
                t.TabPage.Dock = DockStyle.Fill;
                t.TabPage.Visible = t == selected;
                if (t == selected) t.TabPage.BringToFront();
            }
        }

        public void BeginInit() { }
        public void EndInit() { ShowSelected(); }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }
    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }

    public class PaneSettings
    {
        public Appearance TabAppearance { get; set; }
        public Appearance PaneAppearance { get; set; }
        public Appearance SlidingGroupAppearance { get; set; }
    }

    /// <summary>窗格：可以关闭，Show() 重新显示，Pin() 固定。</summary>
    public abstract class DockablePaneBase
    {
        readonly PaneSettings settings = new PaneSettings();
        public string Text { get; set; }
        public Size Size { get; set; }
        public PaneSettings Settings { get { return settings; } }
        public bool Closed { get; private set; }
        public bool Pinned { get; private set; } = true;

        /// <summary>窗格在界面上所占的窗口。</summary>
        internal abstract Control Window { get; }

        public void Close()
        {
            Closed = true;
            if (Window != null) { Window.Visible = false; UpdateArea(); }
        }

        public void Show()
        {
            Closed = false;
            if (Window != null) { Window.Visible = true; UpdateArea(); }
        }

        /// <summary>
        /// Pin only sets the flag: panes here never auto-hide and nothing can unpin them, while
        /// Infragistics Pin moves an unpinned, sliding pane back into its dock area.
        /// </summary>
        public void Pin() { Pinned = true; }

        void UpdateArea()
        {
            Control area = Window.Parent;
            if (area == null) return;
            // 关闭时只有所有窗口都已隐藏才隐藏停靠区；显示时停靠区一定显示
            bool any = !Closed;
            foreach (Control c in area.Controls) if (c.Visible) any = true;
            area.Visible = any;
        }
    }

    public class DockableControlPane : DockablePaneBase
    {
        public DockableControlPane() { }
        /// <summary>
        /// All arguments are ignored here, while Infragistics uses them to give the pane its id and
        /// its place in the floating and docked layouts.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) { }

        public Control Control { get; set; }
        public Size FlyoutSize { get; set; }
        public Rectangle OriginalControlBounds { get; set; }

        internal override Control Window { get { return Control == null ? null : Control.Parent; } }
    }

    public class DockablePanesCollection : CollectionBase
    {
        public DockablePaneBase this[int index] { get { return (DockablePaneBase)List[index]; } }
        public int Add(DockablePaneBase pane) { return List.Add(pane); }
        public void AddRange(DockablePaneBase[] panes) { foreach (DockablePaneBase p in panes) Add(p); }
    }

    public class DockAreaPane
    {
        readonly DockablePanesCollection panes = new DockablePanesCollection();
        /// <summary>
        /// The id is ignored, and location, split style, size and selected tab are only stored. The
        /// stub keeps windows where their parent controls put them instead of laying them out from
        /// these settings.
        /// </summary>
        public DockAreaPane(DockedLocation location, Guid id) { DockedLocation = location; }
        public DockedLocation DockedLocation { get; private set; }
        public DockablePanesCollection Panes { get { return panes; } }
        public ChildPaneStyle ChildPaneStyle { get; set; }
        public Guid DockedBefore { get; set; }
        public Point FloatingLocation { get; set; }
        public Size Size { get; set; }
        public int SelectedTabIndex { get; set; }
    }

    public class DockAreasCollection : CollectionBase
    {
        public DockAreaPane this[int index] { get { return (DockAreaPane)List[index]; } }
        public int Add(DockAreaPane pane) { return List.Add(pane); }
        public void AddRange(DockAreaPane[] panes) { foreach (DockAreaPane p in panes) Add(p); }
    }

    /// <summary>停靠管理器：初始化结束时给每个窗格的窗口加上标题栏和关闭按钮。</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        readonly DockAreasCollection areas = new DockAreasCollection();
        public UltraDockManager() { }
        public UltraDockManager(IContainer container) { if (container != null) container.Add(this); }
        public DockAreasCollection DockAreas { get { return areas; } }
        public Control HostControl { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            List<Control> dockAreas = new List<Control>();
            foreach (DockAreaPane area in areas)
                foreach (DockablePaneBase pane in area.Panes)
                {
                    DockableControlPane cp = pane as DockableControlPane;
                    if (cp == null || cp.Window == null) continue;
                    Control window = cp.Window;
                    Panel caption = new Panel();
                    caption.Dock = DockStyle.Top;
                    caption.Height = 20;
                    caption.BackColor = SystemColors.ActiveCaption;
                    Label title = new Label();
                    title.Text = cp.Text;
                    title.Dock = DockStyle.Fill;
                    title.ForeColor = SystemColors.ActiveCaptionText;
                    title.TextAlign = ContentAlignment.MiddleLeft;
                    Button close = new Button();
                    close.Text = "X";
                    close.Dock = DockStyle.Right;
                    close.Width = 22;
                    close.FlatStyle = FlatStyle.Flat;
                    close.BackColor = SystemColors.Control;
                    close.Click += delegate { cp.Close(); };
                    caption.Controls.Add(title);
                    caption.Controls.Add(close);
                    cp.Control.Dock = DockStyle.Fill;
                    window.Controls.Add(caption);
                    caption.SendToBack();
                    // 一个停靠区里的多个窗口上下排列，最后一个填满
                    Control dockArea = window.Parent;
                    if (dockArea != null && !dockAreas.Contains(dockArea)) dockAreas.Add(dockArea);
                }
            // 上下排列的窗口之间放分隔条，拖动它改变窗口的高度
            foreach (Control dockArea in dockAreas)
            {
                Control[] windows = new Control[dockArea.Controls.Count];
                dockArea.Controls.CopyTo(windows, 0);
                for (int i = 0; i < windows.Length; i++)
                {
                    windows[i].Dock = i == 0 ? DockStyle.Fill : DockStyle.Top;
                    if (i == 0) continue;
                    Splitter splitter = new Splitter();
                    splitter.Dock = DockStyle.Top;
                    dockArea.Controls.Add(splitter);
                    dockArea.Controls.SetChildIndex(splitter, dockArea.Controls.GetChildIndex(windows[i]));
                }
            }
        }
    }

    public class WindowDockingArea : Panel { public UltraDockManager Owner { get; set; } }
    public class DockableWindow : Panel { public UltraDockManager Owner { get; set; } }
    public class UnpinnedTabArea : Panel { public UltraDockManager Owner { get; set; } }

    public class AutoHideControl : Panel
    {
        public AutoHideControl() { Visible = false; }
        public UltraDockManager Owner { get; set; }
    }
}
