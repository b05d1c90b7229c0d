/*
 * Turns palette picks, hot keys, window events and dropped files into editor state. Clicking a
 * palette item or pressing a hot key stores an operation code in m_OpMode and shows its mnemonic
 * in statusLabel2, and the ladder view reads m_OpMode elsewhere to decide what to place. The
 * isclose flag is set once when closing goes ahead, and later resize and closing events check it
 * and return early. The cell-comment helpers read each cell's instruction bytes from a ladder row
 * and remove or add that instruction's operands in the shared CellComment list.
 */
namespace mlc1
{
	using System;
	using Drawing = System.Drawing;
	using Windows = System.Windows.Forms;
	using ComponentModel = System.ComponentModel;
	using mlc2;
	using mlc2.Units;
	
	public partial class mainForm : Windows.Form
	{
		/// <summary>
		/// Fits the child views to the form's current height. It returns at once after shutdown has
		/// begun or while the window is minimized, so the views keep their last sizes. Each view is
		/// resized only if it exists, so this can run before the views are created.
		/// </summary>
		private void mainForm_Resize(System.Object sender, System.EventArgs e)
		{
			if (isclose == true)
			{
				return ;
			}
			if (this.WindowState == Windows.FormWindowState.Minimized)
			{
				return ;
			}
			if (m_LadderView != null)
			{
				// The ladder view and the file tree both use the form height minus 180. For a form
				// 800 pixels high, each becomes 620.
				m_LadderView.Height = this.Height - 180;
			}
			if (m_CellCommentView != null)
			{
				// The one-element array only holds the product, so this is 60% of the form height
				// truncated to an int. With Height 800 the comment view is 480 high,
				// listViewDetail starts at 483 and its height is 800 - 480 - 98 = 222.
				m_CellCommentView.Height = (int) (new double[] {(double) this.Height * 0.6}[0]);
				listViewDetail.Top = m_CellCommentView.Height + 3;
				listViewDetail.Height = this.Height - m_CellCommentView.Height - 98;
			}
			if (m_FileManageTreeView != null)
			{
				m_FileManageTreeView.Height = this.Height - 180;
			}
		}
		
		/// <summary>
		/// Asks about unsaved edits, then disposes the ladder view and exits the application. If
		/// the user cancels the dirty check, e.Cancel keeps the form open and nothing is disposed.
		/// </summary>
		private void  mainForm_Closing(System.Object sender, ComponentModel.CancelEventArgs e)
		{
			// isclose is set just before Application.Exit. If a closing event arrives again during
			// that exit, it returns here without asking about unsaved edits a second time.
			if (isclose == true)
			{
				return ;
			}
			if (CheckEditDirty() == Windows.DialogResult.Cancel)
			{
				e.Cancel = true;
				return ;
			}
			// This must be set before Exit runs, because the resize and closing handlers both test
			// it to skip their work once shutdown has started.
			isclose = true;
			if (m_LadderView != null)
			{
				m_LadderView.Dispose();
			}
			Windows.Application.Exit();
		}
		
		/// <summary>
		/// Accepts a drag only when it carries a file list. Any other data gets
		/// DragDropEffects.None, so DragDrop is not raised for it.
		/// </summary>
		private void  mainForm_DragEnter(System.Object sender, Windows.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(Windows.DataFormats.FileDrop) == true)
			{
				e.Effect = Windows.DragDropEffects.All;
			}
			else
			{
				e.Effect = Windows.DragDropEffects.None;
			}
		}
		
