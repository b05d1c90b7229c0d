/*
 * Shows a tree with one root and two fixed child nodes, which group the main ladder programs and
 * the subprograms taken from Ladder.ProgramNameList. ReloadProgramNodes builds the children, and
 * MarkTreeNode puts in bold the program being edited and records it in m_EditTreeNode. A
 * right-click opens a context menu that adds, edits, copies, pastes or deletes subprograms. Each
 * action updates the tree first and then raises OnSubProgramRequestEdit, so subscribers apply the
 * change to the ladder data. Subprogram nodes use the text form "comment (label)", which
 * SplitSubProgramString parses back into its two parts.
 */
namespace mlc1
{
    using mlc2;
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class FileManageTreeView : TreeView
    {
        /// <summary>
        /// Backing delegate for OnSubProgramRequestEdit; the menu handlers invoke it directly after
        /// a null check.
        /// </summary>
        private OnSubProgramRequestEditEventHandler m_OnSubProgramRequestEdit;
        /// <summary>
        /// Set by a successful Copy and cleared by Paste or Delete; it enables the Paste item in
        /// the subprogram menu.
        /// </summary>
        private bool m_bCopySubProgram;
        /// <summary>
        /// The program node that the menu actions work on. MarkTreeNode sets it, and so does a
        /// right-click on a program node. A right-click on the subprogram category leaves it
        /// unchanged.
        /// </summary>
        private TreeNode m_EditTreeNode;
        private TreeNode m_LadderNode;
        private TreeNode m_MainProgramNode;
        private TreeNode m_SubProgramNode;

        /// <summary>
        /// Lock-free subscription: each accessor builds a new combined delegate and stores it with
        /// CompareExchange only if the field still holds the delegate it read. If another thread
        /// changed the field in between, the loop retries with the new value.
        /// </summary>
        public event OnSubProgramRequestEditEventHandler OnSubProgramRequestEdit
        {
            add
            {
                OnSubProgramRequestEditEventHandler handler2;
                OnSubProgramRequestEditEventHandler ondNotEditEventHandler = this.m_OnSubProgramRequestEdit;
                do
                {
                    handler2 = ondNotEditEventHandler;
                    OnSubProgramRequestEditEventHandler handler3 = (OnSubProgramRequestEditEventHandler)Delegate.Combine(handler2, value);
                    ondNotEditEventHandler = Interlocked.CompareExchange<OnSubProgramRequestEditEventHandler>(ref this.m_OnSubProgramRequestEdit, handler3, handler2);
                }
                while (ondNotEditEventHandler != handler2);
            }
            remove
            {
                OnSubProgramRequestEditEventHandler handler2;
                OnSubProgramRequestEditEventHandler ondNotEditEventHandler = this.m_OnSubProgramRequestEdit;
                do
                {
                    handler2 = ondNotEditEventHandler;
                    OnSubProgramRequestEditEventHandler handler3 = (OnSubProgramRequestEditEventHandler)Delegate.Remove(handler2, value);
                    ondNotEditEventHandler = Interlocked.CompareExchange<OnSubProgramRequestEditEventHandler>(ref this.m_OnSubProgramRequestEdit, handler3, handler2);
                }
                while (ondNotEditEventHandler != handler2);
            }
        }

        /// <summary>
        /// True for any selected node other than the three fixed category nodes, and false when
        /// nothing is selected.
        /// </summary>
        public bool bChangeProgram
        {
            get
            {
                if (base.SelectedNode == null)
                {
                    return false;
                }
                if ((ReferenceEquals(base.SelectedNode, this.m_LadderNode) || ReferenceEquals(base.SelectedNode, this.m_MainProgramNode)) || ReferenceEquals(base.SelectedNode, this.m_SubProgramNode))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns the whole text of a main program node, that is, any text holding ".lad" or
        /// ".LAD" after its first character. For a subprogram it returns only the label inside the
        /// parentheses. It returns an empty string when nothing is selected or the text has no "(".
        /// </summary>
        public string SelectedProgram
        {
            get
            {
                string str = "";
                string labelName = "";
                if (base.SelectedNode != null)
                {
                    if ((base.SelectedNode.Text.IndexOf(".lad") > 0) || (base.SelectedNode.Text.IndexOf(".LAD") > 0))
                    {
                        labelName = base.SelectedNode.Text;
                    }
                    else
                    {
                        this.SplitSubProgramString(base.SelectedNode.Text, ref str, ref labelName);
                    }
                }
                return labelName;
            }
        }

        /// <summary>
        /// Builds the fixed hierarchy once, with the ladder root over the main and subprogram
        /// categories. These three node references are what the other members compare against with
        /// ReferenceEquals.
        /// </summary>
        public FileManageTreeView()
        {
            this.m_LadderNode = new TreeNode(mainForm.ResourcesManager.GetString("LadderProgram"));
            this.m_MainProgramNode = new TreeNode(mainForm.ResourcesManager.GetString("MainProgram"));
            this.m_LadderNode.Nodes.Add(this.m_MainProgramNode);
            this.m_SubProgramNode = new TreeNode(mainForm.ResourcesManager.GetString("SubProgram"));
            this.m_LadderNode.Nodes.Add(this.m_SubProgramNode);
            this.Nodes.Add(this.m_LadderNode);
            this.ItemHeight = 20;
            this.Width = 150;
            this.MouseUp += new MouseEventHandler(this.FileManageTreeView_MouseUp);
        }

        /// <summary>
        /// With bReset true, both categories are cleared and rebuilt from Ladder.ProgramNameList,
        /// and the first main program is marked. With bReset false, only the text of the first main
        /// program node is renamed, and subprogram entries are skipped.
        /// </summary>
        public void ReloadProgramNodes(bool bReset)
        {
            if (bReset)
            {
                this.m_MainProgramNode.Nodes.Clear();
                this.m_SubProgramNode.Nodes.Clear();
            }
            for (int i = 0; i < Ladder.ProgramNameList.Count; i++)
            {
                string text = Ladder.ProgramNameList[i];
                if ((text.IndexOf(".lad") > 0) || (text.IndexOf(".LAD") > 0))
                {
                    if (bReset)
                    {
                        this.m_MainProgramNode.Nodes.Add(text);
                    }
                    else
                    {
                        this.m_MainProgramNode.Nodes[0].Text = text;
                    }
                }
                else
                {
                    if (!bReset)
                    {
                        continue;
                    }
                    // A subprogram gets "comment (name)" when a comment row exists, or "(name)"
                    // when it does not. Both forms parse back through SplitSubProgramString, with
                    // the comment left empty in the second case.
                    int programCommentRowIndex = Ladder.GetProgramCommentRowIndex(text);
                    if (programCommentRowIndex != -1)
                    {
                        TCellNode node = (TCellNode) Ladder.Data[programCommentRowIndex];
                        text = node.Comment + " (" + text + ")";
                    }
                    else
                    {
                        text = "(" + text + ")";
                    }
                    this.m_SubProgramNode.Nodes.Add(text);
                }
            }
            if (bReset)
            {
                // Nodes[0] is indexed here, so the name list needs at least one .lad entry when it
                // is reset.
                this.MarkTreeNode(this.m_MainProgramNode.Nodes[0]);
            }
        }

        /// <summary>
        /// Main programs match on their full node text. Subprograms match on the label parsed out
        /// of "comment (label)". If no node matches, nothing changes.
        /// </summary>
        public void MarkTreeNode(string programName)
        {
            string str2 = "";
            string str = "";
            foreach (TreeNode node in this.m_MainProgramNode.Nodes)
            {
                if (node.Text == programName)
                {
                    this.MarkTreeNode(node);
                    return;
                }
            }
            foreach (TreeNode node2 in this.m_SubProgramNode.Nodes)
            {
                this.SplitSubProgramString(node2.Text, ref str, ref str2);
                if (str2 == programName)
                {
                    this.MarkTreeNode(node2);
                    return;
                }
            }
        }

        /// <summary>
        /// Ignores null and the three category nodes. It resets every program node to the control
        /// font before it bolds the target, so only one node is ever shown in bold.
        /// </summary>
        private void MarkTreeNode(TreeNode markNode)
        {
            if (((markNode != null) && !ReferenceEquals(markNode, this.m_LadderNode)) && (!ReferenceEquals(markNode, this.m_MainProgramNode) && !ReferenceEquals(markNode, this.m_SubProgramNode)))
            {
                foreach (TreeNode node in this.m_MainProgramNode.Nodes)
                {
                    node.NodeFont = this.Font;
                }
                foreach (TreeNode node2 in this.m_SubProgramNode.Nodes)
                {
                    node2.NodeFont = this.Font;
                }
                markNode.NodeFont = new Font("PMingLiU", 9f, FontStyle.Bold);
                // Assigning the same text makes the TreeView measure the node again for the bold
                // font.
                markNode.Text = markNode.Text;
                this.m_EditTreeNode = markNode;
                this.ExpandAll();
            }
        }

        /// <summary>
        /// Example: "Init (SUB1)" has "(" at index 5, which gives comment Substring(0,4) = "Init"
        /// without the space, and label Substring(6, 11-5-2) = "SUB1" without the closing ")". For
        /// "(SUB1)" the index is 0, so the comment is left as passed in. When no "(" is found, both
        /// outputs keep their incoming values, which is why callers start them at "".
        /// </summary>
        private void SplitSubProgramString(string nodeText, ref string programComment, ref string labelName)
        {
            int index = nodeText.IndexOf("(");
            if ((nodeText.Length >= 2) && (index >= 0))
            {
                if (index > 0)
                {
                    programComment = nodeText.Substring(0, index - 1);
                }
                labelName = nodeText.Substring(index + 1, (nodeText.Length - index) - 2);
            }
        }

        private void FileManageTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            string str = "";
            string str2 = "";
            TreeNode nodeAt = this.GetNodeAt(new Point(e.X, e.Y));
            // Only right-clicks count, and they are ignored on the root, on the main category and
            // on the first main program. The subprogram category opens the add/paste menu, and any
            // other node opens the edit/copy/delete menu.
            if (((e.Button == MouseButtons.Right) && (nodeAt != null)) && ((!ReferenceEquals(nodeAt, this.m_LadderNode) && !ReferenceEquals(nodeAt, this.m_MainProgramNode)) && !ReferenceEquals(nodeAt, this.m_MainProgramNode.Nodes[0])))
            {
                // Before the user moves to a different node, a subprogram that is being edited
                // must pass the parent form's CheckSubProgramValid check on its label; otherwise
                // no menu opens. This relies on m_EditTreeNode having been set and on Parent being
                // a mainForm.
                if (!ReferenceEquals(nodeAt, this.m_EditTreeNode) && ((this.m_EditTreeNode.Text.IndexOf(".lad") < 0) && (this.m_EditTreeNode.Text.IndexOf(".LAD") < 0)))
                {
                    this.SplitSubProgramString(this.m_EditTreeNode.Text, ref str, ref str2);
                    if (!((mainForm) this.Parent).CheckSubProgramValid(str2))
                    {
                        return;
                    }
                }
                if (ReferenceEquals(nodeAt, this.m_SubProgramNode))
                {
                    this.ShowEditSubProgramContextMenu(sender, new Point(e.X, e.Y), true);
                }
                else
                {
                    // Recorded before the menu opens, because the Edit, Copy and Delete handlers
                    // act on m_EditTreeNode and not on the clicked node.
                    this.m_EditTreeNode = nodeAt;
                    this.ShowEditSubProgramContextMenu(sender, new Point(e.X, e.Y), false);
                }
            }
        }

        /// <summary>
        /// Builds a new menu on each call. Paste is greyed out until a Copy has succeeded.
        /// </summary>
        private void ShowEditSubProgramContextMenu(object sender, Point point, bool isNewProgram)
        {
            ContextMenu menu = new ContextMenu();
            if (isNewProgram)
            {
                MenuItem item = new MenuItem {
                    Text = mainForm.ResourcesManager.GetString("Edit_Add")
                };
                item.Click += new EventHandler(this.menuItemAddSubProgram_Click);
                menu.MenuItems.Add(item);
                MenuItem item2 = new MenuItem {
                    Text = mainForm.ResourcesManager.GetString("Edit_Paste")
                };
                item2.Click += new EventHandler(this.menuItemPasteSubProgram_Click);
                item2.Enabled = this.m_bCopySubProgram;
                menu.MenuItems.Add(item2);
            }
            else
            {
                MenuItem item3 = new MenuItem {
                    Text = mainForm.ResourcesManager.GetString("Edit")
                };
                item3.Click += new EventHandler(this.menuItemEditSubProgram_Click);
                menu.MenuItems.Add(item3);
                MenuItem item4 = new MenuItem {
                    Text = mainForm.ResourcesManager.GetString("Edit_Copy")
                };
                item4.Click += new EventHandler(this.menuItemCopySubProgram_Click);
                menu.MenuItems.Add(item4);
                MenuItem item5 = new MenuItem {
                    Text = mainForm.ResourcesManager.GetString("Edit_Delete")
                };
                item5.Click += new EventHandler(this.menuItemDeleteSubProgram_Click);
                menu.MenuItems.Add(item5);
            }
            menu.Show((TreeView) sender, point);
        }

        /// <summary>
        /// Opens the dialog with empty initial values. On OK it appends "comment (label)" and
        /// raises AddSubProgram with an empty old label.
        /// </summary>
        private void menuItemAddSubProgram_Click(object sender, EventArgs e)
        {
            EditSubProgram program = new EditSubProgram();
            if (program.ShowDialog("", "") == DialogResult.OK)
            {
                string text = string.Format("{0} ({1})", program.ProgramComment, program.LabelName);
                TreeNode node = new TreeNode(text);
                this.m_SubProgramNode.Nodes.Add(node);
                if (this.m_OnSubProgramRequestEdit != null)
                {
                    this.m_OnSubProgramRequestEdit("", program.LabelName, program.ProgramComment, EEditType.AddSubProgram);
                }
            }
        }

        /// <summary>
        /// Fills the dialog with the parsed comment and label. On OK it rewrites the node text and
        /// passes the previous label as oldLabel, so subscribers can find the program to rename.
        /// </summary>
        private void menuItemEditSubProgram_Click(object sender, EventArgs e)
        {
            string str = "";
            string subProgramName = "";
            EditSubProgram program = new EditSubProgram();
            if (this.m_EditTreeNode != null)
            {
                this.SplitSubProgramString(this.m_EditTreeNode.Text, ref str, ref subProgramName);
                if (program.ShowDialog(str, subProgramName) == DialogResult.OK)
                {
                    this.m_EditTreeNode.Text = string.Format("{0} ({1})", program.ProgramComment, program.LabelName);
                    if (this.m_OnSubProgramRequestEdit != null)
                    {
                        this.m_OnSubProgramRequestEdit(subProgramName, program.LabelName, program.ProgramComment, EEditType.EditSubProgram);
                    }
                }
            }
        }

        /// <summary>
        /// Copy only checks that Ladder can find both row boundaries of the subprogram, and then
        /// sets the flag. The rows themselves are handled by the PasteSubProgram event.
        /// </summary>
        private void menuItemCopySubProgram_Click(object sender, EventArgs e)
        {
            string str = "";
            string subProgramName = "";
            int rowIndex = -1;
            int num2 = -1;
            if (this.m_EditTreeNode != null)
            {
                this.SplitSubProgramString(this.m_EditTreeNode.Text, ref str, ref subProgramName);
                Ladder.GetProgramRowBoundary(subProgramName, ref rowIndex, ref num2);
                if ((rowIndex == -1) || (num2 == -1))
                {
                    MessageBox.Show("Label or RTS function is missing.");
                }
                else
                {
                    this.m_bCopySubProgram = true;
                }
            }
        }

        private void menuItemPasteSubProgram_Click(object sender, EventArgs e)
        {
            string str = "";
            string str2 = "";
            string str3 = "";
            int num = -1;
            int num2 = -1;
            if ((this.m_EditTreeNode != null) && this.m_bCopySubProgram)
            {
                // Cleared before validation, so each Copy allows at most one Paste attempt, even a
                // failed one.
                this.m_bCopySubProgram = false;
                this.SplitSubProgramString(this.m_EditTreeNode.Text, ref str, ref str2);
                Ladder.GetProgramRowBoundary(str2, ref num, ref num2);
                if ((num == -1) || (num2 == -1))
                {
                    MessageBox.Show("Label or RTS function is missing.");
                }
                else
                {
                    // Keeps the text up to the first ")" and appends "_Copy)". For example, "Init
                    // (SUB1)" becomes "Init (SUB1_Copy)", which matches the new label str2 +
                    // "_Copy" sent with the event.
                    str3 = this.m_EditTreeNode.Text.Substring(0, this.m_EditTreeNode.Text.IndexOf(")")) + "_Copy)";
                    TreeNode node = new TreeNode(str3);
                    this.m_SubProgramNode.Nodes.Add(node);
                    if (this.m_OnSubProgramRequestEdit != null)
                    {
                        this.m_OnSubProgramRequestEdit(str2, str2 + "_Copy", str, EEditType.PasteSubProgram);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the node from the subprogram category, and moves both the selection and
        /// m_EditTreeNode back to the first main program. It also clears the copy flag so that a
        /// later Paste cannot point at the removed node. The event carries an empty new label.
        /// </summary>
        private void menuItemDeleteSubProgram_Click(object sender, EventArgs e)
        {
            string str = "";
            string str2 = "";
            if (this.m_EditTreeNode != null)
            {
                this.SplitSubProgramString(this.m_EditTreeNode.Text, ref str, ref str2);
                this.m_SubProgramNode.Nodes.Remove(this.m_EditTreeNode);
                base.SelectedNode = this.m_MainProgramNode.Nodes[0];
                this.m_EditTreeNode = this.m_MainProgramNode.Nodes[0];
                this.m_bCopySubProgram = false;
                if (this.m_OnSubProgramRequestEdit != null)
                {
                    this.m_OnSubProgramRequestEdit(str2, "", str, EEditType.DeleteSubProgram);
                }
            }
        }

        /// <summary>
        /// Tells subscribers which menu action raised OnSubProgramRequestEdit.
        /// </summary>
        public enum EEditType
        {
            AddSubProgram,
            EditSubProgram,
            PasteSubProgram,
            DeleteSubProgram
        }

        /// <summary>
        /// oldLabel is empty for AddSubProgram, and newLabel is empty for DeleteSubProgram. For
        /// PasteSubProgram, oldLabel is the source label and newLabel is that label followed by
        /// "_Copy".
        /// </summary>
        public delegate void OnSubProgramRequestEditEventHandler(string oldLabel, string newLabel, string newProgramComment, FileManageTreeView.EEditType editType);
    }
}
