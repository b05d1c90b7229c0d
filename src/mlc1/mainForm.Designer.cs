namespace mlc1 
{
    public partial class mainForm : System.Windows.Forms.Form 
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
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
            this.menuItemE6 = new System.Windows.Forms.MenuItem();
            this.menuItemE7 = new System.Windows.Forms.MenuItem();
            this.menuItemE10 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItemE8 = new System.Windows.Forms.MenuItem();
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
            this.menuItemS8 = new System.Windows.Forms.MenuItem();
            this.menuItemP3 = new System.Windows.Forms.MenuItem();
            this.menuItemP4 = new System.Windows.Forms.MenuItem();
            this.menuItemP5 = new System.Windows.Forms.MenuItem();
            this.menuItemS9 = new System.Windows.Forms.MenuItem();
            this.menuItemP6 = new System.Windows.Forms.MenuItem();
            this.menuItemS10 = new System.Windows.Forms.MenuItem();
            this.menuItemP7 = new System.Windows.Forms.MenuItem();
            this.menuItem_Tool = new System.Windows.Forms.MenuItem();
            this.menuItem_AlarmEditor = new System.Windows.Forms.MenuItem();
            this.menuItemH = new System.Windows.Forms.MenuItem();
            this.menuItemH1 = new System.Windows.Forms.MenuItem();
            this.menuItemH3 = new System.Windows.Forms.MenuItem();
            this.menuItemH4 = new System.Windows.Forms.MenuItem();
            this.menuItemH5 = new System.Windows.Forms.MenuItem();
            this.menuItem_HelpCNCAndPLCInterface = new System.Windows.Forms.MenuItem();
            this.menuItemH2 = new System.Windows.Forms.MenuItem();
            this.menuItemHL1 = new System.Windows.Forms.MenuItem();
            this.menuItemHL2 = new System.Windows.Forms.MenuItem();
            this.menuItemHL3 = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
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
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.spd8_10 = new System.Windows.Forms.RadioButton();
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
            this.spd9_6 = new System.Windows.Forms.RadioButton();
            this.spd9_5 = new System.Windows.Forms.RadioButton();
            this.spd9_4 = new System.Windows.Forms.RadioButton();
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
            this.tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelCommentTrans = new System.Windows.Forms.ToolStripStatusLabel();
            this.listViewDetail = new System.Windows.Forms.ListView();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.m_commentInput = new System.Windows.Forms.TextBox();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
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
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemF,
            this.menuItemE,
            this.menuItemI,
            this.menuItemP,
            this.menuItem_Tool,
            this.menuItemH,
            this.menuItemH2});
            resources.ApplyResources(this.mainMenu1, "mainMenu1");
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
            this.menuItemF1.Click += new System.EventHandler(this.CmdNewFileClick);
            resources.ApplyResources(this.menuItemF1, "menuItemF1");
            // 
            // menuItemF2
            // 
            this.menuItemF2.Index = 1;
            this.menuItemF2.Click += new System.EventHandler(this.CmdOpenFileClick);
            resources.ApplyResources(this.menuItemF2, "menuItemF2");
            // 
            // menuItemF9
            // 
            this.menuItemF9.Index = 2;
            this.menuItemF9.Click += new System.EventHandler(this.menuItemF9_Click);
            resources.ApplyResources(this.menuItemF9, "menuItemF9");
            // 
            // menuItemF3
            // 
            this.menuItemF3.Index = 3;
            this.menuItemF3.Click += new System.EventHandler(this.CmdCloseFileClick);
            resources.ApplyResources(this.menuItemF3, "menuItemF3");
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
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            resources.ApplyResources(this.menuItem5, "menuItem5");
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 1;
            this.menuItem3.RadioCheck = true;
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            resources.ApplyResources(this.menuItem3, "menuItem3");
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 2;
            this.menuItem4.RadioCheck = true;
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            resources.ApplyResources(this.menuItem4, "menuItem4");
            // 
            // menuItemS1
            // 
            this.menuItemS1.Index = 6;
            resources.ApplyResources(this.menuItemS1, "menuItemS1");
            // 
            // menuItemF4
            // 
            this.menuItemF4.Index = 7;
            this.menuItemF4.Click += new System.EventHandler(this.CmdSaveFileClick);
            resources.ApplyResources(this.menuItemF4, "menuItemF4");
            // 
            // menuItemF5
            // 
            this.menuItemF5.Index = 8;
            this.menuItemF5.Click += new System.EventHandler(this.CmdSaveAsFileClick);
            resources.ApplyResources(this.menuItemF5, "menuItemF5");
            // 
            // menuItemS2
            // 
            this.menuItemS2.Index = 9;
            resources.ApplyResources(this.menuItemS2, "menuItemS2");
            // 
            // menuItemF6
            // 
            this.menuItemF6.Index = 10;
            this.menuItemF6.Click += new System.EventHandler(this.CmdPrintClick);
            resources.ApplyResources(this.menuItemF6, "menuItemF6");
            // 
            // menuItemF8
            // 
            this.menuItemF8.Index = 11;
            this.menuItemF8.Click += new System.EventHandler(this.CmdPDFClick);
            resources.ApplyResources(this.menuItemF8, "menuItemF8");
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 12;
            resources.ApplyResources(this.menuItem6, "menuItem6");
            // 
            // menuItemFImport
            // 
            this.menuItemFImport.Index = 13;
            this.menuItemFImport.Click += new System.EventHandler(this.CmdImportClick);
            resources.ApplyResources(this.menuItemFImport, "menuItemFImport");
            // 
            // menuItemFExport
            // 
            this.menuItemFExport.Index = 14;
            this.menuItemFExport.Click += new System.EventHandler(this.CmdExportClick);
            resources.ApplyResources(this.menuItemFExport, "menuItemFExport");
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 15;
            resources.ApplyResources(this.menuItem9, "menuItem9");
            // 
            // menuItemImportCmt
            // 
            this.menuItemImportCmt.Index = 16;
            this.menuItemImportCmt.Click += new System.EventHandler(this.menuItemImportCmt_Click);
            resources.ApplyResources(this.menuItemImportCmt, "menuItemImportCmt");
            // 
            // menuItemExportCmt
            // 
            this.menuItemExportCmt.Index = 17;
            this.menuItemExportCmt.Click += new System.EventHandler(this.menuItemExportCmt_Click);
            resources.ApplyResources(this.menuItemExportCmt, "menuItemExportCmt");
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
            this.menuItemF7.Click += new System.EventHandler(this.menuItemF7_Click);
            resources.ApplyResources(this.menuItemF7, "menuItemF7");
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
            this.menuItemE6,
            this.menuItemE7,
            this.menuItemE10,
            this.menuItem7,
            this.menuItemE8,
            this.menuItemS11,
            this.menuItemE9,
            this.menuItemE11});
            resources.ApplyResources(this.menuItemE, "menuItemE");
            // 
            // menuItemE1
            // 
            this.menuItemE1.Index = 0;
            this.menuItemE1.Click += new System.EventHandler(this.CmdCutClick);
            resources.ApplyResources(this.menuItemE1, "menuItemE1");
            // 
            // menuItemE2
            // 
            this.menuItemE2.Index = 1;
            this.menuItemE2.Click += new System.EventHandler(this.CmdCopyClick);
            resources.ApplyResources(this.menuItemE2, "menuItemE2");
            // 
            // menuItemE3
            // 
            this.menuItemE3.Index = 2;
            this.menuItemE3.Click += new System.EventHandler(this.CmdPasteClick);
            resources.ApplyResources(this.menuItemE3, "menuItemE3");
            // 
            // menuItemS4
            // 
            this.menuItemS4.Index = 3;
            resources.ApplyResources(this.menuItemS4, "menuItemS4");
            // 
            // menuItemE4
            // 
            this.menuItemE4.Index = 4;
            this.menuItemE4.Click += new System.EventHandler(this.CmdDelCellClick);
            resources.ApplyResources(this.menuItemE4, "menuItemE4");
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
            // menuItemE6
            // 
            this.menuItemE6.Index = 7;
            this.menuItemE6.Click += new System.EventHandler(this.CmdFindClick);
            resources.ApplyResources(this.menuItemE6, "menuItemE6");
            // 
            // menuItemE7
            // 
            this.menuItemE7.Index = 8;
            this.menuItemE7.Click += new System.EventHandler(this.CmdFindNextClick);
            resources.ApplyResources(this.menuItemE7, "menuItemE7");
            // 
            // menuItemE10
            // 
            this.menuItemE10.Index = 9;
            this.menuItemE10.Click += new System.EventHandler(this.CmdReplaceClick);
            resources.ApplyResources(this.menuItemE10, "menuItemE10");
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 10;
            this.menuItem7.Click += new System.EventHandler(this.CmdGroupReplaceClick);
            resources.ApplyResources(this.menuItem7, "menuItem7");
            // 
            // menuItemE8
            // 
            this.menuItemE8.Index = 11;
            this.menuItemE8.Click += new System.EventHandler(this.CmdGotoLineClick);
            resources.ApplyResources(this.menuItemE8, "menuItemE8");
            // 
            // menuItemS11
            // 
            this.menuItemS11.Index = 12;
            resources.ApplyResources(this.menuItemS11, "menuItemS11");
            // 
            // menuItemE9
            // 
            this.menuItemE9.Index = 13;
            this.menuItemE9.Click += new System.EventHandler(this.sbCmdUndo_Click);
            resources.ApplyResources(this.menuItemE9, "menuItemE9");
            // 
            // menuItemE11
            // 
            this.menuItemE11.Index = 14;
            this.menuItemE11.Click += new System.EventHandler(this.sbCmdRedo_Click);
            resources.ApplyResources(this.menuItemE11, "menuItemE11");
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
            this.menuItemI1.Click += new System.EventHandler(this.CmdInsOneLineClick);
            resources.ApplyResources(this.menuItemI1, "menuItemI1");
            // 
            // menuItemI2
            // 
            this.menuItemI2.Index = 1;
            this.menuItemI2.Click += new System.EventHandler(this.CmdInsLineClick);
            resources.ApplyResources(this.menuItemI2, "menuItemI2");
            // 
            // menuItemS6
            // 
            this.menuItemS6.Index = 2;
            resources.ApplyResources(this.menuItemS6, "menuItemS6");
            // 
            // menuItemI3
            // 
            this.menuItemI3.Index = 3;
            this.menuItemI3.Click += new System.EventHandler(this.CmdInsCommentClick);
            resources.ApplyResources(this.menuItemI3, "menuItemI3");
            // 
            // menuItemP
            // 
            this.menuItemP.Index = 3;
            this.menuItemP.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemP1,
            this.menuItemS7,
            this.menuItemP2,
            this.menuItemS8,
            this.menuItemP3,
            this.menuItemP4,
            this.menuItemP5,
            this.menuItemS9,
            this.menuItemP6,
            this.menuItemS10,
            this.menuItemP7});
            resources.ApplyResources(this.menuItemP, "menuItemP");
            // 
            // menuItemP1
            // 
            this.menuItemP1.Index = 0;
            this.menuItemP1.Click += new System.EventHandler(this.CmdCompileClick);
            resources.ApplyResources(this.menuItemP1, "menuItemP1");
            // 
            // menuItemS7
            // 
            this.menuItemS7.Index = 1;
            resources.ApplyResources(this.menuItemS7, "menuItemS7");
            // 
            // menuItemP2
            // 
            this.menuItemP2.Index = 2;
            this.menuItemP2.Click += new System.EventHandler(this.CmdSimuStartClick);
            resources.ApplyResources(this.menuItemP2, "menuItemP2");
            // 
            // menuItemS8
            // 
            this.menuItemS8.Index = 3;
            resources.ApplyResources(this.menuItemS8, "menuItemS8");
            // 
            // menuItemP3
            // 
            this.menuItemP3.Index = 4;
            resources.ApplyResources(this.menuItemP3, "menuItemP3");
            // 
            // menuItemP4
            // 
            this.menuItemP4.Index = 5;
            resources.ApplyResources(this.menuItemP4, "menuItemP4");
            // 
            // menuItemP5
            // 
            this.menuItemP5.Index = 6;
            resources.ApplyResources(this.menuItemP5, "menuItemP5");
            // 
            // menuItemS9
            // 
            this.menuItemS9.Index = 7;
            resources.ApplyResources(this.menuItemS9, "menuItemS9");
            // 
            // menuItemP6
            // 
            this.menuItemP6.Index = 8;
            this.menuItemP6.Click += new System.EventHandler(this.CmdGenILCodeClick);
            resources.ApplyResources(this.menuItemP6, "menuItemP6");
            // 
            // menuItemS10
            // 
            this.menuItemS10.Index = 9;
            resources.ApplyResources(this.menuItemS10, "menuItemS10");
            // 
            // menuItemP7
            // 
            this.menuItemP7.Index = 10;
            resources.ApplyResources(this.menuItemP7, "menuItemP7");
            // 
            // menuItem_Tool
            // 
            this.menuItem_Tool.Index = 4;
            this.menuItem_Tool.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem_AlarmEditor});
            resources.ApplyResources(this.menuItem_Tool, "menuItem_Tool");
            // 
            // menuItem_AlarmEditor
            // 
            this.menuItem_AlarmEditor.Index = 0;
            this.menuItem_AlarmEditor.Click += new System.EventHandler(this.menuItemAlarmEditor_Click);
            resources.ApplyResources(this.menuItem_AlarmEditor, "menuItem_AlarmEditor");
            // 
            // menuItemH
            // 
            this.menuItemH.Index = 5;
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
            this.menuItemH1.Click += new System.EventHandler(this.menuItemH1_Click);
            resources.ApplyResources(this.menuItemH1, "menuItemH1");
            // 
            // menuItemH3
            // 
            this.menuItemH3.Index = 1;
            this.menuItemH3.Click += new System.EventHandler(this.CmdOutputDosComment);
            resources.ApplyResources(this.menuItemH3, "menuItemH3");
            // 
            // menuItemH4
            // 
            this.menuItemH4.Index = 2;
            this.menuItemH4.Click += new System.EventHandler(this.menuItemH4_Click);
            resources.ApplyResources(this.menuItemH4, "menuItemH4");
            // 
            // menuItemH5
            // 
            this.menuItemH5.Index = 3;
            this.menuItemH5.Click += new System.EventHandler(this.menuItemH5_Click);
            resources.ApplyResources(this.menuItemH5, "menuItemH5");
            // 
            // menuItem_HelpCNCAndPLCInterface
            // 
            this.menuItem_HelpCNCAndPLCInterface.Index = 4;
            this.menuItem_HelpCNCAndPLCInterface.Click += new System.EventHandler(this.menuItem_HelpCNCAndPLCInterface_Click);
            resources.ApplyResources(this.menuItem_HelpCNCAndPLCInterface, "menuItem_HelpCNCAndPLCInterface");
            // 
            // menuItemH2
            // 
            this.menuItemH2.Index = 6;
            this.menuItemH2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemHL1,
            this.menuItemHL2,
            this.menuItemHL3});
            resources.ApplyResources(this.menuItemH2, "menuItemH2");
            // 
            // menuItemHL1
            // 
            this.menuItemHL1.Index = 0;
            this.menuItemHL1.Click += new System.EventHandler(this.ChangeLangtoEN);
            resources.ApplyResources(this.menuItemHL1, "menuItemHL1");
            // 
            // menuItemHL2
            // 
            this.menuItemHL2.Index = 1;
            this.menuItemHL2.Click += new System.EventHandler(this.ChangeLangtoTW);
            resources.ApplyResources(this.menuItemHL2, "menuItemHL2");
            // 
            // menuItemHL3
            // 
            this.menuItemHL3.Index = 2;
            this.menuItemHL3.Click += new System.EventHandler(this.ChangeLangtoCHS);
            resources.ApplyResources(this.menuItemHL3, "menuItemHL3");
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.sbCmdRedo);
            this.panel1.Controls.Add(this.sbCmdUndo);
            this.panel1.Controls.Add(this.sbCmdRun);
            this.panel1.Controls.Add(this.sbCmdInsComment);
            this.panel1.Controls.Add(this.sbCmdInsLine);
            this.panel1.Controls.Add(this.sbCmdNewFile);
            this.panel1.Controls.Add(this.sbCmdOpenFile);
            this.panel1.Controls.Add(this.sbCmdSaveFile);
            this.panel1.Controls.Add(this.sbCmdDelCell);
            this.panel1.Controls.Add(this.sbCmdCut);
            this.panel1.Controls.Add(this.sbCmdCopy);
            this.panel1.Controls.Add(this.sbCmdPaste);
            this.panel1.Controls.Add(this.sbCmdFindNext);
            this.panel1.Controls.Add(this.sbCmdFind);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            this.tooltip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // sbCmdRedo
            // 
            this.sbCmdRedo.AccessibleDescription = null;
            this.sbCmdRedo.AccessibleName = null;
            resources.ApplyResources(this.sbCmdRedo, "sbCmdRedo");
            this.sbCmdRedo.BackColor = System.Drawing.Color.White;
            this.sbCmdRedo.BackgroundImage = null;
            this.sbCmdRedo.Font = null;
            this.sbCmdRedo.Name = "sbCmdRedo";
            this.sbCmdRedo.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdRedo, resources.GetString("sbCmdRedo.ToolTip"));
            this.sbCmdRedo.UseVisualStyleBackColor = false;
            this.sbCmdRedo.Click += new System.EventHandler(this.sbCmdRedo_Click);
            // 
            // sbCmdUndo
            // 
            this.sbCmdUndo.AccessibleDescription = null;
            this.sbCmdUndo.AccessibleName = null;
            resources.ApplyResources(this.sbCmdUndo, "sbCmdUndo");
            this.sbCmdUndo.BackColor = System.Drawing.Color.White;
            this.sbCmdUndo.BackgroundImage = null;
            this.sbCmdUndo.Font = null;
            this.sbCmdUndo.Name = "sbCmdUndo";
            this.sbCmdUndo.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdUndo, resources.GetString("sbCmdUndo.ToolTip"));
            this.sbCmdUndo.UseVisualStyleBackColor = false;
            this.sbCmdUndo.Click += new System.EventHandler(this.sbCmdUndo_Click);
            // 
            // sbCmdRun
            // 
            this.sbCmdRun.AccessibleDescription = null;
            this.sbCmdRun.AccessibleName = null;
            resources.ApplyResources(this.sbCmdRun, "sbCmdRun");
            this.sbCmdRun.BackColor = System.Drawing.Color.White;
            this.sbCmdRun.BackgroundImage = null;
            this.sbCmdRun.Font = null;
            this.sbCmdRun.Name = "sbCmdRun";
            this.sbCmdRun.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdRun, resources.GetString("sbCmdRun.ToolTip"));
            this.sbCmdRun.UseVisualStyleBackColor = false;
            this.sbCmdRun.Click += new System.EventHandler(this.CmdCompileClick);
            // 
            // sbCmdInsComment
            // 
            this.sbCmdInsComment.AccessibleDescription = null;
            this.sbCmdInsComment.AccessibleName = null;
            resources.ApplyResources(this.sbCmdInsComment, "sbCmdInsComment");
            this.sbCmdInsComment.BackColor = System.Drawing.Color.White;
            this.sbCmdInsComment.BackgroundImage = null;
            this.sbCmdInsComment.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsComment.FlatAppearance.BorderSize = 0;
            this.sbCmdInsComment.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsComment.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsComment.Font = null;
            this.sbCmdInsComment.Name = "sbCmdInsComment";
            this.sbCmdInsComment.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdInsComment, resources.GetString("sbCmdInsComment.ToolTip"));
            this.sbCmdInsComment.UseVisualStyleBackColor = false;
            this.sbCmdInsComment.Click += new System.EventHandler(this.CmdInsCommentClick);
            // 
            // sbCmdInsLine
            // 
            this.sbCmdInsLine.AccessibleDescription = null;
            this.sbCmdInsLine.AccessibleName = null;
            resources.ApplyResources(this.sbCmdInsLine, "sbCmdInsLine");
            this.sbCmdInsLine.BackColor = System.Drawing.Color.White;
            this.sbCmdInsLine.BackgroundImage = null;
            this.sbCmdInsLine.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsLine.FlatAppearance.BorderSize = 0;
            this.sbCmdInsLine.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsLine.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.sbCmdInsLine.Font = null;
            this.sbCmdInsLine.Name = "sbCmdInsLine";
            this.sbCmdInsLine.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdInsLine, resources.GetString("sbCmdInsLine.ToolTip"));
            this.sbCmdInsLine.UseVisualStyleBackColor = false;
            this.sbCmdInsLine.Click += new System.EventHandler(this.CmdInsOneLineClick);
            // 
            // sbCmdNewFile
            // 
            this.sbCmdNewFile.AccessibleDescription = null;
            this.sbCmdNewFile.AccessibleName = null;
            resources.ApplyResources(this.sbCmdNewFile, "sbCmdNewFile");
            this.sbCmdNewFile.BackColor = System.Drawing.Color.White;
            this.sbCmdNewFile.BackgroundImage = null;
            this.sbCmdNewFile.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            this.sbCmdNewFile.FlatAppearance.BorderSize = 0;
            this.sbCmdNewFile.Font = null;
            this.sbCmdNewFile.Name = "sbCmdNewFile";
            this.sbCmdNewFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdNewFile, resources.GetString("sbCmdNewFile.ToolTip"));
            this.sbCmdNewFile.UseVisualStyleBackColor = false;
            this.sbCmdNewFile.Click += new System.EventHandler(this.CmdNewFileClick);
            // 
            // sbCmdOpenFile
            // 
            this.sbCmdOpenFile.AccessibleDescription = null;
            this.sbCmdOpenFile.AccessibleName = null;
            resources.ApplyResources(this.sbCmdOpenFile, "sbCmdOpenFile");
            this.sbCmdOpenFile.BackColor = System.Drawing.Color.White;
            this.sbCmdOpenFile.BackgroundImage = null;
            this.sbCmdOpenFile.Font = null;
            this.sbCmdOpenFile.Name = "sbCmdOpenFile";
            this.sbCmdOpenFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdOpenFile, resources.GetString("sbCmdOpenFile.ToolTip"));
            this.sbCmdOpenFile.UseVisualStyleBackColor = false;
            this.sbCmdOpenFile.Click += new System.EventHandler(this.CmdOpenFileClick);
            // 
            // sbCmdSaveFile
            // 
            this.sbCmdSaveFile.AccessibleDescription = null;
            this.sbCmdSaveFile.AccessibleName = null;
            resources.ApplyResources(this.sbCmdSaveFile, "sbCmdSaveFile");
            this.sbCmdSaveFile.BackColor = System.Drawing.Color.White;
            this.sbCmdSaveFile.BackgroundImage = null;
            this.sbCmdSaveFile.Font = null;
            this.sbCmdSaveFile.Name = "sbCmdSaveFile";
            this.sbCmdSaveFile.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdSaveFile, resources.GetString("sbCmdSaveFile.ToolTip"));
            this.sbCmdSaveFile.UseVisualStyleBackColor = false;
            this.sbCmdSaveFile.Click += new System.EventHandler(this.CmdSaveFileClick);
            // 
            // sbCmdDelCell
            // 
            this.sbCmdDelCell.AccessibleDescription = null;
            this.sbCmdDelCell.AccessibleName = null;
            resources.ApplyResources(this.sbCmdDelCell, "sbCmdDelCell");
            this.sbCmdDelCell.BackColor = System.Drawing.Color.White;
            this.sbCmdDelCell.BackgroundImage = null;
            this.sbCmdDelCell.Font = null;
            this.sbCmdDelCell.Name = "sbCmdDelCell";
            this.sbCmdDelCell.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdDelCell, resources.GetString("sbCmdDelCell.ToolTip"));
            this.sbCmdDelCell.UseVisualStyleBackColor = false;
            this.sbCmdDelCell.Click += new System.EventHandler(this.CmdDelCellClick);
            // 
            // sbCmdCut
            // 
            this.sbCmdCut.AccessibleDescription = null;
            this.sbCmdCut.AccessibleName = null;
            resources.ApplyResources(this.sbCmdCut, "sbCmdCut");
            this.sbCmdCut.BackColor = System.Drawing.Color.White;
            this.sbCmdCut.BackgroundImage = null;
            this.sbCmdCut.Font = null;
            this.sbCmdCut.Name = "sbCmdCut";
            this.sbCmdCut.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdCut, resources.GetString("sbCmdCut.ToolTip"));
            this.sbCmdCut.UseVisualStyleBackColor = false;
            this.sbCmdCut.Click += new System.EventHandler(this.CmdCutClick);
            // 
            // sbCmdCopy
            // 
            this.sbCmdCopy.AccessibleDescription = null;
            this.sbCmdCopy.AccessibleName = null;
            resources.ApplyResources(this.sbCmdCopy, "sbCmdCopy");
            this.sbCmdCopy.BackColor = System.Drawing.Color.White;
            this.sbCmdCopy.BackgroundImage = null;
            this.sbCmdCopy.Font = null;
            this.sbCmdCopy.Name = "sbCmdCopy";
            this.sbCmdCopy.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdCopy, resources.GetString("sbCmdCopy.ToolTip"));
            this.sbCmdCopy.UseVisualStyleBackColor = false;
            this.sbCmdCopy.Click += new System.EventHandler(this.CmdCopyClick);
            // 
            // sbCmdPaste
            // 
            this.sbCmdPaste.AccessibleDescription = null;
            this.sbCmdPaste.AccessibleName = null;
            resources.ApplyResources(this.sbCmdPaste, "sbCmdPaste");
            this.sbCmdPaste.BackColor = System.Drawing.Color.White;
            this.sbCmdPaste.BackgroundImage = null;
            this.sbCmdPaste.Font = null;
            this.sbCmdPaste.Name = "sbCmdPaste";
            this.sbCmdPaste.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdPaste, resources.GetString("sbCmdPaste.ToolTip"));
            this.sbCmdPaste.UseVisualStyleBackColor = false;
            this.sbCmdPaste.Click += new System.EventHandler(this.CmdPasteClick);
            // 
            // sbCmdFindNext
            // 
            this.sbCmdFindNext.AccessibleDescription = null;
            this.sbCmdFindNext.AccessibleName = null;
            resources.ApplyResources(this.sbCmdFindNext, "sbCmdFindNext");
            this.sbCmdFindNext.BackColor = System.Drawing.Color.White;
            this.sbCmdFindNext.BackgroundImage = null;
            this.sbCmdFindNext.Font = null;
            this.sbCmdFindNext.Name = "sbCmdFindNext";
            this.sbCmdFindNext.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdFindNext, resources.GetString("sbCmdFindNext.ToolTip"));
            this.sbCmdFindNext.UseVisualStyleBackColor = false;
            this.sbCmdFindNext.Click += new System.EventHandler(this.CmdFindNextClick);
            // 
            // sbCmdFind
            // 
            this.sbCmdFind.AccessibleDescription = null;
            this.sbCmdFind.AccessibleName = null;
            resources.ApplyResources(this.sbCmdFind, "sbCmdFind");
            this.sbCmdFind.BackColor = System.Drawing.Color.White;
            this.sbCmdFind.BackgroundImage = null;
            this.sbCmdFind.Font = null;
            this.sbCmdFind.Name = "sbCmdFind";
            this.sbCmdFind.TabStop = false;
            this.tooltip.SetToolTip(this.sbCmdFind, resources.GetString("sbCmdFind.ToolTip"));
            this.sbCmdFind.UseVisualStyleBackColor = false;
            this.sbCmdFind.Click += new System.EventHandler(this.CmdFindClick);
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            this.tooltip.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
            // 
            // tabControl1
            // 
            this.tabControl1.AccessibleDescription = null;
            this.tabControl1.AccessibleName = null;
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.BackgroundImage = null;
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
            this.tabControl1.Font = null;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabStop = false;
            this.tooltip.SetToolTip(this.tabControl1, resources.GetString("tabControl1.ToolTip"));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpContact
            // 
            this.tpContact.AccessibleDescription = null;
            this.tpContact.AccessibleName = null;
            resources.ApplyResources(this.tpContact, "tpContact");
            this.tpContact.BackColor = System.Drawing.Color.Transparent;
            this.tpContact.BackgroundImage = null;
            this.tpContact.Controls.Add(this.gbContact);
            this.tpContact.Font = null;
            this.tpContact.Name = "tpContact";
            this.tooltip.SetToolTip(this.tpContact, resources.GetString("tpContact.ToolTip"));
            this.tpContact.UseVisualStyleBackColor = true;
            // 
            // gbContact
            // 
            this.gbContact.AccessibleDescription = null;
            this.gbContact.AccessibleName = null;
            resources.ApplyResources(this.gbContact, "gbContact");
            this.gbContact.BackgroundImage = null;
            this.gbContact.Controls.Add(this.spd1_8);
            this.gbContact.Controls.Add(this.spd1_7);
            this.gbContact.Controls.Add(this.spd1_6);
            this.gbContact.Controls.Add(this.spd1_5);
            this.gbContact.Controls.Add(this.spd1_4);
            this.gbContact.Controls.Add(this.spd1_3);
            this.gbContact.Controls.Add(this.spd1_2);
            this.gbContact.Controls.Add(this.spd1_1);
            this.gbContact.Controls.Add(this.spd1_0);
            this.gbContact.Font = null;
            this.gbContact.Name = "gbContact";
            this.gbContact.TabStop = false;
            this.tooltip.SetToolTip(this.gbContact, resources.GetString("gbContact.ToolTip"));
            // 
            // spd1_8
            // 
            this.spd1_8.AccessibleDescription = null;
            this.spd1_8.AccessibleName = null;
            resources.ApplyResources(this.spd1_8, "spd1_8");
            this.spd1_8.BackgroundImage = null;
            this.spd1_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_8.FlatAppearance.BorderSize = 0;
            this.spd1_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_8.Name = "spd1_8";
            this.tooltip.SetToolTip(this.spd1_8, resources.GetString("spd1_8.ToolTip"));
            this.spd1_8.UseVisualStyleBackColor = true;
            this.spd1_8.Click += new System.EventHandler(this.spd1_8Click);
            // 
            // spd1_7
            // 
            this.spd1_7.AccessibleDescription = null;
            this.spd1_7.AccessibleName = null;
            resources.ApplyResources(this.spd1_7, "spd1_7");
            this.spd1_7.BackgroundImage = null;
            this.spd1_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_7.FlatAppearance.BorderSize = 0;
            this.spd1_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_7.Name = "spd1_7";
            this.tooltip.SetToolTip(this.spd1_7, resources.GetString("spd1_7.ToolTip"));
            this.spd1_7.UseVisualStyleBackColor = true;
            this.spd1_7.Click += new System.EventHandler(this.spd1_7Click);
            // 
            // spd1_6
            // 
            this.spd1_6.AccessibleDescription = null;
            this.spd1_6.AccessibleName = null;
            resources.ApplyResources(this.spd1_6, "spd1_6");
            this.spd1_6.BackgroundImage = null;
            this.spd1_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_6.FlatAppearance.BorderSize = 0;
            this.spd1_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_6.Name = "spd1_6";
            this.tooltip.SetToolTip(this.spd1_6, resources.GetString("spd1_6.ToolTip"));
            this.spd1_6.UseVisualStyleBackColor = true;
            this.spd1_6.Click += new System.EventHandler(this.spd1_6Click);
            // 
            // spd1_5
            // 
            this.spd1_5.AccessibleDescription = null;
            this.spd1_5.AccessibleName = null;
            resources.ApplyResources(this.spd1_5, "spd1_5");
            this.spd1_5.BackgroundImage = null;
            this.spd1_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_5.FlatAppearance.BorderSize = 0;
            this.spd1_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_5.Name = "spd1_5";
            this.tooltip.SetToolTip(this.spd1_5, resources.GetString("spd1_5.ToolTip"));
            this.spd1_5.UseVisualStyleBackColor = true;
            this.spd1_5.Click += new System.EventHandler(this.spd1_5Click);
            // 
            // spd1_4
            // 
            this.spd1_4.AccessibleDescription = null;
            this.spd1_4.AccessibleName = null;
            resources.ApplyResources(this.spd1_4, "spd1_4");
            this.spd1_4.BackgroundImage = null;
            this.spd1_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_4.FlatAppearance.BorderSize = 0;
            this.spd1_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_4.Name = "spd1_4";
            this.tooltip.SetToolTip(this.spd1_4, resources.GetString("spd1_4.ToolTip"));
            this.spd1_4.UseVisualStyleBackColor = true;
            this.spd1_4.Click += new System.EventHandler(this.spd1_4Click);
            // 
            // spd1_3
            // 
            this.spd1_3.AccessibleDescription = null;
            this.spd1_3.AccessibleName = null;
            resources.ApplyResources(this.spd1_3, "spd1_3");
            this.spd1_3.BackgroundImage = null;
            this.spd1_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_3.FlatAppearance.BorderSize = 0;
            this.spd1_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_3.Name = "spd1_3";
            this.tooltip.SetToolTip(this.spd1_3, resources.GetString("spd1_3.ToolTip"));
            this.spd1_3.UseVisualStyleBackColor = true;
            this.spd1_3.MouseCaptureChanged += new System.EventHandler(this.spd1_3Click);
            // 
            // spd1_2
            // 
            this.spd1_2.AccessibleDescription = null;
            this.spd1_2.AccessibleName = null;
            resources.ApplyResources(this.spd1_2, "spd1_2");
            this.spd1_2.BackgroundImage = null;
            this.spd1_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_2.FlatAppearance.BorderSize = 0;
            this.spd1_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_2.Name = "spd1_2";
            this.tooltip.SetToolTip(this.spd1_2, resources.GetString("spd1_2.ToolTip"));
            this.spd1_2.UseVisualStyleBackColor = true;
            this.spd1_2.Click += new System.EventHandler(this.spd1_2Click);
            // 
            // spd1_1
            // 
            this.spd1_1.AccessibleDescription = null;
            this.spd1_1.AccessibleName = null;
            resources.ApplyResources(this.spd1_1, "spd1_1");
            this.spd1_1.BackgroundImage = null;
            this.spd1_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_1.FlatAppearance.BorderSize = 0;
            this.spd1_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_1.Name = "spd1_1";
            this.tooltip.SetToolTip(this.spd1_1, resources.GetString("spd1_1.ToolTip"));
            this.spd1_1.UseVisualStyleBackColor = true;
            this.spd1_1.Click += new System.EventHandler(this.spd1_1Click);
            // 
            // spd1_0
            // 
            this.spd1_0.AccessibleDescription = null;
            this.spd1_0.AccessibleName = null;
            resources.ApplyResources(this.spd1_0, "spd1_0");
            this.spd1_0.BackgroundImage = null;
            this.spd1_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd1_0.FlatAppearance.BorderSize = 0;
            this.spd1_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd1_0.Name = "spd1_0";
            this.tooltip.SetToolTip(this.spd1_0, resources.GetString("spd1_0.ToolTip"));
            this.spd1_0.UseVisualStyleBackColor = true;
            this.spd1_0.Click += new System.EventHandler(this.spd1_0Click);
            // 
            // tpColi
            // 
            this.tpColi.AccessibleDescription = null;
            this.tpColi.AccessibleName = null;
            resources.ApplyResources(this.tpColi, "tpColi");
            this.tpColi.BackColor = System.Drawing.Color.Transparent;
            this.tpColi.BackgroundImage = null;
            this.tpColi.Controls.Add(this.gbColi);
            this.tpColi.Font = null;
            this.tpColi.Name = "tpColi";
            this.tooltip.SetToolTip(this.tpColi, resources.GetString("tpColi.ToolTip"));
            this.tpColi.UseVisualStyleBackColor = true;
            // 
            // gbColi
            // 
            this.gbColi.AccessibleDescription = null;
            this.gbColi.AccessibleName = null;
            resources.ApplyResources(this.gbColi, "gbColi");
            this.gbColi.BackgroundImage = null;
            this.gbColi.Controls.Add(this.spd2_6);
            this.gbColi.Controls.Add(this.spd2_5);
            this.gbColi.Controls.Add(this.spd2_4);
            this.gbColi.Controls.Add(this.spd2_3);
            this.gbColi.Controls.Add(this.spd2_2);
            this.gbColi.Controls.Add(this.spd2_1);
            this.gbColi.Controls.Add(this.spd2_0);
            this.gbColi.Font = null;
            this.gbColi.Name = "gbColi";
            this.gbColi.TabStop = false;
            this.tooltip.SetToolTip(this.gbColi, resources.GetString("gbColi.ToolTip"));
            // 
            // spd2_6
            // 
            this.spd2_6.AccessibleDescription = null;
            this.spd2_6.AccessibleName = null;
            resources.ApplyResources(this.spd2_6, "spd2_6");
            this.spd2_6.BackgroundImage = null;
            this.spd2_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_6.FlatAppearance.BorderSize = 0;
            this.spd2_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_6.Name = "spd2_6";
            this.spd2_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_6, resources.GetString("spd2_6.ToolTip"));
            this.spd2_6.UseVisualStyleBackColor = true;
            this.spd2_6.Click += new System.EventHandler(this.spd2_6Click);
            // 
            // spd2_5
            // 
            this.spd2_5.AccessibleDescription = null;
            this.spd2_5.AccessibleName = null;
            resources.ApplyResources(this.spd2_5, "spd2_5");
            this.spd2_5.BackgroundImage = null;
            this.spd2_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_5.FlatAppearance.BorderSize = 0;
            this.spd2_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_5.Name = "spd2_5";
            this.spd2_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_5, resources.GetString("spd2_5.ToolTip"));
            this.spd2_5.UseVisualStyleBackColor = true;
            this.spd2_5.Click += new System.EventHandler(this.spd2_5Click);
            // 
            // spd2_4
            // 
            this.spd2_4.AccessibleDescription = null;
            this.spd2_4.AccessibleName = null;
            resources.ApplyResources(this.spd2_4, "spd2_4");
            this.spd2_4.BackgroundImage = null;
            this.spd2_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_4.FlatAppearance.BorderSize = 0;
            this.spd2_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_4.Name = "spd2_4";
            this.spd2_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_4, resources.GetString("spd2_4.ToolTip"));
            this.spd2_4.UseVisualStyleBackColor = true;
            this.spd2_4.Click += new System.EventHandler(this.spd2_4Click);
            // 
            // spd2_3
            // 
            this.spd2_3.AccessibleDescription = null;
            this.spd2_3.AccessibleName = null;
            resources.ApplyResources(this.spd2_3, "spd2_3");
            this.spd2_3.BackgroundImage = null;
            this.spd2_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_3.FlatAppearance.BorderSize = 0;
            this.spd2_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_3.Name = "spd2_3";
            this.spd2_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_3, resources.GetString("spd2_3.ToolTip"));
            this.spd2_3.UseVisualStyleBackColor = true;
            this.spd2_3.Click += new System.EventHandler(this.spd2_3Click);
            // 
            // spd2_2
            // 
            this.spd2_2.AccessibleDescription = null;
            this.spd2_2.AccessibleName = null;
            resources.ApplyResources(this.spd2_2, "spd2_2");
            this.spd2_2.BackgroundImage = null;
            this.spd2_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_2.FlatAppearance.BorderSize = 0;
            this.spd2_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_2.Name = "spd2_2";
            this.spd2_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_2, resources.GetString("spd2_2.ToolTip"));
            this.spd2_2.UseVisualStyleBackColor = true;
            this.spd2_2.Click += new System.EventHandler(this.spd2_2Click);
            // 
            // spd2_1
            // 
            this.spd2_1.AccessibleDescription = null;
            this.spd2_1.AccessibleName = null;
            resources.ApplyResources(this.spd2_1, "spd2_1");
            this.spd2_1.BackgroundImage = null;
            this.spd2_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_1.FlatAppearance.BorderSize = 0;
            this.spd2_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_1.Name = "spd2_1";
            this.spd2_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_1, resources.GetString("spd2_1.ToolTip"));
            this.spd2_1.UseVisualStyleBackColor = true;
            this.spd2_1.Click += new System.EventHandler(this.spd2_1Click);
            // 
            // spd2_0
            // 
            this.spd2_0.AccessibleDescription = null;
            this.spd2_0.AccessibleName = null;
            resources.ApplyResources(this.spd2_0, "spd2_0");
            this.spd2_0.BackgroundImage = null;
            this.spd2_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd2_0.FlatAppearance.BorderSize = 0;
            this.spd2_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd2_0.Name = "spd2_0";
            this.spd2_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd2_0, resources.GetString("spd2_0.ToolTip"));
            this.spd2_0.UseVisualStyleBackColor = true;
            this.spd2_0.Click += new System.EventHandler(this.spd2_0Click);
            // 
            // tpArithmetic
            // 
            this.tpArithmetic.AccessibleDescription = null;
            this.tpArithmetic.AccessibleName = null;
            resources.ApplyResources(this.tpArithmetic, "tpArithmetic");
            this.tpArithmetic.BackColor = System.Drawing.Color.Transparent;
            this.tpArithmetic.BackgroundImage = null;
            this.tpArithmetic.Controls.Add(this.gbArithmetic);
            this.tpArithmetic.Font = null;
            this.tpArithmetic.Name = "tpArithmetic";
            this.tooltip.SetToolTip(this.tpArithmetic, resources.GetString("tpArithmetic.ToolTip"));
            this.tpArithmetic.UseVisualStyleBackColor = true;
            // 
            // gbArithmetic
            // 
            this.gbArithmetic.AccessibleDescription = null;
            this.gbArithmetic.AccessibleName = null;
            resources.ApplyResources(this.gbArithmetic, "gbArithmetic");
            this.gbArithmetic.BackgroundImage = null;
            this.gbArithmetic.Controls.Add(this.spd3_8);
            this.gbArithmetic.Controls.Add(this.spd3_7);
            this.gbArithmetic.Controls.Add(this.spd3_6);
            this.gbArithmetic.Controls.Add(this.spd3_5);
            this.gbArithmetic.Controls.Add(this.spd3_4);
            this.gbArithmetic.Controls.Add(this.spd3_3);
            this.gbArithmetic.Controls.Add(this.spd3_2);
            this.gbArithmetic.Controls.Add(this.spd3_1);
            this.gbArithmetic.Controls.Add(this.spd3_0);
            this.gbArithmetic.Font = null;
            this.gbArithmetic.Name = "gbArithmetic";
            this.gbArithmetic.TabStop = false;
            this.tooltip.SetToolTip(this.gbArithmetic, resources.GetString("gbArithmetic.ToolTip"));
            // 
            // spd3_8
            // 
            this.spd3_8.AccessibleDescription = null;
            this.spd3_8.AccessibleName = null;
            resources.ApplyResources(this.spd3_8, "spd3_8");
            this.spd3_8.BackgroundImage = null;
            this.spd3_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_8.FlatAppearance.BorderSize = 0;
            this.spd3_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_8.Name = "spd3_8";
            this.spd3_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_8, resources.GetString("spd3_8.ToolTip"));
            this.spd3_8.UseVisualStyleBackColor = true;
            this.spd3_8.Click += new System.EventHandler(this.spd3_8Click);
            // 
            // spd3_7
            // 
            this.spd3_7.AccessibleDescription = null;
            this.spd3_7.AccessibleName = null;
            resources.ApplyResources(this.spd3_7, "spd3_7");
            this.spd3_7.BackgroundImage = null;
            this.spd3_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_7.FlatAppearance.BorderSize = 0;
            this.spd3_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_7.Name = "spd3_7";
            this.spd3_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_7, resources.GetString("spd3_7.ToolTip"));
            this.spd3_7.UseVisualStyleBackColor = true;
            this.spd3_7.Click += new System.EventHandler(this.spd3_7Click);
            // 
            // spd3_6
            // 
            this.spd3_6.AccessibleDescription = null;
            this.spd3_6.AccessibleName = null;
            resources.ApplyResources(this.spd3_6, "spd3_6");
            this.spd3_6.BackgroundImage = null;
            this.spd3_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_6.FlatAppearance.BorderSize = 0;
            this.spd3_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_6.Name = "spd3_6";
            this.spd3_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_6, resources.GetString("spd3_6.ToolTip"));
            this.spd3_6.UseVisualStyleBackColor = true;
            this.spd3_6.Click += new System.EventHandler(this.spd3_6Click);
            // 
            // spd3_5
            // 
            this.spd3_5.AccessibleDescription = null;
            this.spd3_5.AccessibleName = null;
            resources.ApplyResources(this.spd3_5, "spd3_5");
            this.spd3_5.BackgroundImage = null;
            this.spd3_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_5.FlatAppearance.BorderSize = 0;
            this.spd3_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_5.Name = "spd3_5";
            this.spd3_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_5, resources.GetString("spd3_5.ToolTip"));
            this.spd3_5.UseVisualStyleBackColor = true;
            this.spd3_5.Click += new System.EventHandler(this.spd3_5Click);
            // 
            // spd3_4
            // 
            this.spd3_4.AccessibleDescription = null;
            this.spd3_4.AccessibleName = null;
            resources.ApplyResources(this.spd3_4, "spd3_4");
            this.spd3_4.BackgroundImage = null;
            this.spd3_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_4.FlatAppearance.BorderSize = 0;
            this.spd3_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_4.Name = "spd3_4";
            this.spd3_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_4, resources.GetString("spd3_4.ToolTip"));
            this.spd3_4.UseVisualStyleBackColor = true;
            this.spd3_4.Click += new System.EventHandler(this.spd3_4Click);
            // 
            // spd3_3
            // 
            this.spd3_3.AccessibleDescription = null;
            this.spd3_3.AccessibleName = null;
            resources.ApplyResources(this.spd3_3, "spd3_3");
            this.spd3_3.BackgroundImage = null;
            this.spd3_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_3.FlatAppearance.BorderSize = 0;
            this.spd3_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_3.Name = "spd3_3";
            this.spd3_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_3, resources.GetString("spd3_3.ToolTip"));
            this.spd3_3.UseVisualStyleBackColor = true;
            this.spd3_3.Click += new System.EventHandler(this.spd3_3Click);
            // 
            // spd3_2
            // 
            this.spd3_2.AccessibleDescription = null;
            this.spd3_2.AccessibleName = null;
            resources.ApplyResources(this.spd3_2, "spd3_2");
            this.spd3_2.BackgroundImage = null;
            this.spd3_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_2.FlatAppearance.BorderSize = 0;
            this.spd3_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_2.Name = "spd3_2";
            this.spd3_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_2, resources.GetString("spd3_2.ToolTip"));
            this.spd3_2.UseVisualStyleBackColor = true;
            this.spd3_2.Click += new System.EventHandler(this.spd3_2Click);
            // 
            // spd3_1
            // 
            this.spd3_1.AccessibleDescription = null;
            this.spd3_1.AccessibleName = null;
            resources.ApplyResources(this.spd3_1, "spd3_1");
            this.spd3_1.BackgroundImage = null;
            this.spd3_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_1.FlatAppearance.BorderSize = 0;
            this.spd3_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_1.Name = "spd3_1";
            this.spd3_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_1, resources.GetString("spd3_1.ToolTip"));
            this.spd3_1.UseVisualStyleBackColor = true;
            this.spd3_1.Click += new System.EventHandler(this.spd3_1Click);
            // 
            // spd3_0
            // 
            this.spd3_0.AccessibleDescription = null;
            this.spd3_0.AccessibleName = null;
            resources.ApplyResources(this.spd3_0, "spd3_0");
            this.spd3_0.BackgroundImage = null;
            this.spd3_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd3_0.FlatAppearance.BorderSize = 0;
            this.spd3_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd3_0.Name = "spd3_0";
            this.spd3_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd3_0, resources.GetString("spd3_0.ToolTip"));
            this.spd3_0.UseVisualStyleBackColor = true;
            this.spd3_0.Click += new System.EventHandler(this.spd3_0Click);
            // 
            // tpCompare
            // 
            this.tpCompare.AccessibleDescription = null;
            this.tpCompare.AccessibleName = null;
            resources.ApplyResources(this.tpCompare, "tpCompare");
            this.tpCompare.BackColor = System.Drawing.Color.Transparent;
            this.tpCompare.BackgroundImage = null;
            this.tpCompare.Controls.Add(this.gbCompare);
            this.tpCompare.Font = null;
            this.tpCompare.Name = "tpCompare";
            this.tooltip.SetToolTip(this.tpCompare, resources.GetString("tpCompare.ToolTip"));
            this.tpCompare.UseVisualStyleBackColor = true;
            // 
            // gbCompare
            // 
            this.gbCompare.AccessibleDescription = null;
            this.gbCompare.AccessibleName = null;
            resources.ApplyResources(this.gbCompare, "gbCompare");
            this.gbCompare.BackgroundImage = null;
            this.gbCompare.Controls.Add(this.spd4_6);
            this.gbCompare.Controls.Add(this.spd4_5);
            this.gbCompare.Controls.Add(this.spd4_4);
            this.gbCompare.Controls.Add(this.spd4_3);
            this.gbCompare.Controls.Add(this.spd4_2);
            this.gbCompare.Controls.Add(this.spd4_1);
            this.gbCompare.Controls.Add(this.spd4_0);
            this.gbCompare.Font = null;
            this.gbCompare.Name = "gbCompare";
            this.gbCompare.TabStop = false;
            this.tooltip.SetToolTip(this.gbCompare, resources.GetString("gbCompare.ToolTip"));
            // 
            // spd4_6
            // 
            this.spd4_6.AccessibleDescription = null;
            this.spd4_6.AccessibleName = null;
            resources.ApplyResources(this.spd4_6, "spd4_6");
            this.spd4_6.BackgroundImage = null;
            this.spd4_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_6.FlatAppearance.BorderSize = 0;
            this.spd4_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_6.Name = "spd4_6";
            this.spd4_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_6, resources.GetString("spd4_6.ToolTip"));
            this.spd4_6.UseVisualStyleBackColor = true;
            this.spd4_6.Click += new System.EventHandler(this.spd4_6Click);
            // 
            // spd4_5
            // 
            this.spd4_5.AccessibleDescription = null;
            this.spd4_5.AccessibleName = null;
            resources.ApplyResources(this.spd4_5, "spd4_5");
            this.spd4_5.BackgroundImage = null;
            this.spd4_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_5.FlatAppearance.BorderSize = 0;
            this.spd4_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_5.Name = "spd4_5";
            this.spd4_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_5, resources.GetString("spd4_5.ToolTip"));
            this.spd4_5.UseVisualStyleBackColor = true;
            this.spd4_5.Click += new System.EventHandler(this.spd4_5Click);
            // 
            // spd4_4
            // 
            this.spd4_4.AccessibleDescription = null;
            this.spd4_4.AccessibleName = null;
            resources.ApplyResources(this.spd4_4, "spd4_4");
            this.spd4_4.BackgroundImage = null;
            this.spd4_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_4.FlatAppearance.BorderSize = 0;
            this.spd4_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_4.Name = "spd4_4";
            this.spd4_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_4, resources.GetString("spd4_4.ToolTip"));
            this.spd4_4.UseVisualStyleBackColor = true;
            this.spd4_4.Click += new System.EventHandler(this.spd4_4Click);
            // 
            // spd4_3
            // 
            this.spd4_3.AccessibleDescription = null;
            this.spd4_3.AccessibleName = null;
            resources.ApplyResources(this.spd4_3, "spd4_3");
            this.spd4_3.BackgroundImage = null;
            this.spd4_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_3.FlatAppearance.BorderSize = 0;
            this.spd4_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_3.Name = "spd4_3";
            this.spd4_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_3, resources.GetString("spd4_3.ToolTip"));
            this.spd4_3.UseVisualStyleBackColor = true;
            this.spd4_3.Click += new System.EventHandler(this.spd4_3Click);
            // 
            // spd4_2
            // 
            this.spd4_2.AccessibleDescription = null;
            this.spd4_2.AccessibleName = null;
            resources.ApplyResources(this.spd4_2, "spd4_2");
            this.spd4_2.BackgroundImage = null;
            this.spd4_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_2.FlatAppearance.BorderSize = 0;
            this.spd4_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_2.Name = "spd4_2";
            this.spd4_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_2, resources.GetString("spd4_2.ToolTip"));
            this.spd4_2.UseVisualStyleBackColor = true;
            this.spd4_2.Click += new System.EventHandler(this.spd4_2Click);
            // 
            // spd4_1
            // 
            this.spd4_1.AccessibleDescription = null;
            this.spd4_1.AccessibleName = null;
            resources.ApplyResources(this.spd4_1, "spd4_1");
            this.spd4_1.BackgroundImage = null;
            this.spd4_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_1.FlatAppearance.BorderSize = 0;
            this.spd4_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_1.Name = "spd4_1";
            this.spd4_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_1, resources.GetString("spd4_1.ToolTip"));
            this.spd4_1.UseVisualStyleBackColor = true;
            this.spd4_1.Click += new System.EventHandler(this.spd4_1Click);
            // 
            // spd4_0
            // 
            this.spd4_0.AccessibleDescription = null;
            this.spd4_0.AccessibleName = null;
            resources.ApplyResources(this.spd4_0, "spd4_0");
            this.spd4_0.BackgroundImage = null;
            this.spd4_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd4_0.FlatAppearance.BorderSize = 0;
            this.spd4_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd4_0.Name = "spd4_0";
            this.spd4_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd4_0, resources.GetString("spd4_0.ToolTip"));
            this.spd4_0.UseVisualStyleBackColor = true;
            this.spd4_0.Click += new System.EventHandler(this.spd4_0Click);
            // 
            // tpMove
            // 
            this.tpMove.AccessibleDescription = null;
            this.tpMove.AccessibleName = null;
            resources.ApplyResources(this.tpMove, "tpMove");
            this.tpMove.BackColor = System.Drawing.Color.Transparent;
            this.tpMove.BackgroundImage = null;
            this.tpMove.Controls.Add(this.gbMove);
            this.tpMove.Font = null;
            this.tpMove.Name = "tpMove";
            this.tooltip.SetToolTip(this.tpMove, resources.GetString("tpMove.ToolTip"));
            this.tpMove.UseVisualStyleBackColor = true;
            // 
            // gbMove
            // 
            this.gbMove.AccessibleDescription = null;
            this.gbMove.AccessibleName = null;
            resources.ApplyResources(this.gbMove, "gbMove");
            this.gbMove.BackgroundImage = null;
            this.gbMove.Controls.Add(this.spd5_2);
            this.gbMove.Controls.Add(this.spd5_1);
            this.gbMove.Controls.Add(this.spd5_0);
            this.gbMove.Font = null;
            this.gbMove.Name = "gbMove";
            this.gbMove.TabStop = false;
            this.tooltip.SetToolTip(this.gbMove, resources.GetString("gbMove.ToolTip"));
            // 
            // spd5_2
            // 
            this.spd5_2.AccessibleDescription = null;
            this.spd5_2.AccessibleName = null;
            resources.ApplyResources(this.spd5_2, "spd5_2");
            this.spd5_2.BackgroundImage = null;
            this.spd5_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_2.FlatAppearance.BorderSize = 0;
            this.spd5_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_2.Name = "spd5_2";
            this.spd5_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd5_2, resources.GetString("spd5_2.ToolTip"));
            this.spd5_2.UseVisualStyleBackColor = true;
            this.spd5_2.Click += new System.EventHandler(this.spd5_2Click);
            // 
            // spd5_1
            // 
            this.spd5_1.AccessibleDescription = null;
            this.spd5_1.AccessibleName = null;
            resources.ApplyResources(this.spd5_1, "spd5_1");
            this.spd5_1.BackgroundImage = null;
            this.spd5_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_1.FlatAppearance.BorderSize = 0;
            this.spd5_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_1.Name = "spd5_1";
            this.spd5_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd5_1, resources.GetString("spd5_1.ToolTip"));
            this.spd5_1.UseVisualStyleBackColor = true;
            this.spd5_1.Click += new System.EventHandler(this.spd5_1Click);
            // 
            // spd5_0
            // 
            this.spd5_0.AccessibleDescription = null;
            this.spd5_0.AccessibleName = null;
            resources.ApplyResources(this.spd5_0, "spd5_0");
            this.spd5_0.BackgroundImage = null;
            this.spd5_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd5_0.FlatAppearance.BorderSize = 0;
            this.spd5_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd5_0.Name = "spd5_0";
            this.spd5_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd5_0, resources.GetString("spd5_0.ToolTip"));
            this.spd5_0.UseVisualStyleBackColor = true;
            this.spd5_0.Click += new System.EventHandler(this.spd5_0Click);
            // 
            // tpLogic
            // 
            this.tpLogic.AccessibleDescription = null;
            this.tpLogic.AccessibleName = null;
            resources.ApplyResources(this.tpLogic, "tpLogic");
            this.tpLogic.BackColor = System.Drawing.Color.Transparent;
            this.tpLogic.BackgroundImage = null;
            this.tpLogic.Controls.Add(this.gbLogic);
            this.tpLogic.Font = null;
            this.tpLogic.Name = "tpLogic";
            this.tooltip.SetToolTip(this.tpLogic, resources.GetString("tpLogic.ToolTip"));
            this.tpLogic.UseVisualStyleBackColor = true;
            // 
            // gbLogic
            // 
            this.gbLogic.AccessibleDescription = null;
            this.gbLogic.AccessibleName = null;
            resources.ApplyResources(this.gbLogic, "gbLogic");
            this.gbLogic.BackgroundImage = null;
            this.gbLogic.Controls.Add(this.spd6_6);
            this.gbLogic.Controls.Add(this.spd6_5);
            this.gbLogic.Controls.Add(this.spd6_4);
            this.gbLogic.Controls.Add(this.spd6_3);
            this.gbLogic.Controls.Add(this.spd6_2);
            this.gbLogic.Controls.Add(this.spd6_1);
            this.gbLogic.Controls.Add(this.spd6_0);
            this.gbLogic.Font = null;
            this.gbLogic.Name = "gbLogic";
            this.gbLogic.TabStop = false;
            this.tooltip.SetToolTip(this.gbLogic, resources.GetString("gbLogic.ToolTip"));
            // 
            // spd6_6
            // 
            this.spd6_6.AccessibleDescription = null;
            this.spd6_6.AccessibleName = null;
            resources.ApplyResources(this.spd6_6, "spd6_6");
            this.spd6_6.BackgroundImage = null;
            this.spd6_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_6.FlatAppearance.BorderSize = 0;
            this.spd6_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_6.Name = "spd6_6";
            this.spd6_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_6, resources.GetString("spd6_6.ToolTip"));
            this.spd6_6.UseVisualStyleBackColor = true;
            this.spd6_6.Click += new System.EventHandler(this.spd6_6Click);
            // 
            // spd6_5
            // 
            this.spd6_5.AccessibleDescription = null;
            this.spd6_5.AccessibleName = null;
            resources.ApplyResources(this.spd6_5, "spd6_5");
            this.spd6_5.BackgroundImage = null;
            this.spd6_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_5.FlatAppearance.BorderSize = 0;
            this.spd6_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_5.Name = "spd6_5";
            this.spd6_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_5, resources.GetString("spd6_5.ToolTip"));
            this.spd6_5.UseVisualStyleBackColor = true;
            this.spd6_5.Click += new System.EventHandler(this.spd6_5Click);
            // 
            // spd6_4
            // 
            this.spd6_4.AccessibleDescription = null;
            this.spd6_4.AccessibleName = null;
            resources.ApplyResources(this.spd6_4, "spd6_4");
            this.spd6_4.BackgroundImage = null;
            this.spd6_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_4.FlatAppearance.BorderSize = 0;
            this.spd6_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_4.Name = "spd6_4";
            this.spd6_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_4, resources.GetString("spd6_4.ToolTip"));
            this.spd6_4.UseVisualStyleBackColor = true;
            this.spd6_4.Click += new System.EventHandler(this.spd6_4Click);
            // 
            // spd6_3
            // 
            this.spd6_3.AccessibleDescription = null;
            this.spd6_3.AccessibleName = null;
            resources.ApplyResources(this.spd6_3, "spd6_3");
            this.spd6_3.BackgroundImage = null;
            this.spd6_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_3.FlatAppearance.BorderSize = 0;
            this.spd6_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_3.Name = "spd6_3";
            this.spd6_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_3, resources.GetString("spd6_3.ToolTip"));
            this.spd6_3.UseVisualStyleBackColor = true;
            this.spd6_3.Click += new System.EventHandler(this.spd6_3Click);
            // 
            // spd6_2
            // 
            this.spd6_2.AccessibleDescription = null;
            this.spd6_2.AccessibleName = null;
            resources.ApplyResources(this.spd6_2, "spd6_2");
            this.spd6_2.BackgroundImage = null;
            this.spd6_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_2.FlatAppearance.BorderSize = 0;
            this.spd6_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_2.Name = "spd6_2";
            this.spd6_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_2, resources.GetString("spd6_2.ToolTip"));
            this.spd6_2.UseVisualStyleBackColor = true;
            this.spd6_2.Click += new System.EventHandler(this.spd6_2Click);
            // 
            // spd6_1
            // 
            this.spd6_1.AccessibleDescription = null;
            this.spd6_1.AccessibleName = null;
            resources.ApplyResources(this.spd6_1, "spd6_1");
            this.spd6_1.BackgroundImage = null;
            this.spd6_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_1.FlatAppearance.BorderSize = 0;
            this.spd6_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_1.Name = "spd6_1";
            this.spd6_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_1, resources.GetString("spd6_1.ToolTip"));
            this.spd6_1.UseVisualStyleBackColor = true;
            this.spd6_1.Click += new System.EventHandler(this.spd6_1Click);
            // 
            // spd6_0
            // 
            this.spd6_0.AccessibleDescription = null;
            this.spd6_0.AccessibleName = null;
            resources.ApplyResources(this.spd6_0, "spd6_0");
            this.spd6_0.BackgroundImage = null;
            this.spd6_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd6_0.FlatAppearance.BorderSize = 0;
            this.spd6_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd6_0.Name = "spd6_0";
            this.spd6_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd6_0, resources.GetString("spd6_0.ToolTip"));
            this.spd6_0.UseVisualStyleBackColor = true;
            this.spd6_0.Click += new System.EventHandler(this.spd6_0Click);
            // 
            // tpTimer
            // 
            this.tpTimer.AccessibleDescription = null;
            this.tpTimer.AccessibleName = null;
            resources.ApplyResources(this.tpTimer, "tpTimer");
            this.tpTimer.BackColor = System.Drawing.Color.Transparent;
            this.tpTimer.BackgroundImage = null;
            this.tpTimer.Controls.Add(this.gbTimer);
            this.tpTimer.Font = null;
            this.tpTimer.Name = "tpTimer";
            this.tooltip.SetToolTip(this.tpTimer, resources.GetString("tpTimer.ToolTip"));
            this.tpTimer.UseVisualStyleBackColor = true;
            // 
            // gbTimer
            // 
            this.gbTimer.AccessibleDescription = null;
            this.gbTimer.AccessibleName = null;
            resources.ApplyResources(this.gbTimer, "gbTimer");
            this.gbTimer.BackgroundImage = null;
            this.gbTimer.Controls.Add(this.spd7_8);
            this.gbTimer.Controls.Add(this.spd7_7);
            this.gbTimer.Controls.Add(this.spd7_6);
            this.gbTimer.Controls.Add(this.spd7_5);
            this.gbTimer.Controls.Add(this.spd7_4);
            this.gbTimer.Controls.Add(this.spd7_3);
            this.gbTimer.Controls.Add(this.spd7_2);
            this.gbTimer.Controls.Add(this.spd7_1);
            this.gbTimer.Controls.Add(this.spd7_0);
            this.gbTimer.Font = null;
            this.gbTimer.Name = "gbTimer";
            this.gbTimer.TabStop = false;
            this.tooltip.SetToolTip(this.gbTimer, resources.GetString("gbTimer.ToolTip"));
            // 
            // spd7_8
            // 
            this.spd7_8.AccessibleDescription = null;
            this.spd7_8.AccessibleName = null;
            resources.ApplyResources(this.spd7_8, "spd7_8");
            this.spd7_8.BackgroundImage = null;
            this.spd7_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_8.FlatAppearance.BorderSize = 0;
            this.spd7_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_8.Name = "spd7_8";
            this.spd7_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_8, resources.GetString("spd7_8.ToolTip"));
            this.spd7_8.UseVisualStyleBackColor = true;
            this.spd7_8.Click += new System.EventHandler(this.spd7_8Click);
            // 
            // spd7_7
            // 
            this.spd7_7.AccessibleDescription = null;
            this.spd7_7.AccessibleName = null;
            resources.ApplyResources(this.spd7_7, "spd7_7");
            this.spd7_7.BackgroundImage = null;
            this.spd7_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_7.FlatAppearance.BorderSize = 0;
            this.spd7_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_7.Name = "spd7_7";
            this.spd7_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_7, resources.GetString("spd7_7.ToolTip"));
            this.spd7_7.UseVisualStyleBackColor = true;
            this.spd7_7.Click += new System.EventHandler(this.spd7_7Click);
            // 
            // spd7_6
            // 
            this.spd7_6.AccessibleDescription = null;
            this.spd7_6.AccessibleName = null;
            resources.ApplyResources(this.spd7_6, "spd7_6");
            this.spd7_6.BackgroundImage = null;
            this.spd7_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_6.FlatAppearance.BorderSize = 0;
            this.spd7_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_6.Name = "spd7_6";
            this.spd7_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_6, resources.GetString("spd7_6.ToolTip"));
            this.spd7_6.UseVisualStyleBackColor = true;
            this.spd7_6.Click += new System.EventHandler(this.spd7_6Click);
            // 
            // spd7_5
            // 
            this.spd7_5.AccessibleDescription = null;
            this.spd7_5.AccessibleName = null;
            resources.ApplyResources(this.spd7_5, "spd7_5");
            this.spd7_5.BackgroundImage = null;
            this.spd7_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_5.FlatAppearance.BorderSize = 0;
            this.spd7_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_5.Name = "spd7_5";
            this.spd7_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_5, resources.GetString("spd7_5.ToolTip"));
            this.spd7_5.UseVisualStyleBackColor = true;
            this.spd7_5.Click += new System.EventHandler(this.spd7_5Click);
            // 
            // spd7_4
            // 
            this.spd7_4.AccessibleDescription = null;
            this.spd7_4.AccessibleName = null;
            resources.ApplyResources(this.spd7_4, "spd7_4");
            this.spd7_4.BackgroundImage = null;
            this.spd7_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_4.FlatAppearance.BorderSize = 0;
            this.spd7_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_4.Name = "spd7_4";
            this.spd7_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_4, resources.GetString("spd7_4.ToolTip"));
            this.spd7_4.UseVisualStyleBackColor = true;
            this.spd7_4.Click += new System.EventHandler(this.spd7_4Click);
            // 
            // spd7_3
            // 
            this.spd7_3.AccessibleDescription = null;
            this.spd7_3.AccessibleName = null;
            resources.ApplyResources(this.spd7_3, "spd7_3");
            this.spd7_3.BackgroundImage = null;
            this.spd7_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_3.FlatAppearance.BorderSize = 0;
            this.spd7_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_3.Name = "spd7_3";
            this.spd7_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_3, resources.GetString("spd7_3.ToolTip"));
            this.spd7_3.UseVisualStyleBackColor = true;
            this.spd7_3.Click += new System.EventHandler(this.spd7_3Click);
            // 
            // spd7_2
            // 
            this.spd7_2.AccessibleDescription = null;
            this.spd7_2.AccessibleName = null;
            resources.ApplyResources(this.spd7_2, "spd7_2");
            this.spd7_2.BackgroundImage = null;
            this.spd7_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_2.FlatAppearance.BorderSize = 0;
            this.spd7_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_2.Name = "spd7_2";
            this.spd7_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_2, resources.GetString("spd7_2.ToolTip"));
            this.spd7_2.UseVisualStyleBackColor = true;
            this.spd7_2.Click += new System.EventHandler(this.spd7_2Click);
            // 
            // spd7_1
            // 
            this.spd7_1.AccessibleDescription = null;
            this.spd7_1.AccessibleName = null;
            resources.ApplyResources(this.spd7_1, "spd7_1");
            this.spd7_1.BackgroundImage = null;
            this.spd7_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_1.FlatAppearance.BorderSize = 0;
            this.spd7_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_1.Name = "spd7_1";
            this.spd7_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_1, resources.GetString("spd7_1.ToolTip"));
            this.spd7_1.UseVisualStyleBackColor = true;
            this.spd7_1.Click += new System.EventHandler(this.spd7_1Click);
            // 
            // spd7_0
            // 
            this.spd7_0.AccessibleDescription = null;
            this.spd7_0.AccessibleName = null;
            resources.ApplyResources(this.spd7_0, "spd7_0");
            this.spd7_0.BackgroundImage = null;
            this.spd7_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd7_0.FlatAppearance.BorderSize = 0;
            this.spd7_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd7_0.Name = "spd7_0";
            this.spd7_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd7_0, resources.GetString("spd7_0.ToolTip"));
            this.spd7_0.UseVisualStyleBackColor = true;
            this.spd7_0.Click += new System.EventHandler(this.spd7_0Click);
            // 
            // tpCounter
            // 
            this.tpCounter.AccessibleDescription = null;
            this.tpCounter.AccessibleName = null;
            resources.ApplyResources(this.tpCounter, "tpCounter");
            this.tpCounter.BackColor = System.Drawing.Color.Transparent;
            this.tpCounter.BackgroundImage = null;
            this.tpCounter.Controls.Add(this.gbCounter);
            this.tpCounter.Font = null;
            this.tpCounter.Name = "tpCounter";
            this.tooltip.SetToolTip(this.tpCounter, resources.GetString("tpCounter.ToolTip"));
            this.tpCounter.UseVisualStyleBackColor = true;
            // 
            // gbCounter
            // 
            this.gbCounter.AccessibleDescription = null;
            this.gbCounter.AccessibleName = null;
            resources.ApplyResources(this.gbCounter, "gbCounter");
            this.gbCounter.BackgroundImage = null;
            this.gbCounter.Controls.Add(this.spd8_10);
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
            this.gbCounter.Font = null;
            this.gbCounter.Name = "gbCounter";
            this.gbCounter.TabStop = false;
            this.tooltip.SetToolTip(this.gbCounter, resources.GetString("gbCounter.ToolTip"));
            // 
            // spd8_10
            // 
            this.spd8_10.AccessibleDescription = null;
            this.spd8_10.AccessibleName = null;
            resources.ApplyResources(this.spd8_10, "spd8_10");
            this.spd8_10.BackgroundImage = null;
            this.spd8_10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_10.FlatAppearance.BorderSize = 0;
            this.spd8_10.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_10.Name = "spd8_10";
            this.spd8_10.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_10, resources.GetString("spd8_10.ToolTip"));
            this.spd8_10.UseVisualStyleBackColor = true;
            this.spd8_10.Click += new System.EventHandler(this.spd8_10Click);
            // 
            // spd8_9
            // 
            this.spd8_9.AccessibleDescription = null;
            this.spd8_9.AccessibleName = null;
            resources.ApplyResources(this.spd8_9, "spd8_9");
            this.spd8_9.BackgroundImage = null;
            this.spd8_9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_9.FlatAppearance.BorderSize = 0;
            this.spd8_9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_9.Name = "spd8_9";
            this.spd8_9.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_9, resources.GetString("spd8_9.ToolTip"));
            this.spd8_9.UseVisualStyleBackColor = true;
            this.spd8_9.Click += new System.EventHandler(this.spd8_9Click);
            // 
            // spd8_8
            // 
            this.spd8_8.AccessibleDescription = null;
            this.spd8_8.AccessibleName = null;
            resources.ApplyResources(this.spd8_8, "spd8_8");
            this.spd8_8.BackgroundImage = null;
            this.spd8_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_8.FlatAppearance.BorderSize = 0;
            this.spd8_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_8.Name = "spd8_8";
            this.spd8_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_8, resources.GetString("spd8_8.ToolTip"));
            this.spd8_8.UseVisualStyleBackColor = true;
            this.spd8_8.Click += new System.EventHandler(this.spd8_8Click);
            // 
            // spd8_7
            // 
            this.spd8_7.AccessibleDescription = null;
            this.spd8_7.AccessibleName = null;
            resources.ApplyResources(this.spd8_7, "spd8_7");
            this.spd8_7.BackgroundImage = null;
            this.spd8_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_7.FlatAppearance.BorderSize = 0;
            this.spd8_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_7.Name = "spd8_7";
            this.spd8_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_7, resources.GetString("spd8_7.ToolTip"));
            this.spd8_7.UseVisualStyleBackColor = true;
            this.spd8_7.Click += new System.EventHandler(this.spd8_7Click);
            // 
            // spd8_6
            // 
            this.spd8_6.AccessibleDescription = null;
            this.spd8_6.AccessibleName = null;
            resources.ApplyResources(this.spd8_6, "spd8_6");
            this.spd8_6.BackgroundImage = null;
            this.spd8_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_6.FlatAppearance.BorderSize = 0;
            this.spd8_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_6.Name = "spd8_6";
            this.spd8_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_6, resources.GetString("spd8_6.ToolTip"));
            this.spd8_6.UseVisualStyleBackColor = true;
            this.spd8_6.Click += new System.EventHandler(this.spd8_6Click);
            // 
            // spd8_5
            // 
            this.spd8_5.AccessibleDescription = null;
            this.spd8_5.AccessibleName = null;
            resources.ApplyResources(this.spd8_5, "spd8_5");
            this.spd8_5.BackgroundImage = null;
            this.spd8_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_5.FlatAppearance.BorderSize = 0;
            this.spd8_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_5.Name = "spd8_5";
            this.spd8_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_5, resources.GetString("spd8_5.ToolTip"));
            this.spd8_5.UseVisualStyleBackColor = true;
            this.spd8_5.Click += new System.EventHandler(this.spd8_5Click);
            // 
            // spd8_4
            // 
            this.spd8_4.AccessibleDescription = null;
            this.spd8_4.AccessibleName = null;
            resources.ApplyResources(this.spd8_4, "spd8_4");
            this.spd8_4.BackgroundImage = null;
            this.spd8_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_4.FlatAppearance.BorderSize = 0;
            this.spd8_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_4.Name = "spd8_4";
            this.spd8_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_4, resources.GetString("spd8_4.ToolTip"));
            this.spd8_4.UseVisualStyleBackColor = true;
            this.spd8_4.Click += new System.EventHandler(this.spd8_4Click);
            // 
            // spd8_3
            // 
            this.spd8_3.AccessibleDescription = null;
            this.spd8_3.AccessibleName = null;
            resources.ApplyResources(this.spd8_3, "spd8_3");
            this.spd8_3.BackgroundImage = null;
            this.spd8_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_3.FlatAppearance.BorderSize = 0;
            this.spd8_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_3.Name = "spd8_3";
            this.spd8_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_3, resources.GetString("spd8_3.ToolTip"));
            this.spd8_3.UseVisualStyleBackColor = true;
            this.spd8_3.Click += new System.EventHandler(this.spd8_3Click);
            // 
            // spd8_2
            // 
            this.spd8_2.AccessibleDescription = null;
            this.spd8_2.AccessibleName = null;
            resources.ApplyResources(this.spd8_2, "spd8_2");
            this.spd8_2.BackgroundImage = null;
            this.spd8_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_2.FlatAppearance.BorderSize = 0;
            this.spd8_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_2.Name = "spd8_2";
            this.spd8_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_2, resources.GetString("spd8_2.ToolTip"));
            this.spd8_2.UseVisualStyleBackColor = true;
            this.spd8_2.Click += new System.EventHandler(this.spd8_2Click);
            // 
            // spd8_1
            // 
            this.spd8_1.AccessibleDescription = null;
            this.spd8_1.AccessibleName = null;
            resources.ApplyResources(this.spd8_1, "spd8_1");
            this.spd8_1.BackgroundImage = null;
            this.spd8_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_1.FlatAppearance.BorderSize = 0;
            this.spd8_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_1.Name = "spd8_1";
            this.spd8_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_1, resources.GetString("spd8_1.ToolTip"));
            this.spd8_1.UseVisualStyleBackColor = true;
            this.spd8_1.Click += new System.EventHandler(this.spd8_1Click);
            // 
            // spd8_0
            // 
            this.spd8_0.AccessibleDescription = null;
            this.spd8_0.AccessibleName = null;
            resources.ApplyResources(this.spd8_0, "spd8_0");
            this.spd8_0.BackgroundImage = null;
            this.spd8_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd8_0.FlatAppearance.BorderSize = 0;
            this.spd8_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd8_0.Name = "spd8_0";
            this.spd8_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd8_0, resources.GetString("spd8_0.ToolTip"));
            this.spd8_0.UseVisualStyleBackColor = true;
            this.spd8_0.Click += new System.EventHandler(this.spd8_0Click);
            // 
            // tpFlow
            // 
            this.tpFlow.AccessibleDescription = null;
            this.tpFlow.AccessibleName = null;
            resources.ApplyResources(this.tpFlow, "tpFlow");
            this.tpFlow.BackColor = System.Drawing.Color.Transparent;
            this.tpFlow.BackgroundImage = null;
            this.tpFlow.Controls.Add(this.gbFlow);
            this.tpFlow.Font = null;
            this.tpFlow.Name = "tpFlow";
            this.tooltip.SetToolTip(this.tpFlow, resources.GetString("tpFlow.ToolTip"));
            this.tpFlow.UseVisualStyleBackColor = true;
            // 
            // gbFlow
            // 
            this.gbFlow.AccessibleDescription = null;
            this.gbFlow.AccessibleName = null;
            resources.ApplyResources(this.gbFlow, "gbFlow");
            this.gbFlow.BackgroundImage = null;
            this.gbFlow.Controls.Add(this.spd9_6);
            this.gbFlow.Controls.Add(this.spd9_5);
            this.gbFlow.Controls.Add(this.spd9_4);
            this.gbFlow.Controls.Add(this.spd9_3);
            this.gbFlow.Controls.Add(this.spd9_2);
            this.gbFlow.Controls.Add(this.spd9_1);
            this.gbFlow.Controls.Add(this.spd9_0);
            this.gbFlow.Font = null;
            this.gbFlow.Name = "gbFlow";
            this.gbFlow.TabStop = false;
            this.tooltip.SetToolTip(this.gbFlow, resources.GetString("gbFlow.ToolTip"));
            // 
            // spd9_6
            // 
            this.spd9_6.AccessibleDescription = null;
            this.spd9_6.AccessibleName = null;
            resources.ApplyResources(this.spd9_6, "spd9_6");
            this.spd9_6.BackgroundImage = null;
            this.spd9_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_6.FlatAppearance.BorderSize = 0;
            this.spd9_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_6.Name = "spd9_6";
            this.spd9_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_6, resources.GetString("spd9_6.ToolTip"));
            this.spd9_6.UseVisualStyleBackColor = true;
            this.spd9_6.Click += new System.EventHandler(this.spd9_6Click);
            // 
            // spd9_5
            // 
            this.spd9_5.AccessibleDescription = null;
            this.spd9_5.AccessibleName = null;
            resources.ApplyResources(this.spd9_5, "spd9_5");
            this.spd9_5.BackgroundImage = null;
            this.spd9_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_5.FlatAppearance.BorderSize = 0;
            this.spd9_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_5.Name = "spd9_5";
            this.spd9_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_5, resources.GetString("spd9_5.ToolTip"));
            this.spd9_5.UseVisualStyleBackColor = true;
            this.spd9_5.Click += new System.EventHandler(this.spd9_5Click);
            // 
            // spd9_4
            // 
            this.spd9_4.AccessibleDescription = null;
            this.spd9_4.AccessibleName = null;
            resources.ApplyResources(this.spd9_4, "spd9_4");
            this.spd9_4.BackgroundImage = null;
            this.spd9_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_4.FlatAppearance.BorderSize = 0;
            this.spd9_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_4.Name = "spd9_4";
            this.spd9_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_4, resources.GetString("spd9_4.ToolTip"));
            this.spd9_4.UseVisualStyleBackColor = true;
            this.spd9_4.Click += new System.EventHandler(this.spd9_4Click);
            // 
            // spd9_3
            // 
            this.spd9_3.AccessibleDescription = null;
            this.spd9_3.AccessibleName = null;
            resources.ApplyResources(this.spd9_3, "spd9_3");
            this.spd9_3.BackgroundImage = null;
            this.spd9_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_3.FlatAppearance.BorderSize = 0;
            this.spd9_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_3.Name = "spd9_3";
            this.spd9_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_3, resources.GetString("spd9_3.ToolTip"));
            this.spd9_3.UseVisualStyleBackColor = true;
            this.spd9_3.Click += new System.EventHandler(this.spd9_3Click);
            // 
            // spd9_2
            // 
            this.spd9_2.AccessibleDescription = null;
            this.spd9_2.AccessibleName = null;
            resources.ApplyResources(this.spd9_2, "spd9_2");
            this.spd9_2.BackgroundImage = null;
            this.spd9_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_2.FlatAppearance.BorderSize = 0;
            this.spd9_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_2.Name = "spd9_2";
            this.spd9_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_2, resources.GetString("spd9_2.ToolTip"));
            this.spd9_2.UseVisualStyleBackColor = true;
            this.spd9_2.Click += new System.EventHandler(this.spd9_2Click);
            // 
            // spd9_1
            // 
            this.spd9_1.AccessibleDescription = null;
            this.spd9_1.AccessibleName = null;
            resources.ApplyResources(this.spd9_1, "spd9_1");
            this.spd9_1.BackgroundImage = null;
            this.spd9_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_1.FlatAppearance.BorderSize = 0;
            this.spd9_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_1.Name = "spd9_1";
            this.spd9_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_1, resources.GetString("spd9_1.ToolTip"));
            this.spd9_1.UseVisualStyleBackColor = true;
            this.spd9_1.Click += new System.EventHandler(this.spd9_1Click);
            // 
            // spd9_0
            // 
            this.spd9_0.AccessibleDescription = null;
            this.spd9_0.AccessibleName = null;
            resources.ApplyResources(this.spd9_0, "spd9_0");
            this.spd9_0.BackgroundImage = null;
            this.spd9_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd9_0.FlatAppearance.BorderSize = 0;
            this.spd9_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd9_0.Name = "spd9_0";
            this.spd9_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd9_0, resources.GetString("spd9_0.ToolTip"));
            this.spd9_0.UseVisualStyleBackColor = true;
            this.spd9_0.Click += new System.EventHandler(this.spd9_0Click);
            // 
            // tpCNC
            // 
            this.tpCNC.AccessibleDescription = null;
            this.tpCNC.AccessibleName = null;
            resources.ApplyResources(this.tpCNC, "tpCNC");
            this.tpCNC.BackColor = System.Drawing.Color.Transparent;
            this.tpCNC.BackgroundImage = null;
            this.tpCNC.Controls.Add(this.gbCNC);
            this.tpCNC.Font = null;
            this.tpCNC.Name = "tpCNC";
            this.tooltip.SetToolTip(this.tpCNC, resources.GetString("tpCNC.ToolTip"));
            this.tpCNC.UseVisualStyleBackColor = true;
            // 
            // gbCNC
            // 
            this.gbCNC.AccessibleDescription = null;
            this.gbCNC.AccessibleName = null;
            resources.ApplyResources(this.gbCNC, "gbCNC");
            this.gbCNC.BackgroundImage = null;
            this.gbCNC.Controls.Add(this.spd10_8);
            this.gbCNC.Controls.Add(this.spd10_7);
            this.gbCNC.Controls.Add(this.spd10_6);
            this.gbCNC.Controls.Add(this.spd10_5);
            this.gbCNC.Controls.Add(this.spd10_4);
            this.gbCNC.Controls.Add(this.spd10_3);
            this.gbCNC.Controls.Add(this.spd10_2);
            this.gbCNC.Controls.Add(this.spd10_1);
            this.gbCNC.Controls.Add(this.spd10_0);
            this.gbCNC.Font = null;
            this.gbCNC.Name = "gbCNC";
            this.gbCNC.TabStop = false;
            this.tooltip.SetToolTip(this.gbCNC, resources.GetString("gbCNC.ToolTip"));
            // 
            // spd10_8
            // 
            this.spd10_8.AccessibleDescription = null;
            this.spd10_8.AccessibleName = null;
            resources.ApplyResources(this.spd10_8, "spd10_8");
            this.spd10_8.BackgroundImage = null;
            this.spd10_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_8.FlatAppearance.BorderSize = 0;
            this.spd10_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_8.Name = "spd10_8";
            this.spd10_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_8, resources.GetString("spd10_8.ToolTip"));
            this.spd10_8.UseVisualStyleBackColor = true;
            this.spd10_8.Click += new System.EventHandler(this.spd10_8Click);
            // 
            // spd10_7
            // 
            this.spd10_7.AccessibleDescription = null;
            this.spd10_7.AccessibleName = null;
            resources.ApplyResources(this.spd10_7, "spd10_7");
            this.spd10_7.BackgroundImage = null;
            this.spd10_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_7.FlatAppearance.BorderSize = 0;
            this.spd10_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_7.Name = "spd10_7";
            this.spd10_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_7, resources.GetString("spd10_7.ToolTip"));
            this.spd10_7.UseVisualStyleBackColor = true;
            this.spd10_7.Click += new System.EventHandler(this.spd10_7Click);
            // 
            // spd10_6
            // 
            this.spd10_6.AccessibleDescription = null;
            this.spd10_6.AccessibleName = null;
            resources.ApplyResources(this.spd10_6, "spd10_6");
            this.spd10_6.BackgroundImage = null;
            this.spd10_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_6.FlatAppearance.BorderSize = 0;
            this.spd10_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_6.Name = "spd10_6";
            this.spd10_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_6, resources.GetString("spd10_6.ToolTip"));
            this.spd10_6.UseVisualStyleBackColor = true;
            this.spd10_6.Click += new System.EventHandler(this.spd10_6Click);
            // 
            // spd10_5
            // 
            this.spd10_5.AccessibleDescription = null;
            this.spd10_5.AccessibleName = null;
            resources.ApplyResources(this.spd10_5, "spd10_5");
            this.spd10_5.BackgroundImage = null;
            this.spd10_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_5.FlatAppearance.BorderSize = 0;
            this.spd10_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_5.Name = "spd10_5";
            this.spd10_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_5, resources.GetString("spd10_5.ToolTip"));
            this.spd10_5.UseVisualStyleBackColor = true;
            this.spd10_5.Click += new System.EventHandler(this.spd10_5Click);
            // 
            // spd10_4
            // 
            this.spd10_4.AccessibleDescription = null;
            this.spd10_4.AccessibleName = null;
            resources.ApplyResources(this.spd10_4, "spd10_4");
            this.spd10_4.BackgroundImage = null;
            this.spd10_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_4.FlatAppearance.BorderSize = 0;
            this.spd10_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_4.Name = "spd10_4";
            this.spd10_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_4, resources.GetString("spd10_4.ToolTip"));
            this.spd10_4.UseVisualStyleBackColor = true;
            this.spd10_4.Click += new System.EventHandler(this.spd10_4Click);
            // 
            // spd10_3
            // 
            this.spd10_3.AccessibleDescription = null;
            this.spd10_3.AccessibleName = null;
            resources.ApplyResources(this.spd10_3, "spd10_3");
            this.spd10_3.BackgroundImage = null;
            this.spd10_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_3.FlatAppearance.BorderSize = 0;
            this.spd10_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_3.Name = "spd10_3";
            this.spd10_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_3, resources.GetString("spd10_3.ToolTip"));
            this.spd10_3.UseVisualStyleBackColor = true;
            this.spd10_3.Click += new System.EventHandler(this.spd10_3Click);
            // 
            // spd10_2
            // 
            this.spd10_2.AccessibleDescription = null;
            this.spd10_2.AccessibleName = null;
            resources.ApplyResources(this.spd10_2, "spd10_2");
            this.spd10_2.BackgroundImage = null;
            this.spd10_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_2.FlatAppearance.BorderSize = 0;
            this.spd10_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_2.Name = "spd10_2";
            this.spd10_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_2, resources.GetString("spd10_2.ToolTip"));
            this.spd10_2.UseVisualStyleBackColor = true;
            this.spd10_2.Click += new System.EventHandler(this.spd10_2Click);
            // 
            // spd10_1
            // 
            this.spd10_1.AccessibleDescription = null;
            this.spd10_1.AccessibleName = null;
            resources.ApplyResources(this.spd10_1, "spd10_1");
            this.spd10_1.BackgroundImage = null;
            this.spd10_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_1.FlatAppearance.BorderSize = 0;
            this.spd10_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_1.Name = "spd10_1";
            this.spd10_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_1, resources.GetString("spd10_1.ToolTip"));
            this.spd10_1.UseVisualStyleBackColor = true;
            this.spd10_1.Click += new System.EventHandler(this.spd10_1Click);
            // 
            // spd10_0
            // 
            this.spd10_0.AccessibleDescription = null;
            this.spd10_0.AccessibleName = null;
            resources.ApplyResources(this.spd10_0, "spd10_0");
            this.spd10_0.BackgroundImage = null;
            this.spd10_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd10_0.FlatAppearance.BorderSize = 0;
            this.spd10_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd10_0.Name = "spd10_0";
            this.spd10_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd10_0, resources.GetString("spd10_0.ToolTip"));
            this.spd10_0.UseVisualStyleBackColor = true;
            this.spd10_0.Click += new System.EventHandler(this.spd10_0Click);
            // 
            // tpRS232
            // 
            this.tpRS232.AccessibleDescription = null;
            this.tpRS232.AccessibleName = null;
            resources.ApplyResources(this.tpRS232, "tpRS232");
            this.tpRS232.BackColor = System.Drawing.Color.Transparent;
            this.tpRS232.BackgroundImage = null;
            this.tpRS232.Controls.Add(this.gbRS232);
            this.tpRS232.Font = null;
            this.tpRS232.Name = "tpRS232";
            this.tooltip.SetToolTip(this.tpRS232, resources.GetString("tpRS232.ToolTip"));
            this.tpRS232.UseVisualStyleBackColor = true;
            // 
            // gbRS232
            // 
            this.gbRS232.AccessibleDescription = null;
            this.gbRS232.AccessibleName = null;
            resources.ApplyResources(this.gbRS232, "gbRS232");
            this.gbRS232.BackgroundImage = null;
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
            this.gbRS232.Font = null;
            this.gbRS232.Name = "gbRS232";
            this.gbRS232.TabStop = false;
            this.tooltip.SetToolTip(this.gbRS232, resources.GetString("gbRS232.ToolTip"));
            // 
            // spd11_9
            // 
            this.spd11_9.AccessibleDescription = null;
            this.spd11_9.AccessibleName = null;
            resources.ApplyResources(this.spd11_9, "spd11_9");
            this.spd11_9.BackgroundImage = null;
            this.spd11_9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_9.FlatAppearance.BorderSize = 0;
            this.spd11_9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_9.Name = "spd11_9";
            this.spd11_9.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_9, resources.GetString("spd11_9.ToolTip"));
            this.spd11_9.UseVisualStyleBackColor = true;
            this.spd11_9.Click += new System.EventHandler(this.spd11_9Click);
            // 
            // spd11_8
            // 
            this.spd11_8.AccessibleDescription = null;
            this.spd11_8.AccessibleName = null;
            resources.ApplyResources(this.spd11_8, "spd11_8");
            this.spd11_8.BackgroundImage = null;
            this.spd11_8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_8.FlatAppearance.BorderSize = 0;
            this.spd11_8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_8.Name = "spd11_8";
            this.spd11_8.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_8, resources.GetString("spd11_8.ToolTip"));
            this.spd11_8.UseVisualStyleBackColor = true;
            this.spd11_8.Click += new System.EventHandler(this.spd11_8Click);
            // 
            // spd11_7
            // 
            this.spd11_7.AccessibleDescription = null;
            this.spd11_7.AccessibleName = null;
            resources.ApplyResources(this.spd11_7, "spd11_7");
            this.spd11_7.BackgroundImage = null;
            this.spd11_7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_7.FlatAppearance.BorderSize = 0;
            this.spd11_7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_7.Name = "spd11_7";
            this.spd11_7.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_7, resources.GetString("spd11_7.ToolTip"));
            this.spd11_7.UseVisualStyleBackColor = true;
            this.spd11_7.Click += new System.EventHandler(this.spd11_7Click);
            // 
            // spd11_6
            // 
            this.spd11_6.AccessibleDescription = null;
            this.spd11_6.AccessibleName = null;
            resources.ApplyResources(this.spd11_6, "spd11_6");
            this.spd11_6.BackgroundImage = null;
            this.spd11_6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_6.FlatAppearance.BorderSize = 0;
            this.spd11_6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_6.Name = "spd11_6";
            this.spd11_6.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_6, resources.GetString("spd11_6.ToolTip"));
            this.spd11_6.UseVisualStyleBackColor = true;
            this.spd11_6.Click += new System.EventHandler(this.spd11_6Click);
            // 
            // spd11_5
            // 
            this.spd11_5.AccessibleDescription = null;
            this.spd11_5.AccessibleName = null;
            resources.ApplyResources(this.spd11_5, "spd11_5");
            this.spd11_5.BackgroundImage = null;
            this.spd11_5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_5.FlatAppearance.BorderSize = 0;
            this.spd11_5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_5.Name = "spd11_5";
            this.spd11_5.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_5, resources.GetString("spd11_5.ToolTip"));
            this.spd11_5.UseVisualStyleBackColor = true;
            this.spd11_5.Click += new System.EventHandler(this.spd11_5Click);
            // 
            // spd11_4
            // 
            this.spd11_4.AccessibleDescription = null;
            this.spd11_4.AccessibleName = null;
            resources.ApplyResources(this.spd11_4, "spd11_4");
            this.spd11_4.BackgroundImage = null;
            this.spd11_4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_4.FlatAppearance.BorderSize = 0;
            this.spd11_4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_4.Name = "spd11_4";
            this.spd11_4.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_4, resources.GetString("spd11_4.ToolTip"));
            this.spd11_4.UseVisualStyleBackColor = true;
            this.spd11_4.Click += new System.EventHandler(this.spd11_4Click);
            // 
            // spd11_3
            // 
            this.spd11_3.AccessibleDescription = null;
            this.spd11_3.AccessibleName = null;
            resources.ApplyResources(this.spd11_3, "spd11_3");
            this.spd11_3.BackgroundImage = null;
            this.spd11_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_3.FlatAppearance.BorderSize = 0;
            this.spd11_3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_3.Name = "spd11_3";
            this.spd11_3.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_3, resources.GetString("spd11_3.ToolTip"));
            this.spd11_3.UseVisualStyleBackColor = true;
            this.spd11_3.Click += new System.EventHandler(this.spd11_3Click);
            // 
            // spd11_2
            // 
            this.spd11_2.AccessibleDescription = null;
            this.spd11_2.AccessibleName = null;
            resources.ApplyResources(this.spd11_2, "spd11_2");
            this.spd11_2.BackgroundImage = null;
            this.spd11_2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_2.FlatAppearance.BorderSize = 0;
            this.spd11_2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_2.Name = "spd11_2";
            this.spd11_2.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_2, resources.GetString("spd11_2.ToolTip"));
            this.spd11_2.UseVisualStyleBackColor = true;
            this.spd11_2.Click += new System.EventHandler(this.spd11_2Click);
            // 
            // spd11_1
            // 
            this.spd11_1.AccessibleDescription = null;
            this.spd11_1.AccessibleName = null;
            resources.ApplyResources(this.spd11_1, "spd11_1");
            this.spd11_1.BackgroundImage = null;
            this.spd11_1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_1.FlatAppearance.BorderSize = 0;
            this.spd11_1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_1.Name = "spd11_1";
            this.spd11_1.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_1, resources.GetString("spd11_1.ToolTip"));
            this.spd11_1.UseVisualStyleBackColor = true;
            this.spd11_1.Click += new System.EventHandler(this.spd11_1Click);
            // 
            // spd11_0
            // 
            this.spd11_0.AccessibleDescription = null;
            this.spd11_0.AccessibleName = null;
            resources.ApplyResources(this.spd11_0, "spd11_0");
            this.spd11_0.BackgroundImage = null;
            this.spd11_0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.spd11_0.FlatAppearance.BorderSize = 0;
            this.spd11_0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.spd11_0.Name = "spd11_0";
            this.spd11_0.TabStop = true;
            this.tooltip.SetToolTip(this.spd11_0, resources.GetString("spd11_0.ToolTip"));
            this.spd11_0.UseVisualStyleBackColor = true;
            this.spd11_0.Click += new System.EventHandler(this.spd11_0Click);
            // 
            // statusStrip
            // 
            this.statusStrip.AccessibleDescription = null;
            this.statusStrip.AccessibleName = null;
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.BackgroundImage = null;
            this.statusStrip.Font = null;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1,
            this.statusLabel2,
            this.toolStripStatusLabelCommentTrans});
            this.statusStrip.Name = "statusStrip";
            this.tooltip.SetToolTip(this.statusStrip, resources.GetString("statusStrip.ToolTip"));
            // 
            // statusLabel1
            // 
            this.statusLabel1.AccessibleDescription = null;
            this.statusLabel1.AccessibleName = null;
            resources.ApplyResources(this.statusLabel1, "statusLabel1");
            this.statusLabel1.BackgroundImage = null;
            this.statusLabel1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusLabel1.Name = "statusLabel1";
            // 
            // statusLabel2
            // 
            this.statusLabel2.AccessibleDescription = null;
            this.statusLabel2.AccessibleName = null;
            resources.ApplyResources(this.statusLabel2, "statusLabel2");
            this.statusLabel2.BackgroundImage = null;
            this.statusLabel2.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusLabel2.Name = "statusLabel2";
            // 
            // toolStripStatusLabelCommentTrans
            // 
            this.toolStripStatusLabelCommentTrans.AccessibleDescription = null;
            this.toolStripStatusLabelCommentTrans.AccessibleName = null;
            resources.ApplyResources(this.toolStripStatusLabelCommentTrans, "toolStripStatusLabelCommentTrans");
            this.toolStripStatusLabelCommentTrans.BackgroundImage = null;
            this.toolStripStatusLabelCommentTrans.Name = "toolStripStatusLabelCommentTrans";
            // 
            // m_commentInput
            // 
            this.m_commentInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_commentInput.Location = new System.Drawing.Point(65, 14);
            this.m_commentInput.Name = "commentInput";
            this.m_commentInput.Font = new System.Drawing.Font("新細明體", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.m_commentInput.Size = new System.Drawing.Size(570, 30);
            this.m_commentInput.TabIndex = 2;
            this.m_commentInput.Visible = false;
            this.m_commentInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_commentInput_KeyDown);
            // 
            // listViewDetail
            // 
            this.listViewDetail.AccessibleDescription = null;
            this.listViewDetail.AccessibleName = null;
            resources.ApplyResources(this.listViewDetail, "listViewDetail");
            this.listViewDetail.BackgroundImage = null;
            this.listViewDetail.Font = null;
            this.listViewDetail.FullRowSelect = true;
            this.listViewDetail.GridLines = true;
            this.listViewDetail.HideSelection = false;
            this.listViewDetail.MultiSelect = false;
            this.listViewDetail.Name = "listViewDetail";
            this.tooltip.SetToolTip(this.listViewDetail, resources.GetString("listViewDetail.ToolTip"));
            this.listViewDetail.UseCompatibleStateImageBehavior = false;
            this.listViewDetail.View = System.Windows.Forms.View.Details;
            this.listViewDetail.DoubleClick += new System.EventHandler(this.listViewDetail_DoubleClick);
            this.listViewDetail.MouseEnter += new System.EventHandler(this.listViewDetail_MouseEnter);
            this.listViewDetail.MouseLeave += new System.EventHandler(this.listViewDetail_MouseLeave);
            // 
            // progressBar
            // 
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BackgroundImage = null;
            this.progressBar.Font = null;
            this.progressBar.ForeColor = System.Drawing.Color.MediumBlue;
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.tooltip.SetToolTip(this.progressBar, resources.GetString("progressBar.ToolTip"));
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // mainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.listViewDetail);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.m_LadderView);
            this.Controls.Add(this.m_commentInput);
            this.Font = null;
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "mainForm";
            this.tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.mainForm_DragDrop);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.mainForm_Closing);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.mainForm_DragEnter);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyUp);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mainForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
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
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
