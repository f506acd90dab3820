using System;
using System.Collections;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 列属性集合
	/// </summary>
	[Serializable()]
	public class DBColumnPropertiesCollection: CollectionBase
	{

		/// <summary>
		/// 
		/// </summary>
		public DBColumnPropertiesCollection()
		{}

		/// <summary>
		/// 索引
		/// </summary>
		public DBColumnProperties this[int index]
		{
			get
			{
				return (DBColumnProperties)List[index];
			}
		}

		/// <summary>
		/// 索引
		/// </summary>
		public DBColumnProperties this[string columnName]
		{
			get
			{
				// Linear search by exact, case-sensitive column name; the first match wins when
				// names repeat, and null is returned when none match.
				for(int i=0; i<List.Count; i++)
				{
					// An entry whose DBColumnInfo is null throws here.
					if(((DBColumnProperties)List[i]).DBColumnInfo.Name == columnName)
					{
						return (DBColumnProperties)List[i];
					}
				}
				return null;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		public DBColumnPropertiesCollection Items
		{
			get{return this;}
		}
		
		/// <summary>
		/// 添加列
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(DBColumnProperties value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// 批量添加
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int AddRange(DBColumnProperties[] value)
		{
			// As in the column collection, the result is the sum of the indexes, for example 0 + 1
			// + 2 = 3 for three items added to an empty collection.
			int total = 0;
			foreach(DBColumnProperties phcInc in value)
			{
				total = total + List.Add(phcInc);
			}
			return total;
		}
		
		/// <summary>
		/// 索引
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(DBColumnProperties value)
		{
			return List.IndexOf(value);
		}


		/// <summary>
		/// 插入
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, DBColumnProperties value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 是否包含
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(DBColumnProperties value)
		{
			return List.Contains(value);
		}


		/// <summary>
		/// 移除指定列
		/// </summary>
		/// <param name="value"></param>
		public void Remove(DBColumnProperties value)
		{
			List.Remove(value);
		}
	}
}
