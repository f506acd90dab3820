/*
 * Carries a generator's descriptive data, its data source names and its generation defaults,
 * grouped for a property grid by Category attributes. Only ActionType, DisplayControl and
 * EditControl raise OnPropertiesChanged, and each does so only when the new value differs. Each
 * passes the property name and the old and new values, then stores the new value. The other
 * setters, including the two collection setters, store silently.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 皮肤生成器指定属性
	/// </summary>
	[Serializable()]
	public class GeneratorProperties
	{
		public event GeneratorPropertiesChangeHandler OnPropertiesChanged;
		
		public virtual void OnGeneratorPropertiesChanged(object sender, GeneratorPropertiesChangedArgs e) 
		{
			// Raised synchronously; a handler that throws stops the calling setter before the new
			// value is stored.
			if(this.OnPropertiesChanged != null) this.OnPropertiesChanged(sender, e);
		}

		private string name;
		private string designer;
		private string version;
		private string contact;
		private string dbName;
		private string tableName;
		private ActionType actionType;
		private string creator;
		private string comment;
		private UIControl displayControl;
		private UIControl editControl;
		/// <summary>
		/// Both collections start empty rather than null, so callers can add to them at once; the
		/// setters still accept any replacement, null included.
		/// </summary>
		private ExtendParamsCollection ec = new ExtendParamsCollection();
		private UIControlCollection uiControls = new UIControlCollection();

		/// <summary>
		/// Browsable(false) keeps this list out of the property grid.
		/// </summary>
		[Description("界面表现控件组")]
		[Browsable(false)]
		public UIControlCollection UIControls
		{
			get{return uiControls;}
			set{uiControls = value;}
		}
		
		/// <summary>
		/// 名称
		/// </summary>
		[Description("名称")]
		[Category("生成器")]
		[ReadOnly(true)]
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		/// <summary>
		/// 设计者
		/// </summary>
		[Category("生成器")]
		[ReadOnly(true)]
		[Description("设计者")]
		public string Designer
		{
			get{return designer;}
			set{designer = value;}
		}

		/// <summary>
		/// 版本
		/// </summary>
		[Description("版本")]
		[ReadOnly(true)]
		[Category("生成器")]
		public string Version
		{
			get{return version;}
			set{version = value;}
		}

		/// <summary>
		/// 联系方式
		/// </summary>
		[Category("生成器")]
		[ReadOnly(true)]
		[Description("联系方式")]
		public string Contact
		{
			get{return contact;}
			set{contact = value;}
		}

		/// <summary>
		/// 数据库名称
		/// </summary>
		[Description("数据库名称")]
		[Category("数据源")]
		[ReadOnly(true)]
		public string DBName
		{
			get{return dbName;}
			set{dbName = value;}
		}

		/// <summary>
		/// 表名
		/// </summary>
		[Category("数据源")]
		[ReadOnly(true)]
		[Description("表名")]
		public string TableName
		{
			get{return tableName;}
			set{tableName = value;}
		}

		/// <summary>
		/// 模块类型
		/// </summary>
		[Description("生成模式，在生成用户界面(UI)时，根据不同的生成模式，选择不同的控件，此处设置为默认设置，你也可以对列进行单独定制。")]
		[Category("生成")]
		public ActionType ActionType
		{
			get{return actionType;}
			set
			{
				// Assigning the current value raises nothing. Example: switching to a different
				// ActionType fires once with ChangedPropName "ActionType", and the old value is
				// still in the field while handlers run.
				if(actionType != value)
				{
					OnGeneratorPropertiesChanged(this, new GeneratorPropertiesChangedArgs("ActionType", actionType, value));
				}
				actionType = value;
			}
		}

		/// <summary>
		/// 显示控件
		/// </summary>
		[Description("当生成显示页面时，采用的默认控件")]
		[TypeConverter(typeof(UIControlConverter))]
		[Category("生成")]
		public UIControl DisplayControl
		{
			get{return displayControl;}
			set
			{
				// UIControl is compared with !=, which is reference equality unless UIControl
				// overloads the operator, so two separate but equal-looking controls still count
				// as a change.
				if(displayControl != value)
				{
					OnGeneratorPropertiesChanged(this, new GeneratorPropertiesChangedArgs("DisplayControl", displayControl, value));
				}
				displayControl = value;
			}
		}

		[TypeConverter(typeof(UIControlConverter))]
		[Category("生成")]
		[Description("当生成操作(添加/修改)页面时，采用的默认控件")]
		public UIControl EditControl
		{
			get{return editControl;}
			set
			{
				// Same pattern as DisplayControl, with "EditControl" as the changed property name.
				if(editControl != value)
				{
					OnGeneratorPropertiesChanged(this, new GeneratorPropertiesChangedArgs("EditControl", editControl, value));
				}
				editControl = value;
			}
		}
		/// <summary>
		/// 创建者
		/// </summary>
		[Category("生成")]
		[Description("创建者")]
		public string Creator
		{
			get{return creator;}
			set{creator = value;}
		}

		/// <summary>
		/// 说明
		/// </summary>
		[Description("说明")]
		[Category("生成")]
		public string Comment
		{
			get{return comment;}
			set{comment = value;}
		}

		/// <summary>
		/// Unlike the three properties above, replacing the whole collection here raises no change
		/// event.
		/// </summary>
		[Description("扩展属性")]
		[Category("生成")]
		[TypeConverter(typeof(ExtendParamsCollectionConverter))]
		public ExtendParamsCollection ExtendPrams
		{
			get{return ec;}
			set{ec = value;}
		}
	}
}
