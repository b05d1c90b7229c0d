/*
 * Holds three unrelated pieces: a caption-with-position record, a wrapper that asks the kernel to
 * reload the PLC, and the OutputComment form. OCK_CODE builds the numeric command code that
 * CKrnalAPI.ReloadPLC sends through OcApi.MultiTCPKrnlAPI. CKrnalAPI then checks both the call's
 * own result and the result inside the returned buffer. OutputComment copies the first and third
 * columns of a given ListView into its own list and writes them to a text file.
 */
using System;

using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

using MLCEdit.Tools;

using Microsoft.Win32;

namespace MLCEdit.Tools
{
    public class PDFStringInfo
	{
		 public string Caption = null;
		 public int X, Y = 0;

		public PDFStringInfo(string _caption, int _x, int _y)
		{
			this.Caption = _caption;
			this.X = _x;
			this.Y = _y;
		}
	}
}

namespace MLCEdit.Tools
{
    internal static class OCK_CODE
    {
        private enum EOCK_API
        {
            CNC = 1,
            SERVO_DATA,
            DQ,
            XMLDB,
            SIMU,
            DNC,
            OPLOG,
            EVENT_TRIGGER,
            SerialPLCAxis_API,
            SRI,
            Robot,
            Rot_API,
            SERIAL_SERVO,
            Laser_API,
            AUTO_TUNING_API,
            SyntecDev,
            SWP
        }
        private static int CODE(EOCK_API InterfaceType, int Function)
        {
            // The interface number goes above the low 10 bits and the function number fills them.
            // For example, CNC (1) and 211 give 1024 | 211 = 1235. Function values must stay below
            // 1024 to keep out of the interface bits.
            return ((int)(InterfaceType)) << 10 | Function;
        }
        public static readonly int ReloadPLC = CODE(EOCK_API.CNC, 211);
    };
    internal class CKrnalAPI
    {
        public const int SOK = 0x00000000;
        public const int MemoryErr = 0x00000001;
        public const int ParamErr = 0x00000057;
        public const int S_FALSE = -1;

        /// <summary>
        /// Only SOK counts as success. Every other value, including S_FALSE, is treated as a
        /// failure.
        /// </summary>
        private static bool FAILED(int hr)
        {
            switch (hr)
            {
                case SOK:
                    return false;
                case MemoryErr:
                    return true;
                case ParamErr:
                    return true;
                default:
                    return true;
            }
        }

        public static int ReloadPLC()
        {
            int hr = 0; //HRESULT
            // Output buffer for the kernel call; its marshalled size is passed along with it.
            Out_OCK_ReloadPLC outbuf = new Out_OCK_ReloadPLC();

            // hr, still 0, is passed by reference as the input argument with an input size of 0.
            // The call's return value then replaces it.
            hr = OcApi.MultiTCPKrnlAPI(System.IntPtr.Zero, OCK_CODE.ReloadPLC, ref hr, 0, ref outbuf, (int)Marshal.SizeOf(outbuf));
            if (FAILED(hr))
            {
                return -1;
            }
            // A call that succeeds can still carry a failure code in the buffer. Either failure
            // returns -1; otherwise nResult is returned.
            if (FAILED(outbuf.hr))
            {
                return -1;
            }
            return outbuf.nResult;
        }
    }
}
namespace MLCEdit.Dialog
{
	public partial class OutputComment : Form
	{
		public OutputComment(string str)
		{
			InitializeComponent();
		}

		public OutputComment(System.Windows.Forms.ListView lv, string filename)
		{
			InitializeComponent();

			// Column one takes the item text. Column two takes sub-item 2 of the source, or an
			// empty string when that item has fewer sub-items.
			for (int i = 0; i < lv.Items.Count; i++)
			{
				System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem();
				lvi.Text = lv.Items[i].Text;

				try
				{
					lvi.SubItems.Add(lv.Items[i].SubItems[2].Text);
				}
				catch (Exception)
				{
					lvi.SubItems.Add("");
				}

				listViewOutput.Items.Add(lvi);
			}

			// The form is shown modeless before the file is written, so the constructor returns
			// with the form already open.
			this.Show();

			// Overwrites filename. Each line is sub-item 0, a tab, then sub-item 2 in double
			// quotes, so X1 and Start give X1<tab>"Start". A missing sub-item 2 gives an empty
			// quoted pair.
			StreamWriter sw = new StreamWriter(filename, false);
			for (int i = 0; i < lv.Items.Count; i++)
			{
				System.Windows.Forms.ListViewItem lvi = lv.Items[i];
				string str = lvi.SubItems[0].Text + "\t\"";
				try
				{
					str += lvi.SubItems[2].Text + "\"";
				}
				catch (Exception)
				{
					str += "\"";
				}
				sw.WriteLine(str);
			}
			sw.Close();
		}

		private void listViewOutput_Resize(object sender, EventArgs e)
		{
		}

		private void OutputComment_Resize(object sender, EventArgs e)
		{
		}
	}
}
