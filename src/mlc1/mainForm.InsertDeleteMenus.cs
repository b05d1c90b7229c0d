/*
 * Editing commands on the main form for a ladder program held as row nodes in Ladder.Data, where
 * each non-comment row keeps ten 4-byte cell slots in mlcbuf: a flag byte, an opcode byte and two
 * further bytes. An instruction whose MLCOP has bicell == 1 fills a pair of adjacent slots. The
 * usual order in a command is to record an undo snapshot with CopyToUndo, change row bytes through
 * EraseMLCCell, EraseVerticalConnect, direct writes or row insertion and removal, then call
 * FireDataChanged or FireProgramChanged and place the view cursor. Rows are absolute indices into
 * Ladder.Data, while the view works in rows relative to m_ShowStartRow, so cursor calls subtract
 * that offset. The remaining handlers open files, dialogs, help and the cell comment resource
 * files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using mlc2;
using System.Reflection;
using System.Threading;

namespace mlc1
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        //仿真
        

        public void PutMlcCell(ref int Row, ref int Col, byte OpCode) 
        {
            // Writes OpCode into row Row at the column its instruction class requires, and returns
            // that column through Col; Row itself is read but never changed. Mapmlcop yields the
            // group, func and bicell values used below, where bicell == 1 means the instruction
            // fills slots nCol and nCol+1.
            MLCOP transOp;
            MLCOP TransOpCell;
            TCellNode tn;

            // nCol starts at the requested column and is overridden by group. Group 3 outside func
            // 4..6 and groups 8, 9 and 11 to 14 go to column 8, group 2 goes to column 9, and
            // group 6 with func 3..6 goes to column 0. Other groups keep Col.
            int nCol = Col;
            transOp = Units.mlc2.Mapmlcop(OpCode);
            switch (transOp.group)
            {
                case 3:
                    if (transOp.func < 4 || transOp.func > 6)
                        nCol = 8;
                    break;
                case 8:
                case 9:
                case 11:
                case 12:
                case 13:
                case 14:
                    nCol = 8;
                    break;
                case 2:
                    nCol = 9;
                    break;
                case 6:
                    if (transOp.func >= 3 && transOp.func <= 6)
                        nCol = 0;
                    break;            
            }

            // Clamp so the instruction fits in the ten slots. A pair may start no later than
            // column 8 so that its second slot is 9, and a single slot may start no later than 9.
            // Example: a group 2 opcode that is also bicell is sent to 9 and then pulled back to
            // 8.
            if (transOp.bicell == 1)
            {
                if (nCol > 8)
                    nCol = 8;
            }
            else
            {
                if (nCol > 9)
                    nCol = 9;
            }

            // Undo is recorded only when isPutNewCell is set, and the snapshot covers m_CursorRow
            // rather than Row.
            if (isPutNewCell)
                CopyToUndo(true, false, false, m_CursorRow, m_CursorRow);

            // Comment rows hold no cells, so nothing is placed on them.
            tn = (TCellNode)Ladder.Data[Row];
            if (tn.fComment)
                return;

            // When IsCellFirst does not report nCol as a cell start, that slot is erased. A pair
            // opcode also clears the slot after it, together with any vertical links its flag byte
            // records: bit 0x04 is erased on this row and bit 0x08 on the row below.
            if (IsCellFirst(tn, nCol) == false)
            {
                EraseMLCCell(Row, nCol);

                if (transOp.bicell == 1)
                {
                    if ((tn.mlcbuf[(nCol + 1) * 4] & 0x04) == 0x04)
                    {
                        EraseVerticalConnect(Row, nCol + 1);
                    }

                    if ((tn.mlcbuf[(nCol + 1) * 4] & 0x08) == 0x08)
                    {
                        EraseVerticalConnect(Row+1,nCol+ 1); 
                    }

                    EraseMLCCell(Row, nCol + 1);
                }
            }  
            else
            {
                // TransOpCell is the instruction already at nCol. A pair opcode replacing a
                // single-slot one needs slot nCol+1 and its vertical links cleared. In every other
                // case only nCol is erased.
                TransOpCell = Units.mlc2.Mapmlcop(tn.mlcbuf[4 * nCol + 1]);
                if (transOp.bicell == 1 && TransOpCell.bicell == 0)
                {
                    if ((tn.mlcbuf[(nCol + 1) * 4] & 0x04) == 0x04)
                    {
                        EraseVerticalConnect(Row, nCol + 1);
                    }

                    if ((tn.mlcbuf[(nCol + 1) * 4] & 0x08) == 0x08)
                    {
                       EraseVerticalConnect(Row + 1,nCol + 1); 
                    }

                    EraseMLCCell(Row, nCol + 1);
                }
                else
                {
                    EraseMLCCell(Row, nCol);
                }
            }

            int nFlag;
            // For a pair, the first flag byte keeps bits 0x0C of its own slot and takes bits 0x03
            // from the following slot, and then the remaining bytes of both slots are zeroed.
            // Example: flags 0x0D at nCol and 0x06 at nCol+1 give 0x0C | 0x02 = 0x0E.
            if (transOp.bicell == 1)
            {
                nFlag = (tn.mlcbuf[nCol * 4] & 0x0C) | (tn.mlcbuf[(nCol + 1) * 4] & 0x03);
                tn.mlcbuf[nCol * 4] = (byte)nFlag;
                tn.mlcbuf[nCol * 4 + 1] = OpCode;
                tn.mlcbuf[nCol * 4 + 2] = 0x00;
                tn.mlcbuf[nCol * 4 + 3] = 0x00;

                tn.mlcbuf[nCol * 4 + 4] = 0x00;
                tn.mlcbuf[nCol * 4 + 5] = 0x00;
                tn.mlcbuf[nCol * 4 + 6] = 0x00;
                tn.mlcbuf[nCol * 4 + 7] = 0x00;
            }
            else if (transOp.group == 2)//cancel next line symbol
            {
                // Group 2 opcodes keep only the low flag nibble and store 0x02 in the slot's
                // fourth byte.
                nFlag = tn.mlcbuf[nCol * 4] & 0x0F;
                tn.mlcbuf[nCol * 4] = (byte)nFlag;
                tn.mlcbuf[nCol * 4 + 1] = OpCode;
                tn.mlcbuf[nCol * 4 + 2] = 0x00;
                tn.mlcbuf[nCol * 4 + 3] = 0x02;
            }
            else
            {
                // Any other single-slot opcode keeps the low flag nibble and zeroes its two
                // trailing bytes.
                nFlag = tn.mlcbuf[nCol * 4] & 0x0F;
                tn.mlcbuf[nCol * 4] = (byte)nFlag;
                tn.mlcbuf[nCol * 4 + 1] = OpCode;
                tn.mlcbuf[nCol * 4 + 2] = 0x00;
                tn.mlcbuf[nCol * 4 + 3] = 0x00;
            }

            // Fills the gap between the requested and the chosen column with opcode 13, walking
            // left from nCol-1 down to Col. The walk stops at the first slot that is not a cell
            // start or that holds anything other than 0 or 13. Example: with Col 3, a single-slot
            // group 2 opcode placed at 9 turns empty slots 8 down to 3 into opcode 13, keeping
            // their low flag nibbles. When nCol is left of Col the loop does not run.
            for (int i = nCol - 1; i >= Col; --i)
            {
                if (!IsCellFirst(tn, i))
                    break;

                if (tn.mlcbuf[i * 4 + 1] != (byte)0 && tn.mlcbuf[i * 4 + 1] != (byte)13)
                    break;

                tn.mlcbuf[i * 4] = (byte)(tn.mlcbuf[i * 4] & 0x0F);
                tn.mlcbuf[i * 4 + 1] = (byte)13;
                tn.mlcbuf[i * 4 + 2] = (byte)0;
                tn.mlcbuf[i * 4 + 3] = (byte)0;
            }

            // Reports the column actually used back to the caller.
            Col = nCol;
        }

        /// <summary>
        /// Rewrites the flag bytes of the rows above and below row; DeleteLine calls it just before
        /// removing that row. The bits handled are 0x08 (CONNECT_FLAG_UP), 0x04
        /// (CONNECT_FLAG_DOWN), 0x01 and 0x02. Each rewritten neighbour flag byte is built only
        /// from these bits, so any other bit in it is cleared.
        /// </summary>
        public void ClearConnect(int row)
        {
            
            const ushort CONNECT_FLAG_UP = 8;
            const ushort CONNECT_FLAG_DOWN = 4;

            TCellNode tn;
            // isFind is set when row or either neighbour is a comment row, and in that case no
            // slot-by-slot matching against row is done.
            bool isFind = false;
            if (row - 1 >= 0 && ((TCellNode)Ladder.Data[row - 1]).fComment)
                isFind = true;

            if (row + 1 < Ladder.Data.Count && ((TCellNode)Ladder.Data[row + 1]).fComment)
                isFind = true;


            if (((TCellNode)Ladder.Data[row]).fComment)
                isFind = true;

            int i;
            byte[] nPreFlag;


            if (isFind)
            {
                // With a comment row involved, the row above keeps only bits 0x04 and 0x01 in each
                // cell, and the row below keeps only 0x08 and 0x02. The walk steps 8 bytes past a
                // pair, so the flag byte of the pair's second slot is left as it is.
                if (row - 1 >= 0 && !((TCellNode)Ladder.Data[row - 1]).fComment)
                {
                    tn = (TCellNode)Ladder.Data[row - 1];
                    i = 0;
                    while (i < 40)
                    {
                        tn.mlcbuf[i] = (byte)(tn.mlcbuf[i] & (CONNECT_FLAG_DOWN | 0x01));
                        if (Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]).bicell == 1)
                        {
                            i += 8;
                        }
                        else
                        {
                            i += 4;
                        }
                    }
                }

                if (row + 1 < Ladder.Data.Count && !((TCellNode)Ladder.Data[row + 1]).fComment)
                {
                    tn = (TCellNode)Ladder.Data[row + 1];
                    i = 0;
                    while (i < 40)
                    {
                        tn.mlcbuf[i] = (byte)(tn.mlcbuf[i] & (CONNECT_FLAG_UP | 0x02));
                        if (Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]).bicell == 1)
                        {
                            i += 8;
                        }
                        else
                        {
                            i += 4;
                        }
                    }
                }
                return;
            }

            // Otherwise the row above is recomputed slot by slot against the row being removed.
            // Here DownOpCode belongs to the row above and UpOpCode to row. isDownCellBicell and
            // isUpCellBicell are true while the loop stands on the second slot of a pair in the
            // respective row.
            if (row - 1 >= 0)
            {
                tn = (TCellNode)Ladder.Data[row - 1];
                TCellNode tn_curRow = (TCellNode)Ladder.Data[row];

                bool isDownCellBicell = false;
                bool isUpCellBicell = false;

                // nPreFlag collects the new flag byte for each slot of the row above; only indices
                // that are multiples of 4 are used.
                nPreFlag = new byte[40];
                i = 0;
                while (i < 40)
                {
                    nPreFlag[i] = 0x00;
                    i += 4;
                }

                i = 0;
                while (i < 40)
                {
                    MLCOP DownOpCode = Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]);
                    MLCOP UpOpCode = Units.mlc2.Mapmlcop(tn_curRow.mlcbuf[i + 1]);
                    #region check flag
                    // Bits 0x04 and 0x01 of the row above are kept at every slot except the second
                    // slot of one of its pairs.
                    if (!isDownCellBicell)
                        nPreFlag[i] |= (byte)(tn.mlcbuf[i] & (CONNECT_FLAG_DOWN | 0x01));

                    // Bit 0x08 survives only when the removed row has both 0x04 and 0x08 at the
                    // same slot and neither row is inside a pair there. Example: an above-row flag
                    // of 0x0D stays 0x0D when the removed row has 0x0C, but drops to 0x05 when the
                    // removed row has 0x04 alone.
                    if (!isDownCellBicell && !isUpCellBicell && ((tn_curRow.mlcbuf[i] & CONNECT_FLAG_DOWN) != 0) && ((tn_curRow.mlcbuf[i] & CONNECT_FLAG_UP) != 0))
                    {
                        nPreFlag[i] |= (byte)(tn.mlcbuf[i] & CONNECT_FLAG_UP);
                    }
                    // Bit 0x02 survives only when the removed row's matching cell has both 0x01
                    // and 0x02. When either row is on a pair's second slot, the test or the write
                    // moves back one slot (i - 4) to the pair's first slot. i - 4 is never
                    // negative, because the trackers are only raised after the first slot.
                    if (!isDownCellBicell && !isUpCellBicell)
                    {
                        if (DownOpCode.bicell != 1 && UpOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i] & 0x01) != 0) && ((tn_curRow.mlcbuf[i] & 0x02) != 0))
                        {
                            nPreFlag[i] |= (byte)(tn.mlcbuf[i] & 0x02);
                        }
                    }
                    else if (isDownCellBicell && !isUpCellBicell)
                    {
                        if (UpOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i] & 0x01) != 0) && ((tn_curRow.mlcbuf[i] & 0x02) != 0))
                        {
                            nPreFlag[i - 4] |= (byte)(tn.mlcbuf[i - 4] & 0x02);
                        }
                    }
                    else if (!isDownCellBicell && isUpCellBicell != false)
                    {
                        if (DownOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i - 4] & 0x01) != 0) && ((tn_curRow.mlcbuf[i - 4] & 0x02) != 0))
                        {
                            nPreFlag[i] |= (byte)(tn.mlcbuf[i] & 0x02);
                        }
                    }
                    else if (isDownCellBicell)
                    {
                        if (isUpCellBicell && ((tn_curRow.mlcbuf[i - 4] & 0x01) != 0) && ((tn_curRow.mlcbuf[i - 4] & 0x02) != 0))
                        {
                            nPreFlag[i - 4] |= (byte)(tn.mlcbuf[i - 4] & 0x02);
                        }
                    }
                    #endregion
                    // Advance the pair trackers: a tracker raised on a pair's first slot is
                    // cleared on the next slot, so it is true for exactly one step.
                    if (isDownCellBicell)
                    {
                        isDownCellBicell = false;
                    }
                    else if (DownOpCode.bicell == 1)
                    {
                        isDownCellBicell = true;
                    }

                    if (isUpCellBicell)
                    {
                        isUpCellBicell = false;
                    }
                    else if (UpOpCode.bicell == 1)
                    {
                        isUpCellBicell = true;
                    }
                    i += 4;
                }

                // Writes back only at cell starts of the row above, stepping over the second slot
                // of each pair so those flag bytes stay untouched.
                i = 0;
                while (i < 40)
                {
                    MLCOP DownOpCode = Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]);

                    tn.mlcbuf[i] = nPreFlag[i];
                    if (DownOpCode.bicell == 1)
                        i += 4;
                    i += 4;
                }
            }


            // The same procedure runs for the row below with the bit roles swapped. Bits 0x08 and
            // 0x02 are kept outside a pair's second slot. Bit 0x04 needs both 0x04 and 0x08 on the
            // removed row, and bit 0x01 needs both 0x01 and 0x02. DownOpCode here belongs to the
            // row below.
            if (row + 1 < Ladder.Data.Count)
            {
                tn = (TCellNode)Ladder.Data[row + 1];
                TCellNode tn_curRow = (TCellNode)Ladder.Data[row];

                bool isDownCellBicell = false;
                bool isUpCellBicell = false;

                nPreFlag = new byte[40];
                i = 0;
                while (i < 40)
                {
                    nPreFlag[i] = 0x00;
                    i += 4;
                }

                i = 0;
                while (i < 40)
                {
                    MLCOP DownOpCode = Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]);
                    MLCOP UpOpCode = Units.mlc2.Mapmlcop(tn_curRow.mlcbuf[i + 1]);
                    #region check flag
                    if (!isDownCellBicell)
                        nPreFlag[i] |= (byte)(tn.mlcbuf[i] & (CONNECT_FLAG_UP | 0x02));

                    if (!isDownCellBicell && !isUpCellBicell && ((tn_curRow.mlcbuf[i] & CONNECT_FLAG_DOWN) != 0) && ((tn_curRow.mlcbuf[i] & CONNECT_FLAG_UP) != 0))
                    {
                        nPreFlag[i] |= (byte)(tn.mlcbuf[i] & CONNECT_FLAG_DOWN);
                    }
                    if (!isDownCellBicell && !isUpCellBicell)
                    {
                        if (DownOpCode.bicell != 1 && UpOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i] & 0x01) != 0) && ((tn_curRow.mlcbuf[i] & 0x02) != 0))
                        {
                            nPreFlag[i] |= (byte)(tn.mlcbuf[i] & 0x01);
                        }
                    }
                    else if (isDownCellBicell && !isUpCellBicell)
                    {
                        if (UpOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i] & 0x01) != 0) && ((tn_curRow.mlcbuf[i] & 0x02) != 0))
                        {
                            nPreFlag[i - 4] |= (byte)(tn.mlcbuf[i - 4] & 0x01);
                        }
                    }
                    else if (!isDownCellBicell && isUpCellBicell != false)
                    {
                        if (DownOpCode.bicell != 1 && ((tn_curRow.mlcbuf[i - 4] & 0x01) != 0) && ((tn_curRow.mlcbuf[i - 4] & 0x02) != 0))
                        {
                            nPreFlag[i] |= (byte)(tn.mlcbuf[i] & 0x01);
                        }
                    }
                    else if (isDownCellBicell)
                    {
                        if (isUpCellBicell && ((tn_curRow.mlcbuf[i - 4] & 0x01) != 0) && ((tn_curRow.mlcbuf[i - 4] & 0x02) != 0))
                        {
                            nPreFlag[i - 4] |= (byte)(tn.mlcbuf[i - 4] & 0x01);
                        }
                    }
                    #endregion
                    if (isDownCellBicell)
                    {
                        isDownCellBicell = false;
                    }
                    else if (DownOpCode.bicell == 1)
                    {
                        isDownCellBicell = true;
                    }

                    if (isUpCellBicell)
                    {
                        isUpCellBicell = false;
                    }
                    else if (UpOpCode.bicell == 1)
                    {
                        isUpCellBicell = true;
                    }
                    i += 4;
                }

                i = 0;
                while (i < 40)
                {
                    MLCOP DownOpCode = Units.mlc2.Mapmlcop(tn.mlcbuf[i + 1]);

                    tn.mlcbuf[i] = nPreFlag[i];
                    if (DownOpCode.bicell == 1)
                        i += 4;
                    i += 4;
                }
            }

        }

        /// <summary>
        /// Removes every comment row, walking from the end so that removals do not shift rows still
        /// to be checked. An emptied ladder gets an EOF line, then the view is refreshed and the
        /// cursor restored at its view-relative position.
        /// </summary>
        public void deleteAllComment()
        {
            TCellNode tn;
            for (int i = Ladder.Data.Count - 1; i >= 0; i--)
            {
                tn = (TCellNode)Ladder.Data[i];
                if (tn.fComment == true)
                {
                    Ladder.Data.RemoveAt(i);
                }
            }

            if (Ladder.Data.Count == 0)
            {
                InsertEOFLine();
            }

            FireDataChanged();
            m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
        }

        /// <summary>
        /// Inserts a comment row at the cursor. InsertEmptyLine makes room, the new node replaces
        /// that empty row, and the comment text box then opens empty. The node is a comment row of
        /// CommentType 1 with a zeroed 40-byte buffer. Failures are written to the history log and
        /// not rethrown.
        /// </summary>
        public void CmdInsCommentClick(object sender, System.EventArgs e)
        {
            try
            {
                m_HistoryLog.WriteHistory("Ins Comment at Line:" + m_CursorRow.ToString());

                //Ins Comment
                CopyToUndo(true, true, false, m_CursorRow, m_CursorRow);
                SimuStop();
                TCellNode tn = new TCellNode();
                tn.fComment = true;
                tn.CommentType = 1;
                tn.mlcbuf = new byte[40];
                for (int i = 0; i <= 39; i++)
                    tn.mlcbuf[i] = 0;
                InsertEmptyLine(m_CursorRow);
                Ladder.Data[m_CursorRow] = tn;

                m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, 0);

                ShowCommentInputBox("");

            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Ins Comment Exception:" + ex.ToString());
            }
        }


        /// <summary>
        /// Inserts one empty ladder row at the cursor, pushing the cursor row down; errors are only
        /// logged.
        /// </summary>
        public void CmdInsOneLineClick(object sender, System.EventArgs e)
        {
            try
            {
                m_HistoryLog.WriteHistory("Ins One Line at Line:" + m_CursorRow.ToString());
                //Ins One Line

                SimuStop();
                CopyToUndo(false, true, false, m_CursorRow, m_CursorRow);

                InsertEmptyLine(m_CursorRow);

                m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Ins One Line Exception:" + ex.ToString());
            }
        }


        /// <summary>
        /// Asks for a line count and inserts that many empty rows starting at the cursor. If the
        /// text does not parse, a message box shows the error and nLine stays 0, so nothing is
        /// inserted but the log entry and cursor update still run.
        /// </summary>
        public void CmdInsLineClick(object sender, System.EventArgs e) 
        {
            int nLine = 0;
            int i;

            SimuStop();

            InsLineForm frm = new InsLineForm();
            frm.ShowDialog();

            if (frm.result == DialogResult.OK)
            {
                try
                {
                    nLine = Convert.ToInt32(frm.InsLineInput.Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Exception: " + ex.Message, "Error");
                }

                try
                {
                    m_HistoryLog.WriteHistory("Ins " + nLine.ToString() + " Lines at Line:" + m_CursorRow.ToString());
                    if (nLine > 0)
                    {
                        // Undo covers the rows the new lines will occupy. Example: 3 lines at row
                        // 5 cover rows 5 to 7, and each InsertEmptyLine(m_CursorRow + i) places
                        // the next new row below the previous one.
                        CopyToUndo(false, true, false, m_CursorRow, m_CursorRow + nLine - 1);
                        for (i = 0; i < nLine; i++)
                        {
                            InsertEmptyLine(m_CursorRow + i);
                        }
                    }

                    m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, 0);
                }
                catch (Exception ex)
                {
                    m_HistoryLog.WriteHistory("Ins Lines Exception:" + ex.ToString());
                }
            }

            // The dialog is disposed whether or not it returned OK.
            frm.Dispose();
        }

        //刪除一行
        public void DeleteLine(int row)
        {
            // Cell comments are removed for each of the RECENT_FILES_COUNT columns, and
            // ClearConnect runs before RemoveAt because it reads the row and its neighbours by
            // index. EditDirty and the shift of cell comment positions (-1 from row) run even when
            // Ladder.Data is empty.
            if (Ladder.Data.Count > 0)
            {
                for (int i = 0; i < RECENT_FILES_COUNT; i++)
                {
                    DeleteCellCommentOnCursor(row, i);
                }

                ClearConnect(row);

                Ladder.Data.RemoveAt(row);
            }

            Ladder.EditDirty = true;
            CellComment.ShiftCellPositions(-1, row);
        }

        /// <summary>
        /// Deletes at the cursor. For a cell that has both an instruction and flag bit 0x04, type 0
        /// asks through the DelCell dialog what to remove, type 1 removes both without asking, and
        /// any other value removes nothing.
        /// </summary>
        public void DeleteCellOnCursor(int type)
        {
            DelCell frm;

            TCellNode tn = (TCellNode)Ladder.Data[m_CursorRow];

            // A comment row is recorded as a line to restore. A normal row at row 0 or directly
            // below a comment row is recorded alone. Otherwise the snapshot also covers the row
            // above.
            if (tn.fComment)
            {
                CopyToUndo(false, true, true, m_CursorRow, m_CursorRow);
            }
            else if (m_CursorRow == 0)
            {
                CopyToUndo(false, false, true, m_CursorRow, m_CursorRow);
            }
            else if (((TCellNode)Ladder.Data[m_CursorRow - 1]).fComment)
            // Undo 時會插入 非註解行, 所以刪除 非註解行
            {
                CopyToUndo(false, false, true, m_CursorRow, m_CursorRow);
            }
            else
            {
                CopyToUndo(false, false, true, m_CursorRow - 1, m_CursorRow);
            }

            if (tn.fComment)
            {
                DeleteLine(m_CursorRow);
            }
            else
            {
                // With flag bit 0x04 clear, only the cell is erased. With the bit set and opcode
                // 0, only the vertical link is erased. With the bit set and an instruction
                // present, type decides.
                if ((tn.mlcbuf[m_CursorCol * 4] & 0x04) != 0x04)
                {
                    EraseMLCCell(m_CursorRow, m_CursorCol);
                }
                else
                {
                    if (tn.mlcbuf[m_CursorCol * 4 + 1] == 0)
                    {
                        EraseVerticalConnect(m_CursorRow, m_CursorCol);
                    }
                    else
                    {
                        if (type == 0)
                        {
                            frm = new DelCell();
                            frm.ShowDialog();

                            // Toggling TopMost brings the main form back in front after the modal
                            // dialog closes, and Focus gives it input.
                            TopMost = true;
                            this.Focus();
                            TopMost = false;


                            // Only the first checked option is applied, and a cancelled dialog
                            // changes nothing.
                            if (frm.result == DialogResult.OK)
                            {
                                if (frm.setDelCell.Checked)
                                {
                                    EraseMLCCell(m_CursorRow, m_CursorCol);
                                }
                                else if (frm.setDelLine.Checked)
                                {
                                    EraseVerticalConnect(m_CursorRow, m_CursorCol);
                                }
                                else if (frm.setDelBoth.Checked)
                                {
                                    EraseMLCCell(m_CursorRow, m_CursorCol);
                                    EraseVerticalConnect(m_CursorRow, m_CursorCol);
                                }
                            }

                        }
                        else if (type == 1)
                        {
                            EraseMLCCell(m_CursorRow, m_CursorCol);
                            EraseVerticalConnect(m_CursorRow, m_CursorCol);
                        }
                    }
                }
            }

            // FireDataChanged runs in every branch, including after a cancelled dialog.
            FireDataChanged();
        }

        /// <summary>
        /// Takes a single-row undo snapshot in every case. The 0x04 test and the opcode test are
        /// separate here: a cell without bit 0x04 is erased first, and the opcode byte is then read
        /// again from the same buffer. A non-zero opcode at that point opens the DelCell dialog.
        /// </summary>
        public void DeleteCellOnCursor(bool isReplaceAll)
        {
            DelCell frm;

            TCellNode tn = (TCellNode)Ladder.Data[m_CursorRow];
            if (tn.fComment)
            {
                CopyToUndo(false, true, true, m_CursorRow, m_CursorRow);
            }
            else
            {
                CopyToUndo(false, false, true, m_CursorRow, m_CursorRow);
            }

            // Comment rows are removed whole, and the method returns early.
            if (tn.fComment)
            {
                DeleteLine(m_CursorRow);
                FireDataChanged();
                return;
            }
            if ((tn.mlcbuf[m_CursorCol * 4] & 0x04) != 0x04)
            {
                EraseMLCCell(m_CursorRow, m_CursorCol);
            }
            if (tn.mlcbuf[m_CursorCol * 4 + 1] == 0)
            {
                EraseVerticalConnect(m_CursorRow, m_CursorCol);
            }
            else
            {
                frm = new DelCell();
                frm.ShowDialog();

                if (frm.result == DialogResult.OK)
                {
                    if (frm.setDelCell.Checked)
                    {
                        EraseMLCCell(m_CursorRow, m_CursorCol);
                    }
                    else if (frm.setDelLine.Checked)
                    {
                        EraseVerticalConnect(m_CursorRow, m_CursorCol);
                    }
                    else if (frm.setDelBoth.Checked)
                    {
                        EraseMLCCell(m_CursorRow, m_CursorCol);
                        EraseVerticalConnect(m_CursorRow, m_CursorCol);
                    }
                }

            }
									
            FireDataChanged();
        }

        //如果有連接線就不砍儲存格，沒連接線時砍整格
        public void OnlyDelCellOnCursor()
        {
            // Uses the cursor as the element, with X holding the row and Y the column.
            OnlyDelCellOnCursor(new Point(m_CursorRow, m_CursorCol));
        }

        /// <summary>
        /// Point.X is the row and Point.Y the column. A comment row is deleted as a line. Otherwise
        /// a cell without bit 0x04 is erased, a slot with bit 0x04 and opcode 0 loses only its
        /// vertical link, and a slot with both keeps the link and loses the instruction. No dialog
        /// is shown.
        /// </summary>
        public void OnlyDelCellOnCursor(Point Element)
        {
            TCellNode tn = (TCellNode)Ladder.Data[Element.X];
            if (tn.fComment)
            {
                CopyToUndo(false, true, true, Element.X, Element.X);
            }
            else
            {
                CopyToUndo(false, false, true, Element.X, Element.X);
            }

            if (tn.fComment)
            {
                DeleteLine(Element.X);
            }
            else if ((tn.mlcbuf[Element.Y * 4] & 0x04) != 0x04)
            {
                EraseMLCCell(Element.X, Element.Y);
            }
            else
            {
                if (tn.mlcbuf[Element.Y * 4 + 1] == 0)
                {
                    EraseVerticalConnect(Element.X, Element.Y);
                }
                else
                {
                    EraseMLCCell(Element.X, Element.Y);
                }
            }

            FireDataChanged();
        }

        ////刪除一個選取區域
        private void DeleteMarkRegion(Rectangle rect)
        {
            // rect is in view rows, and its Right and Bottom are treated as inclusive. Example:
            // Rectangle(0, 2, 9, 2) has Left 0 and Right 9, so rectWidth is 10; with
            // m_ShowStartRow 10 it covers absolute rows 12 to 14.
            int nProgramStart = -1;
            int nProgramEnd = -1;

            int rectWidth = rect.Right - rect.Left + 1;
            int rectTop = rect.Top + m_ShowStartRow;
            int rectBottom = rect.Bottom + m_ShowStartRow;

            Ladder.GetProgramRowBoundary(m_ActiveProgram, ref nProgramStart, ref nProgramEnd);
            // A selection as wide as RECENT_FILES_COUNT deletes whole rows, bottom first, so the
            // indices of rows still to delete stay valid. The last row of the active program is
            // kept while the cursor row is above 0. Either way the cursor moves up one row for
            // each row visited, stopping at 0.
            if (rectWidth == RECENT_FILES_COUNT)
            {
                m_HistoryLog.WriteHistory("Delete Mark Region from Line " + rectTop.ToString() + " to " + rectBottom.ToString());
                CopyToUndo(false, true, true, rectTop, rectBottom);
                for (int i = rectBottom; i >= rectTop; i--)
                {
                    if (i == nProgramEnd && m_CursorRow > 0)
                    {
                        m_CursorRow--;
                    }
                    else
                    {
                        DeleteLine(i);
                        if (m_CursorRow > 0)
                        {
                            m_CursorRow--;
                        }
                    }
                }
            }
            else
            {
                string HistoryString = "Delete Mark Region from ( {0}, {1} ) to ( {2}, {3} )";
                string HistoryOutput;
                HistoryOutput = string.Format(HistoryString, rectTop.ToString(), rect.Left.ToString(), rectBottom.ToString(), rect.Right.ToString());
                m_HistoryLog.WriteHistory(HistoryOutput);

                // A narrower selection erases cells in place. Its rect rows are view-relative;
                // CopyToUndo adds m_ShowStartRow itself, and the erase loop uses the offset rows.
                CopyToUndo(false, false, true, rect);
                // A narrower selection erases each cell in range, plus its vertical link except in
                // row 0 or column 0. Rows stay in place, but the cursor still moves up one row per
                // row visited, not below 0.
                for (int i = rectBottom; i >= rectTop; i--)
                {
                    for (int j = rect.Left; j <= rect.Right; j++)
                    {
                        EraseMLCCell(i, j);
                        if (i > 0 && j > 0)
                        {
                            EraseVerticalConnect(i, j);
                        }
                    }

                    if (m_CursorRow > 0)
                    {
                        m_CursorRow--;
                    }
                }
            }

        }

        private void menuItemF7_Click(object sender, System.EventArgs e)
        {
            // Ends the application through Application.Exit.
            Application.Exit();
        }

        /// <summary>
        /// Opens a .lad file after stopping simulation, and CheckEditDirty can cancel the open. A
        /// loaded file starts with empty undo and redo history, so the undo and redo controls are
        /// disabled.
        /// </summary>
        private void menuItemF9_Click(object sender, System.EventArgs e)
        {
            openFileDialog.Filter = "ladder|*.lad";

            SimuStop();

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.CheckEditDirty() != DialogResult.Cancel)
                {
                    this.OpenNewTypeFile(openFileDialog.FileName);
                    UndoRedoAPI.ClearAll();
                    sbCmdUndo.Enabled = false;
                    menuItemE9.Enabled = false;
                    sbCmdRedo.Enabled = false;
                    menuItemE11.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Writes comments to the chosen .doc path via outputComment2Word and shows the string it
        /// returns.
        /// </summary>
        private void menuItemH4_Click(object sender, System.EventArgs e)
        {
            saveFileDialog.Filter = "doc|*.doc";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show(outputComment2Word(saveFileDialog.FileName));
            }
        }

        private void menuItemH5_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows the About dialog modally, owned by this form.
        /// </summary>
        private void menuItemH1_Click(object sender, System.EventArgs e)
        {
            AboutForm curForm = new AboutForm();
            curForm.Owner = this;
            curForm.ShowDialog();
        }

        /// <summary>
        /// menuItem3, menuItem4 and menuItem5 act as a radio group. Choosing 3 or 4 reopens
        /// EditFilename, while 5 only changes the check marks.
        /// </summary>
        private void menuItem3_Click(object sender, System.EventArgs e)
        {
            menuItem5.Checked = false;
            menuItem4.Checked = false;
            menuItem3.Checked = true;

            Openfile(mlc1.mainForm.EditFilename);
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            menuItem5.Checked = false;
            menuItem4.Checked = true;
            menuItem3.Checked = false;

            Openfile(mlc1.mainForm.EditFilename);
        }

        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            menuItem5.Checked = true;
            menuItem4.Checked = false;
            menuItem3.Checked = false;
        }

        /// <summary>
        /// After confirmation, rebuilds RegDefCmt from two files in the startup folder named by the
        /// CSRFile and CUSCMTFile resources; Path.GetFileName drops any directory part of those
        /// strings. The second file is added with flag true. CellComment receives the new object
        /// and reloads its comments from it.
        /// </summary>
        private void menuItemImportCmt_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(ResourcesManager.GetString("SystemString15"), "", MessageBoxButtons.YesNo,MessageBoxIcon.None,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                RegDefCmt.Clear();
                RegDefCmt = new TRegCmtRes();
                RegDefCmt.AddRes(Path.Combine(Application.StartupPath, Path.GetFileName(ResourcesManager.GetString("CSRFile"))), false);
                RegDefCmt.AddRes(Path.Combine(Application.StartupPath, Path.GetFileName(ResourcesManager.GetString("CUSCMTFile"))), true);
                CellComment.RegDefCmt = RegDefCmt;

                CellComment.ReloadCellCommentWithRegDefCmt();
                FireDataChanged();
            }
        }

        /// <summary>
        /// After confirmation, replaces RegDefCmt with the result of CellComment.AddCusCmt2Res,
        /// writes it to the CUSCMTFile name in the startup folder, and then shows that path.
        /// </summary>
        private void menuItemExportCmt_Click(object sender, System.EventArgs e)
        {
            string strPath = Application.StartupPath;

            if (MessageBox.Show(ResourcesManager.GetString("SystemString13") + "\n" + Path.Combine(strPath, Path.GetFileName(ResourcesManager.GetString("CUSCMTFile"))), "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                RegDefCmt = CellComment.AddCusCmt2Res();
                RegDefCmt.OutputCusRes(Path.Combine(strPath, Path.GetFileName(ResourcesManager.GetString("CUSCMTFile"))));
                MessageBox.Show(ResourcesManager.GetString("SystemString14") + "\n" + Path.Combine(strPath, Path.GetFileName(ResourcesManager.GetString("CUSCMTFile"))), "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }
        
        /// <summary>
        /// The alarm editor is shown modeless, so the main form stays usable.
        /// </summary>
        private void menuItemAlarmEditor_Click(object sender, System.EventArgs e)
        {
            AlarmEditor frmAlarm = new AlarmEditor();
            frmAlarm.Show();
        }

        /// <summary>
        /// Picks a help file by UI culture name from the folder of the running assembly. Cultures
        /// other than en, zh-TW and zh-CHS open nothing.
        /// </summary>
        private void menuItem_HelpCNCAndPLCInterface_Click(object sender, System.EventArgs e)
        {
            string strPath;
            strPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en":
                    Help.ShowHelp(this, "file://" + strPath + "\\CNC and PLC Interface-EN.chm");
                    break;
                case "zh-TW":
                    Help.ShowHelp(this, "file://" + strPath + "\\CNC and PLC Interface-ZH-TW.chm");
                    break;
                case "zh-CHS":
                    Help.ShowHelp(this, "file://" + strPath + "\\CNC and PLC Interface-ZH-CN.chm");
                    break;
            }
        }

        private void m_commentInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // OldComment is the comment stored on the row, compared with the text box contents.
            string OldComment = ((TCellNode)Ladder.Data[m_CursorRow]).Comment;
            // Only Return is handled. Undo is recorded when the text differs from the stored
            // comment unless m_bUndoNewCell is set, in which case that flag is cleared instead.
            // The text is written back even if unchanged, then the box is hidden and focus returns
            // to the ladder view at column 0.
            if (e.KeyCode == Keys.Return)
            {
                m_HistoryLog.WriteHistory("Set Comment Input at Line:" + m_CursorRow.ToString());
                if (OldComment != m_commentInput.Text)
                {
                    if (m_bUndoNewCell == false)
                    {
                        CopyToUndo(false, false, false, m_CursorRow, m_CursorRow);
                    }
                    else
                    {
                        m_bUndoNewCell = false;//Undo只做一次, 就設false
                    }
                }
                TCellNode tn = (TCellNode)Ladder.Data[m_CursorRow];
                tn.Comment = m_commentInput.Text;
                Ladder.Data[m_CursorRow] = tn;
                FireDataChanged();
                HideCommentInputBox();
                m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, 0);
                m_LadderView.Focus();
            }
        }

        /// <summary>
        /// Places the text box over the cursor row, using 50 pixels per view row. Example: cursor
        /// row 12, m_ShowStartRow 10 and nTopShowRow 0 put it 110 pixels below the view's top.
        /// bEditingComment tells the view that a comment edit is active.
        /// </summary>
        private void ShowCommentInputBox(string defaultComment)
        {
            m_commentInput.Text = defaultComment;
            m_commentInput.Visible = true;
            m_commentInput.Top = m_LadderView.Top + ((m_CursorRow - m_ShowStartRow) - m_LadderView.nTopShowRow) * 50 + 10;
            m_commentInput.Left = m_LadderView.Left + 40;
            m_commentInput.BringToFront();
            m_commentInput.Focus();
            m_LadderView.bEditingComment = true;
        }

        /// <summary>
        /// Hides the box only when it is visible and then clears bEditingComment; the typed text is
        /// not stored here.
        /// </summary>
        private void HideCommentInputBox()
        {
            if (m_commentInput.Visible == true)
            {
                m_commentInput.SendToBack();
                m_commentInput.Visible = false;
                m_LadderView.bEditingComment = false;
            }
        }

        /// <summary>
        /// Creates the program tree at (0, 100) and wires its double-click and sub-program edit
        /// events before adding it to the form.
        /// </summary>
        private void InitFileManagement()
        {
            m_FileManageTreeView = new FileManageTreeView();
            m_FileManageTreeView.Name = "m_FileManageTreeView";
            m_FileManageTreeView.Location = new System.Drawing.Point(0, 100);
            m_FileManageTreeView.DoubleClick += new EventHandler(m_FileManageTreeView_DoubleClick);
            m_FileManageTreeView.OnSubProgramRequestEdit += new FileManageTreeView.OnSubProgramRequestEditEventHandler(m_FileManageTreeView_OnSubProgramRequestEdit);
            this.Controls.Add(m_FileManageTreeView);
        }

        /// <summary>
        /// A pending comment edit is hidden without being stored before any switch. The program
        /// changes only when the tree reports bChangeProgram.
        /// </summary>
        private void m_FileManageTreeView_DoubleClick(object sender, EventArgs e)
        {
            if (m_commentInput.Visible)
            {
                HideCommentInputBox();
            }

            if (m_FileManageTreeView.bChangeProgram)
            {
                FireProgramChanged(m_FileManageTreeView.SelectedProgram, true);
            }
        }

        /// <summary>
        /// Handles sub-program edits from the tree. CopyToUndoSrtart holds the row count before any
        /// change, which is the index of the first row a paste appends.
        /// </summary>
        private void m_FileManageTreeView_OnSubProgramRequestEdit(string oldLabel, string newLabel, string newProgramComment, FileManageTreeView.EEditType editType)
        {
            int nProgramStart=-1, nProgramEnd=-1;
            int commentRowIndex;
            int i;
            TCellNode tn;
            int CopyToUndoSrtart = Ladder.Data.Count;

            switch (editType)
            {
                // A new sub-program is appended as a comment line, a LABEL line and an RTS line,
                // each inserted at the current Count so they land in that order. No undo entry is
                // recorded.
                case FileManageTreeView.EEditType.AddSubProgram:
                    InsertProgramCommentLine(newProgramComment, newLabel, Ladder.Data.Count, 3);
                    InsertLABELLine(newLabel, Ladder.Data.Count);
                    InsertRTSLine(newLabel, Ladder.Data.Count);
                    Ladder.ProgramNameList.Add(newLabel);
                    FireProgramChanged(newLabel, false);
                    break;
                case FileManageTreeView.EEditType.EditSubProgram:
                    // The comment row is looked up by oldLabel before the rename. If the rename
                    // fails nothing else changes. Without a comment row, one is inserted at the
                    // program's first row only when the new comment is non-empty.
                    commentRowIndex = Ladder.GetProgramCommentRowIndex(oldLabel);
                    if (Ladder.RenameProgram(oldLabel, newLabel))
                    {
                        if (commentRowIndex != -1)
                        {
                            tn = (TCellNode)Ladder.Data[commentRowIndex];
                            tn.Comment = newProgramComment;
                            Ladder.Data[commentRowIndex] = tn;
                        }
                        else
                        {
                            if (newProgramComment.Length > 0)  // Has comment
                            {
                                Ladder.GetProgramRowBoundary(oldLabel, ref nProgramStart, ref nProgramEnd);
                                InsertProgramCommentLine(newProgramComment, newLabel, nProgramStart, 3);
                            }
                        }
                        FireProgramChanged(newLabel, false);
                    }
                    break;
                case FileManageTreeView.EEditType.PasteSubProgram:
                    // Copies the program's rows (columns 0 to 9) through the clipboard and appends
                    // them under oldLabel + "_Copy" with their cell comments. The appended range
                    // is then recorded for undo.
                    Ladder.GetProgramRowBoundary(oldLabel, ref nProgramStart, ref nProgramEnd);

                    ClipboardAPI.Copy(nProgramStart, nProgramEnd, 0, 9, Ladder.Data, "");
                    for (i = 0; i < ClipboardAPI.Data.Ladder.Count; i++)
                    {
                        tn = (TCellNode)ClipboardAPI.Data.Ladder[i];
                        tn.LabelName = oldLabel + "_Copy";
                        Ladder.Data.Add(tn);
                        AddCellCommentOnLine(Ladder.Data.Count - 1);
                    }
                    CopyToUndo(false, true, false, CopyToUndoSrtart, Ladder.Data.Count-1);
                    Ladder.ProgramNameList.Add(oldLabel + "_Copy");
                    FireProgramChanged(oldLabel + "_Copy", false);
                    break;
                case FileManageTreeView.EEditType.DeleteSubProgram:
                    // Deletes the program's rows from its last row back to its first, so earlier
                    // indices stay valid, then switches to whatever the tree now has selected.
                    Ladder.GetProgramRowBoundary(oldLabel, ref nProgramStart, ref nProgramEnd);
                    for (i = nProgramEnd; i >= nProgramStart; i--)
                    {
                        DeleteLine(i);
                    }
                    Ladder.ProgramNameList.Remove(oldLabel);
                    FireProgramChanged(m_FileManageTreeView.SelectedProgram, false);
                    break;
            }
        }
    }
}
