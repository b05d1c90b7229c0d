using System.Windows.Forms;

namespace MLCEdit.Dialog
{
    public class AboutForm : Form
    {
    }
}
