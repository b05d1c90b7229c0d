/*
 * Keeps the UI language in a Lang.ini file beside the executable and applies it to the current
 * thread. The Set methods overwrite the file with one "Language = N" line: 0 English, 1
 * Traditional Chinese, 2 Simplified Chinese. CheckLangConfig writes 1 when the file is missing,
 * and SetSoftwareLang reads the file and sets CurrentUICulture and ECurrentLanguage.
 */
#region Using Directives

using System;
using System.IO;
using MLCEdit.Enum.System;
using System.Reflection;

#endregion
namespace MLCEdit.Tools
{
    public class SysLanguage
    {
        public static Language ECurrentLanguage = Language.EN;
        /// <summary>
        /// This is the directory of the file holding this assembly's first module, resolved once
        /// when the class is first used.
        /// </summary>
        private static string m_szWorkingDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);


        /// <summary>
        /// English maps to "COM", and so does any value not listed.
        /// </summary>
        public static string GetLanguageString()
        {
            switch (ECurrentLanguage)
            {
                case Language.EN:
                    return "COM";
                case Language.CHS:
                    return "CHS";
                case Language.CHT:
                    return "CHT";
                default:
                    return "COM";
            }
        }

        /// <summary>
        /// 設定程式語言為英文
        /// </summary>
        public static void SetSysLangToEN()
        {
            string szFileDir = m_szWorkingDir + "\\Lang.ini";

            StreamWriter w = new StreamWriter(szFileDir, false);
            w.WriteLine("Language = 0");
            w.Close();
        }

        /// <summary>
        /// 設定程式語言為繁體中文
        /// </summary>
        public static void SetSysLangToTW()
        {
            string szFileDir = m_szWorkingDir + "\\Lang.ini";

            StreamWriter w = new StreamWriter(szFileDir, false);
            w.WriteLine("Language = 1");
            w.Close();
        }

        /// <summary>
        /// 設定程式語言為簡體中文
        /// </summary>
        public static void SetSysLangToCHS()
        {
            string szFileDir = m_szWorkingDir + "\\Lang.ini";

            StreamWriter w = new StreamWriter(szFileDir, false);
            w.WriteLine("Language = 2");
            w.Close();
        }
        /// <summary>
        /// 设定软件语言
        /// </summary>
        public static void SetSoftwareLang()
        {
            string szFileDir = m_szWorkingDir + "\\Lang.ini";
            if (File.Exists(szFileDir))
            {
                //read from Lang.ini
                using (StreamReader r = new StreamReader(szFileDir))
                {
                    string Lang = r.ReadLine();
                    try
                    {
                        // Only the first line is read. The text after the first '=' is trimmed and
                        // parsed, so "Language=2" and "Language = 2" both give 2, and a line with
                        // no '=' is parsed whole.
                        Lang = Lang.Substring(Lang.IndexOf("=") + 1).Trim();
                        Int32 nLanguage  = Convert.ToInt32(Lang);
                        // Numbers other than 1 or 2 fall back to English. The catch absorbs an
                        // empty file, a non-numeric value or a failed culture lookup, leaving the
                        // culture and ECurrentLanguage unchanged.
                        switch (nLanguage)
                        {
                            case 0x00:
                                // Only resources looked up afterwards on this thread follow the
                                // new culture.
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                                ECurrentLanguage = Language.EN;
                                break;
                            case 0x01:
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-TW");
                                ECurrentLanguage = Language.CHT;
                                break;
                            case 0x02:
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CHS");
                                ECurrentLanguage = Language.CHS;
                                break;
                            default:
                                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                                ECurrentLanguage = Language.EN;
                                break;
                        }
                    }
                    catch (Exception ex){}
                }     
            }       
        }

        public static void CheckLangConfig()
        {
            string szFileDir = m_szWorkingDir + "\\Lang.ini";
            if (!File.Exists(szFileDir))
            {
                // A missing file is created with value 1, so a later SetSoftwareLang selects
                // Traditional Chinese rather than English.
                SetSysLangToTW();
            }
        }
    }
}
