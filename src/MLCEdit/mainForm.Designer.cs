using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Dipole;
using MLCEdit.Enum;
using MLCEdit.Tools;
using MLCEdit.ViewModule;

namespace MLCEdit
{
    public partial class mainForm : Form
    {
		#region	宣告系統(程式)資訊的部分
        public const string LadderFormatName = "OPENPLC Ladder";
        public const string LadderFormatLeng = "OPENPLC Ladder Length";
        public const string LadderFormatCopyList = "OPENPLC Ladder CopyList";

        public static event OnProgramChangedEventHandler OnProgramChanged;
        public static event OnDataChangedEventHandler OnDataChanged;
        
        private bool m_SuperAdmin = false;
        public bool isSuperAdmin
        {
            get { return m_SuperAdmin; }
        }
        public void SetSuperAdmin()
        {
            m_SuperAdmin = true;
        }
        private const byte	LINE_RU						= 1;	// The bit for 1 of byLineType
        private const byte	LINE_RD						= 2;	// The bit for 2 of byLineType
        private const byte	LINE_LU						= 4;	// The bit for 4 of byLineType
        private const byte	LINE_LD						= 8;	// The bit for 8 of byLineType
        private const byte	LINE_NA						= 0x00;	// For 0000 0000, no line connecting to other device
        private const byte	NOT_LINE_RU					= 0xFE; // The wrong bit for 1 of byLineType
        private const byte	NOT_LINE_RD					= 0xFD; // The wrong bit for 2 of byLineType
        private const byte	NOT_LINE_LU					= 0xFB; // The wrong bit for 4 of byLineType
        private const byte	NOT_LINE_LD					= 0xF7; // The wrong bit for 8 of byLineType
        private const short	CELL_BICELL 				= 0x0200; // 佔兩攔的元件
        private const int	RECENT_FILES_COUNT			= 10;
        #endregion
        public Point CursorPos
        {
            get { return m_CursorPos ; }
        }
        public string searchString = "";
		public static System.Resources.ResourceManager ResourcesManager;
        private Point m_CursorPos = new System.Drawing.Point(0, 0);
        private string m_ActiveProgram = "";
        public static MLCEdit.Enum.System.Mode EditorMode;
        private bool m_bUndoNewCell;
        private bool m_CtrlPress;
        private byte m_OpMode;
        private int LadVer = 2;
        private int m_LinesPerPage;
        private int m_ShowStartRow;
        private int m_ShowEndRow;
        private bool isclose;
        private bool isPutNewCell;
        private PrintDocument printDocument;
        private HistoryLog m_HistoryLog;
        private TRegCmtRes m_RegDefCmt;
        private MenuItem menuItem_AlarmEditor;
        private MenuItem menuItem_HelpCNCAndPLCInterface;
        private TextBox m_commentInput;
		private MenuItem menuItemC;
		private MenuItem menuItemC_ConnectSetting;
		private MenuItem menuItemS12;
        private MenuItem menuItemC_ReadFromCNC;
        private MenuItem menuItemC_WriteToCNC;
        private MenuItem menuItemC_ReloadPLC;
        private RadioButton spd12_1;
        private RadioButton spd12_0;
        private RadioButton spd12_2;
        private Panel panel_EditArea;
        private Panel panel_LadderView;
        private Splitter splitter1;
        private Panel panel_FileTree;
        private Panel panel_CellCommentAndPosition;
        private SplitContainer splitContainer1;
        private Splitter splitter2;
        private MenuItem menuItemImportStdCmt;
        private MenuItem menuItemImportCusCmt;
        private LadderView m_LadderView;
        private CellPosListView m_CellPosListView;
        private CellCommentView m_CellCommentView;
        private FileManageTreeView m_FileManageTreeView;
        #region Form 產生碼
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MainMenu mainMenu1;
        private MenuItem menuItemF;
        private MenuItem menuItemE;
        private MenuItem menuItemI;
        private MenuItem menuItemP;
        private MenuItem menuItemH;
        private MenuItem menuItemF1;
        private MenuItem menuItemF2;
        private MenuItem menuItemF3;
        private MenuItem menuItemF4;
        private MenuItem menuItemF5;
        private MenuItem menuItemF6;
        private MenuItem menuItemF7;
        private MenuItem menuItemE1;
        private MenuItem menuItemE2;
        private MenuItem menuItemE3;
        private MenuItem menuItemE4;
        private MenuItem menuItemE5;
        private MenuItem menuItemFind;
        private MenuItem menuItemFindNext;
        private MenuItem menuItemGoToRow;
        private MenuItem menuItemE9;
        private MenuItem menuItemReplace;
        private MenuItem menuItemE11;
        private MenuItem menuItemI1;
        private MenuItem menuItemI2;
        private MenuItem menuItemI3;
        private MenuItem menuItemP1;
        private MenuItem menuItemP2;
        private MenuItem menuItemP3;
        private MenuItem menuItemP4;
        private MenuItem menuItemP5;
        private MenuItem menuItemP6;
        private MenuItem menuItemP7;
        private MenuItem menuItemH1;
        private MenuItem menuItemL;
        private MenuItem menuItemL_EN;
        private MenuItem menuItemL_CHT;
        private MenuItem menuItemL_CHS;
        private MenuItem menuItemS1;
        private MenuItem menuItemS2;
        private MenuItem menuItemS3;
        private MenuItem menuItemS4;
        private MenuItem menuItemS5;
        private MenuItem menuItemS6;
        private MenuItem menuItemS7;
        private MenuItem menuItemS8;
        private MenuItem menuItemS9;
        private MenuItem menuItemS10;
        private MenuItem menuItemS11;
        private Panel panel_ToolButton;
        private Panel panel_PLCSelectArea;
        private Button sbCmdNewFile;
        private Button sbCmdOpenFile;
        private ToolTip tooltip;
        private Button sbCmdSaveFile;
        private Button sbCmdDelCell;
        private Button sbCmdCut;
        private Button sbCmdCopy;
        private Button sbCmdPaste;
        private Button sbCmdFind;
        private Button sbCmdFindNext;
        private Button sbCmdInsLine;
        private Button sbCmdInsComment;
        private Button sbCmdRun;
        private TabControl tabControl1;
        private TabPage tpContact;
        private TabPage tpColi;
        private TabPage tpArithmetic;
        private TabPage tpCompare;
        private TabPage tpMove;
        private TabPage tpLogic;
        private TabPage tpTimer;
        private TabPage tpCounter;
        private TabPage tpFlow;
        private TabPage tpCNC;
        private TabPage tpRS232;
        private GroupBox gbRS232;
        private RadioButton spd11_0;
        private RadioButton spd11_6;
        private RadioButton spd11_5;
        private RadioButton spd11_4;
        private RadioButton spd11_3;
        private RadioButton spd11_2;
        private RadioButton spd11_1;
        private RadioButton spd11_7;
        private RadioButton spd11_8;
        private RadioButton spd11_9;
        private RadioButton spd11_10;
        private TabPage tpBGnd;
        private GroupBox gbBGnd;
        private GroupBox gbCNC;
        private RadioButton spd10_6;
        private RadioButton spd10_5;
        private RadioButton spd10_4;
        private RadioButton spd10_3;
        private RadioButton spd10_2;
        private RadioButton spd10_1;
        private RadioButton spd10_0;
        private RadioButton spd10_8;
        private RadioButton spd10_7;
        private GroupBox gbFlow;
        private RadioButton spd9_3;
        private RadioButton spd9_2;
        private RadioButton spd9_1;
        private RadioButton spd9_0;
        private GroupBox gbCounter;
        private RadioButton spd8_8;
        private RadioButton spd8_7;
        private RadioButton spd8_6;
        private RadioButton spd8_5;
        private RadioButton spd8_4;
        private RadioButton spd8_3;
        private RadioButton spd8_2;
        private RadioButton spd8_1;
        private RadioButton spd8_0;
        private RadioButton spd8_9;
        private GroupBox gbTimer;
        private RadioButton spd7_6;
        private RadioButton spd7_5;
        private RadioButton spd7_4;
        private RadioButton spd7_3;
        private RadioButton spd7_2;
        private RadioButton spd7_1;
        private RadioButton spd7_0;
        private GroupBox gbLogic;
        private RadioButton spd6_6;
        private RadioButton spd6_5;
        private RadioButton spd6_4;
        private RadioButton spd6_3;
        private RadioButton spd6_2;
        private RadioButton spd6_1;
        private RadioButton spd6_0;
        private GroupBox gbMove;
        private RadioButton spd5_2;
        private RadioButton spd5_1;
        private RadioButton spd5_0;
        private GroupBox gbCompare;
        private RadioButton spd4_6;
        private RadioButton spd4_5;
        private RadioButton spd4_4;
        private RadioButton spd4_3;
        private RadioButton spd4_2;
        private RadioButton spd4_1;
        private RadioButton spd4_0;
        private GroupBox gbArithmetic;
        private RadioButton spd3_8;
        private RadioButton spd3_7;
        private RadioButton spd3_6;
        private RadioButton spd3_5;
        private RadioButton spd3_4;
        private RadioButton spd3_3;
        private RadioButton spd3_2;
        private RadioButton spd3_1;
        private RadioButton spd3_0;
        private GroupBox gbColi;
        private RadioButton spd2_6;
        private RadioButton spd2_5;
        private RadioButton spd2_4;
        private RadioButton spd2_3;
        private RadioButton spd2_2;
        private RadioButton spd2_1;
        private RadioButton spd2_0;
        private GroupBox gbContact;
        private RadioButton spd1_8;
        private RadioButton spd1_7;
        private RadioButton spd1_6;
        private RadioButton spd1_5;
        private RadioButton spd1_4;
        private RadioButton spd1_3;
        private RadioButton spd1_2;
        private RadioButton spd1_1;
        private RadioButton spd1_0;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel1;
        private SaveFileDialog saveFileDialog;
        private OpenFileDialog openFileDialog;
        private ToolStripStatusLabel statusLabel2;
        private Button sbCmdUndo;
        private MenuItem menuItemF8;
        private Button sbCmdRedo;
        private MenuItem menuItemF9;
        private MenuItem menuItemH3;
        private MenuItem menuItemH4;
        private RadioButton spd7_8;
        private RadioButton spd7_7;
        private ToolStripStatusLabel StatusLabel_Connect;
        private ToolStripStatusLabel toolStripStatusLabelCommentTrans;
        private ProgressBar progressBar;
        private MenuItem menuItemH5;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItemFImport;
        private MenuItem menuItemFExport;
        private MenuItem menuItemGroupReplace;
        private MenuItem menuItemImportCmt;
        private MenuItem menuItemExportCmt;
        private MenuItem menuItem9;
        private MenuItem menuItemRecentFiles;
        private MenuItem menuItemT;
        #endregion
        
#region		系統 & 程式 相關變數 
        private void LoadFile(string szFileName)
        {
            m_SuperAdmin = false;
            m_HistoryLog = new HistoryLog();
            m_LinesPerPage = 20;
            EditorMode = MLCEdit.Enum.System.Mode.Edit;

            WorkingDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            ResourcesManager = new ResourceManager("MLCEdit.Resources.SystemString", System.Reflection.Assembly.GetExecutingAssembly());
            InitializeComponent();
            HStretch = 1.0;
            VStretch = 1.0;
            InitLadderView();
            InitCellCommentView();
            InitListViewDetail();
            InitFileManagement();
            DipoleAPI.Init();
            DipoleAPI.OnConnect += new DipoleAPI.OnConnectEventHandler(this.DipoleAPI_OnConnect);
            DipoleAPI.OnDisconnect += new DipoleAPI.OnDisconnectEventHandler(this.DipoleAPI_OnDisconnect);
            DipoleAPI.OnTransferFinished += new DipoleAPI.OnTransferFinishedEventHandler(this.DipoleAPI_OnTransferFinished);
            CreateNewFile();
            int keyvalue = LadDllAPI.GetPrivateKey();
            LadDllAPI.SetPrivateKey(((keyvalue + 7) * keyvalue + 5) * keyvalue + 1);
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
            selectNull();
            m_RegDefCmt = new TRegCmtRes();
            if (szFileName.Length > 0)
            {
                Openfile(szFileName);
                m_HistoryLog.WriteHistory("Open File : " + szFileName);
            }
            RefreshRecentFiles();
        }
#endregion

#region		呼叫者須含系統參數傳入相關
        public mainForm(string szFileName)
        {
            LoadFile(szFileName);
        }
        public mainForm(string szFileName, string szSearchPattern, bool isNeedFeedback)
        {
            bool result = SearchPattern(szFileName, szSearchPattern);
            if (isNeedFeedback)
            {
                string szMachineID = szFileName.Substring(0, szFileName.IndexOf("\\DiskC"));
                szMachineID = System.IO.Path.GetFileName(szMachineID);
                if (szMachineID != "")
                {
                    if (result == true)
                    {
                        SendMsgToAnotherProcess(szMachineID, "SISearch:Ladder:isExistSearchPattern="+szFileName+";");
                    }
                    else
                    {
                        SendMsgToAnotherProcess(szMachineID, "SISearch:Ladder:isExistSearchPattern=;");
                    }
                }
            }
        } 
        private bool SearchPattern(string szFileName, string szSearchPattern)
        {
            LoadFile(szFileName);
            Dialog.FindForm foundForm = new Dialog.FindForm(Dialog.FindForm.Page.Find);
            foundForm.Owner = this;
            return foundForm.FindNext(szSearchPattern);
        }

        private bool SendMsgToAnotherProcess(string szFormTitle, string szMsg)
        {
            IntPtr intPtr = GetProccessHandle("SyntecIDE", szFormTitle);
            if ( intPtr == IntPtr.Zero)
            {
                return false;
            }
            byte[] sarr = System.Text.Encoding.Unicode.GetBytes(szMsg);
            COPYDATASTRUCT cds;
            cds.dwData = IntPtr.Zero;
            cds.cbData = sarr.Length + 1;
            cds.szData = szMsg;
            SendMessage(intPtr, 0x4A, 0, ref cds);     
            return true;
        }
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern long SendMessage(System.IntPtr
            hWnd, uint Msg, int wParam, ref COPYDATASTRUCT lParam);

        private static IntPtr GetProccessHandle(string szMachine, string szTitle)
        {
            System.Diagnostics.Process[] vProc =
                System.Diagnostics.Process.GetProcessesByName(szMachine);
            if (vProc.Length == 0)
                return IntPtr.Zero;
            foreach (System.Diagnostics.Process p in vProc)
            {
                if (p.MainWindowTitle.IndexOf(szTitle) >= 0)
                {
                    return p.MainWindowHandle;
                }
            }
            return IntPtr.Zero;
        }
#endregion

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
