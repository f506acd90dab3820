// 替身（stub）：代替 ICSharpCode.TextEditor（这里的软件源没有提供）。
// 只有 CodePlus 调用的成员，建在 Windows Forms 的 RichTextBox 上：文本、按设定的编码读写文件、
// 撤销/重做、剪切/复制/粘贴/全选；语法高亮只记下模式名，不着色。
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor.Document
{
    /// <summary>编辑器属性：读写文件所用的编码。</summary>
    public class TextEditorProperties
    {
        public Encoding Encoding = Encoding.UTF8;
    }
}

namespace ICSharpCode.TextEditor.Actions
{
    /// <summary>编辑动作（frmMain 引用此命名空间）。</summary>
    public interface IEditAction { }
}

namespace ICSharpCode.TextEditor
{
    using ICSharpCode.TextEditor.Document;

    public class TextEditorControl : UserControl
    {
        readonly RichTextBox box = new RichTextBox();
        readonly TextEditorProperties properties = new TextEditorProperties();
        readonly TextAreaControl area;
        string highlighting = "Default";

        public TextEditorControl()
        {
            box.Dock = DockStyle.Fill;
            box.AcceptsTab = true;
            box.WordWrap = false;
            box.DetectUrls = false;
            box.HideSelection = false;
            box.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10F);
            box.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            Controls.Add(box);
            area = new TextAreaControl(box);
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value ?? string.Empty; }
        }

        public override ContextMenu ContextMenu
        {
            get { return box.ContextMenu; }
            set { box.ContextMenu = value; }
        }

        public TextEditorProperties TextEditorProperties { get { return properties; } }
        public Encoding Encoding { get { return properties.Encoding; } set { if (value != null) properties.Encoding = value; } }
        public string FileName { get; set; } = string.Empty;   // 未保存的缓冲区：frmMain 以空串判断要先“另存为”
        public TextAreaControl ActiveTextAreaControl { get { return area; } }
        /// <summary>
        /// These five display flags are only stored and draw nothing here, while the library's
        /// editor uses them to show line ends, invalid lines, spaces, tabs and the vertical ruler.
        /// </summary>
        public bool ShowEOLMarkers { get; set; }
        public bool ShowInvalidLines { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowTabs { get; set; }
        public bool ShowVRuler { get; set; }

        public void SetHighlighting(string name) { highlighting = name; }

        public void LoadFile(string fileName)
        {
            // This stub reads with the set encoding only and picks no highlighting, whereas the
            // library's one-argument LoadFile also detects the encoding and chooses highlighting
            // from the file name.
            Text = File.ReadAllText(fileName, properties.Encoding);
            FileName = fileName;
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, properties.Encoding);
            FileName = fileName;
        }

        // Mono 的 RichTextBox 撤销/重做后不重画，要自己刷新
        public void Undo() { box.Undo(); box.Refresh(); }
        public void Redo() { box.Redo(); box.Refresh(); }
    }

    public class TextAreaControl
    {
        readonly TextArea area;
        internal TextAreaControl(RichTextBox box) { area = new TextArea(box); }
        public TextArea TextArea { get { return area; } }
    }

    public class TextArea
    {
        readonly ClipboardHandler handler;
        internal TextArea(RichTextBox box) { handler = new ClipboardHandler(box); }
        public ClipboardHandler ClipboardHandler { get { return handler; } }
    }

    public class ClipboardHandler
    {
        readonly RichTextBox box;
        internal ClipboardHandler(RichTextBox box) { this.box = box; }
        // 纯文本编辑器：经剪贴板的文本格式剪切/复制/粘贴（Mono 的 RichTextBox.Copy/Paste 走 RTF，丢掉中文）
        public void Cut(object sender, EventArgs e) { Copy(sender, e); box.SelectedText = string.Empty; }
        public void Copy(object sender, EventArgs e) { if (box.SelectionLength > 0) Clipboard.SetText(box.SelectedText); }
        public void Paste(object sender, EventArgs e) { if (Clipboard.ContainsText()) box.SelectedText = Clipboard.GetText(); }
        public void SelectAll(object sender, EventArgs e) { box.Focus(); box.SelectAll(); }
    }
}
