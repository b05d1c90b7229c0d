/*
 * Copies ladder rows to the Windows clipboard in a custom byte format and reads them back for
 * pasting. Copy packs each row into 40-byte records: cell rows take four bytes per column, and
 * comment rows spread UTF-8 text over one or more records. It ends the stream with a 0, 254 marker
 * and stores it with the start column, the column count and a text block. The nested Data class
 * reads those same formats back, and its Ladder parser mirrors Copy's layout byte for byte, so a
 * change to one needs the same change to the other.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;

namespace MLCEdit.Tools
{
    public class ClipboardAPI
    {
        /// <summary>
        /// Each property re-reads the current clipboard. Ladder, CellComments, StartColumn and
        /// ValidColumns return empty values unless isValid finds all three custom formats.
        /// </summary>
        public static class Data
        {
            public static ArrayList Ladder
            {
                get
                {
                    // Returned empty when the clipboard lacks the ladder formats.
                    ArrayList data = new ArrayList();
                    if (!isValid)
                    {
                        return data;
                    }

                    TCellNode cellNode;
                    IDataObject iData = Clipboard.GetDataObject();
                    MemoryStream stream = new MemoryStream();

                    byte[] readBuf;
                    readBuf = new byte[40];

                    stream = (MemoryStream)iData.GetData("OPENPLC Ladder");
                    // Copy leaves the stream positioned at its end, so it is rewound before
                    // parsing.
                    stream.Position = 0;
                    // The stream is a run of 40-byte records followed by the two-byte marker 0,
                    // 254. Each pass reads the first two bytes, tests them for the marker, then
                    // reads the other 38.
                    while (true)
                    {
                        readBuf[0] = Convert.ToByte(stream.ReadByte());
                        readBuf[1] = Convert.ToByte(stream.ReadByte());
                        if ((readBuf[0] == 0) && (readBuf[1] == 254))
                        {
                            break;  // End of Ladder Data
                        }

                        // 1.Read the Cell Node from Clipboard
                        cellNode = new TCellNode();
                        cellNode.PlcBuf = new byte[40];

                        for (int i = 2; i < 40; i++)
                        {
                            readBuf[i] = Convert.ToByte(stream.ReadByte());
                        }

                        // A record whose byte 1 is 0 and byte 3 (the comment type) is nonzero
                        // holds a comment. Byte 2 is its UTF-8 length, and the text sits in bytes
                        // 2 and 3 of each 4-byte group, starting at byte 6.
                        if ((readBuf[1] == 0) && (readBuf[3] != 0))
                        {
                            cellNode.isComment = true;
                            cellNode.Comment = "";
                            cellNode.CommentType = Convert.ToInt32(readBuf[3]);

                            int commentSize = readBuf[2];
                            byte[] tmp = new byte[commentSize];

                            // pos walks 6, 7, 10, 11 … 38, 39, since landing on a multiple of 4
                            // skips two bytes. After byte 39 pos becomes 42, past the record, so
                            // the next 40 bytes are read and filling resumes at byte 2. This gives
                            // 18 text bytes in the first record and 20 in each later one.
                            int pos = 6;
                            for (int i = 0; i < commentSize; i++)
                            {
                                tmp[i] = readBuf[pos];
                                pos++;

                                if ((pos % 4) == 0)
                                {
                                    pos += 2;
                                }

                                if (pos > readBuf.Length)
                                {
                                    for (int j = 0; j < 40; j++)
                                    {
                                        readBuf[j] = Convert.ToByte(stream.ReadByte());
                                    }
                                    pos = 2;
                                }
                            }

                            // Copy cuts the text on a character boundary, so these bytes decode to
                            // whole characters.
                            cellNode.Comment = System.Text.Encoding.UTF8.GetString(tmp, 0, tmp.Length);
                        }
                        else
                        {
                            // In an ordinary cell record all 40 bytes are kept, including the
                            // zeros Copy wrote for columns outside the copied range.
                            for (int i = 0; i < 40; i++)
                            {
                                cellNode.PlcBuf[i] = readBuf[i];
                            }
                        }

                        data.Add(cellNode);
                    }

                    return data;
                }
            }

            public static string CellComments
            {
                get
                {
                    if (!isValid)
                    {
                        return "";
                    }

                    IDataObject iData = Clipboard.GetDataObject();
                    // This is the text block Copy stores next to the ladder data.
                    return (string)iData.GetData(DataFormats.StringFormat);
                }
            }

            public static int StartColumn
            {
                get
                {
                    if (!isValid)
                    {
                        return 0;
                    }

                    IDataObject iData = Clipboard.GetDataObject();
                    // The column numbers are stored as strings, and a value that does not parse
                    // yields 0.
                    try
                    {
                        return Convert.ToInt32(iData.GetData("StartColumn"));
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }

            public static int ValidColumns
            {
                get
                {
                    if (!isValid)
                    {
                        return 0;
                    }

                    IDataObject iData = Clipboard.GetDataObject();
                    try
                    {
                        return Convert.ToInt32(iData.GetData("ValidColumns"));
                    }
                    catch
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// True only when all three formats written by Copy are present. The other Data
            /// properties, except Comment, test this before reading.
            /// </summary>
            public static bool isValid
            {
                get
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    if (!iData.GetDataPresent("StartColumn") ||
                        !iData.GetDataPresent("ValidColumns") ||
                        !iData.GetDataPresent("OPENPLC Ladder"))
                    {
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// Unlike the others, reads plain text without checking isValid, so it also returns
            /// text placed by Copy(string).
            /// </summary>
            public static string Comment
            {
                get
                {
                    IDataObject iData = Clipboard.GetDataObject();
                    return (string)iData.GetData(DataFormats.Text);
                }
            }
        }

        /// <summary>
        /// Serializes rows startRow through endRow of dataList, bounds inclusive, as 40-byte
        /// records with four bytes per column. Each index in the range must exist in dataList.
        /// </summary>
        public static void Copy(int startRow, int endRow, int startCol, int endCol, ArrayList dataList, string cellComents)
        {
            TCellNode cellNode;
            DataObject iData = new DataObject();
            MemoryStream stream = new MemoryStream();

            // Both column bounds are inclusive, so columns 2 to 4 give 3.
            int validColumns = endCol - startCol + 1;

            for (int i = startRow; i <= endRow; i++)
            {
                cellNode = (TCellNode)dataList[i];
                if (cellNode.isComment)
                {
                    byte[] buff = System.Text.Encoding.UTF8.GetBytes(cellNode.Comment);
                    if (buff.Length > 255)
                    {
                        int cut = 255;
                        // Backs off while buff[cut] is a UTF-8 continuation byte (10xxxxxx), so
                        // the cut never splits a multi-byte character. Only the first cut bytes
                        // are then kept.
                        while ((cut > 0) && ((buff[cut] & 0xC0) == 0x80))
                        {
                            cut--;
                        }
                        Array.Resize(ref buff, cut);
                    }
                    byte[] toSaveBuf = new byte[40];

                    // The length is stored in one byte, so comments are cut to at most 255 UTF-8
                    // bytes, ending on a whole character.
                    toSaveBuf[2] = (byte)buff.Length;
                    toSaveBuf[3] = (byte)cellNode.CommentType;

                    // Uses the layout Data.Ladder reads: text goes in bytes 2 and 3 of each 4-byte
                    // group from byte 6. For example, a 20-byte comment fills 18 bytes of the
                    // first record, which is flushed when pos reaches 42, and the last two bytes
                    // go to bytes 2 and 3 of a second record.
                    int pos = 6;
                    for (int j = 0; j < buff.Length; j++)
                    {
                        toSaveBuf[pos] = buff[j];
                        pos++;
                        if ((pos % 4) == 0)
                        {
                            pos += 2;
                        }

                        if (pos > toSaveBuf.Length)
                        {
                            for (int k = 0; k < toSaveBuf.Length; k++)
                            {
                                stream.WriteByte(toSaveBuf[k]);
                                // Zeroing after each write keeps bytes 0 and 1 of later records at
                                // 0 and clears the previous chunk's text.
                                toSaveBuf[k] = 0;
                            }

                            pos = 2;
                        }
                    }

                    // Flushes the last record, whether full or partly filled.
                    for (int k = 0; k < toSaveBuf.Length; k++)
                    {
                        stream.WriteByte(toSaveBuf[k]);
                        toSaveBuf[k] = 0;
                    }
                }
                else
                {
                    for (int m = 0; m < 40; m++)
                    {
                        // Keeps only the bytes of columns startCol through endCol and writes zeros
                        // elsewhere. For example, startCol 2 and endCol 4 copy bytes 8 through 19,
                        // so a paste sees blank cells outside the selection.
                        if ((m >= (startCol * 4)) && (m < ((endCol + 1) * 4)))
                        {
                            stream.WriteByte(cellNode.PlcBuf[m]);
                        }
                        else
                        {
                            stream.WriteByte(0);
                        }
                    }
                }
            }

            // This marker stops the read loop in Data.Ladder.
            stream.WriteByte((byte)0);
            stream.WriteByte((byte)254);

            // All three custom formats must be set for Data.isValid to accept a paste.
            iData.SetData("StartColumn", startCol.ToString());
            iData.SetData("ValidColumns", validColumns.ToString());
            iData.SetData("OPENPLC Ladder", true, stream);
            iData.SetData(DataFormats.StringFormat, true, cellComents);
            Clipboard.SetDataObject(iData);
        }

        public static void Copy(string str)
        {
            // Null or empty text leaves the clipboard unchanged. Otherwise the clipboard is
            // cleared and holds only the string.
            if ((str == null) || (str.Length <= 0))
            {
                return;
            }

            Clipboard.Clear();
            Clipboard.SetDataObject(str);
        }
    }
}
