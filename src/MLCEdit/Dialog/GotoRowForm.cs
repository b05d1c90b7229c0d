/*
 * Dialog asking for a row. The caller reads the public RowInput text and checks the public result
 * field, which is set to OK or Cancel before the form closes.
 */
using System;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
    public partial class GotoRowForm : Form
    {
        public GotoRowForm()
        {
            InitializeComponent();
        }
        public DialogResult result;

        private void button1_Click(object sender, EventArgs e)
        {
			result = DialogResult.OK;
			this.Close();
        }

        private void CommentCancel_Click(object sender, EventArgs e)
        {
			result = DialogResult.Cancel;
			this.Close();
        }

        /// <summary>
        /// Return confirms and Escape cancels straight from the textbox, the same as the two
        /// buttons.
        /// </summary>
        private void RowInput_KeyDown(object sender, KeyEventArgs e)
        {
			if(e.KeyCode == Keys.Return)
			{
				result = DialogResult.OK; 
				this.Close();
			}
			else if(e.KeyCode == Keys.Escape)
			{
				result = DialogResult.Cancel; 
				this.Close();
			}
        }

    }
}
