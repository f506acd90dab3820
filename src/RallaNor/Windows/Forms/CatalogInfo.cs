/*
 * Holds one tree entry's values, flagged as a catalog or not, in public get/set properties over
 * private fields, with no checks on any value. System.ComponentModel attributes put every property
 * under one category with a description, and mark IsCatalog, Id, Code and Ordinal read-only for
 * property editors.
 */
using System.ComponentModel;

namespace RallaNor.Windows.Forms
{
	/// <summary>
	/// 分类目录信息
	/// </summary>
	public class CatalogInfo
	{
        private string id;
        /// <summary>
        /// 是否目录
        /// </summary>
        [DescriptionAttribute("是否目录")]
        [CategoryAttribute("生成器树")]
        [ReadOnly(true)]
        public bool IsCatalog
        {
            get{return isCatalog;}
            // ReadOnly(true) only limits property editors; code can still assign through this
            // public setter.
            set{isCatalog=value;}
        }

		/// <summary>
		/// ID值
		/// </summary>
		[CategoryAttribute("生成器树"),
        ReadOnly(true),
        DescriptionAttribute("ID值")]
		public string Id
		{
			get{return id;}
			// Null or empty values are stored as given.
			set{id=value;}
		}
        private string code;
		/// <summary>
		/// 编码
		/// </summary>
		[CategoryAttribute("生成器树"),
        ReadOnly(true),
        DescriptionAttribute("编码")]
		public string Code
		{
			get{return code;}
			set{code=value;}
		}
        private string name;
		/// <summary>
		/// 显示名称
		/// </summary>
		[DescriptionAttribute("显示名称")]
        [CategoryAttribute("生成器树")]
		public string Name
		{
			get{return name;}
			set{name=value;}
		}
        private int ordinal;
		/// <summary>
		/// 排序
		/// </summary>
		[DescriptionAttribute("排序")]
        [CategoryAttribute("生成器树")]
        [ReadOnly(true)]
		public int Ordinal
		{
			get{return ordinal;}
			// Any int is accepted, including negatives and duplicates.
			set{ordinal=value;}
		}
        /// <summary>
        /// Declared after its property; field placement does not affect behaviour.
        /// </summary>
        private bool isCatalog;
		/// <summary>
		/// 附加信息
		/// </summary>
		[CategoryAttribute("生成器树"),
        DescriptionAttribute("附加信息")]
		public string Tag
		{
			get{return tag;}
			set{tag=value;}
		}
        private string tag;
		/// <summary>
		/// 构造函数
		/// </summary>
		public CatalogInfo()
		{
		}
	}
}
