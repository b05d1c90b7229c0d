/*
 * Loads and saves ladder programs stored as 40-byte records, each holding ten 4-byte cells, and
 * keeps the recent-files menu up to date. Openfile reads rows and comment records in order. After
 * each record it passes the last two rows to AutoFix, which repairs connection flags that have no
 * matching partner. Once all records are read, it picks Big5 or GB2312 from the menus or by
 * detection and converts the comment script to suit the UI culture. Variable comments then come
 * from a companion .lc file when one exists, otherwise from records inside the ladder file.
 * SaveFile writes the same layout back, and the user-level open, save, save-as and close handlers
 * clear the undo/redo history and disable its buttons and menu items.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Syntec.OpenCNC;

using MLCEdit.Tools;
using MLCEdit.ViewModule;

namespace MLCEdit
{
    /// <summary>
    /// mainForm 的摘要描述。
    /// </summary>
    public partial class mainForm : System.Windows.Forms.Form
    {
        #region auto-fix
        // 自動修正
        // 1.垂直相斷點
        // 2.水平相斷點
        // byte
        //  00: 沒變
        //  01: last col change
        //  02: curr col change
        byte AutoFix(ref TCellNode N1, ref TCellNode N2)
        {
            // Nothing is fixed when both rows are comment rows, which returns 0. A normal row
            // below a comment row goes through RemoveUp, and a normal row above one goes through
            // RemoveDown.
            byte ret = 0;
            if (N1.isComment && !N2.isComment)
            { // N1為註解行
                // Both calls always run, because the second result is combined with |= rather than
                // short-circuited, so N2 counts as changed if either call changed it.
                ret = AutoFixOneLine(ref N2.PlcBuf) ? (byte)0x2 : (byte)0x0;
                ret |= RemoveUp(ref N2.PlcBuf) ? (byte)0x2 :(byte)0x0;
            }
            else if (!N1.isComment && N2.isComment)
            {// N2為註解行
                ret = AutoFixOneLine(ref N1.PlcBuf) ? (byte)0x1 : (byte)0x0;
                ret |= RemoveDown(ref N1.PlcBuf) ? (byte)0x1 : (byte)0x0;
            }
            else if (!N1.isComment && !N2.isComment)
            { // N1,N2為一般line
                // Two normal rows are each fixed on their own: bit 0x1 reports N1 and bit 0x2
                // reports N2, so a result of 3 means both changed.
                ret |= (byte)((AutoFixOneLine(ref N1.PlcBuf)) ? 0x1 : 0x0);
                ret |= (byte)((AutoFixOneLine(ref N2.PlcBuf)) ? 0x2 : 0x0);
            }
            return ret;
        }
        
        // 清除Dn，直到不連接上行
        bool RemoveDown(ref byte[] L)
        {
            bool change = false;
            // Walks the ten cells four bytes apart, where byte n holds the flags and byte n+1 the
            // op code. Mask 5 keeps only bits 0x1 and 0x4, so flags 0x0F become 0x05 and a change
            // is reported.
            for(int n = 0; n< 40; n+=4)
            {
                PLCOP op = plc.MapPlcOp(L[n+1]);
                byte v = (byte)(L[n] & 5);
                if (v != L[n])
                {
                    L[n] = v;
                    change = true;
                }
                // A two-cell op spans cells n and n+4. The extra step skips its second half, so
                // only the first half's flags are masked.
                if (op.BiCell)
                {
                    n += 4;
                }
            }
            return change;
        }
        // 清除Up，直到不連接下行
        bool RemoveUp(ref byte[] L)
        {
            bool change = false;
            for (int n = 0; n < 40; n += 4)
            {
                PLCOP op = plc.MapPlcOp(L[n + 1]);
                // Mask 10 keeps bits 0x2 and 0x8, the complement of RemoveDown's mask 5, so flags
                // 0x0F become 0x0A.
                byte v = (byte)(L[n] &10);
                if (v != L[n])
                {
                    L[n] = v;
                    change = true;
                }
                if (op.BiCell)
                {
                    n += 4;
                }
            }
            return change;
        }
        // 在一行之中，自動修正相斷點
        bool AutoFixOneLine(ref byte[] L)
        {
            bool change = false;
            // 第一列不能有UP or RT
            if ((L[0]& 0xc)!=0)
            {
                // Only bits 0x1 and 0x2 of the first cell survive, so 0x0D becomes 0x01.
                L[0] = (byte)(L[0] & 3);
                change = true;
            }
            // Each cell's LINE_RU and LINE_RD tests must agree with the LINE_LU and LINE_LD tests
            // of the cell to its right. Where a pair disagrees, both sides are masked so no half
            // connection remains.
            for (int n = 0; n < 40; n += 4)
            {
                // A two-cell op's neighbour at n+4 is its own second half, so its right side is
                // compared with the cell at n+8, and the loop then skips the second half.
                if (plc.MapPlcOp(L[n + 1]).BiCell)
                {
                    // n < 32 keeps n+8 inside the 40-byte row. At n = 32 the op fills the last two
                    // cells and nothing lies to its right.
                    if (n < 32)
                    {
                        if ((((L[n] & LINE_RU) == 0) != ((L[n + 8] & LINE_LU) == 0)))
                        {
                            // For example, if the LINE_RU test on L[n] and the LINE_LU test on
                            // L[n+8] disagree, L[n] loses bit 0x1 (mask 14) and L[n+8] loses bit
                            // 0x4 (mask 11), whichever of the two was set.
                            L[n] = (byte)(L[n] & 14);
                            L[n + 8] = (byte)(L[n + 8] & 11);
                            change = true;
                        }
                        if ((((L[n] & LINE_RD) == 0) != ((L[n + 8] & LINE_LD) == 0)))
                        {
                            L[n] = (byte)(L[n] & 13);
                            L[n + 8] = (byte)(L[n + 8] & 7);
                            change = true;
                        }
                    }
                    else
                    {// 僅存1，去掉左右
                        // With no cell to the right, mask 12 drops bits 0x1 and 0x2 and keeps only
                        // 0x4 and 0x8.
                        if ((L[n] & 3) != 0)
                        {
                            L[n] = (byte)(L[n] & 12);
                            change = true;
                        }
                    }
                    n += 4;
                }
                else if (n < 36)
                {
                    if ((((L[n] & LINE_RU) == 0) != ((L[n + 4] & LINE_LU) == 0)))
                    {
                        L[n] = (byte)(L[n] & 14);
                        L[n + 4] = (byte)(L[n + 4] & 11);
                        change = true;
                    }
                    // The LINE_RD/LINE_LD pair is handled like the upper pair, using mask 13
                    // (dropping 0x2) on this cell and mask 7 (dropping 0x8) on the next.
                    if ((((L[n] & LINE_RD) == 0) != ((L[n + 4] & LINE_LD) == 0)))
                    {
                        L[n] = (byte)(L[n] & 13);
                        L[n + 4] = (byte)(L[n + 4] & 7);
                        change = true;
                    }
                }
                else
                {// 僅存1，去掉左右
                    // The last cell, at n = 36, has no right neighbour, so bits 0x1 and 0x2 are
                    // cleared.
                    if ((L[n] & 3) != 0)
                    {
                        L[n] = (byte)(L[n] & 12);
                        change = true;
                    }
                }
            }
            return change;
        }
        // isComment = false
        // return :
        //  01 : 第一個}有做修改
        //  10 : 第二個}有做修改
        //  11 : 兩個}都有做修改
        byte AutoFixTwoLine(ref byte[] L1, ref byte[] L2)
        {
            // 以下將垂直相斷點分為兩隻
            bool remove = false,remove2 = false;
            // A and B collect the repaired flag bytes for L1 and L2. Only every fourth index is
            // used, and they are copied back in the second pass.
            byte[] A = new byte[40];
            byte[] B = new byte[40];
            // init to 0
            for (int n = 0; n < 40; n += 4)
            {
                A[n] = 0;
                B[n] = 0;
            }
            // remove and remove2 are true while the loop stands on the second half of a two-cell
            // op in L1 or L2. They can only be true from n = 4 on, so n-4 is never below 0.
            for (int n = 0; n < 40; n += 4)
            {
                PLCOP op1 = plc.MapPlcOp(L1[n + 1]);
                PLCOP op2 = plc.MapPlcOp(L2[n + 1]);
                if (!remove)
                {
                    // Outside a second half, A keeps L1's flags under mask 5 and B keeps L2's
                    // flags under mask 10, the masks RemoveDown and RemoveUp use. Links between
                    // the rows are then added back only in matched pairs.
                    A[n] |= (byte)(L1[n] & 5);
                }
                if (!remove2)
                {
                    B[n] |= (byte)(L2[n] & 10);
                }

                // LINE_LD in L1 and LINE_LU in L2 at the same column are restored together, and
                // only when both are present.
                if (!remove &&  !remove2
                    && (L1[n] & LINE_LD) != 0 && (L2[n] & LINE_LU) != 0)
                {
                    // A Dn => B Up
                    A[n] |= LINE_LD;
                    B[n] |= LINE_LU;
                }
                if (!remove && !remove2)
                {
                    // For two ordinary cells, LINE_RD in L1 and LINE_RU in L2 are restored
                    // together when both are present.
                    if (!op1.BiCell && !op2.BiCell
                        && (L1[n] & LINE_RD) != 0 && (L2[n] & LINE_RU) != 0)
                    {
                        //same update, R = ?Lr
                        A[n] |= LINE_RD;
                        B[n] |= LINE_RU;
                    }
                }
                else if (remove && !remove2)
                {
                    // While L1 is on a second half, L1's first half at n-4 is tested for LINE_RU.
                    // Together with LINE_RU in L2 at n, it gives A[n-4] the LINE_RD flag and B[n]
                    // the LINE_RU flag.
                    if (!op2.BiCell
                        && (L1[n - 4] & LINE_RU) != 0 && (L2[n] & LINE_RU) != 0)
                    {
                        //   RO -> Lr
                        A[n-4] |= LINE_RD;
                        B[n] |= LINE_RU;
                    }
                }
                else if (!remove && remove2)
                {
                    // Mirror case: L2 is on a second half, so L2's first half at n-4 is tested and
                    // written instead of L2 at n.
                    if (!op1.BiCell
                        && (L1[n] & LINE_RU) != 0 && (L2[n-4]& LINE_RU) != 0)
                    {
                        //   RO -> Lr
                        A[n] |= LINE_RD;
                        B[n-4] |= LINE_RU;
                    }
                }
                else if (remove)
                {
                    // Both rows are on second halves, so both tests and writes use the first
                    // halves at n-4.
                    if (remove2
                        && (L1[n - 4] & LINE_RU) != 0 && (L2[n - 4] & LINE_RU) != 0)
                    {
                        //   RO -> Lr
                        A[n-4] |= LINE_RD;
                        B[n-4] |= LINE_RU;
                    }
                }
                // The flags are toggled after the column's work. A BiCell op at n marks n+4 as its
                // second half, and the flag clears at n+8, so two BiCell ops in a row are both
                // detected.
                if (remove)
                {
                    remove = false;
                }
                else if (op1.BiCell)
                {
                    remove = true;
                }
                if (remove2)
                {
                    remove2 = false;
                }
                else if (op2.BiCell)
                {
                    remove2 = true;
                }
            }
            byte ret = 0;
            remove = false;
            remove2 = false;
            // The second pass writes A and B back only at ordinary and first-half cells, so second
            // halves keep their flags. Bit 1 of the result reports a change in L1 and bit 2 a
            // change in L2.
            for (int n = 0; n < 40; n += 4)
            {
                PLCOP op1 = plc.MapPlcOp(L1[n + 1]);
                PLCOP op2 = plc.MapPlcOp(L2[n + 1]);
                if (!remove)
                {
                    if (L1[n] != A[n])
                    {
                        L1[n] = A[n];
                        ret |= 1;
                    }
                    if (op1.BiCell)
                    {
                        remove = true;
                    }
                }
                else
                {
                    remove = false;
                }
                if (!remove2)
                {
                    if (L2[n] != B[n])
                    {
                        L2[n] = B[n];
                        ret |= 2;
                    }
                    if (op2.BiCell)
                    {
                        remove2 = true;
                    }
                }
                else
                {
                    remove2 = false;
                }
            }
            return ret;
        }
        #endregion
        
        #region 開檔
        /// <summary>
        /// 以TCellNode為單位
        /// </summary>
        void Openfile()
        {
            // Off the UI thread, the method re-enters itself through Invoke, which waits for the
            // call on the UI thread to finish before returning.
            if (InvokeRequired)
            {
                OpenFileCallback callback = new OpenFileCallback(Openfile);
                this.Invoke(callback);
            }
            else
                Openfile(EditFilename);
        }
        void Openfile(string filename)
        {
            // Records are read strictly in order. Row comments are decoded only after the last
            // record, because the encoding choice looks at all of them together.
            string warnString = "";
            TCellNode t;
            int flen;
            byte[] FileBuf = new byte[40];
            bool useBig5 = true;
            ArrayList CmtArray = new ArrayList();    //Big5(CmtCHT)
            ArrayList Cmt2Array = new ArrayList();   //GB2312(CmtCHS)
            int ladVer = 0;     // 檔案的版本

            Ladder.Data.Clear();
            CellComment.Clear();

            FileStream fp = new FileStream(filename, FileMode.Open, FileAccess.Read);
            // flen counts whole 40-byte records, so a shorter tail such as SaveFile's two-byte end
            // marker is never read. For example, a 2,002-byte file gives 50 records.
            flen = (int)(fp.Length / 40);

            List<int> modifiedRows = new List<int>();
            while (flen > 0)
            {
                fp.Read(FileBuf, 0, FileBuf.Length);
                flen--;
                // A record counts as a comment when its first op byte is 0 and byte 3, the comment
                // type, is not. Byte 2 holds the text length. Every other record, including an
                // all-zero one, becomes a normal row.
                if (FileBuf[1] == 0 && FileBuf[3] != 0)
                {
                    MemoryStream CommentStream = new MemoryStream();
                    byte comment_type = FileBuf[3];
                    int comment_len = FileBuf[2];
                    byte[] cmt_buf = null;
                    CommentStream.Position = 0;
                    // Text sits in bytes 2 and 3 of each cell, starting at cell 1: positions 6, 7,
                    // 10, 11 up to 38, 39, which is 18 bytes. After byte 39, pos reaches 42 and
                    // the next record is read from pos 2, giving 20 bytes per continuation. A
                    // 30-byte comment therefore uses 18 + 12 bytes, and flen drops once for each
                    // extra record.
                    int pos = 6;
                    for (int i = 1; i <= comment_len; i++)	//注解的byte數
                    {
                        CommentStream.WriteByte(FileBuf[pos]);
                        if (pos % 4 == 3)
                        {
                            pos += 3;
                        }
                        else
                        {
                            pos++;
                        }
                        // The i < comment_len test keeps an extra record from being read when the
                        // text ends exactly at byte 39, as with an 18-byte comment.
                        if (i < comment_len && pos == 42)    //0x2a
                        {
                            fp.Read(FileBuf, 0, FileBuf.Length);
                            flen--;
                            pos = 2;
                        }
                    }
                    cmt_buf = new byte[comment_len];
                    CommentStream.Position = 0;
                    CommentStream.Read(cmt_buf, 0, comment_len);

                    switch (comment_type)
                    {
                        // Types 1 and 3 become comment rows with all-zero cells. CmtArray gets one
                        // entry per comment row in row order, with null for empty text.
                        case 1:		//列注解
                        case 3:
							{
								t = new TCellNode();
								t.PlcBuf = new byte[40];
								t.isComment = true;
								t.CommentType = comment_type;
								t.Comment = "";
								for (int idx = 0; idx < 40; idx++)
								{
									t.PlcBuf[idx] = 0;
								}
								if (comment_len == 0)
								{
									t.Comment = "";
									CmtArray.Add(null);
								}
								else
								{
									CmtArray.Add(cmt_buf);
								}
								Ladder.Data.Add(t);
								break;
							}
                        case 2:// 專案注解
							{
								char[] delimitersTab = { '\t' };
								try
								{
									// The version number sits before the first tab and is decoded
									// with the system default code page. A parse failure is
									// swallowed and leaves ladVer at 0, and no row is added.
									ladVer = Convert.ToInt32(System.Text.Encoding.GetEncoding(0).GetString(cmt_buf, 0, cmt_buf.Length).Split(delimitersTab)[0]);
								}
								catch { }
								break;
							}
                        case 4:		//程式注解&變數注解
							{
								// Each type 4 record is one variable comment, with name, short and
								// long text separated by tabs. The raw bytes wait in Cmt2Array
								// until the encoding is chosen, and other type values are read but
								// add nothing.
								Cmt2Array.Add(cmt_buf);
								break;
							}
                    }
                }
                else//不是注解
                {
                    t = new TCellNode();
                    t.PlcBuf = new byte[40];
                    t.isComment = false;
                    t.CommentType = 0;
                    for (int idx = 0; idx < 40; idx++)
                    {
                        t.PlcBuf[idx] = FileBuf[idx];
                    }
                    Ladder.Data.Add(t);
                }
                // 相斷點
                if (Ladder.Data.Count > 1)
                {
                    // After every record, the last two rows go through AutoFix and are stored back
                    // into the list. A record that adds no row simply repeats the check on the
                    // same pair.
                    TCellNode N1 = (TCellNode)Ladder.Data[Ladder.Data.Count - 2];
                    TCellNode N2 = (TCellNode)Ladder.Data[Ladder.Data.Count - 1];
                    byte chg = AutoFix(ref N1, ref N2);
                    Ladder.Data[Ladder.Data.Count - 2] = N1;
                    Ladder.Data[Ladder.Data.Count - 1] = N2;
                    // Reported row numbers are 1-based: the upper row at index Count-2 is reported
                    // as Count-1 and the lower as Count, so with three rows a change in the lower
                    // one reports 3. Each row is checked again with the next row, so Contains
                    // keeps it from being listed twice.
                    if ((chg & 1) != 0)
                    {
                        if (!modifiedRows.Contains(Ladder.Data.Count - 1))
                        {
                            modifiedRows.Add(Ladder.Data.Count - 1);
                        }
                    }
                    if ((chg & 2) != 0)
                    {
                        if (!modifiedRows.Contains(Ladder.Data.Count))
                        {
                            modifiedRows.Add(Ladder.Data.Count);
                        }
                    }
                }
            }
            fp.Close();
            // Any automatic repair marks the ladder dirty and lists the repaired rows, so the user
            // is asked to save them.
            Ladder.EditDirty = false;
            if (modifiedRows.Count>0)
            {
                Ladder.EditDirty = true;
                // 要求存檔
                string msg = "";
                // Every row number but the last is followed by ", ", and the last is appended by
                // the format, so rows 2 and 5 show as "2, 5".
                for(int n=0; n< modifiedRows.Count-1; n++)
                {
                    msg = string.Format("{0}{1}, ",msg,modifiedRows[n]);
                }
                MessageBox.Show(string.Format("{0}: {1}{2}", 
                    ResourcesManager.GetString("SystemString11"),
                    msg, modifiedRows[modifiedRows.Count - 1]), ResourcesManager.GetString("File_Open"));
            }
            // The encoding is chosen in this order: menuItem3 checked forces Big5, menuItem4
            // checked forces GB2312, otherwise GetCommentEncodingType on the row comments decides.
            // A result of 0 picks Big5 unless the variable comments give a negative result, 1
            // picks Big5 and -1 picks GB2312. With no row comments and neither menu checked, Big5
            // stays.
            if (CmtArray.Count > 0 || Cmt2Array.Count > 0)
            {
                if (menuItem3.Checked)
                {
                    useBig5 = true;
                }
                else if (menuItem4.Checked)
                {
                    useBig5 = false;
                }
                else if (CmtArray.Count > 0)
                {
                    switch (GetCommentEncodingType(CmtArray))
                    {
                        case 0:
                            useBig5 = true;
                            if (Cmt2Array.Count > 0)
                            {
                                if (GetCommentEncodingType(Cmt2Array) < 0)
                                {
                                    useBig5 = false;
                                }
                            }
                            break;
                        case 1:
                            useBig5 = true;
                            break;
                        case -1:
                            useBig5 = false;
                            break;
                    }
                }
                // Big5 comments stay Traditional for a UI culture name containing "TW" or any
                // other culture. They are converted to Simplified, variable comments included, for
                // a name containing "CHS".
                if (useBig5)
                {
                    Byte2Str(Cmt2Array, "big5");
                    if (CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
                    {
                        CommentCHT(CmtArray);
                    }
                    else if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
                    {
                        CommentCTtoCS(CmtArray);
                        ConvLang(Cmt2Array, VbStrConv.SimplifiedChinese);
                    }
                    else
                    {
                        CommentCHT(CmtArray);
                    }
                }
                else
                {
                    // GB2312 comments are converted to Traditional only for a "TW" culture; every
                    // other culture goes through CommentCHS.
                    Byte2Str(Cmt2Array, "GB2312");
                    if (CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
                    {
                        CommentCStoCT(CmtArray);
                        ConvLang(Cmt2Array, VbStrConv.TraditionalChinese);
                    }
                    else if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
                    {
                        CommentCHS(CmtArray);
                    }
                    else
                    {
                        CommentCHS(CmtArray);
                    }
                }
            }
            // The name is recorded only after the reads above succeeded, so an exception during
            // reading leaves EditFilename unchanged.
            EditFilename = filename;
            SetTitle();
            // A failure to reload the program list is shown as a warning but does not stop the
            // open.
            if (!Ladder.ReloadProgramList(Path.GetFileName(filename), ref warnString))
            {
                MessageBox.Show(warnString);
            }
            // View refresh is off while a comment line is added for every row, and it is turned
            // back on after the variable comments are loaded.
            m_CellCommentView.bRefreshEnable = false;
            for(int n=0;n<Ladder.Data.Count;n++)
            {
                AddCellCommentOnLine(n);
            }
            // The companion name keeps the directory and base name and uses the extension .lc, so
            // CNC.LAD gives CNC.lc. When that file exists, it takes the place of the type 4
            // records.
            EditCommentFilename = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".lc");
            if (File.Exists(EditCommentFilename))
            {
                fp = new FileStream(EditCommentFilename, FileMode.Open, FileAccess.Read);
                StreamReader fs = new StreamReader(fp);
                while (!fs.EndOfStream)
                {
                    try
                    {
                        string cellName, shortComment, longComment;
                        string s = fs.ReadLine();
                        // For a line such as "<X1><start><motor on>", the name runs from the first
                        // '<' to the first "><". The text up to the first '>' is then cut away and
                        // the short comment is found the same way. The long comment runs to the
                        // last '>'. A line without these markers makes Substring throw and is
                        // skipped.
                        cellName = s.Substring(s.IndexOf("<") + 1, s.IndexOf("><") - s.IndexOf("<") - 1);
                        s = s.Substring(s.IndexOf(">") + 1);
                        shortComment = s.Substring(s.IndexOf("<") + 1, s.IndexOf("><") - s.IndexOf("<") - 1);
                        s = s.Substring(s.IndexOf(">") + 1);
                        longComment = s.Substring(s.IndexOf("<") + 1, s.LastIndexOf(">") - s.IndexOf("<") - 1);
                        CellComment.EditCellComment(cellName, shortComment, longComment);
                    }
                    catch (Exception)
                    { }
                }
                fs.Close();
            }
            else
            {
                // Only tab-split entries with exactly three parts are used, and Trim removes the
                // space SaveFile writes before each tab.
                foreach(string sLine in Cmt2Array)
                {
                    char[] delimitersTab = { '\t' };
                    string[] sPart = sLine.Split(delimitersTab);
                    if (sPart.Length == 3)
                    {
                        CellComment.EditCellComment(sPart[0].Trim(), sPart[1].Trim(), sPart[2].Trim());
                    }
                }
            }
            fp.Close();
            m_CellCommentView.bRefreshEnable = true;
            m_FileManageTreeView.ReloadProgramNodes(true);
            FireProgramChanged(Path.GetFileName(filename), false);

            // 添加到最近開啟
            AddRecentFiles(filename);
            RefreshRecentFiles();
			// ladVer stays 0 unless a type 2 record was read, so only a file stamped with a
			// version above LadVer shows the warning.
			if (ladVer > LadVer)
			{
				MessageBox.Show("Your ladder file is edited by a newer version editor, some functions may not work correctly.\nPlease update your ladder editor.", "Open File");
			}
        }
        private void OpenfileByUser(string filename)
        {
            // Choosing Cancel in the unsaved-changes prompt aborts the open. Otherwise the views
            // are cleared, the file is read and the undo/redo history is emptied. An exception is
            // only written to the history log, so a failed open shows no message here.
            if (CheckEditDirty() != DialogResult.Cancel)
            {
                try
                {
                    m_HistoryLog.WriteHistory("Open File:" + filename);
                    m_CellCommentView?.Clear();
                    m_CellPosListView.Clear();
                    Openfile(filename);
                    UndoRedoAPI.ClearAll();
                    sbCmdUndo.Enabled = false;
                    menuItemE9.Enabled = false;
                    sbCmdRedo.Enabled = false;
                    menuItemE11.Enabled = false;
                }
                catch (Exception ex)
                {
                    m_HistoryLog.WriteHistory("Open File Exception:" + ex.ToString());
                }
            }
        }
        #endregion

        #region 最近開啟
        private List<string> ReadRecentFiles()
        {
            List<string> files = new List<string>(RECENT_FILES_COUNT);

            try
            {
                // Paths are stored under HKEY_CURRENT_USER as values named "0" up to
                // RECENT_FILES_COUNT-1, newest first. Missing values are skipped, and a registry
                // error returns what was read so far.
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Syntec\MLCEdit\RecentFiles");
                if (rk != null)
                {
                    for (int i = 0; i < RECENT_FILES_COUNT; i++)
                    {
                        object value = rk.GetValue(i.ToString(), null);
                        if (value != null)
                        {
                            files.Add(value.ToString());
                        }
                    }
                }
            }
            catch
            { }

            return files;
        }

        private void AddRecentFiles(string filename)
        {
            List<string> files = ReadRecentFiles();

            // The opened file moves to the front: an exact-match entry is removed, value "0" gets
            // the new name and the rest shift down by one, with at most RECENT_FILES_COUNT values
            // written. With a count of 5 and list a,b,c,d,e, opening c writes c,a,b,d,e, and
            // opening f writes f,a,b,c,d, overwriting e.
            int index = files.IndexOf(filename);
            if (index >= 0)
            {
                files.RemoveAt(index);
            }

            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Syntec\MLCEdit\RecentFiles");
                rk.SetValue("0", filename);
                for (int i = 1; i <= files.Count && i <= RECENT_FILES_COUNT - 1; i++)
                {
                    rk.SetValue(i.ToString(), files[i - 1]);
                }
            }
            catch
            { }
        }

        private void RefreshRecentFiles()
        {
            // The submenu is rebuilt from the registry each time, one item per stored path. Each
            // item's text is the path itself, which RecentFileMenuItem_Click passes to
            // OpenfileByUser. The submenu is disabled when nothing is stored.
            menuItemRecentFiles.MenuItems.Clear();
            // 讀取登錄檔
            List<string> files = ReadRecentFiles();

            for (int i = 0; i < files.Count; i++)
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Text = files[i];
                menuItem.Click += new EventHandler(RecentFileMenuItem_Click);
                menuItemRecentFiles.MenuItems.Add(menuItem);
            }

            if (menuItemRecentFiles.MenuItems.Count == 0)
            {
                menuItemRecentFiles.Enabled = false;
            }
            else
            {
                menuItemRecentFiles.Enabled = true;
            }
        }

        private void RecentFileMenuItem_Click(object sender, EventArgs e)
        {
            OpenfileByUser(((MenuItem)sender).Text);
        }
        #endregion
        //開啟檔案
        private void CmdOpenFileClick(object Sender, System.EventArgs e)
        {
            // The dialog lists only .lad files and suggests CNC.LAD. Cancelling it leaves the
            // current ladder open.
            openFileDialog.Filter = "ladder|*.lad";
            openFileDialog.FileName = "CNC.LAD";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {  // 詢問要存檔
                OpenfileByUser(openFileDialog.FileName);
            }
        }

        //儲存檔案
        void WriteMsg(FileStream fp, byte[] prefx, byte[] outstring)
        {
            // Writes one comment entry in the record layout Openfile reads. The prefix fills bytes
            // 0-3 of the first record with 0, 0, length and type, and text then fills only bytes 2
            // and 3 of each cell. The first record holds 18 text bytes and each later one 20,
            // zero-padded, so 30 bytes take two records. Empty text still writes one record.
            byte[] buf = new byte[40];
            int ii = 0;
            do
            {
                int n = 0;
                if (ii == 0)
                {
                    for (; n < prefx.Length; n++)
                    {
                        buf[n] = prefx[n];
                    }
                }
                for (; n < 40; n++)
                {
                    if (n % 4 == 0 || n % 4 == 1)
                    {
                        buf[n] = 0;
                    }
                    else
                    {
                        if (ii < outstring.Length)
                        {
                            buf[n] = outstring[ii];
                        }
                        else
                        {
                            buf[n] = 0;
                        }
                        ii++;
                    }
                }
                fp.Write(buf, 0, buf.Length);
            } while (ii < outstring.Length);
        }

        private static byte[] FitCommentLength(byte[] data)
        {
            // The length is stored in one byte, so at most 255 bytes are kept. Big5 lead bytes
            // (0x81 and above) start two-byte characters, and the cut keeps whole characters.
            int end = 0;
            while (end < data.Length)
            {
                // For example, 254 single-byte characters followed by a two-byte character stop at
                // 254, because 254 + 2 exceeds 255.
                int step = data[end] >= 0x81 ? 2 : 1;
                if (end + step > 255)
                {
                    break;
                }
                end += step;
            }
            if (end < data.Length)
            {
                Array.Resize(ref data, end);
            }
            return data;
        }

        private void SaveFile(string filename)
        {
            // Saves with variable comments embedded in the ladder file, then logs the save.
            SaveFile(filename, true, true);
            m_HistoryLog.WriteHistory("Save File:" + filename);
        }
        private void SaveFile(string filename, bool varcmt)
        {
            SaveFile(filename, varcmt, true);
        }
		/// <summary>
		/// Save COMMENT to *.lad and *.lc
		/// </summary>
		/// <param name="szFilename"></param>
		/// <param name="varcmt"></param>
		/// <param name="varcmtnewfmt"></param>
        private void SaveFile(string szFilename, bool varcmt, bool varcmtnewfmt)
        {
            // FileMode.Create truncates an existing file, so the whole ladder is rewritten from
            // Ladder.Data.
            FileStream fp = new FileStream(szFilename, FileMode.Create);
            byte[] FileBuf = new byte[40];
            // The two end bytes, 0 and 0xFE, are shorter than a record, so Openfile never reads
            // them as a row.
            byte[] endMarker = new byte[2];
            endMarker[0] = 0;
            endMarker[1] = 0xff - 1;
            TCellNode t;
            ArrayList rowComments = new ArrayList();
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                t = (TCellNode)Ladder.Data[i];
                if (t.isComment)
                {
                    rowComments.Add(t.Comment);
                }
            }
            // Row comments are saved as Traditional Chinese in Big5, whatever script was used
            // while editing. rowComments keeps the comment rows in row order and is used up one
            // entry per comment row.
            if (rowComments.Count > 0)
            {
                rowComments = ArrayListCStoCT(rowComments);
            }
            byte[] buf;
            for (int i = 0; i < Ladder.Data.Count; i++)
            {
                t = (TCellNode)Ladder.Data[i];
                if (t.isComment)
                {
                    buf = System.Text.Encoding.GetEncoding("Big5").GetBytes((string)rowComments[0]);
                    rowComments.RemoveAt(0);
                    for (int idx = 0; idx < 40; idx++)
                    {
                        FileBuf[idx] = 0;
                    }
                    // Byte 2 holds the length in one byte, so text is cut to at most 255 bytes.
                    buf = FitCommentLength(buf);
                    FileBuf[2] = (byte)buf.Length;	//字體長度
                    FileBuf[3] = (byte)t.CommentType;	//字體類型
                    // Empty text still writes one header record so the comment row keeps its
                    // place. Openfile recognises that record only when CommentType is not 0.
                    if (buf.Length == 0)
                    {
                        fp.Write(FileBuf, 0, FileBuf.Length);
                    }
                    else
                    {
                        // Text starts at byte 6 and fills bytes 2 and 3 of each cell, as in
                        // WriteMsg. Writing byte 39 moves j to 42, so the record is written and j
                        // restarts at 2 in a cleared buffer. The j != 2 test keeps an empty record
                        // from being written when text ends exactly at a boundary, as with 18 or
                        // 38 bytes.
                        int j = 6;	//字體起始器
                        for (int k = 0; k < buf.Length; k++)
                        {
                            FileBuf[j] = (byte)buf[k];
                            if (j % 4 == 3)
                            {
                                j += 3;
                            }
                            else
                            {
                                j++;
                            }
                            if (j > 40)
                            {
                                j = 2;
                                fp.Write(FileBuf, 0, FileBuf.Length);    //如果File一次行放不下，則多次輸入
                                for (int m = 0; m <= 39; m++)
                                {
                                    FileBuf[m] = 0;
                                }
                            }
                        }
                        if (j != 2)
                        {
                            fp.Write(FileBuf, 0, FileBuf.Length);    //存最後一行字
                        }
                    }
                }
                else
                {
                    // Normal rows are copied byte for byte.
                    for (int idx = 0; idx < 40; idx++)
                    {
                        FileBuf[idx] = t.PlcBuf[idx];
                    }
                    fp.Write(FileBuf, 0, FileBuf.Length);
                }
            }

            if (varcmt)	//寫變數注解內容
            {
                // The comment file name replaces the extension after the last '.' with "lc", the
                // name Openfile reads.
                szFilename = szFilename.Substring(0, szFilename.LastIndexOf(".") + 1) + "lc";
                // When varcmtnewfmt is true, variable comments go into the ladder file and any old
                // .lc file is deleted, since Openfile reads a .lc file in place of the embedded
                // records. Otherwise SaveVarCmt writes them to the .lc file.
                if (varcmtnewfmt)   // 新格式
                {
                    if (File.Exists(szFilename))
                    {
                        File.Delete(szFilename);
                    }
                    int varCount = 0;
                    // Write Message
                    List<List<Cell>> allCellList = CellComment.GetAllCellList();
                    // Only cells with a non-blank short or long comment are written. Before the
                    // first one, a type 2 record carries LadVer and a tab, which Openfile reads
                    // back as the version. With no such cells, no version record is written.
                    for (int i = 0; i < allCellList.Count; i++)
                    {
                        if (allCellList[i] != null)
                        {
                            foreach (Cell c in allCellList[i])
                            {
                                bool scmt, lcmt;
                                scmt = (c.ShortComment != null && c.ShortComment.Trim() != "");
                                lcmt = (c.LongComment != null && c.LongComment.Trim() != "");
                                if (scmt || lcmt)
                                {
                                    buf = new byte[4];
                                    if (varCount == 0)
                                    {
                                        string s = Convert.ToString(LadVer) + '\t'
                                                + "If you see this message, please upgrade your ladder editor.";
                                        // Type = 0 This is a message to announce.
                                        byte[] noticeBytes = System.Text.Encoding.GetEncoding("Big5").GetBytes(s);
                                        buf[0] = 0;
                                        buf[1] = 0;
                                        buf[2] = (byte)noticeBytes.Length;
                                        buf[3] = 2;	//字體類型
                                        WriteMsg(fp, buf, noticeBytes);
                                    }
                                    // The conversion to Traditional Chinese is stored back into
                                    // the cells, so the comments in memory change too. The parts
                                    // are joined with a space and a tab between them and encoded
                                    // in Big5.
                                    c.ShortComment = Strings.StrConv(c.ShortComment, VbStrConv.TraditionalChinese, 1033);
                                    c.LongComment = Strings.StrConv(c.LongComment, VbStrConv.TraditionalChinese, 1033);
                                    byte[] commentBytes = Encoding.GetEncoding("Big5")
                                            .GetBytes(c.Name + " \t" + c.ShortComment + " \t" + c.LongComment);
                                    buf[0] = 0;
                                    buf[1] = 0;
                                    // The text is cut to fit the one-byte length field, which can
                                    // drop the end of the long comment.
                                    commentBytes = FitCommentLength(commentBytes);
                                    buf[2] = (byte)commentBytes.Length;
                                    buf[3] = 4;	//字體類型
                                    WriteMsg(fp, buf, commentBytes);
                                    varCount++;
                                }
                            }
                        }
                    }
                }
                else               
                {
                    SaveVarCmt(szFilename);
                }
            }
            fp.WriteByte(endMarker[0]);
            fp.WriteByte(endMarker[1]);
            fp.Close();
            Ladder.EditDirty = false;
        }
        private void SaveVarCmt(string szFilename)
        {
            // FileMode.Create replaces an existing .lc file. The writer and Openfile's reader both
            // use the default UTF-8 encoding.
            FileStream fp = new FileStream(szFilename, FileMode.Create);
            StreamWriter fs = new StreamWriter(fp);
            List<List<Cell>> allCellList = CellComment.GetAllCellList();
            foreach (List<Cell> pTempCellList in allCellList)
            {
                if (pTempCellList != null)
                {
                    foreach (Cell pCell in pTempCellList)
                    {
                        // Only non-empty entries are written, converted to Traditional Chinese, in
                        // the same <name><short><long> form that Openfile parses.
                        if (!string.IsNullOrEmpty(pCell.ShortComment) || !string.IsNullOrEmpty(pCell.LongComment))
                        {
                            pCell.ShortComment = Strings.StrConv(pCell.ShortComment, VbStrConv.TraditionalChinese, 1033);
                            pCell.LongComment = Strings.StrConv(pCell.LongComment, VbStrConv.TraditionalChinese, 1033);
                            fs.WriteLine("<" + pCell.Name + "><" + pCell.ShortComment + "><" + pCell.LongComment + ">");
                        }
                    }
                }
            }
            fs.Close();
        }

        private string ShowSaveFileDialogToGetFileName(String filter)
        {
            saveFileDialog.Filter = filter;
            // Returns an empty string when the dialog is cancelled, and callers test Length == 0
            // to stop.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {  // 取得檔名
                return saveFileDialog.FileName;
            }
            return "";
        }
        private bool SaveFile()
        {
            string filename = "";

            // 讀取檔案不成功情況下, 檔名為預設Mlc0.lad為防止使用者更新種類
            if (EditFilename == "Mlc0.lad")
            {
                // The default name Mlc0.lad asks for a real file name; any other name is saved in
                // place.
                filename = ShowSaveFileDialogToGetFileName("ladder|*.lad");
            }
            else
            {
                filename = EditFilename;
            }

            if (filename.Length == 0)
            {
                return false;
            }

            // A failed save is logged and returns false, leaving EditFilename, the title, the
            // dirty flag and the undo history as they were.
            try
            {
                SaveFile(filename);
                m_HistoryLog.WriteHistory("Save File:" + saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Save File Exception:" + ex.ToString());

                return false;
            }

            EditFilename = filename;
            SetTitle();
            // Entry 0 of ProgramNameList gets the saved file's name before the tree is reloaded.
            Ladder.ProgramNameList[0] = Path.GetFileName(EditFilename);
            m_FileManageTreeView.ReloadProgramNodes(false);

            UndoRedoAPI.ClearAll();

            sbCmdUndo.Enabled = false;
            menuItemE9.Enabled = false;
            sbCmdRedo.Enabled = false;
            menuItemE11.Enabled = false;

            return true;
        }
        private void CmdSaveFileClick(object sender, System.EventArgs e)
        {
            string msg = "";
            if (SaveFile())
            {
                // 儲存後, 顯示檔案編譯是否成功
                bool bResult = SyntaxCheckLadder(true, ref msg) ;
                if (!bResult)
                {
                    MessageBox.Show(ResourcesManager.GetString("SystemString16") + ": " +  msg);
                }
            }
        }

        private void CmdSaveAsFileClick(object Sender, System.EventArgs e)
        {
            string msg = "";
            // FilterIndex is 1-based: 1 embeds variable comments in the ladder file, 2 leaves them
            // out, and 3 writes them to a separate .lc file.
            string filename = ShowSaveFileDialogToGetFileName("Ladder file (*.lad)|*.lad|"  // 原本格式 含變數注解
                                           + "Ladder file without variable comments (*.lad)|*.lad|" // 原本格式 不含變數注解
                                           + "Separated ladder and variable comments file (*.lad)|*.lad"); // 新格式
            if (filename.Length == 0)
            {
                return;
            }
            try
            {
                // Answering No to SystemString3 calls deleteAllComment before saving. Answering No
                // to SystemString12 forces FilterIndex 2, so no variable comments are written
                // whatever filter was chosen.
                if (MessageBox.Show(ResourcesManager.GetString("SystemString3"), "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    deleteAllComment();
                }
                if (MessageBox.Show(ResourcesManager.GetString("SystemString12"), "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    saveFileDialog.FilterIndex = 2;
                }

                if (saveFileDialog.FilterIndex == 2)
                {
                    SaveFile(filename, false);
                }
                else if (saveFileDialog.FilterIndex == 3)
                {
                    SaveFile(filename, true, false);
                }
                else
                {
                    SaveFile(filename);
                }
                m_HistoryLog.WriteHistory("Save As File:" + filename);
            }
            catch (Exception ex)
            {
                m_HistoryLog.WriteHistory("Save As File Exception:" + ex.ToString());

                return;
            }

            // These steps run only after a successful save, because an exception returns early.
            EditFilename = filename;
            Ladder.ProgramNameList[0] = Path.GetFileName(EditFilename);
            UndoRedoAPI.ClearAll();

            sbCmdUndo.Enabled = false;
            menuItemE9.Enabled = false;
            sbCmdRedo.Enabled = false;
            menuItemE11.Enabled = false;

            // 儲存後, 顯示檔案編譯是否成功
            bool bResult = SyntaxCheckLadder(true, ref msg);
            if (!bResult)
            {
                MessageBox.Show(ResourcesManager.GetString("SystemString16") + ": " + msg);
            }

            // The saved file is read back through Openfile, so the views show what was written,
            // including comments converted to Traditional Chinese.
            m_CellCommentView?.Clear();            
            m_CellPosListView.Clear();
            Openfile(EditFilename);
        }
        #region 關閉檔案
        private void CmdCloseFileClick(object Sender, System.EventArgs e)
        {
            // Choosing Cancel in the unsaved-changes prompt keeps the file open. Otherwise
            // CreateNewFile replaces the ladder and the views and undo/redo history are cleared.
            // Exceptions are only logged.
            if (CheckEditDirty() != DialogResult.Cancel)
            {
                try
                {
                    m_HistoryLog.WriteHistory("Close File");
                    CreateNewFile();
                    m_CellCommentView?.Clear();
                    m_CellPosListView.Clear();
                    UndoRedoAPI.ClearAll();
                    sbCmdUndo.Enabled = false;
                    menuItemE9.Enabled = false;
                    sbCmdRedo.Enabled = false;
                    menuItemE11.Enabled = false;
                }
                catch (Exception ex)
                {
                    m_HistoryLog.WriteHistory("Close File Exception:" + ex.ToString());
                }
            }
        }
        #endregion
    }
}
