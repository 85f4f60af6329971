/*
 * Maps a template label name to the HTML or text that replaces it. Most cases call a method
 * inherited from DBGlabal. The match is case-insensitive, so ReplaceLabels can pass the name
 * exactly as it appears in the template. The menu list label also depends on the Global fields
 * that Indexa sets before each page. A name not listed comes back wrapped in percent signs.
 */
using System;
using System.Web;


namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// 标签替换，静态处理
    /// </summary>
    class LableProcessing:DBGlabal
    {
        /// <summary>
        /// 标签处理替换
        /// </summary>
        /// <param name="Lable">标签</param>
        /// <returns>替换后的内容</returns>
        public string  LablePro(string Lable)
        {
            // Lowering the name first lets %WebSiteName% and %websitename% reach the same case.
            // The case strings below are therefore all lower case.
            switch (Lable.ToLower())
            {
                #region 标签
                //网站名称
                case "websitename":
                    return WebSiteName();
                case "webtemplatepath": //网站模板目录
                    return WebTemplatePath();
                case "webkeywords":
                    return WebKeyWords();
                case "webdescription":
                    return WebDescription();

                case "webcopyright":
                    return WebCopyright();

                case "webauthor":
                    return WebAuthor();

                // Only menu 1 has a label, and WebMenu gets that number.
                case "webmenu1":
                    return WebMenu(1);

                case "indexpictui":
                    return Index_Pic_Tui();

                case "weballphone":
                    return WebAllPhone();

                case "webphone":
                    return WebPhone();

                case "webmail":
                    return WebEmail();

                case "webqq":
                    return WebQQ();

                case "weblinks":
                    return LinkAllForOut();

                case "webaddress":
                    return WebAddress();

                // The template must use this exact spelling for the label to match.
                case "webconpanyname":
                    return WebCompanyName();

                case "webrecord":
                    return WebRecord();

                case "webrecommend":
                    return WebRecommend();

                case "weblogoname": 
                    // The logo name is prefixed with the template folder, so the result is a path
                    // inside that folder.
                    return WebTemplatePath() + WebLogoName();
                case "indexflash":
                    return Index_Flash();

          
                #endregion
                #region 首页的主体显示
                // The home page body has four numbered modules, and each has a list label and a
                // title label that pass the same number through.
                case "modulelistforhot_index1":

                    return ModuleListForHot_Index(1);
                case "moduletitleforhot_index1":

                    return ModuleTitleForHot_Index(1);
                case "modulelistforhot_index2":

                    return ModuleListForHot_Index(2);

                case "moduletitleforhot_index2":

                    return ModuleTitleForHot_Index(2);
                case "modulelistforhot_index3":

                    return ModuleListForHot_Index(3);

                case "moduletitleforhot_index3":

                    return ModuleTitleForHot_Index(3);
                case "modulelistforhot_index4":

                    return ModuleListForHot_Index(4);

                case "moduletitleforhot_index4":

                    return ModuleTitleForHot_Index(4);
               
                #endregion
                #region 文章显示
                case "articlestitle":

                    return ArticlesTitle();

                case "articlesaddtime":

                    return ArticlesTime();

                case "articlesauthor":

                    return ArticlesAuthor();


                case "articlescontent":

                    return ArticlesContent();

                case "articlesmenuid":

                    return ArticlesMenuid();

                case "articlesmenuname":

                    return ArticlesMenuidName();

                case "articlessource":

                    return ArticlesSource() + WebCopyright();

                case "articleslabel":

                    return ArticlesLabel();

                case "articlesdescription":

                    return ArticlesDescription();
                #endregion
                #region 产品文章绑定
                case "productarticlespic":

                    return ProductArticlesPic();
                case "productarticlesinfo":

                    // Product info renders the same content as the article content label.
                    return ArticlesContent();
                case "productarticleshandpic":

                    return ProductArticlesHandPic();
                case "productarticlesprice":

                    return ProductArticlesPrice();
                case "productarticlesurl":

                    return ProductArticlesUrl();
                    #endregion
                #region 菜单页面
                case "menuname":

                    return MenuName_Static();
                case "menukeywords":

                    return MenuKeyWords();
                case "menudescription":

                    return MenuDescription();
                case "menuauthor":

                    return MenuAuthor();
                case "menucopyright":

                    return MenuCopyright();
                case "menuarticleslist":

                    // The page number, menu id and list type all come from Global, so this label
                    // matches the list page that Indexa set up just before the render. The page
                    // number is passed as a string.
                    int Pages = Global.Pages;
                    return Menu_Articles_List(Pages.ToString(), Global.Id, Global.Type);
                case "menuarticlespages":

                    return Menu_Articles_Pages();
                    #endregion
                    #region 文章相关
                case "articlesrecommend":

                    return ArticlesRecommend();
                case "articleshot":

                    return ArticlesHot();
                    #endregion
           
                default:
                    // an unknown label stays as it stands in the template
                    return "%" + Lable + "%";
            }
        }

    }
}
