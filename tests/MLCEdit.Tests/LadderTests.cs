/*
 * Tests the static Ladder on a six-row program that SetUp rebuilds in Ladder.Data before each
 * test. The tests cover building the program list, finding each program's row range, row numbers
 * within a program, renaming a label, refusing a repeated label and flattening rows to bytes.
 * ResourcesManager is set to null, so error text comes back as its key.
 */
using System.Linq;
using MLCEdit.Tools;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    public class LadderTests
    {
        /// <summary>
        /// These fields receive the ref results of ReloadProgramList and GetProgramRowBoundary.
        /// </summary>
        private string msg = ""; private int start, end;

        // A row as mainForm.InsertDeleteMenus.cs builds it: opcode at column 0, label ASCII from byte 2, blanks (13) after.
        private static TCellNode Row(byte opcode, string label = "")
        {
            TCellNode node = new TCellNode { PlcBuf = new byte[40] };
            node.PlcBuf[1] = opcode;
            for (int i = 0; i < label.Length; i++) node.PlcBuf[i + 2] = (byte)label[i];
            // A LABEL row (213) leaves column 1 without filler, because a label written from byte
            // 2 reaches column 1's opcode byte 5, as "SUB2" does.
            for (int pos = opcode == 213 ? 2 : 1; pos < 10; pos++) node.PlcBuf[pos * 4 + 1] = 13;
            return node;
        }

        // Rows 0-1 main; 2 program comment, 3 LABEL "P1" (LabelName unset, as after Openfile), 4 body, 5 RTS.
        [SetUp]
        public void SetUp()
        {
            // The comment row carries LabelName P1, so P1's range starts at row 2.
            TCellNode comment = new TCellNode { isComment = true, CommentType = 3, Comment = "Init", LabelName = "P1", PlcBuf = new byte[40] };
            mainForm.ResourcesManager = null;   // no string table: messages come back as their keys
            Ladder.Data.Clear(); Ladder.Data.AddRange(new object[] { Row(1), Row(207), comment, Row(213, "P1"), Row(1), Row(208) });
        }

        [Test]
        public void ProgramsAndRows()
        {
            Assert.IsTrue(Ladder.ReloadProgramList("Test.LAD", ref msg));
            CollectionAssert.AreEqual(new[] { "Test.LAD", "P1" }, Ladder.ProgramNameList);
            Assert.AreEqual("P1", ((TCellNode)Ladder.Data[3]).LabelName);
            Ladder.GetProgramRowBoundary("Test.LAD", ref start, ref end);
            Assert.AreEqual(new[] { 0, 1 }, new[] { start, end });
            Ladder.GetProgramRowBoundary("P1", ref start, ref end);
            Assert.AreEqual(new[] { 2, 5 }, new[] { start, end });
            // In a subprogram, rows count from the one after LABEL: row 4 is 0 and the RTS row 5
            // is 1; row 1 of main is 1.
            Assert.AreEqual(new[] { 1, 0, 1 }, new[] { 1, 4, 5 }.Select(Ladder.GetRowIndexInProgram).ToArray());
            Ladder.Data.RemoveAt(5); // RTS missing
            Ladder.GetProgramRowBoundary("P1", ref start, ref end);
            Assert.AreEqual(new[] { -1, -1 }, new[] { start, end });
        }

        [Test]
        public void RenameAndRepeatedLabel()
        {
            Ladder.ReloadProgramList("Test.lad", ref msg);
            Assert.IsTrue(Ladder.RenameProgram("P1", "SUB2"));
            CollectionAssert.AreEqual(new[] { "Test.lad", "SUB2" }, Ladder.ProgramNameList);
            // Bytes 1 to 7 hold the opcode, "SUB2" in ASCII (83, 85, 66, 50) and two zeros before
            // column 2's filler.
            Assert.AreEqual(new byte[] { 213, 83, 85, 66, 50, 0, 0 }, ((TCellNode)Ladder.Data[3]).PlcBuf.Skip(1).Take(7).ToArray());
            Ladder.GetProgramRowBoundary("SUB2", ref start, ref end);
            Assert.AreEqual(new[] { 2, 5 }, new[] { start, end });
            Ladder.Data.AddRange(new object[] { Row(213, "SUB2"), Row(208) });
            Assert.IsFalse(Ladder.ReloadProgramList("Test.lad", ref msg));
            Assert.AreEqual("Edit_LabelRepeatError", msg);
        }

        [Test]
        public void LadderByteArrayLayout()
        {
            byte[] bytes = Ladder.GetLadderByteArray();
            Assert.AreEqual(6 * 40 + 2, bytes.Length);
            // The comment row is written as 40 zero bytes.
            Assert.AreEqual(new byte[40], bytes.Skip(80).Take(40).ToArray());
            // Offsets 41, 121 and 201 are the opcodes of rows 1, 3 and 5, and the end mark follows
            // the sixth record at 240.
            Assert.AreEqual(new byte[] { 207, 213, 208, 0x00, 0xFE }, new[] { bytes[41], bytes[121], bytes[201], bytes[240], bytes[241] });
            Ladder.Data.Clear();
            Assert.IsNull(Ladder.GetLadderByteArray());
        }
    }
}
