using System;
using System.Collections;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 
	/// </summary>
	public class GeneratorCollection:CollectionBase
	{
		// Methods
		/// <summary>
		/// 
		/// </summary>
		public GeneratorCollection()
		{}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public GeneratorCollection(GeneratorCollection value)
		{
			this.AddRange(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public GeneratorCollection(IGenerator[] value)
		{
			this.AddRange(value);
		}
		
		/// <summary>
		/// Index
		/// </summary>
		public IGenerator this[int index]
		{
			// Items are cast on read, so only IGenerator values should be added.
			get{ return (IGenerator)(List[index]); }
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(IGenerator value)
		{
			return List.Add(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(IGenerator[] value)
		{
			// A null array throws; an empty one adds nothing.
			for (int i = 0; ((i < value.Length) ); i = (i + 1))
				Add(value[i]);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(GeneratorCollection value)
		{
			// Reads the source through its inner List; passing this collection to itself would
			// keep adding without end.
			for ( int i = 0 ; i < value.Count; i++ ) 
				Add( (IGenerator)value.List[i] ) ; 
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(IGenerator value)
		{
			return List.Contains(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(IGenerator[] array, int index)
		{
			List.CopyTo(array, index);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public IGenerator[] ToArray()
		{
			// The array is sized from Count, so an empty collection gives an empty array.
			IGenerator[] arr = new IGenerator[this.Count];
			this.CopyTo(arr,0);
			return arr;
		}			

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(IGenerator value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, IGenerator value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void Remove(IGenerator value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// 集合信息
		/// </summary>
		/// <returns></returns>
		public GeneratorCollectionEnumerator GetEnumerator()
		{
			// The typed enumerator lets foreach yield IGenerator without a cast.
			return new GeneratorCollectionEnumerator(this); 
		}
		
		/// <summary>
		/// The enumerator.
		/// </summary>
		public class GeneratorCollectionEnumerator : IEnumerator
		{
			private IEnumerator _enumerator;
			private IEnumerable _temp;

			/// <summary>
			/// 
			/// </summary>
			/// <param name="mappings"></param>
			public GeneratorCollectionEnumerator(GeneratorCollection mappings)
			{
				// Changing the collection while iterating makes the next MoveNext throw.
				_temp = (IEnumerable)(mappings);
				_enumerator = _temp.GetEnumerator();
			}

			/// <summary>
			/// 当前项
			/// </summary>
			public IGenerator Current
			{
				get{ return (IGenerator)(_enumerator.Current); }
			}

			object IEnumerator.Current
			{
				get{ return _enumerator.Current; }
			}
			
			/// <summary>
			/// 
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				// Both MoveNext members share one inner enumerator.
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
