/*
 * Main window of a ladder-program editor built on Windows Forms. It holds the menus, the toolbar
 * buttons, the eleven palette tabs of instruction radio buttons, the status bar, a detail list and
 * the ladder view. Keyboard handlers turn key presses into calls to the command handlers, palette
 * hotkeys, cell placement and comment editing. They share the absolute cursor position
 * (m_CursorRow, m_CursorCol), the visible row window (m_ShowStartRow..m_ShowEndRow) and the
 * pending placement mode (m_OpMode). Any position passed to the ladder view is first made relative
 * by subtracting m_ShowStartRow. Other methods check subroutine bodies by scanning cell opcodes in
 * Ladder.Data and offer to save unsaved edits.
 */
namespace mlc1
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Text;
	using mlc2;
	using mlc2.Controls;
	using mlc2.Units;
	using mlc2.Forms;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using System.Threading;
	using Microsoft.Win32;
	
	public partial class mainForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemF;
		private System.Windows.Forms.MenuItem menuItemE;
		private System.Windows.Forms.MenuItem menuItemI;
		private System.Windows.Forms.MenuItem menuItemP;
		private System.Windows.Forms.MenuItem menuItemH;
		private System.Windows.Forms.MenuItem menuItemF1;
		private System.Windows.Forms.MenuItem menuItemF2;
		private System.Windows.Forms.MenuItem menuItemF3;
		private System.Windows.Forms.MenuItem menuItemF4;
		private System.Windows.Forms.MenuItem menuItemF5;
		private System.Windows.Forms.MenuItem menuItemF6;
		private System.Windows.Forms.MenuItem menuItemF7;
        private System.Windows.Forms.MenuItem menuItemF8;
        private System.Windows.Forms.MenuItem menuItemF9;
		private System.Windows.Forms.MenuItem menuItemE1;
		private System.Windows.Forms.MenuItem menuItemE2;
		private System.Windows.Forms.MenuItem menuItemE3;
		private System.Windows.Forms.MenuItem menuItemE4;
		private System.Windows.Forms.MenuItem menuItemE5;
		private System.Windows.Forms.MenuItem menuItemE6;
		private System.Windows.Forms.MenuItem menuItemE7;
        private System.Windows.Forms.MenuItem menuItemE8;
        private System.Windows.Forms.MenuItem menuItemE9;
        private System.Windows.Forms.MenuItem menuItemE10;
        private System.Windows.Forms.MenuItem menuItemE11;
		private System.Windows.Forms.MenuItem menuItemI1;
		private System.Windows.Forms.MenuItem menuItemI2;
		private System.Windows.Forms.MenuItem menuItemI3;
		private System.Windows.Forms.MenuItem menuItemP1;
		private System.Windows.Forms.MenuItem menuItemP2;
		private System.Windows.Forms.MenuItem menuItemP3;
		private System.Windows.Forms.MenuItem menuItemP4;
        private System.Windows.Forms.MenuItem menuItemP5;
        private System.Windows.Forms.MenuItem menuItemP6;
        private System.Windows.Forms.MenuItem menuItemP7;
		private System.Windows.Forms.MenuItem menuItemH1;
		private System.Windows.Forms.MenuItem menuItemH2;
		private System.Windows.Forms.MenuItem menuItemHL1;
		private System.Windows.Forms.MenuItem menuItemHL2;
		private System.Windows.Forms.MenuItem menuItemHL3;
		private System.Windows.Forms.MenuItem menuItemS1;
		private System.Windows.Forms.MenuItem menuItemS2;
		private System.Windows.Forms.MenuItem menuItemS3;
		private System.Windows.Forms.MenuItem menuItemS4;
		private System.Windows.Forms.MenuItem menuItemS5;
		private System.Windows.Forms.MenuItem menuItemS6;
		private System.Windows.Forms.MenuItem menuItemS7;
		private System.Windows.Forms.MenuItem menuItemS8;
		private System.Windows.Forms.MenuItem menuItemS9;
		private System.Windows.Forms.MenuItem menuItemS10;
		private System.Windows.Forms.MenuItem menuItemS11;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button sbCmdNewFile;
		private System.Windows.Forms.Button sbCmdOpenFile;
        private System.Windows.Forms.Button sbCmdUndo;
        private System.Windows.Forms.Button sbCmdSaveFile;
		private System.Windows.Forms.Button sbCmdDelCell;
		private System.Windows.Forms.Button sbCmdCut;
		private System.Windows.Forms.Button sbCmdCopy;
		private System.Windows.Forms.Button sbCmdPaste;
		private System.Windows.Forms.Button sbCmdFind;
		private System.Windows.Forms.Button sbCmdFindNext;
		private System.Windows.Forms.Button sbCmdInsLine;
		private System.Windows.Forms.Button sbCmdInsComment;
		private System.Windows.Forms.Button sbCmdRun;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tpContact;
		private System.Windows.Forms.TabPage tpColi;
		private System.Windows.Forms.TabPage tpArithmetic;
		private System.Windows.Forms.TabPage tpCompare;
		private System.Windows.Forms.TabPage tpMove;
		private System.Windows.Forms.TabPage tpLogic;
		private System.Windows.Forms.TabPage tpTimer;
		private System.Windows.Forms.TabPage tpCounter;
		private System.Windows.Forms.TabPage tpFlow;
		private System.Windows.Forms.TabPage tpCNC;
		private System.Windows.Forms.TabPage tpRS232;
		private System.Windows.Forms.GroupBox gbRS232;
		private System.Windows.Forms.RadioButton spd11_0;
		private System.Windows.Forms.RadioButton spd11_6;
		private System.Windows.Forms.RadioButton spd11_5;
		private System.Windows.Forms.RadioButton spd11_4;
		private System.Windows.Forms.RadioButton spd11_3;
		private System.Windows.Forms.RadioButton spd11_2;
		private System.Windows.Forms.RadioButton spd11_1;
        private System.Windows.Forms.RadioButton spd11_7;
        private System.Windows.Forms.RadioButton spd11_8;
        private System.Windows.Forms.RadioButton spd11_9;
		private System.Windows.Forms.GroupBox gbCNC;
		private System.Windows.Forms.RadioButton spd10_6;
		private System.Windows.Forms.RadioButton spd10_5;
		private System.Windows.Forms.RadioButton spd10_4;
		private System.Windows.Forms.RadioButton spd10_3;
		private System.Windows.Forms.RadioButton spd10_2;
		private System.Windows.Forms.RadioButton spd10_1;
		private System.Windows.Forms.RadioButton spd10_0;
		private System.Windows.Forms.RadioButton spd10_8;
		private System.Windows.Forms.RadioButton spd10_7;
		private System.Windows.Forms.GroupBox gbFlow;
		private System.Windows.Forms.RadioButton spd9_6;
		private System.Windows.Forms.RadioButton spd9_5;
		private System.Windows.Forms.RadioButton spd9_4;
		private System.Windows.Forms.RadioButton spd9_3;
		private System.Windows.Forms.RadioButton spd9_2;
		private System.Windows.Forms.RadioButton spd9_1;
		private System.Windows.Forms.RadioButton spd9_0;
		private System.Windows.Forms.GroupBox gbCounter;
		private System.Windows.Forms.RadioButton spd8_8;
		private System.Windows.Forms.RadioButton spd8_7;
		private System.Windows.Forms.RadioButton spd8_6;
		private System.Windows.Forms.RadioButton spd8_5;
		private System.Windows.Forms.RadioButton spd8_4;
		private System.Windows.Forms.RadioButton spd8_3;
		private System.Windows.Forms.RadioButton spd8_2;
		private System.Windows.Forms.RadioButton spd8_1;
		private System.Windows.Forms.RadioButton spd8_0;
		private System.Windows.Forms.RadioButton spd8_10;
		private System.Windows.Forms.RadioButton spd8_9;
		private System.Windows.Forms.GroupBox gbTimer;
		private System.Windows.Forms.RadioButton spd7_6;
		private System.Windows.Forms.RadioButton spd7_5;
		private System.Windows.Forms.RadioButton spd7_4;
		private System.Windows.Forms.RadioButton spd7_3;
		private System.Windows.Forms.RadioButton spd7_2;
		private System.Windows.Forms.RadioButton spd7_1;
		private System.Windows.Forms.RadioButton spd7_0;
		private System.Windows.Forms.GroupBox gbLogic;
		private System.Windows.Forms.RadioButton spd6_6;
		private System.Windows.Forms.RadioButton spd6_5;
		private System.Windows.Forms.RadioButton spd6_4;
		private System.Windows.Forms.RadioButton spd6_3;
		private System.Windows.Forms.RadioButton spd6_2;
		private System.Windows.Forms.RadioButton spd6_1;
		private System.Windows.Forms.RadioButton spd6_0;
		private System.Windows.Forms.GroupBox gbMove;
		private System.Windows.Forms.RadioButton spd5_2;
		private System.Windows.Forms.RadioButton spd5_1;
		private System.Windows.Forms.RadioButton spd5_0;
		private System.Windows.Forms.GroupBox gbCompare;
		private System.Windows.Forms.RadioButton spd4_6;
		private System.Windows.Forms.RadioButton spd4_5;
		private System.Windows.Forms.RadioButton spd4_4;
		private System.Windows.Forms.RadioButton spd4_3;
		private System.Windows.Forms.RadioButton spd4_2;
		private System.Windows.Forms.RadioButton spd4_1;
		private System.Windows.Forms.RadioButton spd4_0;
		private System.Windows.Forms.GroupBox gbArithmetic;
		private System.Windows.Forms.RadioButton spd3_8;
		private System.Windows.Forms.RadioButton spd3_7;
		private System.Windows.Forms.RadioButton spd3_6;
		private System.Windows.Forms.RadioButton spd3_5;
		private System.Windows.Forms.RadioButton spd3_4;
		private System.Windows.Forms.RadioButton spd3_3;
		private System.Windows.Forms.RadioButton spd3_2;
		private System.Windows.Forms.RadioButton spd3_1;
		private System.Windows.Forms.RadioButton spd3_0;
		private System.Windows.Forms.GroupBox gbColi;
		private System.Windows.Forms.RadioButton spd2_6;
		private System.Windows.Forms.RadioButton spd2_5;
		private System.Windows.Forms.RadioButton spd2_4;
		private System.Windows.Forms.RadioButton spd2_3;
		private System.Windows.Forms.RadioButton spd2_2;
		private System.Windows.Forms.RadioButton spd2_1;
		private System.Windows.Forms.RadioButton spd2_0;
		private System.Windows.Forms.GroupBox gbContact;
		private System.Windows.Forms.RadioButton spd1_8;
		private System.Windows.Forms.RadioButton spd1_7;
		private System.Windows.Forms.RadioButton spd1_6;
		private System.Windows.Forms.RadioButton spd1_5;
		private System.Windows.Forms.RadioButton spd1_4;
		private System.Windows.Forms.RadioButton spd1_3;
		private System.Windows.Forms.RadioButton spd1_2;
		private System.Windows.Forms.RadioButton spd1_1;
		private System.Windows.Forms.RadioButton spd1_0;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolStripStatusLabel statusLabel2;
		private System.Windows.Forms.ListView listViewDetail;
        private System.Windows.Forms.Timer SimulateTimer;
        private System.Windows.Forms.Button sbCmdRedo;
        private System.Windows.Forms.MenuItem menuItemH3;
        private System.Windows.Forms.MenuItem menuItemH4;
        private System.Windows.Forms.RadioButton spd7_8;
        private System.Windows.Forms.RadioButton spd7_7;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCommentTrans;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.MenuItem menuItemH5;

        private System.Windows.Forms.ToolTip tooltip;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItemFImport;
        private System.Windows.Forms.MenuItem menuItemFExport;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItemImportCmt;
        private System.Windows.Forms.MenuItem menuItemExportCmt;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItemRecentFiles;

        private System.Drawing.Printing.PrintDocument printDocument;

        /// <summary>
        /// LINE_RU, LINE_RD, LINE_LU and LINE_LD are distinct single-bit values (1, 2, 4, 8), so
        /// any set of them can be OR-ed into one byte and tested separately; LINE_NA (0) is the
        /// empty set.
        /// </summary>
        private const byte LINE_RU = 1;
        private const byte LINE_RD = 2;
        private const byte LINE_LU = 4;
        private const byte LINE_LD = 8;
        private const byte LINE_NA = 0;
        private const short CELL_BICELL = 512;
        /// <summary>
        /// Besides its name, this value 10 is used below as the number of 4-byte cell slots scanned
        /// per row in CheckSubProgramValid and as the palette number that F10 passes to spdHotKey.
        /// </summary>
        private const int RECENT_FILES_COUNT = 10;
        public const string LadderFormatName = "OPENPLC Ladder";
        public const string LadderFormatLeng = "OPENPLC Ladder Length";
        public const string LadderFormatCopyList = "OPENPLC Ladder CopyList";

        private bool m_SuperAdmin = false;
        private bool m_bUndoNewCell = false;

        /// <summary>
        /// Set when a key goes down with Ctrl held, so that mainForm_KeyUp ignores the key release
        /// that follows a shortcut instead of refreshing the operand detail.
        /// </summary>
        private bool m_CtrlPress = false;

        /// <summary>
        /// Placement mode chosen from the palette: 0 means nothing is selected and Return edits the
        /// existing cell, 0xff places a vertical connection, 0x0D places a horizontal one, and any
        /// other value is passed to PutMlcCell as the cell to place.
        /// </summary>
        private byte m_OpMode = 0;

		private int m_LinesPerPage = 0;

		private int m_ListViewDoubleClick = -1;
		/// <summary>
		/// The cursor row is an absolute index into Ladder.Data, while the ladder view works in
		/// rows relative to m_ShowStartRow; m_ShowEndRow - m_ShowStartRow is the highest relative
		/// row that Go To Line accepts.
		/// </summary>
		private int m_CursorCol = -1;
		private int m_CursorRow = -1;
		private int m_ShowStartRow = -1;
		private int m_ShowEndRow = -1;

        private HistoryLog m_HistoryLog = null;

        private TRegCmtRes RegDefCmt;
		private LadderView m_LadderView;
        private mySorter m_Sorter = null;
        private CellCommentView m_CellCommentView = null;
        private FileManageTreeView m_FileManageTreeView = null;

        /// <summary>
        /// The native entry points are bound by export ordinal rather than by name. A `ref byte`
        /// parameter passes the address of the first element of the caller's buffer.
        /// </summary>
        [DllImport("LadDLL.dll", EntryPoint = "#121")]
        public static extern int SyntaxCheck(ref byte pData);

        [DllImport("LadDLL.dll", EntryPoint = "#122", CharSet = CharSet.Unicode)]
        public static extern int GenerateILCode(string str, ref byte pData);

        [DllImport("LadDLL.dll", EntryPoint = "#100")]
        public static extern int GetErrorLine();

        [DllImport("LadDLL.dll", EntryPoint = "#102")]
        public static extern int GetErrorCount();

        [DllImport("LadDLL.dll", EntryPoint = "#104")]
        public static extern int GetPrivateKey();

        [DllImport("LadDLL.dll", EntryPoint = "#105")]
        public static extern void SetPrivateKey(int nNewValue);

        [DllImport("LadDLL.dll", EntryPoint = "#116")]
        public static extern void Stop();

        /// <summary>
        /// These delegate fields are static, so one set of subscribers is shared by every instance
        /// of the form.
        /// </summary>
        private delegate void OnProgramChangedEventHandler(String strSubroutineName, bool valid);
        private static OnProgramChangedEventHandler OnProgramChanged;

        private delegate void OnDataChangedEventHandler();
        private static OnDataChangedEventHandler OnDataChanged;

        public static System.Resources.ResourceManager ResourcesManager;

        private System.Windows.Forms.MenuItem menuItem_Tool;
        private System.Windows.Forms.MenuItem menuItem_AlarmEditor;
        private System.Windows.Forms.MenuItem menuItem_HelpCNCAndPLCInterface;
        private System.Windows.Forms.TextBox m_commentInput;

        private bool isclose = false;
        /// <summary>
        /// Set to true only around the PutMlcCell and EditMLCCell calls in the plain Return branch
        /// of mainForm_KeyDown, and cleared right after them.
        /// </summary>
        private bool isPutNewCell = false;

		/// <summary>
		/// Reports whether the Office Word registry key exists under
		/// HKLM\SOFTWARE\Microsoft\Office. Each intermediate key is opened for writing. If an
		/// intermediate key is missing, OpenSubKey returns null and the next chained call throws.
		/// That exception, like any other such as denied access, is caught, logged to the console,
		/// and gives false.
		/// </summary>
		public bool findSoftwareInstalled()
		{
			try
			{
				RegistryKey regKey = Registry.LocalMachine.OpenSubKey("SOFTWARE", true).OpenSubKey("Microsoft", true).OpenSubKey("Office", true).OpenSubKey("Word");
				if (regKey == null)
				{
					//not installed
					return false;
				}
				else
				{
					//installed
					return true;
				}
			}
			catch (System.Exception ex)
			{
				System.Console.WriteLine(ex.Message.ToString());
				return false;
			}				
		}
		//set the ladder view cursor to the current cursor row and column
		public void SetCursorPosition() {
			if (m_LadderView !=null) {
				m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
			}
		}
		//setting cursor position also change programTab to the subroutine the cursor can be seen if allready open
        public void SetCursorPosition(int row, int col)
        {
            String plc_mode;
            int startRow = -1;
            int endRow = -1;
            for( int i=0; i<Ladder.ProgramNameList.Count; i++ ) {
                plc_mode = Ladder.ProgramNameList[i];
                Ladder.GetProgramRowBoundary(plc_mode, ref startRow, ref endRow);
                if( startRow>=0 && endRow >0 ) {
                    if( ( row >= startRow ) && ( row <= endRow ) ) {
                        FireProgramChanged( plc_mode, true);
                        break;
                    }
                }
            }
            if (m_LadderView !=null) {
                m_LadderView.SetCursorPosition(row - m_ShowStartRow, col);
            }
        }
        //subroutine name must be 1 to 6 characters long and contain only letters and digits
        //as well, <label> and state return(rts) command can not belong to any of subroutine
        public bool CheckSubProgramValid( String programName) {
            int startRow = -1;
            int endRow = -1;
            TCellNode cellNode;
            Regex subroutineRegex = new Regex( "^[a-zA-Z0-9]{1,6}$");
            if ( ! subroutineRegex.IsMatch(programName) ) {
                MessageBox.Show(programName + ResourcesManager.GetString("Edit_ExpressError"));
                return false;
            }
            // The boundary must lie within Ladder.Data with startRow <= endRow. Otherwise the row
            // loop below could index outside the list.
            Ladder.GetProgramRowBoundary(programName, ref startRow, ref endRow);
            if ( startRow <0 || startRow >= Ladder.Data.Count || 
                startRow > endRow || endRow<0 || endRow >= Ladder.Data.Count) {
                MessageBox.Show( ResourcesManager.GetString("SubProgram") + ResourcesManager.GetString("Edit_ExpressError"));
                return false;
            }
            //rows of the subroutine body can not contain <label> or state return command
            for (int i = startRow + 2; i < endRow; i++) {
                cellNode = (TCellNode)Ladder.Data[i];
                if (!cellNode.fComment) {
                    // Each row is read as 10 slots of 4 bytes, with the opcode in the second byte
                    // of each slot. Slot 3, for example, has its opcode at mlcbuf[13].
                    for (int j = 0; j < RECENT_FILES_COUNT; j++) {
                        if (cellNode.mlcbuf[j * 4 + 1] == (byte)MLCOP.ENUM_MLCOP.opSUBEND) {
                            MessageBox.Show(ResourcesManager.GetString("Edit_LabelHasExisted"));
                            return false;
                        }
                        if (cellNode.mlcbuf[j * 4 + 1] == (byte)MLCOP.ENUM_MLCOP.opRTS) {
                            MessageBox.Show(ResourcesManager.GetString("Edit_RTSHasExisted"));
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        #region keydown
        public void mainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            // While the inline comment text box is open, keys belong to it and must not trigger
            // shortcuts or cell edits.
            if (m_commentInput.Visible == true)
                return;
			// All Ctrl combinations are handled in this block, which returns at its end so that
			// the plain-key switch below never also runs for them.
			if( e.Control == true ) {
			
				m_CtrlPress = true;
				switch(e.KeyCode) {
					// Ctrl+1..Ctrl+9 select palette tabs 0..8 directly. Tabs 9 and 10 can only be
					// reached with Ctrl+Right or the mouse.
					case Keys.D1:
                        tabControl1.SelectedIndex = 0;
						break;
					case Keys.D2:
                        tabControl1.SelectedIndex = 1;
						break;
					case Keys.D3:
                        tabControl1.SelectedIndex = 2;
						break;
					case Keys.D4:
                        tabControl1.SelectedIndex = 3;
						break;
					case Keys.D5:
                        tabControl1.SelectedIndex = 4;
						break;
					case Keys.D6:
                        tabControl1.SelectedIndex = 5;
						break;
					case Keys.D7:
                        tabControl1.SelectedIndex = 6;
						break;
					case Keys.D8:
                        tabControl1.SelectedIndex = 7;
						break;
					case Keys.D9:
                        tabControl1.SelectedIndex = 8;
						break;
                    case Keys.Left:
                        if( tabControl1.SelectedIndex > 0 ) {
                            tabControl1.SelectedIndex--;
                        }
                        break;
                    case Keys.Right:
                        // Index 10 is the last of the eleven palette tabs, so Ctrl+Right stops
                        // there and Ctrl+Left stops at 0.
                        if(tabControl1.SelectedIndex < 10) {
                            tabControl1.SelectedIndex++;
                        }
                        break;
                    case Keys.L:
                        CmdInsOneLineClick(sender, e);
                        break;
                    case Keys.N:
                        CmdNewFileClick(sender, e);
                        break;
                    case Keys.O:
                        CmdOpenFileClick(sender, e);
                        break;
                    case Keys.S:
                        CmdSaveFileClick(sender, e);
                        break;
                    case Keys.F:
                        CmdFindClick(sender, e);
                        break;
                    case Keys.R:
                        CmdReplaceClick(sender, e);
                        break;
                    case Keys.Z:
                        // Undo and redo run only when their menu items are enabled, so the menu
                        // state decides whether the shortcut does anything.
                        if (menuItemE9.Enabled) {
                            sbCmdUndo_Click(sender, e);
                        }
                        break;
                    case Keys.Y:
                        if (menuItemE11.Enabled) {
                            sbCmdRedo_Click(sender, e);
                        }
                        break;
                    case Keys.C:
                        CmdCopyClick(sender, e);
                        break;
                    case Keys.X:
                        CmdCutClick(sender, e);
                        break;
                    case Keys.V:
                        CmdPasteClick(sender, e);
                        break;
                    case Keys.M:
                        CmdInsCommentClick(sender, e);
                        break;
                    case Keys.G:
                        CmdGotoLineClick(sender, e);
                        break;
                    case Keys.F3:
                        // Simulation is stopped before searching, as the other command paths here
                        // also do before acting.
                        SimuStop();
                        FindNext();
                        break;
                    // Ctrl+Return opens the comment editor for the operand of the cell under the
                    // cursor. Comment rows are ignored. If no operand string is produced, no
                    // dialog is shown.
                    case Keys.Return:
						byte[] mlcbuf = new byte[8];
						String str = "";
						bool valid=false;
						TCellNode cellNode = (TCellNode)Ladder.Data[m_CursorRow];
						if ( ! cellNode.fComment ) {
							MLCOP o = mlc2.Units.mlc2.Mapmlcop(cellNode.mlcbuf[4*m_CursorCol+1]);
							// A two-slot (bicell) instruction spans two 4-byte slots, so 8 bytes
							// are copied starting at the cursor slot. A single-slot one needs only
							// 4.
							if (o.bicell == 1) {
								mlcbuf = mlc2.Units.mlc2.Copy(cellNode.mlcbuf,m_CursorCol*4,mlcbuf,0,8);
							}
							else {
								mlcbuf = mlc2.Units.mlc2.Copy(cellNode.mlcbuf,m_CursorCol*4,mlcbuf,0,4);
							}
							// Groups 1 and 2 read their operand with the first address mode and
							// size 2. The other listed groups use the second address mode and size
							// 4. Any group not listed leaves valid false, so no editor opens.
							switch( o.group ) {
								case 1:
                                case 2:
									str = mlc2.Units.mlc2.GetOperand(o.group,o.op1addrmode,2,mlcbuf);
									valid = true;
									break;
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
									str = mlc2.Units.mlc2.GetOperand(o.group,o.op2addrmode,4,mlcbuf);
									valid = true;
									break;
                                default:
									break;
							}
							if (valid) {
                                if (str.Length > 0) {
                                    str = mlc2.Units.mlc2.GetPrintString(str);
                                    EditView edit = new EditView(str);
                                    edit.Owner = this;
                                    edit.ShowDialog();
                                    // The comment is stored only when the dialog returns OK. The
                                    // data-changed notification is raised in either case once the
                                    // dialog has been shown.
                                    if (edit.result == System.Windows.Forms.DialogResult.OK) {
                                        CellComment.EditCellComment(str, edit.ShortCommentInput, edit.LongCommentInput);
                                    }
                                    FireDataChanged();
								}
							}
						}
 						break; 
				}
				return;
			}
			switch(e.KeyCode) {
				case Keys.Escape:
					// Escape drops the palette selection and sets m_OpMode to 0, so the next
					// Return edits a cell instead of placing one.
					selectNull();
					break;
				case Keys.Delete:
					DeleteCellOnCursor( 0 );
					break; 
                case Keys.Return:
                    // With no palette selection, Return edits the existing cell. Otherwise the
                    // document is marked dirty and the selected item is placed at the cursor.
                    if (m_OpMode == 0) {
                        EditMLCCell();
                        break;
                    } else {
                        Ladder.EditDirty = true;
                        switch( m_OpMode ) {
                            case 0xff:
                                // The current row is copied to the undo history before the
                                // connection changes it, so undo can restore the row as it was.
                                CopyToUndo(true, false, false, m_CursorRow, m_CursorRow);
                                PutVerticalConnect(m_CursorRow, m_CursorCol);
                                break;
                            case 0x0D:
                                CopyToUndo(true, false, false, m_CursorRow, m_CursorRow);
                                PutHorzontalConnect(m_CursorRow, m_CursorCol);
                                break;
                            default:
                                isPutNewCell = true;
                                // PutMlcCell receives the cursor by reference and may move it. The
                                // new cell is then opened for editing at the resulting position.
                                PutMlcCell(ref m_CursorRow, ref m_CursorCol, m_OpMode);
                                EditMLCCell();
                                isPutNewCell = false;
                                break;
                        }
                    }
                    // Moves the view cursor back to the absolute cursor after any placement,
                    // converting it to a view-relative row.
                    m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow , m_CursorCol);
					break;
				case Keys.F1:
					// F1..F10 pass palette numbers 1..10 to spdHotKey. F10 is marked handled
					// before it is dispatched.
					spdHotKey(1);
					break; 
				case Keys.F2:
					spdHotKey(2);
					break; 
				case Keys.F3:
					spdHotKey(3);
					break; 
				case Keys.F4:
					spdHotKey(4);
					break; 
				case Keys.F5:
					spdHotKey(5);
					break; 
				case Keys.F6:
					spdHotKey(6);
					break; 
				case Keys.F7:
					spdHotKey(7);
					break; 
				case Keys.F8:
					spdHotKey(8);
					break; 
				case Keys.F9:
					spdHotKey(9);
					break; 
				case Keys.F10:
                    e.Handled = true;
					spdHotKey(RECENT_FILES_COUNT);
					break; 
			}
		}
        #endregion

        #region keyup
        public void mainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (m_commentInput.Visible == true)
                return;
			// This is the release of a key pressed with Ctrl. The flag is cleared and nothing else
			// is done.
			if (m_CtrlPress) {
				m_CtrlPress = false;
                return;
			}
			// On release of a plain key, the detail list is refreshed for the operand of the cell
			// under the cursor. Comment rows are skipped.
			TCellNode cellNode = (TCellNode)Ladder.Data[m_CursorRow];
			if ( cellNode.fComment ) {
				return;
			}
			MLCOP o = mlc2.Units.mlc2.Mapmlcop(cellNode.mlcbuf[4*m_CursorCol+1]);
			// If the cursor sits on the second slot of a two-slot instruction, the cursor column
			// itself is moved back one slot so the whole instruction is decoded from its first
			// slot. This change to m_CursorCol stays after the handler returns.
			if ( ! IsCellFirst(cellNode,m_CursorCol) ) {
				m_CursorCol--;
				o = mlc2.Units.mlc2.Mapmlcop(cellNode.mlcbuf[4*m_CursorCol+1]);
			}

            byte[] mlcbuf = new byte[8];
            if (o.bicell == 1)
                mlcbuf = mlc2.Units.mlc2.Copy(cellNode.mlcbuf, m_CursorCol * 4, mlcbuf, 0, 8);
            else
                mlcbuf = mlc2.Units.mlc2.Copy(cellNode.mlcbuf, m_CursorCol * 4, mlcbuf, 0, 4);
            string address = null;
            // Unlike the Ctrl+Return path, group 4 here is read with the first address mode and
            // size 2, together with groups 1 and 2. Groups not listed leave the detail list
            // unchanged.
            switch (o.group)
            {
                case 1: //contact and coil
                case 2: //long coil
                case 4: //compare
                    address = mlc2.Units.mlc2.GetOperand(o.group, o.op1addrmode, 2, mlcbuf);
                    showlistViewDetial(mlc2.Units.mlc2.GetPrintString(address));
                    break;
                case 3: //arithmetic
                case 5: //move
                case 8: //timer
                case 9: //counter
                case 10: //logic
                case 11: //cnc
                case 12:
                case 13: //special command
                case 14: //rs232
                    address = mlc2.Units.mlc2.GetOperand(o.group, o.op2addrmode, 4, mlcbuf);
                    showlistViewDetial(mlc2.Units.mlc2.GetPrintString(address));
                    break;
                default:
                    break;
            }
            // Keyboard focus goes back to the ladder view after each plain key release, so arrow
            // and Return keys keep acting on the ladder.
            m_LadderView.Focus();
		}
        #endregion
        #region GUI-event

        /// <summary>
        /// Clears the placement mode and checks the first radio button of whichever tab is
        /// selected. Tab indexes 0..10 map to spd1_0..spd11_0. An index outside that range changes
        /// no button.
        /// </summary>
        private void selectNull() {
			m_OpMode = 0;
			statusLabel2.Text = "Obj: 0000";
            switch(tabControl1.SelectedIndex) {
                case 0:
                    spd1_0.Checked = true;
                    break;
                case 1:
                    spd2_0.Checked = true;
                    break;
                case 2:
                    spd3_0.Checked = true;
                    break;
                case 3:
                    spd4_0.Checked = true;
                    break;
                case 4:
                    spd5_0.Checked = true;
                    break;
                case 5:
                    spd6_0.Checked = true;
                    break;
                case 6:
                    spd7_0.Checked = true;
                    break;
                case 7:
                    spd8_0.Checked = true;
                    break;
                case 8:
                    spd9_0.Checked = true;
                    break;
                case 9:
                    spd10_0.Checked = true;
                    break;
                case 10:
                    spd11_0.Checked = true;
                    break;
            }
            m_LadderView.bMouseRightValid = true;
		}

		#endregion
		/// <summary>
		/// Handles the switching between the tabs of which shows the different jobs(order codes).
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing tabs always cancels any pending palette selection. A selection from one tab
			// therefore never carries over to another.
			selectNull();
		}

		/// <summary>
		/// The row is passed to the view unchanged, so callers must give a view-relative row, not
		/// an index into Ladder.Data.
		/// </summary>
		public void GotoRow(int row) {
			m_LadderView.SetCursorPosition(row,m_CursorCol);
		}

		public void CmdGotoLineClick(object sender, System.EventArgs e) {
			SimuStop();
			GotoRowForm form = new GotoRowForm();
			form.ShowDialog();
			if (form.result == DialogResult.OK) {
				try {
					// The dialog takes 1-based line numbers, and they are converted to a 0-based
					// view row. Example: with rows 20..49 shown, inputs 1..30 are accepted and 30
					// becomes relative row 29. Input that is not a number throws and is reported
					// by the catch below.
					int Row = Convert.ToInt32(form.RowInput.Text) -1;
					if ( (Row < 0) || (Row > m_ShowEndRow -m_ShowStartRow ) ) {
						MessageBox.Show(ResourcesManager.GetString("ErrorString_5"), AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
						return;
					}
					m_LadderView.SetCursorPosition(Row,m_CursorCol);
				}
				catch (Exception err) {
					MessageBox.Show(("Exception: "+err.Message), "Error");
				}
			}
			// Forms shown with ShowDialog are not disposed when they close, so the dialog is
			// disposed here on every path that reaches this line.
			form.Dispose();
		}

		/// <summary>
		/// Returns OK when there are no unsaved edits. Otherwise it returns the user's Yes, No or
		/// Cancel answer. Yes first saves the file, and it becomes Cancel if the save-as dialog is
		/// dismissed.
		/// </summary>
		public DialogResult CheckEditDirty() {
			DialogResult result = DialogResult.OK;
			if (Ladder.EditDirty) {
				result = MessageBox.Show( ResourcesManager.GetString("SystemString2")+EditFilename,AssemblyInfo.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				if (result == DialogResult.Yes ) {
                    saveFileDialog.Filter = "ladder|*.lad";
					SimuStop();
					// "Mlc0.lad" is the default name for a file that was never saved, so the user
					// must choose a path; if that dialog is cancelled nothing is saved and Cancel
					// is returned.
					if ( EditFilename == "Mlc0.lad" ) {
						if ( saveFileDialog.ShowDialog() == DialogResult.OK ) {
							SaveFile(saveFileDialog.FileName);
							EditFilename = saveFileDialog.FileName;
						}
						else {
							result = DialogResult.Cancel;
						}
						// The title is rewritten even when the save-as dialog was cancelled. In
						// that case it still shows the default name.
						this.Text = ResourcesManager.GetString("SystemString1")+EditFilename;
					}
					else {
						// A file that already has a path is saved in place without asking for a
						// name.
						SaveFile(EditFilename);
					}
				}
			}
			return result;
		}
	}
}
