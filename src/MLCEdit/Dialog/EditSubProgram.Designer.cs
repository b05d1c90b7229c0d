namespace MLCEdit.Dialog
{
	partial class EditSubProgram
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditSubProgram));
			this.label_Hint = new System.Windows.Forms.Label();
			this.label_ProgramComment = new System.Windows.Forms.Label();
			this.label_LabelName = new System.Windows.Forms.Label();
			this.textBox_ProgramComment = new System.Windows.Forms.TextBox();
			this.textBox_LabelName = new System.Windows.Forms.TextBox();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label_Hint
			// 
			this.label_Hint.AccessibleDescription = null;
			this.label_Hint.AccessibleName = null;
			resources.ApplyResources(this.label_Hint, "label_Hint");
			this.label_Hint.Name = "label_Hint";
			// 
			// label_ProgramComment
			// 
			this.label_ProgramComment.AccessibleDescription = null;
			this.label_ProgramComment.AccessibleName = null;
			resources.ApplyResources(this.label_ProgramComment, "label_ProgramComment");
			this.label_ProgramComment.Name = "label_ProgramComment";
			// 
			// label_LabelName
			// 
			this.label_LabelName.AccessibleDescription = null;
			this.label_LabelName.AccessibleName = null;
			resources.ApplyResources(this.label_LabelName, "label_LabelName");
			this.label_LabelName.Name = "label_LabelName";
			// 
			// textBox_ProgramComment
			// 
			this.textBox_ProgramComment.AccessibleDescription = null;
			this.textBox_ProgramComment.AccessibleName = null;
			resources.ApplyResources(this.textBox_ProgramComment, "textBox_ProgramComment");
			this.textBox_ProgramComment.BackgroundImage = null;
			this.textBox_ProgramComment.Font = null;
			this.textBox_ProgramComment.Name = "textBox_ProgramComment";
			// 
			// textBox_LabelName
			// 
			this.textBox_LabelName.AccessibleDescription = null;
			this.textBox_LabelName.AccessibleName = null;
			resources.ApplyResources(this.textBox_LabelName, "textBox_LabelName");
			this.textBox_LabelName.BackgroundImage = null;
			this.textBox_LabelName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.textBox_LabelName.Font = null;
			this.textBox_LabelName.Name = "textBox_LabelName";
			// 
			// button_OK
			// 
			this.button_OK.AccessibleDescription = null;
			this.button_OK.AccessibleName = null;
			resources.ApplyResources(this.button_OK, "button_OK");
			this.button_OK.BackgroundImage = null;
			this.button_OK.Font = null;
			this.button_OK.Name = "button_OK";
			this.button_OK.UseVisualStyleBackColor = true;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.AccessibleDescription = null;
			this.button_Cancel.AccessibleName = null;
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.BackgroundImage = null;
			this.button_Cancel.Font = null;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// EditSubProgram
			// 
			this.AcceptButton = this.button_OK;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.textBox_LabelName);
			this.Controls.Add(this.textBox_ProgramComment);
			this.Controls.Add(this.label_LabelName);
			this.Controls.Add(this.label_ProgramComment);
			this.Controls.Add(this.label_Hint);
			this.Font = null;
			this.Icon = null;
			this.Name = "EditSubProgram";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label_Hint;
		private System.Windows.Forms.Label label_ProgramComment;
		private System.Windows.Forms.Label label_LabelName;
		private System.Windows.Forms.TextBox textBox_ProgramComment;
		private System.Windows.Forms.TextBox textBox_LabelName;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
	}
}
