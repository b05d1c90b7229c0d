/*
 * Exposes one static TCellSettingDlg field shared across the whole process; it stays null until
 * something assigns it.
 */
using System.Windows.Forms;

namespace SetCell.Units
{
    //  单元设置对话框   ⁜----------------------------------
    public class SetCell
    {
        public static TCellSettingDlg CellSettingDlg;
    }
}
