/*
 * Moves cell comments and alarm texts between the editor and STR string files, keeps a stack-based
 * undo/redo history for ladder rows and cell comments, and opens the find and replace dialogs.
 * Import loads a TDOSAPP_File and writes its entries into CellComment; export gathers every
 * commented cell into a new file or an existing one. CopyToUndo snapshots state before an edit and
 * clears the redo history. Undo calls CopyToRedo before restoring, and parks the popped entry on
 * UndoBackUpStack so that Redo can move it back to UndoStack. The undo and redo menu items and
 * buttons are switched on or off as their stacks fill and empty.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Globalization;
using MLCEdit.Tools;
using MLCEdit.Dialog;
using MLCEdit.Enum.System;
using System.Text;
using MLCEdit.ViewModule;
namespace MLCEdit
{
	public partial class mainForm : System.Windows.Forms.Form
	{
        #region [ Form Evernt ]

        /// <summary>
        /// Loads a chosen STR file and writes its variable comments and alarm texts into
        /// CellComment. Cells that do not appear in the file are not touched.
        /// </summary>
        private void CmdImportClick(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Traditional Chinese (APPCHI.STR)|APPCHI.STR" +
                                "|Simplified Chinese (APPCHI.STR)|APPCHI.STR" +
                                "|English (APPENG.STR)|APPENG.STR";
            // The preset filter and file name follow the UI culture name. A name containing TW
            // picks filter 1, one containing CHS picks filter 2, and anything else picks filter 3,
            // so zh-TW gives filter 1 with APPCHI.STR and en-US gives filter 3 with APPENG.STR.
            if (CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
            {
                dlg.FilterIndex = 1;
                dlg.FileName = "APPCHI.STR";
            }
            else if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
            {
                dlg.FilterIndex = 2;
                dlg.FileName = "APPCHI.STR";
            }
            else
            {
                dlg.FilterIndex = 3;
                dlg.FileName = "APPENG.STR";
            }
            dlg.Multiselect = false;
            dlg.Title = ResourcesManager.GetString("File_ImportDosAPP");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    TDOSAPP_File tdos;
                    // FilterIndex is read after the dialog closes, so the filter the user picked
                    // decides the decoding, not the culture preset: 1 decodes as Big5, 2 as
                    // GB2312, and any other index takes the default branch.
                    switch (dlg.FilterIndex)
                    {
                        case 1:
                            tdos = new TDOSAPP_File(dlg.FileName, Encoding.GetEncoding("big5"));
                            break;
                        case 2:
                            tdos = new TDOSAPP_File(dlg.FileName, Encoding.GetEncoding("gb2312"));
                            break;
                        default:
                            tdos = new TDOSAPP_File(dlg.FileName, Encoding.GetEncoding("Big5"));
                            break;
                    }
                    // Exceptions raised while merging entries are absorbed here without a message,
                    // and FireDataChanged is then not reached. Only errors from loading the file
                    // reach the outer handler.
                    try
                    {
                        foreach (TDOSAPP_File.TVarCmt varcmt in tdos.lVarCmt)
                        {
                            // The name stored in the file is converted through plc.GetPrintString
                            // to get the cell key, and both comments of that cell are replaced.
                            string cellname = plc.GetPrintString(varcmt.Name);
                            CellComment.EditCellComment(cellname, varcmt.ShortCmt, varcmt.LongCmt);
                        }
                        short registerOffset, column;
                        string msg;
                        // Alarm texts are numbered from 20001 in blocks of 16 per R register
                        // starting at R40. For example, registerOffset 1 and column 3 give message
                        // 20020, which maps to R41.3. A non-empty text becomes that cell's long
                        // comment and its short comment is kept.
                        for (registerOffset = 0; registerOffset < RECENT_FILES_COUNT; registerOffset++)
                        {
                            for (column = 0; column < 16; column++)
                            {
                                msg = tdos.GetErrMsg((short)(column + registerOffset * 16 + 20001));
                                // An empty message leaves that R cell untouched.
                                if (msg != "")
                                {
                                    string cellname = string.Format("R{0}.{1}", Convert.ToString(registerOffset + 40), Convert.ToString(column));
                                    // The current short comment is passed back unchanged because
                                    // EditCellComment sets both comments together.
                                    string shortCmt = CellComment.GetCellShortComment(cellname);
                                    CellComment.EditCellComment(cellname, shortCmt, msg);
                                }
                            }
                        }
                        // Raised once, after all entries have been applied, not once per cell.
                        FireDataChanged();
                    }
                    catch
                    {
                    }
                }
                catch (Exception ex)
                {
                    // Reached when building the encoding or loading the file throws.
                    MessageBox.Show(ex.Message, "Error");
                }
            }
        }

        /// <summary>
        /// Writes every cell that has a short or long comment into an STR file, either updating an
        /// existing file or building a new one. It then copies the long comments of the R40 block
        /// cells into the numbered message slots.
        /// </summary>
        private void CmdExportClick(object sender, System.EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Traditional Chinese (APPCHI.STR)|APPCHI.STR" +
                                "|Simplified Chinese (APPCHI.STR)|APPCHI.STR" +
                                "|English (APPENG.STR)|APPENG.STR";
            if (CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
            {
                dlg.FilterIndex = 1;
                dlg.FileName = "APPCHI.STR";
            }
            else if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
            {
                dlg.FilterIndex = 2;
                dlg.FileName = "APPCHI.STR";
            }
            else
            {
                dlg.FilterIndex = 3;
                dlg.FileName = "APPENG.STR";
            }
            dlg.Title = ResourcesManager.GetString("File_ExportDosAPP");
            // Both built-in prompts are off because an existing file is handled by the
            // Yes/No/Cancel question below.
            dlg.OverwritePrompt = false;
            dlg.CreatePrompt = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                int iMode = 1; //0在現有檔案作修改;1重建一個新檔案
                if (File.Exists(dlg.FileName))
                {
                    //檔案存在，問使用者要尋址或重建
                    DialogResult result = MessageBox.Show(String.Format(ResourcesManager.GetString("ExportUpdateMsg"), Path.GetFileName(dlg.FileName)),
                                    ResourcesManager.GetString("File_ExportDosAPP"), MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    // Yes maps to mode 0 and No to mode 1. Cancel gives mode 2, which the check
                    // below treats as dropping the export. A file that does not exist keeps mode
                    // 1.
                    switch (result)
                    {
                        case DialogResult.Yes:
                            iMode = 0;
                            break;
                        case DialogResult.No:
                            iMode = 1;
                            break;
                        case DialogResult.Cancel:
                            iMode = 2;
                            break;
                    }
                }

                if (iMode == 0 || iMode == 1)
                {
                    Encoding encoding;
                    // Uses the same filter-to-encoding mapping as import, so a file exported under
                    // a filter reads back under that same filter.
                    switch (dlg.FilterIndex)
                    {
                        case 1:
                            encoding = Encoding.GetEncoding("big5");
                            break;
                        case 2:
                            encoding = Encoding.GetEncoding("gb2312");
                            break;
                        default:
                            encoding = Encoding.GetEncoding("Big5");
                            break;
                    }

                    TDOSAPP_File tdos;
                    // Update mode loads the existing file first, so entries not overwritten below
                    // survive into the saved output. If loading fails, the method returns and
                    // nothing is written.
                    if (iMode == 0)
                    {
                        try
                        {
                            tdos = new TDOSAPP_File(dlg.FileName, encoding);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(String.Format("Unable to load the file {0}\n{1}", Path.GetFileName(dlg.FileName), ex.Message), "Error");
                            return;
                        }
                    }
                    else
                    {
                        tdos = new TDOSAPP_File();
                    }

                    List<List<Cell>> cellList = CellComment.GetAllCellList();
                    foreach (List<Cell> list in cellList)
                    {
                        // Null entries in the outer list are skipped.
                        if (list != null)
                        {
                            foreach (Cell cell in list)
                            {
                                // Cells with neither comment are not written. In update mode,
                                // their older entries stay as they were loaded.
                                if (!string.IsNullOrEmpty(cell.ShortComment) || !string.IsNullOrEmpty(cell.LongComment))
                                {
                                    tdos.SetVarCmt(cell.Name, cell.ShortComment, cell.LongComment);
                                }
                            }
                        }
                    }
                    short registerOffset, column;
                    string shortCmt, longCmt;
                    // Messages are read back from tdos, not from CellComment. In update mode, an R
                    // cell that has no comment in the editor but does have an entry in the loaded
                    // file still sets its message. Numbering matches import: R42.5 gives 20001 + 5
                    // + 2 × 16 = 20038.
                    for (registerOffset = 0; registerOffset < RECENT_FILES_COUNT; registerOffset++)
                    {
                        for (column = 0; column < 16; column++)
                        {
                            // A cell with no entry leaves its message slot as it was.
                            if (tdos.GetVarCmt(string.Format("R{0}.{1}", Convert.ToString(registerOffset + 40), Convert.ToString(column)), out shortCmt, out longCmt))
                            {
                                tdos.SetErrMsg((short)(20001 + column + registerOffset * 16), longCmt);
                            }
                        }
                    }

                    try
                    {
                        // Save reports a problem that did not throw by returning a non-empty
                        // string, which is shown as a warning.
                        string result = tdos.Save(dlg.FileName, encoding);
                        if (result != "")
                        {
                            MessageBox.Show(result, "Warning");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Export file error\n" + ex.Message, "Error");
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Records a comment-only undo entry holding the cell's current short and long comments.
        /// Call it before the comment changes, so that Undo can write these values back.
        /// </summary>
        private void CopyToUndo(string cellname, bool changeComment)
        {
            // A new edit discards the redo history and its paired backup entries, because they
            // were built for the state before this edit.
            UndoRedoAPI.RedoStack.Clear();
            UndoRedoAPI.UndoBackUpStack.Clear();
            menuItemE11.Enabled = false;
            this.sbCmdRedo.Enabled = false;


            Undo undo = new Undo();
            undo.LadderList = new ArrayList();
            undo.CommentList = new ArrayList();

            undo.CursorCol = m_CursorPos.X;
            undo.CursorRow = m_CursorPos.Y;
            undo.changeComment = true;
            undo.isReplaceAll = false;
            undo.changeCell = new Cell();
            undo.changeCell.Name = cellname;
            undo.changeCell.LongComment = CellComment.GetCellLongComment(cellname);
            undo.changeCell.ShortComment = CellComment.GetCellShortComment(cellname);
            UndoRedoAPI.UndoStack.Push(undo);

            menuItemE9.Enabled = true;
            this.sbCmdUndo.Enabled = true;
        }

        /// <summary>
        /// Records an undo entry for a block of ladder rows before they are edited in place,
        /// deleted or inserted. changeLine marks row insertion or deletion, and isDel tells which
        /// of the two. isNewCell is kept in m_bUndoNewCell.
        /// </summary>
        private void CopyToUndo(bool isNewCell, bool changeLine, bool isDel, Rectangle rect)
        {
            UndoRedoAPI.RedoStack.Clear();
            UndoRedoAPI.UndoBackUpStack.Clear();
            menuItemE11.Enabled = false;
            this.sbCmdRedo.Enabled = false;
            m_bUndoNewCell = isNewCell;

            Undo undo = new Undo();
            undo.LadderList = new ArrayList();
            undo.CommentList = new ArrayList();
            undo.changeLine = changeLine;
            undo.isDel = isDel;

            undo.CursorCol = m_CursorPos.X;
            undo.CursorRow = m_CursorPos.Y;
            // rect rows are relative to the visible window. Adding m_ShowStartRow turns them into
            // absolute indexes into Ladder.Data, so rect.Top 2 with m_ShowStartRow 30 stores
            // StartRow 32.
            undo.StartRow = rect.Top + m_ShowStartRow;
            undo.EndRow = rect.Bottom + m_ShowStartRow;
            undo.StartCol = rect.Left;
            undo.EndCol = rect.Right;
            undo.changeComment = false;
            undo.isReplaceAll = false;
            // Rows are snapshotted for in-place edits and for deletions, where the old rows must
            // be put back. For an insertion only the row range is needed, because undoing it just
            // removes those rows.
            if (!changeLine || isDel)
            {
                ArrayList List = new ArrayList();
                TCellNode node = new TCellNode();
                for (int i = undo.StartRow; i <= undo.EndRow; i++)
                {
                    node.Comment = ((TCellNode)Ladder.Data[i]).Comment;
                    node.isComment = ((TCellNode)Ladder.Data[i]).isComment;
                    node.LabelName = ((TCellNode)Ladder.Data[i]).LabelName;
                    node.CommentType = ((TCellNode)Ladder.Data[i]).CommentType;

                    // Comment rows carry no PLC buffer. Other rows get their 40-byte buffer copied
                    // into a fresh array, so later edits to Ladder.Data do not change the saved
                    // bytes.
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)Ladder.Data[i]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }

                    undo.LadderList.Add(node);
                    // Also saves the comments of columns 0 through 9 of each row, which Undo
                    // writes back once the rows are restored.
                    AddCellCommentToList(List, i, 0, 9);
                }
                undo.CommentList = (ArrayList)List.Clone();
            }
            UndoRedoAPI.UndoStack.Push(undo);

            menuItemE9.Enabled = true;
            this.sbCmdUndo.Enabled = true;
        }
        /// <summary>
        /// Pops the latest undo entry and applies it. The entry moves to UndoBackUpStack, and
        /// CopyToRedo first snapshots the current state so Redo can reapply the step. Replace-all,
        /// comment-only and row entries each take their own path, and only the row path moves the
        /// cursor.
        /// </summary>
        private void Undo()
        {
            TCellNode node = new TCellNode();

            Undo undo = UndoRedoAPI.UndoStack.Pop();
            UndoRedoAPI.UndoBackUpStack.Push(undo);
            CopyToRedo(undo);

            // Consecutive replace-all entries are undone together in this loop. The first entry
            // that is not a replace-all is pushed back, and the loop ends.
            if (undo.isReplaceAll)
            {
                while(true)
                {
                    node.Comment = ((TCellNode)undo.LadderList[0]).Comment;
                    node.isComment = ((TCellNode)undo.LadderList[0]).isComment;
                    node.LabelName = ((TCellNode)undo.LadderList[0]).LabelName;
                    node.CommentType = ((TCellNode)undo.LadderList[0]).CommentType;
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)undo.LadderList[0]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }

                    // Comment bookkeeping for the recorded cursor cell is removed before the row
                    // swap and added back after it.
                    DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);

                    Ladder.Data[undo.StartRow] = node;

                    AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);

                    // When the stack runs out inside the loop, the undo controls are disabled and
                    // the method returns here.
                    if (UndoRedoAPI.UndoStack.Count == 0)
                    {
                        menuItemE9.Enabled = false;
                        this.sbCmdUndo.Enabled = false;
                        this.FireDataChanged();
                        return;
                    }

                    // Pop and push-back act as a peek at the next entry. Each extra replace-all
                    // entry consumed also gets its backup and redo entries.
                    undo = UndoRedoAPI.UndoStack.Pop();
                    if (undo.isReplaceAll == false)
                    {
                        UndoRedoAPI.UndoStack.Push(undo);
                        break;
                    }
                    UndoRedoAPI.UndoBackUpStack.Push(undo);
                    CopyToRedo(undo);
                }
                

                this.FireDataChanged();
                return;
            }

            // Comment-only entries just write back the saved comments. Ladder rows and the cursor
            // are left alone.
            if (undo.changeComment)
            {
                CellComment.EditCellComment(undo.changeCell.Name, undo.changeCell.ShortComment, undo.changeCell.LongComment);

                this.FireDataChanged();

                if (UndoRedoAPI.UndoStack.Count == 0)
                {
                    menuItemE9.Enabled = false;
                    this.sbCmdUndo.Enabled = false;
                }
                return;
            }


            try
            {
                // Each DeleteCellLine code is ORed back into byte point.Y × 4 of a row's buffer:
                // the row above the range when point.X equals StartRow - 1, or StartRow when
                // point.X is inside or past the range. For example, point.Y 3 sets bits in byte
                // 12. Exceptions here are absorbed, so the row restore still runs.
                if (undo.DeleteCellLineList.Count > 0)
                {
                    foreach (DeleteCellLine delline in undo.DeleteCellLineList)
                    {
                        if (delline.point.X == undo.StartRow - 1)
                        {
                            ((TCellNode)Ladder.Data[undo.StartRow - 1]).PlcBuf[delline.point.Y * 4] =
                            (byte)(((TCellNode)Ladder.Data[undo.StartRow - 1]).PlcBuf[delline.point.Y * 4] | delline.code);
                        }
                        else if (delline.point.X >= undo.StartRow)
                        {
                            ((TCellNode)Ladder.Data[undo.StartRow]).PlcBuf[delline.point.Y * 4] =
                            (byte)(((TCellNode)Ladder.Data[undo.StartRow]).PlcBuf[delline.point.Y * 4] | delline.code);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }


            // For example, StartRow 5 and EndRow 7 give 3 rows.
            int iRow = undo.EndRow - undo.StartRow + 1;//Undo行數
            // In-place edit: each saved row replaces the current row at the same index.
            if(!undo.changeLine)
            {
                for (int i = undo.StartRow; i <= undo.EndRow; i++)
                {
                    //使用node中介資料，以便處裡Undo/Redo編輯梯形圖編輯元件?????
                    node.Comment = ((TCellNode)undo.LadderList[i - undo.StartRow]).Comment;
                    node.isComment = ((TCellNode)undo.LadderList[i - undo.StartRow]).isComment;
                    node.LabelName = ((TCellNode)undo.LadderList[i - undo.StartRow]).LabelName;
                    node.CommentType = ((TCellNode)undo.LadderList[i - undo.StartRow]).CommentType;

                    //復原程式????
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)undo.LadderList[i - undo.StartRow]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }

                    // Comment bookkeeping for every column in the range is dropped before the row
                    // is swapped.
                    for (int j = undo.StartCol; j <= undo.EndCol; j++)
                    {
                        DeleteCellCommentOnCursor(i, j);
                    }

                    Ladder.Data[i] = node;
                    // A restored row whose byte 1 holds the CellName type adds its label back to
                    // Ladder.ProgramNameList.
                    if (node.PlcBuf != null && node.PlcBuf[1] == (byte)CellType.CellName)
                    {
                        Ladder.ProgramNameList.Add(node.LabelName);
                    }
                    // A return of 1 from AddCellCommentOnCursor skips the following column, so
                    // from j = 2 the next column visited is 4.
                    for (int j = undo.StartCol; j <= undo.EndCol; j++)
                    {
                        if (AddCellCommentOnCursor(i, j) == 1)
                            j++;
                    }
                }
            }
            else
            {//處理編輯行??????
                // Undoing a deletion first shifts stored cell positions down by iRow from
                // StartRow. It then reinserts the saved rows in ascending order, so each one lands
                // at its original index.
                if (undo.isDel)
                {
                    Tools.CellComment.ShiftCellPositions(iRow, undo.StartRow);
                    for (int i = undo.StartRow; i <= undo.EndRow; i++)
                    {
                        node.Comment = ((TCellNode)undo.LadderList[i - undo.StartRow]).Comment;
                        node.isComment = ((TCellNode)undo.LadderList[i - undo.StartRow]).isComment;
                        node.LabelName = ((TCellNode)undo.LadderList[i - undo.StartRow]).LabelName;
                        node.CommentType = ((TCellNode)undo.LadderList[i - undo.StartRow]).CommentType;
                        if (node.isComment)
                        {
                            node.PlcBuf = null;
                        }
                        else
                        {
                            node.PlcBuf = new byte[40];
                            ((TCellNode)undo.LadderList[i - undo.StartRow]).PlcBuf.CopyTo(node.PlcBuf, 0);
                        }
                        Ladder.Data.Insert(i, node);

                        this.AddCellCommentOnLine(i);
                    }
                }
                else
                {
                    // Undoing an insertion removes rows from EndRow downward, so the indexes still
                    // to be removed stay valid. It then shifts cell positions back up by iRow.
                    for (int i = undo.EndRow; i >= undo.StartRow; i--)
                    {
                        DeleteCellCommentOnLine(i);
                        Ladder.Data.RemoveAt(i);
                    }
                    Tools.CellComment.ShiftCellPositions(iRow * -1, undo.StartRow);
                }
            }

            if (UndoRedoAPI.UndoStack.Count == 0)
            {
                menuItemE9.Enabled = false;
                this.sbCmdUndo.Enabled = false;
            }


            // The cursor is stored as an absolute row and converted to a view row for the ladder
            // view.
            m_CursorPos.X = undo.CursorCol;
            m_CursorPos.Y = undo.CursorRow;
            this.FireDataChanged();
            m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);

            // Saved comments are applied last, after the row changes and position shifts.
            foreach (Cell cell in undo.CommentList)
            {
                CellComment.EditCellComment(cell.Name, cell.ShortComment, cell.LongComment);
            }
            this.FireDataChanged();
        }
        private void sbCmdUndo_Click(object sender, System.EventArgs e)
        {
            // Undo runs only in edit mode and not while the comment input box is showing.
            if (EditorMode != Mode.Edit) return;
            if (this.m_commentInput.Visible == true) return;
            Undo();
        }

        /// <summary>
        /// Builds the redo entry for an undo entry that is about to be applied. It reads the
        /// current state before Undo changes it, pushes the result on RedoStack and enables the
        /// redo controls.
        /// </summary>
        private void CopyToRedo(Undo undo)
        {
            TCellNode node = new TCellNode();

            Undo Redo = new Undo();
            Redo.LadderList = new ArrayList();
            Redo.CommentList = new ArrayList();
            // Replace-all: snapshots the rows from StartRow to EndRow together with their
            // comments.
            if (undo.isReplaceAll)
            {
                Redo.changeLine = undo.changeLine;
                Redo.isDel = undo.isDel;

                Redo.CursorCol = undo.CursorCol;
                Redo.CursorRow = undo.CursorRow;
                
                Redo.StartRow = undo.StartRow;
                Redo.EndRow = undo.EndRow;

                ArrayList List = new ArrayList();
                for (int i = Redo.StartRow; i <= Redo.EndRow; i++)
                {
                    node.Comment = ((TCellNode)Ladder.Data[i]).Comment;
                    node.isComment = ((TCellNode)Ladder.Data[i]).isComment;
                    node.LabelName = ((TCellNode)Ladder.Data[i]).LabelName;
                    node.CommentType = ((TCellNode)Ladder.Data[i]).CommentType;
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)Ladder.Data[i]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }
                    Redo.LadderList.Add(node);
                    AddCellCommentToList(List, i, 0, 9);
                }
                Redo.CommentList = (ArrayList)List.Clone();
                Redo.isReplaceAll = undo.isReplaceAll;
                UndoRedoAPI.RedoStack.Push(Redo);
                menuItemE11.Enabled = true;
                this.sbCmdRedo.Enabled = true;
                return;
            }

            // Comment-only: stores the cell's comments as they are now, so Redo can write them
            // back.
            if (undo.changeComment)
            {
                Redo.CursorCol = undo.CursorCol;
                Redo.CursorRow = undo.CursorRow;
                Redo.changeComment = true;
                Redo.changeCell = new Cell();
                Redo.changeCell.Name = undo.changeCell.Name;
                Redo.changeCell.LongComment = CellComment.GetCellLongComment(undo.changeCell.Name);
                Redo.changeCell.ShortComment = CellComment.GetCellShortComment(undo.changeCell.Name);
                UndoRedoAPI.RedoStack.Push(Redo);
                menuItemE11.Enabled = true;
                this.sbCmdRedo.Enabled = true;
                return;
            }

            Redo.changeLine = undo.changeLine;
            Redo.isDel = undo.isDel;
            Redo.CursorCol = undo.CursorCol;
            Redo.CursorRow = undo.CursorRow;
            Redo.LadderList.Clear();
            Redo.StartRow = undo.StartRow;
            Redo.EndRow = undo.EndRow;
            Redo.StartCol = undo.StartCol;
            Redo.EndCol = undo.EndCol;
            Redo.isReplaceAll = undo.isReplaceAll;
            Redo.changeComment = false;
            // Rows are snapshotted for in-place edits and for insertions being undone, which Redo
            // must insert again. For a deletion being undone, Redo only needs the range to delete
            // again.
            if (!Redo.changeLine || !Redo.isDel)
            {
                ArrayList List = new ArrayList();
                for (int i = Redo.StartRow; i <= Redo.EndRow; i++)
                {
                    node.Comment = ((TCellNode)Ladder.Data[i]).Comment;
                    node.isComment = ((TCellNode)Ladder.Data[i]).isComment;
                    node.LabelName = ((TCellNode)Ladder.Data[i]).LabelName;
                    node.CommentType = ((TCellNode)Ladder.Data[i]).CommentType;
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)Ladder.Data[i]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }
                    Redo.LadderList.Add(node);
                    AddCellCommentToList(List, i, 0, 9);
                }
                Redo.CommentList = (ArrayList)List.Clone();
            }
            UndoRedoAPI.RedoStack.Push(Redo);

            menuItemE11.Enabled = true;
            this.sbCmdRedo.Enabled = true;
        }

        /// <summary>
        /// Pops the latest redo entry and reapplies it. The matching undo entry returns from
        /// UndoBackUpStack to UndoStack, so the redone step can be undone again.
        /// </summary>
        private void Redo()
        {
            TCellNode node = new TCellNode();

            Undo undo = UndoRedoAPI.RedoStack.Pop();
            // UndoBackUpStack holds undo entries in the order Undo consumed them, so its top pairs
            // with the top of RedoStack.
            Undo UndoBack = UndoRedoAPI.UndoBackUpStack.Pop();
            UndoRedoAPI.UndoStack.Push(UndoBack);
            menuItemE9.Enabled = true;
            this.sbCmdUndo.Enabled = true;
            
            if (undo.isReplaceAll)
            {
                // Mirrors Undo's replace-all loop. Each further replace-all entry also moves its
                // backup entry back onto UndoStack.
                while (true)
                {
                    node.Comment = ((TCellNode)undo.LadderList[0]).Comment;
                    node.isComment = ((TCellNode)undo.LadderList[0]).isComment;
                    node.LabelName = ((TCellNode)undo.LadderList[0]).LabelName;
                    node.CommentType = ((TCellNode)undo.LadderList[0]).CommentType;
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)undo.LadderList[0]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }

                    DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);

                    Ladder.Data[undo.StartRow] = node;

                    AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    
                    if (UndoRedoAPI.RedoStack.Count == 0)
                    {
                        menuItemE11.Enabled = false;
                        this.sbCmdRedo.Enabled = false;
                        this.FireDataChanged();
                        return;
                    }

                    undo = UndoRedoAPI.RedoStack.Pop();
                    // An entry that is not a replace-all is pushed back untouched for the next
                    // Redo call.
                    if (undo.isReplaceAll==false)
                    {
                        UndoRedoAPI.RedoStack.Push(undo);
                        break;
                    }

                    UndoBack = UndoRedoAPI.UndoBackUpStack.Pop();
                    UndoRedoAPI.UndoStack.Push(UndoBack);
                }
                
                this.FireDataChanged();
                return;
            }

            if (undo.changeComment)
            {
                CellComment.EditCellComment(undo.changeCell.Name, undo.changeCell.ShortComment, undo.changeCell.LongComment);

                this.FireDataChanged();

                if (UndoRedoAPI.RedoStack.Count == 0)
                {
                    menuItemE11.Enabled = false;
                    this.sbCmdRedo.Enabled = false;
                }
                return;
            }




            int iRow = undo.EndRow - undo.StartRow + 1;//Undo行數
            if (!undo.changeLine)
            {
                for (int i = undo.StartRow; i <= undo.EndRow; i++)
                {
                    node.Comment = ((TCellNode)undo.LadderList[i - undo.StartRow]).Comment;
                    node.isComment = ((TCellNode)undo.LadderList[i - undo.StartRow]).isComment;
                    node.LabelName = ((TCellNode)undo.LadderList[i - undo.StartRow]).LabelName;
                    node.CommentType = ((TCellNode)undo.LadderList[i - undo.StartRow]).CommentType;
                    if (node.isComment)
                    {
                        node.PlcBuf = null;
                    }
                    else
                    {
                        node.PlcBuf = new byte[40];
                        ((TCellNode)undo.LadderList[i - undo.StartRow]).PlcBuf.CopyTo(node.PlcBuf, 0);
                    }

                    // In-place redo updates comment bookkeeping only at the recorded cursor cell,
                    // not at each column of the range.
                    DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);

                    Ladder.Data[i] = node;

                    AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                }
            }
            else
            {
                if (undo.isDel)
                {
                    // Redoing a deletion removes rows from EndRow downward, then shifts cell
                    // positions up by iRow.
                    for (int i = undo.EndRow; i >= undo.StartRow; i--)
                    {
                        DeleteCellCommentOnLine(i);
                        Ladder.Data.RemoveAt(i);
                    }
                    Tools.CellComment.ShiftCellPositions(iRow * -1, undo.StartRow);
                }
                else
                {
                    // Redoing an insertion shifts positions down first. Rows are inserted only
                    // when the range spans columns 0 through 9; otherwise only the comments of the
                    // range columns are added.
                    Tools.CellComment.ShiftCellPositions(iRow, undo.StartRow);
                    for (int i = undo.StartRow; i <= undo.EndRow; i++)
                    {
                        node.Comment = ((TCellNode)undo.LadderList[i - undo.StartRow]).Comment;
                        node.isComment = ((TCellNode)undo.LadderList[i - undo.StartRow]).isComment;
                        node.LabelName = ((TCellNode)undo.LadderList[i - undo.StartRow]).LabelName;
                        node.CommentType = ((TCellNode)undo.LadderList[i - undo.StartRow]).CommentType;
                        if (node.isComment)
                        {
                            node.PlcBuf = null;
                        }
                        else
                        {
                            node.PlcBuf = new byte[40];
                            ((TCellNode)undo.LadderList[i - undo.StartRow]).PlcBuf.CopyTo(node.PlcBuf, 0);
                        }

                        if (undo.StartCol == 0 && undo.EndCol == 9)
                        {
                            Ladder.Data.Insert(i, node);
                            this.AddCellCommentOnLine(i);
                        }
                        else
                        {
                            for (int j = undo.StartCol; j <= undo.EndCol; j++)
                            {
                                // A return of 1 skips the following column, as in Undo.
                                if (AddCellCommentOnCursor(i, j) == 1)
                                    j++;
                            }
                        }
                    }
                }
            }

            if (UndoRedoAPI.RedoStack.Count == 0)
            {
                menuItemE11.Enabled = false;
                this.sbCmdRedo.Enabled = false;
            }

            // The cursor goes back to its recorded absolute position, and the ladder view receives
            // it as a view row.
            m_CursorPos.X = undo.CursorCol;
            m_CursorPos.Y = undo.CursorRow;
            this.FireDataChanged();
            m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);

            foreach (Cell cell in undo.CommentList)
            {
                CellComment.EditCellComment(cell.Name, cell.ShortComment, cell.LongComment);
            }
            this.FireDataChanged();
        }

        private void sbCmdRedo_Click(object sender, System.EventArgs e)
        {
            // Redo runs only in edit mode and not while the comment input box is showing.
            if (EditorMode != Mode.Edit) return;
            if (this.m_commentInput.Visible == true) return;
            Redo();
        }

        /// <summary>
        /// Opens a modeless FindForm on the given page. Because this form is its owner, the dialog
        /// stays above it. AddDefaultStr runs before the form is shown.
        /// </summary>
        private void Find(FindForm.Page ShowPage)
        {
            Dialog.FindForm ff = new Dialog.FindForm(ShowPage);
            ff.Owner = this;
            ff.AddDefaultStr();
            ff.Show();
        }
        private void CmdFindClick(Object Sender, System.EventArgs e)
        {
            Find(Dialog.FindForm.Page.Find);
        }

        private void CmdReplaceClick(Object Sender, System.EventArgs e)
        {
            Find(Dialog.FindForm.Page.Replace);
        }

        private void CmdGroupReplaceClick(Object Sender, System.EventArgs e)
        {
            Find(Dialog.FindForm.Page.GroupReplace);
        }

        /// <summary>
        /// Searches again without showing a dialog: a FindForm is built only to read FindText after
        /// AddDefaultStr and to run its FindNext. An empty text opens the Find dialog instead.
        /// </summary>
        private void FindNext()
        {
            Dialog.FindForm ff = new Dialog.FindForm(Dialog.FindForm.Page.Find);
            ff.Owner = this;
            ff.AddDefaultStr();
            searchString = ff.FindText;
            if (searchString == "")
            {
                Find(Dialog.FindForm.Page.Find);
                return;
            }
            bool bExit = ff.FindNext(searchString);
            // A false result shows a not-found message that names the searched text.
            if (!bExit)
            {
                string strFormat = "無法找到 " + searchString + " 元件!";
                MessageBox.Show(strFormat, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
        private void CmdFindNextClick(Object Sender, System.EventArgs e)
        {
            FindNext();
        }
	}
}
