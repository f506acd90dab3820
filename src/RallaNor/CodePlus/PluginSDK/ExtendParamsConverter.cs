using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 扩展参数的类型转换
	/// </summary>
	internal class ExtendParamsConverter:StringConverter 
	{
		// Return true to indicate we can convert this type.
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			// Claims every source type; only strings are handled here, and anything else goes to
			// StringConverter.
			return true;
		}

		// Return true to indicate we can convert this type.
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			return true;
		}

		public override object ConvertFrom(ITypeDescriptorContext context,CultureInfo culture,object value) 
		{
			if(value is string) 
			{
				// A string stays a string; it is not turned back into an ExtendParams.
				return value.ToString();
			}
			
			return base.ConvertFrom(context, culture, value);
		}

		//the input as a encapsulated obj.
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture,Object value,Type destinationType) 
		{
			// An ExtendParams shows as its Value whatever the target type is; a null Value gives
			// null.
			if(value is ExtendParams) 
			{
				return ((ExtendParams)value).Value;
			}
			return base.ConvertTo(context,culture,value,destinationType);
		}
	}
}
