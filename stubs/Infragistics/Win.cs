// 替身（stub）：代替 Infragistics 的 Windows Forms 控件（这里的软件源没有提供）。
// 只有 CodePlus 调用的类型和成员，建在普通的 Windows Forms 之上，使 frmMain 的设计器代码原样编译：
// 本文件是共用部分（外观、值列表、属性变化通知）。
using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Shared
{
    /// <summary>子对象属性变化的信息：变化的对象和属性名。</summary>
    public class PropChangeInfo
    {
        public PropChangeInfo(object source, string propId) { Source = source; PropId = propId; }
        public object Source { get; private set; }
        public object PropId { get; private set; }
    }

    public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}

namespace Infragistics.Win
{
    public enum HAlign { Default, Left, Center, Right }
    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised }
    public enum UIElementButtonStyle { Default, Automatic, Flat, Button }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum ValueListDisplayStyle { Default, DisplayText, DisplayTextAndPicture }

    /// <summary>外观：图像可以是 Image，或者是所属图像列表中的序号。</summary>
    public class Appearance
    {
        public object Image { get; set; }
        public Color BackColor { get; set; }
        public HAlign TextHAlign { get; set; }

        /// <summary>取得实际图像：序号从 images 中取。</summary>
        public Image GetImage(System.Windows.Forms.ImageList images)
        {
            if (Image is Image) return (Image)Image;
            if (Image is int && images != null && (int)Image >= 0 && (int)Image < images.Images.Count) return images.Images[(int)Image];
            return null;
        }
    }

    public class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public override string ToString() { return DisplayText ?? Convert.ToString(DataValue); }
    }

    public class ValueListItemsCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public ValueListItem this[int index] { get { return (ValueListItem)List[index]; } }
        public int Add(ValueListItem item) { int i = List.Add(item); if (Changed != null) Changed(this, EventArgs.Empty); return i; }
        public ValueListItem Add(object dataValue, string displayText) { ValueListItem item = new ValueListItem(dataValue, displayText); Add(item); return item; }
        protected override void OnClearComplete() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }

    public class ValueList
    {
        readonly ValueListItemsCollection items = new ValueListItemsCollection();
        public ValueList() { }
        public ValueList(int key) { }
        public ValueListItemsCollection ValueListItems { get { return items; } }
        public ValueListDisplayStyle DisplayStyle { get; set; }
    }
}
