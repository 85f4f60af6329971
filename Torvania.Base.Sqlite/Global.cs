/*
 * Keeps the id, page number, page count and list type of the current render in static fields.
 * Every caller in the process therefore shares one set of values. Indexa sets them before each
 * page it generates, and LableProcessing reads them back when it fills the article list label.
 */
using System;

namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// 公共变量
    /// </summary>
    public  class Global
    {
        private static string id;
        /// <summary>
        /// Pages counts from 1. Allpages starts at 0 until a render sets it.
        /// </summary>
        private static int pages = 1;
        private static int allpages = 0;
        private static string type;
        /// <summary>
        /// 当前ID
        /// </summary>
        public static string Id { get { return id; } set { id = value; } }
        /// <summary>
        /// 页码
        /// </summary>
        public static int Pages { get { return pages; } set { pages = value; } }
        /// <summary>
        /// 所有载入页码
        /// </summary>
        public static int Allpages { get { return allpages; } set { allpages = value; } }
        /// <summary>
        /// 文章列表类型
        /// </summary>
        public static string Type { get {return type;} set {type = value;} }

    }
}
