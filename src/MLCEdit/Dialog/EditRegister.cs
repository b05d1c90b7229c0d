/*
 * Shows the current value of one PLC device and writes an edited value back. The constructor
 * builds the controls, resets the fields, then asks plc for the device named by the caller and
 * fills the label and text box with the returned name and decimal status. On Enter the text is
 * parsed in the base chosen by the radio buttons and written through plc.PutRegister under the
 * stored name, and Result becomes OK. Cancel or a parse failure leaves Result at Cancel.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using System.Text;
using MLCEdit.Enum.System;
using MLCEdit.Enum.PLC;
using MLCEdit.Tools;
using MLCEdit.Enum;

#endregion

namespace MLCEdit.Dialog
{
    public partial class EditRegister : Form
    {
        #region Member Declaration
        string m_szRegisterName;
        int m_szRegisterNo;
        int m_szRegisterValue;
        /// <summary>
        /// The caller reads Result after the dialog closes. It starts as Cancel, and only a
        /// successful Enter sets it to OK.
        /// </summary>
        public DialogResult Result;
        #endregion
        #region Constructor & Init.
        public EditRegister(string szRegisterName)
        {
            InitializeComponent();
            InitializeValue();
            UpdateForm(szRegisterName);
        }

        private void InitializeValue()
        {
            m_szRegisterNo = 0;
            m_szRegisterName = "";
            Result = DialogResult.Cancel;
        }

        /// <summary>
        /// The label shows the name returned by GetDeviceInfo, not the argument, and that returned
        /// name is the one written to on Enter.
        /// </summary>
        private void UpdateForm(string szRegisterName)
        {
            //get register value from PLCManager interface
            TDeviceInfo nCurDevice = plc.GetDeviceInfo(szRegisterName);
            m_szRegisterName = nCurDevice.deviceName;
            m_szRegisterNo = nCurDevice.deviceNO;
            m_szRegisterValue = nCurDevice.status;
            textBox_RegisterValue.Text = m_szRegisterValue.ToString();
            lab_Register.Text = m_szRegisterName;
        }
        #endregion
        #region Windows Generated Code

        private void btn_Enter_Click(object sender, EventArgs e)
        {
            Int32 nValue = 0x0;

            try
            {
                // The radio buttons share one group box, so at most one branch runs; Decimal is
                // checked at start. Bases 16 and 2 read the digits as a 32-bit two's complement
                // pattern, so "FFFFFFFF" gives -1, while base 10 takes a sign and overflows
                // outside the Int32 range.
                if (rbtn_Hexadecimal.Checked)
                {
                    nValue = Convert.ToInt32(textBox_RegisterValue.Text, 16);
                }
                if (rbtn_Decimal.Checked)
                {
                    nValue = Convert.ToInt32(textBox_RegisterValue.Text, 10);
                }
                if (rbtn_Binary.Checked)
                {
                    nValue = Convert.ToInt32(textBox_RegisterValue.Text, 2);
                }
            }
            catch (FormatException ex)
            {
                // Both format branches show the same message followed by the rejected text. They
                // return without closing, so the user can correct the entry.
                MessageBox.Show(mainForm.ResourcesManager.GetString("SysString_FormatErr") + textBox_RegisterValue.Text);
                return;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                MessageBox.Show(mainForm.ResourcesManager.GetString("SysString_FormatErr") + textBox_RegisterValue.Text);
                return;
            }
            catch (OverflowException ex)
            {
                // Too many digits for 32 bits, such as nine hex digits, get the range message
                // instead.
                MessageBox.Show(mainForm.ResourcesManager.GetString("SysString_RangeErr") + textBox_RegisterValue.Text);
                return;
            }
            m_szRegisterValue = nValue;
            plc.PutRegister(m_szRegisterName, m_szRegisterValue);
            Result = DialogResult.OK;
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Result = DialogResult.Cancel;
            this.Close();
        }
        #endregion
    }
}
