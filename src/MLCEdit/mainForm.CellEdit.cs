/*
 * Cell and comment editing for the ladder editor form: it edits, erases and links cells in each
 * row's PlcBuf, inserts rows, and converts, decodes and exports comment text. Each row in
 * Ladder.Data is a TCellNode whose PlcBuf holds cells in four-byte slots. Byte 0 of a slot carries
 * the link flags tested against the LINE_ constants, and byte 1 is the opcode passed to MapPlcOp.
 * A cell whose opcode is BiCell spans two slots. Edits call DeleteCellCommentOnCursor before a
 * change and AddCellCommentOnCursor after it, and row inserts shift CellComment positions.
 * Comments are exported to a Word table through Office interop or to a tab-separated APPCHI.STR
 * file; raw comment bytes are decoded as big5 or gb2312.
 */
namespace MLCEdit
{
    using Microsoft.Office.Interop.Word;
    using MLCEdit.Dialog;
    using MLCEdit.Enum.PLC;
    using MLCEdit.Tools;
    using MLCEdit.ViewModule;
    using Microsoft.VisualBasic;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using Cell = MLCEdit.Tools.Cell;

    public partial class mainForm : Form
    {
        /// <summary>
        /// Starts a Word instance, types the text into a new document, runs Word's Chinese
        /// converter in the simplified-to-traditional direction, and reads the whole document's
        /// text back. A COMException is swallowed. If it happens before the read-back, the input
        /// string is returned unchanged; if it happens while closing or quitting, the converted
        /// text is returned.
        /// </summary>
        private string CommentCStoCT(string ori)
        {
            // Type.Missing passed by ref lets Word use its defaults for the optional Documents.Add
            // and Close/Quit arguments.
            object Visible = Type.Missing;
            object TemplateName = Type.Missing;
            object NewTemplate = Type.Missing;
            object DocumentType = Type.Missing;
            Microsoft.Office.Interop.Word._Application oWord = null;
            Document oDoc = null;
            // Close and Quit discard the scratch document without prompting to save it.
            object SaveChanges = WdSaveOptions.wdDoNotSaveChanges;
            object OriginalFormat = Type.Missing;
            object RouteDocument = Type.Missing;
            try
            {
                oWord = new Microsoft.Office.Interop.Word.ApplicationClass();
                oDoc = oWord.Documents.Add(ref TemplateName, ref NewTemplate, ref DocumentType, ref Visible);
                oWord.Selection.TypeText(ori);
                oWord.Selection.Range.TCSCConverter(WdTCSCConverterDirection.wdTCSCConverterDirectionSCTC, true, true);
                // Selecting the whole document before reading Selection.Text returns all the
                // converted text rather than only the current insertion point.
                oWord.ActiveDocument.Select();
                ori = oWord.Selection.Text;
                oDoc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
                oWord.Quit(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
            }
            catch (COMException)
            {
            }
            return ori;
        }

        /// <summary>
        /// Converts every string in the list in place with VisualBasic Strings.StrConv
        /// TraditionalChinese, steps the progress bar once per entry, and returns the same list
        /// instance. Each entry is cast to string, so a non-string element throws an
        /// InvalidCastException, and that exception is not caught here.
        /// </summary>
        private ArrayList ArrayListCStoCT(ArrayList allComment)
        {
            // Places the progress bar 70 pixels above the form's bottom edge while translation
            // runs. The bar is hidden and the status label cleared afterwards, even when a
            // COMException ends the loop early.
            this.progressBar.Top = base.Height - 70;
            this.toolStripStatusLabelCommentTrans.Text = "Comment Translating";
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = allComment.Count;
            this.progressBar.Value = 0;
            this.progressBar.Show();
            try
            {
                for (int i = 0; i < allComment.Count; i++)
                {
                    string originalComment = (string) allComment[i];
                    this.progressBar.Value++;
                    // The third argument is the locale ID handed to StrConv; entries converted
                    // before a COMException keep their new value.
                    allComment[i] = Strings.StrConv(originalComment, VbStrConv.TraditionalChinese, 9);
                }
            }
            catch (COMException)
            {
            }
            this.progressBar.Hide();
            this.toolStripStatusLabelCommentTrans.Text = " ";
            return allComment;
        }

        /// <summary>
        /// Hands the queued comment byte arrays, front first, to the comment rows of the ladder in
        /// order, decoding each as big5. A null entry becomes an empty comment. The list must hold
        /// at least one entry per comment row, because allComment[0] is read for each of them.
        /// Entries are consumed, so the caller's list shrinks by the number of comment rows.
        /// </summary>
        private void CommentCHT(ArrayList allComment)
        {
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                TCellNode aCellNode = (TCellNode) Ladder.Data[i];
                if (aCellNode.isComment)
                {
                    string commentStr = "";
                    if (allComment[0] != null)
                    {
                        byte[] CommentByte = (byte[]) allComment[0];
                        commentStr = Encoding.GetEncoding("big5").GetString(CommentByte, 0, CommentByte.Length);
                    }
                    aCellNode.Comment = commentStr;
                    // The node is written back into the same index so the change to Comment is
                    // held in Ladder.Data.
                    Ladder.Data.RemoveAt(i);
                    Ladder.Data.Insert(i, aCellNode);
                    // Removing the head makes the next comment row take the next queued entry.
                    allComment.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Same pairing as CommentCHT: the front entry of allComment goes to each comment row in
        /// order. The bytes are decoded as gb2312 instead, and the same precondition applies: there
        /// must be at least one entry per comment row.
        /// </summary>
        private void CommentCHS(ArrayList allComment)
        {
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                TCellNode aCellNode = (TCellNode) Ladder.Data[i];
                if (aCellNode.isComment)
                {
                    string commentStr = "";
                    if (allComment[0] != null)
                    {
                        byte[] CommentByte = (byte[]) allComment[0];
                        commentStr = Encoding.GetEncoding("gb2312").GetString(CommentByte, 0, CommentByte.Length);
                    }
                    aCellNode.Comment = commentStr;
                    Ladder.Data.RemoveAt(i);
                    Ladder.Data.Insert(i, aCellNode);
                    allComment.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Scores raw comment bytes to choose a decoding. It returns 1, 0 or -1. A byte of 127 or
        /// less is skipped as a single-byte character. Any higher byte is read as the lead of a
        /// two-byte pair with the following byte. A lead from 170 to 175 returns 1 at once.
        /// Otherwise the pair adds to chineseCount or japaneseCount according to the ranges below,
        /// and pairs outside those ranges count for neither. Every element must be a byte[] or
        /// null, because foreach casts each one.
        /// </summary>
        private int GetCommentEncodingType(ArrayList allComment)
        {
            int chineseCountInBIG5 = 0;
            int chineseCountInGB = 0;
            int chineseCount = 0;
            int japaneseCount = 0;
            foreach (byte[] cmt in allComment)
            {
                int offset = 0;
                if (cmt != null)
                {
                    try
                    {
                        while (offset < cmt.Length)
                        {
                            if (cmt[offset] <= 127)
                            {
                                offset++;
                                continue;
                            }
                            int ch = cmt[offset];
                            // A high byte at the very end of an array makes this index run past
                            // the end. The exception is caught below, and the loop moves on to the
                            // next comment while keeping the counts made so far.
                            int cl = cmt[offset + 1];
                            if ((ch >= 170) && (ch <= 175))
                            {
                                return 1;
                            }
                            else if ((cl >= 0x40) && (cl <= 0x7e))
                            {
                                chineseCount++;
                            }
                            else if (((ch >= 0xa4) && (ch <= 0xa9)) && ((cl >= 0xa1) && (cl <= 0xfe)))
                            {
                                chineseCount++;
                            }
                            else if (((ch >= 0xc6) && (ch <= 0xd7)) && ((cl >= 0xa1) && (cl <= 0xfe)))
                            {
                                japaneseCount++;
                            }
                            offset += 2;
                        }
                        continue;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            // Comments with no pairs in any counted range, including pure ASCII or an empty list,
            // give 0.
            if ((chineseCount == 0) && (japaneseCount == 0))
            {
                return 0;
            }
            // A tie between the two counts falls through and returns -1.
            if (chineseCount > japaneseCount)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// Writes all cell comments into a new Word document saved as wordfilename. The header area
        /// gets a title. The body gets a three-column table (cell name, short comment, long
        /// comment) with a title row for each non-null group, followed by a creation-time line. It
        /// returns "Comment Output Success", or the text of any exception thrown along the way.
        /// </summary>
        private string outputComment2Word(string wordfilename)
        {
            int allCommentCount = 0;
            string ret = "";
            int count = 1;
            try
            {
                List<List<Cell>> listArray = CellComment.GetAllCellList();//使用泛型
                for (int key = 0; key < listArray.Count; key++)
                {
                    if (listArray[key] != null)
                    {
                        // Null groups add nothing. Every cell in a non-null group is counted and
                        // gets its own table row later, including cells whose comments are empty.
                        allCommentCount += listArray[key].Count;//增加判断计算总数
                    }
                }
                object missing = Missing.Value;
                object fileName = wordfilename;
                Microsoft.Office.Interop.Word.Application wordApp = new Microsoft.Office.Interop.Word.ApplicationClass();
                Microsoft.Office.Interop.Word.Document doc = wordApp.Documents.Add(ref missing, ref missing, ref missing, ref missing);
                // The header is set through the active window's SeekView; the view then returns to
                // the main document before the table is built.
                wordApp.ActiveWindow.View.Type = WdViewType.wdOutlineView;
                wordApp.ActiveWindow.View.SeekView = WdSeekView.wdSeekPrimaryHeader;
                wordApp.ActiveWindow.ActivePane.Selection.InsertAfter("FABRIKAM MLCEdit Comment Output");
                wordApp.Selection.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                wordApp.ActiveWindow.View.SeekView = WdSeekView.wdSeekMainDocument;
                wordApp.Selection.ParagraphFormat.LineSpacing = 15f;
                object moveCount = 14;
                object moveUnit = WdUnits.wdLine;
                wordApp.Selection.MoveDown(ref moveUnit, ref moveCount, ref missing);
                wordApp.Selection.TypeParagraph();
                // Rows are allCommentCount plus ten. That covers the column-heading row and up to
                // nine group title rows. For example, two groups of three cells need 1 + 2 + 6 = 9
                // rows of the 16 made. If there are more non-null groups than nine, the writes run
                // past the last row and end in the catch.
                Microsoft.Office.Interop.Word.Table table = doc.Tables.Add(wordApp.Selection.Range, allCommentCount + 9 + 1, 3, ref missing, ref missing);
                table.Borders.OutsideLineStyle = WdLineStyle.wdLineStyleSingle;
                table.Borders.InsideLineStyle = WdLineStyle.wdLineStyleSingle;
                table.Columns[1].Width = 100f;
                table.Columns[2].Width = 100f;
                table.Columns[3].Width = 200f;
                table.Cell(count, 1).Range.Text = "Cellname";
                table.Cell(count, 2).Range.Text = "Short Comment";
                table.Cell(count, 3).Range.Text = "Long Comment";
                count++;
                for (int key = 0; key < listArray.Count; key++)
                {
                    if (listArray[key] != null)
                    {
                        // Group titles take their name from GroupNameList at the same index as the
                        // cell list, so the two lists must stay aligned.
                        table.Cell(count, 1).Range.Text = CellComment.GroupNameList[key] + " Bits Comment";
                        table.Cell(count, 1).Merge(table.Cell(1, 3));
                        wordApp.Selection.Move(ref moveUnit, ref moveCount);
                        count++;
                        for (int cCount = 0; cCount < listArray[key].Count; cCount++)
                        {
                            // Both branches write the name. Cells without a short or long comment
                            // get blank comment cells rather than being left out, which keeps the
                            // row count equal to allCommentCount.
                            if (!string.IsNullOrEmpty(listArray[key][cCount].ShortComment) || !string.IsNullOrEmpty(listArray[key][cCount].LongComment))
                            {
                                table.Cell(count, 1).Range.Text = listArray[key][cCount].Name;
                                table.Cell(count, 2).Range.Text = listArray[key][cCount].ShortComment;
                                table.Cell(count, 3).Range.Text = listArray[key][cCount].LongComment;
                            }
                            else
                            {
                                table.Cell(count, 1).Range.Text = listArray[key][cCount].Name;
                                table.Cell(count, 2).Range.Text = "";
                                table.Cell(count, 3).Range.Text = "";
                            }
                            count++;
                            
                        }
                        // After each group, the move distance for the selection is set to the next
                        // row number to write.
                        moveCount = count;
                    }
                }
                // The timestamp replaces the text of the document's last paragraph, which follows
                // the table.
                doc.Paragraphs.Last.Range.Text = "Create Time：" + DateTime.Now.ToString();
                doc.Paragraphs.Last.Alignment = WdParagraphAlignment.wdAlignParagraphRight;
                doc.SaveAs(ref fileName, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                ret = "Comment Output Success";
            }
            catch (Exception error)
            {
                ret = error.ToString();
            }
            return ret;
        }

        /// <summary>
        /// Writes a text file next to the edited file. It holds a fixed block of alarm and prompt
        /// messages, then a [MLCMapTable] section with one line per cell: the name, then the quoted
        /// short comment, then the quoted long comment, separated by tabs. It then shows "OK".
        /// </summary>
        private void CmdOutputDosComment(object sender, EventArgs e)
        {
            //输出MLC至DOS格式，并保存为语言文件的APPCHI
            string short_comment_str;

            string path = Path.GetFullPath(EditFilename);
            // The suffix is appended to the full path without a separator. For example,
            // C:\work\prog.mlc becomes C:\work\prog.mlcAPPCHI.STR. The false argument overwrites
            // any existing file.
            string filename = path + "APPCHI.STR";

            // StreamWriter with no encoding argument writes UTF-8 without a byte-order mark, so
            // the Chinese header lines are stored as UTF-8.
            StreamWriter sw = new StreamWriter(filename, false);

            sw.WriteLine("// 使用者定義的MLC警告說明");
            sw.WriteLine("");

            sw.WriteLine("// MLC暫存器44");
            sw.WriteLine("20065 = \"1;MSG=T_CODE數刀失敗:I18\"");
            sw.WriteLine("20066 = \"1;MSG=主軸定位(M19)未完成警告:I19\"");
            sw.WriteLine("20067 = \"1;MSG=主軸鬆刀(M50)未完成警告:IO9\"");
            sw.WriteLine("20068 = \"1;MSG=主軸夾刀(M51)未完成警告:I10\"");
            sw.WriteLine("20069 = \"1;MSG=刀庫推出(M52)未完成警告:I16\"");
            sw.WriteLine("20070 = \"1;MSG=刀庫推回(M53)未完成警告:I17\"");
            sw.WriteLine("20071 = \"1;MSG=Z軸低於換刀點,刀庫不可推出.\"");
            sw.WriteLine("20072 = \"1;MSG=\"");
            sw.WriteLine("20073 = \"1;MSG=\"");
            sw.WriteLine("20074 = \"1;MSG=\"");
            sw.WriteLine("20075 = \"1;MSG=\"");
            sw.WriteLine("20076 = \"1;MSG=\"");
            sw.WriteLine("20077 = \"1;MSG=\"");
            sw.WriteLine("20078 = \"1;MSG=\"");
            sw.WriteLine("20079 = \"1;MSG=\"");
            sw.WriteLine("20080 = \"1;MSG=\"");
            sw.WriteLine("");

            sw.WriteLine("// MLC暫存器45");
            sw.WriteLine("20081 = \"1;MSG=第81號警告\"");
            sw.WriteLine("20082 = \"1;MSG=第82號警告\"");
            sw.WriteLine("20083 = \"1;MSG=第83號警告\"");
            sw.WriteLine("20084 = \"1;MSG=第84號警告\"");
            sw.WriteLine("20085 = \"1;MSG=第85號警告\"");
            sw.WriteLine("20086 = \"1;MSG=第86號警告\"");
            sw.WriteLine("20087 = \"1;MSG=第87號警告\"");
            sw.WriteLine("20088 = \"1;MSG=第88號警告\"");
            sw.WriteLine("20089 = \"1;MSG=第89號警告\"");
            sw.WriteLine("20090 = \"1;MSG=第90號警告\"");
            sw.WriteLine("20091 = \"1;MSG=第91號警告\"");
            sw.WriteLine("20092 = \"1;MSG=第92號警告\"");
            sw.WriteLine("20093 = \"1;MSG=第93號警告\"");
            sw.WriteLine("20094 = \"1;MSG=第94號警告\"");
            sw.WriteLine("20095 = \"1;MSG=第95號警告\"");
            sw.WriteLine("20096 = \"1;MSG=第96號警告\"");
            sw.WriteLine("");

            sw.WriteLine("// MLC暫存器590");
            sw.WriteLine("23001 = \"1;MSG=門控未上鎖,不可自動加工.\"");
            sw.WriteLine("23002 = \"1;MSG=未在AUTO OR MDI模式下不可程式啟動.\"");
            sw.WriteLine("23003 = \"1;MSG=主軸鬆刀狀態不可程式啟動.\"");
            sw.WriteLine("23004 = \"1;MSG=主軸在禁能,不可正逆轉.\"");
            sw.WriteLine("23005 = \"1;MSG=有警報發生,計時關機.\"");
            sw.WriteLine("23006 = \"1;MSG=第6號提示\"");
            sw.WriteLine("23007 = \"1;MSG=第7號提示\"");
            sw.WriteLine("23008 = \"1;MSG=第8號提示\"");
            sw.WriteLine("");

            sw.WriteLine("[MLCMapTable]");
            sw.WriteLine("");

            List<List<Cell>> listArray = CellComment.GetAllCellList();//使用泛型
            for (int key = 0; key < listArray.Count; key++)
            {
                if (listArray[key] != null)
                {
                    for(int i = 0; i < listArray[key].Count; i++)
                    {
                        // Comment text is placed between the quotes as-is, so any quote or tab
                        // inside a comment ends up in the line unchanged.
                        short_comment_str = string.Format("{0}\t\"{1}\"\t\"{2}\"", listArray[key][i].Name, listArray[key][i].ShortComment, listArray[key][i].LongComment);
                        sw.WriteLine(short_comment_str);
                    }
                }
                // A blank line follows every group index, including null groups, so empty groups
                // still leave a separator line.
                sw.WriteLine("");
            }

            sw.Close();

            MessageBox.Show("OK");
        }

        /// <summary>
        /// Edits the cell under the cursor with the SetCell dialog. On a comment row, it opens the
        /// comment input box instead. Before writing the new bytes, it reads the names and comments
        /// of the old operands. After writing, it carries those comments over to the new operands
        /// when the new operands have none yet. If the dialog is cancelled while a new cell is
        /// being placed, that placement is rolled back through Undo.
        /// </summary>
        private void EditMLCCell()
        {
            TCellNode _Node;
            PLCOP SelOpcode;
            byte[] TempBuf;
            string aCell;
            string bCell;

            // Eight bytes hold a two-slot cell. A single-slot cell fills only the first four.
            TempBuf = new byte[8];

            _Node = (TCellNode)Ladder.Data[m_CursorPos.Y];
            if (_Node.isComment)
            {
                m_LadderView.bEditingComment = true;
                this.ShowCommentInputBox(_Node.Comment);    //編輯Cell Comment
                return;
            }
            // m_CursorPos.X is the slot index, so the opcode of slot X sits at byte 4*X + 1. For
            // example, X = 3 reads PlcBuf[13].
            SelOpcode = plc.MapPlcOp(_Node.PlcBuf[4 * m_CursorPos.X + 1]);
            if (SelOpcode.BiCell)
            {
                TempBuf = plc.Copy(_Node.PlcBuf, m_CursorPos.X * 4, TempBuf, 0, 8);
            }
            else
            {
                TempBuf = plc.Copy(_Node.PlcBuf, m_CursorPos.X * 4, TempBuf, 0, 4);
            }
            SetCell ec = new SetCell();
            ec.Owner = this;
            // If QueryCellSetting refuses the copied bytes, the dialog is never shown and the row
            // is left untouched.
            if (!ec.QueryCellSetting(TempBuf))
            {
                return;
            }
            ec.ShowDialog();
            if (ec.Dresult == DialogResult.OK)
            {
                string short_comment_str = null;
                string cell2_comment_str = null;
                string short_comment_input = null;
                string long_comment_input = null;
                string cell2_comment_input = null;
                string cell2long_comment_input = null;
                // At this point TempBuf still holds the old cell. The names taken here, from
                // operand offset 2 and, for two-operand groups, offset 4, therefore belong to the
                // operands being replaced. GroupType.Null leaves both names null.
                switch (SelOpcode.group)
                {
                    case GroupType.Contact:
                    case GroupType.Coil:
                        short_comment_str = plc.GetOperand(SelOpcode.group, SelOpcode.op1addrmode, 2, TempBuf);
                        short_comment_str = plc.GetPrintString(short_comment_str);
                        break;

                    case GroupType.Function:
                    case GroupType.Timer:
                    case GroupType.Counter:
                    case GroupType.Axis:
                    case GroupType.Coord:
                    case GroupType.Tool:
                    case GroupType.Keyscan:
                    case GroupType.RS232:
                    case GroupType.FileSys:
                    case GroupType.External:
                        short_comment_str = plc.GetOperand(SelOpcode.group, SelOpcode.op1addrmode, 2, TempBuf);
                        short_comment_str = plc.GetPrintString(short_comment_str);
                        cell2_comment_str = plc.GetOperand(SelOpcode.group, SelOpcode.op2addrmode, 4, TempBuf);
                        cell2_comment_str = plc.GetPrintString(cell2_comment_str);
                        break;

                    case GroupType.Null:
                        break;
                }

                // The old comments are read now, before DeleteCellCommentOnCursor can remove them,
                // so they can be re-applied to the new operands below.
                short_comment_input = CellComment.GetCellShortComment(short_comment_str);
                long_comment_input = CellComment.GetCellLongComment(short_comment_str);
                cell2_comment_input = CellComment.GetCellShortComment(cell2_comment_str);
                cell2long_comment_input = CellComment.GetCellLongComment(cell2_comment_str);

                if (!m_bUndoNewCell)
                {
                    // The row is saved for undo before any byte changes, so Undo can restore the
                    // cell that is about to be overwritten.
                    CopyToUndo(false, false, false, m_CursorPos.Y, m_CursorPos.Y);
                    if (ec.OriData1 != "")
                    {
                        DeleteCellCommentOnCursor(m_CursorPos.Y, m_CursorPos.X);
                    }
                }
                // The dialog's new cell bytes are copied back using the length decided by the old
                // opcode's BiCell flag. The opcode is then mapped again from the written bytes.
                TempBuf = ec.m_Cell;
                if (SelOpcode.BiCell)
                {
                    _Node.PlcBuf = plc.Copy(TempBuf, 0, _Node.PlcBuf, m_CursorPos.X * 4, 8);
                }
                else
                {
                    _Node.PlcBuf = plc.Copy(TempBuf, 0, _Node.PlcBuf, m_CursorPos.X * 4, 4);
                }
                SelOpcode = plc.MapPlcOp(_Node.PlcBuf[4 * m_CursorPos.X + 1]);
                if (!m_bUndoNewCell)
                {
                    aCell = null;
                    bCell = null;
                    switch (SelOpcode.group)
                    {
                        case GroupType.Contact:
                        case GroupType.Coil:
                            aCell = plc.GetOperand(SelOpcode.group, SelOpcode.op1addrmode, 2, TempBuf);
                            aCell = plc.GetPrintString(aCell);
                            break;

                        case GroupType.Function:
                        case GroupType.Timer:
                        case GroupType.Counter:
                        case GroupType.Axis:
                        case GroupType.Coord:
                        case GroupType.Tool:
                        case GroupType.Keyscan:
                        case GroupType.RS232:
                        case GroupType.FileSys:
                        case GroupType.External:
                            aCell = plc.GetOperand(SelOpcode.group, SelOpcode.op1addrmode, 2, TempBuf);
                            aCell = plc.GetPrintString(aCell);
                            bCell = plc.GetOperand(SelOpcode.group, SelOpcode.op2addrmode, 4, TempBuf);
                            bCell = plc.GetPrintString(bCell);
                            break;

                        case GroupType.Null:
                            break;
                    }
                    if (ec.OriData1 != "")
                    {
                        AddCellCommentOnCursor(m_CursorPos.Y, m_CursorPos.X);
                        // A comment is copied across only when the new operand has no short
                        // comment yet. Existing comments on the new operand win over the old ones.
                        if (CellComment.GetCellShortComment(aCell) == null)
                        {
                            CellComment.EditCellComment(aCell, short_comment_input, long_comment_input);
                        }
                        if (CellComment.GetCellShortComment(bCell) == null)
                        {
                            CellComment.EditCellComment(bCell, cell2_comment_input, cell2long_comment_input);
                        }
                    }
                    this.m_HistoryLog.WriteHistory(string.Format("Edit cell: {0}, {1} at line {2}", short_comment_str, aCell, m_CursorPos.Y));
                    this.m_HistoryLog.WriteHistory(string.Format("Edit cell: {0}, {1} at line {2}", cell2_comment_str, bCell, m_CursorPos.Y));
                }
                else
                {
                    // For a freshly placed cell, the undo snapshot and comment removal above are
                    // skipped. The flag is cleared so the next edit of this cell follows the
                    // normal path.
                    m_bUndoNewCell = false;
                    AddCellCommentOnCursor(m_CursorPos.Y, m_CursorPos.X);
                    this.m_HistoryLog.WriteHistory(string.Format("New cell: {0} at line {1}", short_comment_str, m_CursorPos.Y));
                    this.m_HistoryLog.WriteHistory(string.Format("New cell: {0} at line {1}", cell2_comment_str, m_CursorPos.Y));
                }
                // When the dialog asks to edit the comment, EditView opens for the first operand's
                // printable name. Its input replaces that cell's comments only if the user
                // confirms.
                if( ec.editCMT)
                {
                    string cCell;
                    EditView ev;
                    cCell = plc.GetPrintString(ec.Data1);   //cell name
                    ev = new EditView(cCell);
                    ev.Owner = this;
                    ev.ShowDialog();
                    if (ev.result == DialogResult.OK)
                    {
                        CellComment.EditCellComment(cCell, ev.ShortCommentInput, ev.LongCommentInput);
                    }
                }
                FireDataChanged();
            }
            else
            {
                // Cancelling while placing a new cell restores the row with Undo. The two pops
                // then remove the redo entry Undo just made, so the cancelled placement cannot be
                // redone. Redo controls are disabled when nothing is left to redo, and an
                // empty-stack exception is ignored.
                if (isPutNewCell)
                {
                    AddCellCommentOnCursor(m_CursorPos.Y, m_CursorPos.X);
                    Undo();
                    try
                    {
                        UndoRedoAPI.RedoStack.Pop();
                        UndoRedoAPI.UndoBackUpStack.Pop();
                        if (UndoRedoAPI.RedoStack.Count == 0)
                        {
                            this.menuItemE11.Enabled = false;
                            this.sbCmdRedo.Enabled = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            ec.Dispose();
        }

        /// <summary>
        /// Normalises col to the first slot of the cell (one slot left when col is the right half
        /// of a two-slot cell). Row 0 or slot 0 shows an error, because no row above or slot to the
        /// left exists to link with. Otherwise it removes the link going up and then the link going
        /// down from this slot.
        /// </summary>
        private void EraseVerticalConnect(int row, int col)
        {
            TCellNode _Node1;

            _Node1 = (TCellNode)Ladder.Data[row];
            if (!IsCellFirst(_Node1, col))
            {
                col -= 1;
            }
            if ((row <= 0) || (col <= 0))
            {
                MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                //檢查是否左上有連線
                CheckAndEraseLeftUpConnect(row, col);
                //檢查是否左下有連線
                CheckAndEraseLeftDownConnect(row, col);
            }
        }

        /// <summary>
        /// If this slot has LINE_LU, it clears that flag and clears LINE_RU on the left neighbour
        /// cell. The neighbour's flags sit two slots back when slot col-1 is the right half of a
        /// two-slot cell. It then clears the matching LINE_LD and LINE_RD on the row above, so both
        /// ends of the vertical link go away together.
        /// </summary>
        private void CheckAndEraseLeftUpConnect(int row, int col)
        {
            TCellNode _Node1;

            _Node1 = (TCellNode)Ladder.Data[row];
            if ((_Node1.PlcBuf[4 * col] & LINE_LU) == LINE_LU)
            {
                _Node1.PlcBuf[4 * col] = (byte)(_Node1.PlcBuf[4 * col] & NOT_LINE_LU);
                if (!IsCellFirst(_Node1, col - 1))
                {
                    _Node1.PlcBuf[4 * (col - 2)] = (byte)(_Node1.PlcBuf[4 * (col - 2)] & NOT_LINE_RU);
                }
                else
                {
                    _Node1.PlcBuf[4 * (col - 1)] = (byte)(_Node1.PlcBuf[4 * (col - 1)] & NOT_LINE_RU);
                }
                if (row > 0)
                {
                    _Node1 = (TCellNode)Ladder.Data[row - 1];
                    _Node1.PlcBuf[4 * col] = (byte)(_Node1.PlcBuf[4 * col] & NOT_LINE_LD);

                    if (!IsCellFirst(_Node1, col - 1))
                    {
                        _Node1.PlcBuf[4 * (col - 2)] = (byte)(_Node1.PlcBuf[4 * (col - 2)] & NOT_LINE_RD);
                    }
                    else
                    {
                        _Node1.PlcBuf[4 * (col - 1)] = (byte)(_Node1.PlcBuf[4 * (col - 1)] & NOT_LINE_RD);
                    }
                }
            }
        }
        /// <summary>
        /// Clears the down link from this slot only when a row below exists and that row has no
        /// LINE_LU at the same slot. A down link whose partner below is still present is kept. Only
        /// a link left without a partner is removed, along with LINE_RD on the left neighbour cell.
        /// </summary>
        private void CheckAndEraseLeftDownConnect(int row, int col)
        {
            TCellNode _Node1;

            _Node1 = (TCellNode)Ladder.Data[row];
            if (((_Node1.PlcBuf[4 * col] & LINE_LD) == LINE_LD) && ((row + 1) < Ladder.Data.Count))
            {
                if ((((TCellNode)Ladder.Data[row + 1]).PlcBuf[4 * col] & LINE_LU) != LINE_LU)
                {
                    _Node1.PlcBuf[4 * col] = (byte)(_Node1.PlcBuf[4 * col] & NOT_LINE_LD);
                    if (!IsCellFirst(_Node1, col - 1))
                    {
                        _Node1.PlcBuf[4 * (col - 2)] = (byte)(_Node1.PlcBuf[4 * (col - 2)] & NOT_LINE_RD);
                    }
                    else
                    {
                        _Node1.PlcBuf[4 * (col - 1)] = (byte)(_Node1.PlcBuf[4 * (col - 1)] & NOT_LINE_RD);
                    }
                }
            }
        }

        /// <summary>
        /// Blanks the cell at Row/Col, first stepping back to its first slot, and removes its
        /// comments. The opcode and operand bytes are zeroed. The link flags in byte 0 are kept so
        /// that vertical connections still drawn through the slot survive the erase.
        /// </summary>
        private void EraseMLCCell(int Row, int Col)
        {
            TCellNode _Node;
            PLCOP Opcode;
            int firstCol;
            byte CellData;

            _Node = (TCellNode)Ladder.Data[Row];
            if (!IsCellFirst(_Node, Col))
            {
                firstCol = Col - 1;
            }
            else
            {
                firstCol = Col;
            }
            CellData = _Node.PlcBuf[4 * firstCol];
            Opcode = plc.MapPlcOp(_Node.PlcBuf[4 * firstCol + 1]);

            DeleteCellCommentOnCursor(Row, firstCol);

            if (Opcode.BiCell)  //如果是大Cell
            {
                // For a two-slot cell, bits 2–3 of the flag byte stay on the left slot and bits
                // 0–1 move to the right slot's flag byte. For example, flags 0x0F become 0x0C and
                // 0x03. This is the same left/right split InsertEmptyLine uses with its values 12
                // and 3.
                _Node.PlcBuf[4 * firstCol] = (byte)(CellData & 0xc);
                _Node.PlcBuf[(4 * firstCol) + 1] = 0;
                _Node.PlcBuf[(4 * firstCol) + 2] = 0;
                _Node.PlcBuf[(4 * firstCol) + 3] = 0;
                _Node.PlcBuf[(4 * firstCol) + 4] = (byte)(CellData & 3);
                _Node.PlcBuf[(4 * firstCol) + 5] = 0;
                _Node.PlcBuf[(4 * firstCol) + 6] = 0;
                _Node.PlcBuf[(4 * firstCol) + 7] = 0;
            }
            else
            {
                _Node.PlcBuf[4 * firstCol] = (byte)(CellData & 15);  //為了保留連線
                _Node.PlcBuf[(4 * firstCol) + 1] = 0;
                _Node.PlcBuf[(4 * firstCol) + 2] = 0;
                _Node.PlcBuf[(4 * firstCol) + 3] = 0;
            }
            // Marks the ladder as modified so the change is treated as unsaved.
            Ladder.EditDirty = true;
        }

        /// <summary>
        /// Sets bit 4 on this row and bit 8 on the row above at firstCol, and sets bits 1 and 2 on
        /// the left neighbours. The erase methods above clear these same bits.
        /// </summary>
        private void PutVerticalConnect(int Row, int Col)
        {
            //開始輸入MLC垂直連線
            TCellNode _Node;
            // The row above receives the lower end of the link.
            TCellNode _NodePre;
            int firstCol = 0;

            _Node = (TCellNode)Ladder.Data[Row];
            if (_Node.isComment)
            {
                return;
            }
            if (!IsCellFirst(_Node, Col))
            {
                firstCol = Col - 1;
            }
            else
            {
                firstCol = Col;
            }

            if ((Row <= 0) || (firstCol <= 0))
            {
                MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The row above cannot be a comment row, since comment rows have no slots to carry
            // link flags.
            _NodePre = (TCellNode)Ladder.Data[Row - 1];
            if (_NodePre.isComment)
            {
                MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // The row above must also have a cell start at firstCol, so that both rows keep the
            // link flags in the same slot.
            if (!IsCellFirst(_NodePre, firstCol))
            {
                MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            // The current row takes the up flag and the row above takes the down flag at the same
            // slot. These are the two flags CheckAndEraseLeftUpConnect clears as a pair.
            _Node.PlcBuf[4 * firstCol] = (byte)(_Node.PlcBuf[4 * firstCol] | LINE_LU);
            _NodePre.PlcBuf[4 * firstCol] = (byte)(_NodePre.PlcBuf[4 * firstCol] | LINE_LD);

            // The right-side flag goes on the first slot of the left neighbour cell, which is two
            // slots back when slot firstCol-1 is the right half of a two-slot cell. The same rule
            // is applied to the row above.
            if (!IsCellFirst(_Node, firstCol - 1))
            {
                _Node.PlcBuf[4 * (firstCol - 2)] = (byte)(_Node.PlcBuf[4 * (firstCol - 2)] | LINE_RU);
            }
            else
            {
                _Node.PlcBuf[4 * (firstCol - 1)] = (byte)(_Node.PlcBuf[4 * (firstCol - 1)] | LINE_RU);
            }

            if (!IsCellFirst(_NodePre, firstCol - 1))
            {
                _NodePre.PlcBuf[4 * (firstCol - 2)] = (byte)(_NodePre.PlcBuf[4 * (firstCol - 2)] | LINE_RD);
            }
            else
            {
                _NodePre.PlcBuf[4 * (firstCol - 1)] = (byte)(_NodePre.PlcBuf[4 * (firstCol - 1)] | LINE_RD);
            }
        }

        /// <summary>
        /// Draws a horizontal line by placing a blank P cell. If the slot already starts a blank N
        /// or P cell, it goes ahead without asking. Otherwise, including when Col is the right half
        /// of a two-slot cell, it asks before overwriting. The checks use Row/Col, but the cell is
        /// placed at m_CursorPos.
        /// </summary>
        private void PutHorzontalConnect(int Row, int Col)
        {
            TCellNode _Node;

            _Node = (TCellNode)Ladder.Data[Row];
            if (_Node.isComment)
            {
                return;
            }

            if (IsCellFirst(_Node, Col))
            {
                switch (_Node.PlcBuf[(Col * 4) + 1])
                {
                    case (byte)DecodeType.ADDR_BLANK_N_CELL:
                    case (byte)DecodeType.ADDR_BLANK_P_CELL:
                        break;

                    default:
                        if (MessageBox.Show(ResourcesManager.GetString("ErrorString_2"), AssemblyInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            return;
                        }
                        break;
                }
            }
            else if (MessageBox.Show(ResourcesManager.GetString("ErrorString_2"), AssemblyInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                return;
            }

            this.PutMlcCell(ref this.m_CursorPos, (byte)DecodeType.ADDR_BLANK_P_CELL);
        }

        /// <summary>
        /// Inserts a blank ladder row of ten four-byte slots at Row, labelled with the active
        /// program when one is set. Vertical links that leave the row above downwards are copied
        /// into the new row's flags so the lines continue through it. Comment positions at and
        /// below Row are then shifted down by one.
        /// </summary>
        private void InsertEmptyLine(int Row)
        {
            TCellNode _Node;
            TCellNode _NodePre;
            int i;
            int j;

            _Node = new TCellNode();
            _Node.isComment = false;
            if (!string.Equals(this.m_ActiveProgram, string.Empty))
            {
                _Node.LabelName = this.m_ActiveProgram;
            }
            _Node.PlcBuf = new byte[40];
            for (i = 0; i <= 39; i++)
            {
                _Node.PlcBuf[i] = 0;
            }
            if ((Row != 0) && (Ladder.Data.Count != 0))
            {
                _NodePre = (TCellNode)Ladder.Data[Row - 1];
                if (!_NodePre.isComment)
                {
                    // For a one-slot cell, LINE_RD above becomes 3 and LINE_LD above becomes 12 on
                    // the new slot. For example, a slot above with both flags gives 0x0F.
                    for (i = 0; i < 40; i += 4)
                    {
                        if ((plc.plcop_map[_NodePre.PlcBuf[i + 1]] & CELL_BICELL) == 0)
                        {
                            _Node.PlcBuf[i] = ((_NodePre.PlcBuf[i] & LINE_RD) != 0) ? ((byte) 3) : ((byte) 0);
                            _Node.PlcBuf[i] = (byte) (_Node.PlcBuf[i] | (((_NodePre.PlcBuf[i] & LINE_LD) != 0) ? ((byte) 12) : ((byte) 0)));
                        }
                        else
                        {
                            // For a two-slot cell, the right-hand flag goes to the right slot (i +
                            // 4) and the left-hand flag goes to slot i. The extra i += 4 then
                            // skips the right half, so it is not read as a cell of its own.
                            _Node.PlcBuf[i + 4] = ((_NodePre.PlcBuf[i] & LINE_RD) != 0) ? ((byte) 3) : ((byte) 0);
                            _Node.PlcBuf[i] = (byte) (((_NodePre.PlcBuf[i] & LINE_LD) != 0) ? ((byte) 12) : ((byte) 0));
                            i += 4;
                        }
                    }
                }
            }
            Ladder.Data.Insert(Row, _Node);
            this.FireDataChanged();
            // Shifting comment positions keeps each comment tied to its cell after the rows below
            // move down.
            CellComment.ShiftCellPositions(1, Row);
        }

        /// <summary>
        /// Builds the terminating row: inserts a blank row 0, puts opcode 0xcf at the cursor
        /// position, and fills row 0 with blank P cells from slot 2 up to, but not including,
        /// RECENT_FILES_COUNT.
        /// </summary>
        private void InsertEOFLine()
        {
            Point point;

            point = new Point(0, 0);

            this.InsertEmptyLine(0);
            this.PutMlcCell(ref this.m_CursorPos, 0xcf);
            point.X = 2;
            // point starts at (0, 0), so the filler cells always go on row 0 and begin at slot 2,
            // whatever the cursor position.
            while (point.X < RECENT_FILES_COUNT)
            {
                this.PutMlcCell(ref point, (byte)DecodeType.ADDR_BLANK_P_CELL);
                point.X++;
            }
        }
    }
}
