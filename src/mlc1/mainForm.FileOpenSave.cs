/*
 * Loads, saves and resets the ladder program that the editor holds in Ladder.Data, and keeps the
 * recent-files list. On disk a ladder file is a run of 40-byte records followed by the two bytes
 * 0x00 0xFE. A record is either raw cell data or a text record carrying a comment, a version
 * string or a variable comment. Openfile reads the records into TCellNode entries and passes each
 * adjacent pair through AutoFix. It then decodes the comment text and loads the variable comments,
 * either from a sibling .lc text file or from the embedded records. SaveFile writes the same
 * layout back, and the command handlers wrap these calls with dirty checks, logging and undo/redo
 * reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using mlc2;
using mlc2.Units;
using LanguageTool;
using AppDB;
using CalculateClass;
using DataTableClass;
using System.Collections;

using System.Security.Principal;
using Microsoft.Win32;

namespace mlc1
{
  public partial class mainForm : Form
  {

    #region 新檔案存檔

    /// <summary>
    /// 主要函式1
    /// </summary>
    public void CreateNewFile()
    {
      Ladder.Data.Clear();
      CellComment.Clear();
      InsertEOFLine();
      // CmdSaveFileClick treats the name Mlc0.lad as a file that has never been saved, so the next
      // plain Save goes through the Save dialog.
      EditFilename = "Mlc0.lad";
      EditCommentFilename = "Mlc0.lc";
      this.Text = ResourcesManager.GetString("SystemString1") + EditFilename;
      Ladder.ReloadProgramList("Mlc0.lad");
      m_FileManageTreeView.ReloadProgramNodes(true);
      FireProgramChanged("Mlc0.lad", false);
      Ladder.EditDirty = false;


    }

   

    /// <summary>
    /// 新檔案(EVENT)
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public void CmdNewFileClick(object Sender, EventArgs e)
    {
      // Simulation is stopped before the dirty check, so it is already stopped even when the user
      // cancels.
      SimuStop();

      // When CheckEditDirty returns Cancel, nothing is cleared and the current program stays as it
      // is.
      if (CheckEditDirty() != DialogResult.Cancel)
      {
        try
        {
          m_HistoryLog.WriteHistory("Create New File");

          CreateNewFile();
          // The undo history refers to the program that was just discarded, so it is emptied and
          // the four undo/redo controls are disabled to match.
          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;

          if (m_CellCommentView != null)
          {
            m_CellCommentView.Clear();
          }
          
          ClearListViewDetail();
        }
        catch (Exception ee)
        {
          // Exceptions are only written to the history log. Steps of CreateNewFile that ran before
          // the failure are not rolled back.
          m_HistoryLog.WriteHistory("Create New File Exception:" + ee.ToString());
        }
      }
    }
    #endregion
    /// <summary>
    /// Decodes each byte[] entry in place into a string using the encoding named by Lang. Null
    /// entries, which Openfile uses for empty comments, stay null, so positions keep lining up with
    /// the comment nodes.
    /// </summary>
    private void Byte2Str(ArrayList allComment, string Lang)
		{
			for(int i = 0; i < allComment.Count;i++)
			{
				if(allComment[i] != null)
				{
					byte[] dat = (byte[])allComment[i];	
					allComment[i] = Encoding.GetEncoding(Lang).GetString(dat,0,dat.Length);
				}
			}
		}
    /// <summary>
    /// Runs StrConv with Conv over every non-null string entry in place. Entries must already be
    /// strings, so Byte2Str has to run first.
    /// </summary>
    private void ConvLang(ArrayList allComment, Microsoft.VisualBasic.VbStrConv Conv)
		{
			for(int i = 0; i < allComment.Count;i++)
			{
				if(allComment[i] != null)
				{
          allComment[i] = Microsoft.VisualBasic.Strings.StrConv((string)(allComment[i]), Conv, 9);
				}
			}
		}
    /// <summary>
    /// Repairs one adjacent pair of nodes and returns a mask: 1 means N1's mlcbuf changed and 2
    /// means N2's changed. If exactly one node is a comment, the other node gets AutoFixOneLine
    /// plus a cleanup of the side that faces the comment. If neither is a comment, both get
    /// AutoFixOneLine. Two comments return 0.
    /// </summary>
    private byte AutoFix(ref TCellNode N1,ref TCellNode N2)
		{
			byte fix = 0;
			// Example: a comment followed by a cell whose slot byte 0 is 0x0F. AutoFixOneLine
			// clears bits 2 and 3, leaving 0x03. RemoveUp then masks with 10, leaving 0x02, and
			// the result is 2.
			if((N1.fComment)&&(!N2.fComment))
			{
				fix = AutoFixOneLine(ref N2.mlcbuf)?(byte)2:(byte)0;
				fix |= RemoveUp(ref N2.mlcbuf)?(byte)2:(byte)0;
			}
			else
			{
        if ((!N1.fComment) && (N2.fComment))
        {
          fix = AutoFixOneLine(ref N1.mlcbuf) ? (byte)1 : (byte)0;
          fix |= RemoveDown(ref N1.mlcbuf) ? (byte)1 : (byte)0;
        }
        else
        {
          if ((!N1.fComment) && (!N2.fComment))
          {
            fix |= AutoFixOneLine(ref N1.mlcbuf) ? (byte)1 : (byte)0;
            fix |= AutoFixOneLine(ref N2.mlcbuf) ? (byte)2 : (byte)0;
          }
        }
			}
			return fix;
		}
    /// <summary>
    /// Masks the flag byte of every 4-byte slot down to bits 0 and 2 (mask 5) and reports whether
    /// any byte changed. Example: 0x0F becomes 0x05 and the method returns true.
    /// </summary>
    private bool RemoveDown(ref byte[] L)
		{
			bool fix= false;
			for(int i = 0;i <= 36;i+=4)
			{
        MLCOP mlc = mlc2.Units.mlc2.Mapmlcop(L[i + 1]);
				byte x = (byte)(L[i] & 5);
				if(x != L[i])
				{
					L[i] = x;
					fix = true;
				}
				// An entry whose Mapmlcop result has bicell 1 occupies two slots. The extra step
				// skips its second slot, whose flag byte is left untouched.
				if(mlc.bicell == 1)
					i+=4; //double cell

			}
			return fix;
		}
    /// <summary>
    /// Mirrors RemoveDown but keeps bits 1 and 3 (mask 10). Example: 0x0F becomes 0x0A.
    /// </summary>
    private bool RemoveUp(ref byte[] L)
		{
			bool fix= false;
			for(int i = 0;i <= 36;i+=4)
			{
        MLCOP mlc = mlc2.Units.mlc2.Mapmlcop(L[i + 1]);
				byte x = (byte)(L[i] & 10);
				if(x != L[i])
				{
					L[i] = x;
					fix = true;
				}
				if(mlc.bicell == 1)
					i+=4; //double cell

			}
			return fix;
		}
    /// <summary>
    /// Makes flag bits agree across each slot boundary in one line. Bits 0 and 1 of a slot must
    /// match bits 2 and 3 of the following slot, and any mismatched pair is cleared on both sides.
    /// The first slot may not carry bits 2 or 3, and the last slot may not carry bits 0 or 1.
    /// </summary>
    private bool AutoFixOneLine(ref byte[] L)
		{
			bool fix= false;
			if((L[0]  & 12)  != 0)
			{
				L[0] = (byte)(L[0] & 3);
				fix = true;
			}
			for(int i =0;i <= 36;i+=4)
			{
        // For a two-slot entry, the following slot starts 8 bytes further on rather than 4, so the
        // comparison reads L[i + 8].
        if (mlc2.Units.mlc2.Mapmlcop(L[i + 1]).bicell == 1) //2 cell command
				{
					if(i < 32 )
					{
						// Example: L[0] = 1 and L[8] = 0. Bit 0 is set on the left but bit 2 is
						// clear on the right, so L[0] becomes 0. Bit 2 of L[8] is cleared too,
						// although it is already clear.
						if((((L[i] & 1) == 0) != ((L[i + 8]  & 4) == 0)))
						{
							L[i] = (byte)(L[i] & 14);
							L[i+8] = (byte)(L[i+8] & 11);
							fix = true;
						}
						if((((L[i] & 2) == 0) != ((L[i + 8]  & 8) == 0)))
						{
							L[i] = (byte)(L[i] & 13);
							L[i+8] = (byte)(L[i+8] & 7);
							fix = true;
						}
					}
					else
					{
						// A two-slot entry starting at 32, or a single slot at 36, ends the line.
						// It has no right neighbour, so bits 0 and 1 are dropped.
						if((L[i]  & 3) != 0)
						{
							L[i] = (byte)(L[i] & 12);
							fix = true;
						}
					}
					i+=4;
				}
				else
				{
					if(i < 36 )
					{
						if((((L[i] & 1) == 0) != ((L[i + 4]  & 4) == 0)))
						{
							L[i] = (byte)(L[i] & 14);
							L[i+4] = (byte)(L[i+4] & 11);
							fix = true;
						}
						if((((L[i] & 2) == 0) != ((L[i + 4]  & 8) == 0)))
						{
							L[i] = (byte)(L[i] & 13);
							L[i+4] = (byte)(L[i+4] & 7);
							fix = true;
						}
					}
					else
					{
						if((L[i]  & 3) != 0)
						{
							L[i] = (byte)(L[i] & 12);
							fix = true;
						}
					}
				}

			}
			return fix;
		}
    /// <summary>
    /// Rebuilds the flag bytes of two stacked lines, L1 above L2, into zeroed copies fL1 and fL2.
    /// Only bits that the checks below accept are carried over, and they are then copied back.
    /// Second slots of two-slot entries are skipped in both passes. The return value uses the
    /// AutoFix mask convention: 1 for L1, 2 for L2.
    /// </summary>
    private byte AutoFixTwoLine(ref byte[] L1,ref byte[] L2)
		{
			bool Cell1 = false;
			bool Cell2 = false;

			byte [] fL1 = new byte[40];
			byte [] fL2 = new byte[40];
			for(int i = 0;i <= 36;i+=4)
			{
				fL1[i]=0;
				fL2[i]=0;
			}
			for(int i = 0;i <= 36;i+=4)
			{
        MLCOP op1 = mlc2.Units.mlc2.Mapmlcop(L1[i + 1]);
        MLCOP op2 = mlc2.Units.mlc2.Mapmlcop(L2[i + 1]);

				// L1 keeps only bits 0 and 2 and L2 keeps only bits 1 and 3 unconditionally. The
				// remaining bits survive only when the matching bit is present in the other line.
				if(!Cell1) 
				{
					fL1[i] |= (byte)(L1[i] & 5);
				}
				if(!Cell2)
				{
					fL2[i] |= (byte)(L2[i] & 10);
				}
				// Bit 3 of L1 and bit 2 of L2 are kept only as a pair, and only when neither line
				// is inside a two-slot entry at this slot.
				if(((!Cell1)&&(!Cell2))&&((L1[i] & 8)!=0)&&((L2[i] & 4)!=0))
				{
					fL1[i] |= 8;
					fL2[i] |= 4;
				}
				if((!Cell1)&&(!Cell2))
				{
					if((op1.bicell != 1 )&&(op2.bicell != 1)&&(((L1[i] & 2)!=0)&&((L2[i] & 1)!=0)))
					{
						fL1[i] |= 2;
						fL2[i] |= 1;
					}
				}
				else
				{
					if((Cell1)&&(!Cell2))
					{
						if((op2.bicell != 1)&&((L1[i-4] & 1)!=0)&&((L2[i] & 1)!=0))
						{
							fL1[i-4] |= 2;
							fL2[i] |= 1;
						}
					}
					else if((!Cell1)&&(Cell2 != false))
					{
						if((op1.bicell != 1)&&((L1[i] & 1)!=0)&&((L2[i-4] & 1)!=0))
						{
							fL1[i] |= 2;
							fL2[i-4] |= 1;
						}
					}
					else if(Cell1)
					{
						if((Cell2)&&((L1[i-4] & 1)!=0) && ((L2[i-4] & 1)!= 0))
						{
							fL1[i-4] |= 2;
							fL2[i-4] |= 1;
						}
					}
				}
				// Cell1 and Cell2 are true exactly while the loop is on the second slot of a
				// two-slot entry. They flip back to false on the slot after that.
				if(Cell1 == true) Cell1 = false; else if(op1.bicell == 1) Cell1 = true;
				if(Cell2 == true) Cell2 = false; else if(op2.bicell == 1) Cell2 = true;
			}
			byte fIX = 0;

			Cell2 = Cell1 = false;
			// The two-slot state is tracked again from the start, so second slots keep their
			// original bytes and only first or single slots are overwritten.
			for(int i = 0;i <= 36;i+=4)
			{
				MLCOP op1 = mlc2.Units.mlc2.Mapmlcop(L1[i + 1]);
				MLCOP op2 = mlc2.Units.mlc2.Mapmlcop(L2[i + 1]);
				if(!Cell1)
				{
					if(L1[i] != fL1[i])
					{
						L1[i] = fL1[i];
						fIX |= 1;
					}
					if(op1.bicell == 1) Cell1 = true;
				}
				else
					Cell1 = false;
				if(!Cell2)
				{
					if(L2[i] != fL2[i])
					{
						L2[i] = fL2[i];
						fIX |= 2;
					}
					if(op2.bicell == 1) Cell2 = true;
				}
				else
					Cell2 = false;
			}
			return fIX;
		}

    /// <summary>
    /// Rebuilds Ladder.Data and CellComment from the ladder file, repairing each node pair as it is
    /// read. It then decodes comment text and loads variable comments, either from a sibling .lc
    /// file or from the embedded type-4 records. Finally it refreshes the program list, the tree
    /// view and the recent-files list, and warns when the file carries a newer version number than
    /// LadVer.
    /// </summary>
    public void Openfile(string filename)
    {
      TCellNode N;
      byte[] buf = new byte[40];
      bool bBig5 = true;
      ArrayList COMMENTBUFall = new ArrayList();
      ArrayList VCCOMMENTBUFall = new ArrayList();
      int _tmpLadVer = 0; 

      Ladder.Data.Clear();
      CellComment.Clear();
      FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
      // Integer division drops the two-byte 0x00 0xFE trailer that SaveFile appends. Example: 10
      // records plus the trailer is 402 bytes, and 402 / 40 = 10.
      int cnt = (int)(fs.Length / 40);
     
      // 自動修正資訊
      List<int> AutoFixLines = new List<int>();

      while (cnt > 0)
			{
				fs.Read(buf,0,buf.Length); cnt--; 
				// A record is treated as text when byte 1 is zero and byte 3 is non-zero. Byte 2
				// holds the text length and byte 3 holds the record kind.
				if((buf[1] ==0)&&(buf[3] !=0))
				{
					MemoryStream mem;
					mem = new MemoryStream();
					byte HD = (byte)buf[3];
					int AC = (int)buf[2];
					byte[] Cbuf = null;
					mem.Position=0;
					// Text bytes sit only at offsets where offset % 4 is 2 or 3. They start at 6
					// in the first record (18 bytes) and at 2 in each following record (20 bytes).
					// Example: AC = 25 puts 18 bytes in this record and 7 in the next.
					int j = 6;
					for(int i=1;i<=AC;i++)
					{
						mem.WriteByte(buf[j]);
						if((j % 4)==3)
						{
							j = j+ 3;
						}
						else
							j = j+ 1;
						// Continuation records are pulled in here and counted against cnt, so the
						// outer loop never treats them as separate records.
						if((i < AC)&&(j==42))
						{
							fs.Read(buf,0,buf.Length); cnt--;
							j=2;
						}
					}
					Cbuf = new byte[AC];
					mem.Position = 0;
					mem.Read(Cbuf,0,AC);
					switch(HD)
					{
						case 1:
							case 3:		//註解
							N = new TCellNode();
							N.mlcbuf = new byte[40];
							N.fComment = true;
							N.CommentType = (byte)HD;
							N.Comment = "";
							for(int i = 0;i<40;i++)
								N.mlcbuf[i] = 0;
							// An empty comment still adds a null entry, which keeps COMMENTBUFall
							// in the same order as the comment nodes.
							if(AC == 0)
							{
								N.Comment = "";
								COMMENTBUFall.Add(null);
							}
							else
							{
								COMMENTBUFall.Add(Cbuf);
							}
							Ladder.Data.Add(N);
							break;
						case 2:		// LAD編輯器版本代碼
							char[] splitter = {'\t'};
							try
							{
								// The version is the first tab-separated field, decoded with the
								// system default code page. A record that does not parse leaves
								// _tmpLadVer at 0.
								_tmpLadVer = Convert.ToInt32( Encoding.GetEncoding( 0 ).GetString( Cbuf, 0, Cbuf.Length ).Split( splitter )[ 0 ] );
							}
							catch{}
							break;
						case 4:		// 變數註解
							// Variable-comment records create no node. They are only collected for
							// the fallback applied after the .lc check.
							VCCOMMENTBUFall.Add(Cbuf);
							break;
					}
				}
				else
				{
					//IO Data
					N = new TCellNode();
					// A cell record is copied byte for byte into a fresh buffer, so the next
					// fs.Read cannot overwrite it.
					N.mlcbuf = new byte[40];
					N.fComment = false;
          N.CommentType = 0;
					for(int i = 0;i<40;i++)
						N.mlcbuf[i] = buf[i];
						Ladder.Data.Add(N);
				}
				// The last two nodes are repaired after every record, including type-2 and type-4
				// records that added nothing. For that reason the reported line numbers are
				// deduplicated.
				if(Ladder.Data.Count > 1)
				{
          TCellNode N1 = (TCellNode)Ladder.Data[Ladder.Data.Count - 2];
          TCellNode N2 = (TCellNode)Ladder.Data[Ladder.Data.Count - 1];
					byte singleval = AutoFix(ref N1, ref N2);
          Ladder.Data[Ladder.Data.Count - 2] = N1;
          Ladder.Data[Ladder.Data.Count - 1] = N2;
					if((singleval & 1) != 0)
					{
            if (!AutoFixLines.Contains(Ladder.Data.Count - 1))
							AutoFixLines.Add(Ladder.Data.Count - 1);
					}
					if((singleval & 2) != 0)
					{
            if (!AutoFixLines.Contains(Ladder.Data.Count))
							AutoFixLines.Add(Ladder.Data.Count);
					}
				}
			}
			fs.Close();
			Ladder.EditDirty = false;
			if(AutoFixLines.Count > 0)
			{
				Ladder.EditDirty = true;
				string strwarnmsg = "";
				// All numbers except the last are joined with ", " and the last one is appended
				// without a separator. Example: [3, 7] gives "3, 7".
				for(int i = 0;i < AutoFixLines.Count-1;i++)
				{
					strwarnmsg = string.Format("{0}{1}, ", strwarnmsg, AutoFixLines[i]);
				}
                MessageBox.Show(string.Format("{0}: {1}{2}", ResourcesManager.GetString("SystemString11"), strwarnmsg,AutoFixLines[AutoFixLines.Count - 1]), ResourcesManager.GetString("File_Open"));
			}
			if((COMMENTBUFall.Count >0 )||(VCCOMMENTBUFall.Count > 0))
				  //用正體顯示Ladder comment時，優先考慮vcComment是不是正體；
					//用簡體顯示Ladder comment時，優先考慮Ladder comment是不是簡體；
					//目前先以ladder comment為準
			{
				// A checked menuItem3 or menuItem4 forces the choice. Otherwise
				// GetCommentEncodingType on the ladder comments decides: 1 picks Big5 and -1 picks
				// GB2312. A result of 0 picks Big5 unless the variable comments return a negative
				// value. With no ladder comments and neither item checked, bBig5 stays true.
				if(menuItem3.Checked)
					bBig5 = true;
				else if(menuItem4.Checked)
					bBig5 = false;
				else
				{
					if(COMMENTBUFall.Count > 0)

					{
						int y = GetCommentEncodingType(COMMENTBUFall);
						switch(y)
						{
							case 1:
								bBig5 = true;
								break;
							case 0:
								bBig5 = true;
								if(VCCOMMENTBUFall.Count > 0)
								{
									y = GetCommentEncodingType(VCCOMMENTBUFall);
									if(y < 0)
									{
										bBig5 = false;
									}
								}
								break;
							case -1:
								bBig5 = false;
								break;
						}
					}
				}

				if(bBig5)

				{
					// The variable comments are decoded to strings before any conversion, because
					// ConvLang casts each entry to string.
					Byte2Str(VCCOMMENTBUFall,"big5");	//先抓VC Comment會比較順
					// A UI culture name containing TW keeps traditional text, and one containing
					// CHS converts to simplified text. Any other culture is handled like TW.
					if(System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
						CommentCHT(COMMENTBUFall);
					else if(System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
					{
						CommentCTtoCS(COMMENTBUFall);
						ConvLang(VCCOMMENTBUFall,Microsoft.VisualBasic.VbStrConv.SimplifiedChinese);
					}
					else
						CommentCHT(COMMENTBUFall);
				}
				else
				{
					Byte2Str(VCCOMMENTBUFall,"GB2312");	//先抓VC Comment會比較順
					if(System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("TW") >= 0)
					{	
						CommentCStoCT(COMMENTBUFall);
						ConvLang(VCCOMMENTBUFall,Microsoft.VisualBasic.VbStrConv.TraditionalChinese);
					}
					else if(System.Globalization.CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
						CommentCHS(COMMENTBUFall);
					else
						CommentCHS(COMMENTBUFall);
				}
			}
      


      EditFilename = filename;
      this.Text = ResourcesManager.GetString("SystemString1") + EditFilename;

      // Cell comment view refreshing is suspended while every line's comments are added, and is
      // enabled again once loading is complete.
      m_CellCommentView.bRefreshEnable = false;
      for (int i = 0; i < Ladder.Data.Count; i++)
      {
        AddCellCommentOnLine(i);
      }
      // The .lc file shares the ladder file's directory and base name. Example: D:\p\a.lad maps to
      // D:\p\a.lc.
      EditCommentFilename = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".lc");
      if (File.Exists(EditCommentFilename))
      {

        fs = new FileStream(EditCommentFilename, FileMode.Open, FileAccess.Read);
        StreamReader sr = new StreamReader(fs);
        while (!sr.EndOfStream)
        {
          try
          {
            string s = sr.ReadLine();
            // Each line has the form <Name><Short><Long>. Example: "<X0><start><main start
            // button>" gives Name X0, Short start and Long "main start button". A line that does
            // not fit this shape throws and is skipped silently.
            string Name = s.Substring(s.IndexOf("<") + 1, s.IndexOf("><") - s.IndexOf("<") - 1);
            s = s.Substring(s.IndexOf(">") + 1);
            string ShortComment = s.Substring(s.IndexOf("<") + 1, s.IndexOf("><") - s.IndexOf("<") - 1);
            s = s.Substring(s.IndexOf(">") + 1);
            string LongComment = s.Substring(s.IndexOf("<") + 1, s.LastIndexOf(">") - s.IndexOf("<") - 1);
            CellComment.EditCellComment(Name, ShortComment, LongComment);
          }
          catch (Exception)
          {
          }
        }
        sr.Close();
      }
      else
      {
        // Without a .lc file, the embedded variable comments are split on tabs, and only entries
        // with exactly three fields are applied.
        foreach (string data in VCCOMMENTBUFall)
        {
          char[] splitter ={ '\t' };
          string[] items = data.Split(splitter);
          if (items.Length == 3)
          {
            CellComment.EditCellComment(items[0], items[1], items[2]);
          }
        }
      }
      fs.Close();


      m_CellCommentView.bRefreshEnable = true;
      Ladder.ReloadProgramList(Path.GetFileName(filename));
      m_FileManageTreeView.ReloadProgramNodes(true);
      FireProgramChanged(Path.GetFileName(filename), false);

      AddRecentFiles(filename);
      RefreshRecentFiles();

	    // _tmpLadVer stays 0 when no version record was read, so files without one never trigger
	    // this warning.
	    if ( _tmpLadVer > LadVer )
			    System.Windows.Forms.MessageBox.Show( "Your ladder file is edited by a newer version editor, some functions may not work correctly.\nPlease update your ladder editor.", "Open File" );
    }

    #region 開檔案
    /// <summary>
    /// 1
    /// </summary>
    private void OpenfileByUser(string filename)
    {

      // A Cancel from CheckEditDirty leaves the current program loaded. If Openfile throws, the
      // exception is only logged, and whatever had been read into Ladder by then remains.
      if (CheckEditDirty() != DialogResult.Cancel)
      {
        try
        {
          m_HistoryLog.WriteHistory("Open File:" + filename);

          if (m_CellCommentView != null)
          {
            m_CellCommentView.Clear();
          }
          ClearListViewDetail();
          // The comment view and detail list are cleared before Openfile, because Openfile refills
          // the comments line by line.
          Openfile(filename);
          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;
        }
        catch (Exception ee)
        {
          m_HistoryLog.WriteHistory("Open File Exception:" + ee.ToString());
        }

      }

    }

    #region Recent Files Manage

    /// <summary>
    /// 讀取最近開過的檔案
    /// </summary>
    private List<string> ReadRecentFiles()
    {
      // Reads the values named "0" to RECENT_FILES_COUNT - 1 under the current user's RecentFiles
      // subkey, skipping missing values. Any registry error yields whatever was read before it,
      // possibly an empty list.
      List<string> recentFiles = new List<string>(RECENT_FILES_COUNT);
      try
      {
        RegistryKey recentFileKey = Registry.CurrentUser.OpenSubKey(@"Software\Calleno\MLCEdit\RecentFiles");
        if (recentFileKey != null)
        {
          for (int index = 0; index < RECENT_FILES_COUNT; index++)
          {
            object file = recentFileKey.GetValue(index.ToString());
            if (file != null)
            {
              recentFiles.Add(file.ToString());
            }
          }
        }
      }
      catch
      {
      }

      return recentFiles;
    }

    private void AddRecentFiles(string filename)
    {
      // Moves filename to value "0" and shifts the older entries down, keeping at most
      // RECENT_FILES_COUNT. Example with 4 slots and [a, b, c, d]: opening c writes c, a, b, d;
      // opening e writes e, a, b, c and drops d.
      List<string> recentFiles = ReadRecentFiles();

      int index = recentFiles.IndexOf(filename);
      if (index >= 0)
      {
        recentFiles.RemoveAt(index);
      }

      try
      {

        RegistryKey recentFileKey = Registry.CurrentUser.CreateSubKey(@"Software\Calleno\MLCEdit\RecentFiles");
        recentFileKey.SetValue("0", filename);
        for (int i = 1; (i <= recentFiles.Count) && (i <= RECENT_FILES_COUNT - 1); i++)
        {
          recentFileKey.SetValue(i.ToString(), recentFiles[i - 1]);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    ///  更新Recent Files Menu
    /// </summary>
    private void RefreshRecentFiles()
    {
      // The menu is rebuilt from the registry on every call, so it always reflects the order
      // AddRecentFiles stored.
      menuItemRecentFiles.MenuItems.Clear();

      List<string> recentFiles = ReadRecentFiles();
      for (int i = 0; i < recentFiles.Count; i++)
      {
        MenuItem item = new MenuItem();
        item.Text = recentFiles[i];
        item.Click += new EventHandler(RecentFileMenuItem_Click);
        menuItemRecentFiles.MenuItems.Add(item);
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
      MenuItem item = sender as MenuItem;
      // The menu text is the full path stored in the registry, so it can be opened directly.
      OpenfileByUser(item.Text);
    }

    #endregion

    /// <summary>
    /// 2
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public void CmdOpenFileClick(object Sender, EventArgs e)
    {
      //Open File
      openFileDialog.Filter = "ladder|*.lad";
      // This only presets the dialog's suggested file name.
      openFileDialog.FileName = "CNC.LAD";
      //讓Simulation停止運作後再執行此段
      SimuStop();
      // A cancelled dialog leaves the program unchanged, but the simulation has already been
      // stopped.
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        OpenfileByUser(openFileDialog.FileName);
			}
		}
		/// <summary>
		/// Writes outstring as one or more 40-byte records in the layout Openfile reads. The first
		/// record starts with prefx. Offsets with offset % 4 equal to 0 or 1 are zero, and offsets
		/// 2 and 3 carry text, padded with zeros. Example: a 4-byte head and 25 text bytes give 18
		/// bytes in the first record and 7 plus padding in a second.
		/// </summary>
		private void WriteMsg(FileStream fp,byte[] prefx,byte[] outstring)
		{
			byte[] obuf = new byte[40];
			int j = 0;
			do
			{
				int i = 0;
				if(j == 0)
				{
					for(;i < prefx.Length;i++)
					{
						obuf[i] = prefx[i];
					}
				}
				// j counts text positions, padding included, so the do-while stops once a record's
				// positions reach past the end of outstring. Empty text still writes one record
				// holding just the prefix.
				for(;i < 40;)
				{ 
					if((i % 4)== 0 ||(i % 4) == 1)
						obuf[i] = 0;
					else
					{

						if(j < outstring.Length)
							obuf[i] = outstring[j];
						else
							obuf[i] = 0;
						j++;
					}
					i++;
				}
				fp.Write(obuf,0,obuf.Length);
			}while(j<(outstring.Length));
		}
    /// <summary>
    /// Full save with embedded variable comments in the record format, followed by a history log
    /// entry.
    /// </summary>
    public void SaveFile(string filename)
    {
      SaveFile(filename, true, true);
      m_HistoryLog.WriteHistory("Save File:" + filename);
    }

    public void SaveFile( string filename, bool varcmt )
    {
      // varcmtnewfmt is always true here, so a true varcmt embeds the variable comments as
      // records, and no history entry is written.
      SaveFile( filename, varcmt, true );
    }

    /// <summary>
    /// 存檔，若varcmt為true，表示包含varcmt
    /// </summary>
    /// <param name="filename">檔名</param>
    /// <param name="varcmt"></param>
    public void SaveFile(string filename, bool varcmt, bool varcmtnewfmt)
    {
      // Writes every node as one or more 40-byte records. When varcmt is set, it adds variable
      // comments either as type-2 and type-4 records or as a separate .LC text file. The 0x00 0xFE
      // trailer is written last.
      FileStream fs;
      byte[] obuf = new byte[40];
      byte[] eol = new byte[2];
      eol[0] = 0;
      eol[1] = 0xfe;

      fs = new FileStream(filename, FileMode.Create);
      ArrayList allComment = new ArrayList();
      // All comment texts are gathered first and converted in one ArrayListCStoCT call. The loop
      // below then consumes them from the front, in the same order as the comment nodes.
      for (int i = 0; i < Ladder.Data.Count; i++)
      {
        TCellNode ladderdata = (TCellNode)Ladder.Data[i];
        if (ladderdata.fComment)
        {
          allComment.Add(ladderdata.Comment);
        }
      }
      if (allComment.Count > 0)
      {
        allComment = ArrayListCStoCT(allComment);
      }
      for (int i = 0; i < Ladder.Data.Count; i++)
      {
        TCellNode ladderdata = (TCellNode)Ladder.Data[i];
        if (ladderdata.fComment)
        {
          byte[] testbyte;
          testbyte = System.Text.Encoding.GetEncoding("Big5").GetBytes((string)allComment[0]);
          // The length must fit in the single byte obuf[2], so the text is cut to 255 bytes.
          if (testbyte.Length > 255)
            Array.Resize(ref testbyte, 255);
          allComment.RemoveAt(0);
          for (int j=0; j < 40; j++)
            obuf[j] = 0;
          
          obuf[2] = (byte)testbyte.Length;
          obuf[3] = (byte)ladderdata.CommentType;
          if (testbyte.Length == 0)
          {
            fs.Write(obuf, 0, obuf.Length);
          }
          else
          {
            // This uses the same offset pattern as WriteMsg: 6, 7, 10, 11 and so on up to 39 in
            // the first record, then 2, 3, 6, 7 and so on in later records.
            int l = 6;
            for (int ii = 0; ii < testbyte.Length; ii++)
            {
              obuf[l] = testbyte[ii];
              if ((l % 4) == 3)
              {
                l = l + 3;
              }
              else
                l = l + 1;

              // After offset 39, l becomes 42, so the full record is flushed and the next one
              // starts at offset 2.
              if (l > 40)
              {
                l = 2;
                fs.Write(obuf, 0, obuf.Length);
                for (int kkk = 0; kkk <= 39; kkk++)
                {
                  obuf[kkk] = 0;
                }
              }
            }
            // l == 2 means the text exactly filled the last record, which was already written.
            // Example: 18 bytes fill the first record and no empty record follows.
            if (l != 2)
            {
              fs.Write(obuf, 0, obuf.Length);
            }
          }
        }
        else
        {
          // Cell nodes are written unchanged, including any repairs AutoFix made when the file was
          // read.
          for (int j = 0; j < 40; j++)
            obuf[j] = ladderdata.mlcbuf[j];
          fs.Write(obuf, 0, obuf.Length);
        }
      }
			// The sibling name keeps everything up to the last dot and appends LC. Example: a.lad
			// becomes a.LC.
			if ( varcmt )
			{
				//5.存檔

				filename = filename.Substring( 0, filename.LastIndexOf( "." ) + 1 ) + "LC";
		
				if ( varcmtnewfmt )
				{
					// Openfile gives a matching .lc file precedence over embedded records, so any
					// existing one is removed for the embedded comments to take effect.
					if ( File.Exists(filename) )
					{
						File.Delete( filename );
					}
					int k = 0;

					List<ArrayList> myAllComment = CellComment.GetAllCellList();
					for ( int i = 0; i < myAllComment.Count; i++ )
					{
						if (myAllComment[i] != null)
						{
							foreach (ListCell klc in myAllComment[ i ])
							{
								bool _bSave = false;
								// Cells whose short and long comments are both null or whitespace
								// are not written.
								if ( ( klc.ShortComment != null ) && ( klc.ShortComment.Trim() != "" ) )
									_bSave = true;
								
								if ( ( klc.LongComment != null ) && ( klc.LongComment.Trim() != "" ) )
									_bSave = true;
								
								if ( _bSave )
								{
									byte[] outstring;
									byte[] head = new byte[4];
									// The type-2 version record goes out only once, just before
									// the first saved variable comment, and holds LadVer followed
									// by a tab and a notice.
									if ( k == 0 )
									{
                    string sVersion = "If you see this message, please upgrade your ladder editor.";
                    outstring = Encoding.GetEncoding( "Big5" ).GetBytes( Convert.ToString( LadVer ) + "\t" + sVersion );
										head[0] = 0; head[1] = 0;
										head[2] = (byte)outstring.Length; //指令本文長度
										head[3] = 2;

										WriteMsg( fs, head, outstring );
									}
                  
                  // The converted text is assigned back onto klc before it is encoded as Big5.
                  klc.ShortComment = Microsoft.VisualBasic.Strings.StrConv(klc.ShortComment, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 1033);
									klc.LongComment = Microsoft.VisualBasic.Strings.StrConv( klc.LongComment, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 1033 );
									outstring = Encoding.GetEncoding( "Big5" ).GetBytes( klc.Name + '\t' + klc.ShortComment + '\t' + klc.LongComment );
									// The single length byte caps a record's text at 255 bytes, so
									// longer entries are truncated.
									if ( outstring.Length > 255 )
										Array.Resize( ref outstring, 255 );
									head[0] = 0; head[1] = 0;
									head[2] = (byte)outstring.Length; //指令本文長度
									head[3] = 4;

									WriteMsg( fs, head, outstring );

									k++;
								}
							}
						}
					}
				}
				else
				{
					// The separate-file format writes <Name><Short><Long> lines that Openfile
					// parses when it finds the .lc file.
					SaveVarCmt( filename );
				}
			}
      // Openfile ignores these two trailing bytes, because it counts only whole 40-byte records.
      fs.WriteByte(eol[0]);
      fs.WriteByte(eol[1]);
      fs.Close();
      
      Ladder.EditDirty = false;
    }
    /// <summary>
    /// Writes one line of the form &lt;Name&gt;&lt;Short&gt;&lt;Long&gt; for each cell that has a
    /// non-empty short or long comment, converted to traditional text. Unlike the embedded format,
    /// whitespace-only comments count as non-empty here.
    /// </summary>
    private void SaveVarCmt( string filename )
    {

      FileStream fs;
      fs = new FileStream(filename, FileMode.Create);
      StreamWriter sw = new StreamWriter(fs);

      List<ArrayList> myAllComment = CellComment.GetAllCellList();
      for ( int i = 0; i < myAllComment.Count; i++ )
      {
        if ( myAllComment[i] != null )
        {
          foreach ( ListCell klc in myAllComment[ i ] )
          {
            if ( ( klc.ShortComment != null && klc.ShortComment.Length > 0 ) || ( klc.LongComment != null && klc.LongComment.Length > 0 ) )
            {
              klc.ShortComment = Microsoft.VisualBasic.Strings.StrConv( klc.ShortComment,Microsoft.VisualBasic.VbStrConv.TraditionalChinese,1033 );
              klc.LongComment = Microsoft.VisualBasic.Strings.StrConv( klc.LongComment, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 1033);
              sw.WriteLine( "<" + klc.Name + "><" + klc.ShortComment + "><" + klc.LongComment + ">" );
            }
          }
        }
      }
      sw.Close();
    }
    #region CmdSaveFileClick
    //儲存檔案
    private void CmdSaveFileClick(object sender, EventArgs e)
    {
      string s = "";

      saveFileDialog.Filter = "ladder|*.lad";

      //讓Simulation停止運作後再執行此段
      SimuStop();

      // Only the default name from CreateNewFile triggers the Save dialog. Any other name is
      // overwritten in place.
      if (EditFilename == "Mlc0.lad")
      {
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
          try
          {
            m_HistoryLog.WriteHistory("Save File:" + saveFileDialog.FileName);

            SaveFile(saveFileDialog.FileName);
            EditFilename = saveFileDialog.FileName;
            // Entry 0 of ProgramNameList is renamed to the saved file, and the tree view is
            // reloaded to show it.
            Ladder.ProgramNameList[0] = Path.GetFileName(EditFilename);
            m_FileManageTreeView.ReloadProgramNodes(false);

            UndoRedoAPI.ClearAll();
            sbCmdUndo.Enabled = false;
            menuItemE9.Enabled = false;
            sbCmdRedo.Enabled = false;
            menuItemE11.Enabled = false;

            // A non-empty string from CompileScience is shown to the user after the file has
            // already been written.
            s = CompileScience();

            if (s.Length > 0)
            {
              MessageBox.Show("已存檔, 但有錯誤產生："+ s);
            }
          }
          catch (Exception ee)
          {
            m_HistoryLog.WriteHistory("Save File Exception:" + ee.ToString());
          }
        }
        this.Text = ResourcesManager.GetString("SystemString1") + EditFilename;
      }
      else
      {
        try
        {
          m_HistoryLog.WriteHistory("Save File:" + EditFilename);

          SaveFile(EditFilename);

          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;

          s = CompileScience();

          if (s.Length > 0)
          {
            MessageBox.Show("已存檔, 但有錯誤產生："+ s);
          }
        }
        catch (Exception ee)
        {
          m_HistoryLog.WriteHistory("Save File Exception:" + ee.ToString());
        }
      }
    }
    #endregion

    #region CmdSaveAsFileClick
    public void CmdSaveAsFileClick(object Sender, EventArgs e)
    {
      string s = "";

      // FilterIndex 1 embeds variable comments as records, 2 omits them, and 3 writes them to a
      // separate .LC file.
      saveFileDialog.Filter = "Ladder file (*.lad)|*.lad|Ladder file without variable comments (*.lad)|*.lad|Separated ladder and variable comments file (*.lad)|*.lad";

      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        try
        {
          m_HistoryLog.WriteHistory("Save As File:" + saveFileDialog.FileName);

          // Answering No runs deleteAllComment and asks a second question. A second No forces
          // FilterIndex 2.
          if (MessageBox.Show(ResourcesManager.GetString("SystemString3"), "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
          {
            //全部的Comment都沒有紀錄
            deleteAllComment();
            //確認是否存成ladder file without variable comments格式
            if (MessageBox.Show(ResourcesManager.GetString("SystemString12"), "", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
              //切換到ladder file with variable comments格式
              saveFileDialog.FilterIndex = 2;
            }
          }

          //決定存檔格式
          if (saveFileDialog.FilterIndex == 2)
          {
            // With varcmt false, no .LC file is deleted or written.
            SaveFile(saveFileDialog.FileName, false);
          }
          else if ( saveFileDialog.FilterIndex == 3 )
          {
            SaveFile( saveFileDialog.FileName, true, false );
          }
          else
          {
            SaveFile(saveFileDialog.FileName);
          }
          EditFilename = saveFileDialog.FileName;
		      this.Text = ResourcesManager.GetString("SystemString1") + EditFilename;
          Ladder.ProgramNameList[0] = Path.GetFileName(EditFilename);

          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;

          s = CompileScience();

          if (s.Length > 0)
          {
            MessageBox.Show("已存檔, 但有錯誤產生："+ s);
          }

          if (m_CellCommentView != null)
          {
            m_CellCommentView.Clear();
          }
          
          ClearListViewDetail();
          // The file just written is reloaded, so the editor shows it as read back from disk,
          // including AutoFix repairs and comment conversions.
          Openfile(EditFilename);
        }
        catch (Exception ee)
        {
          m_HistoryLog.WriteHistory("Save As File Exception:" + ee.ToString());
        }
      }
    }
    #endregion

    #region 關閉檔案
    /// <summary>
    /// 3
    /// </summary>
    /// <param name="Sender"></param>
    /// <param name="e"></param>
    public void CmdCloseFileClick(object Sender, EventArgs e)
    {
      // Closing means resetting to the Mlc0.lad default through CreateNewFile, after the same
      // dirty check used by the New command.
      if (CheckEditDirty() != DialogResult.Cancel)
      {
        try
        {
          m_HistoryLog.WriteHistory("Close File");

          CreateNewFile();
          if (m_CellCommentView != null)
          {
            m_CellCommentView.Clear();
          }
          ClearListViewDetail();
          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;
        }
        catch (Exception ee)
        {
          m_HistoryLog.WriteHistory("Close File Exception:" + ee.ToString());
        }
      }
    }
    #endregion
    #endregion
  }
}
