/*
 * Keeps an ordered list of ExtendParams and presents each entry to a property grid as if it were a
 * property of the collection itself. GetProperties builds one
 * ExtendParamsCollectionPropertyDescriptor per index, named "#0", "#1" and so on. Each descriptor
 * shows its entry's Name and Description as the label and help text, and reads and writes that
 * entry's Value. Descriptors hold an index rather than the entry, so one built before an insert or
 * removal points at whatever entry later sits at that index. Typed enumeration and lookups by
 * position or by name sit alongside.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 扩展参数集合
	/// </summary>
	[Serializable()]
	public class ExtendParamsCollection:CollectionBase, ICustomTypeDescriptor
	{		
		// Methods
		/// <summary>
		/// 
		/// </summary>
		public ExtendParamsCollection()
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public ExtendParamsCollection(ExtendParamsCollection value)
		{
			// Copies references, not entries: both collections then share the same ExtendParams
			// objects, so a Value change made through one shows in the other.
			this.AddRange(value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public ExtendParamsCollection(ExtendParams[] value)
		{
			this.AddRange(value);
		}
		
		/// <summary>
		/// Index
		/// </summary>
		public ExtendParams this[int index]
		{
			// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the underlying
			// list.
			get{ return (ExtendParams)List[index]; }
		}

		/// <summary>
		/// Index
		/// </summary>
		public ExtendParams this[string extendParamsName]
		{
			get
			{
				// Linear search using ordinal, case-sensitive string equality; when names repeat,
				// the first entry in list order wins.
				for(int i=0; i<List.Count; i++)
				{
					if(((ExtendParams)List[i]).Name == extendParamsName)
					{
						return (ExtendParams)List[i];
					}
				}

				// A name that matches nothing yields null rather than an exception, so callers
				// must check the result.
				return null;
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(ExtendParams value)
		{
			return List.Add(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(params ExtendParams[] value)
		{
			// Entries go in one at a time through Add, in array order; a null array throws when
			// Length is read.
			for (int i = 0; ((i < value.Length) ); i = (i + 1))
			{Add(value[i]);} 
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void AddRange(ExtendParamsCollection value)
		{
			// Reads the source's inner list by position and adds the same objects, so the entries
			// end up shared rather than duplicated.
			for ( int i = 0 ; i < value.Count; i++ ) 
				Add( (ExtendParams)value.List[i] ) ; 
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(ExtendParams value)
		{
			return List.Contains(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo(ExtendParams[] array, int index)
		{
			// The array needs room from index onward for every entry; otherwise the underlying
			// list throws.
			List.CopyTo(array, index);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public ExtendParams[] ToArray()
		{
			ExtendParams[] arr = new ExtendParams[this.Count];
			// Sized to Count so the copy fills it exactly; an empty collection gives an empty
			// array.
			this.CopyTo(arr,0);
			return arr;
		}			

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(ExtendParams value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, ExtendParams value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="value"></param>
		public void Remove(ExtendParams value)
		{
			List.Remove(value);
		}

		/// <summary>
		/// 集合信息
		/// </summary>
		/// <returns></returns>
		public ExtendParamsCollectionEnumerator GetEnumerator()
		{
			// Hides CollectionBase's untyped GetEnumerator, so foreach over this type yields
			// ExtendParams values directly.
			return new ExtendParamsCollectionEnumerator(this); 
		}

		#region ICustomTypeDescriptor 成员

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public String GetClassName()
		{
			// These descriptor members pass true for noCustomTypeDesc, so TypeDescriptor reads the
			// class's own metadata instead of calling back into this implementation, which would
			// recurse.
			return TypeDescriptor.GetClassName(this, true);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

			

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public TypeConverter GetConverter()
		{
		
			return TypeDescriptor.GetConverter(this, true);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}


		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="editorBaseType"></param>
		/// <returns></returns>
		public Object GetEditor(Type editorBaseType)
		{
			// Ignores editorBaseType and returns the editor registered for string, whatever kind
			// of editor is requested.
			return TypeDescriptor.GetEditor(typeof(string), typeof(string));
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="pd"></param>
		/// <returns></returns>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{//here we are interesting in the ExtendParamsCollection object instance
			return this;
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="attributes"></param>
		/// <returns></returns>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Attribute filters are ignored, so every entry is listed whatever filter the grid
			// passes.
			return GetProperties();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public PropertyDescriptorCollection GetProperties()
		{

			// Create a PropertyDescriptor collection.
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);

			// Example: three entries give the descriptors "#0", "#1" and "#2", which the grid
			// labels with the entries' Name values.
			for(int i=0; i<List.Count; i++)
			{
				ExtendParamsCollectionPropertyDescriptor pd = new ExtendParamsCollectionPropertyDescriptor(this, i);
				pdc.Add(pd);
			}
			return pdc;
		}

		#endregion
				
		/// <summary>
		/// The enumerator.
		/// </summary>
		public class ExtendParamsCollectionEnumerator : IEnumerator
		{
			/// <summary>
			/// _enumerator is the list's own enumerator, and every member below forwards to it;
			/// _temp keeps the collection it came from.
			/// </summary>
			private IEnumerator _enumerator;
			private IEnumerable _temp;
			
			/// <summary>
			/// 
			/// </summary>
			/// <param name="mappings"></param>
			public ExtendParamsCollectionEnumerator(ExtendParamsCollection mappings)
			{
				// The cast reaches CollectionBase's interface GetEnumerator rather than the typed
				// one above, which would build another wrapper. Changing the list during
				// enumeration makes the next MoveNext throw InvalidOperationException.
				_temp = (IEnumerable)(mappings);
				_enumerator = _temp.GetEnumerator();
			}

			/// <summary>
			/// 当前项
			/// </summary>
			public ExtendParams Current
			{
				// Valid only after MoveNext has returned true.
				get{ return (ExtendParams)(_enumerator.Current); }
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

	/// <summary>
	/// 
	/// </summary>
	internal class ExtendParamsCollectionPropertyDescriptor : PropertyDescriptor 
	{ 
		/// <summary>
		/// The descriptor stores no copy of the entry's data, so every read and write goes to
		/// whatever entry currently sits at index.
		/// </summary>
		private ExtendParamsCollection collection = null; 
		private int index = -1; 

		/// <summary>
		/// Naming by position keeps descriptor names unique even when entries share a Name; the
		/// Name override returns the same string.
		/// </summary>
		public ExtendParamsCollectionPropertyDescriptor(ExtendParamsCollection coll, int idx) : 
			base("#"+idx.ToString(), null) 
		{ 
			this.collection = coll; 
			this.index = idx; 
		} 

		public override AttributeCollection Attributes 
		{ 
			get 
			{ 
				// An empty attribute set gives these rows no category, read-only or browsable
				// settings of their own.
				return new AttributeCollection(null); 
			} 
		} 

		/// <summary>
		/// Reports that the value can be reset, while ResetValue below leaves the value as it is.
		/// </summary>
		public override bool CanResetValue(object component) 
		{ 
			return true; 
		} 

		public override Type ComponentType 
		{ 
			get 
			{ 
				return collection.GetType();
			} 
		} 

		public override string DisplayName 
		{ 
			get 
			{ 
				// An index that falls past the end after removals makes this lookup throw, and the
				// same holds for Description, GetValue, PropertyType and SetValue.
				ExtendParams ep = this.collection[index]; 
				return ep.Name; 
			} 
		} 
		
		public override string Description 
		{ 
			get 
			{ 
				ExtendParams ep = this.collection[index]; 
				return ep.Description;
			} 
		}

		public override object GetValue(object component) 
		{ 
			// The component argument is not consulted; the value always comes from the collection
			// given at construction.
			return this.collection[index].Value; 
		} 

		public override  bool IsReadOnly 
		{ 
			get 
			{ 
				return false;
			} 
		} 

		public override string Name 
		{ 
			get 
			{ 
				return "#"+index.ToString(); 
			} 
		} 

		public override Type PropertyType 
		{ 
			get 
			{ 
				// Reports the entry's runtime type, ExtendParams, so the grid picks up
				// ExtendParamsConverter from that class's TypeConverter attribute, although
				// GetValue returns the string Value.
				return this.collection[index].GetType();
			} 
		} 

		public override void ResetValue(object component) 
		{ 
		} 

		public override bool ShouldSerializeValue(object component) 
		{ 
			return true; 
		} 

		public override void SetValue(object component, object value) 
		{
			// Stores value.ToString(), so any object becomes text; a null value throws before
			// anything is stored.
			this.collection[index].Value = value.ToString(); 
		} 
	} 
}
