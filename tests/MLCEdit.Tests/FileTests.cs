/*
 * Tests that ladder programs and their comments survive a save and a reopen. Build creates a main
 * program and a subprogram through the form's own insert methods. The tests save it with SaveFile,
 * reopen it through the constructor, Openfile, OpenfileByUser or the recent-files menu, and check
 * the result with AssertProgram. Ladder.Data and CellComment are static, so each test rebuilds
 * them, and SetUp and TearDown give each test its own temp folder. Other tests cover comment
 * cutting and decoding, the .lc sidecar, the DOS app string file and the comment library.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MLCEdit.Tools;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    public class FileTests
    {
        /// <summary>
        /// dir is a fresh temp folder for each test and lad the ladder file inside it; the main
        /// program takes its name from the opened file, so AssertProgram expects "T.lad" first in
        /// ProgramNameList.
        /// </summary>
        private string dir, lad;

        [SetUp]
        public void SetUp()
        {
            // The "N" Guid format gives 32 hex digits without hyphens, so each run gets its own
            // folder.
            dir = Path.Combine(Path.GetTempPath(), "mlcfiles" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            lad = Path.Combine(dir, "T.lad");
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(dir, true);
        }

        private static TCellNode Row(int i) { return (TCellNode)Ladder.Data[i]; }

        // Main: contacts I1 and C5 with coil O2, a comment row, END; subprogram SUB1 with contact I1, RTS.
        private static mainForm Build()
        {
            // An empty path starts a new program with one row; the inserts below go in front of
            // it, and AssertProgram finds it at index 2 with opcode 207.
            mainForm f = new mainForm("");
            Call(f, "InsertEmptyLine", 0);
            byte[] b = Row(0).PlcBuf;
            // Each cell is four bytes, with column c starting at c*4: the opcode sits at c*4+1 and
            // the operand in the two bytes after it, so this fills columns 0, 1 and 9 (37 =
            // 9*4+1).
            b[1] = 1; b[2] = 1; b[5] = 3; b[6] = 0x05; b[7] = 4; b[37] = 14; b[38] = 2; b[39] = 2;
            // Columns 2 to 8 get code 13, the filler that FindTests.Row also writes in unused
            // columns.
            for (int c = 2; c < 9; c++) b[c * 4 + 1] = 13;
            // The five characters take 10 bytes in Big5, the length the saved comment record must
            // carry.
            Call(f, "InsertProgramCommentLine", "第一行註解", "", 1, 1);
            // Rows 3 to 5 become LABEL, a body row with the same first cell as row 0, and an RTS
            // naming the same label, so ProgramNameList gains SUB1.
            Call(f, "InsertLABELLine", "SUB1", 3);
            Call(f, "InsertEmptyLine", 4);
            Row(4).PlcBuf[1] = 1; Row(4).PlcBuf[2] = 1;
            Call(f, "InsertRTSLine", "SUB1", 5);
            // Comments left in the static store by earlier tests are dropped before each row goes
            // through AddCellCommentOnLine and the texts are set.
            CellComment.Clear();
            for (int i = 0; i < Ladder.Data.Count; i++) Call(f, "AddCellCommentOnLine", i);
            CellComment.EditCellComment("I1", "啟動", "啟動按鈕");
            CellComment.EditCellComment("O2", "燈號", "");
            return f;
        }

        private static void AssertProgram()
        {
            Assert.AreEqual(6, Ladder.Data.Count);
            // Columns 0, 1, 2 and 9 are read at offsets 1, 5, 9 and 37, so the filler in column 2
            // is checked too.
            Assert.AreEqual(new byte[] { 1, 3, 13, 14 }, new[] { Row(0).PlcBuf[1], Row(0).PlcBuf[5], Row(0).PlcBuf[9], Row(0).PlcBuf[37] });
            Assert.IsTrue(Row(1).isComment);
            Assert.AreEqual("第一行註解", Row(1).Comment);
            Assert.AreEqual(new byte[] { 207, 213, 1, 208 }, new[] { 2, 3, 4, 5 }.Select(i => Row(i).PlcBuf[1]).ToArray());
            CollectionAssert.AreEqual(new[] { "T.lad", "SUB1" }, Ladder.ProgramNameList);
            Assert.AreEqual(new[] { "啟動", "啟動按鈕", "燈號" }, new[] { CellComment.GetCellShortComment("I1"), CellComment.GetCellLongComment("I1"), CellComment.GetCellShortComment("O2") });
        }

        [Test]
        public void SaveWritesRecordsCommentsAndEndThenOpenAndMinusFReadBack()
        {
            Call(Build(), "SaveFile", lad);
            byte[] bytes = File.ReadAllBytes(lad);
            // Rows are 40-byte records and the file closes with a 2-byte end mark, so the length
            // modulo 40 is 2.
            Assert.AreEqual(2, bytes.Length % 40);
            Assert.AreEqual(new byte[] { 0x00, 0xFE }, bytes.Skip(bytes.Length - 2).ToArray());
            Assert.AreEqual(new byte[] { 0, 0, 10, 1 }, bytes.Skip(40).Take(4).ToArray());   // row comment: 10 Big5 bytes, type 1
            // Comment text fills the last two bytes of each four-byte cell from column 1 on, so
            // "第一" sits at file bytes 46-47 and 50-51.
            Assert.AreEqual(Encoding.GetEncoding("big5").GetBytes("第一"), bytes.Skip(46).Take(2).Concat(bytes.Skip(50).Take(2)).ToArray());
            // Rows 0 to 5 take records 0 to 5, so the records after the program start at index 6;
            // byte 3 holds the record type, as 1 does for the row comment.
            Assert.AreEqual(new byte[] { 2, 4 }, new[] { bytes[6 * 40 + 3], bytes[10 * 40 + 3] }); // version record, variable comment

            mainForm f = new mainForm(lad);
            AssertProgram();
            // Closing leaves a single row, so the next AssertProgram shows that OpenfileByUser
            // loaded the file again.
            Call(f, "CmdCloseFileClick", f, EventArgs.Empty);
            Assert.AreEqual(1, Ladder.Data.Count);
            Call(f, "OpenfileByUser", lad);
            AssertProgram();
        }

        [Test]
        public void CommentsLongerThanALengthByteAreCutOnSave()
        {
            mainForm f = Build();
            TCellNode n = Row(1);
            // 300 characters exceed what one length byte can count; the test expects 255 back.
            n.Comment = new string('A', 300);
            Ladder.Data[1] = n;
            // 200 characters take 400 Big5 bytes; the test only requires the first 100 to survive.
            CellComment.EditCellComment("I1", "啟動", new string('長', 200));
            Call(f, "SaveFile", lad);
            Call(f, "Openfile", lad);
            Call(f, "menuItem3_Click", f, EventArgs.Empty);             // Big5 forced
            Assert.AreEqual(6, Ladder.Data.Count);
            // Rows 2 to 5 keep their opcodes, so cutting the comments did not shift the records
            // after them.
            Assert.AreEqual(new byte[] { 207, 213, 1, 208 }, new[] { 2, 3, 4, 5 }.Select(i => Row(i).PlcBuf[1]).ToArray());
            Assert.AreEqual(new string('A', 255), Row(1).Comment);
            StringAssert.StartsWith(new string('長', 100), CellComment.GetCellLongComment("I1"));
        }

        [Test]
        public void CancelledSaveDialogKeepsTheNewFile()
        {
            mainForm f = Build();
            // The handler answers Yes to the message box and Cancel to any other form; after the
            // cancel, all six rows and the dirty flag must remain.
            Answer<Form>(() => Call(f, "CmdNewFileClick", f, EventArgs.Empty),
                d => d.DialogResult = d.GetType().Name == "MessageBoxForm" ? DialogResult.Yes : DialogResult.Cancel);
            Assert.AreEqual(6, Ladder.Data.Count);
            Assert.IsTrue(Ladder.EditDirty);
        }

        [Test]
        public void SaveAsSeparatedWritesLcSidecarThatOpenReads()
        {
            mainForm f = Build();
            // With these arguments the cell comments are written to T.lc beside the ladder as
            // <name><short><long>, and Openfile reads them back.
            Call(f, "SaveFile", lad, true, false);
            string lc = File.ReadAllText(Path.Combine(dir, "T.lc"));
            StringAssert.Contains("<I1><啟動><啟動按鈕>", lc);
            Call(f, "Openfile", lad);
            AssertProgram();
        }

        [Test]
        public void DropOfNonLadderIsRefusedAndRecentFileReopens()
        {
            Call(Build(), "SaveFile", lad);
            mainForm f = new mainForm(lad);
            string txt = Path.Combine(dir, "a.txt");
            File.WriteAllText(txt, "not a ladder");
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { txt });
            // The drop handler reports ErrorString_3 for the text file and leaves the loaded
            // program as it was.
            string msg = Answer(() => Call(f, "mainForm_DragDrop", f, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.All)));
            StringAssert.Contains(mainForm.ResourcesManager.GetString("ErrorString_3"), msg);
            AssertProgram();

            Call(f, "CmdCloseFileClick", f, EventArgs.Empty);
            // menuItemRecentFiles is private, so reflection reads it; its first item must be the
            // file opened above.
            MenuItem recent = (MenuItem)typeof(mainForm).GetField("menuItemRecentFiles", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            Assert.AreEqual(lad, recent.MenuItems[0].Text);
            recent.MenuItems[0].PerformClick();
            AssertProgram();
            // History.log lies beside the assembly, and its last line records the reopen from the
            // recent menu.
            string log = Path.Combine(Path.GetDirectoryName(typeof(mainForm).Assembly.Location), "History.log");
            StringAssert.EndsWith("Open File:" + lad, File.ReadAllLines(log).Last());
        }

        // File > Open Other Format in a folder with a dot: a comment row, contact R614.4 and END,
        // with old.lc beside it; the comment row and SpinOK survive Save and Open.
        [Test]
        public void OpenOtherFormatKeepsCommentRowAndLcInDottedFolder()
        {
            string old = Directory.CreateDirectory(Path.Combine(dir, "tmp.x1")).FullName + "/old.lad";
            // A raw comment record in the layout checked above: byte 2 holds length 2, byte 3
            // holds type 1, and "Hi" sits in bytes 6 and 7.
            byte[] cmt = new byte[40]; cmt[2] = 2; cmt[3] = 1; cmt[6] = (byte)'H'; cmt[7] = (byte)'i';
            // It is followed by a row with R614.4 in column 0 and a row with opcode 207, both
            // built by FindTests.Row.
            File.WriteAllBytes(old, cmt.Concat(FindTests.Row(0, 1, 4096 + 614 * 32 + 4).PlcBuf).Concat(FindTests.Row(0, 207, 0).PlcBuf).ToArray());
            File.WriteAllText(Path.ChangeExtension(old, "lc"), "<R614.4><SpinOK><Spindle ready>");
            mainForm f = new mainForm("");
            ((OpenFileDialog)typeof(mainForm).GetField("openFileDialog", Any).GetValue(f)).FileName = old;
            Answer<Form>(() => Call(f, "menuItemF9_Click", f, EventArgs.Empty), d => d.AcceptButton.PerformClick());
            Call(f, "SaveFile", lad);
            Call(f, "Openfile", lad);
            Assert.AreEqual("Hi", Row(0).Comment);
            Assert.AreEqual("SpinOK", CellComment.GetCellShortComment("R614.4"));
        }

        [Test]
        public void CommentRowsDecodeAsBig5OrGB2312()
        {
            mainForm f = Build();
            Call(f, "SaveFile", lad);
            byte[] bytes = File.ReadAllBytes(lad);
            byte[] gb = Encoding.GetEncoding("gb2312").GetBytes("第一行注释");   // same 10 bytes as the Big5 text
            // The 10 GB2312 bytes go into the same slots, two per cell: k = 0 to 3 lands on 46,
            // 47, 50 and 51, and k = 8 and 9 on 62 and 63.
            for (int k = 0; k < 10; k++) bytes[46 + k / 2 * 4 + k % 2] = gb[k];
            File.WriteAllBytes(lad, bytes);
            Call(f, "Openfile", lad);                                   // Auto: the bytes look like GB2312
            Assert.AreEqual("第一行注释", Row(1).Comment);
            Call(f, "menuItem3_Click", f, EventArgs.Empty);             // Big5 forced
            // Forcing Big5 decodes the loaded comment again, giving the Big5 reading of the GB2312
            // bytes.
            Assert.AreEqual(Encoding.GetEncoding("big5").GetString(gb), Row(1).Comment);
            Call(f, "menuItem4_Click", f, EventArgs.Empty);             // GB2312 forced
            Assert.AreEqual("第一行注释", Row(1).Comment);
        }

        [Test]
        public void DosAppFileRoundTrip()
        {
            string str = Path.Combine(dir, "APPCHI.STR");
            TDOSAPP_File tdos = new TDOSAPP_File();
            tdos.SetVarCmt("R41.3", "潤滑", "潤滑油不足");
            tdos.SetVarCmt("I1", "啟動", "啟動按鈕");
            tdos.SetErrMsg(20020, "潤滑油不足");                       // R41.3: 20001 + 16 + 3
            // The test treats an empty return from Save as success.
            Assert.AreEqual("", tdos.Save(str, Encoding.GetEncoding("big5")));
            string text = File.ReadAllText(str, Encoding.GetEncoding("big5"));
            StringAssert.Contains("20020 = \"1;MSG=潤滑油不足\"", text);
            StringAssert.Contains("[MLCMapTable]", text);
            TDOSAPP_File back = new TDOSAPP_File(str, Encoding.GetEncoding("big5"));
            Assert.AreEqual("潤滑油不足", back.GetErrMsg(20020));
            string sc, lc;
            Assert.IsTrue(back.GetVarCmt("I1", out sc, out lc));
            Assert.AreEqual(new[] { "啟動", "啟動按鈕" }, new[] { sc, lc });
            // Names come back zero-padded, I1 as I001 and R41.3 as R041.3, and in this order even
            // though R41.3 was set first.
            CollectionAssert.AreEqual(new[] { "I001", "R041.3" }, back.lVarCmt.Select(v => v.Name));
        }

        [Test]
        public void CommentLibraryExportImportAndStandardRanges()
        {
            Build();
            string dat = Path.Combine(dir, "CusComment.dat");
            // AddCusCmt2Res gathers the current cell comments, and OutputCusRes writes them as
            // tab-separated name, short text and long text.
            CellComment.AddCusCmt2Res().OutputCusRes(dat);
            StringAssert.Contains("I1\t啟動\t啟動按鈕", File.ReadAllText(dat));
            // Once I1 is cleared, its long comment below can only come from the library.
            CellComment.EditCellComment("I1", "", "");
            File.AppendAllText(dat, "\tno name\t" + Environment.NewLine);   // a line with no name comes first in the library
            TRegCmtRes res = new TRegCmtRes();
            res.AddRes(dat, true);
            res.AddRes(Path.Combine(Path.GetDirectoryName(typeof(mainForm).Assembly.Location), "StdComment.csr"), false);
            CellComment.ReloadWithRegDefCmt(res);
            Assert.AreEqual("啟動按鈕", CellComment.GetCellLongComment("I1"));
            // StdComment.csr from the assembly folder covers R105 and I7 but not R110.
            Assert.AreEqual(new[] { "DATA", "INPUT" }, new[] { res.GetCmt("R105").shortComment, res.GetCmt("I7").shortComment });
            Assert.IsNull(res.GetCmt("R110"));
            // Reloading with an empty library keeps these library comments out of later tests.
            CellComment.ReloadWithRegDefCmt(new TRegCmtRes());
        }
    }
}
