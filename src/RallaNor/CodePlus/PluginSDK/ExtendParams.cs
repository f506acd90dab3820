/*
 * Holds one named string parameter with a description, all settable. The constructor's second
 * argument becomes the initial Value, and the parameterless constructor leaves all three null.
 * When the parameter is displayed as a string, its type converter shows the Value text.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{	

	/// <summary>
	/// 表示为生成控件一而补充的参数
	/// </summary>
	[TypeConverter(typeof(ExtendParamsConverter))]
	[Serializable()]
	public class ExtendParams
	{
		private string name;
		private string paramValue;
		private string description;
		public ExtendParams(string pramsName, string pramsDefaultValue, string pramsDescription)
		{
			this.name = pramsName;
			this.paramValue = pramsDefaultValue;
			this.description = pramsDescription;
		}

		public ExtendParams()
		{}


		[Category("设置")]
		[Description("参数名称")]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		[Category("设置")]
		[Description("参数值")]
		public string Value
		{
			get{return paramValue;}
			set{paramValue = value;}
		}

		[Category("说明")]
		[Description("参数描述")]
		public string Description
		{
			get{return description;}
			set{description = value;}
		}

	}
}
