/*
 * A typed list of DatabaseInfo built on CollectionBase. Every member forwards to the protected
 * List and casts on the way out. PluginSectionHandler fills one from the Databases configuration
 * section. PluginManager then filters it into new collections that share the same item objects.
 * The nested enumerator wraps the base list enumerator, so foreach yields DatabaseInfo directly.
 */
using System;
using System.Collections;

namespace RallaNor.CodePlus
{

    /// <summary>
    /// 数据库配置信息集合
    /// </summary>
    public class DatabaseCollection : CollectionBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DatabaseCollection()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DatabaseCollection(DatabaseCollection value)
        {
            // Copies references, not clones, so edits to an item show in both collections; a null
            // argument throws when value.Count is read.
            AddRange(value);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DatabaseCollection(DatabaseInfo[] value)
        {
            // Items are added one at a time in array order; CollectionBase rejects null items with
            // ArgumentNullException.
            AddRange(value);
        }

        /// <summary>
        /// Read-only; to replace an item, use Remove and Insert. An index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DatabaseInfo this[int index]
        {
            get { return ((DatabaseInfo)(List[index])); }
        }

        /// <summary>
        /// 增加数据库配置信息
        /// </summary>
        public int Add(DatabaseInfo value)
        {
            // Returns the new item's position, e.g. 2 when two items were already present.
            return (List.Add(value));
        }

        /// <summary>
        /// 增加数据库配置信息集合
        /// </summary>
        public void AddRange(DatabaseInfo[] value)
        {
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// 增加数据库配置信息集合
        /// </summary>
        public void AddRange(DatabaseCollection value)
        {
            // value.List is reachable because the protected member belongs to the same class;
            // items come out in the source order.
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                this.Add(((DatabaseInfo)(value.List[i])));
            }
        }

        /// <summary>
        /// 是否包含指定数据库配置
        /// </summary>
        public bool Contains(DatabaseInfo value)
        {
            // DatabaseInfo does not override Equals, so Contains, IndexOf and Remove match by
            // reference: a separate instance with the same Name is not found.
            return (List.Contains(value));
        }

        /// <summary>
        /// 复制到新的集合
        /// </summary>
        public void CopyTo(DatabaseInfo[] array, int index)
        {
            ((ICollection)(List)).CopyTo(array, index);
        }

        /// <summary>
        /// 转换为数组
        /// </summary>
        public DatabaseInfo[] ToArray()
        {
            // The array is sized to Count, so an empty collection yields a zero-length array
            // rather than null.
            DatabaseInfo[] arr = new DatabaseInfo[this.Count];
            this.CopyTo(arr, 0);
            return arr;
        }

        /// <summary>
        /// 获取指定位置
        /// </summary>
        public int IndexOf(DatabaseInfo value)
        {
            // Returns -1 when the item is absent.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// 插入指定数据库配置
        /// </summary>
        public void Insert(int index, DatabaseInfo value)
        {
            // index may equal Count, which appends; anything larger throws.
            List.Insert(index, value);
        }

        /// <summary>
        /// 移除指定数据库配置
        /// </summary>
        public void Remove(DatabaseInfo value)
        {
            List.Remove(value);
        }

        /// <summary>
        /// 枚举
        /// </summary>
        public new DatabaseCollectionEnumerator GetEnumerator()
        {
            // "new" hides CollectionBase.GetEnumerator only when the static type is
            // DatabaseCollection; through IEnumerable the untyped base enumerator is used.
            return new DatabaseCollectionEnumerator(this);
        }

        /// <summary>
        /// 数据库配置信息枚举
        /// </summary>
        public class DatabaseCollectionEnumerator : IEnumerator
        {
            /// <summary>
            /// The underlying list enumerator; adding or removing items while it is in use makes
            /// its next MoveNext throw InvalidOperationException.
            /// </summary>
            IEnumerator _enumerator;
            IEnumerable _temp;

            /// <summary>
            /// 构造函数
            /// </summary>
            public DatabaseCollectionEnumerator(DatabaseCollection mappings)
            {
                // Casting to IEnumerable calls the base GetEnumerator, not the hiding typed one,
                // which would otherwise recurse back into this constructor.
                this._temp = ((IEnumerable)(mappings));
                this._enumerator = _temp.GetEnumerator();
            }

            public DatabaseInfo Current
            {
                // Reading before the first MoveNext or after the last one returns false throws, as
                // the wrapped enumerator does.
                get { return ((DatabaseInfo)(_enumerator.Current)); }
            }

            object IEnumerator.Current
            {
                get { return _enumerator.Current; }
            }

            /// <summary>
            /// Public and explicit forms both forward, so callers without an interface cast can
            /// still drive the enumerator.
            /// </summary>
            public bool MoveNext()
            {
                return _enumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return _enumerator.MoveNext();
            }

            public void Reset()
            {
                // Puts the position back before the first item; the next MoveNext returns the
                // first item again.
                _enumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                _enumerator.Reset();
            }
        }
    }
}
