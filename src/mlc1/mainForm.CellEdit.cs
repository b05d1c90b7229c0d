/*
 * Edits the ladder rows in Ladder.Data and the cell comments kept in CellComment. Routines here
 * convert, decode and classify comment text, export comments to a Word table or a text file, edit
 * or erase one cell, add or remove connection bits, and insert empty, comment, label and return
 * lines. Each row is an mlc2.TCellNode whose mlcbuf holds four bytes per column: a byte of
 * connection bits at 4*col and an opcode at 4*col+1. An opcode whose mlcop.bicell is 1 takes two
 * columns, and IsCellFirst finds where such cells start. Row edits are stored back into
 * Ladder.Data, and inserted rows shift comment positions through CellComment.ShiftCellPositions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;


namespace mlc1
{
	public partial class mainForm : Form
	{
		/// <summary>
		/// Converts simplified text to traditional by running Word's TCSCConverter on a new
		/// document and reading back the whole document's text. A COMException is swallowed, so the
		/// input comes back unchanged if Word fails before the text is read back. The document is
		/// closed without saving.
		/// </summary>
		private string CommentCStoCT(string ori)
		{
			object oMissing = System.Type.Missing;
			object saveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
			Word._Application app = null;
			Word._Document doc = null;

			try
			{
				app = new Word.Application();
				doc = app.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);
				app.Selection.TypeText(ori);
				// The range is converted in place, so the whole document is selected afterwards to
				// read back the result.
				app.Selection.Range.TCSCConverter(Word.WdTCSCConverterDirection.wdTCSCConverterDirectionSCTC, true, true);
				((Word._Document)app.ActiveDocument).Select();
				ori = app.Selection.Text;
				doc.Close(ref saveChanges, ref oMissing, ref oMissing);
				app.Quit(ref saveChanges, ref oMissing, ref oMissing);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
			}

			return ori;
		}

		/// <summary>
		/// Converts each string in allComment to traditional characters with StrConv and writes it
		/// back into the same list, which is then returned. The progress bar advances once per
		/// entry and is hidden and the status label cleared once the loop ends or a COMException
		/// stops it.
		/// </summary>
		private ArrayList ArrayListCStoCT(ArrayList allComment)
		{
			// Places the bar 70 pixels above the bottom edge of the form.
			progressBar.Top = this.Height - 70;
			toolStripStatusLabelCommentTrans.Text = " 註解翻譯中...";
			progressBar.Minimum = 0;
			progressBar.Maximum = allComment.Count;
			progressBar.Value = 0;
			progressBar.Show();

			try
			{
				for (int i = 0; i < allComment.Count; i++)
				{
					string comment = (string)allComment[i];
					progressBar.Value++;
					allComment[i] = Microsoft.VisualBasic.Strings.StrConv(comment, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 9);
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
			}

			progressBar.Hide();
			toolStripStatusLabelCommentTrans.Text = " ";
			return allComment;
		}
		
		/// <summary>
		/// Decodes comment bytes as Big5 and gives them to comment rows in the order they appear in
		/// the ladder. Each comment row takes the head of allComment and removes it, so the list
		/// must hold one entry per comment row in that order. A null entry gives an empty comment.
		/// </summary>
		private void CommentCHT(ArrayList allComment)
		{
			mlc2.TCellNode tCell;

			for (int i = 0; i < Ladder.Data.Count; i++)
			{
				tCell = (mlc2.TCellNode)Ladder.Data[i];
				if (tCell.fComment)
				{
					System.Text.Encoding big5 = System.Text.Encoding.GetEncoding("big5");

					string ret = "";
					if (allComment[0] != null)
					{
						byte[] comment = (Byte[])allComment[0];
						ret = big5.GetString(comment, 0, comment.Length);
					}

					tCell.Comment = ret;
					// TCellNode is used as a value type, so the changed copy has to be put back
					// into Ladder.Data for the edit to stick.
					Ladder.Data.RemoveAt(i);
					Ladder.Data.Insert(i, tCell);
					allComment.RemoveAt(0);
				}
			}
		}
		/// <summary>
		/// Same as CommentCHT, but the bytes are decoded as GB2312.
		/// </summary>
		private void CommentCHS(ArrayList allComment)
		{
			mlc2.TCellNode tCell;

			for (int i = 0; i < Ladder.Data.Count; i++)
			{
				tCell = (mlc2.TCellNode)Ladder.Data[i];
				if (tCell.fComment)
				{
					System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding("gb2312");

					string ret = "";
					if (allComment[0] != null)
					{
						byte[] comment = (Byte[])allComment[0];
						ret = gb2312.GetString(comment, 0, comment.Length);
					}

					tCell.Comment = ret;
					Ladder.Data.RemoveAt(i);
					Ladder.Data.Insert(i, tCell);
					allComment.RemoveAt(0);
				}
			}
		}
		/// <summary>
		/// Guesses the encoding of raw comment bytes: returns 1 for Big5-like text, -1 for
		/// GB2312-like text, and 0 if no double-byte pair was counted. ASCII bytes are skipped.
		/// Every other byte starts a two-byte pair.
		/// </summary>
		private int GetCommentEncodingType(ArrayList allComment)
		{
			int ch1 = 0;
			int ch2 = 0;

			int ch1_digit_count = 0;
			int ch2_digit_count = 0;

			foreach (Byte[] comment in allComment)
			{
				int pos = 0;

				if (comment != null)
				{
					try
					{
						while (pos < comment.Length)
						{
							// Bytes up to 0x7F are single-byte characters and are skipped one at a
							// time.
							if (comment[pos] <= 0x7f)
							{
								pos++;
								continue;
							}

							ch1 = comment[pos];
							// If a lead byte is the last byte, this read throws, and the empty
							// catch ends the scan of that comment only.
							ch2 = comment[pos + 1];

							// A lead byte from 0xAA to 0xAF decides the answer at once, without
							// scanning the remaining bytes or comments.
							if (ch1 >= 0xAA && ch1 <= 0xAF)
							{
								return 1;
							}
							else if ((ch2 >= 0x40 && ch2 <= 0x7e))
							{
								ch1_digit_count++;
							}
							else if ((ch1 >= 0xA4 && ch1 <= 0xA9 && ch2 >= 0xa1 && ch2 <= 0xfe))
							{
								ch1_digit_count++;
							}
							else if ((ch1 >= 0xC6 && ch1 <= 0xD7 && ch2 >= 0xa1 && ch2 <= 0xfe))
							{
								ch2_digit_count++;
							}
							pos = pos + 2;
						}
					}
					catch (Exception)
					{
					}
				}
			}

			if (ch1_digit_count == 0 && ch2_digit_count == 0)
			{
				return 0;
			}
			else if (ch1_digit_count > ch2_digit_count)
			{
				return 1;
			}

			return -1;
		}

		/// <summary>
		/// Writes every cell of every comment group into a three-column Word table (name, short
		/// comment, long comment) and saves it to wordfilename. Returns a success text, or the
		/// exception text if any step throws.
		/// </summary>
		String outputComment2Word(string wordfilename)
		{
			int commentCount = 0;
			string openwordstatus = "";
			int line = 1;

			try
			{
				// Counts cells in all non-null groups so the table can be created at full size
				// before it is filled.
				List<ArrayList> allCommentList = CellComment.GetAllCellList();
				for (int i = 0; i < allCommentList.Count; i++)
				{
					if (allCommentList[i] != null)
					{
						commentCount += allCommentList[i].Count;
					}
				}
			
				object oMissing = System.Reflection.Missing.Value;
				Object filename = wordfilename;
				Word.Application app = new Word.Application();
				Word.Document doc = app.Documents.Add(ref oMissing, ref oMissing, ref oMissing, ref oMissing);

				app.ActiveWindow.View.Type = Word.WdViewType.wdOutlineView;

				// The title goes into the page header, right-aligned. The view then goes back to
				// the main document for the table.
				app.ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekPrimaryHeader;
				app.ActiveWindow.ActivePane.Selection.InsertAfter("CALLENO MLCEdit Comment Output");
				app.Selection.ParagraphFormat.Alignment = Word.WdParagraphAlignment.wdAlignParagraphRight;
				app.ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekMainDocument;
				app.Selection.ParagraphFormat.LineSpacing = 15f;
				Object inochuLine = 14;

				object omissingUnit = Word.WdUnits.wdLine;
				// Move to line 15
				app.Selection.MoveDown(ref omissingUnit, ref inochuLine, ref oMissing);
				app.Selection.TypeParagraph();
				// Rows are commentCount + 10: one per cell, plus room for the heading row and one
				// title row per group.
				Word.Table table = doc.Tables.Add(app.Selection.Range, commentCount + 10, 3, ref oMissing, ref oMissing);
				table.Borders.OutsideLineStyle = Word.WdLineStyle.wdLineStyleSingle;
				table.Borders.InsideLineStyle = Word.WdLineStyle.wdLineStyleSingle;

				table.Columns[1].Width = 100.0f;
				table.Columns[2].Width = 100.0f;
				table.Columns[3].Width = 200.0f;


				table.Cell(line, 1).Range.Text = "Cellname";
				table.Cell(line, 2).Range.Text = "Short Comment";
				table.Cell(line, 3).Range.Text = "Long Comment";
				line++;

				for (int i = 0; i < allCommentList.Count; i++)
				{
					// Each non-null group gets a title row merged across all three columns, then
					// one row per cell.
					if (allCommentList[i] != null)
					{
						table.Cell(line, 1).Range.Text = CellComment.GroupNameList[i] + " Bits Comment";
						table.Cell(line, 1).Merge(table.Cell(line, 3));
						app.Selection.Move(ref omissingUnit, ref inochuLine);
						line++;

						foreach (ListCell cell in allCommentList[i])
						{
							// Both branches write the cell name, so every cell gets a row, even
							// one with no comment.
							if (cell.ShortComment.Length > 0 || cell.LongComment.Length > 0)
							{
								table.Cell(line, 1).Range.Text = cell.Name;
								table.Cell(line, 2).Range.Text = cell.ShortComment;
								table.Cell(line, 3).Range.Text = cell.LongComment;
							}

							else
							{
								table.Cell(line, 1).Range.Text = cell.Name;
								table.Cell(line, 2).Range.Text = "";
								table.Cell(line, 3).Range.Text = "";
							}
							line++;
						}
						inochuLine = line;
					}
				}

				// Appends the creation time as a right-aligned final paragraph.
				doc.Paragraphs.Last.Range.Text = "Create Time："+ System.DateTime.Now.ToString();
				doc.Paragraphs.Last.Alignment = Word.WdParagraphAlignment.wdAlignParagraphRight;
				doc.SaveAs(ref filename,
							ref oMissing, ref oMissing, ref oMissing, ref oMissing,
							ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,
							ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing,ref oMissing);
				openwordstatus = "Comment Output Success";
			}

			catch (Exception e)
			{
				openwordstatus = e.ToString();
			}

			return openwordstatus;
		}
		/// <summary>
		/// Menu handler that overwrites a text file beside the edited file. The file is named by
		/// appending a suffix to its full path. It writes a fixed block of numbered message entries
		/// under comment headers, then an [MLCMapTable] section.
		/// </summary>
		void CmdOutputDosComment(System.Object sender, System.EventArgs e)
		{
			string DataString;
			string displayFile = Path.GetFullPath(mainForm.EditFilename);
			string commentFile;

			commentFile = displayFile + "APPCHI.STR";
			StreamWriter Out = new StreamWriter(commentFile, false);
			Out.WriteLine("// 使用者定義的MLC警告說明");
			Out.WriteLine("");
			Out.WriteLine("// MLC暫存器44");
			Out.WriteLine("20065 = \"1;MSG=T_CODE數刀失敗:I18\"");
			Out.WriteLine("20066 = \"1;MSG=主軸定位(M19)未完成警告:I19\"");
			Out.WriteLine("20067 = \"1;MSG=主軸鬆刀(M50)未完成警告:IO9\"");
			Out.WriteLine("20068 = \"1;MSG=主軸夾刀(M51)未完成警告:I10\"");
			Out.WriteLine("20069 = \"1;MSG=刀庫推出(M52)未完成警告:I16\"");
			Out.WriteLine("20070 = \"1;MSG=刀庫推回(M53)未完成警告:I17\"");
			Out.WriteLine("20071 = \"1;MSG=Z軸低於換刀點,刀庫不可推出.\"");
			Out.WriteLine("20072 = \"1;MSG=\"");
			Out.WriteLine("20073 = \"1;MSG=\"");
			Out.WriteLine("20074 = \"1;MSG=\"");
			Out.WriteLine("20075 = \"1;MSG=\"");
			Out.WriteLine("20076 = \"1;MSG=\"");
			Out.WriteLine("20077 = \"1;MSG=\"");
			Out.WriteLine("20078 = \"1;MSG=\"");
			Out.WriteLine("20079 = \"1;MSG=\"");
			Out.WriteLine("20080 = \"1;MSG=\"");
			Out.WriteLine("");

			Out.WriteLine("// MLC暫存器45");
			Out.WriteLine("20081 = \"1;MSG=第81號警告\"");
			Out.WriteLine("20082 = \"1;MSG=第82號警告\"");
			Out.WriteLine("20083 = \"1;MSG=第83號警告\"");
			Out.WriteLine("20084 = \"1;MSG=第84號警告\"");
			Out.WriteLine("20085 = \"1;MSG=第85號警告\"");
			Out.WriteLine("20086 = \"1;MSG=第86號警告\"");
			Out.WriteLine("20087 = \"1;MSG=第87號警告\"");
			Out.WriteLine("20088 = \"1;MSG=第88號警告\"");
			Out.WriteLine("20089 = \"1;MSG=第89號警告\"");
			Out.WriteLine("20090 = \"1;MSG=第90號警告\"");
			Out.WriteLine("20091 = \"1;MSG=第91號警告\"");
			Out.WriteLine("20092 = \"1;MSG=第92號警告\"");
			Out.WriteLine("20093 = \"1;MSG=第93號警告\"");
			Out.WriteLine("20094 = \"1;MSG=第94號警告\"");
			Out.WriteLine("20095 = \"1;MSG=第95號警告\"");
			Out.WriteLine("20096 = \"1;MSG=第96號警告\"");
			Out.WriteLine("");

			Out.WriteLine("// MLC暫存器590");
			Out.WriteLine("23001 = \"1;MSG=門控未上鎖,不可自動加工.\"");
			Out.WriteLine("23002 = \"1;MSG=未在AUTO OR MDI模式下不可程式啟動.\"");
			Out.WriteLine("23003 = \"1;MSG=主軸鬆刀狀態不可程式啟動.\"");
			Out.WriteLine("23004 = \"1;MSG=主軸在禁能,不可正逆轉.\"");
			Out.WriteLine("23005 = \"1;MSG=有警報發生,計時關機.\"");
			Out.WriteLine("23006 = \"1;MSG=第6號提示\"");
			Out.WriteLine("23007 = \"1;MSG=第7號提示\"");
			Out.WriteLine("23008 = \"1;MSG=第8號提示\"");
			Out.WriteLine("");

			Out.WriteLine("[MLCMapTable]");
			Out.WriteLine("");

			List<ArrayList> allCommentList = CellComment.GetAllCellList();
			for (int i = 0; i < allCommentList.Count; i++)
			{
				if (allCommentList[i] != null)
				{
					foreach (ListCell cell in allCommentList[i])
					{
						// One line per cell: the name, then the short and long comments in double
						// quotes, all separated by tabs.
						DataString = string.Format("{0}\t\"{1}\"\t\"{2}\"", cell.Name, cell.ShortComment, cell.LongComment);
						Out.WriteLine(DataString);
					}
				}
				// A blank line follows every group, including null groups, so groups stay
				// separated by position.
				Out.WriteLine("");
			}
			Out.Close();
			MessageBox.Show("OK");
		}
		

		/// <summary>
		/// Edits the cell under the cursor through TCellSettingDlg, keeping comments with the
		/// operand and recording undo and history. On a comment row it only opens the comment box.
		/// </summary>
		void EditMLCCell()
		{
			mlc2.TCellNode tCell;
			mlc2.MLCOP mlcop;
			byte[] Cell = new byte[8];

			tCell = (mlc2.TCellNode)Ladder.Data[this.m_CursorRow];
			if (tCell.fComment)
			{
				ShowCommentInputBox(tCell.Comment);
				return;
			}

			// The opcode byte decides whether the cell spans 8 bytes (two columns) or 4.
			mlcop = mlc2.Units.mlc2.Mapmlcop(tCell.mlcbuf[4 * this.m_CursorCol + 1]);
			if (mlcop.bicell == 1)
			{
				Cell = mlc2.Units.mlc2.Copy(tCell.mlcbuf, (m_CursorCol * 4), Cell, 0, 8);
			}
			else
			{
				Cell = mlc2.Units.mlc2.Copy(tCell.mlcbuf, (m_CursorCol * 4), Cell, 0, 4);
			}

			SetCell.TCellSettingDlg tCellSettingDlg = new SetCell.TCellSettingDlg();
			tCellSettingDlg.Owner = this;

			// If QueryCellSetting rejects the cell, the dialog is never shown.
			if (!tCellSettingDlg.QueryCellSetting(Cell))
			{
				return;
			}

			tCellSettingDlg.ShowDialog();

			if (tCellSettingDlg.Dresult == System.Windows.Forms.DialogResult.OK)
			{
				string cellString = null;
				string shortComment = null;
				string longComment = null;

				// The operand printed for the comment lookup depends on the opcode group. Groups
				// 1–2 use op1addrmode and a width of 2. Groups 3–5 and 8–14 use op2addrmode and a
				// width of 4. Other groups leave cellString null.
				switch (mlcop.group)
				{
					case 1:
					case 2:
						cellString = mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op1addrmode, 2, Cell);
						cellString = mlc2.Units.mlc2.GetPrintString(cellString);
						break;

					case 3:
					case 4:
					case 5:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
						cellString = mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op2addrmode, 4, Cell);
						cellString = mlc2.Units.mlc2.GetPrintString(cellString);
						break;
				}

				// Reads the old operand's comments before the cell changes, so they can be copied
				// to the new operand.
				shortComment = CellComment.GetCellShortComment(cellString);
				longComment = CellComment.GetCellLongComment(cellString);

				// An existing cell is snapshotted for undo and its comment position removed before
				// it is overwritten. A cell just placed (m_bUndoNewCell) skips this.
				if (!m_bUndoNewCell)
				{
					CopyToUndo(false, false, false, this.m_CursorRow, this.m_CursorRow);
					if (tCellSettingDlg.OriData1 != "")
					{
						this.DeleteCellCommentOnCursor(this.m_CursorRow, this.m_CursorCol);
					}
				}

				// The new bytes are copied back with the old cell's width, and the opcode is read
				// again because the dialog may have set a different one.
				Cell = tCellSettingDlg.m_Cell;
				if (mlcop.bicell == 1)
				{
					tCell.mlcbuf = mlc2.Units.mlc2.Copy(Cell, 0, tCell.mlcbuf, (m_CursorCol * 4), 8);
				}
				else
				{
					tCell.mlcbuf = mlc2.Units.mlc2.Copy(Cell, 0, tCell.mlcbuf, (m_CursorCol * 4), 4);
				}
				mlcop = mlc2.Units.mlc2.Mapmlcop(tCell.mlcbuf[4 * this.m_CursorCol + 1]);


				if (!m_bUndoNewCell)
				{
					//編輯註解

					string newCellString = null;
					switch (mlcop.group)
					{
						case 1:
						case 2:
							newCellString = mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op1addrmode, 2, Cell);
							newCellString = mlc2.Units.mlc2.GetPrintString(newCellString);
							break;

						case 3:
						case 4:
						case 5:
						case 8:
						case 9:
						case 10:
						case 11:
						case 12:
						case 13:
						case 14:
							newCellString = mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op2addrmode, 4, Cell);
							newCellString = mlc2.Units.mlc2.GetPrintString(newCellString);
							break;
					}

					if (tCellSettingDlg.OriData1 != "")
					{
						this.AddCellCommentOnCursor(this.m_CursorRow, this.m_CursorCol);
						// The old comments are copied to the new operand only if it has no short
						// comment of its own, so existing comments are not overwritten.
						if (CellComment.GetCellShortComment(newCellString) == null)
						{
							CellComment.EditCellComment(newCellString, shortComment, longComment);
						}
					}

					this.m_HistoryLog.WriteHistory(string.Format("Edit cell: {0}, {1} at line {2}", cellString, newCellString, this.m_CursorRow));
					cellString = newCellString;
				}
				else
				{
					// A newly placed cell clears the flag, so later edits of the same cell follow
					// the existing-cell path.
					this.m_bUndoNewCell = false;
					AddCellCommentOnCursor(this.m_CursorRow, this.m_CursorCol);
					this.m_HistoryLog.WriteHistory(string.Format("New cell: {0} at line {1}", cellString, this.m_CursorRow));
				}

				switch (mlcop.group)
				{
					case 1:
					case 2:
						mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op1addrmode, 2, Cell);
						break;

					case 3:
					case 4:
					case 5:
					case 8:
					case 9:
					case 10:
					case 11:
					case 12:
					case 13:
					case 14:
						mlc2.Units.mlc2.GetOperand(mlcop.group, mlcop.op2addrmode, 4, Cell);
						break;
				}

				// When the dialog asks for comment editing, EditView is opened on the printed
				// Data1 operand, and its inputs are saved only on OK.
				if (tCellSettingDlg.editCMT)
				{
					string comment = mlc2.Units.mlc2.GetPrintString(tCellSettingDlg.Data1);
					EditView editView = new EditView(comment);
					editView.Owner = this;
					editView.ShowDialog();
					if (editView.result == System.Windows.Forms.DialogResult.OK)
					{
						CellComment.EditCellComment(comment, editView.ShortCommentInput, editView.LongCommentInput);
					}
				}

				FireDataChanged();
			}
			else if (isPutNewCell)
			{
				AddCellCommentOnCursor(this.m_CursorRow, this.m_CursorCol);
				this.Undo();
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

			tCellSettingDlg.Dispose();
		}

		/// <summary>
		/// Reports whether Col is where a cell starts. It walks from column 0, stepping 2 for
		/// two-column opcodes and 1 otherwise. For example, with a two-column cell at 0: Col 1
		/// gives pos 2 and false, while Col 2 gives true.
		/// </summary>
		public bool IsCellFirst(object Data, int Col)
		{
			mlc2.TCellNode tCell = (mlc2.TCellNode)Data;
			mlc2.MLCOP mlcop;
			int pos = 0;

			while (pos < Col)
			{
				mlcop = (mlc2.MLCOP)mlc2.Units.mlc2.Mapmlcop(tCell.mlcbuf[pos * 4 + 1]);
				if (mlcop.bicell == 1)
				{
					pos = pos + 2;
				}
				else
				{
					pos++;
				}
			}

			if (pos == Col)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Removes the vertical link between Row and the row above at the cell's start column. Row
		/// 0 or column 0 shows an error. Nothing changes unless bit 4 is set in this row.
		/// </summary>
		public void EraseVerticalConnect(int Row, int Col)
		{
			mlc2.TCellNode tCell1 = (mlc2.TCellNode)Ladder.Data[Row];
			mlc2.TCellNode tCell2;
			int Col1;

			if (!IsCellFirst(tCell1, Col))
			{
				Col1 = Col - 1;
			}
			else
			{
				Col1 = Col;
			}

			if (Row <= 0 || Col1 <= 0)
			{
				MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			tCell2 = (mlc2.TCellNode)Ladder.Data[Row - 1];
			if ((tCell1.mlcbuf[4 * Col1] & 4) == 4)
			{
				// 251, 247, 254 and 253 clear bits 4, 8, 1 and 2. These are the same bits
				// PutVerticalConnect sets.
				tCell1.mlcbuf[4 * Col1] = (byte)(tCell1.mlcbuf[4 * Col1] & 251);
				tCell2.mlcbuf[4 * Col1] = (byte)(tCell2.mlcbuf[4 * Col1] & 247);

				// The left neighbour's start is Col1-2 when Col1-1 is the second half of a
				// two-column cell, otherwise Col1-1.
				if (!IsCellFirst(tCell1, Col1 - 1))
				{
					tCell1.mlcbuf[4 * (Col1 - 2)] = (byte)(tCell1.mlcbuf[4 * (Col1 - 2)] & 254);
				}
				else
				{
					tCell1.mlcbuf[4 * (Col1 - 1)] = (byte)(tCell1.mlcbuf[4 * (Col1 - 1)] & 254);
				}

				if (!IsCellFirst(tCell2, Col1 - 1))
				{
					tCell2.mlcbuf[4 * (Col1 - 2)] = (byte)(tCell2.mlcbuf[4 * (Col1 - 2)] & 253);
				}
				else
				{
					tCell2.mlcbuf[4 * (Col1 - 1)] = (byte)(tCell2.mlcbuf[4 * (Col1 - 1)] & 253);
				}
			}
		}

		/// <summary>
		/// Clears the cell at Row/Col, first moving to its start column if Col is inside a
		/// two-column cell. The comment position is removed before the opcode is erased, and the
		/// connection bits are kept.
		/// </summary>
		public void EraseMLCCell(int Row, int Col)
		{
			mlc2.TCellNode tCell = (mlc2.TCellNode)Ladder.Data[Row];
			mlc2.MLCOP mlcop;
			int newCol;
			if (!IsCellFirst(tCell, Col))
			{
				newCol = Col - 1;
			}
			else
			{
				newCol = Col;
			}

			byte ot1Conn = tCell.mlcbuf[4 * newCol];

			mlcop = mlc2.Units.mlc2.Mapmlcop(tCell.mlcbuf[4 * newCol + 1]);
			DeleteCellCommentOnCursor(Row, newCol);

			// For a two-column cell, bits 4 and 8 (mask 12) stay in the first half and bits 1 and
			// 2 (mask 3) move to the second half's connection byte. A single cell keeps all four
			// low bits (mask 15).
			if (mlcop.bicell == 1)
			{
				tCell.mlcbuf[4 * newCol] = (byte)(ot1Conn & 12);
				tCell.mlcbuf[4 * newCol + 1] = 0;
				tCell.mlcbuf[4 * newCol + 2] = 0;
				tCell.mlcbuf[4 * newCol + 3] = 0;
				tCell.mlcbuf[4 * newCol + 4] = (byte)(ot1Conn & 3);
				tCell.mlcbuf[4 * newCol + 5] = 0;
				tCell.mlcbuf[4 * newCol + 6] = 0;
				tCell.mlcbuf[4 * newCol + 7] = 0;
			}
			else
			{
				tCell.mlcbuf[4 * newCol] = (byte)(ot1Conn & 15);
				tCell.mlcbuf[4 * newCol + 1] = 0;
				tCell.mlcbuf[4 * newCol + 2] = 0;
				tCell.mlcbuf[4 * newCol + 3] = 0;
			}
			// mlcbuf is an array shared with the stored row, so no write-back is needed. Only the
			// dirty flag is set.
			Ladder.EditDirty = true;
		}

		/// <summary>
		/// Adds a vertical link between Row and the row above. Bits are set on both rows and on
		/// each row's left neighbour. For example, at Row 3, Col 5 with single cells: row 3 byte 20
		/// gets bit 4, row 2 byte 20 gets bit 8, row 3 byte 16 gets bit 1, and row 2 byte 16 gets
		/// bit 2.
		/// </summary>
		public void PutVerticalConnect(int Row, int Col)
		{
			mlc2.TCellNode tCell1, tCell2;
			int newCol = 0;

			tCell1 = (mlc2.TCellNode)Ladder.Data[Row];
			// A comment row is skipped silently, while an upper comment row or a column misaligned
			// with the upper row shows an error.
			if (tCell1.fComment)
			{
				return;
			}

			if (!IsCellFirst((Object)tCell1, Col))
			{
				newCol = Col - 1;
			}
			else
			{
				newCol = Col;
			}

			if (Row <= 0 || newCol <= 0)
			{
				MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			tCell2 = (mlc2.TCellNode)Ladder.Data[Row - 1];

			if (tCell2.fComment)
			{
				MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			if (!IsCellFirst((Object)tCell2, newCol))
			{
				MessageBox.Show(ResourcesManager.GetString("ErrorString_1"), AssemblyInfo.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				return;
			}

			tCell1.mlcbuf[4 * newCol] = (byte)(tCell1.mlcbuf[4 * newCol] | 4);
			tCell2.mlcbuf[4 * newCol] = (byte)(tCell2.mlcbuf[4 * newCol] | 8);

			if (!IsCellFirst((Object)tCell1, newCol - 1))
			{
				tCell1.mlcbuf[4 * (newCol - 2)] = (byte)(tCell1.mlcbuf[4 * (newCol - 2)] | 1);
			}
			else
			{
				tCell1.mlcbuf[4 * (newCol - 1)] = (byte)(tCell1.mlcbuf[4 * (newCol - 1)] | 1);
			}

			if (!IsCellFirst((Object)tCell2, newCol - 1))
			{
				tCell2.mlcbuf[4 * (newCol - 2)] = (byte)(tCell2.mlcbuf[4 * (newCol - 2)] | 2);
			}
			else
			{
				tCell2.mlcbuf[4 * (newCol - 1)] = (byte)(tCell2.mlcbuf[4 * (newCol - 1)] | 2);
			}
		}

		/// <summary>
		/// Places opcode 13 at Row/Col through PutMlcCell. If the column holds a cell other than 0
		/// or 13, or is inside a two-column cell, the user is asked to confirm first. Comment rows
		/// are ignored.
		/// </summary>
		public void PutHorzontalConnect(int Row, int Col)
		{
			mlc2.TCellNode tCell1 = (mlc2.TCellNode)Ladder.Data[Row];

			if (tCell1.fComment)
			{
				return;
			}

			if (IsCellFirst(tCell1, Col))
			{
				if (tCell1.mlcbuf[Col * 4 + 1] != 0 && tCell1.mlcbuf[Col * 4 + 1] != 13)
				{
					if (MessageBox.Show(ResourcesManager.GetString("ErrorString_2"), AssemblyInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
					{
						return;
					}
				}
			}
			else
			{
				if (MessageBox.Show(ResourcesManager.GetString("ErrorString_2"), AssemblyInfo.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.No)
				{
					return;
				}
			}

			PutMlcCell(ref Row, ref Col, 13);
		}

		/// <summary>
		/// Inserts a blank row at Row, tagged with the active program name if there is one, and
		/// shifts comment positions down by one row.
		/// </summary>
		public void InsertEmptyLine(int Row)
		{
			mlc2.TCellNode tCell;

			
			
			tCell = default(mlc2.TCellNode);
			tCell.fComment = false;
			if (!string.Equals(m_ActiveProgram, string.Empty))
			{
				tCell.LabelName = m_ActiveProgram;
			}
			tCell.mlcbuf = new Byte[4 * RECENT_FILES_COUNT];
			byte[] array = tCell.mlcbuf;
			for (int i = 0; i <= 39; i++)
			{
				array[i] = 0;
			}

			if (Row != 0 && Ladder.Data.Count != 0)
			{
				mlc2.TCellNode previousCell = (mlc2.TCellNode)Ladder.Data[Row - 1];
				if (!previousCell.fComment)
				{
					// Each column in the new row takes its bits from the row above. Bit 2 there
					// becomes bits 1|2 here, and bit 8 becomes bits 4|8. For a two-column opcode
					// (map bit 512), the 1|2 value goes to the second half and the 4|8 value to
					// the first, and both halves are skipped.
					for (int i = 0; i < 4 * RECENT_FILES_COUNT; i = i + 4)
					{
						if (((mlc2.Units.mlc2.mlcop_map[previousCell.mlcbuf[i + 1]] & 512) == 0))
						{
							tCell.mlcbuf[i] = (byte)((previousCell.mlcbuf[i] & 2) != 0 ? 0x3 : 0x00);
							tCell.mlcbuf[i] |= (byte)((previousCell.mlcbuf[i] & 8) != 0 ? 0xc : 0x00);
						}
						else
						{
							tCell.mlcbuf[i + 4] = (byte)((previousCell.mlcbuf[i] & 2) != 0 ? 0x3 : 0x00);
							tCell.mlcbuf[i] = (byte)((previousCell.mlcbuf[i] & 8) != 0 ? 0xc : 0x00);
							i = i + 4;
						}
					}
				}
			}

			Ladder.Data.Insert(Row, tCell);
			this.FireDataChanged();

			CellComment.ShiftCellPositions(1, Row);
		}

		/// <summary>
		/// Puts a new row at the top with opcode 207 at column 0 and opcode 13 from column 2
		/// onward.
		/// </summary>
		public void InsertEOFLine()
		{
			InsertEmptyLine(0);
			int row = 0, col = 0;
            PutMlcCell(ref row, ref col, 207);
			// col is passed by reference to PutMlcCell, so it is set explicitly before the loop.
			col = 2;
            for (; col < RECENT_FILES_COUNT; col++)
			{
                PutMlcCell(ref row, ref col, 13);
			}
		}

		/// <summary>
		/// Inserts a blank row and turns it into a comment row with the given text, type and label.
		/// The row is written back because the read gives a copy.
		/// </summary>
		public void InsertProgramCommentLine(string programComment, string labelText, int row, int type)
		{
			InsertEmptyLine(row);
			mlc2.TCellNode tCell = (mlc2.TCellNode)Ladder.Data[row];
			tCell.fComment = true;
			tCell.Comment = programComment;
			tCell.CommentType = type;
			tCell.LabelName = labelText;
			Ladder.Data[row] = tCell;
		}

		/// <summary>
		/// Inserts a row with opcode 0xD5 at column 0 and the label's characters, each cast to a
		/// byte, from buffer index 2. Columns from 2 onward get opcode 13.
		/// </summary>
		public void InsertLABELLine(string labelText, int row)
		{
			InsertEmptyLine(row);
			mlc2.TCellNode tCell = (mlc2.TCellNode)Ladder.Data[row];
			tCell.fComment = false;
			tCell.LabelName = labelText;
			tCell.mlcbuf[1] = (byte)0xd5;
			for (int i = 0; i < labelText.Length; i++)
			{
				tCell.mlcbuf[i + 2] = (byte)Convert.ToChar(labelText[i]);
			}
			for (int col = 2; col < RECENT_FILES_COUNT; col++)
			{
				tCell.mlcbuf[col * 4 + 1] = 13;
			}
			Ladder.Data[row] = tCell;
		}

		/// <summary>
		/// Inserts a row with opcode 0xD0 at column 0 and opcode 13 in every later column.
		/// </summary>
		public void InsertRTSLine(string labelText, int row)
		{
			InsertEmptyLine(row);
			mlc2.TCellNode tCell = (mlc2.TCellNode)Ladder.Data[row];
			tCell.fComment = false;
			tCell.LabelName = labelText;
			tCell.mlcbuf[1] = (byte)0xd0;
			for (int col = 1; col < RECENT_FILES_COUNT; col++)
			{
				tCell.mlcbuf[col * 4 + 1] = 13;
			}
			Ladder.Data[row] = tCell;
		}
	}
}
