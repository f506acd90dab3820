/*
 * Shows a column in a property grid as its Name and CHName joined by a comma, for example
 * "Id,Code" for Name "Id" and CHName "Code". Other target types, and the expandable
 * sub-properties, come from the base converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 列自定义编辑
	/// </summary>
	internal class DBColumnTypeConvertor:ExpandableObjectConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
		{
			if(destinationType == typeof(string) && value is DBColumn)
				return ((DBColumn)value).Name + "," + ((DBColumn)value).CHName;
			
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

}
