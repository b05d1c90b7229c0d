/*
 * Wraps two Windows API imports and a helper that rewrites a registry subkey.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace MLCEdit
{
    public class WinApi
    {
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, uint wMsg, uint wParam, uint lParam);

        [DllImport("shell32.dll")]
        public static extern int SHChangeNotify(int eventId, int flags, IntPtr item1, IntPtr item2);

        public static void UpdateStringKey(RegistryKey RegRoot,
                                    string szSubKey,
                                    string szKeyName,
                                    string szNewKeyValue, RegistryValueKind KeyType)
        {
            RegistryKey localKey = RegRoot.OpenSubKey(szSubKey, true);

            // An existing subkey is deleted with its whole tree, so other values and nested keys
            // under it are lost; the key is then recreated holding only szKeyName.
            if (localKey != null)
            RegRoot.DeleteSubKeyTree(szSubKey);
            localKey = RegRoot.CreateSubKey(szSubKey);
            localKey.SetValue(szKeyName, szNewKeyValue, KeyType);
            localKey.Close();
        }
    }
}
