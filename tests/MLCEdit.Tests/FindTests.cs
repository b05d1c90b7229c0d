/*
 * Tests find, replace, subprogram editing and the cell position list against one sample ladder.
 * WriteSample runs once per fixture: it fills Ladder.Data directly with rows from Row and saves
 * them as sample.lad. Each test then opens that file with a new mainForm, which reloads the shared
 * static Ladder state. Operand turns a cell's operand bytes back into a display name so
 * replacements can be checked. FileTests also uses Row to build raw records.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Tools;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    public class FindTests
    {
        /// <summary>
        /// The operand word is 4096 + 614*32 + 4 = 4096 + 19648 + 4 = 23748.
        /// </summary>
        const int R614_4 = 4096 + 614 * 32 + 4;
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "findtests", "M1", "DiskC");
        static readonly string File1 = Path.Combine(Dir, "sample.lad");

        // A row of cells (column, opcode, operand word); other columns are horizontal links.
        internal static TCellNode Row(params int[] cells)
        {
            TCellNode n = new TCellNode { PlcBuf = new byte[40] };
            // All ten columns first get filler code 13 at c*4+1, and each triple then overwrites
            // its own column.
            for (int c = 0; c < 10; c++) n.PlcBuf[c * 4 + 1] = 13;
            for (int i = 0; i < cells.Length; i += 3)
            {
                // Cells must come in full triples with the column first; the operand word is split
                // into a high byte at c*4+2 and a low byte at c*4+3.
                n.PlcBuf[cells[i] * 4 + 1] = (byte)cells[i + 1];
                n.PlcBuf[cells[i] * 4 + 2] = plc.InttoHighByte(cells[i + 2]);
                n.PlcBuf[cells[i] * 4 + 3] = plc.InttoLowByte(cells[i + 2]);
            }
            return n;
        }

        // Main: I5 -| |- O5, R614.4 and CT5 contacts, R614.4 coil, END; subprogram P1 uses R614.4 twice.
        [OneTimeSetUp]
        public void WriteSample()
        {
            Directory.CreateDirectory(Dir);
            mainForm f = new mainForm("");
            Ladder.Data.Clear();
            // Rows 0 to 2 form the main program and rows 3 to 6 subprogram P1 (comment, LABEL,
            // body, RTS), so R614.4 is used at (0,1), (9,1), (0,5) and (9,5).
            Ladder.Data.AddRange(new object[] { Row(0, 1, 5, 9, 14, 517), Row(0, 1, R614_4, 1, 11, 5, 9, 14, R614_4), Row(0, 207, 0),
                new TCellNode { isComment = true, CommentType = 3, Comment = "Sub one", PlcBuf = new byte[40] },
                Row(0, 213, 0x3150), Row(0, 3, R614_4, 9, 14, R614_4), Row(0, 208, 0) });
            Call(f, "SaveFile", File1);
        }

        [Test]
        public void FindSwitchesPutCursorOnFirstUseAndSilentSearchReturns()
        {
            // With a name to find, the form puts the cursor on its first use: column 0 of row 1.
            mainForm f = new mainForm(File1, "R614.4", false);
            Assert.AreEqual(new Point(0, 1), f.CursorPos);
            // A backslash path and the padded name R0614.04 are both accepted; with the last
            // argument true, the form stays hidden.
            mainForm s = new mainForm(Dir.Replace('/', '\\') + "\\sample.lad", "R0614.04", true);
            Assert.IsFalse(s.Visible);
        }

        static string Operand(int row, int col)
        {
            // MapPlcOp gives the addressing mode of the cell's opcode, which tells GetOperand how
            // to read the two operand bytes before GetPrintString turns them into a name.
            return plc.GetPrintString(plc.GetOperand(0, plc.MapPlcOp(((TCellNode)Ladder.Data[row]).PlcBuf[col * 4 + 1]).op1addrmode, col * 4 + 2, ((TCellNode)Ladder.Data[row]).PlcBuf));
        }

        [Test]
        public void FindReplaceAndGroupReplaceChangeExactlyTheUses()
        {
            mainForm f = new mainForm(File1);
            FindForm ff = new FindForm(FindForm.Page.Replace) { Owner = f };
            ff.FindInput.Text = "X9";
            StringAssert.Contains(" is not a valid cell name.", Answer(() => Call(ff, "CommentFindNext_Click", ff, EventArgs.Empty)));
            ff.FindInput.Text = "R0614.04";
            Assert.IsNull(Answer(() => Call(ff, "CommentFindNext_Click", ff, EventArgs.Empty)));
            Assert.AreEqual(new Point(0, 1), f.CursorPos);
            ff.ReplaceInput.Text = "R7.1";
            // Replace rewrites the next use after the cursor, column 9 of row 1, and leaves column
            // 0, where the cursor already was.
            Assert.IsNull(Answer(() => Call(ff, "buttonReplace_Click", ff, EventArgs.Empty)));
            Assert.AreEqual("R7.1", Operand(1, 9));
            Assert.AreEqual("R614.4", Operand(1, 0));
            // Replace All then finds the three uses still left, at (0,1), (0,5) and (9,5).
            StringAssert.StartsWith("3 occurrence", Answer(() => Call(ff, "buttonReplaceAll_Click", ff, EventArgs.Empty)));
            Assert.AreEqual(new[] { "I5", "R7.1", "CT5", "R7.1", "R7.1", "R7.1" }, new[] { Operand(0, 0), Operand(1, 0), Operand(1, 1), Operand(1, 9), Operand(5, 0), Operand(5, 9) });
        }
    
        static void EditSub(mainForm f, string oldLabel, string newLabel, string comment, string type)
        {
            // EEditType is nested in FileManageTreeView, so it is looked up by name and the value
            // is parsed from its string.
            Type t = typeof(mainForm).Assembly.GetType("MLCEdit.ViewModule.FileManageTreeView+EEditType");
            Call(f, "m_FileManageTreeView_OnSubProgramRequestEdit", oldLabel, newLabel, comment, System.Enum.Parse(t, type));
        }

        [Test]
        public void SubprogramsAddRenamePasteDeleteAndSave()
        {
            mainForm f = new mainForm(File1);
            EditSub(f, "", "P2", "Two", "AddSubProgram");
            EditSub(f, "P2", "P3", "Three", "EditSubProgram");
            EditSub(f, "P1", "Sub one (P1_Copy)", "Sub one", "PasteSubProgram");
            // Pasting creates P1_Copy, which this call renames to P4.
            EditSub(f, "P1_Copy", "P4", "Four", "EditSubProgram");
            CollectionAssert.AreEqual(new[] { "sample.lad", "P1", "P3", "P4" }, Ladder.ProgramNameList);
            Assert.AreEqual(1, Ladder.GetRowIndexInProgram(13)); // second body row of the copy
            EditSub(f, "P3", "", "Three", "DeleteSubProgram");
            string file2 = Path.Combine(Dir, "sub.lad");
            Call(f, "SaveFile", file2);
            mainForm g = new mainForm(file2);
            CollectionAssert.AreEqual(new[] { "sub.lad", "P1", "P4" }, Ladder.ProgramNameList);
            // Rows 3 and 7 carry the comments of P1 and P4 in the reopened file.
            Assert.AreEqual(new[] { "Sub one", "Four" }, new[] { 3, 7 }.Select(r => ((TCellNode)Ladder.Data[r]).Comment).ToArray());

            // Delete P4 from its tree menu: the next right-click checks a node still in the tree.
            TreeView tree = (TreeView)typeof(mainForm).GetField("m_FileManageTreeView", Any).GetValue(g);
            // The private edit target is set to the second node under the subprogram node, P4, so
            // the delete menu acts on it.
            FieldInfo target = tree.GetType().GetField("m_EditTreeNode", Any);
            target.SetValue(tree, ((TreeNode)tree.GetType().GetField("m_SubProgramNode", Any).GetValue(tree)).Nodes[1]);
            Call(tree, "menuItemDeleteSubProgram_Click", null, EventArgs.Empty);
            CollectionAssert.AreEqual(new[] { "sub.lad", "P1" }, Ladder.ProgramNameList);
            Assert.AreSame(tree, ((TreeNode)target.GetValue(tree)).TreeView);
        }

        [Test]
        public void PositionListJumpsToEachUse()
        {
            mainForm f = new mainForm(File1);
            Control pos = (Control)typeof(mainForm).GetField("m_CellPosListView", Any).GetValue(f);
            Call(pos, "Update", "R614.4");
            ListView list = (ListView)pos.GetType().GetField("CellListView", Any).GetValue(pos);
            Assert.AreEqual(4, list.Items.Count);
            // The form is shown before the double-clicks that move its cursor.
            f.Show();
            var cursors = new List<Point>();
            for (int i = 0; i < 4; i++)
            {
                list.Items[i].Selected = true;
                Call(pos, "listViewDetail_DoubleClick", list, EventArgs.Empty);
                cursors.Add(f.CursorPos);
            }
            // Each double-click puts the cursor on the selected use, and the uses are listed in
            // row order.
            Assert.AreEqual(new[] { new Point(0, 1), new Point(9, 1), new Point(0, 5), new Point(9, 5) }, cursors);
        }
    }
}
