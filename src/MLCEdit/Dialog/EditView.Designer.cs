namespace MLCEdit.Dialog
{
    partial class EditView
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelCellname = new System.Windows.Forms.Label();
            this.NameInput = new System.Windows.Forms.TextBox();
            this.CommentInput = new System.Windows.Forms.TextBox();
            this.CommentCancel = new System.Windows.Forms.Button();
            this.CommentOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CommentCancel
            // 
            resources.ApplyResources(this.CommentCancel, "CommentCancel");
            this.CommentCancel.Name = "CommentCancel";
            this.CommentCancel.Click += new System.EventHandler(this.CommentCancel_Click);
            // 
            // CommentOK
            // 
            resources.ApplyResources(this.CommentOK, "CommentOK");
            this.CommentOK.Name = "CommentOK";
            this.CommentOK.Click += new System.EventHandler(this.CommentOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // NameInput
            // 
            resources.ApplyResources(this.NameInput, "NameInput");
            this.NameInput.Name = "NameInput";
            this.NameInput.KeyDown += new System.Windows.Forms.KeyEventHandler(cmdKeyDown);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // CommentInput
            // 
            resources.ApplyResources(this.CommentInput, "CommentInput");
            this.CommentInput.Name = "CommentInput";
            this.CommentInput.KeyDown += new System.Windows.Forms.KeyEventHandler(cmdKeyDown);
            // 
            // labelCellname
            // 
            resources.ApplyResources(this.labelCellname, "labelCellname");
            this.labelCellname.Name = "labelCellname";
            // 
            // EditView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelCellname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CommentInput);
            this.Controls.Add(this.CommentCancel);
            this.Controls.Add(this.CommentOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.NameInput);
            this.Name = "EditView";
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Button CommentCancel;
        private System.Windows.Forms.Button CommentOK;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox NameInput;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox CommentInput;
    }
}
