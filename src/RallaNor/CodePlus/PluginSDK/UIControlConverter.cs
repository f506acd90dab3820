/*
 * Type converter that lets a property grid edit a UIControl by name. Values display as their Name,
 * and the drop-down lists the names in the static UIControls collection. Picking a name yields a
 * clone of the matching entry. That collection is shared by every converter instance and must be
 * filled by the host first; while it is empty the list shows nothing and every string falls to the
 * base conversion.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>
    /// UI控件转换器
    /// </summary>
    public class UIControlConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// UI控件集合
        /// </summary>
        public static UIControlCollection UIControls = new UIControlCollection();

        /// <summary>是否可转换</summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }

        /// <summary>是否可转换</summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        /// <summary>转换</summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // 不在控件集合中的名称交给基类，报告无法转换
            if (value is String && UIControls[value.ToString()] != null)
            {
                // Matching is by exact Name and stops at the first hit, so when names are
                // duplicated the earliest entry wins.
                UIControl uiControl = (UIControl)UIControls[value.ToString()].Clone();
                return uiControl;
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>转换</summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is UIControl)
                return ((UIControl)value).Name;
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>是否支持标准值</summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>是否排除标准值</summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False lets the user type text that is not in the list; such text reaches ConvertFrom
            // and, unless it matches a name, goes to the base converter.
            return false;
        }

        /// <summary>获取标准值</summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            String[] uiControlNames = new String[UIControls.Count];

            for (int i = 0; i < UIControls.Count; i++)
            {
                uiControlNames[i] = UIControls[i].Name;
            }

            return new StandardValuesCollection(uiControlNames);
        }
    }
}
