using System;
using System.Collections;

namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>
    /// UI控件集合
    /// </summary>
    [Serializable]
    public class UIControlCollection : CollectionBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public UIControlCollection()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value">UI控件集合</param>
        public UIControlCollection(UIControlCollection value)
        {
            AddRange(value);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="value">UI控件数组</param>
        public UIControlCollection(UIControl[] value)
        {
            AddRange(value);
        }

        /// <summary>
        /// 索引
        /// </summary>
        public UIControl this[Int32 index]
        {
            get { return (UIControl)List[index]; }
        }

        /// <summary>
        /// 索引
        /// </summary>
        /// <param name="uiControlName">UI控件名称</param>
        /// <returns>UI控件</returns>
        public UIControl this[String uiControlName]
        {
            get
            {
                for (Int32 i = 0; i < List.Count; i++)
                {
                    if (((UIControl)List[i]).Name == uiControlName)
                        return (UIControl)List[i];

                }
                return null;
            }
        }

        /// <summary>
        /// 添加UI控件实例
        /// </summary>
        /// <param name="value">UI控件</param>
        /// <returns>添加后集合中的索引</returns>
        public Int32 Add(UIControl value)
        {
            return List.Add(value);
        }

        /// <summary>
        /// 添加UI控件实例
        /// </summary>
        /// <param name="value">UI控件数组</param>
        public void AddRange(UIControl[] value)
        {
            for (Int32 i = 0; i < value.Length; i++)
            {
                Add(value[i]);
            }
        }

        /// <summary>
        /// 添加UI控件实例
        /// </summary>
        /// <param name="value">UI控件集合</param>
        public void AddRange(UIControlCollection value)
        {
            for (Int32 i = 0; i < value.Count; i++)
            {
                Add((UIControl)value.List[i]);
            }
        }

        /// <summary>
        /// 检查列集合中是否包含指定的 UI控件
        /// </summary>
        /// <param name="value">指定 UI控件</param>
        /// <returns>true:包含; false:不包含</returns>
        public Boolean Contains(UIControl value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// 将整个集合复制到兼容的一维 UI控件数组，从目标数组的指定索引处开始复制
        /// </summary>
        /// <param name="array">用于复制 UI控件的目标数组</param>
        /// <param name="index">array 中从零开始的索引，从此位置开始复制。</param>
        public void CopyTo(UIControl[] array, Int32 index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// 将集合转换为数组
        /// </summary>
        public UIControl[] ToArray()
        {
            UIControl[] uiControls = new UIControl[Count];
            CopyTo(uiControls, 0);
            return uiControls;
        }

        /// <summary>
        /// 返回整个 UI控件集合中某个值的第一个匹配项的从零开始的索引。
        /// </summary>
        /// <param name="value">要在集合中定位的 UI控件</param>
        /// <returns>如果在集合中找到，则为 value 的从零开始的索引；否则为 -1</returns>
        public Int32 IndexOf(UIControl value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// 将 UI控件插入 UI控件集合的指定索引处
        /// </summary>
        /// <param name="index">UI控件集合中基于零的索引，位于此处应插入 UI控件。</param>
        /// <param name="value">要插入的 UI控件</param>
        public void Insert(Int32 index, UIControl value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// 移除集合中指定的 UI控件
        /// </summary>
        /// <param name="value">要移除的 UI控件</param>
        public void Remove(UIControl value)
        {
            List.Remove(value);
        }

        /// <summary>返回用于循环访问 UI控件集合的枚举数</summary>
        /// <returns>用于循环访问集合的枚举数</returns>
        public UIControlCollectionEnumerator GetEnumerator()
        {
            return new UIControlCollectionEnumerator(this);
        }

        /// <summary>
        /// UI控件 枚举器
        /// </summary>
        public class UIControlCollectionEnumerator : IEnumerator
        {
            private IEnumerator _enumerator;
            private IEnumerable _temp;

            /// <summary>构造函数</summary>
            /// <param name="mappings">UI控件集合</param>
            public UIControlCollectionEnumerator(UIControlCollection mappings)
            {
                _temp = (IEnumerable)mappings;
                _enumerator = _temp.GetEnumerator();
            }

            /// <summary>当前对象</summary>
            public UIControl Current
            {
                get { return (UIControl)_enumerator.Current; }
            }

            /// <summary>当前对象</summary>
            object IEnumerator.Current
            {
                get { return _enumerator.Current; }
            }

            /// <summary>移动下一个</summary>
            /// <returns>bool</returns>
            public Boolean MoveNext()
            {
                return _enumerator.MoveNext();
            }

            /// <summary>移动下一个</summary>
            /// <returns>bool</returns>
            Boolean IEnumerator.MoveNext()
            {
                return _enumerator.MoveNext();
            }

            /// <summary>重设枚举器</summary>
            public void Reset()
            {
                _enumerator.Reset();
            }

            /// <summary>重设枚举器</summary>
            void IEnumerator.Reset()
            {
                _enumerator.Reset();
            }
        }
    }
}
