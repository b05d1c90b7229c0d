/*
 * Edits the ladder program held in Ladder.Data and handles the menu commands around it. Each row
 * is a TCellNode whose PlcBuf holds four bytes per column: a connection-bit byte, an opcode byte
 * and two operand bytes. A two-cell (BiCell) opcode also claims the next four bytes. Insert
 * helpers call InsertEmptyLine and then fill the new row. Deletions go through ClearConnect, which
 * trims the neighbours' connection bits before DeleteLine removes the row. Menu handlers mostly
 * snapshot rows with CopyToUndo, log to m_HistoryLog, edit, then call FireDataChanged and move the
 * cursor. Later handlers open and exchange files, load and save comment libraries, and talk to the
 * CNC through DipoleAPI.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Tools;
using MLCEdit.ViewModule;

using System.IO;
using System.Threading;
using MLCEdit.Enum.PLC;
using System.Security.Cryptography;
using MLCEdit.Dipole;

namespace MLCEdit
{
    public partial class mainForm : Form
    {
        #region Comment
        /// <summary>
        /// Turns a fresh empty row at `row` into a comment row. The text, the type code and the
        /// label name are stored on the node, and PlcBuf is left as InsertEmptyLine built it.
        /// CmdInsCommentClick passes type 1 with empty text and empty label.
        /// </summary>
        private void InsertProgramCommentLine(string programComment,string labelText, int row,int type)
        {
            

            InsertEmptyLine(row);

            TCellNode cell = (TCellNode)Ladder.Data[row];
            cell.isComment = true;
            cell.Comment = programComment;
            cell.CommentType = type;
            cell.LabelName = labelText;     // attach label

            Ladder.Data[row] = cell;
        }
        #endregion
        #region Label, Command
        /// <summary>
        /// Builds a label row. Cell 0's opcode byte is set to the label code, and the label
        /// characters go one per byte from byte 2. Casting each char to byte keeps only its low
        /// eight bits. Bytes 2 to 7 (cell 0's operands and all of cell 1) hold up to six
        /// characters. A seventh character lands in byte 8 and an eighth in byte 9, and the
        /// blanking loop below then rewrites byte 9. For example, "AB" fills bytes 2 and 3 only.
        /// </summary>
        private void InsertLABELLine(string labelText, int row)
        {
            
            InsertEmptyLine(row);

            TCellNode cell = (TCellNode)Ladder.Data[row];
            cell.isComment = false;
            cell.LabelName = labelText;
            cell.PlcBuf[1] = (byte)DecodeType.ADDR_LABEL_P_CELL;
            for (int i = 0; i < labelText.Length; i++)
            {
                cell.PlcBuf[i + 2] = (byte)Convert.ToChar(labelText[i]);
            }
            // Blanking starts at cell 2 because cell 1's bytes belong to the label text. Only the
            // opcode byte of each later cell is set; its connection and operand bytes keep what
            // InsertEmptyLine left.
            for (int pos = 2; pos < RECENT_FILES_COUNT; pos++)
            {
                cell.PlcBuf[pos * 4 + 1] = (byte)DecodeType.ADDR_BLANK_P_CELL;
            }

            Ladder.Data[row] = cell;
        }


        /// <summary>
        /// Builds a return row. The opcode goes in cell 0, and every cell from 1 to
        /// RECENT_FILES_COUNT-1 gets a blank opcode. The label name is kept on the node only and is
        /// not written into PlcBuf.
        /// </summary>
        private void InsertRTSLine(string labelText, int row)
        {
            InsertEmptyLine(row);

            TCellNode cell = (TCellNode)Ladder.Data[row];
            cell.isComment = false;
            cell.LabelName = labelText;
            cell.PlcBuf[1] = (byte)DecodeType.ADDR_RTS_P_CELL;
            for (int pos = 1; pos < RECENT_FILES_COUNT; pos++)
            {
                cell.PlcBuf[pos * 4 + 1] = (byte)DecodeType.ADDR_BLANK_P_CELL;
            }

            Ladder.Data[row] = cell;
        }


        //put Ladder Basic Command
        private void PutMlcCell(ref Point CellPos, byte OpCode)
        {
            PLCOP Op = plc.MapPlcOp(OpCode);
            int StartX = CellPos.X;


            // adjust start point
            // according  to Op-Cde.. the begin position.
            switch (Op.group)
            {
                // Function ops with func 4 to 6 stay at the cursor column; all other Function ops
                // go to column 8.
                case GroupType.Function:
                    if (Op.func >= 4 && Op.func <= 6)
                    {
                        StartX = CellPos.X;
                    }
                    else
                    {
                        StartX = 8;
                    }
                    break;
                case GroupType.Axis:
                case GroupType.Coord:
                case GroupType.Keyscan:
                case GroupType.RS232:
                case GroupType.FileSys:
                case GroupType.External:
                    StartX = 8;
                    break;
                case GroupType.Coil:
                    StartX = 9;
                    break;
                // Flow func 3 to 6 moves to column 0 and func 0 to 1 to column 8. Any other Flow
                // func, like any group not listed, keeps the cursor column.
                case GroupType.Flow:
                    if (Op.func >= 3 && Op.func <= 6)
                    {
                        StartX = 0;
                    }
                    if (Op.func >= 0 && Op.func <= 1)
                    {
                        StartX = 8;
                    }
                    break;
            }

            // according to  the   begin pos and  single-cell or  double-cell...
            // adjust the start-x
            if (Op.BiCell == true)
            {
                if (StartX > 8)
                {
                    StartX = 8;
                }
            }
            else
            {
                if (StartX > 9)
                {
                    StartX = 9;
                }
            }


            // The undo snapshot covers only the cursor row and is taken only while isPutNewCell is
            // set. For a comment row it has already been taken before the early return below.
            if (isPutNewCell == true)
            {
                CopyToUndo(true, false, false, m_CursorPos.Y, m_CursorPos.Y);
            }


            TCellNode cell = (TCellNode)Ladder.Data[CellPos.Y];
            if (cell.isComment == true)
            {
                return;
            }
            // IsCellFirst chooses between the two erase paths below. In the first path, when a
            // two-cell op replaces a one-cell op, only the spill-over column is cleared. The
            // opcode column itself is rewritten later anyway.
            if (IsCellFirst(cell, StartX) == true)
            {

                #region Fast-Input


                byte exist_op_code = cell.PlcBuf[StartX * 4 + 1];

                bool is_exist_op_code_bicell = (plc.MapPlcOp(exist_op_code)).BiCell;
                if (Op.BiCell == true && is_exist_op_code_bicell == false)
                {
                    // Before the spill-over cell is erased, any LINE_LU or LINE_LD vertical link
                    // on it is removed. LINE_LU is removed on this row and LINE_LD on the row
                    // below.
                    if ((cell.PlcBuf[(StartX + 1) * 4] & LINE_LU) == LINE_LU)
                    {
                        EraseVerticalConnect(CellPos.Y, StartX + 1);
                    }
                    if ((cell.PlcBuf[(StartX + 1) * 4] & LINE_LD) == LINE_LD)
                    {
                        EraseVerticalConnect(CellPos.Y + 1, StartX + 1);
                    }
                    EraseMLCCell(CellPos.Y, StartX + 1);
                }
                else
                {
                    EraseMLCCell(CellPos.Y, StartX);
                }

                #endregion
            }
            else
            {
                // Here the target column is always erased. A two-cell op also clears the neighbour
                // column and its vertical links, as in the path above.
                EraseMLCCell(CellPos.Y, StartX);
                if (Op.BiCell == true)
                {
                    if ((cell.PlcBuf[(StartX + 1) * 4] & LINE_LU) == LINE_LU)
                    {
                        EraseVerticalConnect(CellPos.Y, StartX + 1);
                    }
                    if ((cell.PlcBuf[(StartX + 1) * 4] & LINE_LD) == LINE_LD)
                    {
                        EraseVerticalConnect(CellPos.Y + 1, StartX + 1);
                    }
                    EraseMLCCell(CellPos.Y, StartX + 1);
                }
            }


            if (Op.BiCell == true)
            {
                // The merged connection byte takes bits 4 and 8 from the first cell and bits 1 and
                // 2 from the second cell. The following eight bytes zero the operands of the first
                // cell and all four bytes of the second. Example: first 0x0F and second 0x03 give
                // 0x0C | 0x03 = 0x0F.
                int tmp = cell.PlcBuf[StartX * 4] & (4 + 8) | cell.PlcBuf[(StartX + 1) * 4] & (1 + 2);
                cell.PlcBuf[StartX * 4] = (byte)tmp;
                cell.PlcBuf[StartX * 4 + 1] = OpCode;
                cell.PlcBuf[StartX * 4 + 2] = (byte)0;
                cell.PlcBuf[StartX * 4 + 3] = (byte)0;
                cell.PlcBuf[StartX * 4 + 4] = (byte)0;
                cell.PlcBuf[StartX * 4 + 5] = (byte)0;
                cell.PlcBuf[StartX * 4 + 6] = (byte)0;
                cell.PlcBuf[StartX * 4 + 7] = (byte)0;
            }
            else if (Op.group == GroupType.Coil)
            {
                // Masking with 15 keeps the four connection bits and drops any higher bits. A
                // coil's last operand byte starts at 2, while other one-cell ops start with both
                // operand bytes at zero.
                int tmp = cell.PlcBuf[StartX * 4] & 15;
                cell.PlcBuf[StartX * 4] = (byte)tmp;
                cell.PlcBuf[StartX * 4 + 1] = OpCode;
                cell.PlcBuf[StartX * 4 + 2] = (byte)0;
                cell.PlcBuf[StartX * 4 + 3] = 2;
            }
            else
            {
                int tmp = cell.PlcBuf[StartX * 4] & 15;
                cell.PlcBuf[StartX * 4] = (byte)tmp;
                cell.PlcBuf[StartX * 4 + 1] = OpCode;
                cell.PlcBuf[StartX * 4 + 2] = 0;
                cell.PlcBuf[StartX * 4 + 3] = 0;
            }


            // Walks left from just before StartX back to the original cursor column. It stops at
            // the first cell that IsCellFirst rejects or that holds a real op. Each blank cell it
            // passes (either blank code) is reset to a P-blank with its connection byte masked to
            // 15 and its operands cleared.
            for (int pos = StartX - 1; pos >= CellPos.X; pos--)
            {
                if (IsCellFirst(cell, pos) == false)
                {
                    break;
                }
                

                if ((cell.PlcBuf[pos * 4 + 1] == (byte)DecodeType.ADDR_BLANK_N_CELL) || (cell.PlcBuf[pos * 4 + 1] == (byte)DecodeType.ADDR_BLANK_P_CELL))
                {
                    cell.PlcBuf[pos * 4] = (byte)(cell.PlcBuf[pos * 4] & 15);
                    cell.PlcBuf[pos * 4 + 1] = (byte)DecodeType.ADDR_BLANK_P_CELL;
                    cell.PlcBuf[pos * 4 + 2] = 0;
                    cell.PlcBuf[pos * 4 + 3] = 0;
                }
                else
                {
                    break;
                }
            }
            CellPos.X = StartX;
        }

        /// <summary>
        /// Trims the connection bits that the rows above and below share with `row`, so a following
        /// RemoveAt does not leave dangling links. When `row` or either neighbour is a comment, the
        /// bits facing `row` are simply masked off. Otherwise, the neighbour's bits are rebuilt
        /// cell by cell from what `row` carried. This path tracks BiCell ops in both rows, so the
        /// second half of a two-cell op is handled through its first cell at pos-4.
        /// </summary>
        private void ClearConnect(int row)
        {
            TCellNode row_up_cell;
            TCellNode row_down_cell;
            bool here_has_comment = false;

            if ((row - 1 >= 0) && (((TCellNode)(Ladder.Data[row - 1])).isComment == true))
            {
                here_has_comment = true;
            }
            if ((row + 1 < Ladder.Data.Count) && (((TCellNode)(Ladder.Data[row+1])).isComment == true))
            {
                here_has_comment = true;
            }
            if (((TCellNode)(Ladder.Data[row])).isComment == true)
            {
                here_has_comment = true;
            }

            
            // Comment case: the row above keeps only bits 1 and 4 of each cell, and the row below
            // keeps only bits 2 and 8. The second half of a two-cell op is skipped, so its byte is
            // left as is.
            if (here_has_comment == true)
            {
                if ((row - 1 >= 0) && (((TCellNode)(Ladder.Data[row - 1])).isComment == false))
                {

                    row_up_cell = (TCellNode)(Ladder.Data[row - 1]);
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        row_up_cell.PlcBuf[pos] = (byte)(row_up_cell.PlcBuf[pos] & (1 + 4));
                        if ((plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1])).BiCell == true)
                        {
                            pos += 4;
                        }
                    }
                }

                if ((row + 1 < Ladder.Data.Count) && (((TCellNode)(Ladder.Data[row + 1])).isComment == false))
                {
                    row_up_cell = (TCellNode)(Ladder.Data[row + 1]);
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        row_up_cell.PlcBuf[pos] = (byte)(row_up_cell.PlcBuf[pos] & (2 + 8));
                        if ((plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1])).BiCell == true)
                        {
                            pos += 4;
                        }
                    }
                }
            }
            else
            {
                PLCOP row_up_op;
                PLCOP row_down_op;
                // new_up_cell_connect collects the rebuilt connection byte for each cell of the
                // row above. The two flags are true while pos is the second half of a two-cell op
                // in the upper row and in the removed row respectively.
                byte[] new_up_cell_connect =new Byte[RECENT_FILES_COUNT * 4];
                bool is_bicell_up_in_new = false;
                bool is_bicell_down_in_new = false;
                for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                {
                    new_up_cell_connect[pos] = 0;
                }


                if (row - 1 >= 0)
                {
                    /////////////////////////////////////////////////////
                    row_up_cell = (TCellNode)(Ladder.Data[row - 1]);
                    row_down_cell = (TCellNode)(Ladder.Data[row]);
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        row_up_op = plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1]);
                        row_down_op = plc.MapPlcOp(row_down_cell.PlcBuf[pos + 1]);
                        #region update row_up_cell

                        if (is_bicell_up_in_new == false)
                        {
                            // Bits 1 and 4 of the upper cell always survive, unless this slot is
                            // the tail of an upper two-cell op.
                            new_up_cell_connect[pos] |= (byte)(row_up_cell.PlcBuf[pos] & (1 + 4));
                        }
                        // Bit 8 of the upper cell survives only if the removed row's cell has both
                        // 4 and 8 set at this position, and neither row is inside a two-cell op.
                        // Example: upper 0x0F and removed 0x0C give (0x0F&5) | 8 = 0x0D.
                        if ((is_bicell_up_in_new == false) && (is_bicell_down_in_new == false) && ((row_down_cell.PlcBuf[pos] & 4) != 0) && ((row_down_cell.PlcBuf[pos] & 8) != 0))
                        {
                            new_up_cell_connect[pos] |= (byte)(row_up_cell.PlcBuf[pos] & 8);
                        }


                        // Bit 2 of the upper cell survives only if the removed row's cell has both
                        // 1 and 2 set. When either row is in a two-cell tail, the test or the
                        // write moves to pos-4, the head cell of that op.
                        if ((is_bicell_up_in_new == false) && (is_bicell_down_in_new == false))
                        {
                            if ((row_up_op.BiCell == false) && (row_down_op.BiCell == false) && ((row_down_cell.PlcBuf[pos] & 1) != 0) && ((row_down_cell.PlcBuf[pos] & 2) != 0))
                            {
                                new_up_cell_connect[pos] |= (byte)(row_up_cell.PlcBuf[pos] & 2);
                            }
                        }
                        else if ((is_bicell_up_in_new == true) && (is_bicell_down_in_new == false))
                        {
                            if ((row_down_op.BiCell == false) && ((row_down_cell.PlcBuf[pos] & 1) != 0) && ((row_down_cell.PlcBuf[pos] & 2) != 0))
                            {
                                new_up_cell_connect[pos - 4] |= (byte)(row_up_cell.PlcBuf[pos - 4] & 2);
                            }
                        }
                        else if ((is_bicell_up_in_new == false) && (is_bicell_down_in_new != false))
                        {
                            if ((row_up_op.BiCell == false) && ((row_down_cell.PlcBuf[pos - 4] & 1) != 0) && ((row_down_cell.PlcBuf[pos - 4] & 2) != 0))
                            {
                                new_up_cell_connect[pos] |= (byte)(row_up_cell.PlcBuf[pos] & 2);
                            }
                        }
                        else if (is_bicell_up_in_new == true)
                        {
                            if ((is_bicell_down_in_new == true) && ((row_down_cell.PlcBuf[pos - 4] & 1) != 0) && ((row_down_cell.PlcBuf[pos - 4] & 2) != 0))
                            {
                                new_up_cell_connect[pos - 4] |= (byte)(row_up_cell.PlcBuf[pos - 4] & 2);
                            }
                        }
                        #endregion


                        #region check isBicell
                        // A flag set at one position is always cleared at the next, so only the
                        // single slot after a two-cell head counts as a tail.
                        if (is_bicell_up_in_new == true)
                        {
                            is_bicell_up_in_new = false;
                        }
                        else if (row_up_op.BiCell == true)
                        {
                            is_bicell_up_in_new = true;
                        }

                        if (is_bicell_down_in_new == true)
                        {
                            is_bicell_down_in_new = false;
                        }
                        else if (row_down_op.BiCell == true)
                        {
                            is_bicell_down_in_new = true;
                        }
                        #endregion
                    }

                    #region update Data
                    // The rebuilt bytes are copied back, skipping the tail slot of each upper
                    // two-cell op so its own byte stays unchanged.
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        PLCOP row_up_op1 = plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1]);
                        row_up_cell.PlcBuf[pos] = new_up_cell_connect[pos];

                        if (row_up_op1.BiCell == true)
                        {
                            pos += 4;
                        }
                    }
                    #endregion
                }


                // Mirror pass for the row below. Here the variables named "up" refer to row+1 and
                // the "down" ones to the removed row. Bits 2 and 8 always survive, bit 4 comes
                // back when the removed cell has 4 and 8, and bit 1 comes back when it has 1 and
                // 2.
                if (row + 1 < Ladder.Data.Count)
                {
                    /////////////////////////////////////////////////////
                    row_up_cell = (TCellNode)(Ladder.Data[row + 1]);
                    row_down_cell = (TCellNode)(Ladder.Data[row]);
                    bool is_bicell_up_in = false;
                    bool is_bicell_down_in = false;
                    byte[] new_up_cell_connect1 = new Byte[RECENT_FILES_COUNT * 4];
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        new_up_cell_connect1[pos] = 0;
                    }
                    for (int pos = 0; pos < RECENT_FILES_COUNT * 4; pos += 4)
                    {
                        row_up_op = plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1]);
                        row_down_op = plc.MapPlcOp(row_down_cell.PlcBuf[pos + 1]);
                        #region update row_up_cell

                        if (is_bicell_up_in == false)
                        {
                            new_up_cell_connect1[pos] |= (byte)(row_up_cell.PlcBuf[pos] & (2 + 8));
                        }

                        if ((is_bicell_up_in == false) && (is_bicell_down_in == false) && ((row_down_cell.PlcBuf[pos] & 4) != 0) && ((row_down_cell.PlcBuf[pos] & 8) != 0))// vertical -up & down
                        {
                            new_up_cell_connect1[pos] |= (byte)(row_up_cell.PlcBuf[pos] & 4);//若兩框框接縱向線路(下一列線路為兩框框間左下到右上)則只關閉左上到右下
                        }


                        if ((is_bicell_up_in == false) && (is_bicell_down_in == false))//up , down are both not bicell
                        {
                            if ((row_up_op.BiCell == false) && (row_down_op.BiCell == false) && ((row_down_cell.PlcBuf[pos] & (1)) != 0) && ((row_down_cell.PlcBuf[pos] & (2)) != 0))// C and CallSub(001, 002)
                            {
                                new_up_cell_connect1[pos] |= (byte)(row_up_cell.PlcBuf[pos] & (1)); //若兩框框接錯位, 則只關閉左下到右上
                            }
                        }
                        else if ((is_bicell_up_in == true) && (is_bicell_down_in == false))//up is bicell
                        {
                            if ((row_down_op.BiCell == false) && ((row_down_cell.PlcBuf[pos] & 1) != 0) && ((row_down_cell.PlcBuf[pos] & 2) != 0)) // C and CallSub(001, 002)
                            {
                                new_up_cell_connect1[pos - 4] |= (byte)(row_up_cell.PlcBuf[pos - 4] & 1); 
                            }
                        }
                        else if ((is_bicell_up_in == false) && (is_bicell_down_in != false))//down is bicell
                        {
                            if ((row_up_op.BiCell == false) && ((row_down_cell.PlcBuf[pos - 4] & 1) != 0) && ((row_down_cell.PlcBuf[pos - 4] & 2) != 0))// C and CallSub(001, 002)
                            {
                                new_up_cell_connect1[pos] |= (byte)(row_up_cell.PlcBuf[pos] & 1);
                            }
                        }
                        else if (is_bicell_up_in == true)//both are bicell
                        {
                            if ((is_bicell_down_in == true) && ((row_down_cell.PlcBuf[pos - 4] & 1) != 0) && ((row_down_cell.PlcBuf[pos - 4] & 2) != 0))// C and CallSub(001, 002)
                            {
                                new_up_cell_connect1[pos - 4] |= (byte)(row_up_cell.PlcBuf[pos - 4] & 1);
                            }
                        }
                        #endregion

                        #region check isBicell

                        if (is_bicell_up_in == true)
                        {
                            is_bicell_up_in = false;
                        }
                        else if (row_up_op.BiCell == true)
                        {
                            is_bicell_up_in = true;
                        }


                        if (is_bicell_down_in == true)
                        {
                            is_bicell_down_in = false;
                        }
                        else if (row_down_op.BiCell == true)
                        {
                            is_bicell_down_in = true;
                        }
                        #endregion
                    }

                    #region update Data
                    // This write-back walks the first ten cells, stepping over two-cell tails as
                    // in the pass above.
                    for (int pos = 0; pos < 10 * 4; pos += 4)
                    {
                        PLCOP row_up_op1 = plc.MapPlcOp(row_up_cell.PlcBuf[pos + 1]);
                        row_up_cell.PlcBuf[pos] = new_up_cell_connect1[pos];

                        if (row_up_op1.BiCell == true)
                        {
                            pos += 4;
                        }
                    }
                    #endregion
                }
            }
        }

        #endregion
        #region Delete & Undo all Comment
        /// <summary>
        /// Removes every comment row, scanning from the bottom so each RemoveAt only shifts rows
        /// already visited. If nothing is left, an EOF line is added so the ladder always keeps a
        /// row. The cursor is then redrawn at its row relative to m_ShowStartRow.
        /// </summary>
        private void deleteAllComment()
        {
            for (int del_i = Ladder.Data.Count - 1; del_i >= 0; del_i--)
            {
                TCellNode cell = (TCellNode)Ladder.Data[del_i];
                if (cell.isComment == true)
                {
                    DeleteLine(del_i);
                }
            }

            if (Ladder.Data.Count == 0)
            {
                InsertEOFLine();
            }
            FireDataChanged();
            m_LadderView.SetCursorPosition((m_CursorPos.Y - m_ShowStartRow), m_CursorPos.X);
        }
        #endregion
        #region Input Ladder
        /// <summary>
        /// Snapshots the cursor row and inserts an empty type-1 comment row there. It then puts the
        /// view in comment-editing mode with the cursor at column 0 and opens the comment input
        /// box. Any exception is only logged.
        /// </summary>
        private void CmdInsCommentClick(object sender, EventArgs e)
        {
            try
            {
                m_HistoryLog.WriteHistory("Ins Comment at Line:" + m_CursorPos.Y.ToString());

                CopyToUndo(true, true, false, m_CursorPos.Y, m_CursorPos.Y);
                InsertProgramCommentLine("","", m_CursorPos.Y,1);

                FireDataChanged();

                m_LadderView.bEditingComment = true;
                m_LadderView.SetCursorPosition((m_CursorPos.Y - m_ShowStartRow), 0);


                ShowCommentInputBox("");
            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Ins Comment Exception:" + ex.ToString());
            }

        }

        /// <summary>
        /// Inserts one empty row at the cursor row, which pushes the current row down, and keeps
        /// the cursor at the same screen position.
        /// </summary>
        private void CmdInsOneLineClick(object sender, EventArgs e)
        {
            try
            {
                m_HistoryLog.WriteHistory("Ins One Line at Line:" + m_CursorPos.Y.ToString());

                CopyToUndo(false, true, false, m_CursorPos.Y, m_CursorPos.Y);
                InsertEmptyLine(m_CursorPos.Y);
                m_LadderView.SetCursorPosition((m_CursorPos.Y - m_ShowStartRow), m_CursorPos.X);
            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Ins One Line Exception:" + ex.ToString());
            }

        }

        /// <summary>
        /// Asks for a line count and inserts that many empty rows at the cursor. If the text does
        /// not parse, an error box is shown and the count stays 0. In that case no undo snapshot is
        /// taken and no rows are inserted, but the cursor still moves to column 0.
        /// </summary>
        private void CmdInsLineClick(object sender, EventArgs e)
        {
            int insline = 0;

            InsLineForm insLineForm = new InsLineForm();
            insLineForm.ShowDialog();

            if (insLineForm.result == DialogResult.OK)
            {
                try
                {
                    insline = Convert.ToInt32(insLineForm.InsLineInput.Text);
                }
                catch (Exception err)
                {
                    MessageBox.Show("Exception: " + err.Message, "Error");
                }

                try
                {
                    m_HistoryLog.WriteHistory("Ins " + insline.ToString() + " Lines at Line:" + m_CursorPos.Y.ToString());

                    if (insline > 0)
                    {
                        // The undo range spans every row about to be created. Each insert goes one
                        // row lower, so the new lines stack in order. Example: cursor row 5 and
                        // count 3 insert at 5, 6 and 7, and the old row 5 ends up at row 8.
                        CopyToUndo(false, true, false, m_CursorPos.Y, (m_CursorPos.Y + insline - 1));
                        for (int i = 0; i < insline; i++)
                        {
                            InsertEmptyLine(m_CursorPos.Y + i);
                        }
                    }
                    m_LadderView.SetCursorPosition((m_CursorPos.Y - m_ShowStartRow), 0);
                }
                catch (Exception ex)
                {
                    m_HistoryLog.WriteHistory("Ins Lines Exception:" + ex.ToString());
                }
            }



            insLineForm.Dispose();
        }
        #endregion
        #region Delete Ladder
        /// <summary>
        /// Removes one ladder row. Each column's cell comment is cleared first, and ClearConnect
        /// must run before RemoveAt because it reads the row being removed. The row is marked dirty
        /// and cell-comment positions below `row` are shifted up by one, even when the list was
        /// already empty.
        /// </summary>
        private void DeleteLine(int row)
        {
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
        /// Deletes what is under the cursor. The `type` argument picks what happens when the cell
        /// has a LINE_LU link: 0 asks the user through a dialog, and 1 erases both the cell and its
        /// vertical link.
        /// </summary>
        private void DeleteCellOnCursor(int type)
        {
            TCellNode cell = (TCellNode)Ladder.Data[m_CursorPos.Y];
            if (cell.isComment == true)
            {
                CopyToUndo(false, true, true, m_CursorPos.Y, m_CursorPos.Y);
            }
            else if (m_CursorPos.Y != 0)
            {
                if (((TCellNode)Ladder.Data[m_CursorPos.Y - 1]).isComment == false)
                {
                    CopyToUndo(false, false, true, m_CursorPos.Y - 1, m_CursorPos.Y);
                }
                else
                {
                    CopyToUndo(false, false, true, m_CursorPos.Y, m_CursorPos.Y);
                }
            }
            else
            {
                CopyToUndo(false, false, true, m_CursorPos.Y, m_CursorPos.Y);
            }

            // Branch order matters: comment rows are removed whole, and an N-blank cell loses only
            // its vertical link. A cell without a LINE_LU link is erased and then checked for a
            // left-down link. Only a cell that carries LINE_LU reaches the type choice.
            if (cell.isComment == true)
            {
                DeleteLine(m_CursorPos.Y);
            }
            else if (cell.PlcBuf[m_CursorPos.X * 4 + 1] == (byte)DecodeType.ADDR_BLANK_N_CELL)
            {
                EraseVerticalConnect(m_CursorPos.Y, m_CursorPos.X);
            }
            else if ((cell.PlcBuf[m_CursorPos.X * 4] & LINE_LU) != LINE_LU) //ok
            {
                EraseMLCCell(m_CursorPos.Y, m_CursorPos.X);
                CheckAndEraseLeftDownConnect(m_CursorPos.Y, m_CursorPos.X);
            }
            else if (type == 0)
            {
                DelCell delCell = new DelCell();
                delCell.ShowDialog();
                // Toggling TopMost after the modal dialog brings the main form back to the front
                // before it takes focus.
                TopMost = true;
                this.Focus();
                TopMost = false;

                if (delCell.result == DialogResult.OK)
                {
                    if (delCell.setDelCell.Checked == true)
                    {
                        EraseMLCCell(m_CursorPos.Y, m_CursorPos.X);
                    }
                    else if (delCell.setDelLine.Checked == true)
                    {
                        EraseVerticalConnect(m_CursorPos.Y, m_CursorPos.X);
                    }
                    else if (delCell.setDelBoth.Checked == true)
                    {
                        EraseMLCCell(m_CursorPos.Y, m_CursorPos.X);
                        EraseVerticalConnect(m_CursorPos.Y, m_CursorPos.X);
                    }
                }
            }
            else if (type == 1)
            {
                EraseMLCCell(m_CursorPos.Y, m_CursorPos.X);
                EraseVerticalConnect(m_CursorPos.Y, m_CursorPos.X);
            }

            FireDataChanged();
        }

        /// <summary>
        /// Deletes the marked rectangle, given in view rows, which are offset by m_ShowStartRow to
        /// get ladder rows. A ten-column-wide mark deletes whole lines; any narrower mark erases
        /// cells and their vertical links inside it. Both paths work from the bottom row upward and
        /// move the cursor up one row per row handled, never below 0.
        /// </summary>
        private void DeleteMarkRegion(Rectangle rect)
        {
            //resize
            int firstRow = -1, lastRow = -1;
            int bottom = rect.Bottom;
            int top = rect.Top;
            int width = rect.Right - rect.Left + 1;
            int m_rangeFirstColumn = rect.Left;
            int m_rangeFirstRow = rect.Top + m_ShowStartRow;
            int m_rangeLastColumn = rect.Right;
            int m_rangeLastRow = rect.Bottom + m_ShowStartRow;


            Ladder.GetProgramRowBoundary(m_ActiveProgram, ref firstRow, ref lastRow);

            if (width == 10)
            {
                m_HistoryLog.WriteHistory("Delete Mark Region from Line " + m_rangeFirstRow.ToString() + " to " + m_rangeLastRow.ToString());

                CopyToUndo(false, true, true, m_rangeFirstRow, m_rangeLastRow);

                for (int i = m_rangeLastRow; i >= m_rangeFirstRow; i--)
                {
                    // While the cursor is above row 0, the active program's last row is kept
                    // rather than deleted; the cursor still moves up for it.
                    if ((i == lastRow) && (m_CursorPos.Y > 0))
                    {
                        m_CursorPos.Y -= 1;
                        continue;
                    }
                    DeleteLine(i);
                    if (m_CursorPos.Y > 0)
                    {
                        m_CursorPos.Y -= 1;
                    }
                }
            }
            else
            {
                // Example: Left=2, Right=4, Top=1, Bottom=3 with m_ShowStartRow=10 give width 3,
                // so this path erases columns 2 to 4 of rows 11 to 13.
                string msg = "Delete Mark Region from ( {0}, {1} ) to ( {2}, {3} )";
                string msg1 = string.Format(msg, m_rangeFirstRow.ToString(), rect.Left.ToString(), m_rangeLastRow.ToString(), rect.Right.ToString());
                m_HistoryLog.WriteHistory(msg1);

                CopyToUndo(false, false, true, rect);

                for (int i = m_rangeLastRow; i >= m_rangeFirstRow; i--)
                {
                    for (int j = m_rangeFirstColumn; j <= m_rangeLastColumn; j++)
                    {
                        EraseMLCCell(i, j);
                        // Vertical links are left alone on row 0 and in column 0.
                        if ((i > 0) && (j > 0))
                        {
                            EraseVerticalConnect(i, j);
                        }
                    }
                    if (m_CursorPos.Y > 0)
                    {
                        m_CursorPos.Y -= 1;
                    }
                }
            }
        }


        #endregion
        #region menu-File menu
        private void menuItemF7_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Opens a .lad file. The simulation is stopped before the dialog, and a dirty document may
        /// be saved or the open cancelled through CheckEditDirty. After loading, the undo and redo
        /// history is cleared and both toolbar buttons and menu items are disabled.
        /// </summary>
        private void menuItemF9_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "ladder|*.lad";
            SimuStop();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (CheckEditDirty() != DialogResult.Cancel)
                {
                    OpenNewTypeFile(openFileDialog.FileName);

                    UndoRedoAPI.ClearAll();
                    sbCmdUndo.Enabled = false;
                    menuItemE9.Enabled = false;
                    sbCmdRedo.Enabled = false;
                    menuItemE11.Enabled = false;
                }
            }

        }

        #endregion

        #region menu-Document,About
        /// <summary>
        /// Exports comments to a .doc path chosen by the user and shows whatever string
        /// outputComment2Word returns.
        /// </summary>
        private void menuItemH4_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = "doc|*.doc";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show(outputComment2Word(saveFileDialog.FileName));
            }
        }

        private void menuItemH5_Click(object sender, EventArgs e)
        {
        }

        private void menuItemH1_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        #endregion 

        #region Language switch menu
        /// <summary>
        /// Marks this language item as the only checked one and reopens the current file. menuItem4
        /// does the same, while menuItem5 only changes the checks.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            menuItem5.Checked = false;
            menuItem4.Checked = false;
            menuItem3.Checked = true;
            Openfile(EditFilename);
        }
        private void menuItem4_Click(object sender, EventArgs e)
        {
            menuItem5.Checked = false;
            menuItem4.Checked = true;
            menuItem3.Checked = false;
            Openfile(EditFilename);
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            menuItem5.Checked = true;
            menuItem4.Checked = false;
            menuItem3.Checked = false;
        }
        #endregion

        #region menu I-Comment Library

        /// <summary>
        /// After confirmation, replaces the loaded comment library with the standard one. Its path
        /// comes from the "CSRFile" resource, made absolute against the current directory. Cell
        /// comments are then reloaded from it and the view refreshed.
        /// </summary>
        private void menuItemImportStdCmt_Click(object sender, EventArgs e)
        {
            string message = ResourcesManager.GetString("ImportStandardComment_Hint");
            DialogResult result = MessageBox.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
            {
                return;
            }

            m_RegDefCmt.Clear();
            string fileName = System.IO.Path.GetFullPath(ResourcesManager.GetString("CSRFile"));
            m_RegDefCmt.AddRes(fileName, false);
            CellComment.ReloadWithRegDefCmt(m_RegDefCmt);
            FireDataChanged();
        }
        /// <summary>
        /// Like the standard import, but the user picks a .dat file, starting in the application
        /// folder with the "CUSCMTFile" resource name. AddRes is called with true instead of false.
        /// </summary>
        private void menuItemImportCusCmt_Click(object sender, EventArgs e)
        {
            string message = ResourcesManager.GetString("ImportCustomComment_Hint");
            DialogResult result = MessageBox.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
            {
                return;
            }

            openFileDialog.InitialDirectory = Application.StartupPath;
            openFileDialog.FileName = ResourcesManager.GetString("CUSCMTFile");
            openFileDialog.Filter = "Comment file|*.dat";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            m_RegDefCmt.Clear();
            m_RegDefCmt.AddRes(openFileDialog.FileName, true);
            CellComment.ReloadWithRegDefCmt(m_RegDefCmt);
            FireDataChanged();
        }
        /// <summary>
        /// Asks for a target .dat file and a confirmation. It then replaces m_RegDefCmt with the
        /// library built by CellComment.AddCusCmt2Res, writes it out, and reports success with the
        /// path.
        /// </summary>
        private void menuItemExportCmt_Click(object sender, EventArgs e)
        {
            saveFileDialog.InitialDirectory = Application.StartupPath;
            saveFileDialog.FileName = ResourcesManager.GetString("CUSCMTFile");
            saveFileDialog.Filter = "Comment file|*.dat";

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string message = ResourcesManager.GetString("ExportCmtCheckMsg") + "\n" + saveFileDialog.FileName;
            DialogResult result = MessageBox.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            if (result != DialogResult.Yes)
            {
                return;
            }

            m_RegDefCmt = CellComment.AddCusCmt2Res();
            m_RegDefCmt.OutputCusRes(saveFileDialog.FileName);

            string successmessage = ResourcesManager.GetString("ExportCmtSuccessMsg") + "\n" + saveFileDialog.FileName;
            MessageBox.Show(successmessage, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }
        #endregion

        #region menu X-Help

        /// <summary>
        /// Opens a new, non-modal alarm editor window on each click.
        /// </summary>
        private void menuItemAlarmEditor_Click(object sender, EventArgs e)
        {
            AlarmEditor m_AlarmEditor = new AlarmEditor();

            m_AlarmEditor.Show();
        }    

        /// <summary>
        /// Opens the interface help CHM from the executable's folder, choosing the file by the UI
        /// culture name. Cultures other than en, zh-TW and zh-CHS open nothing.
        /// </summary>
        private void menuItem_HelpCNCAndPLCInterface_Click(object sender, EventArgs e)
        {

            String ExePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
         
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en":
                    Help.ShowHelp(this, "file://" + ExePath + "\\CNC and PLC Interface-EN.chm");
                    break;
                case "zh-TW":
                    Help.ShowHelp(this, "file://" + ExePath + "\\CNC and PLC Interface-ZH-TW.chm");
                    break;
                case "zh-CHS":
                    Help.ShowHelp(this, "file://" + ExePath + "\\CNC and PLC Interface-ZH-CN.chm");
                    break;

            }
        }

        #endregion

        #region Connection
        private void menuItemC_ConnectSetting_Click(object sender, EventArgs e)
        {
            Frm_DipoleSetting dialog = new Frm_DipoleSetting();
            dialog.ShowDialog();
        }   

        /// <summary>
        /// Downloads the CNC's ladder into a .lad path chosen by the user. On failure, retStr is a
        /// resource key for the message shown. On success only EditFilename changes; the file is
        /// opened in DipoleAPI_OnTransferFinished when it reports TCPMsg_DownloadSuccess.
        /// </summary>
        private void menuItemC_ReadFromCNC_Click(object sender, EventArgs e)
        { 
            string retStr = "";

            saveFileDialog.Filter = "ladder|*.lad";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!DipoleAPI.DownloadFromCNC(saveFileDialog.FileName, ref retStr))
                {
                    MessageBox.Show(ResourcesManager.GetString(retStr));
                    return;
                }
                EditFilename = saveFileDialog.FileName;
            } 
            
        }

        /// <summary>
        /// Saves first. Only when saving succeeds and the ladder passes the syntax check is
        /// EditFilename uploaded. A failed check shows a message that the file was saved with
        /// errors and that the transfer failed. Upload errors come back as a resource key.
        /// </summary>
        private void menuItemC_WriteToCNC_Click(object sender, EventArgs e)
        {
            string RetStr = "";

            if (SaveFile() == true)
            {
                bool success = this.SyntaxCheckLadder(true, ref RetStr);
                if (!success)
                {
                    MessageBox.Show("已存檔, 但有錯誤產生：" + RetStr + ", " + ResourcesManager.GetString("TCPError_TransferFail"));
                    return;
                }

                if (!DipoleAPI.UploadToCNC(EditFilename, ref RetStr))
                {
                    MessageBox.Show(ResourcesManager.GetString(RetStr));
                }
            }
        }

        #endregion

        #region RemoteDebug
        /// <summary>
        /// Connects first, then asks for confirmation, with Cancel as the default button, before
        /// the controller reloads its ladder. A reload failure shows RetStr as text, not as a
        /// resource key.
        /// </summary>
        private void menuItemC_ReloadPLC_Click(object sender, EventArgs e)
        {
            string RetStr = "";
            
            if (!DipoleAPI.Connect(ref RetStr))
            {
                MessageBox.Show(ResourcesManager.GetString("TCPError_ConnectFail"));
                return;
            }

            DialogResult result = MessageBox.Show(ResourcesManager.GetString("SysMsg_ReloadLadderWarning"), "Warning", 
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (result != DialogResult.OK) 
                return;

            if (!MLCEdit.Tools.RemoteDebugAPI.ReloadLadder(ref RetStr))
            {
                MessageBox.Show(RetStr, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show(ResourcesManager.GetString("SysMsg_ReloadLadderSuccess"));
        }

        #endregion
        #region SystemCallBack 
       

        /// <summary>
        /// DipoleAPI callbacks: these keep the status label on the connection state and close out a
        /// transfer.
        /// </summary>
        private void DipoleAPI_OnConnect()
        {
            StatusLabel_Connect.Text = ResourcesManager.GetString("TCPMsg_ConnectTo") + " : " + DipoleAPI.IPAddress;
        }

        private void DipoleAPI_OnDisconnect()
        {
            StatusLabel_Connect.Text = ResourcesManager.GetString("TCPMsg_Disconnect");
        }

        /// <summary>
        /// `msg` is a resource key. A successful download reopens the file that was set as
        /// EditFilename before the download. Every transfer result ends with a disconnect.
        /// </summary>
        private void DipoleAPI_OnTransferFinished(string msg)
        {
            MessageBox.Show(ResourcesManager.GetString(msg));
            if(msg.Equals("TCPMsg_DownloadSuccess"))
                Openfile();
            DipoleAPI.Disconnect();
        }


        #endregion
    }
}
