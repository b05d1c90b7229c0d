/*
 * NUnit tests that drive the editor's cell comment features through private members reached by
 * reflection. A one-time setup saves a small ladder whose cells the tests look up; each test opens
 * that file with a new mainForm, then works through the edit dialog, undo and redo, save and
 * reopen, or the standard import and default restore. Comments live in the static CellComment
 * store, which outlives each form, so teardown reloads it with an empty default set before the
 * next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Tools;
using MLCEdit.ViewModule;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    public class CommentTests
    {
        /// <summary>
        /// Shared by setup and both tests; the comment file is the same path with an .lc extension.
        /// </summary>
        static readonly string Lad = Path.Combine(Path.GetTempPath(), "commenttests", "c.lad");

        // Main: I5 -| |- O5; R614.4 and R100.0 contacts, R614.4 coil; END. Cells: column, opcode, operand
        // (R614.4 = 4096 + 614 * 32 + 4, R100.0 = 4096 + 100 * 32, O5 = 512 + 5).
        [OneTimeSetUp]
        public void WriteSample()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Lad));
            mainForm f = new mainForm("");
            // The new form leaves its own rows in the static Ladder.Data, so they are cleared and
            // only the three sample rows get saved.
            Ladder.Data.Clear();
            foreach (int[] cells in new[] { new[] { 0, 1, 5, 9, 14, 517 }, new[] { 0, 1, 23748, 1, 1, 7296, 9, 14, 23748 }, new[] { 0, 207, 0 } })
                Ladder.Data.Add(FindTests.Row(cells));
            Call(f, "SaveFile", Lad);
        }

        static CellCommentView View(mainForm f) { return (CellCommentView)typeof(mainForm).GetField("m_CellCommentView", Any).GetValue(f); }
        // The page of cellName's group, with its row selected as a click leaves it.
        static ListView Page(mainForm f, string cellName)
        {
            View(f).SetActivePage(cellName);
            // The cast relies on SetActivePage having made the page for cellName's group the
            // selected tab.
            ListView list = (ListView)typeof(CellCommentPage).GetField("m_ListView", Any).GetValue(View(f).SelectedTab);
            // First throws when the cell is not listed, which fails the test at this point.
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == cellName);
            item.Selected = item.Focused = true;
            return list;
        }

        [Test]
        public void PageEditorCommentReachesCellsSeparatedSaveAndReopen()
        {
            mainForm f = new mainForm(Lad);
            ListView list = Page(f, "R614.4");
            // Opens the edit dialog for the focused row, fills name and comment, and presses its
            // OK button.
            Answer<EditView>(() => Call(f, "CmdEditView", f, EventArgs.Empty), ev => { ev.NameInput.Text = "SPINDL"; ev.CommentInput.Text = "Spindle ready relay"; ((Button)typeof(EditView).GetField("CommentOK", Any).GetValue(ev)).PerformClick(); });
            Assert.AreEqual(new[] { "SPINDL", "Spindle ready relay" }, new[] { CellComment.GetCellShortComment("R614.4"), CellComment.GetCellLongComment("R614.4") });
            Assert.AreEqual("SPINDL", list.Items.Cast<ListViewItem>().First(i => i.Text == "R614.4").SubItems[1].Text);
            // Undoing the edit offers redo, and redoing the last step withdraws it.
            MenuItem redo = (MenuItem)typeof(mainForm).GetField("menuItemE11", Any).GetValue(f);
            Call(f, "sbCmdUndo_Click", f, EventArgs.Empty);
            Assert.AreNotEqual("SPINDL", CellComment.GetCellShortComment("R614.4"));
            Assert.IsTrue(redo.Enabled);
            Call(f, "sbCmdRedo_Click", f, EventArgs.Empty);
            Assert.AreEqual("SPINDL", CellComment.GetCellShortComment("R614.4"));
            Assert.IsFalse(redo.Enabled);
            Call(f, "listViewSelAll", f, EventArgs.Empty);
            CollectionAssert.AreEquivalent(new[] { "R100.0", "R614.4" }, View(f).SelectedCells);
            // Only the commented cell reaches the .lc file, as one line of angle-bracketed name,
            // short and long comment.
            Call(f, "SaveFile", Lad, true, false);
            Assert.AreEqual("<R614.4><SPINDL><Spindle ready relay>", File.ReadAllText(Path.ChangeExtension(Lad, ".lc")).Trim());
            // A fresh form reloads the comments from the .lc file, so the assertion shows that the
            // comment survives a reopen.
            new mainForm(Lad);
            Assert.AreEqual("Spindle ready relay", CellComment.GetCellLongComment("R614.4"));
            // Removed so that later tests open c.lad with no saved comments.
            File.Delete(Path.ChangeExtension(Lad, ".lc"));
        }

        [TearDown]
        public void NoDefaults() { CellComment.ReloadWithRegDefCmt(new TRegCmtRes()); }

        // File > Import Comments > Standard reads StdComment.csr from the current (build) folder; the
        // page's Restore Default Comment puts a default back after an edit.
        [Test]
        public void StandardCommentsFillPagesAndRestoreDefault()
        {
            mainForm f = new mainForm(Lad);
            string cwd = Environment.CurrentDirectory;
            // The import looks for its file in the current folder, so it is pointed at the
            // assembly's folder and restored straight after.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(mainForm).Assembly.Location);
            // The confirmation box is answered Yes to let the import go ahead.
            Answer<Form>(() => Call(f, "menuItemImportStdCmt_Click", f, EventArgs.Empty), box => box.DialogResult = DialogResult.Yes);
            Environment.CurrentDirectory = cwd;
            // With no row focused yet, a selection change, a click or a double click on empty space does nothing.
            View(f).SetActivePage("I5");
            Call(View(f).SelectedTab, "listView_SelectedIndexChanged", null, EventArgs.Empty);
            Call(View(f).SelectedTab, "listView_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 200, 0));
            Call(View(f).SelectedTab, "listView_MouseDoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 5, 200, 0));
            ListView list = Page(f, "I5");
            Assert.AreEqual(new[] { "INPUT", "Machine input" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
            // Overwrites the imported default so that the restore below has something to undo.
            CellComment.EditCellComment("I5", "MINE", "");
            // Acts on the I5 row that Page focused above, putting its imported default back.
            Call(f, "CmdDefault", f, EventArgs.Empty);
            Assert.AreEqual("INPUT", CellComment.GetCellShortComment("I5"));
        }
    }
}
