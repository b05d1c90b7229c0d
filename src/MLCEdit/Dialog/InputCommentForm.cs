/*
 * Dialog that takes one comment string in the CommentInput text box and records which of its two
 * buttons closed it in the public result field; layout and captions come from the form's resource
 * file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MLCEdit;

namespace MLCEdit.Dialog
{
	public class InputCommentForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.TextBox CommentInput;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button CommentOK;
		private System.Windows.Forms.Button CommentCancel;
		/// <summary>
		/// Set only by the OK and Cancel click handlers, not through the form's DialogResult;
		/// closing the form any other way leaves it unchanged, None on a new form.
		/// </summary>
		public DialogResult result;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputCommentForm));
            this.CommentInput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CommentOK = new System.Windows.Forms.Button();
            this.CommentCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CommentInput
            // 
            this.CommentInput.AccessibleDescription = null;
            this.CommentInput.AccessibleName = null;
            resources.ApplyResources(this.CommentInput, "CommentInput");
            this.CommentInput.BackgroundImage = null;
            this.CommentInput.Font = null;
            this.CommentInput.Name = "CommentInput";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CommentOK
            // 
            this.CommentOK.AccessibleDescription = null;
            this.CommentOK.AccessibleName = null;
            resources.ApplyResources(this.CommentOK, "CommentOK");
            this.CommentOK.BackgroundImage = null;
            this.CommentOK.Font = null;
            this.CommentOK.Name = "CommentOK";
            this.CommentOK.UseVisualStyleBackColor = true;
            this.CommentOK.Click += new System.EventHandler(this.button1_Click);
            // 
            // CommentCancel
            // 
            this.CommentCancel.AccessibleDescription = null;
            this.CommentCancel.AccessibleName = null;
            resources.ApplyResources(this.CommentCancel, "CommentCancel");
            this.CommentCancel.BackgroundImage = null;
            this.CommentCancel.Font = null;
            this.CommentCancel.Name = "CommentCancel";
            this.CommentCancel.UseVisualStyleBackColor = true;
            this.CommentCancel.Click += new System.EventHandler(this.CommentCancel_Click);
            // 
            // InputCommentForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.CommentCancel);
            this.Controls.Add(this.CommentOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CommentInput);
            this.Font = null;
            this.Name = "InputCommentForm";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		public InputCommentForm()
		{
			// Required for Windows Form Designer support
            InitializeComponent();
		}
   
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

	}
}
