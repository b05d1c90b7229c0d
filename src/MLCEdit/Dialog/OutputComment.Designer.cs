namespace MLCEdit.Dialog
{
    partial class OutputComment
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
            this.listViewOutput = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listViewOutput
            // 
            this.listViewOutput.Columns.Add("", 120);
            this.listViewOutput.Columns.Add("", 250);
            this.listViewOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewOutput.Name = "listViewOutput";
            this.listViewOutput.View = System.Windows.Forms.View.Details;
            this.listViewOutput.Resize += new System.EventHandler(this.listViewOutput_Resize);
            // 
            // OutputComment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(391, 576);
            this.Controls.Add(this.listViewOutput);
            this.Name = "OutputComment";
            this.Text = "OutputComment";
            this.Resize += new System.EventHandler(this.OutputComment_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewOutput;
    }
}
