/*
 * Switches through three languages and checks that the culture, the language enum and strings from
 * two resource managers follow each switch. The test saves Lang.ini, the UI culture and the
 * current language first, and restores them in the finally block.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using MLCEdit.Enum.System;
using MLCEdit.Tools;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    public class LanguageTests
    {
        [Test]
        public void LangIniDecidesCultureAndLoadedStrings()
        {
            string ini = Path.Combine(Path.GetDirectoryName(typeof(SysLanguage).Assembly.Location), "Lang.ini");
            // A null here means no Lang.ini existed, so the finally block deletes the one the test
            // writes.
            string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            Language language = SysLanguage.ECurrentLanguage;
            // Both managers are made once; GetString without a culture reads CurrentUICulture at
            // each call, so they follow each switch.
            ResourceManager strings = new ResourceManager("MLCEdit.Resources.SystemString", typeof(mainForm).Assembly);
            ComponentResourceManager menus = new ComponentResourceManager(typeof(mainForm));
            try
            {
                var cases = new[]
                {
                    new { Set = (Action)SysLanguage.SetSysLangToTW, Culture = "zh-TW", Lang = Language.CHT, Main = "主程式", File = "檔案(&F)" },
                    new { Set = (Action)SysLanguage.SetSysLangToCHS, Culture = "zh-CHS", Lang = Language.CHS, Main = "主程序", File = "文件(&F)" },
                    new { Set = (Action)SysLanguage.SetSysLangToEN, Culture = "en", Lang = Language.EN, Main = "Main Program", File = "&File" },
                };
                foreach (var c in cases)
                {
                    c.Set();
                    // Each Set call is followed by SetSoftwareLang before the culture is checked.
                    SysLanguage.SetSoftwareLang();
                    Assert.AreEqual(c.Culture, Thread.CurrentThread.CurrentUICulture.Name);
                    Assert.AreEqual(c.Lang, SysLanguage.ECurrentLanguage);
                    Assert.AreEqual(c.Main, strings.GetString("MainProgram"));
                    Assert.AreEqual(c.File, menus.GetString("menuItemF.Text"));
                }
            }
            finally
            {
                if (saved == null)
                    File.Delete(ini);
                else
                    File.WriteAllText(ini, saved);
                Thread.CurrentThread.CurrentUICulture = culture;
                SysLanguage.ECurrentLanguage = language;
            }
        }
    }
}
