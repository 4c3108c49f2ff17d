/*
 * Picks the localized string resource for the current UI language and trims paths down to bare
 * file names. mf_ParserLangFile reads the culture name through mf_GetCultureName. It tests that
 * name against a fixed chain of two-letter substrings, where the first match wins, and appends
 * that branch's suffix to "Evritra.Language.Lang". MainForm passes the result to a
 * ResourceManager. The class holds no state, so every instance returns the same result for the
 * same culture and input.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;
using System.Globalization;


namespace Evritra.Library
{
    public class Common
    {
       /// <summary>
       /// 取得檔案名(不含路徑名)
       /// </summary>
       /// <param name="strFilePath"></param>
       /// <returns></returns>
        public string mf_GetFileNameOnly(string strFilePath) 
        {
            //取得最後面的檔名
            int nameIndex = strFilePath.LastIndexOf("\\")+1;
            // LastIndexOf returns -1 when there is no backslash, so nameIndex becomes 0 and the
            // whole string comes back. For "C:\Movies\Zoom.avi", nameIndex is 10 and the result is
            // "Zoom.avi". Only backslashes split the path, a trailing backslash yields an empty
            // string, and a null path throws NullReferenceException.
            return strFilePath.Substring(nameIndex, strFilePath.Length - nameIndex);
        }

        /// <summary>
        /// Each test is a substring search anywhere in the culture name, not a prefix match. The
        /// branches run top to bottom, so the first test that matches decides the suffix. For
        /// example, "de-AT" matches no earlier test, hits "de" and returns
        /// "Evritra.Language.Lang_German".
        /// </summary>
        public string mf_ParserLangFile()
        {
            // ResourceManager appends ".resources" to this name when it searches the assembly, so
            // each suffixed name must match an embedded resource exactly.
            string base_file_name = "Evritra.Language.Lang";
            string CultureName = mf_GetCultureName();
            string suffix = "";
            

            // String.IndexOf(string) compares case-sensitively under the current culture, so only
            // the lowercase language part of names such as "sv-SE" is matched.
            if (CultureName.IndexOf("zh") != -1)
            {
                // The simplified names ("zh-CN", "zh-SG", "zh-CHS" and "zh-Hans...") get the
                // simplified file; every other name containing "zh" gets the "_Taiwan" file.
                if (CultureName == "zh-CN" || CultureName == "zh-SG" || CultureName == "zh-CHS" || CultureName.StartsWith("zh-Hans"))
                {
                    suffix = "_Simplify";
                }
                else
                {
                    // For example, "zh-TW", "zh-HK" and "zh-Hant-TW" all take this branch.
                    suffix = "_Taiwan";
                }
            }
            else if (CultureName.IndexOf("ja") != -1)               //日文Language檔案
            {
                suffix = "_Japan";
            }
            else if (CultureName.IndexOf("ko") != -1)               //韓文Language檔案
            {
                suffix = "_Korean";
            }
            else if (CultureName.IndexOf("fi") != -1)               //芬蘭文Language檔案
            {
                suffix = "_Finnish";
            }
            else if (CultureName.IndexOf("fr") != -1)               //法文Language檔案
            {
                suffix = "_French";
            }
            else if (CultureName.IndexOf("es") != -1)               //西班牙Language檔案
            {
                suffix = "_Spanish";
            }
            else if (CultureName.IndexOf("de") != -1)               //德文Language檔案
            {
                suffix = "_German";
            }
            else if (CultureName.IndexOf("cs") != -1)               //捷克文Language檔案
            {
                suffix = "_Czech";
            }
            else if (CultureName.IndexOf("da") != -1)               //丹麥文Language檔案
            {
                suffix = "_Danish";
            }
            else if (CultureName.IndexOf("nl") != -1)               //荷蘭文Language檔案
            {
                suffix = "_Dutch";
            }
            else if (CultureName.IndexOf("ar") != -1)               //阿拉伯文Language檔案
            {
                suffix = "_Arabic";
            }
            else if (CultureName.IndexOf("he") != -1)               //希伯來文Language檔案
            {
                suffix = "_Hebrew";
            }
            else if (CultureName.IndexOf("hu") != -1)               //匈牙利文Language檔案
            {
                suffix = "_Hungarian";
            }
            else if (CultureName.IndexOf("it") != -1)               //意大利文Language檔案
            {
                suffix = "_Italian";
            }
            else if (CultureName.IndexOf("pl") != -1)               //波蘭語Language檔案
            {
                suffix = "_Polish";
            }
            else if (CultureName.IndexOf("ru") != -1)               //俄文Language檔案
            {
                suffix = "_Russian";
            }
            else if (CultureName.IndexOf("sk") != -1)               //斯洛伐克文Language檔案
            {
                suffix = "_Slovak";
            }
            else if (CultureName.IndexOf("sl") != -1)               //斯洛文尼亞文Language檔案
            {
                suffix = "_Slovenian";
            }
            else if (CultureName.IndexOf("sv") != -1)               //瑞典文Language檔案
            {
                suffix = "_Swedish";
            }
            else if (CultureName.IndexOf("th") != -1)               //泰文Language檔案
            {
                suffix = "_Thai";
            }
            else if (CultureName.IndexOf("tr") != -1)               //土耳其文Language檔案
            {
                suffix = "_Turkish";
            }
            else if (CultureName.IndexOf("pt") != -1)               //葡萄牙文Language檔案
            {
                // Only the exact name "pt-BR" selects the Brazil file; "pt-PT" and any other name
                // containing "pt" get the Portugal file.
                if (CultureName == "pt-BR")
                {
                    suffix = "_Port-Brazil";
                }
                else
                {
                    suffix = "_Port-Portugal";
                }
            }
            else if (CultureName.IndexOf("el") != -1)               //希腊文Language檔案
            {
                suffix = "_Greek";
            }
            else if (CultureName.IndexOf("bg") != -1)               //保加利亚文Language檔案
            {
                suffix = "_Bulgarian";
            }
            else if (CultureName.IndexOf("ro") != -1)               //罗马尼亚文Language檔案
            {
                suffix = "_Romanian";
            }
            else if (CultureName.IndexOf("hr") != -1)               //克罗地亚文Language檔案
            {
                suffix = "_Croatian";
            }
            else if (CultureName.IndexOf("nb") != -1)               //挪威文Language檔案
            {
                suffix = "_Norwegian";
            }
            else if (CultureName.IndexOf("sr") != -1)               //塞尔维亚文Language檔案
            {
                suffix = "_Serbian";
            }

            
            // When no branch matches, suffix stays empty and the base resource name is returned
            // unchanged, e.g. an "en-US" culture gives "Evritra.Language.Lang".
            base_file_name += suffix;
            return base_file_name;
        }
        /// <summary>
        /// 取得目前作業系統用哪一個語系
        /// </summary>
        /// <returns></returns>
        public string  mf_GetCultureName()
        {
            // CurrentUICulture is the thread's user-interface language, which can differ from
            // CurrentCulture; its Name has a form such as "fr-FR".
            return CultureInfo.CurrentUICulture.Name;
        }

    }
  
}
