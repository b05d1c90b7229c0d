/*
 * Lets the user pick which alarm-message language file to load. Each radio button overwrites one
 * stored file name through GetDefaultFileName, the Enter button closes the dialog with OK, and the
 * caller then reads the name with GetFileName.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MLCEdit.Dialog
{
	/// <summary>
	/// 選擇警報訊息語系檔的對話框。
	/// </summary>
	public class LangChoose : System.Windows.Forms.Form
	{
		/// <summary>
		/// 設計工具所需的變數。
		/// </summary>

        private System.ComponentModel.IContainer components;
		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所需的方法 - 不要使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LangChoose));
			this.btn_Enter = new System.Windows.Forms.Button();
			this.radioBtn_CHT = new System.Windows.Forms.RadioButton();
			this.radioBtn_COM = new System.Windows.Forms.RadioButton();
			this.radioBtn_CHS = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// btn_Enter
			// 
			resources.ApplyResources(this.btn_Enter, "btn_Enter");
			this.btn_Enter.Name = "btn_Enter";
			this.btn_Enter.UseVisualStyleBackColor = true;
			this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
			// 
			// radioBtn_CHT
			// 
			resources.ApplyResources(this.radioBtn_CHT, "radioBtn_CHT");
			this.radioBtn_CHT.Name = "radioBtn_CHT";
			this.radioBtn_CHT.TabStop = true;
			this.radioBtn_CHT.UseVisualStyleBackColor = true;
			this.radioBtn_CHT.CheckedChanged += new System.EventHandler(this.radioBtn_CHT_CheckedChanged);
			// 
			// radioBtn_COM
			// 
			resources.ApplyResources(this.radioBtn_COM, "radioBtn_COM");
			this.radioBtn_COM.Name = "radioBtn_COM";
			this.radioBtn_COM.TabStop = true;
			this.radioBtn_COM.UseVisualStyleBackColor = true;
			this.radioBtn_COM.CheckedChanged += new System.EventHandler(this.radioBtn_COM_CheckedChanged);
			// 
			// radioBtn_CHS
			// 
			resources.ApplyResources(this.radioBtn_CHS, "radioBtn_CHS");
			this.radioBtn_CHS.Name = "radioBtn_CHS";
			this.radioBtn_CHS.TabStop = true;
			this.radioBtn_CHS.UseVisualStyleBackColor = true;
			this.radioBtn_CHS.CheckedChanged += new System.EventHandler(this.radioBtn_CHS_CheckedChanged);
			// 
			// LangChoose
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.radioBtn_CHS);
			this.Controls.Add(this.radioBtn_COM);
			this.Controls.Add(this.radioBtn_CHT);
			this.Controls.Add(this.btn_Enter);
			this.Name = "LangChoose";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
        /// <summary>
        /// Starts at the COM file, so GetFileName returns a usable name even if no radio button is
        /// ever touched.
        /// </summary>
        private string m_szLangFileName= "AlarmPLC_COM.xml";
        private System.Windows.Forms.Button btn_Enter;
        private System.Windows.Forms.RadioButton radioBtn_CHT;
        private System.Windows.Forms.RadioButton radioBtn_COM;
        private System.Windows.Forms.RadioButton radioBtn_CHS;

        //Form
		public LangChoose()
		{
			//
			// Windows Form 需要此呼叫
			//
			InitializeComponent();
		}

        public string GetFileName()
        {
            return this.m_szLangFileName;
        }

        /// <summary>
        /// The handler ignores Checked, so it also runs while this button is being unchecked; the
        /// stored name is whichever of the three handlers ran last.
        /// </summary>
        private void radioBtn_COM_CheckedChanged(object sender, EventArgs e)
        {
            this.m_szLangFileName = GetDefaultFileName(MLCEdit.Enum.System.Language.EN);
        }

        private void radioBtn_CHT_CheckedChanged(object sender, EventArgs e)
        {
            this.m_szLangFileName = GetDefaultFileName(MLCEdit.Enum.System.Language.CHT);
        }

        private void radioBtn_CHS_CheckedChanged(object sender, EventArgs e)
        {
            this.m_szLangFileName = GetDefaultFileName(MLCEdit.Enum.System.Language.CHS);
        }

        private void btn_Enter_Click(object sender, EventArgs e)
        {
            // Setting OK lets a ShowDialog caller tell a confirmed choice from closing the window,
            // which still leaves the field holding the last pick.
            this.DialogResult = DialogResult.OK;
            this.Hide();
        }

        private static string GetDefaultFileName(MLCEdit.Enum.System.Language Evalue)
        {
            string szFileName = "";

            // Any unlisted value falls to the default branch and gets the same file as EN, e.g.
            // CHS gives AlarmPLC_CHS.xml while an unlisted language gives AlarmPLC_COM.xml.
            switch (Evalue)
            {
                case MLCEdit.Enum.System.Language.EN:
                    szFileName = "AlarmPLC_COM.xml";
                    break;
                case MLCEdit.Enum.System.Language.CHT:
                    szFileName = "AlarmPLC_CHT.xml";
                    break;
                case MLCEdit.Enum.System.Language.CHS:
                    szFileName = "AlarmPLC_CHS.xml";
                    break;
                default:
                    szFileName = "AlarmPLC_COM.xml";
                    break;
            }
            return szFileName;
        }
	}
}
