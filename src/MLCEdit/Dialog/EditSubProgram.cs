/*
 * Dialog for editing a subprogram's comment and label name. Callers use the ShowDialog(comment,
 * label) overload, which fills both boxes and remembers the starting label, then read
 * ProgramComment and LabelName once it returns OK. The OK path checks the label and keeps the
 * dialog open on any error.
 */
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MLCEdit.Tools;

namespace MLCEdit.Dialog
{
	public partial class EditSubProgram : System.Windows.Forms.Form
	{
        private Regex m_regex;
        private string m_oldLabelName;

        public string ProgramComment
        {
            get { return textBox_ProgramComment.Text; }
        }

        public string LabelName
        {
            get { return textBox_LabelName.Text; }
        }


        public EditSubProgram()
        {            
            InitializeComponent();
            // Label names must be one to six ASCII letters or digits. The label textbox
            // upper-cases its input, so typing abc1 arrives as ABC1 and matches.
            m_regex = new Regex("^[a-zA-Z0-9]{1,6}$");
        }

        public DialogResult ShowDialog(string programComment, string labelName)
        {
            this.textBox_ProgramComment.Text = programComment;
            this.textBox_LabelName.Text = labelName;
            // Kept so that confirming with the label unchanged is not rejected as a duplicate of
            // itself.
            this.m_oldLabelName = labelName;
            return ShowDialog();  // 调用父类方法
        }
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.processSubProgramEditOK();
        }

        /// <summary>
        /// The duplicate check runs before the format check. On either failure a message is shown
        /// and the dialog stays open with DialogResult unset.
        /// </summary>
        private void processSubProgramEditOK()
        {
            // 子程序名不能重名
            if ((this.textBox_LabelName.Text != this.m_oldLabelName) &&
                Ladder.ProgramNameList.Contains(this.textBox_LabelName.Text))
            {
                MessageBox.Show((mainForm.ResourcesManager.GetString("Edit_LabelRepeatError")));
                return;
            }
            if (!this.m_regex.IsMatch(this.textBox_LabelName.Text))
            {
                MessageBox.Show(this.label_LabelName.Text + mainForm.ResourcesManager.GetString("Edit_ExpressError"));
                return;
            }
            // Setting DialogResult to OK is what the ShowDialog overload hands back to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
	}
}
