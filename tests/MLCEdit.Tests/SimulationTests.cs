/*
 * Writes a small .lad file of 40-byte rows, opens it through mainForm, and checks syntax-check
 * messages, the multi-output dialog, IL output and simulation. Open builds the program with an
 * optional fault, and the tests then reach private handlers and fields by reflection through
 * UI.Call and Field. State such as Ladder.Data and WatchCellList.isOpened is static, so the
 * simulation tests stop simulating in finally and reset the flag.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Enum.SyntaxCheck;
using MLCEdit.Tools;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    // Syntax check, IL code and simulation on a .lad opened as "-f file" does: I0->O0, /I0->O1, S10->O2, END.
    public class SimulationTests
    {
        /// <summary>
        /// Path of the .lad written by the last Open; the IL test derives its output name from it.
        /// </summary>
        private string file;

        /// <summary>
        /// Builds one row of 10 four-byte columns. Every column's opcode byte (offset col*4+1) is
        /// first set to 13, then column 0 gets the contact and column 9 gets the last element. Each
        /// gets its device as a low byte then a high byte; 1546 gives 0x0A, 0x06.
        /// </summary>
        private static byte[] Rung(byte contact, int device, byte last, int lastDevice)
        {
            byte[] row = new byte[40];
            for (int col = 0; col < 10; col++) row[col * 4 + 1] = 13;
            row[1] = contact; row[2] = (byte)device; row[3] = (byte)(device >> 8);
            row[37] = last; row[38] = (byte)lastDevice; row[39] = (byte)(lastDevice >> 8);
            return row;
        }

        private mainForm Open(string fault = "")
        {
            // Column 0 holds 207 and the rest keep 13. Clearing byte 5 clears column 1's opcode.
            byte[] end = Rung(207, 0, 13, 0); end[5] = 0;               // END spans columns 0-1
            // Device 512 and up selects O, 1546 is S10, and opcode 3 gives the /I0 contact.
            var rows = new[] { Rung(1, 0, 14, 512), Rung(3, 0, 14, 513), Rung(1, 1546, 14, 514), end }.ToList();
            if (fault == "noEnd") rows.RemoveAt(3);
            if (fault == "open") rows[2] = Rung(1, 1546, 1, 0);          // contact at the row's end
            if (fault == "twice") rows[1] = Rung(3, 0, 14, 512);         // O0 written again
            if (fault == "label") { rows[1][33] = 203; rows[1][34] = (byte)'X'; }   // JSR X, and no LAB X
            if (fault == "timer")                                        // I1 -> TIM 1msec TM0 #20, TM0 -> O2
            {
                // Row 1 becomes I1 at column 0 with the timer element placed by bytes 33, 36 to
                // 39, as the header comment names it.
                rows[1] = Rung(1, 1, 13, 0); rows[1][33] = 197; rows[1][36] = rows[1][38] = 20; rows[1][37] = 0; rows[1][39] = 0x80;
                rows[2] = Rung(9, 0, 14, 514);
            }
            file = Path.Combine(Path.GetTempPath(), "SimulationTests.lad");
            // The file is the rows' bytes back to back, followed by a two-byte trailer.
            File.WriteAllBytes(file, rows.SelectMany(r => r).Concat(new byte[] { 0x00, 0xFE }).ToArray());
            return new mainForm(file);
        }

        /// <summary>
        /// Reads a private instance field, such as a control on a form.
        /// </summary>
        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        [TestCase("", "CheckOKString", 0, true)]
        [TestCase("noEnd", "CheckErrorString_3", 0, false)]
        [TestCase("open", "CheckErrorString_6", 3, false)]
        [TestCase("link", "CheckErrorString_5", 2, false)]
        [TestCase("twice", "CheckErrorString_4", 0, false)]
        [TestCase("label", "CheckErrorString_1", 2, false, "CheckErrorString_LinkLableNotFound")]
        public void SyntaxCheckReportsEachFaultWithItsRow(string fault, string key, int row, bool ok, string detail = null)
        {
            mainForm form = Open(fault);
            // Open has no "link" case, so the file loads fault-free and the fault is set straight
            // into the loaded row.
            if (fault == "link") ((TCellNode)Ladder.Data[1]).PlcBuf[0] = 8;   // left-down line, nothing below (Openfile would repair it)
            string msg = "";
            Assert.AreEqual(ok, form.SyntaxCheckLadder(true, ref msg));
            string space = Environment.NewLine + Environment.NewLine;
            // The expected text is the resource with NUMBER replaced by the row, such as "open"
            // giving CheckErrorString_6 with 3. It is followed by two newlines and the detail
            // resource when one is given.
            Assert.AreEqual(mainForm.ResourcesManager.GetString(key).Replace("NUMBER", row.ToString())
                + (detail == null ? "" : space + mainForm.ResourcesManager.GetString(detail)), msg);
        }

        /// <summary>
        /// Polls up to 400 times at 5 ms, about two seconds. It then tests once more so a condition
        /// met at the last poll still passes.
        /// </summary>
        private static bool Soon(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); i++) System.Threading.Thread.Sleep(5);
            return done();
        }

        [Test]
        public void MultiOutputListsEachPlaceAndChecksAgain()
        {
            mainForm form = Open("twice");
            int row = 0; ArrayList multi = new ArrayList();
            // With "twice", rows 0 and 1 both drive O0, so CheckSyntax returns MultiOutputErr and
            // fills multi with the places.
            Assert.AreEqual(SyntaxErr.MultiOutputErr, SyntaxCheckAPI.CheckSyntax(ref row, ref multi));
            MultiOutput dialog = new MultiOutput(multi) { Owner = form };
            dialog.Show();
            Call(dialog, "listViewMain_MouseClick");
            ListView points = Field<ListView>(dialog, "listViewPoint");
            Assert.AreEqual("O0", Field<ListView>(dialog, "listViewMain").Items[0].Text);
            // One point per rung that writes O0, each given as the two texts the dialog shows.
            Assert.AreEqual(new[] { "1 10", "2 10" }, points.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray());
            Call(dialog, "buttonCompile_Click", null, EventArgs.Empty);
            // Compile checks again and opens a new visible MultiOutput owned by the form, separate
            // from the first dialog.
            Assert.IsTrue(form.OwnedForms.OfType<MultiOutput>().Any(f => f != dialog && f.Visible));
        }

        [Test]
        public void GenerateILWritesOneLinePerRow()
        {
            Open();
            Assert.IsTrue(SyntaxCheckAPI.GenerateILCode(file));
            string[] lines = File.ReadAllLines(file + ".il");
            // One IL line per row, END included. The first line begins with row 0's first four
            // bytes in hex: 0, opcode 1 and device 0.
            Assert.AreEqual(Ladder.Data.Count, lines.Length);
            Assert.AreEqual("00 01 00 00", lines[0].Substring(0, 11));
            File.Delete(file + ".il");
        }

        [Test]
        public void SimulateForcesKeysWatchListRegisterAndStop()
        {
            mainForm form = Open();
            Call(form, "CmdSimuStartClick", null, EventArgs.Empty);
            try
            {
                Assert.AreEqual(MLCEdit.Enum.System.Mode.Simulate, mainForm.EditorMode);
                Assert.IsFalse(Field<MenuItem>(form, "menuItemC_WriteToCNC").Enabled);
                Assert.AreEqual(mainForm.ResourcesManager.GetString("SIMUMsg_Simulating"), Field<ToolStripStatusLabel>(form, "StatusLabel_Connect").Text);

                // Forcing the raw name "I000" must show as status -1 on I0.
                plc.PutDeviceBitValue("I000", true);                   // Force ON, as the contact menu decodes I0
                Assert.AreEqual(-1, plc.GetDeviceInfo("I0").status);
                // O0 follows I0 only after a scan, so it is polled; O1, from /I0, stays 0.
                Assert.IsTrue(Soon(() => plc.GetDeviceInfo("O0").status == -1));   // the scan runs I0 -> O0
                Assert.AreEqual(0, plc.GetDeviceInfo("O1").status);                 // and /I0 -> O1
                // Holding key A sets S10, and releasing it clears it again.
                Call(form, "mainForm_KeyDown", form, new KeyEventArgs(Keys.A));
                Assert.AreEqual(-1, plc.GetDeviceInfo("S10").status);
                Call(form, "mainForm_KeyUp", form, new KeyEventArgs(Keys.A));
                Assert.AreEqual(0, plc.GetDeviceInfo("S10").status);

                // Starting simulation must have opened exactly one watch list.
                WatchCellList watch = form.OwnedForms.OfType<WatchCellList>().Single();
                // The lower-case name is accepted and listed as "O0".
                Field<TextBox>(watch, "input_CellName").Text = "o0";
                Call(watch, "btn_AddCell_Click", null, EventArgs.Empty);
                Call(watch, "timerTick_CellStatusUpdate", null, EventArgs.Empty);
                ListViewItem item = Field<ListView>(watch, "listView_WatchList").Items[0];
                Assert.AreEqual("O0 ON", item.Text + " " + item.SubItems[1].Text);

                EditRegister edit = new EditRegister("R5");
                Field<RadioButton>(edit, "rbtn_Hexadecimal").Checked = true;
                Field<TextBox>(edit, "textBox_RegisterValue").Text = "1F";
                // In hexadecimal mode "1F" is written as 31.
                Call(edit, "btn_Enter_Click", null, EventArgs.Empty);
                Assert.AreEqual(31, plc.GetDeviceInfo("R5").status);
                Field<TextBox>(edit, "textBox_RegisterValue").Text = "";
                // Empty input shows the format-error box, which Answer closes and returns, and R5
                // keeps 31.
                StringAssert.StartsWith(mainForm.ResourcesManager.GetString("SysString_FormatErr"), Answer(() => Call(edit, "btn_Enter_Click", null, EventArgs.Empty)));
                Assert.AreEqual(31, plc.GetDeviceInfo("R5").status);
            }
            finally
            {
                // Stopping in finally ends simulation even after a failed assertion. Resetting the
                // static flag lets the next test open a watch list.
                Call(form, "CmdSimuStopClick", null, EventArgs.Empty);
                WatchCellList.isOpened = false;
            }
            Assert.AreEqual(MLCEdit.Enum.System.Mode.Edit, mainForm.EditorMode);
            Assert.IsTrue(Field<MenuItem>(form, "menuItemC_WriteToCNC").Enabled);
            Assert.IsFalse(Field<MenuItem>(form, "menuItemE9").Enabled);      // nothing to undo: Ctrl+Z stays off
            // After stopping, the forced I0 must read 0 again.
            Assert.AreEqual(0, LadDllAPI.GetIBit(0));
        }

        [Test]
        public void SimulateTimerCountsToItsSettingThenTurnsItsContactOn()
        {
            mainForm form = Open("timer");
            Call(form, "CmdSimuStartClick", null, EventArgs.Empty);
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                plc.PutDeviceBitValue("I001", true);
                Assert.IsTrue(Soon(() => plc.GetDeviceInfo("O2").status == -1));
                // O2 turning on sooner than 20 ms would mean the timer did not count to its
                // setting.
                Assert.GreaterOrEqual(watch.ElapsedMilliseconds, 20);
                TDeviceInfo tm = plc.GetDeviceInfo("TM0");
                // At the moment O2 is on, the timer is on and its value has reached its setting of
                // 20.
                Assert.AreEqual(new[] { -1, 20, 20 }, new[] { tm.status, tm.Value, tm.Setting });
                plc.PutDeviceBitValue("I001", false);
                // Releasing I1 resets the timer's value to 0 and turns O2 off.
                Assert.IsTrue(Soon(() => plc.GetDeviceInfo("TM0").Value == 0 && plc.GetDeviceInfo("O2").status == 0));
            }
            finally
            {
                Call(form, "CmdSimuStopClick", null, EventArgs.Empty);
                WatchCellList.isOpened = false;
            }
        }
    }
}
