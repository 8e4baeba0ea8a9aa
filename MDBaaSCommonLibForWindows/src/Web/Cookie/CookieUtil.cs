using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;

namespace MDBaaSCommonLibForWindows.Web.Cookie
{
    /// <summary>
    /// Cookie のユーティリティを実装しているスタティッククラス
    /// </summary>
    public static class CookieUtil
    {
        /// <summary>
        /// 指定したURLのCookieを取得
        /// </summary>
        /// <returns>Cookie の名前と値の一覧を戻す</returns>
        public static CookieInfoList GetCookie(string url)
        {
            CookieInfoList cookie_result_list = new CookieInfoList();

            // Application.GetCookie returns every cookie for the URL as one "name=value;
            // name=value" string, and splitting on semicolons with surrounding whitespace yields
            // one pair per element. With no cookie stored it throws ERROR_NO_MORE_ITEMS (259),
            // and the list stays empty.
            string cookies;
            try
            {
                cookies = Application.GetCookie(new Uri(url));
            }
            catch (System.ComponentModel.Win32Exception ex) when (ex.NativeErrorCode == 259)
            {
                return cookie_result_list;
            }
            foreach (string tmpCookie in Regex.Split(cookies, "\\s*;\\s*"))
            {

                // The name is everything before the first '=', so "a=b=c" gives name "a" and value
                // "b=c"; fragments without '=' are skipped.
                Match m = Regex.Match(tmpCookie, @"^([^=]+)=(.*)$", RegexOptions.IgnoreCase);
                if (m.Success)
                {
                    string cookie_name = m.Groups[1].ToString().Trim();
                    // Values are percent-decoded, so "x%20y" becomes "x y".
                    string cookie_value = Uri.UnescapeDataString(m.Groups[2].ToString());

                    CookieInfo cookie_info = new CookieInfo();
                    cookie_info.Name = cookie_name;
                    cookie_info.Value = cookie_value;

                    cookie_result_list.Add(cookie_info);
                }
            }

            return cookie_result_list;
        }
    }

    public class CookieInfo
    {
        public string Name;
        public string Value;
    }

    public class CookieInfoList : List<CookieInfo> { }

}
