/*
 * A typed list of GeneratorBaseInfo built on CollectionBase. Every member forwards to the
 * protected List, and reads cast the stored object back to GeneratorBaseInfo. PluginSectionHandler
 * builds one from the GeneratorBase section. PluginManager.GetGeneratorCodeBases copies into a
 * fresh collection the entries whose DatabaseType equals a given string, and those entries are the
 * same objects. A nested enumerator gives foreach typed access.
 */
using System;
using System.Collections;

namespace RallaNor.CodePlus
{

    /// <summary>
    /// 代码模板信息集合(通用)
    /// </summary>
    public class GeneratorBaseCollection : CollectionBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneratorBaseCollection()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneratorBaseCollection(GeneratorBaseCollection value)
        {
            // Shares the source's items by reference; a null source throws as soon as its Count is
            // read.
            AddRange(value);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value">代码模板信息(通用)</param>
        public GeneratorBaseCollection(GeneratorBaseInfo[] value)
        {
            // Adds the array's items in order; a null array throws on value.Length.
            AddRange(value);
        }

        /// <summary>
        /// There is no setter; an index below 0 or at or past Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GeneratorBaseInfo this[int index]
        {
            get { return ((GeneratorBaseInfo)(List[index])); }
        }

        /// <summary>
        /// 增加代码模板信息(通用)
        /// </summary>
        public int Add(GeneratorBaseInfo value)
        {
            // The return value is the zero-based position of the added item, equal to the Count
            // before the call.
            return (List.Add(value));
        }

        /// <summary>
        /// 增加代码模板信息集合(通用)
        /// </summary>
        public void AddRange(GeneratorBaseInfo[] value)
        {
            for (int i = 0; (i < value.Length); i = (i + 1))
            {
                // Each item passes through Add, so the base class's null check applies to every
                // element.
                this.Add(value[i]);
            }
        }

        /// <summary>
        /// 增加代码模板信息集合(通用)
        /// </summary>
        public void AddRange(GeneratorBaseCollection value)
        {
            for (int i = 0; (i < value.Count); i = (i + 1))
            {
                // The base List is cast back to GeneratorBaseInfo, which holds because this class
                // only adds that type.
                this.Add(((GeneratorBaseInfo)(value.List[i])));
            }
        }

        /// <summary>
        /// 是否包含指定代码模板
        /// </summary>
        public bool Contains(GeneratorBaseInfo value)
        {
            // GeneratorBaseInfo has no Equals override, so matching is by object identity, not by
            // class name or file name.
            return (List.Contains(value));
        }

        /// <summary>
        /// 复制到新的集合
        /// </summary>
        public void CopyTo(GeneratorBaseInfo[] array, int index)
        {
            ((ICollection)(List)).CopyTo(array, index);
        }

        /// <summary>
        /// 转换为数组
        /// </summary>
        public GeneratorBaseInfo[] ToArray()
        {
            // The array length equals Count at the time of the call; later changes to the
            // collection do not affect it.
            GeneratorBaseInfo[] arr = new GeneratorBaseInfo[this.Count];
            this.CopyTo(arr, 0);
            return arr;
        }

        /// <summary>
        /// 获取指定位置
        /// </summary>
        public int IndexOf(GeneratorBaseInfo value)
        {
            // Returns -1 when no item is that same object.
            return (List.IndexOf(value));
        }

        /// <summary>
        /// 插入指定代码模板
        /// </summary>
        public void Insert(int index, GeneratorBaseInfo value)
        {
            // Valid positions run from 0 to Count; Count places the item last.
            List.Insert(index, value);
        }

        /// <summary>
        /// 移除指定代码模板
        /// </summary>
        public void Remove(GeneratorBaseInfo value)
        {
            // Removes the first entry that is the same object.
            List.Remove(value);
        }

        /// <summary>
        /// 枚举
        /// </summary>
        public new GeneratorBaseCollectionEnumerator GetEnumerator()
        {
            // Hides the base method only for variables typed as this collection; through
            // IEnumerable, callers get the plain base enumerator.
            return new GeneratorBaseCollectionEnumerator(this);
        }

        /// <summary>
        /// 代码模板信息(通用)枚举
        /// </summary>
        public class GeneratorBaseCollectionEnumerator : IEnumerator
        {
            /// <summary>
            /// The wrapped base enumerator; it becomes invalid once the collection changes.
            /// </summary>
            IEnumerator _enumerator;
            IEnumerable _temp;

            /// <summary>
            /// 构造函数
            /// </summary>
            public GeneratorBaseCollectionEnumerator(GeneratorBaseCollection mappings)
            {
                // The IEnumerable cast selects CollectionBase.GetEnumerator rather than the typed
                // method above, which would construct another one of these.
                this._temp = ((IEnumerable)(mappings));
                this._enumerator = _temp.GetEnumerator();
            }

            public GeneratorBaseInfo Current
            {
                // The cast gives typed access; reading before MoveNext or after the end throws.
                get { return ((GeneratorBaseInfo)(_enumerator.Current)); }
            }

            object IEnumerator.Current
            {
                get { return _enumerator.Current; }
            }

            public bool MoveNext()
            {
                // Returns false once past the last item; an empty collection returns false on the
                // first call.
                return _enumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return _enumerator.MoveNext();
            }

            public void Reset()
            {
                // Returns to the start so the items can be walked again.
                _enumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                _enumerator.Reset();
            }
        }
    }
}
