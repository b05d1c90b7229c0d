namespace MLCEdit.Dialog
{
    partial class IOListForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOListForm));
            this.IOListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // IOListBox
            // 
            resources.ApplyResources(this.IOListBox, "IOListBox");
            this.IOListBox.Name = "IOListBox";
            this.IOListBox.DoubleClick += new System.EventHandler(this.IOListBox_DoubleClick);
            // 
            // IOListForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.IOListBox);
            this.Name = "IOListForm";
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.ListBox IOListBox;
    }
}
