/*
 * Pairs one column with the UI control chosen for it and a list of extra parameters, each shown in
 * a property grid through its own type converter. Clone gives a copy whose parameter list can be
 * edited without touching the source.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 由不同生成器针对的不同对称提供的显示属性
	/// </summary>
	[Serializable()]
	public class DBColumnProperties: IDBColumnProperties, ICloneable
	{
		private DBColumn dbcol;

		private UIControl ui;

		[Category("生成器数据源")]
		[Description("列属性，您可以直接修改列属性，但请慎重。")]
		[TypeConverter(typeof(DBColumnTypeConvertor))]
		public DBColumn DBColumnInfo
		{
			get{return dbcol;}
			set{dbcol = value;}
		}
		
		[Description("显示采用的控件")]
		[Category("生成器")]
		[TypeConverter(typeof(UIControlConverter))]
		public UIControl UIControlInfo
		{
			get{return ui;}
			set{ui = value;}
		}

		private ExtendParamsCollection ep = new ExtendParamsCollection();
		[Description("扩展属性")]
		[Category("生成器")]
		[TypeConverter(typeof(ExtendParamsCollectionConverter))]
		public ExtendParamsCollection ExtendPrams
		{
			get{return ep;}
			set{ep = value;}
		}

		public object Clone()
		{
			// 复制出新的对象，扩展属性也逐个复制，修改副本不影响原来的对象
			DBColumnProperties dbp = (DBColumnProperties)this.MemberwiseClone();
			// Only the parameter list is rebuilt. The DBColumn and UIControl references stay
			// shared after MemberwiseClone, so changing CHName through the copy's DBColumnInfo
			// also changes it for the original.
			dbp.ep = new ExtendParamsCollection();
			foreach(ExtendParams p in ep)
			{
				dbp.ep.Add(new ExtendParams(p.Name, p.Value, p.Description));
			}
			return dbp;
		}
	}
}
