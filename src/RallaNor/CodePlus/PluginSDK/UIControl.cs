/*
 * Serializable, cloneable description of a UI control template: display name, type name, name
 * prefix and suffix, width and height. The Category and Description attributes label the
 * properties for a property-grid style editor. UIControlConverter hands out Clone copies of
 * entries from its shared list, so editing the control chosen for one column leaves the template
 * unchanged.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>
    /// UI控件
    /// </summary>
    [Serializable()]
    [Description("界面控件")]
    public class UIControl : ICloneable
    {
        /// <summary>
        /// Backing fields exposed one-to-one by the properties; nothing validates them, so null
        /// strings and zero or negative sizes are kept exactly as given.
        /// </summary>
        private String name;
        private String typeName;
        private String prefix;
        private String suffix;
        private Int32 height;
        private Int32 width;

        /// <summary>
        /// UI控件构造函数
        /// </summary>
        /// <param name="ctlName">名称 例如：textBox</param>
        /// <param name="ctlType">类型 例如：System.Windows.TextBox</param>
        /// <param name="ctlPrefix">前缀 例如： Label : lbl</param>
        /// <param name="ctlSuffix">后缀 例如： Label : Text</param>
        /// <param name="ctlWidth">宽度</param>
        /// <param name="ctlHeight">高度</param>
        public UIControl(String ctlName, String ctlType, String ctlPrefix, String ctlSuffix, Int32 ctlWidth, Int32 ctlHeight)
        {
            name = ctlName;
            typeName = ctlType;
            prefix = ctlPrefix;
            suffix = ctlSuffix;
            height = ctlHeight;
            width = ctlWidth;
        }

        /// <summary>
        /// 名称，显示用.[可重复]
        /// </summary>
        [Category("控件")]
        [Description("名称，显示用，可重复")]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 例如：System.Windows.TextBox （类别名称，用来定义）
        /// </summary>
        [Description("类型 例如：System.Windows.TextBox （类别名称，用来定义）")]
        [Category("控件")]
        public String TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }

        /// <summary>
        /// 例如： Label : lbl
        /// </summary>
        [Category("控件")]
        [Description("前缀 例如： Label : lbl")]
        public String Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        /// <summary>
        /// 例如： Label : Text
        /// </summary>
        [Category("控件")]
        [Description("后缀 例如： Label : Text")]
        public String Suffix
        {
            get { return suffix; }
            set { suffix = value; }
        }

        /// <summary>
        /// 控件的宽度
        /// </summary>
        [Description("控件的宽度")]
        public Int32 Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 控件的高度
        /// </summary>
        [Description("控件的高度")]
        public Int32 Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>克隆</summary>
        public object Clone()
        {
            // Clone goes through the constructor, which takes width before height; swapping these
            // two arguments would transpose every copied size, turning 100 by 20 into 20 by 100.
            // The strings are shared references, which is harmless because strings are immutable.
            UIControl ctl = new UIControl(Name, TypeName, Prefix, Suffix, Width, Height);
            return ctl;
        }
    }
}
