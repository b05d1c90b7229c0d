/*
 * Shows a list of ladder cells handed in by the caller and, for the chosen cell, the positions
 * where it appears, so the user can move the owner editor's cursor to one of them. Picking a cell
 * by click or Enter rebuilds the lower list from that cell's PointList. Double-clicking a
 * position, or pressing Enter on it, sends it back to the owner as zero-based values. Row order in
 * the cell list matches the order of the ArrayList kept in DataMultiOut, and that list is read
 * again on every selection. The owner must be a mainForm, because the compile and jump actions
 * cast it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using MLCEdit.Tools;

namespace MLCEdit.Dialog
{
    public class MultiOutput : Form
    {
        private IContainer components;
        private ListView listViewPoint;
        private ListView listViewMain;
        private Button buttonExit;
        private Button buttonCompile;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Caller's list of Cell objects; row i of listViewMain is read back from element i here.
        /// </summary>
        private ArrayList DataMultiOut;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiOutput));
            this.listViewPoint = new ListView();
            this.listViewMain = new ListView();
            this.buttonExit = new Button();
            this.buttonCompile = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            this.listViewPoint.FullRowSelect = true;
            resources.ApplyResources(this.listViewPoint, "listViewPoint");
            this.listViewPoint.Name = "listViewPoint";
            this.listViewPoint.View = View.Details;
            this.listViewPoint.DoubleClick += new EventHandler(this.listViewPoint_DoubleClick);
            this.listViewPoint.KeyUp += new KeyEventHandler(this.MultiOutput_KeyUp);
            this.listViewPoint.KeyDown += new KeyEventHandler(this.listViewPoint_KeyDown);
            resources.ApplyResources(this.listViewMain, "listViewMain");
            this.listViewMain.FullRowSelect = true;
            this.listViewMain.Name = "listViewMain";
            this.listViewMain.View = View.Details;
            this.listViewMain.KeyUp += new KeyEventHandler(this.MultiOutput_KeyUp);
            this.listViewMain.KeyDown += new KeyEventHandler(this.listViewMain_KeyDown);
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Click += new EventHandler(this.button1_Click);
            resources.ApplyResources(this.buttonCompile, "buttonCompile");
            this.buttonCompile.Name = "buttonCompile";
            this.buttonCompile.Click += new EventHandler(this.buttonCompile_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add((Control)this.label2);
            this.Controls.Add((Control)this.label1);
            this.Controls.Add((Control)this.buttonCompile);
            this.Controls.Add((Control)this.buttonExit);
            this.Controls.Add((Control)this.listViewMain);
            this.Controls.Add((Control)this.listViewPoint);
            this.Name = "MultiOutput";
            this.KeyUp += new KeyEventHandler(this.MultiOutput_KeyUp);
            this.ResumeLayout(false);
        }

        public MultiOutput(ArrayList multiOut)
        {
            this.InitializeComponent();
            this.listViewMain.Columns.Add("Name", 50, HorizontalAlignment.Center);
            this.listViewMain.Columns.Add("Comment", 115, HorizontalAlignment.Center);
            this.listViewMain.GridLines = true;
            this.listViewMain.MouseClick += new MouseEventHandler(this.listViewMain_MouseClick);
            this.listViewPoint.Columns.Add("X", 74, HorizontalAlignment.Center);
            this.listViewPoint.Columns.Add("Y", 74, HorizontalAlignment.Center);
            this.listViewPoint.GridLines = true;
            this.DataMultiOut = multiOut;
            // An entry that throws while being added is skipped silently instead of aborting the
            // dialog.
            for (int index = 0; index < multiOut.Count; ++index)
            {
                try
                {
                    this.listViewMain.Items.Add(new ListViewItem(((Cell)multiOut[index]).Name));
                    this.listViewMain.Items[index].SubItems.Add(((Cell)multiOut[index]).ShortComment);
                }
                catch (Exception)
                {
                }
            }
            // Selecting the first row assumes the list holds at least one cell. It does not fill
            // the position list, which stays empty until a click or Enter.
            this.listViewMain.Items[0].Selected = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Switching TopMost on and then off brings the owner to the front before this dialog
            // closes, without leaving it pinned above other windows.
            this.Owner.TopMost = true;
            this.Owner.TopMost = false;
            this.Close();
        }

        private void MultiOutput_KeyUp(object sender, KeyEventArgs e)
        {
            // This handler is wired to the form and to both lists, so Escape closes the dialog
            // wherever focus is.
            if (e.KeyCode != Keys.Escape)
                return;
            this.Owner.TopMost = true;
            this.Owner.TopMost = false;
            this.Close();
        }

        private void listViewMain_MouseClick(object sender, MouseEventArgs e)
        {
            listViewMain_MouseClick();
        }

        private void listViewMain_MouseClick()
        {
            // Clear removes the columns as well as the items, so the X and Y headers have to be
            // added again.
            this.listViewPoint.Clear();
            this.listViewPoint.Columns.Add("X", 74, HorizontalAlignment.Center);
            this.listViewPoint.Columns.Add("Y", 74, HorizontalAlignment.Center);
            // Only the first selected row is used, and a selection is expected to exist.
            int selectedIndex = this.listViewMain.SelectedIndices[0];
            int pointIndex = 0;
            for (int count = ((Cell)this.DataMultiOut[selectedIndex]).PointList.Count; pointIndex < count; ++pointIndex)
            {
                Point point = ((Cell)this.DataMultiOut[selectedIndex]).PointList[pointIndex];
                // X is shown as the program row index from Ladder.GetRowIndexInProgram plus one,
                // and Y as one-based; for example, a point with Y = 0 shows 1.
                int indexInProgram = Ladder.GetRowIndexInProgram(point.X);
                this.listViewPoint.Items.Add(new ListViewItem((indexInProgram + 1).ToString()));
                this.listViewPoint.Items[pointIndex].SubItems.Add((point.Y + 1).ToString());
            }
        }

        private void buttonCompile_Click(object sender, EventArgs e)
        {
            // szContent receives the check's text output but is not shown by this dialog.
            string szContent = "";
            ((mainForm)this.Owner).SyntaxCheckLadder(false, ref szContent);
            this.Close();
        }

        private void listViewPoint_DoubleClick(object sender, EventArgs e)
        {
            listViewPoint_DoubleClick();
        }

        private void listViewPoint_DoubleClick()
        {
            int index = this.listViewPoint.SelectedIndices[0];
            // Subtracting one undoes the one-based display, so the first argument is the
            // GetRowIndexInProgram value rather than the stored point's X.
            int s32Column = Convert.ToInt32(this.listViewPoint.Items[index].SubItems[0].Text) - 1;
            int s32Rung = Convert.ToInt32(this.listViewPoint.Items[index].SubItems[1].Text) - 1;
            ((mainForm)this.Owner).SetCursorPosition(s32Column, s32Rung);
        }

        private void listViewMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            listViewMain_MouseClick();
            // Selecting the first position lets a following Enter in that list jump straight to
            // it; this assumes the chosen cell has at least one point.
            listViewPoint.Items[0].Selected = true;
        }

        private void listViewPoint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            listViewPoint_DoubleClick();
        }
    }
}
