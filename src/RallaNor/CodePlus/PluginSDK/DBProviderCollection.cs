using System;
using System.Collections;
namespace RallaNor.CodePlus.PluginSDK
{
	
	/// <summary>
	/// Represents a collection of Column mappings.
	/// </summary>
	public class DBProviderCollection: CollectionBase
	{
		// Methods
		/// <summary>
		/// 
		/// </summary>
		public DBProviderCollection()
		{}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public DBProviderCollection(DBProviderCollection value)
		{
			// Copies the references one by one; the source collection must not be null.
			this.AddRange(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public DBProviderCollection(IDBProvider[] value)
		{
			this.AddRange(value);
		}
		
		/// <summary>
		/// Index
		/// </summary>
		public IDBProvider this[int index]
		{
			// Casts on read, so a wrong type can only appear if code adds through the untyped
			// IList of CollectionBase.
			get{ return (IDBProvider)(base.List[index]); }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(IDBProvider value)
		{
			return base.List.Add(value);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(IDBProvider[] value)
		{
			// A null array throws; an empty array adds nothing.
			for (int i = 0; ((i < value.Length) ); i = (i + 1))
			{Add(value[i]);} 
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(DBProviderCollection value)
		{
			// Reads the source through its inner List; adding a collection to itself would keep
			// growing Count while this loop runs.
			for ( int i = 0 ; i < value.Count; i++ ) 
				Add( (IDBProvider)value.List[i] ) ; 
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(IDBProvider value)
		{
			return base.List.Contains(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(IDBProvider[] array, int index)
		{
			base.List.CopyTo(array, index);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public IDBProvider[] ToArray()
		{
			// The array is sized from Count first, so the copy fills it exactly, and an empty
			// collection gives an empty array.
			IDBProvider[] arr = new IDBProvider[this.Count];
			this.CopyTo(arr,0);
			return arr;
		}			

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(IDBProvider value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, IDBProvider value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void Remove(IDBProvider value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// 集合信息
		/// </summary>
		/// <returns></returns>
		public DBProviderCollectionEnumerator GetEnumerator()
		{
			// Returning the typed enumerator lets foreach yield IDBProvider without a cast.
			return new DBProviderCollectionEnumerator(this); 
		}
		
		/// <summary>
		/// The enumerator.
		/// </summary>
		public class DBProviderCollectionEnumerator : IEnumerator
		{
			private IEnumerator _enumerator;
			private IEnumerable _temp;

			/// <summary>
			/// 
			/// </summary>
			/// <param name="mappings"></param>
			public DBProviderCollectionEnumerator(DBProviderCollection mappings)
			{
				// Wraps the enumerator of CollectionBase, so changing the collection while
				// iterating throws on the next MoveNext.
				_temp = (IEnumerable)(mappings);
				_enumerator = _temp.GetEnumerator();
			}

			/// <summary>
			/// 当前项
			/// </summary>
			public IDBProvider Current
			{
				get
				{
					return (IDBProvider)(_enumerator.Current);
				}
			}

			object IEnumerator.Current
			{
				get
				{
					return _enumerator.Current;
				}
			}

			/// <summary>
			/// 
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				// The public and explicit members both forward to the same inner enumerator, so
				// they share one position.
				return _enumerator.MoveNext();
			}

			bool IEnumerator.MoveNext()
			{
				return _enumerator.MoveNext();
			}

			/// <summary>
			/// 
			/// </summary>
			public void Reset()
			{
				_enumerator.Reset();
			}

			void IEnumerator.Reset()
			{
				_enumerator.Reset();
			}
		}
	}
}
