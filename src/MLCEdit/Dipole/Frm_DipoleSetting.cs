/*
 * Edits four named settings kept by DipoleAPI (ServerIP, RetryMax, DelayTime and TimeOut), reading
 * them when the form loads and writing all four back in one call. Every text change marks
 * m_SettingXmlEditStatus dirty, while the end of loading and a successful save mark it clean.
 * Closing while dirty asks whether to save. The connection test opens a link to the typed server
 * address, shows the result in lbl_Hint and disconnects at once. Text shown to the user comes from
 * mainForm.ResourcesManager, and codes returned by DipoleAPI are used as resource keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MLCEdit.Enum.EDocument;

namespace MLCEdit.Dipole
{
    /// <summary>
    /// 迪伯勒模組設定視窗
    /// </summary>
    public class Frm_DipoleSetting : Form
    {
        private IContainer components;
        private GroupBox gBox_Setting;
        private Label lbl_RetryMax;
        private Label lbl_ServerIP;
        private TextBox tBox_TimeOut;
        private Label lbl_TimeOut;
        private Label lbl_DelayTime;
        private Button btn_ConnectTest;
        private Button btn_Save;
        private Label lbl_Hint;
        private TextBox tBox_ServerIP;
        private TextBox tBox_DelayTime;
        private TextBox tBox_RetryMax;

        /// <summary> Frm_DipoleSetting 是否有更動過的flag </summary>
        private EditStatus m_SettingXmlEditStatus;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_DipoleSetting));
            this.gBox_Setting = new GroupBox();
            this.tBox_TimeOut = new TextBox();
            this.tBox_DelayTime = new TextBox();
            this.tBox_ServerIP = new TextBox();
            this.tBox_RetryMax = new TextBox();
            this.lbl_TimeOut = new Label();
            this.lbl_DelayTime = new Label();
            this.lbl_RetryMax = new Label();
            this.lbl_ServerIP = new Label();
            this.btn_ConnectTest = new Button();
            this.btn_Save = new Button();
            this.lbl_Hint = new Label();
            this.gBox_Setting.SuspendLayout();
            this.SuspendLayout();
            this.gBox_Setting.Controls.Add(this.tBox_TimeOut);
            this.gBox_Setting.Controls.Add(this.tBox_DelayTime);
            this.gBox_Setting.Controls.Add(this.tBox_ServerIP);
            this.gBox_Setting.Controls.Add(this.tBox_RetryMax);
            this.gBox_Setting.Controls.Add(this.lbl_TimeOut);
            this.gBox_Setting.Controls.Add(this.lbl_DelayTime);
            this.gBox_Setting.Controls.Add(this.lbl_RetryMax);
            this.gBox_Setting.Controls.Add(this.lbl_ServerIP);
            resources.ApplyResources(this.gBox_Setting, "gBox_Setting");
            this.gBox_Setting.Name = "gBox_Setting";
            this.gBox_Setting.TabStop = false;
            resources.ApplyResources(this.tBox_TimeOut, "tBox_TimeOut");
            this.tBox_TimeOut.Name = "tBox_TimeOut";
            this.tBox_TimeOut.TextChanged += new EventHandler(this.tBox_TextChanged);
            this.tBox_TimeOut.GotFocus += new EventHandler(this.tBox_GotFocus);
            resources.ApplyResources(this.tBox_DelayTime, "tBox_DelayTime");
            this.tBox_DelayTime.Name = "tBox_DelayTime";
            this.tBox_DelayTime.TextChanged += new EventHandler(this.tBox_TextChanged);
            this.tBox_DelayTime.GotFocus += new EventHandler(this.tBox_GotFocus);
            resources.ApplyResources(this.tBox_ServerIP, "tBox_ServerIP");
            this.tBox_ServerIP.Name = "tBox_ServerIP";
            this.tBox_ServerIP.TextChanged += new EventHandler(this.tBox_TextChanged);
            this.tBox_ServerIP.GotFocus += new EventHandler(this.tBox_GotFocus);
            resources.ApplyResources(this.tBox_RetryMax, "tBox_RetryMax");
            this.tBox_RetryMax.Name = "tBox_RetryMax";
            this.tBox_RetryMax.TextChanged += new EventHandler(this.tBox_TextChanged);
            this.tBox_RetryMax.GotFocus += new EventHandler(this.tBox_GotFocus);
            resources.ApplyResources(this.lbl_TimeOut, "lbl_TimeOut");
            this.lbl_TimeOut.Name = "lbl_TimeOut";
            resources.ApplyResources(this.lbl_DelayTime, "lbl_DelayTime");
            this.lbl_DelayTime.Name = "lbl_DelayTime";
            resources.ApplyResources(this.lbl_RetryMax, "lbl_RetryMax");
            this.lbl_RetryMax.Name = "lbl_RetryMax";
            resources.ApplyResources(this.lbl_ServerIP, "lbl_ServerIP");
            this.lbl_ServerIP.Name = "lbl_ServerIP";
            resources.ApplyResources(this.btn_ConnectTest, "btn_ConnectTest");
            this.btn_ConnectTest.Name = "btn_ConnectTest";
            this.btn_ConnectTest.UseVisualStyleBackColor = true;
            this.btn_ConnectTest.Click += new EventHandler(this.btn_ConnectTest_Click);
            resources.ApplyResources(this.btn_Save, "btn_Save");
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            resources.ApplyResources(this.lbl_Hint, "lbl_Hint");
            this.lbl_Hint.Name = "lbl_Hint";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lbl_Hint);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_ConnectTest);
            this.Controls.Add(this.gBox_Setting);
            this.Name = "Frm_DipoleSetting";
            this.Load += new EventHandler(this.Frm_DipoleSetting_Load);
            this.FormClosing += new FormClosingEventHandler(this.Frm_DipoleSetting_FormClosing);
            this.gBox_Setting.ResumeLayout(false);
            this.gBox_Setting.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// form 初始化
        /// </summary>
        public Frm_DipoleSetting()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Frm_DipoleSetting Load function
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void Frm_DipoleSetting_Load(object sender, EventArgs e)
        {
            // One buffer is reused for all four reads. A box is filled only when its read reports
            // success; otherwise it keeps its designer text.
            string szValueByName = "";

            if (DipoleAPI.GetSettingValueByName("ServerIP", ref szValueByName))
            {
                this.tBox_ServerIP.Text = szValueByName;
            }
            if (DipoleAPI.GetSettingValueByName("RetryMax", ref szValueByName))
            {
                this.tBox_RetryMax.Text = szValueByName;
            }
            if (DipoleAPI.GetSettingValueByName("DelayTime", ref szValueByName))
            {
                this.tBox_DelayTime.Text = szValueByName;
            }
            if (DipoleAPI.GetSettingValueByName("TimeOut", ref szValueByName))
            {
                this.tBox_TimeOut.Text = szValueByName;
            }

            this.tBox_ServerIP.Focus();
            // Assigning Text above fires tBox_TextChanged and marks the form dirty. The flag must
            // therefore be reset after the loads, or closing would prompt even when the user
            // changed nothing.
            this.m_SettingXmlEditStatus = EditStatus.Clean;
        }

        /// <summary>
        /// 測試連線狀態button click function
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btn_ConnectTest_Click(object sender, EventArgs e)
        {
            string szReturnMessage = "";
            // The address is passed exactly as typed. The returned message is a resource key,
            // which is translated for the hint.
            DipoleAPI.Connect(this.tBox_ServerIP.Text, ref szReturnMessage);
            this.lbl_Hint.Text = mainForm.ResourcesManager.GetString("Hint") + " : " + mainForm.ResourcesManager.GetString(szReturnMessage);
            // Disconnecting straight after the attempt means the test leaves no open link behind.
            DipoleAPI.Disconnect();
        }

        /// <summary>
        /// save button click function
        /// </summary>
        /// <param name="sender">Object sender</param>
        /// <param name="e">EventArgs e</param>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            string szReturnMessage = "";
            string hintMessage = mainForm.ResourcesManager.GetString("Hint") + " : ";
            // Names and values are parallel arrays: element i of szSettingValue is stored under
            // element i of szSettingName, so both orders must change together.
            string[] szSettingName = new string[4] { "ServerIP", "RetryMax", "DelayTime", "TimeOut" };
            string[] szSettingValue = new string[4] { this.tBox_ServerIP.Text, this.tBox_RetryMax.Text, this.tBox_DelayTime.Text, this.tBox_TimeOut.Text, };
            if (!DipoleAPI.SetSettingValueByName(szSettingName, szSettingValue, ref szReturnMessage))
            {
                this.lbl_Hint.Text = hintMessage + mainForm.ResourcesManager.GetString("SaveFail") + ", " + mainForm.ResourcesManager.GetString(szReturnMessage) + mainForm.ResourcesManager.GetString("Edit_ExpressError");
                // On failure the flag stays dirty, so closing the form still offers to save.
                return;
            }

            // Success sets no hint text; only the flag changes.
            this.m_SettingXmlEditStatus = EditStatus.Clean;
        }

        /// <summary>
        /// 輸入框 GotFocus function
        /// </summary>
        /// <param name="sender">OBJ</param>
        /// <param name="e">EventArgs e</param>
        private void tBox_GotFocus(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            // Matching is by the control's Name, so renaming a box in the designer drops it to the
            // default hint. ServerIP and RetryMax fall to the default and show no suggested value.
            switch (textBox.Name)
            {
                case "tBox_TimeOut":
                    this.lbl_Hint.Text = mainForm.ResourcesManager.GetString("Hint") + " : " + mainForm.ResourcesManager.GetString("SuggestValue") + " 5000 ms";
                    break;
                case "tBox_DelayTime":
                    this.lbl_Hint.Text = mainForm.ResourcesManager.GetString("Hint") + " : " + mainForm.ResourcesManager.GetString("SuggestValue") + " 3000 ms";
                    break;
                default:
                    this.lbl_Hint.Text = mainForm.ResourcesManager.GetString("Hint") + " :";
                    break;
            }
        }

        /// <summary>
        /// 編輯框 Text Changed function
        /// </summary>
        /// <param name="sender">OBJ</param>
        /// <param name="e">EventArgs e</param>
        private void tBox_TextChanged(object sender, EventArgs e)
        {
            // Any change counts, including one that restores the loaded text and assignments made
            // by code.
            this.m_SettingXmlEditStatus = EditStatus.Dirty;
        }

        /// <summary>
        /// form close event function
        /// </summary>
        /// <param name="sender">OBJ</param>
        /// <param name="e">EventArgs e</param>
        private void Frm_DipoleSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clean means nothing has changed since loading or since the last successful save.
            if (this.m_SettingXmlEditStatus == EditStatus.Clean)
                return;

            string notifyMessage = mainForm.ResourcesManager.GetString("TCPMsg_SaveNotify");
            DialogResult buttonResult = MessageBox.Show(notifyMessage, "", MessageBoxButtons.YesNo);
            // e.Cancel is set only when the save fails, so the form stays open to show the error;
            // otherwise it closes whatever the answer is.
            if (buttonResult == DialogResult.No)
                return;

            string szReturnMessage = "";
            string hintMessage = mainForm.ResourcesManager.GetString("Hint") + " : ";
            // This is the same write as in btn_Save_Click, so a change to the setting list must be
            // made in both places.
            string[] szSettingName = new string[4] { "ServerIP", "RetryMax", "DelayTime", "TimeOut" };
            string[] szSettingValue = new string[4] { this.tBox_ServerIP.Text, this.tBox_RetryMax.Text, this.tBox_DelayTime.Text, this.tBox_TimeOut.Text, };
            if (!DipoleAPI.SetSettingValueByName(szSettingName, szSettingValue, ref szReturnMessage))
            {
                this.lbl_Hint.Text = hintMessage + mainForm.ResourcesManager.GetString("SaveFail") + ", " + mainForm.ResourcesManager.GetString(szReturnMessage) + mainForm.ResourcesManager.GetString("Edit_ExpressError");
                e.Cancel = true;
            }
        }
    }
}
