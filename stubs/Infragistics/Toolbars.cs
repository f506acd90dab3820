// 替身（stub）：代替 Infragistics 的工具栏管理器（UltraWinToolbars）。
// 工具栏画成 ToolStrip：按钮、下拉菜单、组合框、文本框和标签都真的显示；单击工具时以工具的 Key
// 引发 ToolClick，组合框和文本框保存自己的值并引发各自的事件。
// 与 Infragistics 相同，管理器的 Tools 中的工具是“根”工具，工具栏和菜单中同 Key 的是它的实例。
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum ToolDisplayStyle { DefaultForToolType, ImageOnlyOnToolbars, TextOnlyAlways, ImageAndText, TextOnlyInMenus }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class ToolDropdownEventArgs : EventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class ToolKeyEventArgs : KeyEventArgs
    {
        public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(keyData) { Tool = tool; }
        public ToolBase Tool { get; private set; }
    }

    public class AppearancesSmall
    {
        public Appearance Appearance { get; set; }
    }

    /// <summary>同 Key 的工具共用的属性。</summary>
    public class SharedProps
    {
        readonly AppearancesSmall small = new AppearancesSmall();
        public string Caption { get; set; }
        public string Category { get; set; }
        public AppearancesSmall AppearancesSmall { get { return small; } }
        public ToolDisplayStyle DisplayStyle { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// Spring is only stored, so a sprung tool keeps its width instead of stretching to fill
        /// the toolbar as in Infragistics.
        /// </summary>
        public bool Spring { get; set; }
    }

    /// <summary>某个工具栏中的这一个实例自己的属性。</summary>
    public class InstanceProps
    {
        public bool IsFirstInGroup { get; set; }
        public int Width { get; set; }
    }

    public abstract class ToolBase
    {
        readonly SharedProps shared = new SharedProps();
        readonly InstanceProps instance = new InstanceProps();
        internal UltraToolbarsManager Manager;

        protected ToolBase(string key) { Key = key; }

        public string Key { get; private set; }
        public SharedProps SharedProps { get { return shared; } }
        public InstanceProps InstanceProps { get { return instance; } }

        /// <summary>管理器中同 Key 的根工具（没有时就是自己）。</summary>
        internal ToolBase Root
        {
            get
            {
                ToolBase root = Manager == null ? null : Manager.Tools[Key];
                return root ?? this;
            }
        }

        internal string Caption { get { return Root.SharedProps.Caption ?? Key; } }

        internal Image SmallImage
        {
            get
            {
                Appearance a = Root.SharedProps.AppearancesSmall.Appearance;
                return a == null ? null : a.GetImage(Manager == null ? null : Manager.ImageListSmall);
            }
        }

        /// <summary>为这个实例建立 ToolStrip 项；inMenu 表示放在下拉菜单中。</summary>
        internal abstract ToolStripItem CreateItem(bool inMenu);

        internal void Click() { if (Manager != null) Manager.OnToolClick(Root); }

        protected void ApplyLook(ToolStripItem item, bool inMenu)
        {
            item.Text = Caption;
            item.ToolTipText = Caption;
            Image image = SmallImage;
            ToolDisplayStyle style = Root.SharedProps.DisplayStyle;
            // Only TextOnlyAlways and ImageOnlyOnToolbars change the result. Any other style,
            // TextOnlyInMenus included, shows image and text wherever an image is set, even in
            // menus.
            if (style == ToolDisplayStyle.TextOnlyAlways || image == null)
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else
            {
                item.Image = image;
                item.DisplayStyle = style == ToolDisplayStyle.ImageOnlyOnToolbars && !inMenu ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            }
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            ApplyLook(item, inMenu);
            item.Click += delegate { Click(); };
            return item;
        }
    }

    public class LabelTool : ToolBase
    {
        public LabelTool(string key) : base(key) { }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripLabel item = new ToolStripLabel();
            ApplyLook(item, inMenu);
            return item;
        }
    }

    public class PopupMenuTool : ToolBase
    {
        readonly ToolsCollection tools = new ToolsCollection(null);
        public PopupMenuTool(string key) : base(key) { }
        public ToolsCollection Tools { get { return tools; } }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ApplyLook(item, inMenu);
            // 菜单项取自根工具的 Tools，每次打开时重建，使后来加入的工具也显示
            PopupMenuTool root = (PopupMenuTool)Root;
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += delegate
            {
                item.DropDownItems.Clear();
                foreach (ToolBase t in root.Tools)
                {
                    t.Manager = Manager;
                    if (t.InstanceProps.IsFirstInGroup && item.DropDownItems.Count > 0) item.DropDownItems.Add(new ToolStripSeparator());
                    item.DropDownItems.Add(t.CreateItem(true));
                }
            };
            return item;
        }
    }

    public class TextBoxTool : ToolBase
    {
        readonly List<ToolStripTextBox> boxes = new List<ToolStripTextBox>();
        string text = string.Empty;

        public TextBoxTool(string key) : base(key) { }

        public event ToolKeyEventHandler ToolKeyDown;

        public string Text
        {
            get { return ((TextBoxTool)Root).text; }
            set
            {
                TextBoxTool root = (TextBoxTool)Root;
                root.text = value ?? string.Empty;
                foreach (ToolStripTextBox b in root.boxes) if (b.Text != root.text) b.Text = root.text;
            }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            TextBoxTool root = (TextBoxTool)Root;
            ToolStripTextBox box = new ToolStripTextBox();
            box.ToolTipText = Caption;
            box.Text = root.text;
            box.AutoSize = false;//Mono 按自动大小给文本框的宽度是 0
            box.Width = root.SharedProps.Width > 0 ? root.SharedProps.Width : 100;
            box.TextChanged += delegate { root.text = box.Text; };
            box.KeyDown += delegate (object s, KeyEventArgs e)
            {
                if (root.ToolKeyDown != null) root.ToolKeyDown(Manager, new ToolKeyEventArgs(root, e.KeyData));
            };
            root.boxes.Add(box);
            return box;
        }
    }

    public class ComboBoxTool : ToolBase
    {
        readonly List<ToolStripComboBox> boxes = new List<ToolStripComboBox>();
        ValueList valueList = new ValueList();
        int selectedIndex = -1;
        string text = string.Empty;
        bool updating;

        public ComboBoxTool(string key) : base(key) { }

        public event ToolDropdownEventHandler AfterToolCloseup;

        public DropDownStyle DropDownStyle { get; set; }

        public ValueList ValueList
        {
            get { return ((ComboBoxTool)Root).valueList; }
            set
            {
                ComboBoxTool root = (ComboBoxTool)Root;
                root.valueList = value ?? new ValueList();
                root.valueList.ValueListItems.Changed += delegate { root.Refill(); };
                root.Refill();
            }
        }

        public int SelectedIndex
        {
            get { return ((ComboBoxTool)Root).selectedIndex; }
            set
            {
                ComboBoxTool root = (ComboBoxTool)Root;
                root.selectedIndex = value >= -1 && value < root.valueList.ValueListItems.Count ? value : -1;
                if (root.selectedIndex >= 0) root.text = root.valueList.ValueListItems[root.selectedIndex].ToString();
                root.Sync();
            }
        }

        public string Text
        {
            get { return ((ComboBoxTool)Root).text; }
            set { ComboBoxTool root = (ComboBoxTool)Root; root.text = value ?? string.Empty; root.Sync(); }
        }

        void RaiseCloseup(UltraToolbarsManager manager)
        {
            if (AfterToolCloseup != null) AfterToolCloseup(manager, new ToolDropdownEventArgs(this));
        }

        void Refill()
        {
            updating = true;
            foreach (ToolStripComboBox b in boxes)
            {
                b.Items.Clear();
                foreach (ValueListItem i in valueList.ValueListItems) b.Items.Add(i.ToString());
            }
            updating = false;
            if (selectedIndex >= valueList.ValueListItems.Count) selectedIndex = -1;
            Sync();
        }

        void Sync()
        {
            updating = true;
            foreach (ToolStripComboBox b in boxes)
            {
                if (b.SelectedIndex != selectedIndex) b.SelectedIndex = selectedIndex;
                if (selectedIndex < 0 && b.Text != text) b.Text = text;
            }
            updating = false;
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ComboBoxTool root = (ComboBoxTool)Root;
            ToolStripComboBox box = new ToolStripComboBox();
            box.ToolTipText = Caption;
            box.DropDownStyle = root.DropDownStyle == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            int width = InstanceProps.Width > 0 ? InstanceProps.Width : root.SharedProps.Width;
            if (width > 0) box.Size = new Size(width, box.Height);
            box.SelectedIndexChanged += delegate
            {
                if (root.updating) return;
                root.selectedIndex = box.SelectedIndex;
                if (box.SelectedIndex >= 0) root.text = root.valueList.ValueListItems[box.SelectedIndex].ToString();
                root.Sync();
                // 用键盘改变选择时没有下拉列表，这时也算一次收起
                if (!box.DroppedDown) root.RaiseCloseup(Manager);
            };
            box.DropDownClosed += delegate { root.RaiseCloseup(Manager); };
            box.TextChanged += delegate { if (!root.updating && box.SelectedIndex < 0) root.text = box.Text; };
            root.boxes.Add(box);
            root.Refill();
            return box;
        }
    }

    public class ToolsCollection : CollectionBase
    {
        readonly UltraToolbarsManager manager;
        internal ToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public ToolBase this[int index] { get { return (ToolBase)List[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                foreach (ToolBase t in List) if (t.Key == key) return t;
                return null;
            }
        }

        public int Add(ToolBase tool) { tool.Manager = manager ?? tool.Manager; return List.Add(tool); }
        public void AddRange(ToolBase[] tools) { foreach (ToolBase t in tools) Add(t); }
    }

    public class UltraToolbar
    {
        readonly ToolsCollection tools = new ToolsCollection(null);
        public UltraToolbar(string key) { Key = key; Text = key; }
        public string Key { get; private set; }
        public string Text { get; set; }
        /// <summary>
        /// Row and column only order the bars inside the top dock area. FloatingSize and
        /// IsMainMenuBar are only stored, so no toolbar floats and the main menu bar is drawn as an
        /// ordinary toolbar instead of a menu bar as in Infragistics.
        /// </summary>
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public Size FloatingSize { get; set; }
        public bool IsMainMenuBar { get; set; }
        public ToolsCollection Tools { get { return tools; } }
    }

    public class UltraToolbarsCollection : CollectionBase
    {
        public UltraToolbar this[int index] { get { return (UltraToolbar)List[index]; } }
        public UltraToolbar this[string key]
        {
            get { foreach (UltraToolbar t in List) if (t.Key == key) return t; return null; }
        }
        public int Add(UltraToolbar toolbar) { return List.Add(toolbar); }
        public void AddRange(UltraToolbar[] toolbars) { foreach (UltraToolbar t in toolbars) Add(t); }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        readonly ToolsCollection tools;
        readonly UltraToolbarsCollection toolbars = new UltraToolbarsCollection();
        internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();
        bool initializing;

        public UltraToolbarsManager() { tools = new ToolsCollection(this); }
        public UltraToolbarsManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public event ToolClickEventHandler ToolClick;

        public ToolsCollection Tools { get { return tools; } }
        public UltraToolbarsCollection Toolbars { get { return toolbars; } }
        public ImageList ImageListSmall { get; set; }
        /// <summary>
        /// DockWithinContainer, ShowFullMenusDelay, DesignerFlags and ShowQuickCustomizeButton are
        /// only stored and change nothing. No quick-customize button is added to toolbars, as
        /// Infragistics does when ShowQuickCustomizeButton is true.
        /// </summary>
        public Control DockWithinContainer { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public int DesignerFlags { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool));
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            foreach (UltraToolbarsDockArea area in DockAreas) area.Build();
        }

        internal bool Initializing { get { return initializing; } }
    }

    /// <summary>工具栏停靠区：顶部的停靠区显示管理器的全部工具栏，按 DockedRow 分行。</summary>
    public class UltraToolbarsDockArea : Panel
    {
        UltraToolbarsManager manager;
        DockedPosition position;

        public DockedPosition DockedPosition
        {
            get { return position; }
            set
            {
                position = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom
                    : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
                Build();
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (value != null && !value.DockAreas.Contains(this)) value.DockAreas.Add(this);
                Build();
            }
        }

        internal void Build()
        {
            // Left, right and bottom dock areas stay empty here, while Infragistics places each
            // toolbar in the area of its own docked position.
            if (manager == null || manager.Initializing || position != DockedPosition.Top) return;
            SuspendLayout();
            Controls.Clear();
            List<UltraToolbar> bars = new List<UltraToolbar>();
            foreach (UltraToolbar b in manager.Toolbars) bars.Add(b);
            bars.Sort((a, b) => a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn));
            int height = 0;
            foreach (UltraToolbar bar in bars)
            {
                ToolStrip strip = new ToolStrip();
                strip.Name = bar.Key;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Dock = DockStyle.Top;
                strip.LayoutStyle = ToolStripLayoutStyle.Flow;//窗格窄时换行，每个工具都看得到
                strip.SizeChanged += delegate { FitHeight(); };
                foreach (ToolBase t in bar.Tools)
                {
                    t.Manager = manager;
                    if (t.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(t.CreateItem(false));
                }
                Controls.Add(strip);
                strip.BringToFront();
                height += strip.PreferredSize.Height;
            }
            Height = height;
            ResumeLayout();
        }

        void FitHeight()
        {
            int height = 0;
            foreach (Control strip in Controls) height += strip.Height;
            Height = height;
        }
    }
}
