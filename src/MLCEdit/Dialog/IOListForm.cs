/*
 * Pick list of I/O names. Callers add names with AddIO, show the form, then call IOSelect, which
 * returns the double-clicked entry, or an empty string if the form closed without one.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
    public partial class IOListForm : Form
    {
        private string ListSelect = "";
        public IOListForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Skips names already listed and names starting with '#'. IOName must be non-empty because
        /// its first character is read.
        /// </summary>
        public void AddIO( string IOName)
        {
            if (!IOListBox.Items.Contains(IOName) && IOName[0]!='#')
            {
                IOListBox.Items.Add(IOName);
            }
        }

        private void IOListBox_DoubleClick(object sender, EventArgs e)
        {
            if (IOListBox.SelectedIndex >= 0)
            {
                ListSelect = IOListBox.Items[IOListBox.SelectedIndex].ToString();
                Close();
            }
        }

        public string IOSelect()
        {
            return ListSelect;
        }
    }
}
