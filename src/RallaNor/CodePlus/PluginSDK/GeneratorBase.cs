/*
 * Base class for generators that can be reached across application domains. It keeps a
 * GeneratorProperties reference and offers string helpers for changing the case of the first
 * letter and for taking the last dot-separated segment of a type name.
 */
using System;
using System.Windows.Forms;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 所有皮肤生成器均需继承自此类
	/// </summary>
	public class GeneratorBase:MarshalByRefObject
	{
		private GeneratorProperties gp;

		/// <summary>
		/// 指定该代码生成器的属性
		/// </summary>
		public GeneratorProperties GeneratorProperties
		{
			get{return gp;}
			set{gp = value;}
		}
		/// <summary>
		/// 覆盖生命周期控制，保证一直存活；因为不销毁。
		/// </summary>
		public override object InitializeLifetimeService()
		{
			System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
			if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
			{
				// Only a lease still in its Initial state may be changed; in .NET remoting a zero
				// initial lease time means the object never expires.
				lease.InitialLeaseTime = TimeSpan.Zero; // 你需要的一共时间
			}
			return lease;
		}

		#region 其他功能
		/// <summary>
		/// 首字母大写
		/// </summary>
		/// <param name="letter"></param>
		/// <returns></returns>
		protected string UpperFirstLetter(string letter)
		{
			string returnValue = letter;
			// ToCharArray(0,1) needs at least one character, so both empty and null strings throw.
			// Only ASCII a to z is changed, so "_id" comes back unchanged. Example: "userName"
			// becomes "UserName".
			char tmp = letter.ToCharArray(0,1)[0];
			if (tmp >= 'a' && tmp <= 'z')
			{
				returnValue = letter.Substring(0,1).ToUpper();
				returnValue += (letter.Substring(1, letter.Length - 1));
			}
			return returnValue;
		}
		/// <summary>
		/// 首字母是否大写
		/// </summary>
		/// <param name="letter"></param>
		/// <returns></returns>
		protected bool FirstLetterIsUpper(string letter)
		{
			bool returnValue = false;
			char tmp = letter.ToCharArray(0,1)[0];
			// Only ASCII A to Z counts as upper case, so an accented capital gives false; an empty
			// string throws, as in UpperFirstLetter.
			if (tmp >= 'A' && tmp <= 'Z')
			{
				returnValue = true;
			}
			return returnValue;
		}
		/// <summary>
		/// 首字母小写
		/// </summary>
		/// <param name="letter"></param>
		/// <returns></returns>
		protected string LowerFirstLetter(string letter)
		{
			string returnValue = letter;
			char tmp = letter.ToCharArray(0,1)[0];
			// Mirror of UpperFirstLetter: "UserName" becomes "userName", and any other first
			// character passes through unchanged.
			if (tmp >= 'A' && tmp <= 'Z')
			{
				returnValue = letter.Substring(0,1).ToLower();
				returnValue += (letter.Substring(1, letter.Length - 1));
			}
			return returnValue;
		}

		/// <summary>
		/// 根据类的全名，返回类名
		/// </summary>
		/// <param name="fullClassName"></param>
		/// <returns></returns>
		protected string GetDirectClassName(string fullClassName)
		{
			string[] names;
			// Trims before splitting. "System.Collections.ArrayList" gives "ArrayList", a name
			// with no dot comes back whole, and a trailing dot gives an empty string.
			names = fullClassName.Trim().Split(new Char[]{'.'});
			return names[names.Length - 1];
		}
		#endregion
	}
}
