/*
 * Entry point that loads the UI language, then picks a window from the command-line switches: -f
 * opens mainForm on an existing file (with an optional third argument), -s builds mainForm with
 * the third argument and true but runs no message loop, -a opens AlarmEditor, and -i updates the
 * registry.
 */
using System;
using System.Windows.Forms;
using System.IO;
using MLCEdit.Tools;
using MLCEdit.Dialog;

namespace MLCEdit
{
	static class Program
	{
		[STAThread]
		static void Main(string[] argv)
		{
            SysLanguage.CheckLangConfig();  //從XML Load語系...
            SysLanguage.SetSoftwareLang();  //將ISO code set, example "zh-TW"

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            // Any unknown switch, or a -f call with a wrong argument count or a missing file,
            // falls through to the plain editor below; -s, -a and -i always return.
            if (argv.Length > 0)
            {
                if( argv[0] == "-f" )
                {
                    if (argv.Length == 2)
                    {
                        if (File.Exists(argv[1]))
                        {
                            Application.Run(new mainForm(argv[1]));
                            return;
                        }
                    }
                    else if (argv.Length == 3)
                    {
                        if (File.Exists(argv[1]))
                        {
                            Application.Run(new mainForm(argv[1], argv[2], false));
                            return;
                        }
                    }
                }
                else if( argv[0] == "-s" )
                {
                    if (argv.Length == 3)
                    {
                        if (File.Exists(argv[1]))
                            new mainForm(argv[1], argv[2], true);
                    }
                    return;
                }
                else if( argv[0] == "-a" )
                {
                    if (argv.Length > 1 && File.Exists(argv[1]))
                        Application.Run(new AlarmEditor(argv[1]));
                    else
                        Application.Run(new AlarmEditor());
                    return;
                }
                else if (argv[0] == "-i")
                {
                    Installer.UpdateRegistry();
                    return;
                }
            }

            // Reached with no arguments or when the -f checks fail; mainForm gets an empty path.
            Application.Run(new mainForm(""));

		}
    }
}
