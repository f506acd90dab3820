/*
 * Builds a generator by loading an assembly from a file path and constructing the named type with
 * the given constructor arguments. The result is unwrapped from its object handle and cast to
 * IGenerator. Like GeneratorBase, the factory sets up its remoting lease so that it never expires.
 */
using System;
using System.Reflection;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 工厂类
	/// </summary>
	public class GeneratorFactory:MarshalByRefObject
	{
		/// <summary>
		/// Restricts construction to public instance constructors; the arguments passed to Create
		/// choose among them.
		/// </summary>
		private const BindingFlags bfi = BindingFlags.Instance|
			BindingFlags.Public|BindingFlags.CreateInstance;
		
		/// <summary>
		/// constructor
		/// </summary>
		public GeneratorFactory()
		{}

		/// <summary>
		/// 创建
		/// </summary>
		/// <param name="assemblyFile"></param>
		/// <param name="typeName"></param>
		/// <param name="constructArgs"></param>
		/// <returns></returns>
		public IGenerator Create(string assemblyFile, string typeName,
			object[] constructArgs)
		{
			// ignoreCase is false, so typeName must match the full namespace-qualified name
			// exactly. A type that does not implement IGenerator fails at the cast after it has
			// been constructed.
			return
				(IGenerator)Activator.CreateInstanceFrom
				(assemblyFile, typeName, false,
				bfi, null, constructArgs,null, null, null).Unwrap();
		}

		/// <summary>
		/// 服务器上的类，保证永远存在；
		/// </summary>
		public override object InitializeLifetimeService()
		{
			System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)base.InitializeLifetimeService();
			if (lease.CurrentState == System.Runtime.Remoting.Lifetime.LeaseState.Initial)
			{
				lease.InitialLeaseTime = TimeSpan.Zero; // 你需要的一共时间
			}
			return lease;
		}
	}
}
