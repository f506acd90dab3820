/*
 * Shows an extended-parameter collection in a property grid as a count text, "共有" plus Count plus
 * "个", so three entries give "共有3个". The expandable base converter still lets the grid open the
 * collection and list each entry.
 */
using System;
using System.ComponentModel;
using System.Globalization;
namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 把Extend集合转换成集合显示；（这样可以暂时随意使用集合）
	/// </summary>
	internal class ExtendParamsCollectionConverter : ExpandableObjectConverter 
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,Type destType) 
		{
			if (destType == typeof(string) && value is ExtendParamsCollection) 
			{
				return "共有" + ((ExtendParamsCollection)value).Count.ToString() + "个";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
