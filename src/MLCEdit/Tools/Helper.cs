/*
 * Turns on grid lines for a ListView through native list-view messages. It reads the current
 * extended style and ORs in the grid-line bit, so other extended styles are kept.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MLCEdit.Tools
{
    public class Helper
    {
        private const int LVM_GETEXTENDEDLISTVIEWSTYLE  = (0x1000 + 55);
        private const int LVS_EX_GRIDLINES              = 0x00000001;
        private const int LVM_SETEXTENDEDLISTVIEWSTYLE  = (0x1000 + 54);
        
        // For Windows Mobile, replace user32.dll with coredll.dll
        [DllImport("coredll.dll", EntryPoint ="SendMessageW")]
	    private static extern int SendMessageW(int hWnd, int wMsg, int wParam, int lParam);
	    [DllImport("coredll.dll", EntryPoint ="GetFocus")]
	    private static extern int GetFocus();

        public Helper() { }

        public static void SetGridLines( ListView lvw )
        {
	        // Focusing the list first is what makes GetFocus return its window handle, and both
	        // messages go to that handle.
	        lvw.Focus();
            int hWnd = GetFocus();
	        int newStyle = SendMessageW(hWnd, LVM_GETEXTENDEDLISTVIEWSTYLE, 0, 0);
	        newStyle |= LVS_EX_GRIDLINES;
	        SendMessageW(hWnd, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, newStyle);
        }
    }
}
