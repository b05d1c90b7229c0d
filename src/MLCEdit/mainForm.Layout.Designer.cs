using System;
using System.Text;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MLCEdit
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemF = new System.Windows.Forms.MenuItem();
            this.menuItemF1 = new System.Windows.Forms.MenuItem();
            this.menuItemF2 = new System.Windows.Forms.MenuItem();
            this.menuItemF9 = new System.Windows.Forms.MenuItem();
            this.menuItemF3 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemS1 = new System.Windows.Forms.MenuItem();
            this.menuItemF4 = new System.Windows.Forms.MenuItem();
            this.menuItemF5 = new System.Windows.Forms.MenuItem();
            this.menuItemS2 = new System.Windows.Forms.MenuItem();
            this.menuItemF6 = new System.Windows.Forms.MenuItem();
            this.menuItemF8 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItemFImport = new System.Windows.Forms.MenuItem();
            this.menuItemFExport = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItemImportCmt = new System.Windows.Forms.MenuItem();
            this.menuItemImportStdCmt = new System.Windows.Forms.MenuItem();
            this.menuItemImportCusCmt = new System.Windows.Forms.MenuItem();
            this.menuItemExportCmt = new System.Windows.Forms.MenuItem();
            this.menuItemS3 = new System.Windows.Forms.MenuItem();
            this.menuItemRecentFiles = new System.Windows.Forms.MenuItem();
            this.menuItemF7 = new System.Windows.Forms.MenuItem();
            this.menuItemE = new System.Windows.Forms.MenuItem();
            this.menuItemE1 = new System.Windows.Forms.MenuItem();
            this.menuItemE2 = new System.Windows.Forms.MenuItem();
            this.menuItemE3 = new System.Windows.Forms.MenuItem();
            this.menuItemS4 = new System.Windows.Forms.MenuItem();
            this.menuItemE4 = new System.Windows.Forms.MenuItem();
            this.menuItemE5 = new System.Windows.Forms.MenuItem();
            this.menuItemS5 = new System.Windows.Forms.MenuItem();
            this.menuItemFind = new System.Windows.Forms.MenuItem();
            this.menuItemFindNext = new System.Windows.Forms.MenuItem();
            this.menuItemReplace = new System.Windows.Forms.MenuItem();
            this.menuItemGroupReplace = new System.Windows.Forms.MenuItem();
            this.menuItemGoToRow = new System.Windows.Forms.MenuItem();
            this.menuItemS11 = new System.Windows.Forms.MenuItem();
            this.menuItemE9 = new System.Windows.Forms.MenuItem();
            this.menuItemE11 = new System.Windows.Forms.MenuItem();
            this.menuItemI = new System.Windows.Forms.MenuItem();
            this.menuItemI1 = new System.Windows.Forms.MenuItem();
            this.menuItemI2 = new System.Windows.Forms.MenuItem();
            this.menuItemS6 = new System.Windows.Forms.MenuItem();
            this.menuItemI3 = new System.Windows.Forms.MenuItem();
            this.menuItemP = new System.Windows.Forms.MenuItem();
            this.menuItemP1 = new System.Windows.Forms.MenuItem();
            this.menuItemS7 = new System.Windows.Forms.MenuItem();
            this.menuItemP2 = new System.Windows.Forms.MenuItem();
            this.menuItemP7 = new System.Windows.Forms.MenuItem();
            this.menuItemS8 = new System.Windows.Forms.MenuItem();
            this.menuItemP3 = new System.Windows.Forms.MenuItem();
            this.menuItemP4 = new System.Windows.Forms.MenuItem();
            this.menuItemP5 = new System.Windows.Forms.MenuItem();
            this.menuItemS9 = new System.Windows.Forms.MenuItem();
            this.menuItemP6 = new System.Windows.Forms.MenuItem();
            this.menuItemS10 = new System.Windows.Forms.MenuItem();
            this.menuItemC = new System.Windows.Forms.MenuItem();
            this.menuItemC_ConnectSetting = new System.Windows.Forms.MenuItem();
            this.menuItemS12 = new System.Windows.Forms.MenuItem();
            this.menuItemC_ReadFromCNC = new System.Windows.Forms.MenuItem();
            this.menuItemC_WriteToCNC = new System.Windows.Forms.MenuItem();
            this.menuItemC_ReloadPLC = new System.Windows.Forms.MenuItem();
            this.menuItemT = new System.Windows.Forms.MenuItem();
            this.menuItem_AlarmEditor = new System.Windows.Forms.MenuItem();
            this.menuItemH = new System.Windows.Forms.MenuItem();
            this.menuItemH1 = new System.Windows.Forms.MenuItem();
            this.menuItemH3 = new System.Windows.Forms.MenuItem();
            this.menuItemH4 = new System.Windows.Forms.MenuItem();
            this.menuItemH5 = new System.Windows.Forms.MenuItem();
            this.menuItem_HelpCNCAndPLCInterface = new System.Windows.Forms.MenuItem();
            this.menuItemL = new System.Windows.Forms.MenuItem();
            this.menuItemL_EN = new System.Windows.Forms.MenuItem();
            this.menuItemL_CHT = new System.Windows.Forms.MenuItem();
            this.menuItemL_CHS = new System.Windows.Forms.MenuItem();
            this.panel_ToolButton = new System.Windows.Forms.Panel();
            this.sbCmdRedo = new System.Windows.Forms.Button();
            this.sbCmdUndo = new System.Windows.Forms.Button();
            this.sbCmdRun = new System.Windows.Forms.Button();
            this.sbCmdInsComment = new System.Windows.Forms.Button();
            this.sbCmdInsLine = new System.Windows.Forms.Button();
            this.sbCmdNewFile = new System.Windows.Forms.Button();
            this.sbCmdOpenFile = new System.Windows.Forms.Button();
            this.sbCmdSaveFile = new System.Windows.Forms.Button();
            this.sbCmdDelCell = new System.Windows.Forms.Button();
            this.sbCmdCut = new System.Windows.Forms.Button();
            this.sbCmdCopy = new System.Windows.Forms.Button();
            this.sbCmdPaste = new System.Windows.Forms.Button();
            this.sbCmdFindNext = new System.Windows.Forms.Button();
            this.sbCmdFind = new System.Windows.Forms.Button();
            this.panel_PLCSelectArea = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpContact = new System.Windows.Forms.TabPage();
            this.gbContact = new System.Windows.Forms.GroupBox();
            this.spd1_8 = new System.Windows.Forms.RadioButton();
            this.spd1_7 = new System.Windows.Forms.RadioButton();
            this.spd1_6 = new System.Windows.Forms.RadioButton();
            this.spd1_5 = new System.Windows.Forms.RadioButton();
            this.spd1_4 = new System.Windows.Forms.RadioButton();
            this.spd1_3 = new System.Windows.Forms.RadioButton();
            this.spd1_2 = new System.Windows.Forms.RadioButton();
            this.spd1_1 = new System.Windows.Forms.RadioButton();
            this.spd1_0 = new System.Windows.Forms.RadioButton();
            this.tpColi = new System.Windows.Forms.TabPage();
            this.gbColi = new System.Windows.Forms.GroupBox();
            this.spd2_6 = new System.Windows.Forms.RadioButton();
            this.spd2_5 = new System.Windows.Forms.RadioButton();
            this.spd2_4 = new System.Windows.Forms.RadioButton();
            this.spd2_3 = new System.Windows.Forms.RadioButton();
            this.spd2_2 = new System.Windows.Forms.RadioButton();
            this.spd2_1 = new System.Windows.Forms.RadioButton();
            this.spd2_0 = new System.Windows.Forms.RadioButton();
            this.tpArithmetic = new System.Windows.Forms.TabPage();
            this.gbArithmetic = new System.Windows.Forms.GroupBox();
            this.spd3_8 = new System.Windows.Forms.RadioButton();
            this.spd3_7 = new System.Windows.Forms.RadioButton();
            this.spd3_6 = new System.Windows.Forms.RadioButton();
            this.spd3_5 = new System.Windows.Forms.RadioButton();
            this.spd3_4 = new System.Windows.Forms.RadioButton();
            this.spd3_3 = new System.Windows.Forms.RadioButton();
            this.spd3_2 = new System.Windows.Forms.RadioButton();
            this.spd3_1 = new System.Windows.Forms.RadioButton();
            this.spd3_0 = new System.Windows.Forms.RadioButton();
            this.tpCompare = new System.Windows.Forms.TabPage();
            this.gbCompare = new System.Windows.Forms.GroupBox();
            this.spd4_6 = new System.Windows.Forms.RadioButton();
            this.spd4_5 = new System.Windows.Forms.RadioButton();
            this.spd4_4 = new System.Windows.Forms.RadioButton();
            this.spd4_3 = new System.Windows.Forms.RadioButton();
            this.spd4_2 = new System.Windows.Forms.RadioButton();
            this.spd4_1 = new System.Windows.Forms.RadioButton();
            this.spd4_0 = new System.Windows.Forms.RadioButton();
            this.tpMove = new System.Windows.Forms.TabPage();
            this.gbMove = new System.Windows.Forms.GroupBox();
            this.spd5_2 = new System.Windows.Forms.RadioButton();
            this.spd5_1 = new System.Windows.Forms.RadioButton();
            this.spd5_0 = new System.Windows.Forms.RadioButton();
            this.tpLogic = new System.Windows.Forms.TabPage();
            this.gbLogic = new System.Windows.Forms.GroupBox();
            this.spd6_6 = new System.Windows.Forms.RadioButton();
            this.spd6_5 = new System.Windows.Forms.RadioButton();
            this.spd6_4 = new System.Windows.Forms.RadioButton();
            this.spd6_3 = new System.Windows.Forms.RadioButton();
            this.spd6_2 = new System.Windows.Forms.RadioButton();
            this.spd6_1 = new System.Windows.Forms.RadioButton();
            this.spd6_0 = new System.Windows.Forms.RadioButton();
            this.tpTimer = new System.Windows.Forms.TabPage();
            this.gbTimer = new System.Windows.Forms.GroupBox();
            this.spd7_8 = new System.Windows.Forms.RadioButton();
            this.spd7_7 = new System.Windows.Forms.RadioButton();
            this.spd7_6 = new System.Windows.Forms.RadioButton();
            this.spd7_5 = new System.Windows.Forms.RadioButton();
            this.spd7_4 = new System.Windows.Forms.RadioButton();
            this.spd7_3 = new System.Windows.Forms.RadioButton();
            this.spd7_2 = new System.Windows.Forms.RadioButton();
            this.spd7_1 = new System.Windows.Forms.RadioButton();
            this.spd7_0 = new System.Windows.Forms.RadioButton();
            this.tpCounter = new System.Windows.Forms.TabPage();
            this.gbCounter = new System.Windows.Forms.GroupBox();
            this.spd8_9 = new System.Windows.Forms.RadioButton();
            this.spd8_8 = new System.Windows.Forms.RadioButton();
            this.spd8_7 = new System.Windows.Forms.RadioButton();
            this.spd8_6 = new System.Windows.Forms.RadioButton();
            this.spd8_5 = new System.Windows.Forms.RadioButton();
            this.spd8_4 = new System.Windows.Forms.RadioButton();
            this.spd8_3 = new System.Windows.Forms.RadioButton();
            this.spd8_2 = new System.Windows.Forms.RadioButton();
            this.spd8_1 = new System.Windows.Forms.RadioButton();
            this.spd8_0 = new System.Windows.Forms.RadioButton();
            this.tpFlow = new System.Windows.Forms.TabPage();
            this.gbFlow = new System.Windows.Forms.GroupBox();
            this.spd9_3 = new System.Windows.Forms.RadioButton();
            this.spd9_2 = new System.Windows.Forms.RadioButton();
            this.spd9_1 = new System.Windows.Forms.RadioButton();
            this.spd9_0 = new System.Windows.Forms.RadioButton();
            this.tpCNC = new System.Windows.Forms.TabPage();
            this.gbCNC = new System.Windows.Forms.GroupBox();
            this.spd10_8 = new System.Windows.Forms.RadioButton();
            this.spd10_7 = new System.Windows.Forms.RadioButton();
            this.spd10_6 = new System.Windows.Forms.RadioButton();
            this.spd10_5 = new System.Windows.Forms.RadioButton();
            this.spd10_4 = new System.Windows.Forms.RadioButton();
            this.spd10_3 = new System.Windows.Forms.RadioButton();
            this.spd10_2 = new System.Windows.Forms.RadioButton();
            this.spd10_1 = new System.Windows.Forms.RadioButton();
            this.spd10_0 = new System.Windows.Forms.RadioButton();
            this.tpRS232 = new System.Windows.Forms.TabPage();
            this.gbRS232 = new System.Windows.Forms.GroupBox();
            this.spd11_10 = new System.Windows.Forms.RadioButton();
            this.spd11_9 = new System.Windows.Forms.RadioButton();
            this.spd11_8 = new System.Windows.Forms.RadioButton();
            this.spd11_7 = new System.Windows.Forms.RadioButton();
            this.spd11_6 = new System.Windows.Forms.RadioButton();
            this.spd11_5 = new System.Windows.Forms.RadioButton();
            this.spd11_4 = new System.Windows.Forms.RadioButton();
            this.spd11_3 = new System.Windows.Forms.RadioButton();
            this.spd11_2 = new System.Windows.Forms.RadioButton();
            this.spd11_1 = new System.Windows.Forms.RadioButton();
            this.spd11_0 = new System.Windows.Forms.RadioButton();
            this.tpBGnd = new System.Windows.Forms.TabPage();
            this.gbBGnd = new System.Windows.Forms.GroupBox();
            this.spd12_2 = new System.Windows.Forms.RadioButton();
            this.spd12_0 = new System.Windows.Forms.RadioButton();
            this.spd12_1 = new System.Windows.Forms.RadioButton();
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusLabel_Connect = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCommentTrans = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.m_commentInput = new System.Windows.Forms.TextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel_EditArea = new System.Windows.Forms.Panel();
            this.panel_CellCommentAndPosition = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel_LadderView = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel_FileTree = new System.Windows.Forms.Panel();
            this.splitContainer1.SuspendLayout();
            this.panel_ToolButton.SuspendLayout();
            this.panel_PLCSelectArea.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tpContact.SuspendLayout();
            this.gbContact.SuspendLayout();
            this.tpColi.SuspendLayout();
            this.gbColi.SuspendLayout();
            this.tpArithmetic.SuspendLayout();
            this.gbArithmetic.SuspendLayout();
            this.tpCompare.SuspendLayout();
            this.gbCompare.SuspendLayout();
            this.tpMove.SuspendLayout();
            this.gbMove.SuspendLayout();
            this.tpLogic.SuspendLayout();
            this.gbLogic.SuspendLayout();
            this.tpTimer.SuspendLayout();
            this.gbTimer.SuspendLayout();
            this.tpCounter.SuspendLayout();
            this.gbCounter.SuspendLayout();
            this.tpFlow.SuspendLayout();
            this.gbFlow.SuspendLayout();
            this.tpCNC.SuspendLayout();
            this.gbCNC.SuspendLayout();
            this.tpRS232.SuspendLayout();
            this.gbRS232.SuspendLayout();
            this.tpBGnd.SuspendLayout();
            this.gbBGnd.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel_EditArea.SuspendLayout();
            this.panel_CellCommentAndPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.TabStop = false;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemF,
            this.menuItemE,
            this.menuItemI,
            this.menuItemP,
            this.menuItemC,
            this.menuItemT,
            this.menuItemH,
            this.menuItemL});
            // 
            // menuItemF
            // 
            this.menuItemF.Index = 0;
            this.menuItemF.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemF1,
            this.menuItemF2,
            this.menuItemF9,
            this.menuItemF3,
            this.menuItem1,
            this.menuItem2,
            this.menuItemS1,
            this.menuItemF4,
            this.menuItemF5,
            this.menuItemS2,
            this.menuItemF6,
            this.menuItemF8,
            this.menuItem6,
            this.menuItemFImport,
            this.menuItemFExport,
            this.menuItem9,
            this.menuItemImportCmt,
            this.menuItemExportCmt,
            this.menuItemS3,
            this.menuItemRecentFiles,
            this.menuItemF7});
            resources.ApplyResources(this.menuItemF, "menuItemF");
            // 
            // menuItemF1
            // 
            this.menuItemF1.Index = 0;
            resources.ApplyResources(this.menuItemF1, "menuItemF1");
            this.menuItemF1.Click += new System.EventHandler(this.CmdNewFileClick);
            // 
            // menuItemF2
            // 
            this.menuItemF2.Index = 1;
            resources.ApplyResources(this.menuItemF2, "menuItemF2");
            this.menuItemF2.Click += new System.EventHandler(this.CmdOpenFileClick);
            // 
            // menuItemF9
            // 
            resources.ApplyResources(this.menuItemF9, "menuItemF9");
            this.menuItemF9.Index = 2;
            this.menuItemF9.Click += new System.EventHandler(this.menuItemF9_Click);
            // 
            // menuItemF3
            // 
            this.menuItemF3.Index = 3;
            resources.ApplyResources(this.menuItemF3, "menuItemF3");
            this.menuItemF3.Click += new System.EventHandler(this.CmdCloseFileClick);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 4;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 5;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem3,
            this.menuItem4});
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // menuItem5
            // 
            this.menuItem5.Checked = true;
            this.menuItem5.Index = 0;
            this.menuItem5.RadioCheck = true;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.RadioCheck = true;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.RadioCheck = true;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItemS1
            // 
            this.menuItemS1.Index = 6;
            resources.ApplyResources(this.menuItemS1, "menuItemS1");
            // 
            // menuItemF4
            // 
            this.menuItemF4.Index = 7;
            resources.ApplyResources(this.menuItemF4, "menuItemF4");
            this.menuItemF4.Click += new System.EventHandler(this.CmdSaveFileClick);
            // 
            // menuItemF5
            // 
            this.menuItemF5.Index = 8;
            resources.ApplyResources(this.menuItemF5, "menuItemF5");
            this.menuItemF5.Click += new System.EventHandler(this.CmdSaveAsFileClick);
            // 
            // menuItemS2
            // 
            this.menuItemS2.Index = 9;
            resources.ApplyResources(this.menuItemS2, "menuItemS2");
            // 
            // menuItemF6
            // 
            this.menuItemF6.Index = 10;
            resources.ApplyResources(this.menuItemF6, "menuItemF6");
            this.menuItemF6.Click += new System.EventHandler(this.CmdPrintClick);
            // 
            // menuItemF8
            // 
            this.menuItemF8.Index = 11;
            resources.ApplyResources(this.menuItemF8, "menuItemF8");
            this.menuItemF8.Click += new System.EventHandler(this.CmdPDFClick);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 12;
            resources.ApplyResources(this.menuItem6, "menuItem6");
            // 
            // menuItemFImport
            // 
            this.menuItemFImport.Index = 13;
            resources.ApplyResources(this.menuItemFImport, "menuItemFImport");
            this.menuItemFImport.Click += new System.EventHandler(this.CmdImportClick);
            // 
            // menuItemFExport
            // 
            this.menuItemFExport.Index = 14;
            resources.ApplyResources(this.menuItemFExport, "menuItemFExport");
            this.menuItemFExport.Click += new System.EventHandler(this.CmdExportClick);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 15;
            resources.ApplyResources(this.menuItem9, "menuItem9");
            // 
            // menuItemImportCmt
            // 
            this.menuItemImportCmt.Index = 16;
            this.menuItemImportCmt.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemImportStdCmt,
            this.menuItemImportCusCmt});
            resources.ApplyResources(this.menuItemImportCmt, "menuItemImportCmt");
            // 
            // menuItemImportStdCmt
            // 
            this.menuItemImportStdCmt.Index = 0;
            resources.ApplyResources(this.menuItemImportStdCmt, "menuItemImportStdCmt");
            this.menuItemImportStdCmt.Click += new System.EventHandler(this.menuItemImportStdCmt_Click);
            // 
            // menuItemImportCusCmt
            // 
            this.menuItemImportCusCmt.Index = 1;
            resources.ApplyResources(this.menuItemImportCusCmt, "menuItemImportCusCmt");
            this.menuItemImportCusCmt.Click += new System.EventHandler(this.menuItemImportCusCmt_Click);
            // 
            // menuItemExportCmt
            // 
            this.menuItemExportCmt.Index = 17;
            resources.ApplyResources(this.menuItemExportCmt, "menuItemExportCmt");
            this.menuItemExportCmt.Click += new System.EventHandler(this.menuItemExportCmt_Click);
            // 
            // menuItemS3
            // 
            this.menuItemS3.Index = 18;
            resources.ApplyResources(this.menuItemS3, "menuItemS3");
            // 
            // menuItemRecentFiles
            // 
            this.menuItemRecentFiles.Index = 19;
            resources.ApplyResources(this.menuItemRecentFiles, "menuItemRecentFiles");
            // 
            // menuItemF7
            // 
            this.menuItemF7.Index = 20;
            resources.ApplyResources(this.menuItemF7, "menuItemF7");
            this.menuItemF7.Click += new System.EventHandler(this.menuItemF7_Click);
            // 
            // menuItemE
            // 
            this.menuItemE.Index = 1;
            this.menuItemE.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemE1,
            this.menuItemE2,
            this.menuItemE3,
            this.menuItemS4,
            this.menuItemE4,
            this.menuItemE5,
            this.menuItemS5,
            this.menuItemFind,
            this.menuItemFindNext,
            this.menuItemReplace,
            this.menuItemGroupReplace,
            this.menuItemGoToRow,
            this.menuItemS11,
            this.menuItemE9,
            this.menuItemE11});
            resources.ApplyResources(this.menuItemE, "menuItemE");
            // 
            // menuItemE1
            // 
            this.menuItemE1.Index = 0;
            resources.ApplyResources(this.menuItemE1, "menuItemE1");
            this.menuItemE1.Click += new System.EventHandler(this.CmdCutClick);
            // 
            // menuItemE2
            // 
            this.menuItemE2.Index = 1;
            resources.ApplyResources(this.menuItemE2, "menuItemE2");
            this.menuItemE2.Click += new System.EventHandler(this.CmdCopyClick);
            // 
            // menuItemE3
            // 
            this.menuItemE3.Index = 2;
            resources.ApplyResources(this.menuItemE3, "menuItemE3");
            this.menuItemE3.Click += new System.EventHandler(this.CmdPasteClick);
            // 
            // menuItemS4
            // 
            this.menuItemS4.Index = 3;
            resources.ApplyResources(this.menuItemS4, "menuItemS4");
            // 
            // menuItemE4
            // 
            this.menuItemE4.Index = 4;
            resources.ApplyResources(this.menuItemE4, "menuItemE4");
            this.menuItemE4.Click += new System.EventHandler(this.CmdDelCellClick);
            // 
            // menuItemE5
            // 
            this.menuItemE5.Index = 5;
            resources.ApplyResources(this.menuItemE5, "menuItemE5");
            // 
            // menuItemS5
            // 
            this.menuItemS5.Index = 6;
            resources.ApplyResources(this.menuItemS5, "menuItemS5");
            // 
            // menuItemFind
            // 
            this.menuItemFind.Index = 7;
            resources.ApplyResources(this.menuItemFind, "menuItemFind");
            this.menuItemFind.Click += new System.EventHandler(this.CmdFindClick);
            // 
            // menuItemFindNext
            // 
            this.menuItemFindNext.Index = 8;
            resources.ApplyResources(this.menuItemFindNext, "menuItemFindNext");
            this.menuItemFindNext.Click += new System.EventHandler(this.CmdFindNextClick);
            // 
            // menuItemReplace
            // 
            this.menuItemReplace.Index = 9;
            resources.ApplyResources(this.menuItemReplace, "menuItemReplace");
            this.menuItemReplace.Click += new System.EventHandler(this.CmdReplaceClick);
            // 
            // menuItemGroupReplace
            // 
            this.menuItemGroupReplace.Index = 10;
            resources.ApplyResources(this.menuItemGroupReplace, "menuItemGroupReplace");
            this.menuItemGroupReplace.Click += new System.EventHandler(this.CmdGroupReplaceClick);
            // 
            // menuItemGoToRow
            // 
            this.menuItemGoToRow.Index = 11;
            resources.ApplyResources(this.menuItemGoToRow, "menuItemGoToRow");
            this.menuItemGoToRow.Click += new System.EventHandler(this.CmdGotoLineClick);
            // 
            // menuItemS11
            // 
            this.menuItemS11.Index = 12;
            resources.ApplyResources(this.menuItemS11, "menuItemS11");
            // 
            // menuItemE9
            // 
            resources.ApplyResources(this.menuItemE9, "menuItemE9");
            this.menuItemE9.Index = 13;
            this.menuItemE9.Click += new System.EventHandler(this.sbCmdUndo_Click);
            // 
            // menuItemE11
            // 
            resources.ApplyResources(this.menuItemE11, "menuItemE11");
            this.menuItemE11.Index = 14;
            this.menuItemE11.Click += new System.EventHandler(this.sbCmdRedo_Click);
            // 
            // menuItemI
            // 
            this.menuItemI.Index = 2;
            this.menuItemI.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemI1,
            this.menuItemI2,
            this.menuItemS6,
            this.menuItemI3});
            resources.ApplyResources(this.menuItemI, "menuItemI");
            // 
            // menuItemI1
            // 
            this.menuItemI1.Index = 0;
            resources.ApplyResources(this.menuItemI1, "menuItemI1");
            this.menuItemI1.Click += new System.EventHandler(this.CmdInsOneLineClick);
            // 
            // menuItemI2
            // 
            this.menuItemI2.Index = 1;
            resources.ApplyResources(this.menuItemI2, "menuItemI2");
            this.menuItemI2.Click += new System.EventHandler(this.CmdInsLineClick);
            // 
            // menuItemS6
            // 
            this.menuItemS6.Index = 2;
            resources.ApplyResources(this.menuItemS6, "menuItemS6");
            // 
            // menuItemI3
            // 
            this.menuItemI3.Index = 3;
            resources.ApplyResources(this.menuItemI3, "menuItemI3");
            this.menuItemI3.Click += new System.EventHandler(this.CmdInsCommentClick);
            // 
            // menuItemP
            // 
            this.menuItemP.Index = 3;
            this.menuItemP.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemP1,
            this.menuItemS7,
            this.menuItemP2,
            this.menuItemP7,
            this.menuItemS8,
            this.menuItemP3,
            this.menuItemP4,
            this.menuItemP5,
            this.menuItemS9,
            this.menuItemP6,
            this.menuItemS10});
            resources.ApplyResources(this.menuItemP, "menuItemP");
            // 
            // menuItemP1
            // 
            this.menuItemP1.Index = 0;
            resources.ApplyResources(this.menuItemP1, "menuItemP1");
            this.menuItemP1.Click += new System.EventHandler(this.CmdSyntaxCheckClick);
            // 
            // menuItemS7
            // 
            this.menuItemS7.Index = 1;
            resources.ApplyResources(this.menuItemS7, "menuItemS7");
            // 
            // menuItemP2
            // 
            this.menuItemP2.Index = 2;
            resources.ApplyResources(this.menuItemP2, "menuItemP2");
            this.menuItemP2.Click += new System.EventHandler(this.CmdSimuStartClick);
            // 
            // menuItemP7
            // 
            this.menuItemP7.Index = 3;
            resources.ApplyResources(this.menuItemP7, "menuItemP7");
            this.menuItemP7.Click += new System.EventHandler(this.CmdSimuStopClick);
            // 
            // menuItemS8
            // 
            this.menuItemS8.Index = 4;
            resources.ApplyResources(this.menuItemS8, "menuItemS8");
            // 
            // menuItemP3
            // 
            this.menuItemP3.Index = 5;
            resources.ApplyResources(this.menuItemP3, "menuItemP3");
            // 
            // menuItemP4
            // 
            this.menuItemP4.Index = 6;
            resources.ApplyResources(this.menuItemP4, "menuItemP4");
            // 
            // menuItemP5
            // 
            this.menuItemP5.Index = 7;
            resources.ApplyResources(this.menuItemP5, "menuItemP5");
            // 
            // menuItemS9
            // 
            this.menuItemS9.Index = 8;
            resources.ApplyResources(this.menuItemS9, "menuItemS9");
            // 
            // menuItemP6
            // 
            this.menuItemP6.Index = 9;
            resources.ApplyResources(this.menuItemP6, "menuItemP6");
            this.menuItemP6.Click += new System.EventHandler(this.CmdGenILCodeClick);
            // 
            // menuItemS10
            // 
            this.menuItemS10.Index = 10;
            resources.ApplyResources(this.menuItemS10, "menuItemS10");
            // 
            // menuItemC
            // 
            this.menuItemC.Index = 4;
            this.menuItemC.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemC_ConnectSetting,
            this.menuItemS12,
            this.menuItemC_ReadFromCNC,
            this.menuItemC_WriteToCNC,
            this.menuItemC_ReloadPLC});
            resources.ApplyResources(this.menuItemC, "menuItemC");
            // 
            // menuItemC_ConnectSetting
            // 
            this.menuItemC_ConnectSetting.Index = 0;
            resources.ApplyResources(this.menuItemC_ConnectSetting, "menuItemC_ConnectSetting");
            this.menuItemC_ConnectSetting.Click += new System.EventHandler(this.menuItemC_ConnectSetting_Click);
            // 
            // menuItemS12
            // 
            this.menuItemS12.Index = 1;
            resources.ApplyResources(this.menuItemS12, "menuItemS12");
            // 
            // menuItemC_ReadFromCNC
            // 
            this.menuItemC_ReadFromCNC.Index = 2;
            resources.ApplyResources(this.menuItemC_ReadFromCNC, "menuItemC_ReadFromCNC");
            this.menuItemC_ReadFromCNC.Click += new System.EventHandler(this.menuItemC_ReadFromCNC_Click);
            // 
            // menuItemC_WriteToCNC
            // 
            this.menuItemC_WriteToCNC.Index = 3;
            resources.ApplyResources(this.menuItemC_WriteToCNC, "menuItemC_WriteToCNC");
            this.menuItemC_WriteToCNC.Click += new System.EventHandler(this.menuItemC_WriteToCNC_Click);
            // 
            // menuItemC_ReloadPLC
            // 
            this.menuItemC_ReloadPLC.Index = 4;
            resources.ApplyResources(this.menuItemC_ReloadPLC, "menuItemC_ReloadPLC");
            this.menuItemC_ReloadPLC.Click += new System.EventHandler(this.menuItemC_ReloadPLC_Click);
            // 
            // menuItemT
            // 
            this.menuItemT.Index = 5;
            this.menuItemT.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AlarmEditor});
            resources.ApplyResources(this.menuItemT, "menuItemT");
            // 
            // menuItem_AlarmEditor
            // 
            this.menuItem_AlarmEditor.Index = 0;
            resources.ApplyResources(this.menuItem_AlarmEditor, "menuItem_AlarmEditor");
            this.menuItem_AlarmEditor.Click += new System.EventHandler(this.menuItemAlarmEditor_Click);
            // 
            // menuItemH
            // 
            this.menuItemH.Index = 6;
            this.menuItemH.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemH1,
            this.menuItemH3,
            this.menuItemH4,
            this.menuItemH5,
            this.menuItem_HelpCNCAndPLCInterface});
            resources.ApplyResources(this.menuItemH, "menuItemH");
            // 
            // menuItemH1
            // 
            this.menuItemH1.Index = 0;
            resources.ApplyResources(this.menuItemH1, "menuItemH1");
            this.menuItemH1.Click += new System.EventHandler(this.menuItemH1_Click);
            // 
            // menuItemH3
            // 
            resources.ApplyResources(this.menuItemH3, "menuItemH3");
            this.menuItemH3.Index = 1;
            this.menuItemH3.Click += new System.EventHandler(this.CmdOutputDosComment);
            // 
            // menuItemH4
            // 
            resources.ApplyResources(this.menuItemH4, "menuItemH4");
            this.menuItemH4.Index = 2;
            this.menuItemH4.Click += new System.EventHandler(this.menuItemH4_Click);
            // 
            // menuItemH5
            // 
            resources.ApplyResources(this.menuItemH5, "menuItemH5");
            this.menuItemH5.Index = 3;
            this.menuItemH5.Click += new System.EventHandler(this.menuItemH5_Click);
            // 
            // menuItem_HelpCNCAndPLCInterface
            // 
            this.menuItem_HelpCNCAndPLCInterface.Index = 4;
            resources.ApplyResources(this.menuItem_HelpCNCAndPLCInterface, "menuItem_HelpCNCAndPLCInterface");
            this.menuItem_HelpCNCAndPLCInterface.Click += new System.EventHandler(this.menuItem_HelpCNCAndPLCInterface_Click);
            // 
            // menuItemL
            // 
            this.menuItemL.Index = 7;
            this.menuItemL.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemL_EN,
            this.menuItemL_CHT,
            this.menuItemL_CHS});
            resources.ApplyResources(this.menuItemL, "menuItemL");
            // 
            // menuItemL_EN
            // 
            this.menuItemL_EN.Index = 0;
            resources.ApplyResources(this.menuItemL_EN, "menuItemL_EN");
            this.menuItemL_EN.Click += new System.EventHandler(this.ChangeLangtoEN);
            // 
            // menuItemL_CHT
            // 
            this.menuItemL_CHT.Index = 1;
            resources.ApplyResources(this.menuItemL_CHT, "menuItemL_CHT");
            this.menuItemL_CHT.Click += new System.EventHandler(this.ChangeLangtoTW);
            // 
            // menuItemL_CHS
            // 
            this.menuItemL_CHS.Index = 2;
            resources.ApplyResources(this.menuItemL_CHS, "menuItemL_CHS");
            this.menuItemL_CHS.Click += new System.EventHandler(this.ChangeLangtoCHS);
            // 
            // panel_ToolButton
            // 
            this.panel_ToolButton.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_ToolButton.Controls.Add(this.sbCmdRedo);
            this.panel_ToolButton.Controls.Add(this.sbCmdUndo);
            this.panel_ToolButton.Controls.Add(this.sbCmdRun);
            this.panel_ToolButton.Controls.Add(this.sbCmdInsComment);
            this.panel_ToolButton.Controls.Add(this.sbCmdInsLine);
            this.panel_ToolButton.Controls.Add(this.sbCmdNewFile);
            this.panel_ToolButton.Controls.Add(this.sbCmdOpenFile);
            this.panel_ToolButton.Controls.Add(this.sbCmdSaveFile);
            this.panel_ToolButton.Controls.Add(this.sbCmdDelCell);
            this.panel_ToolButton.Controls.Add(this.sbCmdCut);
            this.panel_ToolButton.Controls.Add(this.sbCmdCopy);
            this.panel_ToolButton.Controls.Add(this.sbCmdPaste);
            this.panel_ToolButton.Controls.Add(this.sbCmdFindNext);
            this.panel_ToolButton.Controls.Add(this.sbCmdFind);
            resources.ApplyResources(this.panel_ToolButton, "panel_ToolButton");
            this.panel_ToolButton.Name = "panel_ToolButton";
            // 
            // sbCmdRedo
            // 
            this.sbCmdRedo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdRedo, "sbCmdRedo");
            this.sbCmdRedo.Name = "sbCmdRedo";
            this.sbCmdRedo.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdRedo, resources.GetString("sbCmdRedo.ToolTip"));
            this.sbCmdRedo.UseVisualStyleBackColor = false;
            this.sbCmdRedo.Click += new System.EventHandler(this.sbCmdRedo_Click);
            // 
            // sbCmdUndo
            // 
            this.sbCmdUndo.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdUndo, "sbCmdUndo");
            this.sbCmdUndo.Name = "sbCmdUndo";
            this.sbCmdUndo.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdUndo, resources.GetString("sbCmdUndo.ToolTip"));
            this.sbCmdUndo.UseVisualStyleBackColor = false;
            this.sbCmdUndo.Click += new System.EventHandler(this.sbCmdUndo_Click);
            // 
            // sbCmdRun
            // 
            this.sbCmdRun.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdRun, "sbCmdRun");
            this.sbCmdRun.Name = "sbCmdRun";
            this.sbCmdRun.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdRun, resources.GetString("sbCmdRun.ToolTip"));
            this.sbCmdRun.UseVisualStyleBackColor = false;
            this.sbCmdRun.Click += new System.EventHandler(this.CmdSyntaxCheckClick);
            // 
            // sbCmdInsComment
            // 
            this.sbCmdInsComment.BackColor = System.Drawing.Color.White;
            this.sbCmdInsComment.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsComment.FlatAppearance.BorderSize = 0;
            this.sbCmdInsComment.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsComment.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.sbCmdInsComment, "sbCmdInsComment");
            this.sbCmdInsComment.Name = "sbCmdInsComment";
            this.sbCmdInsComment.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdInsComment, resources.GetString("sbCmdInsComment.ToolTip"));
            this.sbCmdInsComment.UseVisualStyleBackColor = false;
            this.sbCmdInsComment.Click += new System.EventHandler(this.CmdInsCommentClick);
            // 
            // sbCmdInsLine
            // 
            this.sbCmdInsLine.BackColor = System.Drawing.Color.White;
            this.sbCmdInsLine.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsLine.FlatAppearance.BorderSize = 0;
            this.sbCmdInsLine.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsLine.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.sbCmdInsLine, "sbCmdInsLine");
            this.sbCmdInsLine.Name = "sbCmdInsLine";
            this.sbCmdInsLine.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdInsLine, resources.GetString("sbCmdInsLine.ToolTip"));
            this.sbCmdInsLine.UseVisualStyleBackColor = false;
            this.sbCmdInsLine.Click += new System.EventHandler(this.CmdInsOneLineClick);
            // 
            // sbCmdNewFile
            // 
            this.sbCmdNewFile.BackColor = System.Drawing.Color.White;
            this.sbCmdNewFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdNewFile.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.sbCmdNewFile, "sbCmdNewFile");
            this.sbCmdNewFile.Name = "sbCmdNewFile";
            this.sbCmdNewFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdNewFile, resources.GetString("sbCmdNewFile.ToolTip"));
            this.sbCmdNewFile.UseVisualStyleBackColor = false;
            this.sbCmdNewFile.Click += new System.EventHandler(this.CmdNewFileClick);
            // 
            // sbCmdOpenFile
            // 
            this.sbCmdOpenFile.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdOpenFile, "sbCmdOpenFile");
            this.sbCmdOpenFile.Name = "sbCmdOpenFile";
            this.sbCmdOpenFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdOpenFile, resources.GetString("sbCmdOpenFile.ToolTip"));
            this.sbCmdOpenFile.UseVisualStyleBackColor = false;
            this.sbCmdOpenFile.Click += new System.EventHandler(this.CmdOpenFileClick);
            // 
            // sbCmdSaveFile
            // 
            this.sbCmdSaveFile.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdSaveFile, "sbCmdSaveFile");
            this.sbCmdSaveFile.Name = "sbCmdSaveFile";
            this.sbCmdSaveFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdSaveFile, resources.GetString("sbCmdSaveFile.ToolTip"));
            this.sbCmdSaveFile.UseVisualStyleBackColor = false;
            this.sbCmdSaveFile.Click += new System.EventHandler(this.CmdSaveFileClick);
            // 
            // sbCmdDelCell
            // 
            this.sbCmdDelCell.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdDelCell, "sbCmdDelCell");
            this.sbCmdDelCell.Name = "sbCmdDelCell";
            this.sbCmdDelCell.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdDelCell, resources.GetString("sbCmdDelCell.ToolTip"));
            this.sbCmdDelCell.UseVisualStyleBackColor = false;
            this.sbCmdDelCell.Click += new System.EventHandler(this.CmdDelCellClick);
            // 
            // sbCmdCut
            // 
            this.sbCmdCut.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdCut, "sbCmdCut");
            this.sbCmdCut.Name = "sbCmdCut";
            this.sbCmdCut.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdCut, resources.GetString("sbCmdCut.ToolTip"));
            this.sbCmdCut.UseVisualStyleBackColor = false;
            this.sbCmdCut.Click += new System.EventHandler(this.CmdCutClick);
            // 
            // sbCmdCopy
            // 
            this.sbCmdCopy.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdCopy, "sbCmdCopy");
            this.sbCmdCopy.Name = "sbCmdCopy";
            this.sbCmdCopy.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdCopy, resources.GetString("sbCmdCopy.ToolTip"));
            this.sbCmdCopy.UseVisualStyleBackColor = false;
            this.sbCmdCopy.Click += new System.EventHandler(this.CmdCopyClick);
            // 
            // sbCmdPaste
            // 
            this.sbCmdPaste.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdPaste, "sbCmdPaste");
            this.sbCmdPaste.Name = "sbCmdPaste";
            this.sbCmdPaste.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdPaste, resources.GetString("sbCmdPaste.ToolTip"));
            this.sbCmdPaste.UseVisualStyleBackColor = false;
            this.sbCmdPaste.Click += new System.EventHandler(this.CmdPasteClick);
            // 
            // sbCmdFindNext
            // 
            this.sbCmdFindNext.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdFindNext, "sbCmdFindNext");
            this.sbCmdFindNext.Name = "sbCmdFindNext";
            this.sbCmdFindNext.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdFindNext, resources.GetString("sbCmdFindNext.ToolTip"));
            this.sbCmdFindNext.UseVisualStyleBackColor = false;
            this.sbCmdFindNext.Click += new System.EventHandler(this.CmdFindNextClick);
            // 
            // sbCmdFind
            // 
            this.sbCmdFind.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.sbCmdFind, "sbCmdFind");
            this.sbCmdFind.Name = "sbCmdFind";
            this.sbCmdFind.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdFind, resources.GetString("sbCmdFind.ToolTip"));
            this.sbCmdFind.UseVisualStyleBackColor = false;
            this.sbCmdFind.Click += new System.EventHandler(this.CmdFindClick);
            // 
            // panel_PLCSelectArea
            // 
            this.panel_PLCSelectArea.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panel_PLCSelectArea, "panel_PLCSelectArea");
            this.panel_PLCSelectArea.Name = "panel_PLCSelectArea";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpContact);
            this.tabControl1.Controls.Add(this.tpColi);
            this.tabControl1.Controls.Add(this.tpArithmetic);
            this.tabControl1.Controls.Add(this.tpCompare);
            this.tabControl1.Controls.Add(this.tpMove);
            this.tabControl1.Controls.Add(this.tpLogic);
            this.tabControl1.Controls.Add(this.tpTimer);
            this.tabControl1.Controls.Add(this.tpCounter);
            this.tabControl1.Controls.Add(this.tpFlow);
            this.tabControl1.Controls.Add(this.tpCNC);
            this.tabControl1.Controls.Add(this.tpRS232);
            this.tabControl1.Controls.Add(this.tpBGnd);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabStop = false;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpContact
            // 
            this.tpContact.BackColor = System.Drawing.Color.Transparent;
            this.tpContact.Controls.Add(this.gbContact);
            resources.ApplyResources(this.tpContact, "tpContact");
            this.tpContact.Name = "tpContact";
            this.tpContact.UseVisualStyleBackColor = true;
            // 
            // gbContact
            // 
            this.gbContact.Controls.Add(this.spd1_8);
            this.gbContact.Controls.Add(this.spd1_7);
            this.gbContact.Controls.Add(this.spd1_6);
            this.gbContact.Controls.Add(this.spd1_5);
            this.gbContact.Controls.Add(this.spd1_4);
            this.gbContact.Controls.Add(this.spd1_3);
            this.gbContact.Controls.Add(this.spd1_2);
            this.gbContact.Controls.Add(this.spd1_1);
            this.gbContact.Controls.Add(this.spd1_0);
            resources.ApplyResources(this.gbContact, "gbContact");
            this.gbContact.Name = "gbContact";
            this.gbContact.TabStop = false;
            // 
            // spd1_8
            // 
            resources.ApplyResources(this.spd1_8, "spd1_8");
            this.spd1_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_8.FlatAppearance.BorderSize = 0;
            this.spd1_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_8.Name = "spd1_8";
            this.spd1_8.UseVisualStyleBackColor = true;
            this.spd1_8.Click += new System.EventHandler(this.spd1_8Click);
            this.spd1_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_7
            // 
            resources.ApplyResources(this.spd1_7, "spd1_7");
            this.spd1_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_7.FlatAppearance.BorderSize = 0;
            this.spd1_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_7.Name = "spd1_7";
            this.spd1_7.UseVisualStyleBackColor = true;
            this.spd1_7.Click += new System.EventHandler(this.spd1_7Click);
            this.spd1_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_6
            // 
            resources.ApplyResources(this.spd1_6, "spd1_6");
            this.spd1_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_6.FlatAppearance.BorderSize = 0;
            this.spd1_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_6.Name = "spd1_6";
            this.tooltip.SetToolTip(this.spd1_6, resources.GetString("spd1_6.ToolTip"));
            this.spd1_6.UseVisualStyleBackColor = true;
            this.spd1_6.Click += new System.EventHandler(this.spd1_6Click);
            this.spd1_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_5
            // 
            resources.ApplyResources(this.spd1_5, "spd1_5");
            this.spd1_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_5.FlatAppearance.BorderSize = 0;
            this.spd1_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_5.Name = "spd1_5";
            this.tooltip.SetToolTip(this.spd1_5, resources.GetString("spd1_5.ToolTip"));
            this.spd1_5.UseVisualStyleBackColor = true;
            this.spd1_5.Click += new System.EventHandler(this.spd1_5Click);
            this.spd1_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_4
            // 
            resources.ApplyResources(this.spd1_4, "spd1_4");
            this.spd1_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_4.FlatAppearance.BorderSize = 0;
            this.spd1_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_4.Name = "spd1_4";
            this.tooltip.SetToolTip(this.spd1_4, resources.GetString("spd1_4.ToolTip"));
            this.spd1_4.UseVisualStyleBackColor = true;
            this.spd1_4.Click += new System.EventHandler(this.spd1_4Click);
            this.spd1_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_3
            // 
            resources.ApplyResources(this.spd1_3, "spd1_3");
            this.spd1_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_3.FlatAppearance.BorderSize = 0;
            this.spd1_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_3.Name = "spd1_3";
            this.tooltip.SetToolTip(this.spd1_3, resources.GetString("spd1_3.ToolTip"));
            this.spd1_3.UseVisualStyleBackColor = true;
            this.spd1_3.MouseCaptureChanged += new System.EventHandler(this.spd1_3Click);
            this.spd1_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_2
            // 
            resources.ApplyResources(this.spd1_2, "spd1_2");
            this.spd1_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_2.FlatAppearance.BorderSize = 0;
            this.spd1_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_2.Name = "spd1_2";
            this.tooltip.SetToolTip(this.spd1_2, resources.GetString("spd1_2.ToolTip"));
            this.spd1_2.UseVisualStyleBackColor = true;
            this.spd1_2.Click += new System.EventHandler(this.spd1_2Click);
            this.spd1_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_1
            // 
            resources.ApplyResources(this.spd1_1, "spd1_1");
            this.spd1_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_1.FlatAppearance.BorderSize = 0;
            this.spd1_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_1.Name = "spd1_1";
            this.tooltip.SetToolTip(this.spd1_1, resources.GetString("spd1_1.ToolTip"));
            this.spd1_1.UseVisualStyleBackColor = true;
            this.spd1_1.Click += new System.EventHandler(this.spd1_1Click);
            this.spd1_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd1_0
            // 
            resources.ApplyResources(this.spd1_0, "spd1_0");
            this.spd1_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_0.FlatAppearance.BorderSize = 0;
            this.spd1_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_0.Name = "spd1_0";
            this.spd1_0.UseVisualStyleBackColor = true;
            this.spd1_0.Click += new System.EventHandler(this.spd1_0Click);
            this.spd1_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpColi
            // 
            this.tpColi.BackColor = System.Drawing.Color.Transparent;
            this.tpColi.Controls.Add(this.gbColi);
            resources.ApplyResources(this.tpColi, "tpColi");
            this.tpColi.Name = "tpColi";
            this.tpColi.UseVisualStyleBackColor = true;
            // 
            // gbColi
            // 
            this.gbColi.Controls.Add(this.spd2_6);
            this.gbColi.Controls.Add(this.spd2_5);
            this.gbColi.Controls.Add(this.spd2_4);
            this.gbColi.Controls.Add(this.spd2_3);
            this.gbColi.Controls.Add(this.spd2_2);
            this.gbColi.Controls.Add(this.spd2_1);
            this.gbColi.Controls.Add(this.spd2_0);
            resources.ApplyResources(this.gbColi, "gbColi");
            this.gbColi.Name = "gbColi";
            this.gbColi.TabStop = false;
            // 
            // spd2_6
            // 
            resources.ApplyResources(this.spd2_6, "spd2_6");
            this.spd2_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_6.FlatAppearance.BorderSize = 0;
            this.spd2_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_6.Name = "spd2_6";
            this.spd2_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_6, resources.GetString("spd2_6.ToolTip"));
            this.spd2_6.UseVisualStyleBackColor = true;
            this.spd2_6.Click += new System.EventHandler(this.spd2_6Click);
            this.spd2_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_5
            // 
            resources.ApplyResources(this.spd2_5, "spd2_5");
            this.spd2_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_5.FlatAppearance.BorderSize = 0;
            this.spd2_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_5.Name = "spd2_5";
            this.spd2_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_5, resources.GetString("spd2_5.ToolTip"));
            this.spd2_5.UseVisualStyleBackColor = true;
            this.spd2_5.Click += new System.EventHandler(this.spd2_5Click);
            this.spd2_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_4
            // 
            resources.ApplyResources(this.spd2_4, "spd2_4");
            this.spd2_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_4.FlatAppearance.BorderSize = 0;
            this.spd2_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_4.Name = "spd2_4";
            this.spd2_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_4, resources.GetString("spd2_4.ToolTip"));
            this.spd2_4.UseVisualStyleBackColor = true;
            this.spd2_4.Click += new System.EventHandler(this.spd2_4Click);
            this.spd2_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_3
            // 
            resources.ApplyResources(this.spd2_3, "spd2_3");
            this.spd2_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_3.FlatAppearance.BorderSize = 0;
            this.spd2_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_3.Name = "spd2_3";
            this.spd2_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_3, resources.GetString("spd2_3.ToolTip"));
            this.spd2_3.UseVisualStyleBackColor = true;
            this.spd2_3.Click += new System.EventHandler(this.spd2_3Click);
            this.spd2_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_2
            // 
            resources.ApplyResources(this.spd2_2, "spd2_2");
            this.spd2_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_2.FlatAppearance.BorderSize = 0;
            this.spd2_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_2.Name = "spd2_2";
            this.spd2_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_2, resources.GetString("spd2_2.ToolTip"));
            this.spd2_2.UseVisualStyleBackColor = true;
            this.spd2_2.Click += new System.EventHandler(this.spd2_2Click);
            this.spd2_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_1
            // 
            resources.ApplyResources(this.spd2_1, "spd2_1");
            this.spd2_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_1.FlatAppearance.BorderSize = 0;
            this.spd2_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_1.Name = "spd2_1";
            this.spd2_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_1, resources.GetString("spd2_1.ToolTip"));
            this.spd2_1.UseVisualStyleBackColor = true;
            this.spd2_1.Click += new System.EventHandler(this.spd2_1Click);
            this.spd2_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd2_0
            // 
            resources.ApplyResources(this.spd2_0, "spd2_0");
            this.spd2_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_0.FlatAppearance.BorderSize = 0;
            this.spd2_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_0.Name = "spd2_0";
            this.spd2_0.TabStop = true;
            this.spd2_0.UseVisualStyleBackColor = true;
            this.spd2_0.Click += new System.EventHandler(this.spd2_0Click);
            this.spd2_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpArithmetic
            // 
            this.tpArithmetic.BackColor = System.Drawing.Color.Transparent;
            this.tpArithmetic.Controls.Add(this.gbArithmetic);
            resources.ApplyResources(this.tpArithmetic, "tpArithmetic");
            this.tpArithmetic.Name = "tpArithmetic";
            this.tpArithmetic.UseVisualStyleBackColor = true;
            // 
            // gbArithmetic
            // 
            this.gbArithmetic.Controls.Add(this.spd3_8);
            this.gbArithmetic.Controls.Add(this.spd3_7);
            this.gbArithmetic.Controls.Add(this.spd3_6);
            this.gbArithmetic.Controls.Add(this.spd3_5);
            this.gbArithmetic.Controls.Add(this.spd3_4);
            this.gbArithmetic.Controls.Add(this.spd3_3);
            this.gbArithmetic.Controls.Add(this.spd3_2);
            this.gbArithmetic.Controls.Add(this.spd3_1);
            this.gbArithmetic.Controls.Add(this.spd3_0);
            resources.ApplyResources(this.gbArithmetic, "gbArithmetic");
            this.gbArithmetic.Name = "gbArithmetic";
            this.gbArithmetic.TabStop = false;
            // 
            // spd3_8
            // 
            resources.ApplyResources(this.spd3_8, "spd3_8");
            this.spd3_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_8.FlatAppearance.BorderSize = 0;
            this.spd3_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_8.Name = "spd3_8";
            this.spd3_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_8, resources.GetString("spd3_8.ToolTip"));
            this.spd3_8.UseVisualStyleBackColor = true;
            this.spd3_8.Click += new System.EventHandler(this.spd3_8Click);
            this.spd3_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_7
            // 
            resources.ApplyResources(this.spd3_7, "spd3_7");
            this.spd3_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_7.FlatAppearance.BorderSize = 0;
            this.spd3_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_7.Name = "spd3_7";
            this.spd3_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_7, resources.GetString("spd3_7.ToolTip"));
            this.spd3_7.UseVisualStyleBackColor = true;
            this.spd3_7.Click += new System.EventHandler(this.spd3_7Click);
            this.spd3_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_6
            // 
            resources.ApplyResources(this.spd3_6, "spd3_6");
            this.spd3_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_6.FlatAppearance.BorderSize = 0;
            this.spd3_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_6.Name = "spd3_6";
            this.spd3_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_6, resources.GetString("spd3_6.ToolTip"));
            this.spd3_6.UseVisualStyleBackColor = true;
            this.spd3_6.Click += new System.EventHandler(this.spd3_6Click);
            this.spd3_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_5
            // 
            resources.ApplyResources(this.spd3_5, "spd3_5");
            this.spd3_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_5.FlatAppearance.BorderSize = 0;
            this.spd3_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_5.Name = "spd3_5";
            this.spd3_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_5, resources.GetString("spd3_5.ToolTip"));
            this.spd3_5.UseVisualStyleBackColor = true;
            this.spd3_5.Click += new System.EventHandler(this.spd3_5Click);
            this.spd3_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_4
            // 
            resources.ApplyResources(this.spd3_4, "spd3_4");
            this.spd3_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_4.FlatAppearance.BorderSize = 0;
            this.spd3_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_4.Name = "spd3_4";
            this.spd3_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_4, resources.GetString("spd3_4.ToolTip"));
            this.spd3_4.UseVisualStyleBackColor = true;
            this.spd3_4.Click += new System.EventHandler(this.spd3_4Click);
            this.spd3_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_3
            // 
            resources.ApplyResources(this.spd3_3, "spd3_3");
            this.spd3_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_3.FlatAppearance.BorderSize = 0;
            this.spd3_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_3.Name = "spd3_3";
            this.spd3_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_3, resources.GetString("spd3_3.ToolTip"));
            this.spd3_3.UseVisualStyleBackColor = true;
            this.spd3_3.Click += new System.EventHandler(this.spd3_3Click);
            this.spd3_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_2
            // 
            resources.ApplyResources(this.spd3_2, "spd3_2");
            this.spd3_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_2.FlatAppearance.BorderSize = 0;
            this.spd3_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_2.Name = "spd3_2";
            this.spd3_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_2, resources.GetString("spd3_2.ToolTip"));
            this.spd3_2.UseVisualStyleBackColor = true;
            this.spd3_2.Click += new System.EventHandler(this.spd3_2Click);
            this.spd3_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_1
            // 
            resources.ApplyResources(this.spd3_1, "spd3_1");
            this.spd3_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_1.FlatAppearance.BorderSize = 0;
            this.spd3_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_1.Name = "spd3_1";
            this.spd3_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_1, resources.GetString("spd3_1.ToolTip"));
            this.spd3_1.UseVisualStyleBackColor = true;
            this.spd3_1.Click += new System.EventHandler(this.spd3_1Click);
            this.spd3_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd3_0
            // 
            resources.ApplyResources(this.spd3_0, "spd3_0");
            this.spd3_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_0.FlatAppearance.BorderSize = 0;
            this.spd3_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_0.Name = "spd3_0";
            this.spd3_0.TabStop = true;
            this.spd3_0.UseVisualStyleBackColor = true;
            this.spd3_0.Click += new System.EventHandler(this.spd3_0Click);
            this.spd3_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpCompare
            // 
            this.tpCompare.BackColor = System.Drawing.Color.Transparent;
            this.tpCompare.Controls.Add(this.gbCompare);
            resources.ApplyResources(this.tpCompare, "tpCompare");
            this.tpCompare.Name = "tpCompare";
            this.tpCompare.UseVisualStyleBackColor = true;
            // 
            // gbCompare
            // 
            this.gbCompare.Controls.Add(this.spd4_6);
            this.gbCompare.Controls.Add(this.spd4_5);
            this.gbCompare.Controls.Add(this.spd4_4);
            this.gbCompare.Controls.Add(this.spd4_3);
            this.gbCompare.Controls.Add(this.spd4_2);
            this.gbCompare.Controls.Add(this.spd4_1);
            this.gbCompare.Controls.Add(this.spd4_0);
            resources.ApplyResources(this.gbCompare, "gbCompare");
            this.gbCompare.Name = "gbCompare";
            this.gbCompare.TabStop = false;
            // 
            // spd4_6
            // 
            resources.ApplyResources(this.spd4_6, "spd4_6");
            this.spd4_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_6.FlatAppearance.BorderSize = 0;
            this.spd4_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_6.Name = "spd4_6";
            this.spd4_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_6, resources.GetString("spd4_6.ToolTip"));
            this.spd4_6.UseVisualStyleBackColor = true;
            this.spd4_6.Click += new System.EventHandler(this.spd4_6Click);
            this.spd4_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_5
            // 
            resources.ApplyResources(this.spd4_5, "spd4_5");
            this.spd4_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_5.FlatAppearance.BorderSize = 0;
            this.spd4_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_5.Name = "spd4_5";
            this.spd4_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_5, resources.GetString("spd4_5.ToolTip"));
            this.spd4_5.UseVisualStyleBackColor = true;
            this.spd4_5.Click += new System.EventHandler(this.spd4_5Click);
            this.spd4_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_4
            // 
            resources.ApplyResources(this.spd4_4, "spd4_4");
            this.spd4_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_4.FlatAppearance.BorderSize = 0;
            this.spd4_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_4.Name = "spd4_4";
            this.spd4_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_4, resources.GetString("spd4_4.ToolTip"));
            this.spd4_4.UseVisualStyleBackColor = true;
            this.spd4_4.Click += new System.EventHandler(this.spd4_4Click);
            this.spd4_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_3
            // 
            resources.ApplyResources(this.spd4_3, "spd4_3");
            this.spd4_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_3.FlatAppearance.BorderSize = 0;
            this.spd4_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_3.Name = "spd4_3";
            this.spd4_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_3, resources.GetString("spd4_3.ToolTip"));
            this.spd4_3.UseVisualStyleBackColor = true;
            this.spd4_3.Click += new System.EventHandler(this.spd4_3Click);
            this.spd4_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_2
            // 
            resources.ApplyResources(this.spd4_2, "spd4_2");
            this.spd4_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_2.FlatAppearance.BorderSize = 0;
            this.spd4_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_2.Name = "spd4_2";
            this.spd4_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_2, resources.GetString("spd4_2.ToolTip"));
            this.spd4_2.UseVisualStyleBackColor = true;
            this.spd4_2.Click += new System.EventHandler(this.spd4_2Click);
            this.spd4_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_1
            // 
            resources.ApplyResources(this.spd4_1, "spd4_1");
            this.spd4_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_1.FlatAppearance.BorderSize = 0;
            this.spd4_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_1.Name = "spd4_1";
            this.spd4_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_1, resources.GetString("spd4_1.ToolTip"));
            this.spd4_1.UseVisualStyleBackColor = true;
            this.spd4_1.Click += new System.EventHandler(this.spd4_1Click);
            this.spd4_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd4_0
            // 
            resources.ApplyResources(this.spd4_0, "spd4_0");
            this.spd4_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_0.FlatAppearance.BorderSize = 0;
            this.spd4_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_0.Name = "spd4_0";
            this.spd4_0.TabStop = true;
            this.spd4_0.UseVisualStyleBackColor = true;
            this.spd4_0.Click += new System.EventHandler(this.spd4_0Click);
            this.spd4_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpMove
            // 
            this.tpMove.BackColor = System.Drawing.Color.Transparent;
            this.tpMove.Controls.Add(this.gbMove);
            resources.ApplyResources(this.tpMove, "tpMove");
            this.tpMove.Name = "tpMove";
            this.tpMove.UseVisualStyleBackColor = true;
            // 
            // gbMove
            // 
            this.gbMove.Controls.Add(this.spd5_2);
            this.gbMove.Controls.Add(this.spd5_1);
            this.gbMove.Controls.Add(this.spd5_0);
            resources.ApplyResources(this.gbMove, "gbMove");
            this.gbMove.Name = "gbMove";
            this.gbMove.TabStop = false;
            // 
            // spd5_2
            // 
            resources.ApplyResources(this.spd5_2, "spd5_2");
            this.spd5_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_2.FlatAppearance.BorderSize = 0;
            this.spd5_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_2.Name = "spd5_2";
            this.spd5_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd5_2, resources.GetString("spd5_2.ToolTip"));
            this.spd5_2.UseVisualStyleBackColor = true;
            this.spd5_2.Click += new System.EventHandler(this.spd5_2Click);
            this.spd5_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd5_1
            // 
            resources.ApplyResources(this.spd5_1, "spd5_1");
            this.spd5_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_1.FlatAppearance.BorderSize = 0;
            this.spd5_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_1.Name = "spd5_1";
            this.spd5_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd5_1, resources.GetString("spd5_1.ToolTip"));
            this.spd5_1.UseVisualStyleBackColor = true;
            this.spd5_1.Click += new System.EventHandler(this.spd5_1Click);
            this.spd5_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd5_0
            // 
            resources.ApplyResources(this.spd5_0, "spd5_0");
            this.spd5_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_0.FlatAppearance.BorderSize = 0;
            this.spd5_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_0.Name = "spd5_0";
            this.spd5_0.TabStop = true;
            this.spd5_0.UseVisualStyleBackColor = true;
            this.spd5_0.Click += new System.EventHandler(this.spd5_0Click);
            this.spd5_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpLogic
            // 
            this.tpLogic.BackColor = System.Drawing.Color.Transparent;
            this.tpLogic.Controls.Add(this.gbLogic);
            resources.ApplyResources(this.tpLogic, "tpLogic");
            this.tpLogic.Name = "tpLogic";
            this.tpLogic.UseVisualStyleBackColor = true;
            // 
            // gbLogic
            // 
            this.gbLogic.Controls.Add(this.spd6_6);
            this.gbLogic.Controls.Add(this.spd6_5);
            this.gbLogic.Controls.Add(this.spd6_4);
            this.gbLogic.Controls.Add(this.spd6_3);
            this.gbLogic.Controls.Add(this.spd6_2);
            this.gbLogic.Controls.Add(this.spd6_1);
            this.gbLogic.Controls.Add(this.spd6_0);
            resources.ApplyResources(this.gbLogic, "gbLogic");
            this.gbLogic.Name = "gbLogic";
            this.gbLogic.TabStop = false;
            // 
            // spd6_6
            // 
            resources.ApplyResources(this.spd6_6, "spd6_6");
            this.spd6_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_6.FlatAppearance.BorderSize = 0;
            this.spd6_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_6.Name = "spd6_6";
            this.spd6_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_6, resources.GetString("spd6_6.ToolTip"));
            this.spd6_6.UseVisualStyleBackColor = true;
            this.spd6_6.Click += new System.EventHandler(this.spd6_6Click);
            this.spd6_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_5
            // 
            resources.ApplyResources(this.spd6_5, "spd6_5");
            this.spd6_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_5.FlatAppearance.BorderSize = 0;
            this.spd6_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_5.Name = "spd6_5";
            this.spd6_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_5, resources.GetString("spd6_5.ToolTip"));
            this.spd6_5.UseVisualStyleBackColor = true;
            this.spd6_5.Click += new System.EventHandler(this.spd6_5Click);
            this.spd6_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_4
            // 
            resources.ApplyResources(this.spd6_4, "spd6_4");
            this.spd6_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_4.FlatAppearance.BorderSize = 0;
            this.spd6_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_4.Name = "spd6_4";
            this.spd6_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_4, resources.GetString("spd6_4.ToolTip"));
            this.spd6_4.UseVisualStyleBackColor = true;
            this.spd6_4.Click += new System.EventHandler(this.spd6_4Click);
            this.spd6_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_3
            // 
            resources.ApplyResources(this.spd6_3, "spd6_3");
            this.spd6_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_3.FlatAppearance.BorderSize = 0;
            this.spd6_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_3.Name = "spd6_3";
            this.spd6_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_3, resources.GetString("spd6_3.ToolTip"));
            this.spd6_3.UseVisualStyleBackColor = true;
            this.spd6_3.Click += new System.EventHandler(this.spd6_3Click);
            this.spd6_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_2
            // 
            resources.ApplyResources(this.spd6_2, "spd6_2");
            this.spd6_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_2.FlatAppearance.BorderSize = 0;
            this.spd6_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_2.Name = "spd6_2";
            this.spd6_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_2, resources.GetString("spd6_2.ToolTip"));
            this.spd6_2.UseVisualStyleBackColor = true;
            this.spd6_2.Click += new System.EventHandler(this.spd6_2Click);
            this.spd6_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_1
            // 
            resources.ApplyResources(this.spd6_1, "spd6_1");
            this.spd6_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_1.FlatAppearance.BorderSize = 0;
            this.spd6_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_1.Name = "spd6_1";
            this.spd6_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_1, resources.GetString("spd6_1.ToolTip"));
            this.spd6_1.UseVisualStyleBackColor = true;
            this.spd6_1.Click += new System.EventHandler(this.spd6_1Click);
            this.spd6_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd6_0
            // 
            resources.ApplyResources(this.spd6_0, "spd6_0");
            this.spd6_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_0.FlatAppearance.BorderSize = 0;
            this.spd6_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_0.Name = "spd6_0";
            this.spd6_0.TabStop = true;
            this.spd6_0.UseVisualStyleBackColor = true;
            this.spd6_0.Click += new System.EventHandler(this.spd6_0Click);
            this.spd6_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpTimer
            // 
            this.tpTimer.BackColor = System.Drawing.Color.Transparent;
            this.tpTimer.Controls.Add(this.gbTimer);
            resources.ApplyResources(this.tpTimer, "tpTimer");
            this.tpTimer.Name = "tpTimer";
            this.tpTimer.UseVisualStyleBackColor = true;
            // 
            // gbTimer
            // 
            this.gbTimer.Controls.Add(this.spd7_8);
            this.gbTimer.Controls.Add(this.spd7_7);
            this.gbTimer.Controls.Add(this.spd7_6);
            this.gbTimer.Controls.Add(this.spd7_5);
            this.gbTimer.Controls.Add(this.spd7_4);
            this.gbTimer.Controls.Add(this.spd7_3);
            this.gbTimer.Controls.Add(this.spd7_2);
            this.gbTimer.Controls.Add(this.spd7_1);
            this.gbTimer.Controls.Add(this.spd7_0);
            resources.ApplyResources(this.gbTimer, "gbTimer");
            this.gbTimer.Name = "gbTimer";
            this.gbTimer.TabStop = false;
            // 
            // spd7_8
            // 
            resources.ApplyResources(this.spd7_8, "spd7_8");
            this.spd7_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_8.FlatAppearance.BorderSize = 0;
            this.spd7_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_8.Name = "spd7_8";
            this.spd7_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_8, resources.GetString("spd7_8.ToolTip"));
            this.spd7_8.UseVisualStyleBackColor = true;
            this.spd7_8.Click += new System.EventHandler(this.spd7_8Click);
            this.spd7_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_7
            // 
            resources.ApplyResources(this.spd7_7, "spd7_7");
            this.spd7_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_7.FlatAppearance.BorderSize = 0;
            this.spd7_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_7.Name = "spd7_7";
            this.spd7_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_7, resources.GetString("spd7_7.ToolTip"));
            this.spd7_7.UseVisualStyleBackColor = true;
            this.spd7_7.Click += new System.EventHandler(this.spd7_7Click);
            this.spd7_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_6
            // 
            resources.ApplyResources(this.spd7_6, "spd7_6");
            this.spd7_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_6.FlatAppearance.BorderSize = 0;
            this.spd7_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_6.Name = "spd7_6";
            this.spd7_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_6, resources.GetString("spd7_6.ToolTip"));
            this.spd7_6.UseVisualStyleBackColor = true;
            this.spd7_6.Click += new System.EventHandler(this.spd7_6Click);
            this.spd7_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_5
            // 
            resources.ApplyResources(this.spd7_5, "spd7_5");
            this.spd7_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_5.FlatAppearance.BorderSize = 0;
            this.spd7_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_5.Name = "spd7_5";
            this.spd7_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_5, resources.GetString("spd7_5.ToolTip"));
            this.spd7_5.UseVisualStyleBackColor = true;
            this.spd7_5.Click += new System.EventHandler(this.spd7_5Click);
            this.spd7_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_4
            // 
            resources.ApplyResources(this.spd7_4, "spd7_4");
            this.spd7_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_4.FlatAppearance.BorderSize = 0;
            this.spd7_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_4.Name = "spd7_4";
            this.spd7_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_4, resources.GetString("spd7_4.ToolTip"));
            this.spd7_4.UseVisualStyleBackColor = true;
            this.spd7_4.Click += new System.EventHandler(this.spd7_4Click);
            this.spd7_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_3
            // 
            resources.ApplyResources(this.spd7_3, "spd7_3");
            this.spd7_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_3.FlatAppearance.BorderSize = 0;
            this.spd7_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_3.Name = "spd7_3";
            this.spd7_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_3, resources.GetString("spd7_3.ToolTip"));
            this.spd7_3.UseVisualStyleBackColor = true;
            this.spd7_3.Click += new System.EventHandler(this.spd7_3Click);
            this.spd7_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_2
            // 
            resources.ApplyResources(this.spd7_2, "spd7_2");
            this.spd7_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_2.FlatAppearance.BorderSize = 0;
            this.spd7_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_2.Name = "spd7_2";
            this.spd7_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_2, resources.GetString("spd7_2.ToolTip"));
            this.spd7_2.UseVisualStyleBackColor = true;
            this.spd7_2.Click += new System.EventHandler(this.spd7_2Click);
            this.spd7_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_1
            // 
            resources.ApplyResources(this.spd7_1, "spd7_1");
            this.spd7_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_1.FlatAppearance.BorderSize = 0;
            this.spd7_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_1.Name = "spd7_1";
            this.spd7_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_1, resources.GetString("spd7_1.ToolTip"));
            this.spd7_1.UseVisualStyleBackColor = true;
            this.spd7_1.Click += new System.EventHandler(this.spd7_1Click);
            this.spd7_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd7_0
            // 
            resources.ApplyResources(this.spd7_0, "spd7_0");
            this.spd7_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_0.FlatAppearance.BorderSize = 0;
            this.spd7_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_0.Name = "spd7_0";
            this.spd7_0.TabStop = true;
            this.spd7_0.UseVisualStyleBackColor = true;
            this.spd7_0.Click += new System.EventHandler(this.spd7_0Click);
            this.spd7_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpCounter
            // 
            this.tpCounter.BackColor = System.Drawing.Color.Transparent;
            this.tpCounter.Controls.Add(this.gbCounter);
            resources.ApplyResources(this.tpCounter, "tpCounter");
            this.tpCounter.Name = "tpCounter";
            this.tpCounter.UseVisualStyleBackColor = true;
            // 
            // gbCounter
            // 
            this.gbCounter.Controls.Add(this.spd8_9);
            this.gbCounter.Controls.Add(this.spd8_8);
            this.gbCounter.Controls.Add(this.spd8_7);
            this.gbCounter.Controls.Add(this.spd8_6);
            this.gbCounter.Controls.Add(this.spd8_5);
            this.gbCounter.Controls.Add(this.spd8_4);
            this.gbCounter.Controls.Add(this.spd8_3);
            this.gbCounter.Controls.Add(this.spd8_2);
            this.gbCounter.Controls.Add(this.spd8_1);
            this.gbCounter.Controls.Add(this.spd8_0);
            resources.ApplyResources(this.gbCounter, "gbCounter");
            this.gbCounter.Name = "gbCounter";
            this.gbCounter.TabStop = false;
            // 
            // spd8_9
            // 
            resources.ApplyResources(this.spd8_9, "spd8_9");
            this.spd8_9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_9.FlatAppearance.BorderSize = 0;
            this.spd8_9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_9.Name = "spd8_9";
            this.spd8_9.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_9, resources.GetString("spd8_9.ToolTip"));
            this.spd8_9.UseVisualStyleBackColor = true;
            this.spd8_9.Click += new System.EventHandler(this.spd8_9Click);
            this.spd8_9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_8
            // 
            resources.ApplyResources(this.spd8_8, "spd8_8");
            this.spd8_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_8.FlatAppearance.BorderSize = 0;
            this.spd8_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_8.Name = "spd8_8";
            this.spd8_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_8, resources.GetString("spd8_8.ToolTip"));
            this.spd8_8.UseVisualStyleBackColor = true;
            this.spd8_8.Click += new System.EventHandler(this.spd8_8Click);
            this.spd8_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_7
            // 
            resources.ApplyResources(this.spd8_7, "spd8_7");
            this.spd8_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_7.FlatAppearance.BorderSize = 0;
            this.spd8_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_7.Name = "spd8_7";
            this.spd8_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_7, resources.GetString("spd8_7.ToolTip"));
            this.spd8_7.UseVisualStyleBackColor = true;
            this.spd8_7.Click += new System.EventHandler(this.spd8_7Click);
            this.spd8_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_6
            // 
            resources.ApplyResources(this.spd8_6, "spd8_6");
            this.spd8_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_6.FlatAppearance.BorderSize = 0;
            this.spd8_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_6.Name = "spd8_6";
            this.spd8_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_6, resources.GetString("spd8_6.ToolTip"));
            this.spd8_6.UseVisualStyleBackColor = true;
            this.spd8_6.Click += new System.EventHandler(this.spd8_6Click);
            this.spd8_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_5
            // 
            resources.ApplyResources(this.spd8_5, "spd8_5");
            this.spd8_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_5.FlatAppearance.BorderSize = 0;
            this.spd8_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_5.Name = "spd8_5";
            this.spd8_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_5, resources.GetString("spd8_5.ToolTip"));
            this.spd8_5.UseVisualStyleBackColor = true;
            this.spd8_5.Click += new System.EventHandler(this.spd8_5Click);
            this.spd8_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_4
            // 
            resources.ApplyResources(this.spd8_4, "spd8_4");
            this.spd8_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_4.FlatAppearance.BorderSize = 0;
            this.spd8_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_4.Name = "spd8_4";
            this.spd8_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_4, resources.GetString("spd8_4.ToolTip"));
            this.spd8_4.UseVisualStyleBackColor = true;
            this.spd8_4.Click += new System.EventHandler(this.spd8_4Click);
            this.spd8_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_3
            // 
            resources.ApplyResources(this.spd8_3, "spd8_3");
            this.spd8_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_3.FlatAppearance.BorderSize = 0;
            this.spd8_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_3.Name = "spd8_3";
            this.spd8_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_3, resources.GetString("spd8_3.ToolTip"));
            this.spd8_3.UseVisualStyleBackColor = true;
            this.spd8_3.Click += new System.EventHandler(this.spd8_3Click);
            this.spd8_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_2
            // 
            resources.ApplyResources(this.spd8_2, "spd8_2");
            this.spd8_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_2.FlatAppearance.BorderSize = 0;
            this.spd8_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_2.Name = "spd8_2";
            this.spd8_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_2, resources.GetString("spd8_2.ToolTip"));
            this.spd8_2.UseVisualStyleBackColor = true;
            this.spd8_2.Click += new System.EventHandler(this.spd8_2Click);
            this.spd8_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_1
            // 
            resources.ApplyResources(this.spd8_1, "spd8_1");
            this.spd8_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_1.FlatAppearance.BorderSize = 0;
            this.spd8_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_1.Name = "spd8_1";
            this.spd8_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_1, resources.GetString("spd8_1.ToolTip"));
            this.spd8_1.UseVisualStyleBackColor = true;
            this.spd8_1.Click += new System.EventHandler(this.spd8_1Click);
            this.spd8_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd8_0
            // 
            resources.ApplyResources(this.spd8_0, "spd8_0");
            this.spd8_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_0.FlatAppearance.BorderSize = 0;
            this.spd8_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_0.Name = "spd8_0";
            this.spd8_0.TabStop = true;
            this.spd8_0.UseVisualStyleBackColor = true;
            this.spd8_0.Click += new System.EventHandler(this.spd8_0Click);
            this.spd8_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpFlow
            // 
            this.tpFlow.BackColor = System.Drawing.Color.Transparent;
            this.tpFlow.Controls.Add(this.gbFlow);
            resources.ApplyResources(this.tpFlow, "tpFlow");
            this.tpFlow.Name = "tpFlow";
            this.tpFlow.UseVisualStyleBackColor = true;
            // 
            // gbFlow
            // 
            this.gbFlow.Controls.Add(this.spd9_3);
            this.gbFlow.Controls.Add(this.spd9_2);
            this.gbFlow.Controls.Add(this.spd9_1);
            this.gbFlow.Controls.Add(this.spd9_0);
            resources.ApplyResources(this.gbFlow, "gbFlow");
            this.gbFlow.Name = "gbFlow";
            this.gbFlow.TabStop = false;
            // 
            // spd9_3
            // 
            resources.ApplyResources(this.spd9_3, "spd9_3");
            this.spd9_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_3.FlatAppearance.BorderSize = 0;
            this.spd9_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_3.Name = "spd9_3";
            this.spd9_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_3, resources.GetString("spd9_3.ToolTip"));
            this.spd9_3.UseVisualStyleBackColor = true;
            this.spd9_3.Click += new System.EventHandler(this.spd9_3Click);
            this.spd9_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd9_2
            // 
            resources.ApplyResources(this.spd9_2, "spd9_2");
            this.spd9_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_2.FlatAppearance.BorderSize = 0;
            this.spd9_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_2.Name = "spd9_2";
            this.spd9_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_2, resources.GetString("spd9_2.ToolTip"));
            this.spd9_2.UseVisualStyleBackColor = true;
            this.spd9_2.Click += new System.EventHandler(this.spd9_2Click);
            this.spd9_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd9_1
            // 
            resources.ApplyResources(this.spd9_1, "spd9_1");
            this.spd9_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_1.FlatAppearance.BorderSize = 0;
            this.spd9_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_1.Name = "spd9_1";
            this.spd9_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_1, resources.GetString("spd9_1.ToolTip"));
            this.spd9_1.UseVisualStyleBackColor = true;
            this.spd9_1.Click += new System.EventHandler(this.spd9_1Click);
            this.spd9_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd9_0
            // 
            resources.ApplyResources(this.spd9_0, "spd9_0");
            this.spd9_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_0.FlatAppearance.BorderSize = 0;
            this.spd9_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_0.Name = "spd9_0";
            this.spd9_0.TabStop = true;
            this.spd9_0.UseVisualStyleBackColor = true;
            this.spd9_0.Click += new System.EventHandler(this.spd9_0Click);
            this.spd9_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpCNC
            // 
            this.tpCNC.BackColor = System.Drawing.Color.Transparent;
            this.tpCNC.Controls.Add(this.gbCNC);
            resources.ApplyResources(this.tpCNC, "tpCNC");
            this.tpCNC.Name = "tpCNC";
            this.tpCNC.UseVisualStyleBackColor = true;
            // 
            // gbCNC
            // 
            this.gbCNC.Controls.Add(this.spd10_8);
            this.gbCNC.Controls.Add(this.spd10_7);
            this.gbCNC.Controls.Add(this.spd10_6);
            this.gbCNC.Controls.Add(this.spd10_5);
            this.gbCNC.Controls.Add(this.spd10_4);
            this.gbCNC.Controls.Add(this.spd10_3);
            this.gbCNC.Controls.Add(this.spd10_2);
            this.gbCNC.Controls.Add(this.spd10_1);
            this.gbCNC.Controls.Add(this.spd10_0);
            resources.ApplyResources(this.gbCNC, "gbCNC");
            this.gbCNC.Name = "gbCNC";
            this.gbCNC.TabStop = false;
            // 
            // spd10_8
            // 
            resources.ApplyResources(this.spd10_8, "spd10_8");
            this.spd10_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_8.FlatAppearance.BorderSize = 0;
            this.spd10_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_8.Name = "spd10_8";
            this.spd10_8.TabStop = true;
            this.spd10_8.UseVisualStyleBackColor = true;
            this.spd10_8.Click += new System.EventHandler(this.spd10_8Click);
            this.spd10_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_7
            // 
            resources.ApplyResources(this.spd10_7, "spd10_7");
            this.spd10_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_7.FlatAppearance.BorderSize = 0;
            this.spd10_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_7.Name = "spd10_7";
            this.spd10_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_7, resources.GetString("spd10_7.ToolTip"));
            this.spd10_7.UseVisualStyleBackColor = true;
            this.spd10_7.Click += new System.EventHandler(this.spd10_7Click);
            this.spd10_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_6
            // 
            resources.ApplyResources(this.spd10_6, "spd10_6");
            this.spd10_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_6.FlatAppearance.BorderSize = 0;
            this.spd10_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_6.Name = "spd10_6";
            this.spd10_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_6, resources.GetString("spd10_6.ToolTip"));
            this.spd10_6.UseVisualStyleBackColor = true;
            this.spd10_6.Click += new System.EventHandler(this.spd10_6Click);
            this.spd10_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_5
            // 
            resources.ApplyResources(this.spd10_5, "spd10_5");
            this.spd10_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_5.FlatAppearance.BorderSize = 0;
            this.spd10_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_5.Name = "spd10_5";
            this.spd10_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_5, resources.GetString("spd10_5.ToolTip"));
            this.spd10_5.UseVisualStyleBackColor = true;
            this.spd10_5.Click += new System.EventHandler(this.spd10_5Click);
            this.spd10_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_4
            // 
            resources.ApplyResources(this.spd10_4, "spd10_4");
            this.spd10_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_4.FlatAppearance.BorderSize = 0;
            this.spd10_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_4.Name = "spd10_4";
            this.spd10_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_4, resources.GetString("spd10_4.ToolTip"));
            this.spd10_4.UseVisualStyleBackColor = true;
            this.spd10_4.Click += new System.EventHandler(this.spd10_4Click);
            this.spd10_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_3
            // 
            resources.ApplyResources(this.spd10_3, "spd10_3");
            this.spd10_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_3.FlatAppearance.BorderSize = 0;
            this.spd10_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_3.Name = "spd10_3";
            this.spd10_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_3, resources.GetString("spd10_3.ToolTip"));
            this.spd10_3.UseVisualStyleBackColor = true;
            this.spd10_3.Click += new System.EventHandler(this.spd10_3Click);
            this.spd10_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_2
            // 
            resources.ApplyResources(this.spd10_2, "spd10_2");
            this.spd10_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_2.FlatAppearance.BorderSize = 0;
            this.spd10_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_2.Name = "spd10_2";
            this.spd10_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_2, resources.GetString("spd10_2.ToolTip"));
            this.spd10_2.UseVisualStyleBackColor = true;
            this.spd10_2.Click += new System.EventHandler(this.spd10_2Click);
            this.spd10_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_1
            // 
            resources.ApplyResources(this.spd10_1, "spd10_1");
            this.spd10_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_1.FlatAppearance.BorderSize = 0;
            this.spd10_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_1.Name = "spd10_1";
            this.spd10_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_1, resources.GetString("spd10_1.ToolTip"));
            this.spd10_1.UseVisualStyleBackColor = true;
            this.spd10_1.Click += new System.EventHandler(this.spd10_1Click);
            this.spd10_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd10_0
            // 
            resources.ApplyResources(this.spd10_0, "spd10_0");
            this.spd10_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_0.FlatAppearance.BorderSize = 0;
            this.spd10_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_0.Name = "spd10_0";
            this.spd10_0.TabStop = true;
            this.spd10_0.UseVisualStyleBackColor = true;
            this.spd10_0.Click += new System.EventHandler(this.spd10_0Click);
            this.spd10_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpRS232
            // 
            this.tpRS232.BackColor = System.Drawing.Color.Transparent;
            this.tpRS232.Controls.Add(this.gbRS232);
            resources.ApplyResources(this.tpRS232, "tpRS232");
            this.tpRS232.Name = "tpRS232";
            this.tpRS232.UseVisualStyleBackColor = true;
            // 
            // gbRS232
            // 
            this.gbRS232.Controls.Add(this.spd11_10);
            this.gbRS232.Controls.Add(this.spd11_9);
            this.gbRS232.Controls.Add(this.spd11_8);
            this.gbRS232.Controls.Add(this.spd11_7);
            this.gbRS232.Controls.Add(this.spd11_6);
            this.gbRS232.Controls.Add(this.spd11_5);
            this.gbRS232.Controls.Add(this.spd11_4);
            this.gbRS232.Controls.Add(this.spd11_3);
            this.gbRS232.Controls.Add(this.spd11_2);
            this.gbRS232.Controls.Add(this.spd11_1);
            this.gbRS232.Controls.Add(this.spd11_0);
            resources.ApplyResources(this.gbRS232, "gbRS232");
            this.gbRS232.Name = "gbRS232";
            this.gbRS232.TabStop = false;
            // 
            // spd11_10
            // 
            resources.ApplyResources(this.spd11_10, "spd11_10");
            this.spd11_10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_10.FlatAppearance.BorderSize = 0;
            this.spd11_10.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_10.Image = global::MLCEdit.Properties.Resources.spd11_10_Image;
            this.spd11_10.Name = "spd11_10";
            this.spd11_10.TabStop = true;
            this.spd11_10.UseVisualStyleBackColor = true;
            this.spd11_10.Click += new System.EventHandler(this.spd11_10Click);
            this.spd11_10.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_9
            // 
            resources.ApplyResources(this.spd11_9, "spd11_9");
            this.spd11_9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_9.FlatAppearance.BorderSize = 0;
            this.spd11_9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_9.Name = "spd11_9";
            this.spd11_9.TabStop = true;
            this.spd11_9.UseVisualStyleBackColor = true;
            this.spd11_9.Click += new System.EventHandler(this.spd11_9Click);
            this.spd11_9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_8
            // 
            resources.ApplyResources(this.spd11_8, "spd11_8");
            this.spd11_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_8.FlatAppearance.BorderSize = 0;
            this.spd11_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_8.Name = "spd11_8";
            this.spd11_8.TabStop = true;
            this.spd11_8.UseVisualStyleBackColor = true;
            this.spd11_8.Click += new System.EventHandler(this.spd11_8Click);
            this.spd11_8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_7
            // 
            resources.ApplyResources(this.spd11_7, "spd11_7");
            this.spd11_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_7.FlatAppearance.BorderSize = 0;
            this.spd11_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_7.Name = "spd11_7";
            this.spd11_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_7, resources.GetString("spd11_7.ToolTip"));
            this.spd11_7.UseVisualStyleBackColor = true;
            this.spd11_7.Click += new System.EventHandler(this.spd11_7Click);
            this.spd11_7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_6
            // 
            resources.ApplyResources(this.spd11_6, "spd11_6");
            this.spd11_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_6.FlatAppearance.BorderSize = 0;
            this.spd11_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_6.Name = "spd11_6";
            this.spd11_6.TabStop = true;
            this.spd11_6.UseVisualStyleBackColor = true;
            this.spd11_6.Click += new System.EventHandler(this.spd11_6Click);
            this.spd11_6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_5
            // 
            resources.ApplyResources(this.spd11_5, "spd11_5");
            this.spd11_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_5.FlatAppearance.BorderSize = 0;
            this.spd11_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_5.Name = "spd11_5";
            this.spd11_5.TabStop = true;
            this.spd11_5.UseVisualStyleBackColor = true;
            this.spd11_5.Click += new System.EventHandler(this.spd11_5Click);
            this.spd11_5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_4
            // 
            resources.ApplyResources(this.spd11_4, "spd11_4");
            this.spd11_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_4.FlatAppearance.BorderSize = 0;
            this.spd11_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_4.Name = "spd11_4";
            this.spd11_4.TabStop = true;
            this.spd11_4.UseVisualStyleBackColor = true;
            this.spd11_4.Click += new System.EventHandler(this.spd11_4Click);
            this.spd11_4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_3
            // 
            resources.ApplyResources(this.spd11_3, "spd11_3");
            this.spd11_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_3.FlatAppearance.BorderSize = 0;
            this.spd11_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_3.Name = "spd11_3";
            this.spd11_3.TabStop = true;
            this.spd11_3.UseVisualStyleBackColor = true;
            this.spd11_3.Click += new System.EventHandler(this.spd11_3Click);
            this.spd11_3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_2
            // 
            resources.ApplyResources(this.spd11_2, "spd11_2");
            this.spd11_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_2.FlatAppearance.BorderSize = 0;
            this.spd11_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_2.Name = "spd11_2";
            this.spd11_2.TabStop = true;
            this.spd11_2.UseVisualStyleBackColor = true;
            this.spd11_2.Click += new System.EventHandler(this.spd11_2Click);
            this.spd11_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_1
            // 
            resources.ApplyResources(this.spd11_1, "spd11_1");
            this.spd11_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_1.FlatAppearance.BorderSize = 0;
            this.spd11_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_1.Name = "spd11_1";
            this.spd11_1.TabStop = true;
            this.spd11_1.UseVisualStyleBackColor = true;
            this.spd11_1.Click += new System.EventHandler(this.spd11_1Click);
            this.spd11_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd11_0
            // 
            resources.ApplyResources(this.spd11_0, "spd11_0");
            this.spd11_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_0.FlatAppearance.BorderSize = 0;
            this.spd11_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_0.Name = "spd11_0";
            this.spd11_0.TabStop = true;
            this.spd11_0.UseVisualStyleBackColor = true;
            this.spd11_0.Click += new System.EventHandler(this.spd11_0Click);
            this.spd11_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // tpBGnd
            // 
            this.tpBGnd.BackColor = System.Drawing.Color.Transparent;
            this.tpBGnd.Controls.Add(this.gbBGnd);
            resources.ApplyResources(this.tpBGnd, "tpBGnd");
            this.tpBGnd.Name = "tpBGnd";
            this.tpBGnd.UseVisualStyleBackColor = true;
            // 
            // gbBGnd
            // 
            this.gbBGnd.Controls.Add(this.spd12_2);
            this.gbBGnd.Controls.Add(this.spd12_0);
            this.gbBGnd.Controls.Add(this.spd12_1);
            resources.ApplyResources(this.gbBGnd, "gbBGnd");
            this.gbBGnd.Name = "gbBGnd";
            this.gbBGnd.TabStop = false;
            // 
            // spd12_2
            // 
            resources.ApplyResources(this.spd12_2, "spd12_2");
            this.spd12_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd12_2.FlatAppearance.BorderSize = 0;
            this.spd12_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd12_2.Name = "spd12_2";
            this.spd12_2.TabStop = true;
            this.spd12_2.UseVisualStyleBackColor = true;
            this.spd12_2.Click += new System.EventHandler(this.spd12_2Click);
            this.spd12_2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd12_0
            // 
            resources.ApplyResources(this.spd12_0, "spd12_0");
            this.spd12_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd12_0.FlatAppearance.BorderSize = 0;
            this.spd12_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd12_0.Name = "spd12_0";
            this.spd12_0.TabStop = true;
            this.spd12_0.UseVisualStyleBackColor = true;
            this.spd12_0.Click += new System.EventHandler(this.spd12_0Click);
            this.spd12_0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // spd12_1
            // 
            resources.ApplyResources(this.spd12_1, "spd12_1");
            this.spd12_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd12_1.FlatAppearance.BorderSize = 0;
            this.spd12_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd12_1.Name = "spd12_1";
            this.spd12_1.TabStop = true;
            this.spd12_1.UseVisualStyleBackColor = true;
            this.spd12_1.Click += new System.EventHandler(this.spd12_1Click);
            this.spd12_1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.spd_MouseUp);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1,
            this.statusLabel2,
            this.StatusLabel_Connect,
            this.toolStripStatusLabelCommentTrans});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // statusLabel1
            // 
            resources.ApplyResources(this.statusLabel1, "statusLabel1");
            this.statusLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusLabel1.Name = "statusLabel1";
            // 
            // statusLabel2
            // 
            resources.ApplyResources(this.statusLabel2, "statusLabel2");
            this.statusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusLabel2.Name = "statusLabel2";
            // 
            // StatusLabel_Connect
            // 
            this.StatusLabel_Connect.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.StatusLabel_Connect.Name = "StatusLabel_Connect";
            resources.ApplyResources(this.StatusLabel_Connect, "StatusLabel_Connect");
            // 
            // toolStripStatusLabelCommentTrans
            // 
            this.toolStripStatusLabelCommentTrans.Name = "toolStripStatusLabelCommentTrans";
            resources.ApplyResources(this.toolStripStatusLabelCommentTrans, "toolStripStatusLabelCommentTrans");
            // 
            // progressBar
            // 
            this.progressBar.ForeColor = System.Drawing.Color.MediumBlue;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // m_commentInput
            // 
            this.m_commentInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.m_commentInput, "m_commentInput");
            this.m_commentInput.Name = "m_commentInput";
            this.m_commentInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_commentInput_KeyDown);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // panel_EditArea
            // 
            this.panel_EditArea.Controls.Add(this.panel_CellCommentAndPosition);
            this.panel_EditArea.Controls.Add(this.splitter2);
            this.panel_EditArea.Controls.Add(this.panel_LadderView);
            this.panel_EditArea.Controls.Add(this.splitter1);
            this.panel_EditArea.Controls.Add(this.panel_FileTree);
            resources.ApplyResources(this.panel_EditArea, "panel_EditArea");
            this.panel_EditArea.Name = "panel_EditArea";
            // 
            // panel_CellCommentAndPosition
            // 
            this.panel_CellCommentAndPosition.Controls.Add(this.splitContainer1);
            resources.ApplyResources(this.panel_CellCommentAndPosition, "panel_CellCommentAndPosition");
            this.panel_CellCommentAndPosition.Name = "panel_CellCommentAndPosition";
            // 
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // panel_LadderView
            // 
            this.panel_LadderView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.panel_LadderView, "panel_LadderView");
            this.panel_LadderView.MaximumSize = new System.Drawing.Size(679, 1000);
            this.panel_LadderView.MinimumSize = new System.Drawing.Size(679, 4);
            this.panel_LadderView.Name = "panel_LadderView";
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // panel_FileTree
            // 
            resources.ApplyResources(this.panel_FileTree, "panel_FileTree");
            this.panel_FileTree.MinimumSize = new System.Drawing.Size(50, 0);
            this.panel_FileTree.Name = "panel_FileTree";
            // 
            // mainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_EditArea);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel_PLCSelectArea);
            this.Controls.Add(this.panel_ToolButton);
            this.Controls.Add(this.m_commentInput);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "mainForm";
            this.Icon = global::MLCEdit.Properties.Resources.LadEditor;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.mainForm_MouseWheel);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainForm_DragDrop);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.mainForm_Closing);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainForm_DragEnter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyUp);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            this.splitContainer1.ResumeLayout(false);
            this.panel_ToolButton.ResumeLayout(false);
            this.panel_PLCSelectArea.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tpContact.ResumeLayout(false);
            this.gbContact.ResumeLayout(false);
            this.gbContact.PerformLayout();
            this.tpColi.ResumeLayout(false);
            this.gbColi.ResumeLayout(false);
            this.gbColi.PerformLayout();
            this.tpArithmetic.ResumeLayout(false);
            this.gbArithmetic.ResumeLayout(false);
            this.gbArithmetic.PerformLayout();
            this.tpCompare.ResumeLayout(false);
            this.gbCompare.ResumeLayout(false);
            this.gbCompare.PerformLayout();
            this.tpMove.ResumeLayout(false);
            this.gbMove.ResumeLayout(false);
            this.gbMove.PerformLayout();
            this.tpLogic.ResumeLayout(false);
            this.gbLogic.ResumeLayout(false);
            this.gbLogic.PerformLayout();
            this.tpTimer.ResumeLayout(false);
            this.gbTimer.ResumeLayout(false);
            this.gbTimer.PerformLayout();
            this.tpCounter.ResumeLayout(false);
            this.gbCounter.ResumeLayout(false);
            this.gbCounter.PerformLayout();
            this.tpFlow.ResumeLayout(false);
            this.gbFlow.ResumeLayout(false);
            this.gbFlow.PerformLayout();
            this.tpCNC.ResumeLayout(false);
            this.gbCNC.ResumeLayout(false);
            this.gbCNC.PerformLayout();
            this.tpRS232.ResumeLayout(false);
            this.gbRS232.ResumeLayout(false);
            this.gbRS232.PerformLayout();
            this.tpBGnd.ResumeLayout(false);
            this.gbBGnd.ResumeLayout(false);
            this.gbBGnd.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel_EditArea.ResumeLayout(false);
            this.panel_CellCommentAndPosition.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
