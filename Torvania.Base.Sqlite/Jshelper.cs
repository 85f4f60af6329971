/*
 * Writes a script into the current HTTP response that makes the browser reload the page.
 */
using System.Web;

namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// js页面处理
    /// </summary>
    public class Jshelper
    {
        /// <summary>
        /// 页面刷新
        /// </summary>
        public void PageUpload()
        {
            HttpContext.Current.Response.Write("<script>window.location.reload(); </script>");
        }
    }
}
