/*
 * Builds the static site in three steps: it reads a template file as gb2312, replaces each %label%
 * through LableProcessing, and writes the result as an .html file under a folder relative to the
 * current request. Index_Static_Pro runs those steps for one page. The StaticPro_ methods drive it
 * for the home page, for every article and for each menu's paged list. Before each render they set
 * the shared Global fields, and the list labels read those fields. Outcomes come back as message
 * strings, and a batch ends with the last failure message or with the starting success text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;


namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// 首页处理类（创建首页，全站静态化）
    /// </summary>
    public class Indexa
    {
        /// <summary>
        /// LablePro resolves the template labels and mydb supplies the template folder and the id
        /// lists. Each Indexa gets its own instances of both.
        /// </summary>
        private LableProcessing LablePro = new LableProcessing();
        DBGlabal mydb = new DBGlabal();
        /// <summary>
        /// 首页生成静态
        /// </summary>
        /// <returns></returns>
        public string StaticPro_Index()
        {

            
            // The home page is rendered from index.html in the template folder and written as
            // index.html one level above the current request path.
            return Index_Static_Pro("../"+mydb.WebTemplatePath()+"index.html", "../", "index");
        }
        /// <summary>
        /// 文章所有静态生成
        /// </summary>
        /// <returns></returns>
        public string StaticPro_Aritcles_All()
        {
            
            System.Collections.ArrayList articles = mydb.Articles_All_ID();
            // An empty list stops the method before the art folder is deleted, so existing article
            // pages stay.
            if(articles.Count<1)
            {
                return "数据库中似乎没有文章，请添加文章后，再生成。";
            }
            try
            {
                //先删除所有文章
                  if (DelDirectory("art/"))
                   {
                       // result keeps this text unless a render fails. After that it holds the
                       // most recent failure message.
                       string result = "生成成功";
                       // The loop reads articles[m + 1] and then steps m once more, so each pass
                       // consumes one id/name pair; an odd count makes the last pass index past
                       // the end.
                       for (int m = 0; m < articles.Count; m++)
                       {
                // Global.Id is set before both the type check and the render, and neither call
                // takes the id as an argument.
                Global.Id = articles[m].ToString();
                // Type "5" renders with the product template. Any other type uses the plain
                // article template. Both write ../html/art/<second item of the pair>.html.
                if (mydb.ArticlesType() == "5")
                {
                    result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "productarticles.html", "../html/art/", articles[m + 1].ToString()));
                }
                else
                {
                    result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "articles.html", "../html/art/", articles[m + 1].ToString()));
                }
                           m++;
               }
                       return result;
                   }
                  // DelDirectory returns false only when deleting an existing art folder throws,
                  // and then no article is generated.
                  return "生成出现错误，似乎是权限不足，导致的，请调整。";
                
            }
            catch(Exception err)
            {
                // Any exception ends the batch at that point, and the pages already written stay
                // on disk.
                return err.Message;
            }
        }
        /// <summary>
        /// 菜单文章列表生成静态
        /// </summary>
        /// <returns></returns>
        public string StaticPro_Menu_All()
        {
            // menus holds pairs of menu id and menu kind, which is why the loop steps by two.
            System.Collections.ArrayList menus = mydb.Menu_All_StaticPro();
            if (menus.Count < 1)
            {
                return "数据库中似乎没有菜单，请添加菜单后，再生成。";
            }
            string result = "生成成功";
           
            for (int m = 0; m < menus.Count; m=m+2)
            {
                System.Collections.ArrayList articles;
                // Kind "1" renders the text list template with Global.Type "1". Any other kind
                // goes to the picture list branch with Type "2". Both write into ../html/<menu
                // id>/.
                if (menus[m + 1].ToString() == "1")
                {
                   //文字
                    articles = mydb.Menu_Articles(menus[m].ToString());
                    // A menu with no articles still gets a single index.html, with Pages and
                    // Allpages both set to 1.
                    if (articles.Count < 1)
                    {
                        Global.Id = menus[m].ToString();
                        Global.Type = "1";
                        Global.Pages = 1;
                        Global.Allpages = 1;
                        result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "articleslist.html", "../html/" + menus[m].ToString() + "/", "index"));
                    }
                    else
                    {
                        // The list holds an id and a title for each article, and a page shows 20
                        // articles (40 items). With 85 articles (170 items) lastpage is 4, which gives five
                        // pages: index, index1 to index4. Exactly 20 articles give one page.
                        int lastpage = (articles.Count - 1) / 40;
                        if (lastpage <= 0)
                        {
                            Global.Id = menus[m].ToString();
                            Global.Type = "1";
                            Global.Pages = 1;
                            Global.Allpages = 1;
                            result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "articleslist.html", "../html/" + menus[m].ToString() + "/", "index"));
                        }
                        else
                        {
                             // Global.Pages counts from 1 while the file suffix counts from 0.
                             // With lastpage 4, n=0 writes index.html as page 1 of 5 and n=3
                             // writes index3.html as page 4.
                             for (int n = 0; n < lastpage + 1; n++)
                             {
                                 Global.Id = menus[m].ToString();
                                 Global.Type = "1";
                                 Global.Pages = n + 1;
                                 Global.Allpages = lastpage + 1;
                                 string pagesuffix = (n == 0) ? "" : n.ToString();

                                 result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "articleslist.html", "../html/" + menus[m].ToString() + "/", "index" + pagesuffix));
                             }
                       
                        }
                       
                    }
                
                } 
                else
                {
                        // The picture list branch pages its articles the same way as the text
                        // branch, using the picture list template.
                        articles = mydb.Menu_Articles(menus[m].ToString());
                        if (articles.Count < 1)
                        {
                            Global.Id = menus[m].ToString();
                            Global.Type = "2";
                            Global.Pages = 1;
                            Global.Allpages = 1;
                            result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "picarticleslist.html", "../html/" + menus[m].ToString() + "/", "index"));
                        }
                        else
                        {
                            int lastpage = (articles.Count - 1) / 40;
                            if (lastpage <= 0)
                            {
                                Global.Id = menus[m].ToString();
                                Global.Type = "2";
                                Global.Pages = 1;
                                Global.Allpages = 1;
                                result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "picarticleslist.html", "../html/" + menus[m].ToString() + "/", "index"));
                            }
                            else
                            {
                                for (int n = 0; n < lastpage + 1; n++)
                                {
                                    Global.Id = menus[m].ToString();
                                    Global.Type = "2";
                                    Global.Pages = n + 1;
                                    Global.Allpages = lastpage + 1;
                                    string pagesuffix = (n == 0) ? "" : n.ToString();

                                    result = StaticResult(result, Index_Static_Pro("../" + mydb.WebTemplatePath() + "picarticleslist.html", "../html/" + menus[m].ToString() + "/", "index" + pagesuffix));
                                }


                            }
                           
                        }
                }
            }
            return result;
        }
        /// <summary>
        /// 读取模板代码
        /// </summary>
        /// <param name="TemplatePath">模板路径及名字</param>
        /// <returns>成功返回带的内容</returns>
        public string inputhtml(string TemplatePath) 
        {
            // The template path is resolved against the current request, so this needs an active
            // HttpContext.
            string filepath = HttpContext.Current.Server.MapPath(TemplatePath);
            if (!File.Exists(filepath))
            {
                // "kong" is the failure marker that Index_Static_Pro and ReplaceLabels compare
                // against. It is returned both for a missing file and for a read error.
                return "kong";
            }
            // Templates are decoded as gb2312, and OutputStaticHtml writes with the same encoding.
            System.Text.Encoding myencoding = System.Text.Encoding.GetEncoding("gb2312");
            StreamReader sr = null;
            string strFilecontest = string.Empty;

            try
            {
                sr = new StreamReader(filepath, myencoding);
                strFilecontest = sr.ReadToEnd();
                sr.Close();
                return strFilecontest;

            }
            catch 
            {
                if (sr != null)
                {
                    sr.Close();
                }
                return "kong";
            }

        }
        /// <summary>
        /// 物理输出文件处理
        /// </summary>
        /// <param name="resource">输出内容</param>
        /// <param name="TargetPath">输出目录</param>
        /// <param name="TargetName">文件名字    index/abc/def</param>
        /// <returns></returns>
        public bool OutputStaticHtml(string resource, string TargetPath, string TargetName)
        {
            string strPath=HttpContext.Current.Server.MapPath(TargetPath);
            if(!Directory.Exists(strPath))
            {
                // The folder is created before writing, so a first run or a folder cleared by
                // DelDirectory still succeeds.
                Directory.CreateDirectory(strPath);
            }

            // The name is appended straight to the mapped folder path with no separator added.
            string filepath = strPath+ TargetName + ".html";

            StreamWriter sr = null;
            System.Text.Encoding myencoding = System.Text.Encoding.GetEncoding("gb2312");
            try
            {
                // append is false, so an existing page of the same name is overwritten.
                sr = new StreamWriter(filepath, false, myencoding);
                sr.Write(resource);
                sr.Flush();
                sr.Close();

                return true;
            }
            catch
            {
                // Any write error becomes false, which Index_Static_Pro reports as a file
                // generation error.
                return false;
            }


        }
        /// <summary>
        /// 执行首页生成静态
        /// </summary>
        /// <param name="TemplacePathAndFileName">模板物理路径查找     命名方式  ../hello/index.html</param>
        /// <param name="TargetPath">输出目录                ../html/</param>
        /// <param name="FileName">输出文件名    先取名字最为重要    index</param>
        /// <returns>生成静态的结果</returns>
        public string Index_Static_Pro(string TemplacePathAndFileName,string TargetPath,string FileName)
        {
               
            // The steps stop at the first failure, and each stage returns its own message.
            string filecontest = inputhtml(TemplacePathAndFileName);
            string outputfilecontest=string.Empty;
            if(filecontest=="kong")
            {
                return "读取模板出现了错误";
            }
           
            outputfilecontest = ReplaceLabels(filecontest);
            if (outputfilecontest == "kong")
            {
                return "模板替换出现了错误";
            }

            if (OutputStaticHtml(outputfilecontest, TargetPath, FileName))
            {
                // StaticResult compares against this exact text, so the two literals must stay
                // identical.
                return "文件生成成功";
            }

            return "生成文件出现了错误";
        }
        /// <summary>
        /// 替换方法
        /// </summary>
        /// <param name="TemplaceCode">模板代码</param>
        /// <returns>已替换模板内容</returns>
        public string ReplaceLabels(string TemplaceCode)
        {
            try
            {
              
               
                   // Splitting on '%' puts each label name between two pieces of text, e.g.
                   // "a%x%b" gives "a","x","b". Only a word is a label, so a literal percent
                   // sign, such as that of a CSS width, leaves the text after it as it is.
                   string[] LableArray= TemplaceCode.Split('%');

                   // Only the pieces between two '%' can be labels, so the first and last pieces
                   // are never checked.
                   for(int m=1;m<LableArray.Length-1;m++)
                   {
                       if(Regex.IsMatch(LableArray[m], "^\\w+$"))
                       {
                           // Replace swaps every occurrence at once. For "a%websitename%b%c" the
                           // pieces are a, websitename, b, c. Index 1 is replaced, m moves past b
                           // and the loop ends. A label used twice is already gone when its second
                           // piece comes up.
                           TemplaceCode = TemplaceCode.Replace("%"+LableArray[m]+"%", LablePro.LablePro(LableArray[m]));
                           // the piece after a label is text
                           m++;
                       }
                   }


                    return TemplaceCode;
               
                    
                 

            }
            catch
            {
                // Any exception while resolving labels returns the "kong" marker instead of
                // partial text.
                return "kong";
            }

        }




        /// <summary>
        /// 记下生成出错的结果
        /// </summary>
        /// <param name="result">到目前为止的结果</param>
        /// <param name="done">Index_Static_Pro的结果</param>
        private string StaticResult(string result, string done)
        {
            // A success keeps the earlier result and a failure replaces it. After one success, one
            // failure and another success, the failure message remains.
            return done == "文件生成成功" ? result : done;
        }

        public bool DelDirectory(string Path)
        {
            // The argument is taken relative to ../html/, so "art/" removes ../html/art/.
            string strPath=HttpContext.Current.Server.MapPath("../html/"+Path);
            if (Directory.Exists(strPath))
            {
                try
                {
                    // The delete is recursive, so every file and subfolder under the path goes
                    // with it.
                    Directory.Delete(strPath,true);

                }
                catch
                {
                    return false;
                }

                return true;
            }
            // A missing folder counts as removed; false only when deletion fails.
            return true;

        }   


    }
}
