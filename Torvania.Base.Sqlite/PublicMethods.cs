/*
 * Helpers for Unix-style second timestamps, a random token built on them, and an image extension
 * check. GetUnixTime and OutSystemTime both work in .NET ticks of 100 ns, counted from the 1970
 * UTC epoch, and convert between ticks and seconds by removing or adding seven decimal digits.
 * RndNum puts five random characters in front of the current timestamp.
 */
using System;

namespace Torvania.Base.Sqlite
{
    /// <summary>
    /// 公共常用方法
    /// </summary>
    public class PublicMethods
    {
        /// <summary>
        /// 生成当前的时间戳
        /// </summary>
        /// <returns></returns>
        public string GetUnixTime()
        {
            //定义unix的起点
            DateTime dStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            //当前的UTC时间
            DateTime dnow = DateTime.UtcNow;

            //获取系统时间与unix起点所有秒数
            TimeSpan tspan = dnow.Subtract(dStart);
            // Ten million ticks make one second, so cutting the last seven digits truncates to
            // whole seconds. For example, 15000000000000000 ticks becomes "1500000000".
            string ticks = tspan.Ticks.ToString();
            //去掉最后七位，得到秒数
            ticks = ticks.Substring(0, ticks.Length - 7);

            return ticks;
        }
        /// <summary>
        /// PHP时间戳转系统时间
        /// </summary>
        /// <param name="timestring"></param>
        /// <returns></returns>
        public  string OutSystemTime(string timestring)
        {
            try
            {
                DateTime dStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // Adding seven zeros turns seconds into ticks, so "1500000000" becomes
                // 15000000000000000. A value that does not parse, or that overflows, falls to the
                // catch.
                long lTime = long.Parse(timestring + "0000000");
                TimeSpan toNow = new TimeSpan(lTime);
                DateTime date = dStart.Add(toNow).ToLocalTime();

                // The epoch time is converted to local time and formatted with the current
                // culture's default pattern.
                return date.ToString();
            }
            catch
            {

                // Any failure returns this fixed string instead of throwing.
                return "2012-01-01";

            }
        }
        public string RndNum()
        {
           string rndchars= "0,1,2,3,4,5,6,7,8,9,a,b,c,d,e,f,g,h,i";
           string[] rndchar = rndchars.Split(',');
           string rndstr = "";
            
              for(int a =0;a<99999999;a++)
            {
                a=a;

            }
            Random rng = new Random();

           // c runs from 1 to 5, so five characters are drawn from the 19 entries. The result
           // looks like "3fa0i" followed by the seconds.
           for(int c = 1;c<6;c++)
           {

               int index = rng.Next(rndchar.Length);
               rndstr += rndchar[index];
           

           }
            return rndstr + GetUnixTime();  
        }
        /// <summary>
        /// 上传的文件后缀是否为图片
        /// </summary>
        /// <param name="extension">后缀名，如.gif</param>
        public static bool IsImageExtension(string extension)
        {
            // The match ignores case but needs the leading dot: ".PNG" is true and "png" is false.
            // A null argument throws on ToLowerInvariant.
            switch (extension.ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                case ".gif":
                case ".png":
                case ".bmp":
                    return true;
                default:
                    return false;
            }
        }

    }
       
}
