using System;
using System.Collections;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// ColumnCollection 的摘要说明。
	/// </summary>
	[Serializable()]
	public class DBColumnCollection:CollectionBase
	{
		/// <summary>
		/// 索引
		/// </summary>
		public DBColumn this[int index]
		{
			get
			{
				return (DBColumn)List[index];
			}
		}
		/// <summary>
		/// 获取列集合
		/// </summary>
		public DBColumnCollection Items
		{
			get{return this;}
		}

		/// <summary>
		/// 获取标记为Selected=true的列集合
		/// </summary>
		public DBColumnCollection SelectedItems
		{
			get
			{
				// Builds a new collection on every read, so adding to or removing from the result
				// never changes this collection; the columns themselves are shared.
				DBColumnCollection tmp = new DBColumnCollection();

				for(int i=0; i<List.Count; i++)
				{
					if(((DBColumn)List[i]).Selected)
					{
						tmp.Add((DBColumn)List[i]);
					}
				}

				return tmp;
			}
		}
			
		/// <summary>
		/// 添加一列
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(DBColumn value)
		{
			return List.Add(value);
		}

		/// <summary>
		/// 列集合
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int AddRange(DBColumn[] value)
		{
			// Returns the sum of the indexes List.Add reports, not a count: adding two columns to
			// an empty collection returns 0 + 1 = 1.
			int total = 0;
			// A null array throws before anything is added.
			foreach(DBColumn phcInc in value)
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
		public int IndexOf(DBColumn value)
		{
			return List.IndexOf(value);
		}


		/// <summary>
		/// 插入列
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, DBColumn value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 是否包含
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(DBColumn value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// 移除列
		/// </summary>
		/// <param name="value"></param>
		public void Remove(DBColumn value)
		{
			List.Remove(value);
		}
	}
}
