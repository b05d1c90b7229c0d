/*
 * Collects one line of text in InsLineInput and records the user's choice in the public result
 * field. The OK button or the Return key sets OK, and the Cancel button or Escape sets Cancel;
 * each closes the form. Callers read InsLineInput.Text and result after it closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
	public class InsLineForm : System.Windows.Forms.Form
	{
	    /// <summary>
		/// 設計工具所需的變數
		/// </summary>
        private System.ComponentModel.IContainer components;

		public System.Windows.Forms.TextBox InsLineInput;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button CommentOK;
		private System.Windows.Forms.Button CommentCancel;
        /// <summary>
        /// Stays at its default, DialogResult.None, if the form is closed any other way, such as
        /// the window's close box.
        /// </summary>
        public DialogResult result;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if ( components != null )
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Text, size and placement of each control come from the form's resources rather than from
		/// code here.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsLineForm));
            this.InsLineInput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CommentOK = new System.Windows.Forms.Button();
            this.CommentCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InsLineInput
            // 
            resources.ApplyResources(this.InsLineInput, "InsLineInput");
            this.InsLineInput.Name = "InsLineInput";
            this.InsLineInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InsLineInput_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CommentOK
            // 
            resources.ApplyResources(this.CommentOK, "CommentOK");
            this.CommentOK.Name = "CommentOK";
            this.CommentOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // CommentCancel
            // 
            resources.ApplyResources(this.CommentCancel, "CommentCancel");
            this.CommentCancel.Name = "CommentCancel";
            this.CommentCancel.Click += new System.EventHandler(this.CommentCancel_Click);
            // 
            // InsLineForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.CommentCancel);
            this.Controls.Add(this.CommentOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.InsLineInput);
            this.Name = "InsLineForm";
            this.ResumeLayout(false);

        }

		public InsLineForm()
		{
			InitializeComponent();
		}

        private void button1_Click(object sender, EventArgs e)
        {
            this.result = DialogResult.OK;
            this.Close();
        }

        private void CommentCancel_Click(object sender, EventArgs e)
        {
            this.result = DialogResult.Cancel;
            this.Close();
        }

        private void InsLineInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.result = DialogResult.OK;
                this.Close();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.result = DialogResult.Cancel;
                this.Close();
            }
        }
	}
}
