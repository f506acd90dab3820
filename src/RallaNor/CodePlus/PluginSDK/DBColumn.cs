/*
 * Describes one database column as a set of settable values, of which only CHName reports changes.
 * The ReadOnly and Description attributes only shape how a property grid presents the members; the
 * setters themselves accept any value.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 包含数据类的信息，如长度，是否能为空，已经是否为主键等<br>
	/// 默认在获取时，CHName = Name, 即如不是在创建表的时候输入列的描述
	/// 则用列名代替。
	/// </summary>
	[Serializable()]
	public class DBColumn
	{
		private string m_name;
		private string m_type;
		private int m_length;
		private bool m_isnullable;
		private int m_xprec;
		private int m_xscale;
		private string m_defaultValue;
		private string m_CHName;
		private bool m_isPrimaryKey;
		private bool m_Selected;
		
		public event DBColumnChangeHandler DBColumnChanged;

		public virtual void OnDBColumnChanged(object sender, DBColumnChangedArgs e) 
		{
			// With no subscriber this does nothing; handlers receive the sender passed in, which
			// need not be this column.
			if(this.DBColumnChanged != null) this.DBColumnChanged(sender, e);
		}
		

		/// <summary>
		/// 选择，用于生成代码时，作为区分
		/// </summary>
		[Description("选择，用于生成代码时，作为区分")]
		public bool Selected
		{
			get{return m_Selected;}
			set{m_Selected = value;}
		}

		/// <summary>
		/// 主键
		/// </summary>
		[ReadOnly(true)]
		[Description("主键")]
		public bool IsPrimaryKey
		{
			get{return m_isPrimaryKey;}
			set{m_isPrimaryKey = value;}
		}

		/// <summary>
		/// 中文名称，注释，如在MSSQL中表现为字段说明
		/// </summary>
		[Description("中文名称，注释，如在MSSQL中表现为字段说明")]
		public string CHName
		{
			get{return m_CHName;}
			set
			{
				// Strings compare by value, so assigning the same text again, or null over null,
				// raises nothing. Example: changing CHName from null to "Code" fires once with
				// OldValue null and NewValue "Code".
				if(m_CHName != value)
				{
					// The args carry the column's current Name so a handler can tell which column
					// changed. The event fires synchronously, and a handler that throws stops the
					// setter before the new value is stored.
					OnDBColumnChanged(this, new DBColumnChangedArgs("CHName", Name, m_CHName, value));
				}
				// Assigned only after the event, so a handler that reads CHName still sees the old
				// value.
				m_CHName = value;
			}
		}
		
		/// <summary>
		/// 默认值
		/// </summary>
		[ReadOnly(true)]
		[Description("默认值")]
		public string DefaultValue
		{
			get{return m_defaultValue;}
			set{m_defaultValue = value;}
		}
		
		/// <summary>
		/// 整数部分长度
		/// </summary>
		[ReadOnly(true)]
		[Description("整数部分长度")]
		public int Xprec
		{
			get{return m_xprec;}
			set{m_xprec = value;}
		}

		/// <summary>
		/// 小数字保留尾数
		/// </summary>
		[ReadOnly(true)]
		[Description("小数字保留尾数")]
		public int Xscale
		{
			get{return m_xscale;}
			set{m_xscale = value;}
		}

		/// <summary>
		/// 是否能为空
		/// </summary>
		[Description("是否能为空")]
		[ReadOnly(true)]
		public bool IsNullAble
		{
			get{return m_isnullable;}
			set{m_isnullable = value;}
		}

		/// <summary>
		/// 字段名
		/// </summary>
		[ReadOnly(true)]
		[Description("字段名")]
		public string Name
		{
			get{return m_name;}
			set{m_name = value;}
		}

		/// <summary>
		/// 字段类型
		/// </summary>
		[Description("字段类型")]
		[ReadOnly(true)]
		public string Type
		{
			get{return m_type;}
			set{m_type = value;}
		}

		/// <summary>
		/// 字段长度
		/// </summary>
		[ReadOnly(true)]
		[Description("字段长度")]
		public int Length
		{
			get{return m_length;}
			set{m_length = value;}
		}
		
	}
}
