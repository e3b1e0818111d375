using System.Collections.Generic;

namespace SystemHelpLibrary.Common
{
    /// <summary>
    /// 栏目
    /// </summary>
    public class Course
    {
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string Name;

        /// <summary>
        /// 栏目分类
        /// </summary>
        public string Sign;

        /// <summary>
        /// 启用状态
        /// </summary>
        public bool IsActive;

        /// <summary>
        /// 所属栏目
        /// </summary>
        public string ParentName;

        /// <summary>
        /// 启用状态
        /// </summary>
        public string Status;

        /// <summary>
        /// 栏目Code
        /// </summary>
        public string Sn;

        /// <summary>
        /// 栏目图片列表字符串
        /// </summary>
        public string List;

        /// <summary>
        /// 栏目样式
        /// </summary>
        public string Css;
    }
}
