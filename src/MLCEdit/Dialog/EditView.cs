/*
 * Edits the short and long comments of one cell. The constructor shows the cell name and loads
 * both current comments. The OK button, or Enter in either text box, checks the combined length,
 * copies the trimmed texts into ShortCommentInput and LongCommentInput, sets result to OK and
 * closes. Cancel or Escape sets result to Cancel and closes, so callers check result before taking
 * the two strings.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using MLCEdit.Tools;

namespace MLCEdit.Dialog
{
    public partial class EditView : System.Windows.Forms.Form
    {
        public DialogResult result = DialogResult.Cancel;
        private const int COMMENT_MAX_LENGTH = 253;
        /// <summary>
        /// Created as a field so it exists before the constructor body runs InitializeComponent,
        /// which applies its resources to every control.
        /// </summary>
        public ComponentResourceManager resources = new ComponentResourceManager(typeof(EditView));

        /// <summary>
        /// 建構式
        /// </summary>
        /// <param name="cellname"></param>
        public EditView(string cellname)
        {
            InitializeComponent();

            this.labelCellname.Text = cellname;
            NameInput.Text = CellComment.GetCellShortComment(cellname);
            CommentInput.Text = CellComment.GetCellLongComment(cellname);
        }

        private void CommentCancel_Click(object sender, EventArgs e)
        {
            result = DialogResult.Cancel;
            Close();
        }

        private void CommentOK_Click(object sender, EventArgs e)
        {
            if (isCommentAvailable() == false)
            {
                MessageBox.Show( resources.GetString("InputError"));
                CommentInput.Focus();
                return;
            }

            ShortCommentInput = NameInput.Text.Trim();
            LongCommentInput  = CommentInput.Text.Trim();
            result = DialogResult.OK;
            Close();
        }

        private void cmdKeyDown(object sender, KeyEventArgs e)
        {
            // Enter counts only without Shift, Ctrl or Alt, while Escape below is accepted with
            // any modifiers.
            if (e.KeyCode == Keys.Return && e.Modifiers == 0)
            {
                if (isCommentAvailable() == false)
                {
                    MessageBox.Show( resources.GetString("InputError"));
                    CommentInput.Focus();
                    return;
                }
                ShortCommentInput = NameInput.Text.Trim();
                LongCommentInput  = CommentInput.Text.Trim();
                result = DialogResult.OK;
                Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                result = DialogResult.Cancel;
                Close();
            }
        }

        private bool isCommentAvailable()
        {
            // The cell name length counts toward the limit: a 4-character name, a 50-character
            // short comment and a 200-character long comment give 254, which is over 253, so the
            // input is rejected.
            int CommentLen = labelCellname.Text.Length;
            CommentLen += NameInput.Text.Trim().Length + CommentInput.Text.Trim().Length;

            if (CommentLen > COMMENT_MAX_LENGTH)
                return false;

            return true;
        }

        public string ShortCommentInput = null;
        public string LongCommentInput = null;
        private Label labelCellname;
    }
}
