/*
 * Holds one piece of generated code as four independent settable values: the code text, the
 * highlighting mode name, whether it can be run directly against a database, and the default file
 * extension used when it cannot. The XmlInclude on the interface names the concrete class for XML
 * serialization. Nothing ties CanDirectExecuteToDb to FileDefaultExt; each is stored exactly as
 * assigned, including null.
 */
using System;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 用于表示通过界面操作并实际生成的代码
	/// </summary>
	[System.Xml.Serialization.XmlInclude(typeof(CodeContent))]
	public interface ICodeContent
	{
		/// <summary>
		/// 高亮显示模式，如：CSHARP
		/// </summary>
		string HighlightingMode{get;set;}

		/// <summary>
		/// 代码内容
		/// </summary>
		string Value{get;set;}

		/// <summary>
		/// 能否直接通过执行SQL语句执行，如果能直接执行则保存在数据库中，否则支持保存成扩展名相应的文件类型（如.cs保存成c#类或Web Form类）
		/// </summary>
		bool CanDirectExecuteToDb{get;set;}

		/// <summary>
		/// 不能直接通过执行SQL语句执行返回的缺省文件类型
		/// 类型：.cs，返回.cs类（支持c#类，web form类等）<br>
		/// 类型：.sql，返回.sql记码，支持sp，udf，view
		/// </summary>
		string FileDefaultExt{get;set;}
	}

	/// <summary>
	/// 对实现CodeContent接口的类的实例化
	/// </summary>
	[Serializable()]
	public class CodeContent:ICodeContent
	{
		private string m_value;
		private bool m_canDirectExecuteToDb;
		private string m_fileExt;
		private string m_HighlightingMode;
		public string HighlightingMode{
			get{return m_HighlightingMode;}
			set{m_HighlightingMode = value;}
		}
		public string Value
		{
			get{return m_value;}
			set{m_value = value;}
		}

		public bool CanDirectExecuteToDb
		{
			get{return m_canDirectExecuteToDb;}
			set{m_canDirectExecuteToDb = value;}
		}


		public string FileDefaultExt
		{
			get{return m_fileExt;}
			set{m_fileExt = value;}
		}
	}
}
