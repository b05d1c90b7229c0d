namespace MLCEdit.Dialog
{
    partial class EditRegister
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRegister));
            this.lab_Register = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_RegisterValue = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtn_Binary = new System.Windows.Forms.RadioButton();
            this.rbtn_Decimal = new System.Windows.Forms.RadioButton();
            this.rbtn_Hexadecimal = new System.Windows.Forms.RadioButton();
            this.btn_Enter = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_Register
            // 
            resources.ApplyResources(this.lab_Register, "lab_Register");
            this.lab_Register.Name = "lab_Register";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBox_RegisterValue
            // 
            resources.ApplyResources(this.textBox_RegisterValue, "textBox_RegisterValue");
            this.textBox_RegisterValue.Name = "textBox_RegisterValue";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbtn_Binary);
            this.groupBox1.Controls.Add(this.rbtn_Decimal);
            this.groupBox1.Controls.Add(this.rbtn_Hexadecimal);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbtn_Binary
            // 
            resources.ApplyResources(this.rbtn_Binary, "rbtn_Binary");
            this.rbtn_Binary.Name = "rbtn_Binary";
            this.rbtn_Binary.UseVisualStyleBackColor = true;
            // 
            // rbtn_Decimal
            // 
            resources.ApplyResources(this.rbtn_Decimal, "rbtn_Decimal");
            this.rbtn_Decimal.Checked = true;
            this.rbtn_Decimal.Name = "rbtn_Decimal";
            this.rbtn_Decimal.TabStop = true;
            this.rbtn_Decimal.UseVisualStyleBackColor = true;
            // 
            // rbtn_Hexadecimal
            // 
            resources.ApplyResources(this.rbtn_Hexadecimal, "rbtn_Hexadecimal");
            this.rbtn_Hexadecimal.Name = "rbtn_Hexadecimal";
            this.rbtn_Hexadecimal.UseVisualStyleBackColor = true;
            // 
            // btn_Enter
            // 
            resources.ApplyResources(this.btn_Enter, "btn_Enter");
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.UseVisualStyleBackColor = true;
            this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
            // 
            // btn_Cancel
            // 
            resources.ApplyResources(this.btn_Cancel, "btn_Cancel");
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // EditRegister
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Enter);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBox_RegisterValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lab_Register);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EditRegister";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lab_Register;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_RegisterValue;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtn_Binary;
        private System.Windows.Forms.RadioButton rbtn_Decimal;
        private System.Windows.Forms.RadioButton rbtn_Hexadecimal;
        private System.Windows.Forms.Button btn_Enter;
        private System.Windows.Forms.Button btn_Cancel;
    }
}
