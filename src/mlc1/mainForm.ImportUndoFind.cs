/*
 * Moves cell comments between the ladder editor and APPCHI.STR or APPENG.STR files through
 * TDOSAPP_File, keeps the undo and redo history for ladder and comment edits, opens the find and
 * replace dialogs, and copies cells to the clipboard. Editing code calls a CopyToUndo overload
 * before it changes Ladder.Data or a comment; that pushes a snapshot onto UndoRedoAPI.UndoStack
 * and clears the redo side. Undo pops that record, parks it on UndoBackUpStack and has CopyToRedo
 * capture the present state onto RedoStack before restoring. Redo pops RedoStack and
 * UndoBackUpStack together, so each redo entry is paired with one parked undo record. Row indexes
 * are absolute into Ladder.Data, while view rectangles and the view cursor are offset by
 * m_ShowStartRow.
 */
namespace mlc1 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Resources;

    public partial class mainForm : System.Windows.Forms.Form {
        
        /// <summary>
        /// Reads a comment file chosen by the user and merges it into CellComment. Every variable
        /// comment is stored under its print-form name, then error messages numbered from 20001
        /// become long comments of the R40-style bit cells. Nothing is written back to the file.
        /// </summary>
        private void CmdImportClick(object sender, System.EventArgs e) {
            string msg;
            int i, j;
            OpenFileDialog fileDlg = new OpenFileDialog();
            // Three filter entries; FilterIndex counts from 1, so entries 1 and 2 both pick
            // APPCHI.STR and differ only in the text encoding chosen after the dialog closes.
            fileDlg.Filter = "Traditional Chinese (APPCHI.STR)|APPCHI.STR|"
                 + "Simplified Chinese (APPCHI.STR)|APPCHI.STR|"
                 + "English (APPENG.STR)|APPENG.STR";
            // Preselects an entry by plain substring match on the UI culture name: a name
            // containing "TW" picks entry 1, one containing "CHS" picks entry 2, and anything
            // else, including a name such as "zh-CN" that contains neither, falls to entry 3.
            if (System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0) {
                fileDlg.FilterIndex = 1;
                fileDlg.FileName = "APPCHI.STR";
            } else if (System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0) {
                fileDlg.FilterIndex = 2;
                fileDlg.FileName = "APPCHI.STR";
            } else {
                fileDlg.FilterIndex = 3;
                fileDlg.FileName = "APPENG.STR";
            }
            fileDlg.Multiselect = false;
            fileDlg.Title = ResourcesManager.GetString("File_ImportDosAPP");
            if (fileDlg.ShowDialog() == DialogResult.OK) {
                try {
                    TDOSAPP_File DOSAPP_File;
                    // The entry still selected when the dialog closes decides the decoding: entry
                    // 1 uses big5, entry 2 gb2312, and any other index takes the default branch. A
                    // file that fails to load or decode ends in the outer catch, which shows the
                    // exception message.
                    switch (fileDlg.FilterIndex) {
                        case 1: DOSAPP_File = new TDOSAPP_File(fileDlg.FileName, System.Text.Encoding.GetEncoding("big5")); break;
                        case 2: DOSAPP_File = new TDOSAPP_File(fileDlg.FileName, System.Text.Encoding.GetEncoding("gb2312")); break;
                        default: DOSAPP_File = new TDOSAPP_File(fileDlg.FileName, System.Text.Encoding.GetEncoding("Big5")); break;
                    }
                    // Any exception raised while applying the loaded comments is swallowed here:
                    // the remaining edits are skipped, no message is shown, edits already made
                    // stay in CellComment, and FireDataChanged is not called.
                    try {
                        foreach (TDOSAPP_File.TVarCmt varCmt in DOSAPP_File.lVarCmt) {
                            // Names in the file are passed through GetPrintString so they match
                            // the form CellComment is keyed by; the file's short and long comments
                            // are then handed to EditCellComment for that name.
                            string proSymbol = mlc2.Units.mlc2.GetPrintString(varCmt.Name);
                            CellComment.EditCellComment(proSymbol, varCmt.ShortCmt, varCmt.LongCmt);
                        }
                        //                     Number  PinNo.  Desc.    Default message
                        //                       -----  ---------------  -------------------------
                        //                       20001  R40  0H           'MP60 Error-free'
                        for (i = 0; i < RECENT_FILES_COUNT; i++) {        // R40~R49
                            for (j = 0; j < 16; j++) {
                                // Messages are numbered 16 per register starting at 20001:
                                // register offset i and bit j give 20001 + i*16 + j, so i = 1, j =
                                // 3 reads message 20020 and targets cell "R41.3". An empty message
                                // leaves the cell alone.
                                msg = DOSAPP_File.GetErrMsg((short)(j + i * 16 + 20001));
                                if (msg != "") {
                                    string proSymbol = string.Format("R{0}.{1}", Convert.ToString(i + 40), Convert.ToString(j));
                                    // Only the long comment comes from the message; the cell's
                                    // current short comment is read first and passed back
                                    // unchanged.
                                    string oldLongCmt = CellComment.GetCellShortComment(proSymbol);
                                    CellComment.EditCellComment(proSymbol, oldLongCmt, msg);
                                }
                            }
                        }

                        FireDataChanged();
                    } catch {
                    }
                } catch (System.Exception error) {
                    MessageBox.Show(error.Message, "Error");
                }
            }
        }
        
        /// <summary>
        /// Writes every non-empty cell comment of the project into a comment file, and copies the
        /// long comments of the R40-style bit cells into the numbered error messages. The user can
        /// update an existing file or start from an empty one.
        /// </summary>
        private void CmdExportClick(object sender, System.EventArgs e) {
            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Filter = "Traditional Chinese (APPCHI.STR)|APPCHI.STR|"
                 + "Simplified Chinese (APPCHI.STR)|APPCHI.STR|"
                 + "English (APPENG.STR)|APPENG.STR";
            if (System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0) {
                fileDlg.FilterIndex = 1;
                fileDlg.FileName = "APPCHI.STR";
            } else if (System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0) {
                fileDlg.FilterIndex = 2;
                fileDlg.FileName = "APPCHI.STR";
            } else {
                fileDlg.FilterIndex = 3;
                fileDlg.FileName = "APPENG.STR";
            }
            fileDlg.Title = ResourcesManager.GetString("File_ExportDosAPP");
            // The dialog's own overwrite and create prompts are turned off because an existing
            // file is handled by the three-way question below.
            fileDlg.OverwritePrompt = false;
            fileDlg.CreatePrompt = false;
            if (fileDlg.ShowDialog() == DialogResult.OK) {
                // 0 means update the existing file, 1 create from empty, 2 cancel; a path that
                // does not exist yet keeps 1 without asking.
                int DosAppOption = 1;
                if (File.Exists(fileDlg.FileName)) {
                    DialogResult msgResult = MessageBox.Show(string.Format(ResourcesManager.GetString("ExportUpdateMsg"), Path.GetFileName(fileDlg.FileName)),
                        ResourcesManager.GetString("File_ExportDosAPP"),
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                    switch (msgResult) {
                        case DialogResult.Yes:
                            DosAppOption = 0;        //Update
                            break;
                        case DialogResult.No:
                            DosAppOption = 1;        //Create
                            break;
                        case DialogResult.Cancel:
                            DosAppOption = 2;        //Cancel
                            break;
                    }
                }

                // Cancel (2) ends the export without touching the file.
                if ((DosAppOption == 0) || (DosAppOption == 1)) {
                    TDOSAPP_File DOSAPP_File;
                    Encoding encoding;
                    switch (fileDlg.FilterIndex) {
                        case 1:
                            encoding = System.Text.Encoding.GetEncoding("big5");
                            break;
                        case 2:
                            encoding = System.Text.Encoding.GetEncoding("gb2312");
                            break;
                        default:
                            encoding = System.Text.Encoding.GetEncoding("Big5");
                            break;
                    }
                    // Update loads the current file first, so the changes below are made to the
                    // loaded object; if that load throws, a message names the file and the export
                    // stops before anything is saved. Create starts from an empty TDOSAPP_File.
                    if (DosAppOption == 0) try {
                            DOSAPP_File = new TDOSAPP_File(fileDlg.FileName, encoding);

                        } catch (System.Exception error) {
                            MessageBox.Show(string.Format("Unable to load the file {0}\n{1}", Path.GetFileName(fileDlg.FileName), error.Message), "Error");
                            return;
                        } else {
                        DOSAPP_File = new TDOSAPP_File();
                    }
                    {
                        string Name, LongCmt;
                        // GetAllCellList returns one list per slot and slots can be null; only
                        // cells with a non-empty short or long comment are written, so cells
                        // without comments add nothing to the file.
                        List<System.Collections.ArrayList> ChangeList = CellComment.GetAllCellList();
                        for (int y = 0; y < ChangeList.Count; y++) {
                            if (ChangeList[y] != null) {
                                foreach (ListCell ac in ChangeList[y]) {
                                    if (ac.ShortComment.Length > 0 || ac.LongComment.Length > 0) {
                                        DOSAPP_File.SetVarCmt(ac.Name, ac.ShortComment, ac.LongComment);
                                    }
                                }
                            }
                        }
                        //                                                                Number  PinNo.  Desc.    Default message
                        //                                                                  -----  ---------------  -------------------------
                        //                                                                  20001  R40  0H           'MP60 Error-free'
                        for (short x = 0; x < RECENT_FILES_COUNT; x++) {        // R40~R49
                            for (short z = 0; z < 16; z++) {
                                // Reads back what SetVarCmt just stored for each bit cell from
                                // "R40.0" upward and writes its long comment as message 20001 +
                                // x*16 + z, the same numbering import uses; x = 2, z = 5 maps
                                // "R42.5" to message 20038. Cells GetVarCmt does not find are
                                // skipped.
                                if (DOSAPP_File.GetVarCmt(string.Format("R{0}.{1}", Convert.ToString(x + 40), Convert.ToString(z)),
                                    out Name, out LongCmt)) {
                                    DOSAPP_File.SetErrMsg((short)(20001 + z + x * 16), LongCmt);
                                }
                            }
                        }
                    }

                    try {
                        // Save reports non-fatal problems through its return value, shown as a
                        // warning; an exception while saving is shown as an error instead. Neither
                        // path changes project data.
                        string retMsg = DOSAPP_File.Save(fileDlg.FileName, encoding);
                        if (retMsg != "") {
                            MessageBox.Show(retMsg, "Warning");
                        }

                    } catch (System.Exception error) {
                        MessageBox.Show("Export file error\n" + error.Message, "Error");
                    }
                }
            }
        }
        
        /// <summary>
        /// Records the rows startRow to endRow, as inclusive absolute Ladder.Data indexes, before a
        /// row edit. changeLine marks that rows will be inserted or, together with isDel, deleted;
        /// isNewCell is only stored in m_bUndoNewCell here. The whole width, columns 0 to 9, is
        /// recorded.
        /// </summary>
        public void CopyToUndo(bool isNewCell, bool changeLine, bool isDel, int startRow, int endRow) {
            // A new edit makes the redo history stale, so RedoStack and the records parked on
            // UndoBackUpStack are dropped and menuItemE11 and sbCmdRedo are disabled.
            UndoRedoAPI.RedoStack.Clear();
            UndoRedoAPI.UndoBackUpStack.Clear();
            menuItemE11.Enabled = false;
            sbCmdRedo.Enabled = false;
            m_bUndoNewCell = isNewCell;
            Undo undo = default(Undo);
            undo.LadderList = new ArrayList();
            undo.CommentList = new ArrayList();
            undo.changeLine = changeLine;
            undo.isDel = isDel;
            undo.CursorCol = m_CursorCol;
            undo.CursorRow = m_CursorRow;
            undo.StartRow = startRow;
            undo.EndRow = endRow;
            undo.StartCol = 0;
            undo.EndCol = 9;
            undo.changeComment = false;
            undo.isReplaceAll = false;
            // A row snapshot is taken unless rows are being inserted: undoing an insert only
            // removes EndRow - StartRow + 1 rows, while undoing an in-place edit or a deletion
            // must put the old rows back.
            if ((!changeLine || isDel)) {
                ArrayList cellcommentlist = new ArrayList();
                // Fields are assigned straight after default(...), so TCellNode is a struct and
                // each Add stores its own boxed copy; reusing cellbuf for every row keeps the
                // entries separate.
                mlc2.TCellNode cellbuf = default(mlc2.TCellNode);
                for (int i = startRow; i <= endRow; i++) {
                    cellbuf.Comment = ((mlc2.TCellNode)Ladder.Data[i]).Comment;
                    cellbuf.fComment = ((mlc2.TCellNode)Ladder.Data[i]).fComment;
                    cellbuf.LabelName = ((mlc2.TCellNode)Ladder.Data[i]).LabelName;
                    cellbuf.CommentType = ((mlc2.TCellNode)Ladder.Data[i]).CommentType;
                    if (cellbuf.fComment) {
                        cellbuf.mlcbuf = null;
                    } else {
                        // A fresh 40-byte array is copied from the live row so later edits to
                        // Ladder.Data cannot change the snapshot; comment rows carry no buffer and
                        // store null. The size fits four bytes per column for columns 0 to 9, as
                        // indexed by col*4 elsewhere in this file.
                        cellbuf.mlcbuf = new byte[40];
                        ((mlc2.TCellNode)Ladder.Data[i]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                    }
                    undo.LadderList.Add(cellbuf);
                    // Cell comments of all ten columns of the row are collected too, so Undo can
                    // re-apply them with EditCellComment after restoring the rows.
                    AddCellCommentToList(cellcommentlist, i, 0, 9);
                }

                undo.CommentList = (ArrayList)cellcommentlist.Clone();
            }

            UndoRedoAPI.UndoStack.Push(undo);
            menuItemE9.Enabled = true;
            sbCmdUndo.Enabled = true;
        }

        /// <summary>
        /// Records the current short and long comment of one cell before a comment edit. No rows
        /// are saved; Undo's changeComment branch just writes these two strings back through
        /// EditCellComment.
        /// </summary>
        public void CopyToUndo(string cellname, bool changeComment) {
            UndoRedoAPI.RedoStack.Clear();
            UndoRedoAPI.UndoBackUpStack.Clear();
            menuItemE11.Enabled = false;
            sbCmdRedo.Enabled = false;

            Undo undo = default(Undo);
            undo.LadderList = new ArrayList();
            undo.CommentList = new ArrayList();
            undo.CursorCol = m_CursorCol;
            undo.CursorRow = m_CursorRow;
            undo.changeComment = true;
            undo.isReplaceAll = false;
            undo.changeCell = new ListCell();
            undo.changeCell.Name = cellname;
            undo.changeCell.LongComment = CellComment.GetCellLongComment(cellname);
            undo.changeCell.ShortComment = CellComment.GetCellShortComment(cellname);
            UndoRedoAPI.UndoStack.Push(undo);
            menuItemE9.Enabled = true;
            sbCmdUndo.Enabled = true;
        }

        /// <summary>
        /// Same as the row overload, but takes a rectangle in view coordinates: rows are shifted by
        /// m_ShowStartRow into Ladder.Data indexes and the column range comes from the rectangle,
        /// while the snapshot and comment list still cover whole rows.
        /// </summary>
        public void CopyToUndo(bool isNewCell, bool changeLine, bool isDel, Rectangle rect) {
            UndoRedoAPI.RedoStack.Clear();
            UndoRedoAPI.UndoBackUpStack.Clear();
            menuItemE11.Enabled = false;
            sbCmdRedo.Enabled = false;
            m_bUndoNewCell = isNewCell;
            Undo undo = default(Undo);
            undo.LadderList = new ArrayList();
            undo.CommentList = new ArrayList();
            undo.changeLine = changeLine;
            undo.isDel = isDel;
            undo.CursorCol = m_CursorCol;
            undo.CursorRow = m_CursorRow;
            // Example: with rect.Top = 2, rect.Bottom = 4 and m_ShowStartRow = 30, rows 32 to 34
            // are recorded; Bottom is treated as the last row included.
            undo.StartRow = rect.Top + m_ShowStartRow;
            undo.EndRow = rect.Bottom + m_ShowStartRow;
            undo.StartCol = rect.Left;
            undo.EndCol = rect.Right;
            undo.changeComment = false;
            undo.isReplaceAll = false;
            if ((!changeLine || isDel)) {
                ArrayList cellcommentlist = new ArrayList();
                mlc2.TCellNode cellbuf = default(mlc2.TCellNode);
                for (int i = undo.StartRow; i <= undo.EndRow; i++) {
                    cellbuf.Comment = ((mlc2.TCellNode)Ladder.Data[i]).Comment;
                    cellbuf.fComment = ((mlc2.TCellNode)Ladder.Data[i]).fComment;
                    cellbuf.LabelName = ((mlc2.TCellNode)Ladder.Data[i]).LabelName;
                    cellbuf.CommentType = ((mlc2.TCellNode)Ladder.Data[i]).CommentType;

                    if (cellbuf.fComment) {
                        cellbuf.mlcbuf = null;
                    } else {
                        cellbuf.mlcbuf = new byte[40];
                        ((mlc2.TCellNode)Ladder.Data[i]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                    }
                    undo.LadderList.Add(cellbuf);
                    AddCellCommentToList(cellcommentlist, i, 0, 9);
                }
                undo.CommentList = (ArrayList)cellcommentlist.Clone();
            }
            UndoRedoAPI.UndoStack.Push(undo);
            menuItemE9.Enabled = true;
            sbCmdUndo.Enabled = true;
        }

        /// <summary>
        /// Reverts the newest undo record. Replace-all records are undone together with every
        /// consecutive replace-all record below them; comment records write saved comments back;
        /// row records restore rows in place, re-insert deleted rows, or remove inserted rows.
        /// </summary>
        private void Undo() {
            mlc2.TCellNode cellbuf = default(mlc2.TCellNode);
            Undo undo = UndoRedoAPI.UndoStack.Pop();
            // The popped record is kept on UndoBackUpStack so Redo can return it to UndoStack
            // unchanged, and CopyToRedo captures the current rows or comment before anything is
            // restored.
            UndoRedoAPI.UndoBackUpStack.Push(undo);
            CopyToRedo(undo);
            if (undo.isReplaceAll) {
                // Each replace-all record restores its single saved row, LadderList[0], into
                // StartRow, then peeks at the next record: another replace-all record is undone in
                // the same call, anything else is pushed back and the loop ends. Each record
                // undone here gets its own backup and redo entry.
                while (true) {
                    cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[0]).Comment;
                    cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[0]).fComment;
                    cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[0]).LabelName;
                    cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[0]).CommentType;
                    if (cellbuf.fComment) {
                        cellbuf.mlcbuf = null;
                    } else {
                        cellbuf.mlcbuf = new byte[40];
                        ((mlc2.TCellNode)undo.LadderList[0]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                    }
                    // Comment positions are cleared and re-added at the record's cursor cell only,
                    // not over the whole row.
                    DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    Ladder.Data[undo.StartRow] = cellbuf;
                    AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    // When the stack runs out, the undo controls are disabled and the method
                    // returns straight away, skipping the FireDataChanged after the loop.
                    if (UndoRedoAPI.UndoStack.Count == 0) {
                        this.menuItemE9.Enabled = false;
                        this.sbCmdUndo.Enabled = false;
                        FireDataChanged();
                        return;
                    }
                    undo = UndoRedoAPI.UndoStack.Pop();
                    if (undo.isReplaceAll == false) {
                        UndoRedoAPI.UndoStack.Push(undo);
                        break;
                    } else {
                        UndoRedoAPI.UndoBackUpStack.Push(undo);
                        CopyToRedo(undo);
                    }
                }

                FireDataChanged();
            } else if (undo.changeComment) {
                CellComment.EditCellComment(undo.changeCell.Name, undo.changeCell.ShortComment, undo.changeCell.LongComment);
                FireDataChanged();
                if (UndoRedoAPI.UndoStack.Count == 0) {
                    this.menuItemE9.Enabled = false;
                    this.sbCmdUndo.Enabled = false;
                }
            } else {
                int i, j, k, m, n, q;
                try {
                    // Each DeleteCellLineList entry ORs its code back into byte point.Y*4 of
                    // either the row before StartRow (when point.X equals StartRow - 1) or
                    // StartRow itself (when point.X is StartRow or later); other entries are
                    // ignored. Any exception in this step is swallowed and restoring continues.
                    if (undo.DeleteCellLineList.Count > 0) {
                        foreach (DeleteCellLine cell in undo.DeleteCellLineList) {
                            if (cell.point.X == undo.StartRow - 1) {
                                ((mlc2.TCellNode)Ladder.Data[undo.StartRow - 1]).mlcbuf[cell.point.Y * 4] = (byte)(((mlc2.TCellNode)Ladder.Data[undo.StartRow - 1]).mlcbuf[cell.point.Y * 4] | cell.code);
                            } else if (cell.point.X >= undo.StartRow) {
                                ((mlc2.TCellNode)Ladder.Data[undo.StartRow]).mlcbuf[cell.point.Y * 4] = (byte)(((mlc2.TCellNode)Ladder.Data[undo.StartRow]).mlcbuf[cell.point.Y * 4] | cell.code);
                            }
                        }
                    }
                } catch (System.Exception) {
                }

                // Number of rows the record covers, used for shifting comment positions: StartRow
                // 5 and EndRow 7 give 3.
                i = undo.EndRow - undo.StartRow + 1;
                // In-place edit: each saved row replaces the current one. Comments in the column
                // range are removed first and added again after the row is written, so their
                // positions follow the restored content.
                if (!undo.changeLine) {
                    for (j = undo.StartRow; j <= undo.EndRow; j++) {
                        cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).Comment;
                        cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).fComment;
                        cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).LabelName;
                        cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).CommentType;

                        if (cellbuf.fComment) {
                            cellbuf.mlcbuf = null;
                        } else {
                            cellbuf.mlcbuf = new byte[40];
                            ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                        }
                        for (k = undo.StartCol; k <= undo.EndCol; k++) {
                            DeleteCellCommentOnCursor(j, k);
                        }
                        Ladder.Data[j] = cellbuf;
                        if (cellbuf.mlcbuf != null) {
                            if (cellbuf.mlcbuf[1] == 0xD5) {
                                Ladder.ProgramNameList.Add(cellbuf.LabelName);
                            }
                        }
                        for (m = undo.StartCol; m <= undo.EndCol; m++) {
                            AddCellCommentOnCursor(j, m);
                        }
                    }
                } else if (undo.isDel) {
                    // Undoing a deletion: comment positions from StartRow on are shifted by +i
                    // first, matching the rows inserted next; then each saved row goes back to its
                    // old index and its comments are added.
                    CellComment.ShiftCellPositions(i, undo.StartRow);
                    for (n = undo.StartRow; n <= undo.EndRow; n++) {
                        cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[n - undo.StartRow]).Comment;
                        cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[n - undo.StartRow]).fComment;
                        cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[n - undo.StartRow]).LabelName;
                        cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[n - undo.StartRow]).CommentType;

                        if (cellbuf.fComment) {
                            cellbuf.mlcbuf = null;
                        } else {
                            cellbuf.mlcbuf = new byte[40];
                            ((mlc2.TCellNode)undo.LadderList[n - undo.StartRow]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                        }
                        Ladder.Data.Insert(n, cellbuf);
                        AddCellCommentOnLine(n);
                    }
                } else {
                    // Undoing an insertion: rows are removed from EndRow back to StartRow so the
                    // indexes still to be removed stay valid, and comment positions are then
                    // shifted by -i.
                    for (q = undo.EndRow; q >= undo.StartRow; q--) {
                        DeleteCellCommentOnLine(q);
                        Ladder.Data.RemoveAt(q);
                    }
                    CellComment.ShiftCellPositions(i * -1, undo.StartRow);
                }
                if (UndoRedoAPI.UndoStack.Count == 0) {
                    this.menuItemE9.Enabled = false;
                    this.sbCmdUndo.Enabled = false;
                }
                // The cursor goes back to where it was when the record was made, and the view
                // cursor is set relative to the first visible row, m_ShowStartRow.
                m_CursorCol = undo.CursorCol;
                m_CursorRow = undo.CursorRow;
                FireDataChanged();
                m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);

                // Saved cell comments are re-applied only after the rows and the view are updated,
                // followed by a second FireDataChanged. Insertion records from CopyToUndo have an
                // empty CommentList, so nothing is applied for them.
                foreach (ListCell i2 in undo.CommentList) {
                    CellComment.EditCellComment(i2.Name, i2.ShortComment, i2.LongComment);
                }
                FireDataChanged();
            }
        }
        
        /// <summary>
        /// Undo is ignored while the comment input box is visible.
        /// </summary>
        private void sbCmdUndo_Click(object sender, System.EventArgs e) {
            if (m_commentInput.Visible) {
                return;
            }
            Undo();
        }
        
        /// <summary>
        /// Builds the redo record for an undo record from the present state, before Undo changes
        /// anything, and pushes it onto RedoStack. The row flags are copied from the undo record,
        /// but the snapshot is taken from Ladder.Data so Redo can bring back the state being
        /// undone.
        /// </summary>
        public void CopyToRedo(Undo undo) {
            mlc2.TCellNode cellbuf = default(mlc2.TCellNode);
            Undo backup = default(Undo);
            backup.LadderList = new ArrayList();
            backup.CommentList = new ArrayList();
            // Replace-all: the current rows StartRow to EndRow and their column 0-9 comments are
            // saved, though Redo writes only the first saved row back. StartCol and EndCol are not
            // copied.
            if (undo.isReplaceAll) {
                backup.changeLine = undo.changeLine;
                backup.isDel = undo.isDel;
                backup.CursorCol = undo.CursorCol;
                backup.CursorRow = undo.CursorRow;
                backup.StartRow = undo.StartRow;
                backup.EndRow = undo.EndRow;
                ArrayList commentlist = new ArrayList();
                for (int i = backup.StartRow; i <= backup.EndRow; i++) {
                    cellbuf.Comment = ((mlc2.TCellNode)Ladder.Data[i]).Comment;
                    cellbuf.fComment = ((mlc2.TCellNode)Ladder.Data[i]).fComment;
                    cellbuf.LabelName = ((mlc2.TCellNode)Ladder.Data[i]).LabelName;
                    cellbuf.CommentType = ((mlc2.TCellNode)Ladder.Data[i]).CommentType;
                    if (cellbuf.fComment) {
                        cellbuf.mlcbuf = null;
                    } else {
                        cellbuf.mlcbuf = new byte[40];
                        ((mlc2.TCellNode)Ladder.Data[i]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                    }
                    backup.LadderList.Add(cellbuf);
                    AddCellCommentToList(commentlist, i, 0, 9);
                }

                backup.CommentList = (ArrayList)commentlist.Clone();
                backup.isReplaceAll = undo.isReplaceAll;
                UndoRedoAPI.RedoStack.Push(backup);
            } else if (undo.changeComment) {
                backup.CursorCol = undo.CursorCol;
                backup.CursorRow = undo.CursorRow;
                backup.changeComment = true;
                backup.changeCell = new ListCell();
                backup.changeCell.Name = undo.changeCell.Name;
                backup.changeCell.LongComment = CellComment.GetCellLongComment(undo.changeCell.Name);
                backup.changeCell.ShortComment = CellComment.GetCellShortComment(undo.changeCell.Name);
                UndoRedoAPI.RedoStack.Push(backup);
            } else {
                backup.changeLine = undo.changeLine;
                backup.isDel = undo.isDel;
                backup.CursorCol = undo.CursorCol;
                backup.CursorRow = undo.CursorRow;
                backup.LadderList.Clear();
                backup.StartRow = undo.StartRow;
                backup.EndRow = undo.EndRow;
                backup.StartCol = undo.StartCol;
                backup.EndCol = undo.EndCol;
                backup.isReplaceAll = undo.isReplaceAll;
                backup.changeComment = false;
                // The snapshot is skipped only for a deletion record (changeLine and isDel), since
                // redoing a deletion just removes rows. For an insertion record the inserted rows
                // are still in Ladder.Data here and are saved so Redo can insert them again; for
                // an in-place record the edited rows are saved.
                if ((!backup.changeLine || !backup.isDel)) {
                    ArrayList commentlist = new ArrayList();
                    for (int i = backup.StartRow; i <= backup.EndRow; i++) {
                        cellbuf.Comment = ((mlc2.TCellNode)Ladder.Data[i]).Comment;
                        cellbuf.fComment = ((mlc2.TCellNode)Ladder.Data[i]).fComment;
                        cellbuf.LabelName = ((mlc2.TCellNode)Ladder.Data[i]).LabelName;
                        cellbuf.CommentType = ((mlc2.TCellNode)Ladder.Data[i]).CommentType;
                        if (cellbuf.fComment) {
                            cellbuf.mlcbuf = null;
                        } else {
                            cellbuf.mlcbuf = new byte[40];
                            ((mlc2.TCellNode)Ladder.Data[i]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                        }
                        backup.LadderList.Add(cellbuf);
                        AddCellCommentToList(commentlist, i, 0, 9);
                    }
                    backup.CommentList = (ArrayList)commentlist.Clone();
                }
                UndoRedoAPI.RedoStack.Push(backup);
            }
            menuItemE11.Enabled = true;
            sbCmdRedo.Enabled = true;
        }

        /// <summary>
        /// Reapplies the newest redo record. The matching undo record is moved back from
        /// UndoBackUpStack to UndoStack instead of being rebuilt, so the same change can be undone
        /// again. Row branches mirror Undo: in-place rows are rewritten, a deletion removes rows
        /// again and an insertion is rebuilt.
        /// </summary>
        private void Redo() {
            mlc2.TCellNode cellbuf = default(mlc2.TCellNode);
            Undo undo = UndoRedoAPI.RedoStack.Pop();
            Undo backup = UndoRedoAPI.UndoBackUpStack.Pop();
            UndoRedoAPI.UndoStack.Push(backup);
            menuItemE9.Enabled = true;
            sbCmdUndo.Enabled = true;
            // Consecutive replace-all records are redone together; for each extra one another
            // parked record is moved to UndoStack, keeping the two stacks paired.
            if (undo.isReplaceAll) {
                while (true) {
                    cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[0]).Comment;
                    cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[0]).fComment;
                    cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[0]).LabelName;
                    cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[0]).CommentType;
                    if (cellbuf.fComment) {
                        cellbuf.mlcbuf = null;
                    } else {
                        cellbuf.mlcbuf = new byte[40];
                        ((mlc2.TCellNode)undo.LadderList[0]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                    }
                    DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    Ladder.Data[undo.StartRow] = cellbuf;
                    AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    // With RedoStack empty, the redo controls are disabled and the method returns,
                    // skipping the FireDataChanged after the loop.
                    if (UndoRedoAPI.RedoStack.Count == 0) {
                        this.menuItemE11.Enabled = false;
                        this.sbCmdRedo.Enabled = false;
                        FireDataChanged();
                        return;
                    }
                    undo = UndoRedoAPI.RedoStack.Pop();
                    if (undo.isReplaceAll == false) {
                        UndoRedoAPI.RedoStack.Push(undo);
                        break;
                    } else {
                        backup = UndoRedoAPI.UndoBackUpStack.Pop();
                        UndoRedoAPI.UndoStack.Push(backup);
                    }
                }

                FireDataChanged();
            } else if (undo.changeComment) {
                CellComment.EditCellComment(undo.changeCell.Name, undo.changeCell.ShortComment, undo.changeCell.LongComment);
                FireDataChanged();
            } else {
                int i = undo.EndRow - undo.StartRow + 1;
                if (!undo.changeLine) {
                    for (int j = undo.StartRow; j <= undo.EndRow; j++) {
                        cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).Comment;
                        cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).fComment;
                        cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).LabelName;
                        cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).CommentType;
                        if (cellbuf.fComment) {
                            cellbuf.mlcbuf = null;
                        } else {
                            cellbuf.mlcbuf = new byte[40];
                            ((mlc2.TCellNode)undo.LadderList[j - undo.StartRow]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                        }
                        // Unlike Undo, comments are cleared and re-added at the record's cursor
                        // cell for each row, not across the column range.
                        DeleteCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                        Ladder.Data[j] = cellbuf;
                        AddCellCommentOnCursor(undo.CursorRow, undo.CursorCol);
                    }
                } else if (undo.isDel) {
                    // Redoing a deletion: rows go from EndRow back to StartRow so indexes stay
                    // valid, then comment positions shift by -i; rows 5 to 7 give i = 3.
                    for (int k = undo.EndRow; k >= undo.StartRow; k--) {
                        DeleteCellCommentOnLine(k);
                        Ladder.Data.RemoveAt(k);
                    }
                    CellComment.ShiftCellPositions(i * -1, undo.StartRow);
                } else {
                    // Redoing an insertion: comment positions shift by +i first. A record covering
                    // columns 0 to 9 inserts whole rows; a narrower one leaves Ladder.Data
                    // unchanged and only registers cell comments column by column.
                    CellComment.ShiftCellPositions(i, undo.StartRow);
                    for (int m = undo.StartRow; m <= undo.EndRow; m++) {
                        cellbuf.Comment = ((mlc2.TCellNode)undo.LadderList[m - undo.StartRow]).Comment;
                        cellbuf.fComment = ((mlc2.TCellNode)undo.LadderList[m - undo.StartRow]).fComment;
                        cellbuf.LabelName = ((mlc2.TCellNode)undo.LadderList[m - undo.StartRow]).LabelName;
                        cellbuf.CommentType = ((mlc2.TCellNode)undo.LadderList[m - undo.StartRow]).CommentType;
                        if (cellbuf.fComment) {
                            cellbuf.mlcbuf = null;
                        } else {
                            cellbuf.mlcbuf = new byte[40];
                            ((mlc2.TCellNode)undo.LadderList[m - undo.StartRow]).mlcbuf.CopyTo(cellbuf.mlcbuf, 0);
                        }
                        if ((undo.StartCol == 0) && (undo.EndCol == 9)) {
                            Ladder.Data.Insert(m, cellbuf);
                            AddCellCommentOnLine(m);
                        } else {
                            for (int n = undo.StartCol; n <= undo.EndCol; n++) {
                                // When AddCellCommentOnCursor returns 1 the following column is
                                // skipped as well.
                                if (AddCellCommentOnCursor(m, n) == 1) n++;
                            }
                        }
                    }
                }
                if (UndoRedoAPI.RedoStack.Count == 0) {
                    this.menuItemE11.Enabled = false;
                    this.sbCmdRedo.Enabled = false;
                }
                m_CursorCol = undo.CursorCol;
                m_CursorRow = undo.CursorRow;
                FireDataChanged();
                m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
                // CommentList is re-applied after the rows and view are updated, then
                // FireDataChanged runs a second time.
                foreach (ListCell i2 in undo.CommentList) {
                    CellComment.EditCellComment(i2.Name, i2.ShortComment, i2.LongComment);
                }
                FireDataChanged();
            }
        }
        
        private void sbCmdRedo_Click(object sender, System.EventArgs e) {
            if (m_commentInput.Visible) {
                return;
            }
            Redo();
        }

        //============== FindForm ==============
        public void Find(FindForm.Page ShowPage) {
            // Opens a FindForm owned by this form on the requested page without blocking;
            // AddDefaultStr runs before Show.
            FindForm form1 = new FindForm(ShowPage);
            form1.Owner = this;
            form1.AddDefaultStr();
            form1.Show();
        }

        public void CmdFindClick(object Sender, EventArgs e) {
            // Simulation is stopped before the dialog opens; Replace, Group Replace and Find Next
            // do the same.
            SimuStop();
            Find(mlc1.FindForm.Page.Find);
        }

        public void CmdReplaceClick(object Sender, EventArgs e) {
            SimuStop();
            Find(mlc1.FindForm.Page.Replace);
        }

        public void CmdGroupReplaceClick(object Sender, EventArgs e) {
            SimuStop();
            Find(mlc1.FindForm.Page.GroupReplace);
        }

        public void ReplaceVariable(string VariableName, Point CellPosition) {
            VariableName = mlc2.Units.mlc2.GetPrintString(VariableName);
        }


        /// <summary>
        /// Collects the cell positions of every variable in TargetList as one list without
        /// duplicates. Null targets and those shorter than two characters are skipped, each
        /// remaining name is converted with GetPrintString before lookup, and entries of the
        /// position list that are not Point are ignored.
        /// </summary>
        public List<Point> FindAllVariable(List<string> TargetList) {
            string VariableName;
            ArrayList PositionList = null;
            List<Point> IntegratedList = new List<Point>();
            Point Cell;
            foreach (string Target in TargetList) {
                if ((Target != null) && (Target.Length >= 2)) {
                    VariableName = mlc2.Units.mlc2.GetPrintString(Target);
                    PositionList = CellComment.GetCellPositions(VariableName);
                    foreach (object Location in PositionList) {
                       if (Location is Point)  {
                           Point ppp = (Point)Location;
                           // Both coordinates are lowered by one, so a stored (5, 3) becomes (4,
                           // 2).
                           Cell = new Point( ((Point)ppp).X - 1, ppp.Y - 1 );
                            // A position shared by several targets is added once; Contains scans
                            // the list, so the cost grows with its length.
                            if (!IntegratedList.Contains(Cell)) {
                                IntegratedList.Add(Cell);
                            }
                        }

                    }

                }
            }
            return IntegratedList;
        }

        /// <summary>
        /// Repeats the last search without showing a dialog: a FindForm is built only to read
        /// FindText after AddDefaultStr. With no text, the normal Find dialog opens instead.
        /// </summary>
        public void FindNext() {
            FindForm form1 = new FindForm(mlc1.FindForm.Page.Find);
            form1.Owner = this;
            form1.AddDefaultStr();
            searchSting = form1.FindText;
            if (searchSting == "") {
                Find(mlc1.FindForm.Page.Find);
            } else {
                // result is set to "FindNext" before Find(false, true) runs on the form, which is
                // never shown.
                form1.result = "FindNext";
                form1.Find(false, true);
            }
        }

        public void CmdFindNextClick(object Sender, EventArgs e) {
            SimuStop();
            FindNext();
        }
        
        /// <summary>
        /// Copies to ClipboardAPI: the selected text when the comment input box is visible,
        /// otherwise the marked region or the cell under the cursor.
        /// </summary>
        private void CmdCopyClick(object sender, System.EventArgs e) {
            if (m_commentInput.Visible) {
                ClipboardAPI.Copy(m_commentInput.SelectedText);
                return;
            }
            SimuStop();
            if (m_LadderView != null) {
                Rectangle pos = m_LadderView.MarkRegion;
                // A multiple-cell mark is given in view rows, so Top and Bottom are shifted by
                // m_ShowStartRow; the marked cell comments go along.
                if (m_LadderView.MarkState == LadderView.EMarkState.Multiple) {
                    ClipboardAPI.Copy(pos.Top + m_ShowStartRow, pos.Bottom + m_ShowStartRow, pos.Left, pos.Right, Ladder.Data, GetMarkCellComments());
                } else {
                    mlc2.TCellNode cellbuf = (mlc2.TCellNode)Ladder.Data[m_CursorRow];
                    // Comment rows have a null buffer, so the opcode is read only for other rows,
                    // from byte 1 of the cursor column's four-byte group; column 3 reads byte 13.
                    mlc2.MLCOP mlcop = cellbuf.fComment ? default(mlc2.MLCOP) : mlc2.Units.mlc2.Mapmlcop(cellbuf.mlcbuf[m_CursorCol * 4 + 1]);
                    if (cellbuf.fComment) {
                        // A comment row is copied across all columns 0 to 9 with an empty comment
                        // text.
                        ClipboardAPI.Copy(m_CursorRow, m_CursorRow, 0, 9, Ladder.Data, "");
                    } else if (mlcop.bicell == 1) {
                        // An opcode with bicell equal to 1 is copied together with the next
                        // column, so both columns reach the clipboard.
                        ClipboardAPI.Copy(m_CursorRow, m_CursorRow, m_CursorCol, m_CursorCol + 1, Ladder.Data, GetMarkCellComments());
                    } else {
                        ClipboardAPI.Copy(m_CursorRow, m_CursorRow, m_CursorCol, m_CursorCol, Ladder.Data, GetMarkCellComments());
                    }
                }
            }
        }


    }
}
