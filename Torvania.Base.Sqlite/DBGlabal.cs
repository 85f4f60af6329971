/*
 * Serves a small site backed by SQLite: it reads the single-row webinfo and webconfig settings,
 * menus, links and articles, and turns them into HTML fragments for front pages, static-page
 * generation and the admin menu screen. It also performs admin writes such as adding, editing,
 * reordering and deleting rows. Queries are composed strings handed to the inherited
 * SqliteDBHelper calls (GetSqlStrSource, SqlDataTable, ExecuteSql, ExecuteReader,
 * SQLiteDataAdapter), with user text passed through SqlText and most ids through SqlId first.
 * Multi-column results come back through ExecuteSqlToArrayList as one flat list of strings, so
 * callers read fixed positions or id/name pairs. Article-detail and menu-page helpers take the
 * current id from the static Global.Id and paging from Global.Pages and Global.Allpages, which
 * must be set before they run; admin login issues a Forms-authentication ticket cookie that
 * AdminIsLogin later decrypts.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using System.Data.SQLite;
using System.Collections;
using System.Web.Security;

namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// 项目中公用方法及链接访问类
    /// </summary>
    public class DBGlabal : SqliteDBHelper
    {
        #region 全局变量
        /// <summary>
        /// Used only by AddMenuDB, whose insert runs only when mysafe.SqlStr accepts the menu name.
        /// </summary>
        private Safe mysafe = new Safe();
        /// <summary>
        /// Supplies GetUnixTime for the addtime of new articles and OutSystemTime for rendering
        /// that stored time in ArticlesTime.
        /// </summary>
        private PublicMethods myPM = new PublicMethods();
        private Global myglobal = new Global();
        #endregion
        #region 首页静态语句
        /// <summary>
        /// 获取网站LOGO名称
        /// </summary>
        /// <returns>网站LOGO名称</returns>
        public string WebLogoName()
        {
            // webconfig and webinfo each hold one settings row, id 1; the column name passed here
            // is a fixed literal, which WebConfig_Select places directly into the query.
            return WebConfig_Select("logoname");
        }

        /// <summary>
        /// 获取网站SITENAME名称
        /// </summary>
        /// <returns>网站sitename名称</returns>
        public string WebSiteName()
        {
            return WebInfo_Select("websitename");
        }

        /// <summary>
        /// 获取网站模板名称
        /// </summary>
        /// <returns>网站模板名称</returns>
        public string WebTemplatePath()
        {
            return WebConfig_Select("templatepath");
        }

        /// <summary>
        /// 查询网站模板下的文件
        /// </summary>
        /// <returns>..Template文件目录</returns>
        public string WebTemplatePath_True()
        {
            // MapPath resolves "../" against the current request's path, so the folder found
            // depends on which page calls this, and a live HttpContext is required.
            return HttpContext.Current.Server.MapPath("../" + WebTemplatePath());
        }
        /// <summary>
        /// 获取网站ICO的名称
        /// </summary>
        /// <returns>网站ICO的名称</returns>
        public string WebIco()
        {
            return WebConfig_Select("iconame");
        }
        /// <summary>
        /// 获取网站KeyWords
        /// </summary>
        /// <returns>网站KeyWords</returns>
        public string WebKeyWords()
        {
            return WebInfo_Select("keywords");

        }

        /// <summary>
        /// 获取网站description
        /// </summary>
        /// <returns>网站description</returns>
        public string WebDescription()
        {

            return WebInfo_Select("description");

        }

        /// <summary>
        /// 获取网站copyright
        /// </summary>
        /// <returns>网站copyright</returns>
        public string WebCopyright()
        {
            return WebInfo_Select("copyright");

        }
        public string WebAuthor()
        {
            // Reads the same websitename column as WebSiteName, so the author text equals the site
            // name; MenuAuthor appends this to the menu name.
            return WebInfo_Select("websitename");
        }

        /// <summary>
        /// 获取网站phone
        /// </summary>
        /// <returns>网站phone</returns>
        public string WebPhone()
        {
            return WebInfo_Select("phone");
        }

        /// <summary>
        /// 获取网站allphone
        /// </summary>
        /// <returns>网站allphone</returns>
        public string WebAllPhone()
        {
            return WebInfo_Select("allphone");
        }

        /// <summary>
        /// 获取网站postcode
        /// </summary>
        /// <returns>网站postcode</returns>

        public string WebPostCode()
        {
            return WebInfo_Select("postcode");

        }

        /// <summary>
        /// 获取网站address
        /// </summary>
        /// <returns>网站address</returns>
        public string WebAddress()
        {
            return WebInfo_Select("address");

        }

        /// <summary>
        /// 获取网站QQ
        /// </summary>
        /// <returns>网站QQ</returns>
        public string WebQQ()
        {
            return WebInfo_Select("QQ");

        }

        /// <summary>
        /// 获取网站公司名称
        /// </summary>
        /// <returns>网站公司名称</returns>
        public string WebCompanyName()
        {
            return WebInfo_Select("companyname");

        }

        /// <summary>
        /// 获取网站email
        /// </summary>
        /// <returns>网站email</returns>
        public string WebEmail()
        {
            return WebInfo_Select("email");

        }
        /// <summary>
        /// 获取网站备案信息
        /// </summary>
        /// <returns>网站备案信息</returns>
        public string WebRecord()
        {
            return WebInfo_Select("record");
        }

        /// <summary>
        /// 获取通用菜单并输出字符串
        /// </summary>
        /// <param name="Type">0最上级菜单1不含首页最上级菜单</param>
        /// <returns>最上级菜单</returns>
        public string WebMenu(int Type)
        {
            #region 变量
            // Only Type 1 produces a list; any other value returns the placeholder text,
            // discarding the home item already appended, so callers get no <ul> in that case.
            StringBuilder str = new StringBuilder();
            #endregion
            str.Append("<ul>");
            str.Append(" <li><a  href=\"/\">首页</a></li>");
            if (Type == 1)
            {
                // Rows are the top-level menus (fathermenuid 1) other than id 1, sorted by orders
                // ascending, so MenuUp and MenuDown change the order shown here.
                DataTable table = MenuForAllAndTop();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // The row type decides the link: "3" uses the url column as given, "4" points
                    // to /html/art/ plus the url column, and any other type links to the menu's
                    // static folder /html/{id}/. For example a type 1 row with id 7 and name News
                    // gives <li><a href="/html/7/" title="News">News</a></li>.
                    if (table.Rows[i]["type"].ToString() == "3")
                    {
                        //外链
                        str.Append(string.Format(" <li><a  href=\"{0}\" title=\"{1}\">{1}</a></li>", table.Rows[i]["url"].ToString(), table.Rows[i]["name"].ToString()));
                    }
                    //新闻
                    else if (table.Rows[i]["type"].ToString() == "4")
                    {
                        str.Append(string.Format(" <li><a  href=\"/html/art/{0}\" title=\"{1}\" >{1}</a></li>", table.Rows[i]["url"].ToString(), table.Rows[i]["name"].ToString()));
                    }
                    else
                        //内容
                        str.Append(string.Format(" <li><a  href=\"/html/{0}/\" title=\"{1}\">{1}</a></li>", table.Rows[i]["id"].ToString(), table.Rows[i]["name"].ToString()));
                }
            }
            else
            {
                return "功能等待添加";
            }
            str.Append("</ul>");
            return str.ToString();
        }


        /// <summary>
        /// 输出首页推广图片
        /// </summary>
        public string Index_Pic_Tui()
        {
            #region 变量
            string pic = string.Empty;

            #endregion
            pic = WebConfig_Select("picdan");
            // The picdan setting holds "image|link"; part [0] is appended to the template path for
            // the img src and part [1] becomes the href. For example "banner.jpg|/about/" with
            // template path "/t/" gives src "/t/banner.jpg" and href "/about/". A value with no
            // '|' splits into one element, and reading [1] throws IndexOutOfRangeException.
            string[] picArrya = pic.Split('|');
            pic = string.Format("<a href=\"{0}\" target=\"_blank\" ><img src=\"{1}\" width=\"670\" height=\"80\" alt=\"首页推广图片\" style=\"margin-left:10px; margin-top:10px;\" /></a>",picArrya[1],WebTemplatePath()+ picArrya[0]);
            return pic;
        }
        /// <summary>
        /// 输出首页的FLASH动画
        /// </summary>
        public string Index_Flash()
        {
            #region 变量
            StringBuilder str = new StringBuilder();
            #endregion
            //输出第一张图片

            string indexpic1 = WebConfig_Select("indexpic1");
            // Each of the settings indexpic1 through indexpic6 uses the same "image|link" layout
            // as picdan and becomes one 660 by 340 linked image, in that order; any of them
            // lacking a '|' makes the whole method throw before returning.
            string[] picArrya = indexpic1.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>",picArrya[1], WebTemplatePath()+ picArrya[0]));


            //输出第二张图片

            string indexpic2 = WebConfig_Select("indexpic2");
            string[] pic2Arrya = indexpic2.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>", pic2Arrya[1], WebTemplatePath() + pic2Arrya[0]));



            //输出第三张图片

            string indexpic3 = WebConfig_Select("indexpic3");
            string[] pic3Arrya = indexpic3.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>", pic3Arrya[1], WebTemplatePath() + pic3Arrya[0]));



            //输出第四张图片
            string indexpic4 = WebConfig_Select("indexpic4");
            string[] pic4Arrya = indexpic4.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>", pic4Arrya[1], WebTemplatePath() + pic4Arrya[0]));



            //输出第五张 图片
            string indexpic5 = WebConfig_Select("indexpic5");
            string[] pic5Arrya = indexpic5.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>", pic5Arrya[1], WebTemplatePath() + pic5Arrya[0]));


            //输出第六张图片
            string indexpic6 = WebConfig_Select("indexpic6");
            string[] pic6Arrya = indexpic6.Split('|');
            str.Append(string.Format("<a href=\"{0}\" title=\"网站首页动画图片\" target=\"_blank\"><img src=\"{1}\" width=\"660\" height=\"340\" alt=\"网站首页动画图片\"></a>", pic6Arrya[1], WebTemplatePath() + pic6Arrya[0]));


            return str.ToString();
        }
        
        /// <summary>
        /// 获取推荐文章
        /// </summary>
        public string WebRecommend()
        {
            #region
            // ArticlesHotRecommend returns at most six id/title rows, with hot ones written first,
            // so this list has up to six items linking to the relative path html/art/{id}.html.
            DataTable hot_rec = ArticlesHotRecommend();
            StringBuilder str = new StringBuilder();
            #endregion
            str.Append("<ul>");
            for (int i = 0; i < hot_rec.Rows.Count; i++)
            {
                str.Append(string.Format("<li>[推荐]&#160;&#160;<a href=\"html/art/{0}.html\"  target=\"_blank\">{1}</a></li>", hot_rec.Rows[i]["id"].ToString(), hot_rec.Rows[i]["title"].ToString()));
            }
            str.Append("</ul>");
            return str.ToString();
        }

        /// <summary>
        /// 首页排行
        /// </summary>
        /// <param name="HotId">热点ID</param>
        public string ModuleListForHot_Index(int HotId)
        {
            #region
            // ExecuteSqlToArrayList flattens the id,name rows into one list
            // [id0,name0,id1,name1,...], so the row count is half its length. Menu number HotId,
            // counted from 1, has its id at index HotId*2-2. With three menu rows the list holds
            // six strings and menucount is 3.
            ArrayList menus = ExecuteSqlToArrayList(" select id,name from menu where type in(1,2) and id>1  order by orders");
            int menucount = menus.Count / 2;
            StringBuilder web = new StringBuilder();
            #endregion
            web.Append("<ul>");
            // A HotId above the menu count shows a placeholder item instead. HotId must be at
            // least 1, because 0 would give index -2 and ArrayList throws
            // ArgumentOutOfRangeException.
            if (HotId > menucount)
            {
                web.Append(string.Format("<li>&#160;&#160;<a href=\"#\"  target=\"_blank\">没有可以显示的内容，我们会尽快添加。</a></li>"));
            }
            else
            {
                // menus[HotId*2-2] is the menu id; Menu_Articles returns that menu's articles
                // flattened as id,title pairs.
                ArrayList articles = Menu_Articles(menus[HotId * 2 - 2].ToString());
                if (articles.Count >= 12)
                {
                    // Each pass reads articles[i] as the id and then ++i for the title. C#
                    // evaluates arguments left to right, so the id is read before the increment.
                    // With the loop's own i++, the index moves two per pass, giving exactly six
                    // links from the first twelve strings.
                    for (int i = 0; i < 12; i++)
                    {
                        web.Append(string.Format("<li>&#160;&#160;<a href=\"html/art/{0}.html\"  target=\"_blank\" title=\"{1}\">{1}</a></li>", articles[i].ToString(), articles[++i].ToString()));
                    }
                }
                else
                {
                    // Fewer than twelve strings means fewer than six articles, and all of them are
                    // shown. The list length is always even because each row adds two strings, so
                    // ++i never reads past the end.
                    for (int i = 0; i < articles.Count; i++)
                    {
                        web.Append(string.Format("<li>&#160;&#160;<a href=\"html/art/{0}.html\"  target=\"_blank\" title=\"{1}\">{1}</a></li>", articles[i].ToString(), articles[++i].ToString()));
                    }
                }
            }
            web.Append("</ul>");
            return web.ToString();

        }

        /// <summary>
        /// 首页标题
        /// </summary>
        /// <param name="HotID">标题Id</param>
        public string ModuleTitleForHot_Index(int HotID)
        {
            #region
            ArrayList menus = ExecuteSqlToArrayList(" select id,name from menu where type in(1,2) and id>1  order by orders");
            int menucount = menus.Count / 2;
            StringBuilder web = new StringBuilder();
            #endregion
            // Uses the same flattened menu list and HotID numbering as ModuleListForHot_Index, so
            // the title and the list for one HotID refer to the same menu. For HotID 2 the id is
            // menus[2] and the name menus[3].
            if (HotID > menucount)
            {
                web.Append(string.Format("<a href=\"#\" target=\"_blank\" title=\"暂无内容\" >暂无内容</a>"));
            }
            else
            {
                int hotmenuID = HotID * 2 - 2;
                web.Append(string.Format("<a href=\"/html/{0}\" target=\"_blank\" title=\"{1}\" >{1}</a>", menus[hotmenuID].ToString(), menus[hotmenuID + 1].ToString()));
            }
            return web.ToString();

        }






        #endregion

        #region 链接管理
        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="url">链接</param>
        /// <param name="pic">LOGO</param>
        /// <param name="type">链接类型0绿色1文字</param>
        public bool LinksAdd(string name,string url,string pic,string type)
        {
            // Text values are quote-escaped by SqlText, while type goes through SqlId unquoted, so
            // a non-numeric type is stored as NULL. Success means at least one row was inserted.
            string Sql_sentence=" insert into links(name,url,pic,type) values('{0}','{1}','{2}',{3}) ";
            if (this.ExecuteSql(string.Format(Sql_sentence,SqlText(name),SqlText(url),SqlText(pic),SqlId(type)))>0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询所有的友情链接
        /// </summary>
        /// <returns>友情链接</returns>
        public DataTable LinkAll()
        {
            return SqlDataTable("  select id,name,url,pic,orders,type from links order by orders ");
        }
        /// <summary>
        /// 查询所有的友情链接带输出
        /// </summary>
        /// <returns>带输出格式的URL</returns>
        public string LinkAllForOut()
        {
            StringBuilder str = new StringBuilder();
            // Links of type 2 render as 80 by 25 images and come first; type 1 links render as
            // text after a <br/>, each followed by '|'.
            DataTable linkif = SqlDataTable("  select id,name,url,pic,orders,type from links where type=2 order by orders ");
            DataTable linkelse = SqlDataTable("   select id,name,url,pic,orders,type from links where type=1 order by orders  ");
            //分类查询
            for (int i = 0; i < linkif.Rows.Count; i++)
            {
                // Substring(2, length-2) drops the first two characters of the stored pic path, so
                // "../img/a.png" becomes "/img/a.png". A pic value shorter than two characters
                // throws ArgumentOutOfRangeException.
                str.Append(string.Format("<a href=\"{0}\" target=\"_blank\"><img src=\"{1}\" width=\"80px\" height=\"25px\"/></a>", linkif.Rows[i]["url"].ToString(), linkif.Rows[i]["pic"].ToString().Substring(2, linkif.Rows[i]["pic"].ToString().Length - 2)));
            }
            str.Append("<br/>");
            for (int i = 0; i < linkelse.Rows.Count; i++)
            {
                str.Append(string.Format("<a href=\"{0}\" target=\"_blank\"title=\"{1}\">{1}</a>|", linkelse.Rows[i]["url"].ToString(), linkelse.Rows[i]["name"].ToString()));
            }

            return str.ToString();
        }

        /// <summary>
        /// 根据ID查询序列
        /// </summary>
        /// <param name="LinkID">ID</param>
        /// <returns>序列</returns>
        public string LinkOrderForID(string LinkID)
        {
            // SqlId turns a non-numeric LinkID into NULL, and "id=NULL" matches no row in SQL, so
            // such ids find nothing here or in the other id lookups.
            return GetSqlStrSource(string.Format(" select orders from links  where id={0}", SqlId(LinkID)));
        }
        /// <summary>
        /// 更根ID删除链接
        /// </summary>
        /// <param name="LinkID">ID</param>
        /// <returns>BOOL</returns>
        public bool LinkDel(string LinkID)
        {
            if (this.ExecuteSql(string.Format(" delete  from links  where id={0} ", SqlId(LinkID))) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新连接序列
        /// </summary>
        public bool LinkUpdataOrderForID(string LinkID, bool UpOrDown)
        {
            #region
            string Sql_sentence = string.Empty;
            #endregion
            // True subtracts one from orders, moving the link earlier in the ascending sort used
            // by LinkAll and LinkAllForOut; false adds one. Only this row changes, so two links
            // can end up with equal orders and then appear in whatever relative order SQLite
            // returns.
            if (UpOrDown)
            {
                //上移
                Sql_sentence = string.Format("update links set orders=orders-1 where id={0}", SqlId(LinkID));
            }
            else
            {
                //下移
                Sql_sentence = string.Format("update links set orders=orders+1 where id={0}", SqlId(LinkID));
            }
            if (this.ExecuteSql(Sql_sentence) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据ID获取链接
        /// </summary>
        /// <param name="id">ID</param>
        public ArrayList LinksDataForID(string id)
        {
            // Returns the single row flattened as [id,name,url,pic,type], or an empty list when no
            // link has that id.
            return ExecuteSqlToArrayList(string.Format("  select id,name,url,pic,type from links   where id={0}", SqlId(id)));
        }

        /// <summary>
        /// 更新友情链接
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="name">名称</param>
        /// <param name="url">链接</param>
        /// <param name="pic">LOGO</param>
        /// <param name="type">类型</param>
        public bool LinkUpdata(string id,string name,string url,string pic,string type)
        {
            #region
            // Unlike LinksAdd, type is written as quoted text through SqlText rather than through
            // SqlId.
            string Sql_sentence = "  update links set name='{0}',url='{1}',pic='{2}',type='{3}' where id={4}";
            #endregion
            if (this.ExecuteSql(string.Format(Sql_sentence, SqlText(name), SqlText(url), SqlText(pic), SqlText(type), SqlId(id))) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 内容详细页调用方法
        /// <summary>
        /// 查询所有文章ID
        /// </summary>
        public ArrayList Articles_All_ID()
        {
            // Selecting id twice makes each article contribute two equal strings, so the list has
            // the same two-per-row shape as the other pair lists.
            return ExecuteSqlToArrayList("select id,id from articles");
        }
        /// <summary>
        /// 查询文章的标题
        /// </summary>
        /// <returns>文章标题</returns>
        public string ArticlesTitle()
        {
            // The detail methods in this group read the current article id from the static
            // Global.Id on every call, so it must be set to the article being rendered first. Each
            // method runs its own single-value query.
            return GetSqlStrSource(string.Format("select title from articles where id={0}", SqlId(Global.Id)));
        }
        /// <summary>
        /// 查询文章的添加时间转化成容易知道的日期格式
        /// </summary>
        /// <returns>文章添加时间</returns>
        public string ArticlesTime()
        {
            return myPM.OutSystemTime(GetSqlStrSource(string.Format("select addtime from articles  where id={0}", SqlId(Global.Id))));
        }
        /// <summary>
        /// 查询作者
        /// </summary>
        /// <returns>作者</returns>
        public string ArticlesAuthor()
        {
            return GetSqlStrSource(string.Format("select author from articles  where id={0}", SqlId(Global.Id)));
        }

        /// <summary>
        /// 查询内容
        /// </summary>
        /// <returns>内容</returns>
        public string ArticlesContent()
        {
            return GetSqlStrSource(string.Format("select content from articles  where id={0}", SqlId(Global.Id)));
        }
        /// <summary>
        /// 查询菜单ID
        /// </summary>
        /// <returns>菜单ID</returns>
        public string ArticlesMenuid()
        {
            // Returns the article's menu folder relative to the article page; for example menuid 5
            // gives "../5/".
            return "../" + GetSqlStrSource(string.Format("select menuid from articles  where id={0}", SqlId(Global.Id))) + "/";
        }
        /// <summary>
        /// 查询菜单名称
        /// </summary>
        /// <returns>菜单名称</returns>
        public string ArticlesMenuidName()
        {
            // The article's menuid is looked up first and then passed to MenuName, so two queries
            // run per call.
            return MenuName(GetSqlStrSource(string.Format("select menuid from articles  where id={0}", SqlId(Global.Id))));
        }

        /// <summary>
        /// 查询文章缩略图
        /// </summary>
        /// <returns>缩略图</returns>
        public string ArticlesHandpic()
        {

            return GetSqlStrSource(string.Format("select handpic from articles  where id={0}", SqlId(Global.Id)));

        }
        /// <summary>
        /// 查询文章来源
        /// </summary>
        /// <returns>文章来源</returns>
        public string ArticlesSource()
        {

            return GetSqlStrSource(string.Format("select source from articles  where id={0}", SqlId(Global.Id)));

        }

        /// <summary>
        /// 查询文章TAG
        /// </summary>
        /// <returns>标签</returns>
        public string ArticlesLabel()
        {

            return GetSqlStrSource(string.Format("select label from articles  where id={0}", SqlId(Global.Id)));

        }

        /// <summary>
        /// 查询文章类型
        /// </summary>
        /// <returns>类型1文章一图片</returns>
        public string ArticlesType()
        {

            return GetSqlStrSource(string.Format("select Type from articles  where id={0}", SqlId(Global.Id)));

        }

        /// <summary>
        /// 查询文章类型
        /// </summary>
        /// <param name="id">文章ID</param>
        /// <returns>类型1文章一图片</returns>
        public string ArticlesType(string id)
        {
            return GetSqlStrSource(string.Format("select Type from articles  where id={0}", SqlId(id)));

        }
        /// <summary>
        /// 查询文章描述
        /// </summary>
        /// <returns>文章的200个字描述</returns>
        public string ArticlesDescription()
        {

            // Content longer than 200 characters is cut to its first 199, so 250 characters gives
            // 199. Double quotes become single quotes so the text cannot end a double-quoted HTML
            // attribute early. ArticlesContent runs its query again for each call here, up to
            // twice.
            if (ArticlesContent().Length > 200)
            {
                return ArticlesContent().Substring(0, 199).Replace('"','\'');
            }
            else
            {
                return ArticlesContent().Replace('"', '\'');
                
            }
        }



        /// <summary>
        /// 修改文章的热点属性
        /// </summary>
        /// <param name="id">文章的ID</param>
        /// <param name="Hot">设置热点的方式</param>
        public void ArticlesUpdateHotForId(string id, bool Hot)
        {
            // Writes hot as 1 or 0; the recommended lists and the [推荐] marker in
            // Menu_Articles_List key on exactly these two values.
            if (Hot)
            {
                ExecuteSql(string.Format("update articles set hot=1 where id ={0}", SqlId(id)));
            }
            else
            {
                ExecuteSql(string.Format("update articles set hot=0 where id ={0}", SqlId(id)));
            }
        }

        /// <summary>
        /// 查询当前栏目下的推荐文章
        /// </summary>
        public string ArticlesRecommend()
        {
            #region
            // Type 1 lists up to six articles from the current article's menu. Links are relative
            // "{id}.html", which fits pages in the same art folder.
            DataTable hot_rec = ArticlesHotAndRecommend(1);
            StringBuilder str = new StringBuilder();
            #endregion
            str.Append("<ul>");
            for (int i = 0; i < hot_rec.Rows.Count; i++)
            {
                str.Append(string.Format("  <li><a href=\"{0}.html\"  target=\"_self\">{1}</a></li>", hot_rec.Rows[i]["id"].ToString(), hot_rec.Rows[i]["title"].ToString()));
            }
            str.Append("</ul>");
            return str.ToString();
        }

        /// <summary>
        /// 查询当前栏目下的热点文章
        /// </summary>
        public string ArticlesHot()
        {
            #region
            // Type 2 in ArticlesHotAndRecommend ignores the current menu and the hot flag and
            // returns ten random articles.
            DataTable hot_rec = ArticlesHotAndRecommend(2);
            StringBuilder str = new StringBuilder();
            #endregion
            str.Append("<ul>");
            for (int i = 0; i < hot_rec.Rows.Count; i++)
            {
                str.Append(string.Format("  <li><a href=\"{0}.html\"  target=\"_self\">{1}</a></li>", hot_rec.Rows[i]["id"].ToString(), hot_rec.Rows[i]["title"].ToString()));
            }
            str.Append("</ul>");
            return str.ToString();
        }

        /// <summary>
        /// 查询当前栏目下推荐的文章
        /// </summary>
        /// <param name="Type">类型1推荐2热点</param>
        public DataTable ArticlesHotAndRecommend(int Type)
        {
            if (Type == 1)
            {
                // The menu comes from the Global.Id article. The hot=1 part is written first in
                // the UNION ALL, and LIMIT 6 applies to the combined result, so non-hot articles
                // fill only the places hot ones leave.
                return SqlDataTable(string.Format(" select  id,title  from articles where hot=1  and menuid={0}    union all    select  id,title  from articles where hot=0  and menuid={0}      limit 6",SqlId(ArticlesMenuidForid(Global.Id))));
            }
            else
            {
                // random() reorders on each call, so two renders of the same page can get
                // different lists.
                return SqlDataTable(" select id,title,menuid from articles order by random() limit 10 ");
            }
        }
        /// <summary>
        /// 查询全站的推荐信息
        /// </summary>
        public DataTable ArticlesHotRecommend()
        {
                // Wrapping each branch in a subquery lets the hot branch carry its own ORDER BY id
                // desc, newest first, which SQLite does not allow on a plain UNION ALL branch. The
                // LIMIT 6 applies to the combined rows.
                return SqlDataTable("  select * from ( select  id,title  from articles where hot=1 order by id desc    ) a        union all          select * from ( select  id,title  from articles where hot=0  )b   limit 6  ");
        }

        /// <summary>
        /// 查询文章图片
        /// </summary>
        /// <param name="PicId">图片ID</param>
        public string ArticlesPic(int PicId)
        {

            // PicId is an int formatted into the column name, giving pic1 through pic6 for the
            // values ProductArticlesPic passes.
            return GetSqlStrSource(string.Format("select pic{0} from articles where id={1}", PicId, SqlId(Global.Id)));
        }



        /// <summary>
        /// 查询产品文章的图片
        /// </summary>
        /// <returns>图片</returns>
        public string ProductArticlesPic()
        {
            #region
            StringBuilder str = new StringBuilder();
            #endregion
            //文章的图片最多传6张
            str.Append("<ul>");
            // Checks columns pic1 to pic6 in order and skips a value that is empty or equals the
            // literal "kong". Each kept path fills both src and bimg.
            for (int i = 1; i <= 6; i++)
            {

                string pic = ArticlesPic(i);
                if (pic != "kong" && pic != "")
                {
                    str.Append(string.Format("<li><img alt=\"产品图片\"  bimg=\"{0}\" src=\"{0}\" onmousemove=\"preview(this);\"></li>", pic));
                }
            }
            str.Append("</ul>");
            return str.ToString();
        }

        /// <summary>
        /// 查询产品文章的价格
        /// </summary>
        /// <returns>文章价格</returns>
        public string ProductArticlesPrice()
        {
            return GetSqlStrSource(string.Format("select productprice from articles  where id={0}", SqlId(Global.Id)));
        }

        /// <summary>
        /// 产品文章的连接
        /// </summary>
        /// <returns>连接</returns>
        public string ProductArticlesUrl()
        {
            #region
            string url = GetSqlStrSource(string.Format("select productUrl from articles  where id={0}", SqlId(Global.Id)));
            #endregion
            // An empty productUrl becomes javascript:void(0), so the image stays a link that does
            // nothing when clicked.
            return string.Format(" <a href=\"{0}\" target=\"_blank\"><img src=\"/image/ershou.gif\" /></a> ", url == "" ? "javascript:void(0)" : url);

        }
        /// <summary>
        /// 查询产品文章的大图
        /// </summary>
        /// <returns>文章缩略图</returns>
        public string ProductArticlesHandPic()
        {
            // The same thumbnail path fills both jqimg and src.
            return string.Format("<img jqimg=\"{0}\" src=\"{0}\" width=\"350\" height=\"350\" />", ArticlesHandpic());

        }
        #endregion

        #region 静态页面生成调用方法
        /// <summary>
        /// 查询需要转换的栏目
        /// </summary>
        /// <param name="MenuId">栏目ID</param>
        /// <returns>URL</returns>
        public string MenuUrl(string MenuId)
        {
            #region
            string menuUrl = GetSqlStrSource(string.Format(" select url from menu where id={0}", SqlId(MenuId)));
            #endregion
            // Cuts the stored url at its last '.', so "about.aspx" gives "about". A url with no
            // '.' makes LastIndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException.
            return menuUrl.Substring(0, menuUrl.LastIndexOf('.'));
        }
        /// <summary>
        /// 查询所有的菜单获取TYPE为需要生成的静态菜单
        /// </summary>
        public ArrayList Menu_All_StaticPro()
        {
            // Returns [id,type] pairs for menus of type 1 or 2, excluding id 1.
            return ExecuteSqlToArrayList("select id,type from menu where id>1   and (type=1 or type= 2)");
        }
        /// <summary>
        /// 获取需要生成静态的栏目ID和生成栏目类型
        /// </summary>
        /// <param name="menuid">需要的栏目</param>
        public ArrayList Menu_Articles(string menuid)
        {
            // Returns the menu's articles as flattened id,title pairs, with no ORDER BY.
            return ExecuteSqlToArrayList(string.Format("select id ,title from articles  where menuid={0}", SqlId(menuid)));
        }

        /// <summary>
        /// 获取栏目的名字
        /// </summary>
        /// <returns>栏目的名字</returns>
        public string MenuName_Static()
        {
            // Uses Global.Id as a menu id here, unlike the article methods that use it as an
            // article id, so it must hold the menu being generated.
            return MenuName(Global.Id);
        }
        /// <summary>
        /// 获取栏目KeyWords
        /// </summary>
        /// <returns>栏目KeyWords</returns>
        public string MenuKeyWords()
        {
            // The three parts are joined with no separator between them: menu name, then site
            // name, then keywords.
            return MenuName_Static() + WebSiteName() + WebKeyWords();

        }
        /// <summary>
        /// 获取栏目Description
        /// </summary>
        /// <returns>栏目Description</returns>
        public string MenuDescription()
        {
            return MenuName_Static() + WebSiteName() + WebDescription();
        }
        /// <summary>
        /// 获取栏目Author
        /// </summary>
        /// <returns>栏目Author</returns>
        public string MenuAuthor()
        {

            return MenuName_Static() + WebAuthor();
        }
        /// <summary>
        /// 获取栏目Copyright
        /// </summary>
        /// <returns>栏目Copyright</returns>
        public string MenuCopyright()
        {
            return MenuName_Static() + WebCopyright();
        }

        /// <summary>
        /// 查询需要生成静态栏目的文章标题和ID
        /// </summary>
        /// <param name="Pages">当前正在生成HTML的文件名称</param>
        /// <param name="MenuID">当前栏目ID</param>
        /// <param name="Type">输出文章列表的方式1列表2图片</param>
        public string Menu_Articles_List(string Pages, string MenuID,string Type)
        {
            #region
            StringBuilder str = new StringBuilder();
            // Pages is the 1-based page number as text. Page 3 gives offset (3-1)*20 = 40, so rows
            // 41 to 60 of the combined list. A non-numeric Pages makes int.Parse throw
            // FormatException.
            int Fromwhere = (int.Parse(Pages) - 1) * 20;
          
            str.Append("<ul>");
            // The hot=1 select is written first, and LIMIT offset,count covers the whole UNION
            // ALL, so recommended articles lead page 1 and paging continues into the rest.
            DataTable Articles_Down = SqlDataTable(string.Format("select id, title ,handpic ,hot  from articles where menuid={0} and hot=1 union all      select id, title ,handpic ,hot from articles where menuid={0} and hot=0 limit {1},{2}", SqlId(MenuID), Fromwhere, 20));
            #endregion
            if (Articles_Down.Rows.Count == 0)
            {
                str.Append("<li>暂无内容，我们会尽快添加。</li>");
            }
            else
            {
                // Type "1" renders text links; any other value renders image tiles.
                if (Type == "1")
                {
                    //文章列表方式输出
                    for (int i = 0; i < Articles_Down.Rows.Count; i++)
                    {
                        if (Articles_Down.Rows[i]["hot"].ToString() == "1")
                        {
                            str.Append(string.Format("<li><a href=\"../art/{0}.html\" target=\"_blank\" title=\"{1}\">[推荐]&#160;{1}</a></li>", Articles_Down.Rows[i]["id"].ToString(), Articles_Down.Rows[i]["title"].ToString()));
                        }
                        else
                        {
                            str.Append(string.Format("<li><a href=\"../art/{0}.html\" target=\"_blank\" title=\"{1}\">&#160;{1}</a></li>", Articles_Down.Rows[i]["id"].ToString(), Articles_Down.Rows[i]["title"].ToString()));
                        }
                    }
                }
                else
                {
                    //图片列表方式输出
                    for (int i = 0; i < Articles_Down.Rows.Count; i++)
                    {

                        string handpic = Articles_Down.Rows[i]["handpic"].ToString();
                        string titles = Articles_Down.Rows[i]["title"].ToString();
                        if (Articles_Down.Rows[i]["hot"].ToString() == "1")
                        {
                            // Titles of 16 or more characters are cut to 15 plus "...", so a
                            // 20-character title shows 15 characters and the dots. An empty
                            // handpic falls back to the template path joined with the logo name.
                            str.Append(string.Format(" <li><a href=\"../art/{0}.html\" title=\"{1}\"><img src=\"{2}\"  alt=\"{1}\" /></a><p><a href=\"../art/{0}.html\">[推荐]&#160;{1}</a></p></li>", Articles_Down.Rows[i]["id"].ToString(), titles.Length >= 16 ? titles.Substring(0, 15) + "..." : titles, handpic == "" ? WebTemplatePath() + WebLogoName() : handpic));
                        }
                        else
                        {
                            str.Append(string.Format(" <li><a href=\"../art/{0}.html\" title=\"{1}\"><img src=\"{2}\"  alt=\"{1}\" /></a><p><a href=\"../art/{0}.html\">{1}</a></p></li>", Articles_Down.Rows[i]["id"].ToString(), titles.Length >= 16 ? titles.Substring(0, 15) + "..." : titles, handpic == "" ? WebTemplatePath() + WebLogoName() : handpic));
                        }
                    }
                }
            }
            str.Append("</ul>");
            return str.ToString();
        }

        /// <summary>
        /// 输出静态HTML分页的链接，默认是首页
        /// </summary>
        public string Menu_Articles_Pages()
        {
            #region
            StringBuilder str = new StringBuilder();
            // Global.Pages is read as the 1-based current page and Global.Allpages as the total.
            // Page files are index.html for index 0 and index{n}.html otherwise, labelled n+1.
            int pages = Global.Pages;
            int allpages = Global.Allpages;
            #endregion
            str.Append("<a href=\"index.html\" >第一页</a>");
            // The previous link targets index pages-2, so on page 5 it is index3.html (page 4). On
            // pages 1 and 2 the value is 0 or -1, and the link is index.html.
            str.Append(string.Format("<a href=\"index{0}.html\" >上一页</a>", pages - 2 == 0 || pages - 2 == -1 ? "" : (pages - 2).ToString()));
            // With seven pages or fewer every page is listed; 5 pages gives index.html,
            // index1.html up to index4.html, labelled 1 to 5.
            if (allpages <= 7)
            {
                //小于等于7页
                for (int i = 0; i < allpages; i++)
                {
                    str.Append(string.Format("<a href=\"index{0}.html\" >{1}</a>", i == 0 ? "" : i.ToString(), i + 1));
                }
            }
            else
            {
                // When at least seven pages remain after the current one, seven links start at
                // index pages. With 20 pages on page 5 they are index5 to index11, labelled 6 to
                // 12.
                if (allpages - pages >= 7)
                {
                    //从当前页开始截取7页
                    for (int i = pages; i < pages + 7; i++)
                    {
                        str.Append(string.Format("<a href=\"index{0}.html\" >{1}</a>", i == 0 ? "" : i.ToString(), i + 1));
                    }
                }
                else
                {
                    // Near the end, when three or fewer pages remain, the loop runs from
                    // allpages-6 to allpages-1. With 20 pages on page 18 that is index14 to
                    // index19, labelled 15 to 20.
                    if (allpages - pages <= 3)
                    {
                        //从末尾开始截取第7页
                        for (int i = allpages - 6; i < allpages; i++)
                        {
                            str.Append(string.Format("<a href=\"index{0}.html\" >{1}</a>", i == 0 ? "" : i.ToString(), i + 1));
                        }
                    }
                    else
                    {
                        //从当前页面开始截取3页和往上截取三页
                        for (int i = Math.Max(pages - 3, 0); i < pages + 3; i++)
                        {
                            // With four to six pages left, indices run from pages-3 (never below
                            // 0) up to pages+2. With 20 pages on page 15 that is index12 to
                            // index17, labelled 13 to 18.
                            str.Append(string.Format("<a href=\"index{0}.html\" >{1}</a>", i == 0 ? "" : i.ToString(), i + 1));
                        }
                    }
                }
            }
            str.Append(string.Format("&#160;&#160;&#160;共{0}页", allpages.ToString()));
            return str.ToString();
        }


        #endregion

        #region 后台管理
        /// <summary>
        /// 管理员修改用户名和密码
        /// </summary>
        /// <param name="Userpass">密码</param>
        /// <param name="Name">用户名</param>
        /// <returns>ture成功false失败</returns>
        public bool AdminUpdate(string Userpass, string Name)
        {
            // Updates only admin row id 1. The password is stored as the 8-character Md5 result,
            // the same form AdminUserLogin compares against. A row count of 0 still returns true
            // because the test is >= 0.
            if (ExecuteSql(string.Format("  update admin set userpass='{0}',name='{1}' where id=1", Md5(Userpass), SqlText(Name))) >=0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询管理员的用户名
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="UserPass">密码</param>
        public bool AdminUserLogin(string UserName, string UserPass)
        {
            // The name is quote-escaped and the password hashed the same way as in AdminUpdate,
            // and only row id 1 is checked.
            string login_check = GetSqlStrSource(string.Format("  select name from  admin where  name='{0}' and  userpass='{1}' and  id =1", SqlText(UserName), Md5(UserPass)));
            // Any result other than the literal "kong" counts as a match. The name read from the
            // row, not the typed one, goes into the login ticket.
            if (login_check != "kong")
            {
                SetCookie(login_check);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 网站总栏目
        /// </summary>
        public string MenuCount()
        {
            // Counts every menu row, including id 1, and returns the count as text.
            return GetSqlStrSource(" select count(id) from menu ");
        }
        /// <summary>
        /// 文章总数
        /// </summary>
        public string ArticlesCount()
        {
            return GetSqlStrSource("   select count(id) from articles ");
        }
        /// <summary>
        /// 文章总ART数
        /// </summary>
        public string ArticlesCountForART()
        {
            // Articles are counted per type value: 1 here, 2 in ArticlesCountForPIC and 4 in
            // ArticlesCountForXin.
            return GetSqlStrSource("    select count(id) from articles  where type=1");
        }
        /// <summary>
        /// 文章总PIC数
        /// </summary>
        public string ArticlesCountForPIC()
        {
            return GetSqlStrSource("    select count(id) from articles  where type=2");
        }

        /// <summary>
        /// 友情链接总数
        /// </summary>
        public string LinksCount()
        {
            return GetSqlStrSource("  select count(id) from links");
        }

        /// <summary>
        /// 新闻总数
        /// </summary>
        public string ArticlesCountForXin()
        {
            return GetSqlStrSource("   select count(id) from articles where type=4   ");
        }


        /// <summary>
        /// 更新网站的基本配置
        /// </summary>
        /// <param name="Listing">更新的列名</param>
        /// <param name="values">更新的值</param>
        /// <returns>ture成功false失败</returns>
        public bool WebConfigUpdata(string Listing, string values)
        {
            // Listing is placed into the query unescaped as the column name, so callers pass one
            // of webconfig's column names; the value is quote-escaped. Only row id 1 changes, and
            // a row count of 0 still returns true because the test is >= 0.
            if (ExecuteSql(string.Format("  update webconfig  set {0}='{1}' where id=1", Listing, SqlText(values))) >=0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据ID查父栏目
        /// </summary>
        /// <param name="ArticlesID">文章ID</param>
        /// <returns>文章的栏目ID</returns>
        public string ArticlesMenuidForid(string ArticlesID)
        {
            return GetSqlStrSource(string.Format("    select menuid from articles  where id={0}", SqlId(ArticlesID)));
        }

        /// <summary>
        /// 查询所有的文章
        /// </summary>
        /// <param name="type">文章类型</param>
        /// <returns>DATATABLE</returns>
        public DataTable ArticlesAllForGridView(int type)
        {
            // type is an int, so only a number reaches the query. Rows come back with the highest
            // id first.
            return SQLiteDataAdapter(string.Format("select id,title,addtime,author,content,menuid,source,label,handpic,type,hot from articles  where type={0}  order by id desc  ",type));
        }
        /// <summary>
        /// 后台表格展示
        /// </summary>
        /// <param name="type">文章类型</param>
        public DataTable ArticlesAllForGridView(int type,int ortype)
        {
            // Both type values are matched with IN, so two article kinds appear in one table,
            // newest id first.
            return SQLiteDataAdapter(string.Format("select id,title,addtime,author,content,menuid,source,label,handpic,type,hot from articles  where type in({0},{1})  order by id desc  ", type, ortype));
        }
        /// <summary>
        /// 查询所有的文章
        /// </summary>
        /// <returns>DATATABLE</returns>
        public DataTable ArticlesAllForGridView(string menuid)
        {
            // Filters by menu instead of type, and this overload omits the hot column.
            return SQLiteDataAdapter(string.Format("select id,title,addtime,author,content,menuid,source,label,handpic,type from articles  where menuid={0}  order by id desc  ", SqlId(menuid)));
        }

        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="id">文章ID</param>
        /// <returns>ture成功false失败</returns>
        public bool ArticlesDel(string id)
        {
            // Success needs at least one deleted row, so an unknown or non-numeric id returns
            // false.
            if (ExecuteSql(string.Format("delete from  articles where id={0}", SqlId(id))) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="MenuName">菜单名称</param>
        /// <param name="MenuType">菜单类型</param>
        /// <param name="FatherMenuId">父菜单ID</param>
        /// <param name="url">URL</param>
        /// <returns>ture成功false失败</returns>
        public bool AddMenuDB(string MenuName, string MenuType, string FatherMenuId,string url)
        {
            try
            {
                // The insert runs only when mysafe.SqlStr accepts the name. A rejection, a zero
                // row count or any exception all give false.
                if (mysafe.SqlStr(MenuName))
                {
                    // Every new menu starts with orders 1; MenuUp and MenuDown shift it
                    // afterwards.
                    string InsertMenuDB = "insert into menu(type,orders,name,fathermenuid,url) values({0},1,'{1}',{2},'{3}')";
                    string Sql_Statement = string.Format(InsertMenuDB,SqlId(MenuType),SqlText(MenuName),SqlId(FatherMenuId),SqlText(url));
                    if (ExecuteSql(Sql_Statement) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                        return false;
                }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 查询顶级菜单
        /// </summary>
        public DataTable MenuForTop()
        {
            // fathermenuid 1 marks a top-level menu. This query also includes id 1, which
            // MenuForAllAndTop and the other lists leave out with id>1.
            return SqlDataTable("    select name,id from menu where fathermenuid=1 order by orders ");
        }
        /// <summary>
        /// 查询所有的菜单除了主菜单。
        /// </summary>
        public DataTable MenuForAllAndTop()
        {
            return SqlDataTable("    select name,id,type,url from menu where fathermenuid=1 and id>1  order by orders ");
        }
        /// <summary>
        /// 查询所有的菜单与所有顶级菜单类型为一级菜单
        /// </summary>
        public DataTable MenuForTopAndArticles()
        {
            // Returns only top-level menus of type 1, with no ORDER BY.
            return SqlDataTable(" select id,name ,type from menu where fathermenuid=1 and type=1 and id>1  ");
        }
        /// <summary>
        /// 根据菜单类型查询所有菜单
        /// </summary>
        /// <param name="type">类型</param>
        public DataTable MenuForType(int type)
        {
            // type is an int, so it goes into the query directly.
            return SqlDataTable(string.Format(" select id,name from menu where type={0} and id>1  ",type));
        }
        /// <summary>
        /// 查询菜单
        /// </summary>
        public DataTable MenuForAll()
        {
            #region
            DataTable All_Menu = new DataTable();
            All_Menu.Columns.Add(new DataColumn("name", typeof(string)));
            All_Menu.Columns.Add(new DataColumn("id", typeof(string)));
            #endregion
            // Builds a two-level list in which each top-level menu row is followed at once by its
            // child rows, whose names get a "--" prefix, such as News, --Local, --World, Products.
            // The child reader is opened while the outer one is still reading and is closed before
            // the next outer row.
            SQLiteDataReader allmenu = ExecuteReader("select id,name from menu where fathermenuid=1  and id>1");
            if (allmenu.HasRows)
            {
                while (allmenu.Read())
                {
                    DataRow menurow = All_Menu.NewRow();
                    string id = allmenu["id"].ToString();
                    menurow["name"] = allmenu["name"].ToString();
                    menurow["id"] = id;
                    All_Menu.Rows.Add(menurow);
                    #region
                    // id comes from the outer reader's id column and goes into the query as it
                    // stands, without SqlId.
                    SQLiteDataReader allmenu2 = ExecuteReader(string.Format("select id,name from menu where fathermenuid={0}", id));
                    if (allmenu2.HasRows)
                    {
                        while (allmenu2.Read())
                        {

                            DataRow submenurow = All_Menu.NewRow();
                            submenurow["name"] = "--" + allmenu2["name"].ToString();
                            submenurow["id"] = allmenu2["id"].ToString();
                            All_Menu.Rows.Add(submenurow);
                        }

                    }
                    allmenu2.Close();
                    allmenu2.Dispose();
                    #endregion
                }
            }
            else
            {
            }
            // When HasRows is false, the returned table has its two columns and no rows.
            allmenu.Close();
            allmenu.Dispose();
            return All_Menu;
        }

        /// <summary>
        /// 根据父菜单获取二级菜单的所有菜单类型为文章
        /// </summary>
        /// <param name="fathermenuid">父菜单类型</param>
        public DataTable MenuForErAndArticles(string fathermenuid)
        {
            // Returns children of the given parent that are article menus (type 1).
            return SqlDataTable(string.Format(" select id,name from menu where fathermenuid={0} and type=1 and id>1  ",SqlId(fathermenuid)));
        }

        /// <summary>
        /// 添加新文章
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="author">作者</param>
        /// <param name="content">内容</param>
        /// <param name="source">来源</param>
        /// <param name="label">标签</param>
        /// <param name="handpic">小图</param>
        /// <param name="menuid">菜单ID</param>
        /// <param name="type">文章类型</param>
        /// <param name="description">描述</param>
        /// <returns>ture成功false失败</returns>
        public bool ArticlesAdd(string title, string author, string content, string source, string label, string handpic, string menuid, string type, string description)
        {
            // Empty author and source both default to WebSiteName, and addtime is GetUnixTime at
            // the moment of the call. Only exactly one affected row counts as success.
            if (ExecuteParameterAddArticles(title, author == "" ? WebSiteName() : author, content, source == "" ? WebSiteName() : source, label, handpic, menuid, type, myPM.GetUnixTime(), description) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 添加产品文章
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="author">作者</param>
        /// <param name="content">内容</param>
        /// <param name="source">来源</param>
        /// <param name="label">标签</param>
        /// <param name="handpic">小图</param>
        /// <param name="menuid">菜单ID</param>
        /// <param name="type">文章类型</param>
        /// <param name="description">描述</param>
        /// <returns>ture成功false失败</returns>
        public bool ArticlesAdd(string title, string author, string content, string source, string label, string handpic, string menuid, string type, string description,string productUrl,string productprice,string pic1,string pic2,string pic3,string pic4,string pic5,string pic6)
        {
            // Uses the same defaults as the short overload and adds the product url, price and the
            // six picture columns that ProductArticlesPic reads back.
            if (ExecuteParameterAddArticles(title, author == "" ? WebSiteName() : author, content, source == "" ? WebSiteName() : source, label, handpic, menuid, type, myPM.GetUnixTime(), description,productUrl,productprice,pic1,pic2,pic3,pic4,pic5,pic6) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Renders the admin menu editor: one block per top-level menu with rename, url and order
        /// controls, followed by a hidden ermenu{id} div holding its child menus. Every element id
        /// carries the menu id as a suffix (menuname, rename, renametext, reurl, reurltext, orders,
        /// zhankai). The onclick calls pass these ids, so each script call addresses one menu's
        /// elements.
        /// </summary>
        public string MenuForAllToMainManage()
        {
            #region
            StringBuilder str = new StringBuilder();
            string All_Menu_Id = string.Empty;
            string All_ErMenu_Id = string.Empty;
            #endregion
            SQLiteDataReader AllMenu_Id = ExecuteReader("    select id,fathermenuid,name,orders,type,url from menu  where id>1 and   fathermenuid =1 order by orders ");
            if (AllMenu_Id.HasRows)
            {
                while (AllMenu_Id.Read())
                {
                    //一级菜单
                    All_Menu_Id = AllMenu_Id["id"].ToString();
                        #region
                        str.Append(" <div class=\"menu\"><div  class=\"hand\"> <div class=\"left\">  <div   class=\"menuname\" >");

                        str.Append(string.Format(" <a href=\"javascript:void(0)\"  onclick=\"showrename('rename{0}')\"  id=\"menuname{0}\" title=\"单击将修改菜单名。\" ><span >+</span>{1}</a><span style=\"display:none;\" id=\"rename{0}\">", All_Menu_Id, AllMenu_Id["name"].ToString()));
                        str.Append(string.Format("<input type=\"text\" class=\"text1\" maxlength=\"16\"  title=\"请输入新菜单名称，应小于等于16个英文字符或8个汉字。\" id=\"renametext{0}\" /><input  type=\"button\"    class=\"btn-3\" value=\"保存\"  title=\"输入内容点击保存更改菜单\" onclick=\"renamemethods('renametext{0}')\"   />", All_Menu_Id));
                        str.Append(string.Format("   <input  type=\"button\" class=\"btn-3\" value=\"取消\"  title=\"点击将取消编辑。\" onclick=\"showrename('rename{0}')\"  />", All_Menu_Id));

                        str.Append(string.Format(" </span> </div> <div class=\"menutype\" title=\"菜单类型不可以更改\">{0}</div>", MenuType(AllMenu_Id["type"].ToString())));

                        str.Append(string.Format("<div class=\"menuorders\" >{0}</div>  ", AllMenu_Id["orders"].ToString()));

                        str.Append(string.Format(" <div class=\"menuurl\"><a href=\"javascript:void(0) \" onclick=\"reurl('reurl{0}')\"", All_Menu_Id));
                        str.Append(string.Format("  id=\"menurl{0}\" title=\"点击将修改连接地址,只有单页类型的菜单才可以修改。\">{1}</a> ", All_Menu_Id, AllMenu_Id["url"].ToString() == "http://" ? "无连接地址" : AllMenu_Id["url"].ToString()));
                        str.Append(string.Format("  <span style=\"   display:none;\" id=\"reurl{0}\"> <input  type=\"text\" class=\"text2\" maxlength=\"126\"   title=\"最多126个字符的连接地址\" id=\"reurltext{0}\" />", All_Menu_Id));
                        // The hidden orders{id} input carries the current order value into the
                        // page alongside the visible one.
                        str.Append(string.Format("  <input id=\"orders{0}\" type=\"hidden\" value=\"{1}\" />", All_Menu_Id, AllMenu_Id["orders"].ToString()));

                        str.Append(string.Format("    <input name=\"\" type=\"button\" class=\"btn-3\" value=\"保存\"     title=\"输入内容点击保存更改菜单\" onclick=\"reurlmethods('reurltext{0}')\" /> ", All_Menu_Id));
                        str.Append(string.Format("   <input name=\"\" type=\"button\" class=\"btn-3\" value=\"取消\"     title=\"取消编辑\" onclick=\"reurl('reurl{0}')\" /></span></div></div>", All_Menu_Id));
                        str.Append(string.Format(" <div class=\"right\"><div  class=\"zhankai\" id=\"zhankai{0}\"><a href=\"javascript:void(0)\" onclick='javascript:zhankai(\"zhankai{0}\")'></a></div>", All_Menu_Id));

                        str.Append(string.Format(" <span><a href=\"#\" onclick=\"menuup('{0}')\">上移</a>|<a href=\"#\" onclick=\"menudown('{0}')\" >下移</a>|<a href=\"#\" onclick=\"menudel('{0}')\">删除</a></span></div></div><div id=\"ermenu{0}\" style=\"display:none\">", All_Menu_Id));
                        // The child query uses All_Menu_Id from the outer reader directly. Child
                        // blocks are written inside the ermenu{id} div opened above, which the
                        // "</div></div>" after the loop closes.
                        SQLiteDataReader AllErMenu_Id = ExecuteReader(string.Format("select id,fathermenuid,name,orders,type,url from menu  where id>1 and   fathermenuid ={0} order by orders ", All_Menu_Id));
                        if (AllErMenu_Id.HasRows)
                        {
                            while (AllErMenu_Id.Read())
                            {
                                All_ErMenu_Id = AllErMenu_Id["id"].ToString();
                                //二级菜单
                                str.Append(string.Format("<div class=\"body\"> <div class=\"right\"><span><a href=\"#\" onclick=\"menuup('{0}')\">上移</a>|<a href=\"#\" onclick=\"menudown('{0}')\" >下移</a>|<a href=\"#\" onclick=\"menudel('{0}')\">删除</a></span></div>", All_ErMenu_Id));
                                str.Append(string.Format(" <div class=\"left\" ><div class=\"menuname\"><a href=\"javascript:void(0)\" onclick=\"showrename('rename{0}')\"  id=\"menuname{0}\" title=\"单击将修改菜单名。\" ><span>—</span>{1}</a> <span style=\"display:none;\" id=\"rename{0}\"><input  type=\"text\" class=\"text1\" maxlength=\"16\"  title=\"请输入新菜单名称，为16个字符或8个汉字。\" id=\"renametext{0}\" />", All_ErMenu_Id, AllErMenu_Id["name"].ToString()));
                                str.Append(string.Format(" <input  type=\"button\" style=\"margin-left:-6px;\"   class=\"btn-3\" value=\"保存\"  title=\"输入内容点击保存更改菜单\" onclick=\"renamemethods('renametext{0}')\"   /> <input  type=\"button\" class=\"btn-3\" value=\"取消\"  style=\"margin-left:-5px;\" title=\"点击将取消编辑。\" onclick=\"showrename('rename{0}')\"  /> </span> </div>", All_ErMenu_Id));
                                str.Append(string.Format("<div class=\"menutype\" title=\"菜单类型不可以更改\">{0}</div>", MenuType(AllErMenu_Id["type"].ToString())));
                                str.Append(string.Format("<div class=\"menuorders\" >{0}</div>  ", AllErMenu_Id["orders"].ToString()));
                                str.Append(string.Format(" <div class=\"menuurl\"><a href=\"javascript:void(0) \" onclick=\"reurl('reurl{0}')\" title=\"点击将修改连接地址,只有单页类型的菜单才可以修改。\"  id=\"menurl{0}\">{1}</a> ", All_ErMenu_Id, AllErMenu_Id["url"].ToString() == "http://" ? "无连接地址" : AllErMenu_Id["url"].ToString()));
                                str.Append(string.Format("<span style=\"   display:none;\" id=\"reurl{0}\"><input type=\"text\" class=\"text3\" maxlength=\"126\"   title=\"最多126个字符的连接地址\" id=\"reurltext{0}\" />", All_ErMenu_Id));
                                str.Append(string.Format("  <input id=\"orders{0}\" type=\"hidden\" value=\"{1}\" />", All_ErMenu_Id, AllErMenu_Id["orders"].ToString()));
                                str.Append(string.Format("<input  type=\"button\" class=\"btn-3\" value=\"保存\"     title=\"输入内容点击保存更改链接地址\" onclick=\"reurlmethods('reurltext{0}')\" /> ", All_ErMenu_Id));
                                str.Append(string.Format("  <input name=\"\" type=\"button\" class=\"btn-3\" value=\"取消\"     title=\"取消编辑\" onclick=\"reurl('reurl{0}')\" /> </span> </div></div> </div> ", All_ErMenu_Id));
                            }
                        }

                        str.Append("</div></div>");
                        AllErMenu_Id.Close();
                        AllErMenu_Id.Dispose();
                        #endregion
                    
                }
            }
            else
            {
                // With no top-level menus only placeholder text is returned, with no menu block
                // markup.
                str.Append("暂无内容");
            }
            AllMenu_Id.Close();
            AllMenu_Id.Dispose();

            return str.ToString();
        }
        /// <summary>
        /// 检查菜单类型
        /// </summary>
        /// <param name="Type">菜单类型</param>
        /// <returns>输出文字</returns>
        private string MenuType(string Type)
        {
            // "1" and "2" map to the article and picture labels; every other value, including
            // empty, shows the single-page label.
            switch (Type)
            {
                case "1":
                    return "文章类型"; 
                case "2":
                    return "图片类型";
                default:
                    return "单页类型";
            }
        }

        /// <summary>
        /// 根据菜单ID查询菜单的名称
        /// </summary>
        /// <param name="id">菜单ID</param>
        /// <returns>菜单名称</returns>
        public string MenuName(string id)
        {
            return GetSqlStrSource(string.Format(" select name from menu where id={0}", SqlId(id)));
        }
        /// <summary>
        /// 根据菜单ID查询菜单的类型
        /// </summary>
        /// <param name="Menuid">菜单ID</param>
        /// <returns>菜单类型</returns>
        public string MenuTypeForID(string Menuid)
        {
            return GetSqlStrSource(string.Format(" select type from menu where id={0}", SqlId(Menuid)));
        }
        /// <summary>
        /// 上移菜单
        /// </summary>
        /// <param name="MenuId">需要上移的菜单</param>
        public void MenuUp(string MenuId)
        {
            // Only this row's orders changes; a lower value sorts earlier in the ascending lists,
            // and neighbours are not renumbered.
            ExecuteSql(string.Format("update menu set orders=orders-1 where id={0}",SqlId(MenuId)));
        }
        /// <summary>
        /// 下移菜单
        /// </summary>
        /// <param name="MenuId">需要下移的菜单</param>
        public void MenuDown(string MenuId)
        {
            ExecuteSql(string.Format("update menu set orders=orders+1 where id={0}", SqlId(MenuId)));
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        /// <param name="MenuId">菜单ID</param>
        /// <returns>ture成功false失败</returns>
        public bool MenuDel(string MenuId)
        {
            // The && short-circuits, so the folder ../html/{MenuId}/ is removed only after a menu
            // row was deleted. The menu's articles are deleted afterwards, one at a time, only
            // when both steps succeed. If the folder removal fails, the method returns false with
            // the menu row already gone and its articles left in place.
            if (ExecuteSql(string.Format("delete from menu where id={0}", SqlId(MenuId))) > 0 && DelDirectory(MenuId + "/"))
            {
                DataTable table=SqlDataTable(string.Format(" select id from articles where menuid={0}",SqlId(MenuId)));
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    ArticlesDel(table.Rows[i]["id"].ToString());
                }
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 改变菜单的标题，类型
        /// </summary>
        /// <param name="MenuId">菜单ID</param>
        /// <param name="TD">列名</param>
        /// <param name="values">变量</param>
        /// <returns>ture成功false失败</returns>
        public bool MenuReName(string MenuId, string TD,string values)
        {
            // TD goes into the query unescaped as the column name, so callers pass a menu column
            // name. values is quote-escaped and MenuId goes through SqlId.
            if (ExecuteSql(string.Format("update menu set {0}='{1}' where id={2}", TD, SqlText(values), SqlId(MenuId))) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 修改网站的基本数据
        /// </summary>
        /// <param name="websitename">站名</param>
        /// <param name="companyname">公司</param>
        /// <param name="email">邮件</param>
        /// <param name="QQ">QQ</param>
        /// <param name="phone">电话</param>
        /// <param name="allphone">所有电话</param>
        /// <param name="postcode">邮编</param>
        /// <param name="address">地址</param>
        /// <param name="description">描述</param>
        /// <param name="keywords">关键字</param>
        /// <param name="record">备案信息</param>
        /// <returns>ture成功false失败</returns>
        public bool Webinfo_updata(string websitename, string companyname, string email, string QQ, string phone, string allphone, string postcode, string address, string description, string keywords, string record)
        {
            string Sql_Statement =
                "  update webinfo set websitename='{0}',companyname='{1}',email='{2}',qq='{3}',phone='{4}',allphone='{5}',postcode='{6}',address='{7}',description='{8}',keywords='{9}',record='{10}' where id=1";

            // All eleven text values go through SqlText. Only webinfo row 1 is updated, and
            // success needs a row count above zero.
            string Sql = string.Format(Sql_Statement, SqlText(websitename), SqlText(companyname), SqlText(email), SqlText(QQ), SqlText(phone), SqlText(allphone), SqlText(postcode), SqlText(address), SqlText(description), SqlText(keywords), SqlText(record));
            if (ExecuteSql(Sql) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 查询网站所有基本信息
        /// </summary>
        /// <returns>[0]name,[1]compantname,[2]email,[3]phone,[4]allphone,[5]postcode,[6]address,[7]qq,[8]description,[9]keywords[10]record</returns>
        public ArrayList Webinfo_All()
        {
            // Column order here differs from the parameter order of Webinfo_updata (phone at [3],
            // qq at [7]), so callers index by this list's order.
            return ExecuteSqlToArrayList("select websitename,companyname,email,phone,allphone,postcode,address,qq,description,keywords,record from  webinfo where id=1");
        }

        /// <summary>
        /// 根据文章ID查询文章基本信息
        /// </summary>
        /// <param name="id">文章ID</param>
        /// <returns>[0]type,[1]handpic,[2]label,[3]source,[4]menuid,[5]content,[6]author,[7]addtime,[8]title,[9]description</returns>
        public ArrayList Articles_ID(string id)
        {
            // An id that matches nothing gives an empty list, so reading a fixed position from it
            // throws ArgumentOutOfRangeException.
            return ExecuteSqlToArrayList(string.Format(" select type,handpic,label,source,menuid,content,author,addtime,title ,description from articles where id={0}", SqlId(id)));
        }

        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="handpic">缩略图</param>
        /// <param name="keywords">标签</param>
        /// <param name="source">来源</param>
        /// <param name="menuid">菜单</param>
        /// <param name="content">内容</param>
        /// <param name="author">作者</param>
        /// <param name="title">标题</param>
        /// <param name="id">文章ID</param>
        /// <param name="description">描述</param>
        public bool Articles_Updata(string handpic, string keywords, string source, string menuid, string content, string author, string title, string id,string description)
        {
            // Empty author defaults to WebSiteName, but empty source defaults to WebCompanyName
            // here, unlike ArticlesAdd; type is not part of this update.
            if (ExecuteParameterUpdataArticles(title, author == "" ? WebSiteName() : author, content, source == "" ? WebCompanyName() : source, keywords, handpic, menuid, description, id) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region
        /// <summary>
        /// 运行SQL语句输出ARRAYLIST
        /// </summary>
        /// <param name="Sqlstr">完整的SQL语句</param>
        /// <returns>ARRAYLIST</returns>
        private ArrayList ExecuteSqlToArrayList(string Sqlstr)
        {
            #region
            // Every field of every row is appended as a string in column order, so rows are
            // flattened: two rows of id,name give [id0,name0,id1,name1]. VisibleFieldCount leaves
            // out hidden fields, and a query with no rows gives an empty list.
            ArrayList arrlt = new ArrayList();
            SQLiteDataReader sdr = ExecuteReader(Sqlstr);
            #endregion
            try
            {
                if (sdr.HasRows)
                {
                    while (sdr.Read())
                    {
                        for (int i = 0; i < sdr.VisibleFieldCount; i++)
                        {
                            arrlt.Add(sdr[i].ToString());
                        }
                    }
                }
                else
                {
                }
            }
            catch
            {
                // The reader is closed before the bare throw rethrows the exception with its
                // original stack trace; the normal path closes it below.
                sdr.Close();
                sdr.Dispose();
                throw;
            }
            sdr.Close();
            sdr.Dispose();
            return arrlt;
        }
        /// <summary>
        /// 查询网站的基本设置表中的信息
        /// </summary>
        /// <param name="Tr_Name">TR列名</param>
        /// <returns>TR的VALUES</returns>
        private string WebInfo_Select(string Tr_Name)
        {
            #region
            // Tr_Name becomes the column name unescaped; the callers in this class pass fixed
            // literals.
            string Sql_Statement = string.Format("select {0} from webinfo where id=1", Tr_Name);
            #endregion
            return GetSqlStrSource(Sql_Statement);
        }

        /// <summary>
        /// 查询网站的基本配置表中的信息
        /// </summary>
        /// <param name="Tr_Name">TR列名</param>
        /// <returns>TR的VALUES</returns>
        private string WebConfig_Select(string Tr_Name)
        {
            #region
            string Sql_Statement = string.Format("  select {0} from webconfig where id=1", Tr_Name);
            #endregion
            return GetSqlStrSource(Sql_Statement);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">需要转义的字符</param>
        /// <returns>转义过的字符</returns>
        private string SqlText(string value)
        {
            // Doubling each single quote keeps text inside a '...' SQL literal, so it's becomes
            // it''s. null is returned as null, which string.Format writes as empty, so the column
            // receives ''.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 将数字ID转换为SQL中的整数值
        /// </summary>
        /// <param name="value">数字ID</param>
        /// <returns>整数文本，无法识别时为NULL</returns>
        private string SqlId(string value)
        {
            long number;
            // Accepts an optional sign and surrounding whitespace under the invariant culture and
            // returns the canonical digits, so " 42 " gives "42" and "+7" gives "7". Anything
            // else, including numbers beyond the long range, gives the SQL literal NULL, which no
            // "id=" comparison matches.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// 内部登陆检查用的加密方法
        /// </summary>
        /// <param name="UserPass">需要加密的字符</param>
        /// <returns>加密过的字符</returns>
        private string Md5(string UserPass)
        {
            // The MD5 digest comes back as 32 hex characters and only the first 8 are kept.
            // AdminUpdate and AdminUserLogin both call this, so stored and checked values agree.
            return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(UserPass, "MD5").Substring(0, 8);
        }

        /// <summary>
        /// 设置COOIKE
        /// </summary>
        /// <param name="UserName">名称</param>
        private void SetCookie(string UserName)
        {
            #region
            // Path "/" sends the cookie to every page of the site. The value is an encrypted,
            // non-persistent Forms-authentication ticket for the user name with a 30-minute
            // timeout, and the cookie itself expires 30 minutes from now, so both limits end
            // together.
            HttpCookie user_login = new HttpCookie("username");
            #endregion
            user_login.Path = "/";
            //内容：加密的登陆票据，服务器可以验证
            user_login.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(UserName, false, 30));
            //时间
            user_login.Expires = DateTime.Now.AddMinutes(30);
            HttpContext.Current.Response.Cookies.Add(user_login);
        }

        /// <summary>
        /// 检查登陆COOIKE中的票据是否有效
        /// </summary>
        /// <returns>true已登陆false未登陆</returns>
        public static bool AdminIsLogin()
        {
            // A missing cookie means not logged in.
            HttpCookie user_login = HttpContext.Current.Request.Cookies["username"];
            if (user_login == null)
            {
                return false;
            }
            try
            {
                // Decrypt throws on a value that is not a valid ticket, and the catch turns that
                // into false. A null ticket or one past its 30-minute expiry also gives false.
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(user_login.Value);
                return ticket != null && !ticket.Expired;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除菜单目录
        /// </summary>
        /// <param name="Path">菜单ID</param>
        public bool DelDirectory(string Path)
        {
            #region
            // The path resolves from "../html/" relative to the current request, so the result
            // depends on the calling page. A folder that does not exist counts as success; an
            // existing one is deleted with all its contents, and any failure returns false.
            string MenuDocument = HttpContext.Current.Server.MapPath("../html/" + Path);
            #endregion
            if (System.IO.Directory.Exists(MenuDocument))
            {
                #region
                try
                {
                    System.IO.Directory.Delete(MenuDocument, true);
                }
                catch
                {
                    return false;
                }
                #endregion
                return true;
            }
            else
                return true;
        }

        #endregion

    }
}
