/*
 * Checks a string against a fixed list of fragments used in SQL and shell commands. It returns
 * false as soon as the lowercased input contains any of them anywhere, even inside a longer word,
 * and true otherwise.
 */
using System;

namespace Torvania.Base.Sqlite
{
    class Safe
    {
        #region 过滤一般字符防止sql注入
        public bool SqlStr(string sqlstr)
        {
            string strinfo = ":|;|>|<|--|sp_|xp_|\\|dir|cmd|^|(|)|+|$|'|copy|format|and|exec|insert|select|delete|update|count|*|%|chr|mid|master|truncate|char|declare";

            string[] str = strinfo.Split('|');
            for (int m = 0; m < str.Length; m++)
            {
                if (sqlstr.ToLower().IndexOf(str[m]) != -1)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
