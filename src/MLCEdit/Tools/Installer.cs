/*
 * Registers the .lad extension with Windows so that Explorer opens these files in this executable
 * and shows its first icon. It then broadcasts a settings change and an association-change notice
 * so the shell picks up the new entries.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Resources;
using MLCEdit.Enum.PLC;
using MLCEdit.Dialog;
using MLCEdit.Enum;
using MLCEdit.Enum.System;

using Microsoft.Win32;

#endregion

namespace MLCEdit.Tools
{
    public class Installer
    {
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_SETTINGCHANGE = 0x1A;
        public const int SHCNE_ASSOCCHANGED = 0x08000000;

        public static void UpdateRegistry()
        {
            const string sExeKey = @"ladder file\shell\open\command";
            const string sIconKey64 = @"Software\MicroSoft\Windows\CurrentVersion\Explorer\FileExts\.lad";
            // Explorer replaces %1 with the path of the clicked file, so the program starts with
            // -f followed by the quoted path.
            string sProgramCmd = Application.ExecutablePath + " -f \"%1\"";
            string sIconCmd = Application.ExecutablePath + ",0";

            WinApi.UpdateStringKey(Registry.ClassesRoot, ".lad", "", "ladder file", RegistryValueKind.String);
            WinApi.UpdateStringKey(Registry.ClassesRoot, sExeKey, "", sProgramCmd, RegistryValueKind.ExpandString);
            WinApi.UpdateStringKey(Registry.CurrentUser, sIconKey64, "Application", sProgramCmd, RegistryValueKind.String);
            WinApi.UpdateStringKey(Registry.ClassesRoot, @".lad\DefaultIcon", "", sIconCmd, RegistryValueKind.String);

            // The notices go out only after all four keys are written, so the shell rereads the
            // complete association.
            WinApi.SendMessage(HWND_BROADCAST, WM_SETTINGCHANGE, 0, 0);
            WinApi.SHChangeNotify(SHCNE_ASSOCCHANGED, 0, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
