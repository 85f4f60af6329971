/*
 * Reads and changes the download count held in the statistics table, using a new DBGlabal for each
 * call. The incoming id is parsed as a long before it is formatted into the SQL text, so the query
 * only ever gets a number. A value that does not parse returns an empty string or false, and no
 * query runs. The counter is changed in place with downtimes plus or minus one.
 */
using System.Linq;
using System.Data.SQLite;
using System.Web;

namespace Torvania.Base.Sqlite
{
   public static class DBGlabalStatic
    {
       /// <summary>
       /// 下载量查询
       /// </summary>
       /// <param name="ID"></param>
       /// <returns></returns>
       public static string Statistics_Select(string ID)
       {
           long numericId;
           if (!long.TryParse(ID, out numericId))
           {
               return string.Empty;
           }
           // GetSqlStrSource gets the whole query, and its string result is returned as it comes.
           DBGlabal mydb=new DBGlabal();
           return mydb.GetSqlStrSource(string.Format("select downtimes from statistics  where id={0}", numericId));
       
       }
       /// <summary>
       /// 下载量更改
       /// </summary>
       /// <param name="ID">产品文章ID</param>
       /// <param name="Operation">false为减，true为加</param>
       /// <returns></returns>
       public static bool Statistics_Updata_ID(string ID,bool Operation)
       {
           long numericId;
           if (!long.TryParse(ID, out numericId))
           {
               return false;
           }
           DBGlabal mydb = new DBGlabal();
           if (Operation)
           {
               // True only when at least one row was updated. An id that parses but has no row in
               // statistics returns false, as a failed parse does.
               if (mydb.ExecuteSql(string.Format("update statistics set downtimes=downtimes+1 where id={0}", numericId)) > 0)
               {return true;}
               
                   return false;
               
           }
           else
           {
               // The SQL subtracts one and sets no floor.
               if (mydb.ExecuteSql(string.Format("update statistics set downtimes=downtimes-1 where id={0}", numericId)) > 0) 
               { return true;}
               return false;
               
           }
       }
    }
}
