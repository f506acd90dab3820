using System;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 属性修改事件传递参数
	/// </summary>
	public class GeneratorPropertiesChangedArgs:EventArgs
	{
		private string m_changedPropName;
		private object m_oldValue;
		private object m_newValue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="changedProp"></param>
		/// <param name="oldvalue"></param>
		/// <param name="newvalue"></param>
		public GeneratorPropertiesChangedArgs(string changedProp, object oldvalue, object newvalue)
		{
			// The argument order is name, old value, new value, while the fields are assigned new
			// before old.
			this.m_changedPropName = changedProp;
			this.m_newValue = newvalue;
			this.m_oldValue = oldvalue;
		}

		/// <summary>
		/// 被修改的属性
		/// </summary>
		public string ChangedPropName
		{
			// All members are settable, so a handler can change the arguments that later handlers
			// will see.
			get{return this.m_changedPropName;}
			set{this.m_changedPropName = value;}
		}
		/// <summary>
		/// 旧值
		/// </summary>
		public object OldValue
		{
			get{return this.m_oldValue;}
			set{this.m_oldValue = value;}
		}
		/// <summary>
		/// 新值
		/// </summary>
		public object NewValue
		{
			get{return this.m_newValue;}
			set{this.m_newValue = value;}
		}
	}
}
