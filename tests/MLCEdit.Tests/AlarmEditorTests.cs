/*
 * Checks that text typed into the alarm editor's grid is saved to the XML file by the form's
 * button and shown again by a new editor.
 */
using System.IO;
using System.Windows.Forms;
using MLCEdit.Dialog;
using NUnit.Framework;

namespace MLCEdit.Tests
{
    public class AlarmEditorTests
    {
        [Test]
        public void EditedTextIsSavedAndReloaded()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Alarms><Alarm No=\"20001\">Emergency stop</Alarm></Alarms>");

            AlarmEditor form = new AlarmEditor(file);
            // Row 19 counts on from the file's alarm 20001 on row 0, so after reloading it shows
            // number 20020.
            GetControl<DataGridView>(form).Rows[19].Cells[1].Value = "R41.3 alarm";
            form.Show();
            GetControl<Button>(form).PerformClick();
            form.Close();

            DataGridView grid = GetControl<DataGridView>(new AlarmEditor(file));
            Assert.AreEqual("20020", grid.Rows[19].Cells[0].Value);
            Assert.AreEqual("R41.3 alarm", grid.Rows[19].Cells[1].Value);
            Assert.AreEqual("Emergency stop", grid.Rows[0].Cells[1].Value);
            File.Delete(file);
        }

        /// <summary>
        /// Returns the first direct child of type T, or null; controls nested inside panels are not
        /// searched.
        /// </summary>
        private static T GetControl<T>(Form form) where T : Control
        {
            foreach (Control c in form.Controls)
                if (c is T)
                    return (T)c;
            return null;
        }
    }
}
