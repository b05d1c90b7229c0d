/*
 * Shows the loaded programs as a two-level tree: one root for main programs, whose names contain
 * ".lad", and one for subprograms, shown as "comment (label)". ReloadProgramNodes builds the tree
 * from Ladder.ProgramNameList and the comment rows in Ladder.Data, and MarkTreeNode bolds the
 * current program. Right-clicking opens a context menu whose Add, Edit, Copy, Paste and Delete
 * handlers change the tree and m_SubProgramTextList together, then raise OnSubProgramRequestEdit
 * so subscribers can apply the same change elsewhere. m_EditTreeNode carries the target node from
 * the right-click to the menu handler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using MLCEdit.Tools;
using MLCEdit.Dialog;

namespace MLCEdit.ViewModule
{
    class FileManageTreeView : TreeView
    {
        #region PUBLIC EVENT TYPE
        public enum EEditType { AddSubProgram, EditSubProgram, PasteSubProgram, DeleteSubProgram };
        /// <summary>
        /// Argument meaning varies by edit: Add passes an empty oldLabel, Delete an empty newLabel,
        /// and Paste passes the source label as oldLabel together with the copied comment.
        /// </summary>
        public delegate void OnSubProgramRequestEditEventHandler(string oldLabel, string newLabel, string newProgramComment, EEditType editType);
        #endregion
        #region PRIVATE TYPE
        /// <summary>
        /// Pairs a subprogram's comment with its label so the label can be recovered for a node
        /// whose text shows both.
        /// </summary>
        private struct NodeText
        {
            public string szProgramComment;
            public string szLabelName;

            public string szNodeText
            {
                get
                {
                    // For comment "Init" and label "P100" this gives "Init (P100)"; an empty
                    // comment gives " (P100)".
                    return String.Format("{0} ({1})", szProgramComment, szLabelName);
                }
            }

            public NodeText(string comment, string label)
            {
                szProgramComment = comment;
                szLabelName = label;
            }
        }
        #endregion
        #region PUBLIC EVENT MEMBERS
        public event OnSubProgramRequestEditEventHandler OnSubProgramRequestEdit;
        #endregion
        #region PRIVATE MEMBERS
        /// <summary>
        /// Set by a successful Copy; enables the Paste menu item and is cleared by Paste and
        /// Delete.
        /// </summary>
        private bool m_bCopySubProgram=false;

        /// <summary>
        /// Node that the menu handlers act on: set by MarkTreeNode and by right-clicking a program
        /// node, but not by right-clicking the subprogram root, so Paste still sees the node
        /// targeted before.
        /// </summary>
        private TreeNode m_EditTreeNode;

        //Node components
        private TreeNode m_MainProgramNode;
        private TreeNode m_SubProgramNode;

        /// <summary>
        /// Parallel to m_SubProgramNode.Nodes: entry i belongs to the child with Index i, so every
        /// add or remove must touch both in the same order.
        /// </summary>
        private List<NodeText> m_SubProgramTextList;
        #endregion
        #region PUBLIC PROPERTIES
        /// <summary>
        /// True only when a program node is selected, not a root and not nothing.
        /// </summary>
        public bool bChangeProgram
        {
            get
            {
                if (this.SelectedNode == null) return false;
                if (this.SelectedNode == m_MainProgramNode || this.SelectedNode == m_SubProgramNode) return false;
                return true;
            }
        }
        /// <summary>
        /// Returns the main program's node text, or the bare label of a subprogram looked up by its
        /// node index in m_SubProgramTextList; empty when nothing is selected.
        /// </summary>
        public String SelectedProgram
        {
            get
            {
                string szProgName = "";
                if (this.SelectedNode != null)
                {
                    // IndexOf must be greater than zero, so "main.lad" (index 4) counts as a main
                    // program but a text starting with ".lad" does not; the test ignores case.
                    bool bMainProgram = this.SelectedNode.Text.IndexOf(".lad", StringComparison.CurrentCultureIgnoreCase) > 0;
                    if (bMainProgram)
                        szProgName = SelectedNode.Text;
                    else
                    {
                        int idx = this.SelectedNode.Index;
                        szProgName = m_SubProgramTextList[idx].szLabelName;
                    }
                }
                return szProgName;
            }
        }
        #endregion
        #region PUBLIC METHODS
        public FileManageTreeView()
        {
            /////////////////Initialize Node Components/////////////////////////
            m_MainProgramNode = new TreeNode(mainForm.ResourcesManager.GetString("MainProgram"));
            m_SubProgramNode = new TreeNode(mainForm.ResourcesManager.GetString("SubProgram"));

            m_SubProgramTextList = new List<NodeText>();
            /////////////////////////End///////////////////////////////////////
            
            this.Nodes.Add(m_MainProgramNode);
            this.Nodes.Add(m_SubProgramNode);

            // Row height scales with mainForm.VStretch, e.g. a stretch of 1.5 gives 30 pixels.
            ItemHeight = (int)(20 * mainForm.VStretch);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FileManageTreeView_MouseUp);
        }
        /// <summary>
        /// With bReset true, clears and rebuilds both branches and the label list, then marks the
        /// first main program; with false, only renames the existing first main node and leaves the
        /// subprogram nodes and the list alone.
        /// </summary>
        public void ReloadProgramNodes(bool bReset)
        {
            if (bReset)
            {
                m_MainProgramNode.Nodes.Clear();
                m_SubProgramNode.Nodes.Clear();
                m_SubProgramTextList.Clear();
            }
            int nodeNumber = 0;
            string programName;
            for (int i = 0; i < Ladder.ProgramNameList.Count; i++)
            {
                programName = Ladder.ProgramNameList[i];
                bool bMainProgram = programName.IndexOf(".lad", StringComparison.CurrentCultureIgnoreCase) > 0;
                if (bMainProgram)
                {                    
                    // Without reset this needs the main node added by an earlier reset; each
                    // ".lad" name overwrites that one node's text, so the last one wins.
                    if (bReset)
                      m_MainProgramNode.Nodes.Add(programName);
                    else
                      m_MainProgramNode.Nodes[0].Text = programName;
                }
                else
                {
                    if (bReset)
                    {
                        // An index of -1 means no comment row exists for this label, so the node
                        // shows an empty comment.
                        int idx = Ladder.GetProgramCommentRowIndex(programName);
                        NodeText nodeText;
                        if (idx != -1)
                        {
                            TCellNode nd = (TCellNode)Ladder.Data[idx];
                            nodeText = new NodeText(nd.Comment, programName);
                        }
                        else
                        {
                            nodeText = new NodeText("", programName);
                        }
                          
                        m_SubProgramTextList.Add(nodeText);
                        programName = nodeText.szNodeText;
                        m_SubProgramNode.Nodes.Add(programName);
                    }
                }
            }//for

            // Requires at least one ".lad" name in the list, since Nodes[0] must exist to be
            // marked.
            if(bReset)
                MarkTreeNode(m_MainProgramNode.Nodes[0]);
        }
        /// <summary>
        /// Looks up main nodes by text first, then subprogram nodes by label through the parallel
        /// list; the first match is marked and an unknown name changes nothing.
        /// </summary>
        public void MarkTreeNode(string programName)
        {
            string newNode = "";
            foreach (TreeNode treeNode in m_MainProgramNode.Nodes)
            {
                if (treeNode.Text == programName)
                {
                    MarkTreeNode(treeNode);
                    return;
                }
            }
            foreach (TreeNode treeNode in m_SubProgramNode.Nodes)
            {
                newNode = m_SubProgramTextList[treeNode.Index].szLabelName;
                if (newNode == programName)
                {
                    MarkTreeNode(treeNode);
                    return;
                }
            }
        }
        #endregion
        #region PRIVATE METHODS
        /// <summary>
        /// Roots and null are ignored; otherwise every program node goes back to the tree font, the
        /// target alone is bolded and becomes the edit target, and the whole tree is expanded.
        /// </summary>
        private void MarkTreeNode(TreeNode markNode)
        {
            if (markNode == null) return;
            if (markNode == m_MainProgramNode) return;
            if (markNode == m_SubProgramNode) return;

            foreach (TreeNode treeNode in m_MainProgramNode.Nodes)
            {
                treeNode.NodeFont = this.Font;
            }
            foreach (TreeNode treeNode in m_SubProgramNode.Nodes)
            {
                treeNode.NodeFont = this.Font;
            }

            markNode.NodeFont = new Font("PMingLiU", 9f, System.Drawing.FontStyle.Bold);
            markNode.Text = markNode.Text;//Ensure NodeFont attribute works
            m_EditTreeNode = markNode;
            this.ExpandAll();
        }
        /////////////////////////////////////////////////////////////////////////////////
        //Event Section
        /////////////////////////////////////////////////////////////////////////////////

        private void FileManageTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only right-clicks on a node open a menu, and never on the main root or the first
            // main program.
            string oldProgramLabel = "";
            TreeNode node = this.GetNodeAt(new Point(e.X, e.Y));
            if (e.Button != MouseButtons.Right || node == null) return;
            if (node == m_MainProgramNode || node == m_MainProgramNode.Nodes[0]) return; //cannot change .lad, no edit sub program
            // Before the target moves to another node, a subprogram currently being edited must
            // pass SyntaxCheckAPI.CheckSubProgramValid; otherwise no menu appears and the edit
            // target stays where it was.
            bool bSubProgram = m_EditTreeNode.Text.IndexOf(".lad", StringComparison.CurrentCultureIgnoreCase) < 0;
            if (node != m_EditTreeNode)
                if (bSubProgram)
                {
                    oldProgramLabel = m_SubProgramTextList[m_EditTreeNode.Index].szLabelName;
                    if (!SyntaxCheckAPI.CheckSubProgramValid(oldProgramLabel)) return;
                }

            // The subprogram root offers Add and Paste and leaves m_EditTreeNode unchanged, so
            // Paste copies the node targeted before.
            if (node == m_SubProgramNode)
            {
                this.ShowEditSubProgramContextMenu((TreeView)sender, new Point(e.X, e.Y), true);
            }
            else
            {
                m_EditTreeNode = node;
                this.ShowEditSubProgramContextMenu((TreeView)sender, new Point(e.X, e.Y), false);
            }

        }
        /// <summary>
        /// Builds a fresh menu on every call: Add and Paste for the subprogram root, and Edit, Copy
        /// and Delete for a program node.
        /// </summary>
        private void ShowEditSubProgramContextMenu(object sender, Point point, bool isNewProgram)
        {          
            ContextMenu contextMenu = new ContextMenu();
            if (isNewProgram)
            {
                MenuItem menuItemAdd = new MenuItem();
                menuItemAdd.Text = mainForm.ResourcesManager.GetString("Edit_Add");
                menuItemAdd.Click += new EventHandler(this.menuItemAddSubProgram_Click);
                contextMenu.MenuItems.Add(menuItemAdd);

                MenuItem menuItemPaste = new MenuItem();
                menuItemPaste.Text = mainForm.ResourcesManager.GetString("Edit_Paste");
                menuItemPaste.Click += new EventHandler(this.menuItemPasteSubProgram_Click);
                menuItemPaste.Enabled = m_bCopySubProgram;
                contextMenu.MenuItems.Add(menuItemPaste);
            }
            else
            {
                MenuItem menuItemEdit = new MenuItem();
                menuItemEdit.Text = mainForm.ResourcesManager.GetString("Edit");
                menuItemEdit.Click += new EventHandler(this.menuItemEditSubProgram_Click);
                contextMenu.MenuItems.Add(menuItemEdit);

                MenuItem menuItemCopy = new MenuItem();
                menuItemCopy.Text = mainForm.ResourcesManager.GetString("Edit_Copy");
                menuItemCopy.Click += new EventHandler(this.menuItemCopySubProgram_Click);
                contextMenu.MenuItems.Add(menuItemCopy);

                MenuItem menuItemDelete = new MenuItem();
                menuItemDelete.Text = mainForm.ResourcesManager.GetString("Edit_Delete");
                menuItemDelete.Click += new EventHandler(this.menuItemDeleteSubProgram_Click);
                contextMenu.MenuItems.Add(menuItemDelete);
            }
            contextMenu.Show((TreeView)sender, point);
        }
        /// <summary>
        /// On OK, appends the new entry to the label list and the node collection together, keeping
        /// their indexes aligned, then reports the addition.
        /// </summary>
        private void menuItemAddSubProgram_Click(object sender, EventArgs e)
        {
            string newNodeText="";
            TreeNode node;
            EditSubProgram dialog = new EditSubProgram();
            if (dialog.ShowDialog("", "") == DialogResult.OK)
            {
                NodeText nodeText = new NodeText(dialog.ProgramComment, dialog.LabelName);
                m_SubProgramTextList.Add(nodeText);
                newNodeText = nodeText.szNodeText;
                node = new TreeNode(newNodeText);
                m_SubProgramNode.Nodes.Add(node);

                if (OnSubProgramRequestEdit != null) OnSubProgramRequestEdit("", dialog.LabelName, dialog.ProgramComment, EEditType.AddSubProgram);
            }
        }
        /// <summary>
        /// Replaces the list entry at the target's index in place, so node and list stay aligned,
        /// and renames the node before reporting the old and new labels.
        /// </summary>
        private void menuItemEditSubProgram_Click(object sender, EventArgs e)
        {
            string oldProgramComment = "", oldLabel = "";
            EditSubProgram dialog = new EditSubProgram();
            if (m_EditTreeNode != null)
            {
                oldProgramComment = m_SubProgramTextList[m_EditTreeNode.Index].szProgramComment;
                oldLabel = m_SubProgramTextList[m_EditTreeNode.Index].szLabelName;
                if (dialog.ShowDialog(oldProgramComment, oldLabel) == DialogResult.OK)
                {
                    NodeText nodeText = new NodeText(dialog.ProgramComment, dialog.LabelName);
                    m_SubProgramTextList[m_EditTreeNode.Index] = nodeText;
                    m_EditTreeNode.Text = nodeText.szNodeText;

                    if (OnSubProgramRequestEdit != null) OnSubProgramRequestEdit(oldLabel, dialog.LabelName, dialog.ProgramComment, EEditType.EditSubProgram);
                }
            }

        }

        /// <summary>
        /// Copy only checks the target's row boundary and sets the flag; Paste reads the label
        /// again from whatever node is the edit target at that time.
        /// </summary>
        private void menuItemCopySubProgram_Click(object sender, EventArgs e)
        {
            string copyLabel="";
            int subRS = -1, subPoint = -1;
            if (m_EditTreeNode != null)
            {
                copyLabel = m_SubProgramTextList[m_EditTreeNode.Index].szLabelName;
                
                Ladder.GetProgramRowBoundary(copyLabel, ref subRS, ref subPoint);
                // Both outputs start at -1, so either one still at -1 means
                // Ladder.GetProgramRowBoundary found no boundary, and the copy flag stays unset.
                if (subRS == -1 || subPoint == -1)
                {
                    MessageBox.Show("Label or RTS function is missing.");
                    return;
                }
                m_bCopySubProgram = true;
            }
        }
        private void menuItemPasteSubProgram_Click(object sender, EventArgs e)
        {
            string oldProgramComment = "", oldLabel = "", newNodeText="";
            TreeNode newNode;
            int subRS = -1, subPoint = -1;
            if (m_EditTreeNode != null && m_bCopySubProgram)
            {
                // The flag is cleared before the check, so a failed paste needs a new Copy.
                m_bCopySubProgram = false;
                oldProgramComment = m_SubProgramTextList[m_EditTreeNode.Index].szProgramComment;
                oldLabel = m_SubProgramTextList[m_EditTreeNode.Index].szLabelName;
                //check if old label has correct sub program format
                Ladder.GetProgramRowBoundary((string)oldLabel, ref subRS, ref subPoint);
                if (subRS == -1 || subPoint == -1)
                {
                    MessageBox.Show("Label or RTS function is missing.");
                    return;
                }

                // The copy keeps the source comment and gets the source label plus "_Copy",
                // appended at the end of both collections.
                NodeText nodeText = new NodeText(oldProgramComment, oldLabel + "_Copy");
                m_SubProgramTextList.Add(nodeText);
                newNodeText = nodeText.szNodeText;
                newNode = new TreeNode(newNodeText);
                m_SubProgramNode.Nodes.Add(newNode);

                // Handlers receive the bare label, such as "P100_Copy", as newLabel, not the
                // display text.
                if (OnSubProgramRequestEdit != null)
                    OnSubProgramRequestEdit(oldLabel, nodeText.szLabelName, oldProgramComment, EEditType.PasteSubProgram);
            }
        }
        private void menuItemDeleteSubProgram_Click(object sender, EventArgs e)
        {
            string oldProgramComment = "", oldLabel = "";
            if (m_EditTreeNode != null)
            {
                oldProgramComment = m_SubProgramTextList[m_EditTreeNode.Index].szProgramComment;
                oldLabel = m_SubProgramTextList[m_EditTreeNode.Index].szLabelName;
                // The list entry is removed first, while the node still sits in the collection at
                // that index.
                m_SubProgramTextList.RemoveAt(m_EditTreeNode.Index);
                m_SubProgramNode.Nodes.Remove(m_EditTreeNode);
                
                // After deletion the first main program becomes both the selection and the edit
                // target, and any pending copy is dropped.
                SelectedNode = m_MainProgramNode.Nodes[0];
                m_EditTreeNode = m_MainProgramNode.Nodes[0];
                m_bCopySubProgram = false;

                if (OnSubProgramRequestEdit != null) OnSubProgramRequestEdit(oldLabel, "", oldProgramComment, EEditType.DeleteSubProgram);
            }
        }
        #endregion
    }
}
