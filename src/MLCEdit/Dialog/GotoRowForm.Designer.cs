namespace MLCEdit.Dialog
{
    partial class GotoRowForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GotoRowForm));
            this.RowInput = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CommentOK = new System.Windows.Forms.Button();
            this.CommentCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RowInput
            // 
            resources.ApplyResources(this.RowInput, "RowInput");
            this.RowInput.Name = "RowInput";
            this.RowInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RowInput_KeyDown);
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
            // GotoRowForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.CommentCancel);
            this.Controls.Add(this.CommentOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RowInput);
            this.Name = "GotoRowForm";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.TextBox RowInput;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button CommentOK;
        private System.Windows.Forms.Button CommentCancel;
    }
}