		/// <summary>
		/// Opens a dropped file. Only the first file in the list is used, and any other dropped
		/// files are ignored.
		/// </summary>
		private void  mainForm_DragDrop(System.Object sender, Windows.DragEventArgs e)
		{
			string[] sFile = (string[]) e.Data.GetData(Windows.DataFormats.FileDrop, false);
			// The extension is everything after the last dot. A name with no dot gives LastIndexOf
			// -1, so Substring(0) returns the whole name. "README" therefore becomes "readme",
			// fails the check below and shows the error.
			string sext = sFile[0].Substring(sFile[0].LastIndexOf(".") + 1);
			// The extension is lower-cased first, so "Plant.LAD" and "plant.lad" are both
			// accepted.
			if (sext.ToLower() != "lad")
			{
				Windows.MessageBox.Show(mlc1.ResourcesManager.GetString("ErrorString_3"));
				return ;
			}
			// The simulation is stopped before the unsaved-edits prompt, so it stays stopped even
			// if the user then cancels the open.
			SimuStop();
			// Any answer except Cancel continues with the open, including an answer that discards
			// the edits.
			if (CheckEditDirty() != Windows.DialogResult.Cancel)
			{
				Openfile(sFile[0]);
				// Undo history belongs to the previous document. It is cleared, and both undo
				// controls are disabled, so nothing can be undone into the newly opened file.
				mlc2.Units.UndoRedoAPI.ClearAll();
				sbCmdUndo.Enabled = false;
				menuItemE9.Enabled = false;
			}
		}
		/// <summary>
		/// Gives keyboard focus to the ladder view when the form first loads, if the view has
		/// already been created.
		/// </summary>
		private void  mainForm_Load(System.Object sender, System.EventArgs e)
		{
			if (m_LadderView != null)
				m_LadderView.Focus();
		}
		/// <summary>
		/// The spd1 handlers belong to the first palette page. Each one stores a fixed operation
		/// code in m_OpMode and shows the matching mnemonic. The _0 entry on every page resets the
		/// code to 0 and shows "Obj: 0000".
		/// </summary>
		public void  spd1_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void  spd1_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 1;
			statusLabel2.Text = "Obj: -|  |-";
		}
		public void  spd1_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 3;
			statusLabel2.Text = "Obj: -| / |-";
		}
		public void  spd1_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 9;
			statusLabel2.Text = "Obj: -|T |-";
		}
		public void  spd1_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 10;
			statusLabel2.Text = "Obj: -|T/ |-";
		}
		public void  spd1_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 11;
			statusLabel2.Text = "Obj: -|C |-";
		}
		public void  spd1_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 12;
			statusLabel2.Text = "Obj: -|C/ |-";
		}
		public void  spd1_7Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 13;
			statusLabel2.Text = "Obj: ----";
		}
		public void  spd1_8Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 255;
			statusLabel2.Text = "Obj: |";
		}
		/// <summary>
		/// The spd2 handlers belong to the second page. They set the same fields as spdHotKey does
		/// for tab 1, and the codes here must stay equal to those in that switch.
		/// </summary>
		public void  spd2_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd2_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 14;
			statusLabel2.Text = "Obj: -(  )";
		}
		public void spd2_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 16;
			statusLabel2.Text = "Obj: -( /)";
		}
		public void spd2_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 5;
			statusLabel2.Text = "Obj: -( ^)";
		}
		public void spd2_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 7;
			statusLabel2.Text = "Obj: -( v)";
		}
		public void spd2_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 18;
			statusLabel2.Text = "Obj: -( L)";
		}
		public void spd2_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 20;
			statusLabel2.Text = "Obj: -(UL)";
		}
		/// <summary>
		/// The spd3 handlers belong to the arithmetic page. Each operation comes in two forms: "R**
		/// R**" takes two register operands, and "#** R**" takes an immediate and a register.
		/// </summary>
		public void spd3_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd3_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 33;
			statusLabel2.Text = "ADD R** R**";
		}
		public void spd3_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 39;
			statusLabel2.Text = "ADD #** R**";
		}
		public void spd3_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 51;
			statusLabel2.Text = "SUB R** R**";
		}
		public void spd3_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 57;
			statusLabel2.Text = "SUB #** R**";
		}
		public void spd3_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 69;
			statusLabel2.Text = "MUL R** R**";
		}
		public void spd3_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 75;
			statusLabel2.Text = "MUL #** R**";
		}
		public void spd3_7Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 87;
			statusLabel2.Text = "DIV R** R**";
		}
		public void spd3_8Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 93;
			statusLabel2.Text = "DIV #** R**";
		}
		/// <summary>
		/// The spd4 handlers belong to the compare page. It has three comparisons, each offered
		/// with a register first operand and with an immediate one.
		/// </summary>
		public void spd4_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd4_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 94;
			statusLabel2.Text = "CMP > R** R**";
		}
		public void spd4_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 98;
			statusLabel2.Text = "CMP < R** R**";
		}
		public void spd4_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 102;
			statusLabel2.Text = "CMP = R** R**";
		}
		public void spd4_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 106;
			statusLabel2.Text = "CMP > #** R**";
		}
		public void spd4_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 108;
			statusLabel2.Text = "CMP < #** R**";
		}
		public void spd4_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 110;
			statusLabel2.Text = "CMP = #** R**";
		}
		/// <summary>
		/// The spd5 handlers belong to the move page, which offers an immediate source and a
		/// register source.
		/// </summary>
		public void spd5_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd5_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x70;
			statusLabel2.Text = "MOV #** R**";
		}
		public void  spd5_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x72;
			statusLabel2.Text = "MOV R** R**";
		}
		/// <summary>
		/// The spd6 handlers belong to the logic page. AND, OR and XOR each come in register and
		/// immediate forms.
		/// </summary>
		public void spd6_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd6_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x81;
			statusLabel2.Text = "AND R** R**";
		}
		public void spd6_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x87;
			statusLabel2.Text = "AND #** R**";
		}
		public void spd6_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x93;
			statusLabel2.Text = "OR R** R**";
		}
		public void spd6_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0x99;
			statusLabel2.Text = "OR #** R**";
		}
		public void spd6_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xA5;
			statusLabel2.Text = "XOR R** R**";
		}
		public void spd6_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xAB;
			statusLabel2.Text = "XOR #** R**";
		}
		/// <summary>
		/// The spd7 handlers belong to the timer page. There are four time bases, each with an
		/// immediate preset ("#**") and a register preset ("R**").
		/// </summary>
		public void spd7_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void  spd7_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC3;
			statusLabel2.Text = "TIM .01msec T** #**";
		}
		public void  spd7_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC4;
			statusLabel2.Text = "TIM .1msec T** #**";
		}
		public void  spd7_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC5;
			statusLabel2.Text = "TIM 1msec T** #**";
		}
		public void  spd7_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE2;
			statusLabel2.Text = "TIM .01msec T** R**";
		}
		public void  spd7_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE3;
			statusLabel2.Text = "TIM .1msec T** R**";
		}
		public void  spd7_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE4;
			statusLabel2.Text = "TIM 1msec T** R**";
		}
		/// <summary>
		/// spd7_8 and spd7_7 are the .001msec entries and are declared after the others. spdHotKey
		/// maps them to flags 1 and 5, not 8 and 7.
		/// </summary>
		public void spd7_8Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC2;
			statusLabel2.Text = "TIM .001msec T** #**";
		}
		public void spd7_7Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE7;
			statusLabel2.Text = "TIM .001msec T** R**";
		}
		/// <summary>
		/// The spd8 handlers belong to the counter page. Counting modes come in immediate and
		/// register preset forms, and only some modes have both.
		/// </summary>
		public void spd8_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd8_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC6;
			statusLabel2.Text = "CNT UP C** #**";
		}
		public void spd8_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC7;
			statusLabel2.Text = "CNT DOWN C** #**";
		}
		public void spd8_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC8;
			statusLabel2.Text = "CNT UP_DOWN C** #**";
		}
		public void spd8_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xC9;
			statusLabel2.Text = "CNT REST C** #**";
		}
		public void spd8_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE0;
			statusLabel2.Text = "CNT RING_UP C** #**";
		}
		public void spd8_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE1;
			statusLabel2.Text = "CNT RING_DOWN C** #**";
		}
		public void spd8_7Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE5;
			statusLabel2.Text = "CNT UP C** R**";
		}
		public void spd8_8Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE6;
			statusLabel2.Text = "CNT DOWN C** R**";
		}
		public void spd8_9Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xE9;
			statusLabel2.Text = "CNT RING_UP C** R**";
		}
		public void spd8_10Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xEA;
			statusLabel2.Text = "CNT RING_DOWN C** R**";
		}
		/// <summary>
		/// The spd9 handlers belong to the flow page with LAB, JMP, JSR, RTS, END and FastEND. The
		/// handler numbers do not follow the hot-key order: flag 1 is spd9_1 (LAB) and flag 2 is
		/// spd9_2 (JMP).
		/// </summary>
		public void spd9_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void  spd9_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xCA;
			statusLabel2.Text = "- JMP -";
		}
		public void  spd9_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xCB;
			statusLabel2.Text = "- JSR -";
		}
		public void  spd9_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xD5;
			statusLabel2.Text = "- LAB -";
		}
		public void  spd9_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xD0;
			statusLabel2.Text = "- RTS -";
		}
		public void  spd9_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xCF;
			statusLabel2.Text = "- END -";
		}
		public void  spd9_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xFD;
			statusLabel2.Text = "-] FastEND [-";
		}
		/// <summary>
		/// The spd10 handlers belong to a page with ROT and the axis, key-scan, teach and
		/// external-function operations.
		/// </summary>
		public void spd10_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		/// <summary>
		/// This code is written in decimal and the others on this page in hex. 176 is the same
		/// value as 0xB0.
		/// </summary>
		public void spd10_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 176;
			statusLabel2.Text = "ROT R** R**";
		}
		public void spd10_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xB8;
			statusLabel2.Text = "Run Ax** #**";
		}
		public void spd10_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xB9;
			statusLabel2.Text = "Run Ax** R**";
		}
		public void spd10_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xBB;
			statusLabel2.Text = "Stop Ax**";
		}
		public void spd10_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xBC;
			statusLabel2.Text = "MoveTo Ax** R**";
		}
		public void spd10_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xBD;
			statusLabel2.Text = "KeyScan KS** R**";
		}
		public void spd10_7Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xBE;
			statusLabel2.Text = "Teach Fs** R**";
		}
		public void spd10_8Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xD7;
			statusLabel2.Text = "External Function** BaseR**";
		}
		/// <summary>
		/// The spd11 handlers belong to the serial page, which holds RS232, the character and
		/// number conversions, and the MODR, MODW and MODRS operations.
		/// </summary>
		public void spd11_0Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
		}
		public void spd11_1Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xD8;
			statusLabel2.Text = "RS232 RS** R**";
		}
		public void spd11_2Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xD9;
			statusLabel2.Text = "ASC=>R SrcR** DesR**";
		}
		public void spd11_3Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xDA;
			statusLabel2.Text = "R=>ASC SrcR** DesR**";
		}
		public void spd11_4Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xDB;
			statusLabel2.Text = "Pchar #** DesR**";
		}
		public void spd11_5Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xDC;
			statusLabel2.Text = "Gchar SrcR** DesR**";
		}
		public void spd11_6Click(System.Object Sender, System.EventArgs e)
		{
			m_OpMode = 0xDD;
			statusLabel2.Text = "Hex => Dec SrcR** DesR**";
		}
		/// <summary>
		/// These three handlers name their parameter sender, not Sender. Their effect is the same
		/// as the other palette handlers.
		/// </summary>
		public void  spd11_7Click(System.Object sender, System.EventArgs e)
		{
			m_OpMode = 0xDE;
			statusLabel2.Text = "MODR StartR** RetR** Station** Len**";
		}
		public void  spd11_8Click(System.Object sender, System.EventArgs e)
		{
			m_OpMode = 0xDF;
			statusLabel2.Text = "MODW AddrR** DataR** Station**";
		}
		public void  spd11_9Click(System.Object sender, System.EventArgs e)
		{
			m_OpMode = 0xEB;
			statusLabel2.Text = "MODRS SourceR** RetR** SourceLen**";
		}
		/// <summary>
		/// Lets a keyboard shortcut do what a palette click does. The selected tab chooses the page
		/// and flag chooses the item on it, starting at 1. The matching menu item is checked so the
		/// palette shows the choice. Tab n maps to the spd(n+1) items, and the codes and texts must
		/// match the click handlers above.
		/// </summary>
		public void spdHotKey(int flag)
		{
			int sel = tabControl1.SelectedIndex;
			switch (sel)
			{
				
				// On each page, a flag with no matching case falls to default and leaves m_OpMode
				// and the status text unchanged. Flag 0 therefore never selects the reset entry.
				case 0: 
					switch (flag)
					{
						
						case 1: 
							spd1_1.Checked = true;
							m_OpMode = 1;
							statusLabel2.Text = "Obj: -|  |-";
							
							break;
						
						case 2: 
							spd1_2.Checked = true;
							m_OpMode = 3;
							statusLabel2.Text = "Obj: -| / |-";
							
							break;
						
						case 3: 
							spd1_3.Checked = true;
							m_OpMode = 9;
							statusLabel2.Text = "Obj: -|T |-";
							
							break;
						
						case 4: 
							spd1_4.Checked = true;
							m_OpMode = 10;
							statusLabel2.Text = "Obj: -|T/ |-";
							
							break;
						
						case 5: 
							spd1_5.Checked = true;
							m_OpMode = 11;
							statusLabel2.Text = "Obj: -|C |-";
							
							break;
						
						case 6: 
							spd1_6.Checked = true;
							m_OpMode = 12;
							statusLabel2.Text = "Obj: -|C/ |-";
							
							break;
						
						case 7: 
							spd1_7.Checked = true;
							m_OpMode = 13;
							statusLabel2.Text = "Obj: ----";
							
							break;
						
						case 8: 
							spd1_8.Checked = true;
							m_OpMode = 255;
							statusLabel2.Text = "Obj: |";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 1: 
					switch (flag)
					{
						
						case 1: 
							spd2_1.Checked = true;
							m_OpMode = 14;
							statusLabel2.Text = "Obj: -(  )";
							
							break;
						
						case 2: 
							spd2_2.Checked = true;
							m_OpMode = 16;
							statusLabel2.Text = "Obj: -( /)";
							
							break;
						
						case 3: 
							spd2_3.Checked = true;
							m_OpMode = 5;
							statusLabel2.Text = "Obj: -( ^)";
							
							break;
						
						case 4: 
							spd2_4.Checked = true;
							m_OpMode = 7;
							statusLabel2.Text = "Obj: -( v)";
							
							break;
						
						case 5: 
							spd2_5.Checked = true;
							m_OpMode = 18;
							statusLabel2.Text = "Obj: -( L)";
							
							break;
						
						case 6: 
							spd2_6.Checked = true;
							m_OpMode = 20;
							statusLabel2.Text = "Obj: -(UL)";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 2: 
					switch (flag)
					{
						
						case 1: 
							spd3_1.Checked = true;
							m_OpMode = 33;
							statusLabel2.Text = "ADD R** R**";
							
							break;
						
						case 2: 
							spd3_2.Checked = true;
							m_OpMode = 39;
							statusLabel2.Text = "ADD #** R**";
							
							break;
						
						case 3: 
							spd3_3.Checked = true;
							m_OpMode = 51;
							statusLabel2.Text = "SUB R** R**";
							
							break;
						
						case 4: 
							spd3_4.Checked = true;
							m_OpMode = 57;
							statusLabel2.Text = "SUB #** R**";
							
							break;
						
						case 5: 
							spd3_5.Checked = true;
							m_OpMode = 69;
							statusLabel2.Text = "MUL R** R**";
							
							break;
						
						case 6: 
							spd3_6.Checked = true;
							m_OpMode = 75;
							statusLabel2.Text = "MUL #** R**";
							
							break;
						
						case 7: 
							spd3_7.Checked = true;
							m_OpMode = 87;
							statusLabel2.Text = "DIV R** R**";
							
							break;
						
						case 8: 
							spd3_8.Checked = true;
							m_OpMode = 93;
							statusLabel2.Text = "DIV #** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				case 3: 
					switch (flag)
					{
						
						case 1: 
							spd4_1.Checked = true;
							m_OpMode = 94;
							statusLabel2.Text = "CMP > R** R**";
							
							break;
						
						case 2: 
							spd4_2.Checked = true;
							m_OpMode = 98;
							statusLabel2.Text = "CMP < R** R**";
							
							break;
						
						case 3: 
							spd4_3.Checked = true;
							m_OpMode = 102;
							statusLabel2.Text = "CMP = R** R**";
							
							break;
						
						case 4: 
							spd4_4.Checked = true;
							m_OpMode = 106;
							statusLabel2.Text = "CMP > #** R**";
							
							break;
						
						case 5: 
							spd4_5.Checked = true;
							m_OpMode = 108;
							statusLabel2.Text = "CMP < #** R**";
							
							break;
						
						case 6: 
							spd4_6.Checked = true;
							m_OpMode = 110;
							statusLabel2.Text = "CMP = #** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 4: 
					switch (flag)
					{
						
						case 1: 
							spd5_1.Checked = true;
							m_OpMode = 0x70;
							statusLabel2.Text = "MOV #** R**";
							
							break;
						
						case 2: 
							spd5_2.Checked = true;
							m_OpMode = 0x72;
							statusLabel2.Text = "MOV R** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 5: 
					switch (flag)
					{
						
						case 1: 
							spd6_1.Checked = true;
							m_OpMode = 0x81;
							statusLabel2.Text = "AND R** R**";
							
							break;
						
						case 2: 
							spd6_2.Checked = true;
							m_OpMode = 0x87;
							statusLabel2.Text = "AND #** R**";
							
							break;
						
						case 3: 
							spd6_3.Checked = true;
							m_OpMode = 0x93;
							statusLabel2.Text = "OR R** R**";
							
							break;
						
						case 4: 
							spd6_4.Checked = true;
							m_OpMode = 0x99;
							statusLabel2.Text = "OR #** R**";
							
							break;
						
						case 5: 
							spd6_5.Checked = true;
							m_OpMode = 0xA5;
							statusLabel2.Text = "XOR R** R**";
							
							break;
						
						case 6: 
							spd6_6.Checked = true;
							m_OpMode = 0xAB;
							statusLabel2.Text = "XOR #** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 6: 
					// On the timer tab the flags follow the time base rather than the handler
					// numbers. Flags 1–4 give the immediate forms from .001msec up to 1msec, and
					// flags 5–8 give the register forms. Flag 1 checks spd7_8 and sets 0xC2.
					switch (flag)
					{
						
						case 1: 
							spd7_8.Checked = true;
							m_OpMode = 0xC2;
							statusLabel2.Text = "TIM .001msec T** #**";
							
							break;
						
						case 2: 
							spd7_1.Checked = true;
							m_OpMode = 0xC3;
							statusLabel2.Text = "TIM .01msec T** #**";
							
							break;
						
						case 3: 
							spd7_2.Checked = true;
							m_OpMode = 0xC4;
							statusLabel2.Text = "TIM .1msec T** #**";
							
							break;
						
						case 4: 
							spd7_3.Checked = true;
							m_OpMode = 0xC5;
							statusLabel2.Text = "TIM 1msec T** #**";
							
							break;
						
						case 5: 
							spd7_7.Checked = true;
							m_OpMode = 0xE7;
							statusLabel2.Text = "TIM .001msec T** R**";
							
							break;
						
						case 6: 
							spd7_4.Checked = true;
							m_OpMode = 0xE2;
							statusLabel2.Text = "TIM .01msec T** R**";
							
							break;
						
						case 7: 
							spd7_5.Checked = true;
							m_OpMode = 0xE3;
							statusLabel2.Text = "TIM .1msec T** R**";
							
							break;
						
						case 8: 
							spd7_6.Checked = true;
							m_OpMode = 0xE4;
							statusLabel2.Text = "TIM 1msec T** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 7: 
					switch (flag)
					{
						
						case 1: 
							spd8_1.Checked = true;
							m_OpMode = 0xC6;
							statusLabel2.Text = "CNT UP C** #**";
							
							break;
						
						case 2: 
							spd8_2.Checked = true;
							m_OpMode = 0xC7;
							statusLabel2.Text = "CNT DOWN C** #**";
							
							break;
						
						case 3: 
							spd8_3.Checked = true;
							m_OpMode = 0xC8;
							statusLabel2.Text = "CNT UP_DOWN C** #**";
							
							break;
						
						case 4: 
							spd8_4.Checked = true;
							m_OpMode = 0xC9;
							statusLabel2.Text = "CNT REST C** #**";
							
							break;
						
						case 5: 
							spd8_5.Checked = true;
							m_OpMode = 0xE0;
							statusLabel2.Text = "CNT RING_UP C** #**";
							
							break;
						
						case 6: 
							spd8_6.Checked = true;
							m_OpMode = 0xE1;
							statusLabel2.Text = "CNT RING_DOWN C** #**";
							
							break;
						
						case 7: 
							spd8_7.Checked = true;
							m_OpMode = 0xE5;
							statusLabel2.Text = "CNT UP C** R**";
							
							break;
						
						case 8: 
							spd8_8.Checked = true;
							m_OpMode = 0xE6;
							statusLabel2.Text = "CNT DOWN C** R**";
							
							break;
						
						case 9: 
							spd8_9.Checked = true;
							m_OpMode = 0xE9;
							statusLabel2.Text = "CNT RING_UP C** R**";
							
							break;
						
						case 10: 
							spd8_10.Checked = true;
							m_OpMode = 0xEA;
							statusLabel2.Text = "CNT RING_DOWN C** R**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 8: 
					// Flag 1 here is LAB (0xD5), followed by JMP, JSR, RTS, END and FastEND in
					// flags 2–6.
					switch (flag)
					{
						
						case 1: 
							spd9_1.Checked = true;
							m_OpMode = 0xD5;
							statusLabel2.Text = "- LAB -";
							
							break;
						
						case 2: 
							spd9_2.Checked = true;
							m_OpMode = 0xCA;
							statusLabel2.Text = "- JMP -";
							
							break;
						
						case 3: 
							spd9_3.Checked = true;
							m_OpMode = 0xCB;
							statusLabel2.Text = "- JSR -";
							
							break;
						
						case 4: 
							spd9_4.Checked = true;
							m_OpMode = 0xD0;
							statusLabel2.Text = "- RTS -";
							
							break;
						
						case 5: 
							spd9_5.Checked = true;
							m_OpMode = 0xCF;
							statusLabel2.Text = "- END -";
							
							break;
						
						case 6: 
							spd9_6.Checked = true;
							m_OpMode = 0xFD;
							statusLabel2.Text = "-] FastEND [-";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 9: 
					switch (flag)
					{
						
						case 1: 
							spd10_1.Checked = true;
							m_OpMode = 176;
							statusLabel2.Text = "ROT R** R**";
							
							break;
						
						case 2: 
							spd10_2.Checked = true;
							m_OpMode = 0xB8;
							statusLabel2.Text = "Run Ax** #**";
							
							break;
						
						case 3: 
							spd10_3.Checked = true;
							m_OpMode = 0xB9;
							statusLabel2.Text = "Run Ax** R**";
							
							break;
						
						case 4: 
							spd10_4.Checked = true;
							m_OpMode = 0xBB;
							statusLabel2.Text = "Stop Ax**";
							
							break;
						
						case 5: 
							spd10_5.Checked = true;
							m_OpMode = 0xBC;
							statusLabel2.Text = "MoveTo Ax** R**";
							
							break;
						
						case 6: 
							spd10_6.Checked = true;
							m_OpMode = 0xBD;
							statusLabel2.Text = "KeyScan KS** R**";
							
							break;
						
						case 7: 
							spd10_7.Checked = true;
							m_OpMode = 0xBE;
							statusLabel2.Text = "Teach Fs** R**";
							
							break;
						
						case 8: 
							spd10_8.Checked = true;
							m_OpMode = 0xD7;
							statusLabel2.Text = "External Function** BaseR**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				case 10: 
					switch (flag)
					{
						
						case 1: 
							spd11_1.Checked = true;
							m_OpMode = 0xD8;
							statusLabel2.Text = "RS232 RS** R**";
							
							break;
						
						case 2: 
							spd11_2.Checked = true;
							m_OpMode = 0xD9;
							statusLabel2.Text = "ASC=>R SrcR** DesR**";
							
							break;
						
						case 3: 
							spd11_3.Checked = true;
							m_OpMode = 0xDA;
							statusLabel2.Text = "R=>ASC SrcR** DesR**";
							
							break;
						
						case 4: 
							spd11_4.Checked = true;
							m_OpMode = 0xDB;
							statusLabel2.Text = "Pchar #** DesR**";
							
							break;
						
						case 5: 
							spd11_5.Checked = true;
							m_OpMode = 0xDC;
							statusLabel2.Text = "Gchar SrcR** DesR**";
							
							break;
						
						case 6: 
							spd11_6.Checked = true;
							m_OpMode = 0xDD;
							statusLabel2.Text = "Hex => Dec SrcR** DesR**";
							
							break;
						
						case 7: 
							spd11_7.Checked = true;
							m_OpMode = 0xDE;
							statusLabel2.Text = "MODR StartR** RetR** Station** Len**";
							
							break;
						
						case 8: 
							spd11_8.Checked = true;
							m_OpMode = 0xDF;
							statusLabel2.Text = "MODW AddrR** DataR** Station**";
							
							break;
						
						case 9: 
							spd11_9.Checked = true;
							m_OpMode = 0xEB;
							statusLabel2.Text = "MODRS SourceR** RetR** SourceLen**";
							
							break;
						
						default:
							
							break;
						
					}
					break;
				
				// If the selected tab has no palette page, nothing is changed. The check below
				// still runs on whatever code m_OpMode already held.
				default:
					
					break;
				
			}
			// When a non-zero operation is selected, right-mouse handling in the ladder view is
			// turned off. m_LadderView is not null-checked here, so it must already exist.
			if (m_OpMode != 0)
			{
				m_LadderView.bMouseRightValid = false;
			}
		}
		
		/// <summary>
		/// Removes comment references for every cell position of one ladder row. It visits columns
		/// 0 to ProjectData.ROW_SIZE - 1. A column that is the second half of a two-cell
		/// instruction is moved back to its first cell by the callee, so that instruction is
		/// handled twice.
		/// </summary>
		private void DeleteCellCommentOnLine(int row)
		{
			int i;
			for (i = 0; i < ProjectData.ROW_SIZE; i++)
			{
				DeleteCellCommentOnCursor(row, i);
			}
		}
		
		/// <summary>
		/// Finds the instruction at (row, col) and removes each of its operands, in printable form,
		/// from the cell-comment list under the 1-based position (row+1, col+1). Rows flagged as
		/// comments are skipped.
		/// </summary>
		private void DeleteCellCommentOnCursor(int row, int col)
		{
			mlc2.TCellNode pCellNode;
			mlc2.MLCOP op;
			{
				// This 8-byte buffer is zero-filled and receives one cell (4 bytes) or two cells
				// (8 bytes) of instruction data.
				byte[] tempArray = new byte[8];
				System.Array.Copy(new byte[8], 0, tempArray, 0, 8);
				byte[] bMlcBuf = tempArray;
				string strParam = "";
				
				// Ladder.Data must hold a TCellNode at this index. A cast failure or an
				// out-of-range row throws here.
				pCellNode = (TCellNode) Ladder.Data[row];
				// A comment row holds no instruction cells, so there are no operands to remove.
				if (pCellNode.fComment == true)
					return ;
				// If col is not where an instruction starts, it is moved back one cell. The later
				// removal then uses the instruction's first column, both for reading bytes and as
				// the Point key.
				if (IsCellFirst((object) pCellNode, col) == false)
					col--;
				// Each cell takes 4 bytes of mlcbuf, and the opcode is the second byte. For col 3
				// the opcode is read from index 13, and the cell copy starts at index 12.
				op = mlc2.Units.mlc2.Mapmlcop(pCellNode.mlcbuf[4 * col + 1]);
				// A two-cell instruction (bicell 1) spans 8 bytes and needs both cells copied so
				// its second operand is present. Otherwise a single 4-byte cell is copied.
				if (op.bicell == System.Convert.ToByte(1))
				{
					bMlcBuf = (byte[]) mlc2.Units.mlc2.Copy(pCellNode.mlcbuf, col * 4, bMlcBuf, 0, 8);
				}
				else
				{
					bMlcBuf = (byte[]) mlc2.Units.mlc2.Copy(pCellNode.mlcbuf, col * 4, bMlcBuf, 0, 4);
				}
				// The opcode's group decides how many operands to remove. Groups 1 and 2 remove
				// one operand, read with the first address mode at position argument 2. Groups 0,
				// 6 and 7 and any unlisted group remove none.
				switch (op.group)
				{
					
					case 0: 
						break;
					
					case 1:
						strParam = (string) mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bMlcBuf);
						// The key is (row+1, col+1) as X and Y. Row 0, column 3 is removed under
						// Point(1, 4).
						CellComment.RemoveCellFromList(mlc2.Units.mlc2.GetPrintString(strParam), new System.Drawing.Point(row + 1, col + 1));
						break;
					
					case 2:
						strParam = (string) mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bMlcBuf);
						CellComment.RemoveCellFromList(mlc2.Units.mlc2.GetPrintString(strParam), new System.Drawing.Point(row + 1, col + 1));
						break;
					
					case 6:
					case 7:
						break;
					
					// These groups have two operands. The first is read with op1addrmode at
					// position argument 2, and the second with op2addrmode at position argument 4.
					// Each is removed under the same cell position.
					case 3:
					case 4:
					case 5:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
						strParam = (string) mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bMlcBuf);
						CellComment.RemoveCellFromList(mlc2.Units.mlc2.GetPrintString(strParam), new System.Drawing.Point(row + 1, col + 1));
						strParam = (string) mlc2.Units.mlc2.GetOperand(op.group, op.op2addrmode, 4, bMlcBuf);
						CellComment.RemoveCellFromList(mlc2.Units.mlc2.GetPrintString(strParam), new System.Drawing.Point(row + 1, col + 1));
						break;
					
					default: 
						
						break;
					
				}
			}
		}
		
		/// <summary>
		/// Adds comment references for each instruction on a row, walking columns from 0 up to
		/// ProjectData.ROW_SIZE - 1.
		/// </summary>
		private void AddCellCommentOnLine(int row)
		{
			int i;
			for (i = 0; i < ProjectData.ROW_SIZE; i++)
			{
				// When AddCellCommentOnCursor returns 1, the next column is skipped as well.
				// Together with the loop step, a return of 1 at column 2 means column 4 is visited
				// next.
				if (AddCellCommentOnCursor(row, i) == 1)
				{
					i++;
				}
			}
		}
	}
}
