/*
 * Modal dialog for choosing what to delete: the caller reads the three public radio buttons for
 * the choice, and the public result field, not Form.DialogResult, for whether OK or Cancel closed
 * it.
 */
using System;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
	public partial class DelCell : Form
	{
        public DelCell()
		{
			InitializeComponent();
			setDelBoth.UseVisualStyleBackColor = true;
		}
		public DialogResult result;

		private void delCellButtonOK_Click(object sender, EventArgs e)
		{
			result = DialogResult.OK;
			this.Close();
		}

		private void delCellButtonCancel_Click(object sender, EventArgs e)
		{
			result = DialogResult.Cancel;
			this.Close();
		}

		private void DelCell_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// This handler is wired to the form and to each radio button, so Return acts as OK and
		/// Escape as Cancel whichever control has focus.
		/// </summary>
		private void DelCell_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				result = DialogResult.OK; 
				this.Close();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				result = DialogResult.Cancel; 
				this.Close();
			}
		}

	}
}
