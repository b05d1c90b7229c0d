using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Enum.PLC;
using MLCEdit.Tools;
using MLCEdit.ViewModule;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    // Edits as the keys and menus reach them, on a new ladder (row 0 = END) made by new mainForm("").
    public class EditTests
    {
        private mainForm form;

        private object Call(string name, params object[] args)
        {
            object r = UI.Call(form, name, args);
            return name == "PutMlcCell" ? args[0] : r;
        }
        private T Get<T>(string field) { return (T)typeof(mainForm).GetField(field, Any).GetValue(form); }
        private void Cursor(int row, int col) { typeof(mainForm).GetField("m_CursorPos", Any).SetValue(form, new Point(col, row)); }
        private static byte[] Row(int row) { return ((TCellNode)Ladder.Data[row]).PlcBuf; }

        // Runs act; the dialog of type T it opens is filled and its OK handler ok pressed; returns the
        // text of a message box it shows.
        private static string Answer<T>(Action act, Action<T> fill, string ok) where T : Form
        {
            return UI.Answer<T>(act, d => { fill(d); UI.Call(d, ok, null, EventArgs.Empty); });
        }

        [SetUp]
        public void SetUp()
        {
            form = new mainForm("");
            Cursor(0, 0);
            Call("CmdInsOneLineClick", null, EventArgs.Empty);   // Ctrl+L twice: rows 0, 1 empty, END on row 2
            Call("CmdInsOneLineClick", null, EventArgs.Empty);
        }

        [TearDown]
        public void TearDown() { form.Dispose(); }

        [Test]
        public void PlaceFromPaletteAndSetOperand()
        {
            Assert.AreEqual(3, Ladder.Data.Count);
            Assert.AreEqual(new Point(0, 0), Call("PutMlcCell", new Point(0, 0), (byte)1));   // contact at the cursor
            Assert.AreEqual(new Point(9, 0), Call("PutMlcCell", new Point(2, 0), (byte)14));  // a coil goes to column 9, blanks (13) fill back to the cursor
            Assert.AreEqual(new Point(3, 1), Call("PutMlcCell", new Point(3, 1), (byte)194)); // timer: two cells
            Assert.AreEqual(new byte[] { 1, 0, 13, 13, 13, 13, 13, 13, 13, 14 }, Enumerable.Range(0, 10).Select(c => Row(0)[c * 4 + 1]).ToArray());
            Assert.IsTrue(plc.MapPlcOp(Row(1)[13]).BiCell);

            // The cell dialog as EditMLCCell drives it; the print form is what the cell shows.
            SetCell ec = new SetCell();
            Assert.IsTrue(ec.QueryCellSetting(plc.Copy(Row(0), 0, new byte[8], 0, 4)));
            ec.UniArg.Text = "R614.4";
            ec.okClick();
            Assert.AreEqual("R614.4", plc.GetPrintString(plc.GetOperand(GroupType.Contact, OperandType.PLCBits, 2, ec.m_Cell)));
            // The code has no message for a contact's unknown letter or too large a number: K50 is I0, I600 is I511.
            ec.UniArg.Text = "K50"; ec.okClick();
            Assert.AreEqual("I0", plc.GetPrintString(plc.GetOperand(GroupType.Contact, OperandType.PLCBits, 2, ec.m_Cell)));
            ec.UniArg.Text = "I600"; ec.okClick();
            Assert.AreEqual("I511", plc.GetPrintString(plc.GetOperand(GroupType.Contact, OperandType.PLCBits, 2, ec.m_Cell)));
            // EditMLCCell looks up the comment of a contact's absent second operand (null).
            Assert.DoesNotThrow(() => CellComment.GetCellShortComment(null));
        }

        [Test]
        public void VerticalAndHorizontalLinks()
        {
            Call("PutVerticalConnect", 1, 1);
            Assert.AreEqual(new[] { 2, 8, 1, 4 }, new[] { Row(0)[0], Row(0)[4], Row(1)[0], Row(1)[4] });
            Call("EraseVerticalConnect", 1, 1);
            Assert.AreEqual(new[] { 0, 0, 0, 0 }, new[] { Row(0)[0], Row(0)[4], Row(1)[0], Row(1)[4] });
            Cursor(1, 3);
            Call("PutHorzontalConnect", 1, 3);
            Assert.AreEqual(13, Row(1)[13]);
        }

        [Test]
        public void CommentRowAndDeleteCellAndLine()
        {
            form.Show();                            // the inline comment box is only Visible on a shown form
            Call("CmdInsCommentClick", null, EventArgs.Empty);
            Assert.IsTrue(((TCellNode)Ladder.Data[0]).isComment);
            string pump = "Pump" + new string('.', 296);
            Get<TextBox>("m_commentInput").Text = pump;
            Call("m_commentInput_KeyDown", null, new KeyEventArgs(Keys.Return));
            Assert.AreEqual(pump, ((TCellNode)Ladder.Data[0]).Comment);
            Call("DeleteCellOnCursor", 0);          // Delete on a comment row removes the row
            Assert.AreEqual(3, Ladder.Data.Count);
            // Undo brings the row back without a cell buffer; copying it keeps the first 255 bytes,
            // the most its one length byte holds.
            Call("sbCmdUndo_Click", null, EventArgs.Empty);
            UI.Call(Get<LadderView>("m_LadderView"), "LadderView_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0));
            Cursor(0, 0);
            Call("CmdCopyClick", null, EventArgs.Empty);
            Assert.AreEqual(new[] { pump.Substring(0, 255) }, ClipboardAPI.Data.Ladder.Cast<TCellNode>().Select(n => n.Comment).ToArray());
            Call("DeleteCellOnCursor", 0);
            Call("PutMlcCell", new Point(0, 1), (byte)1);
            Cursor(1, 0);
            Call("DeleteCellOnCursor", 0);          // a cell without a link above goes without DelCell
            Assert.AreEqual(0, Row(1)[1]);
        }

        [Test]
        public void CopyAndPasteCell()
        {
            Call("PutMlcCell", new Point(0, 0), (byte)3);
            Row(0)[2] = 5;
            Cursor(0, 0);
            Call("CmdCopyClick", null, EventArgs.Empty);
            Assert.IsTrue(ClipboardAPI.Data.isValid);
            Assert.AreEqual(new[] { 0, 1 }, new[] { ClipboardAPI.Data.StartColumn, ClipboardAPI.Data.ValidColumns });
            Cursor(1, 4);
            Call("CmdPasteClick", null, EventArgs.Empty);
            Assert.AreEqual(new byte[] { 3, 5 }, new[] { Row(1)[17], Row(1)[18] });
        }

        [Test]
        public void UndoAndRedoInsertedLine()
        {
            Assert.IsTrue(Get<MenuItem>("menuItemE9").Enabled && Get<Button>("sbCmdUndo").Enabled);
            Call("sbCmdUndo_Click", null, EventArgs.Empty);
            Assert.AreEqual(2, Ladder.Data.Count);
            Assert.IsTrue(Get<MenuItem>("menuItemE11").Enabled);
            Call("sbCmdRedo_Click", null, EventArgs.Empty);
            Assert.AreEqual(3, Ladder.Data.Count);
        }

        [Test]
        public void InsertSeveralLinesIsOneUndoStep()
        {
            Cursor(1, 0);
            Answer<InsLineForm>(() => Call("CmdInsLineClick", null, EventArgs.Empty), d => d.InsLineInput.Text = "3", "button1_Click");
            Assert.AreEqual(6, Ladder.Data.Count);
            Assert.IsTrue(Enumerable.Range(1, 3).All(r => Row(r).All(b => b == 0)));
            Call("sbCmdUndo_Click", null, EventArgs.Empty);
            Assert.AreEqual(3, Ladder.Data.Count);
        }

        [Test]
        public void DelCellChoicesOnACellWithALinkAbove()
        {
            Call("PutMlcCell", new Point(1, 1), (byte)1);
            Call("PutVerticalConnect", 1, 1);
            // Cell: the contact goes, the link stays; Line: the link goes, the contact stays; Both.
            foreach (string choice in new[] { "setDelCell", "setDelLine", "setDelBoth" })
            {
                Cursor(1, 1);
                Answer<DelCell>(() => Call("DeleteCellOnCursor", 0), d => ((RadioButton)typeof(DelCell).GetField(choice).GetValue(d)).Checked = true, "delCellButtonOK_Click");
                Assert.AreEqual(choice != "setDelLine" ? 0 : 1, Row(1)[5], choice);
                Assert.AreEqual(choice != "setDelCell" ? 0 : 4, Row(1)[4] & 4, choice);
                Assert.AreEqual(choice != "setDelCell" ? 0 : 8, Row(0)[4] & 8, choice);
                Call("sbCmdUndo_Click", null, EventArgs.Empty);
                Assert.AreEqual(new[] { 1, 4 }, new[] { Row(1)[5], Row(1)[4] & 4 });
            }
        }

        [Test]
        public void GoToRowMovesTheCursorOrSaysOutOfRange()
        {
            Answer<GotoRowForm>(() => Call("CmdGotoLineClick", null, EventArgs.Empty), d => d.RowInput.Text = "2", "button1_Click");
            Assert.AreEqual(1, form.CursorPos.Y);
            string msg = Answer<GotoRowForm>(() => Call("CmdGotoLineClick", null, EventArgs.Empty), d => d.RowInput.Text = "9", "button1_Click");
            Assert.That(msg, Is.Not.Empty.And.EqualTo(mainForm.ResourcesManager.GetString("ErrorString_5")));
            Assert.AreEqual(1, form.CursorPos.Y);
        }

        [Test]
        public void CommentEditedInEditViewShowsOnTheCell()
        {
            Call("PutMlcCell", new Point(0, 1), (byte)1);
            Call("AddCellCommentOnCursor", 1, 0);   // as EditMLCCell does for a placed cell
            Cursor(1, 0);
            Answer<EditView>(() => Call("mainForm_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.Return)),
                d => { d.NameInput.Text = " Start "; d.CommentInput.Text = "Start push button"; }, "CommentOK_Click");
            Assert.AreEqual(new[] { "Start", "Start push button" }, new[] { CellComment.GetCellShortComment("I0"), CellComment.GetCellLongComment("I0") });
        }

        [Test]
        public void PageDownOnePageBeforeTheEndGoesToTheLastRow()
        {
            form.Show();
            LadderView view = Get<LadderView>("m_LadderView");
            int rows = view.nRowsPerPage;
            Cursor(1, 0);
            Answer<InsLineForm>(() => Call("CmdInsLineClick", null, EventArgs.Empty), d => d.InsLineInput.Text = (rows - 3).ToString(), "button1_Click");
            Assert.AreEqual(rows, Ladder.Data.Count);
            view.SetCursorPosition(0, 0);
            UI.Call(view, "LadderView_KeyUp", view, new KeyEventArgs(Keys.PageDown));
            Assert.AreEqual(rows - 1, form.CursorPos.Y);
        }
    }
}
