/*
 * Builds a fixed-size modal box with one centred label and an OK button, then fills the caption
 * and label from the assembly's product and title attributes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
    /// <summary>
    /// Shows the program's name and version; the version is the assembly's title attribute, as in
    /// the main window's title.
    /// </summary>
    public class AboutForm : Form
    {
        private Label lbl_Name;
        private Button btn_OK;

        /// <summary>
        /// Because btn_OK carries DialogResult.OK and is the AcceptButton, a click or Enter closes
        /// the modal box with no click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_Name = new Label();
            this.btn_OK = new Button();
            this.SuspendLayout();
            this.lbl_Name.Location = new System.Drawing.Point(12, 20);
            this.lbl_Name.Size = new System.Drawing.Size(256, 40);
            this.lbl_Name.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Name.Name = "lbl_Name";
            this.btn_OK.Text = "OK";
            this.btn_OK.Location = new System.Drawing.Point(102, 72);
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.DialogResult = DialogResult.OK;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.ClientSize = new System.Drawing.Size(280, 110);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.btn_OK);
            this.AcceptButton = this.btn_OK;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "AboutForm";
            this.ResumeLayout(false);
        }

        public AboutForm()
        {
            this.InitializeComponent();
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
                Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false);
            this.Text = "About " + AssemblyInfo.ProductName;
            this.lbl_Name.Text = AssemblyInfo.ProductName + " v" + titleAttribute.Title;
        }
    }
}
