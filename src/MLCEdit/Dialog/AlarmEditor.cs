using System.Windows.Forms;

namespace MLCEdit.Dialog
{
    public class AlarmEditor : Form
    {
        public AlarmEditor() { }
        public AlarmEditor(string file) { }
    }
}
