/*
 * Implements the main form's Edit commands (copy, cut, paste, delete), output to printer, PDF or
 * bitmap, IL generation, simulation start and stop, window events and the cell toolbar.
 * Ladder.Data holds one TCellNode per row, and each PlcBuf stores 16 cells of 4 bytes, with the
 * opcode at offset 1 of each cell. m_CursorPos is an absolute row index, while MarkRegion and
 * SetCursorPosition use rows relative to the view, so m_ShowStartRow converts between them.
 * EditorMode gates every edit command, and SimuStart and SimuStop move the form between Edit and
 * Simulate modes.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using MLCEdit.Tools;
using MLCEdit.Enum;
using MLCEdit.Dialog;
using Mode = MLCEdit.Enum.System.Mode;
using LadderView = MLCEdit.Enum.LadderView;
using Cell = MLCEdit.Tools.Cell;


namespace MLCEdit
{
	partial class mainForm
	{		
		#region 編輯menu command
		
		/// <summary>
		/// Does nothing outside Edit mode. While the comment text box is shown, only its selected
		/// text is copied. Otherwise the marked region or the cell under the cursor goes to
		/// ClipboardAPI, together with the cell comments that belong to it.
		/// </summary>
		void CmdCopyClick(object sender, EventArgs e)
		{
			if(EditorMode != Mode.Edit)
				return;
			if(m_commentInput.Visible)
			{
				ClipboardAPI.Copy(m_commentInput.SelectedText);
				return;
			}
			if(m_LadderView != null)
			{
				// MarkRegion rows are relative to the view, so m_ShowStartRow is added to each one
				// to get an index into Ladder.Data.
				System.Drawing.Rectangle Mark = m_LadderView.MarkRegion;
				
				if(m_LadderView.MarkState==LadderView.MarkState.Multiple) // 多重選取模式
				{					
					ClipboardAPI.Copy(Mark.Top + m_ShowStartRow, Mark.Bottom + m_ShowStartRow
					                             ,Mark.Left, Mark.Right,Ladder.Data, this.GetMarkCellComments());
				}
				else // 單選模式
				{
					TCellNode node = (TCellNode)Ladder.Data[m_CursorPos.Y];					
					// Reads the opcode byte at offset 1 of the cursor cell, so column 3 reads
					// PlcBuf[13]. Comment rows skip the mapping and use a default PLCOP.
					PLCOP op = node.isComment ? default(PLCOP) : plc.MapPlcOp(node.PlcBuf[m_CursorPos.X * 4 + 1]);
					if(node.isComment)	// 該行是註解
					{
						// A comment row is copied as columns 0 to 9 of that row, with no cell
						// comments.
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, 0, 9,Ladder.Data,"");
					}
					else if(op.BiCell)	// 該行是BiCell
					{
						// A BiCell fills two columns, so both are copied. For example, X=5 copies
						// columns 5 and 6.
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, m_CursorPos.X, m_CursorPos.X+1,Ladder.Data,this.GetMarkCellComments());
					}
					else
					{
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, m_CursorPos.X, m_CursorPos.X,Ladder.Data,this.GetMarkCellComments());
					}
				}
			}
		}
		
		/// <summary>
		/// Copies the same region that CmdCopyClick would, then removes it from the ladder. The
		/// mark is cleared and FireDataChanged is raised after either branch.
		/// </summary>
		void CmdCutClick(object sender, EventArgs e)
		{
			if(EditorMode != Mode.Edit)
				return ;
			if(m_commentInput.Visible)
			{
				ClipboardAPI.Copy(m_commentInput.SelectedText);
				m_commentInput.SelectedText = "";
				return ;
			}
			if(m_LadderView != null)
			{				
				System.Drawing.Rectangle Mark = m_LadderView.MarkRegion;
				if(m_LadderView.MarkState==LadderView.MarkState.Multiple) // 多重選取模式
				{
					ClipboardAPI.Copy(Mark.Top + m_ShowStartRow, Mark.Bottom + m_ShowStartRow
					                             ,Mark.Left, Mark.Right,Ladder.Data,	this.GetMarkCellComments());
					
					// Deletion runs after the copy, because the copy reads the same rows that are
					// about to be erased.
					DeleteMarkRegion(Mark);
				}
				else // 單選模式
				{
					TCellNode node = (TCellNode)Ladder.Data[m_CursorPos.Y];					
					PLCOP op = node.isComment ? default(PLCOP) : plc.MapPlcOp(node.PlcBuf[m_CursorPos.X * 4 + 1]);
					if(node.isComment)	// 該行是註解
					{
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, 0, 9, Ladder.Data, "");
					}
					else if(op.BiCell)	// 該行是BiCell
					{
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, m_CursorPos.X, m_CursorPos.X + 1, Ladder.Data, this.GetMarkCellComments());
					}
					else
					{
						ClipboardAPI.Copy(m_CursorPos.Y, m_CursorPos.Y, m_CursorPos.X, m_CursorPos.X, Ladder.Data, this.GetMarkCellComments());
					}
					// The single-cell path passes 1 here, while CmdDelCellClick passes 0 for the
					// same call.
					DeleteCellOnCursor(1);
				}
				m_LadderView.MarkState = LadderView.MarkState.Null;
				this.FireDataChanged();
			}
		}
		
		void CmdPasteClick(object sender, EventArgs e)
		{
			if(EditorMode != Mode.Edit)
				return;
			// In the comment box the clipboard comment replaces the selection. For example,
			// "abcdef" with start 2, length 2 and comment "XY" becomes "abXYef", with the caret at
			// 4.
			if(m_commentInput.Visible)
			{				
				int pos = this.m_commentInput.SelectionStart;
				string textBefore = this.m_commentInput.Text.Substring(0,pos);				
				string textAfter = this.m_commentInput.Text.Substring(pos + this.m_commentInput.SelectionLength);
				
				this.m_commentInput.Text = textBefore + ClipboardAPI.Data.Comment + textAfter;
				this.m_commentInput.SelectionStart = pos + ClipboardAPI.Data.Comment.Length;
			}
			else
			{
				// Pasting into the ladder stops here when the clipboard holds no valid data.
				if(!ClipboardAPI.Data.isValid)
					return;
				this.PasteFromClipboard(ClipboardAPI.Data.StartColumn,ClipboardAPI.Data.ValidColumns,ClipboardAPI.Data.Ladder);
				this.PasteCellComments(ClipboardAPI.Data.CellComments);			
				this.FireDataChanged();
			}
		}
		
		void CmdDelCellClick(object sender, EventArgs e)
		{
			if(EditorMode != Mode.Edit)
				return;
			if(m_commentInput.Visible)
			{
				// Works like the Delete key: it removes the selection, or else the one character
				// after the caret. At the end of the text nothing changes.
				if(m_commentInput.SelectedText.Length > 0)
				{
					m_commentInput.SelectedText = "";
				}
				else
				{
					int pos = m_commentInput.SelectionStart;
					if(m_commentInput.Text.Length > pos)
					{
						m_commentInput.Text = m_commentInput.Text.Substring(0,pos) + m_commentInput.Text.Substring(pos+1);
						m_commentInput.SelectionStart = pos;
					}
				}
				return;
			}
			if(m_LadderView != null)
			{
				if(m_LadderView.MarkState == LadderView.MarkState.Multiple)
				{
					// Exceptions are written to the history log and not rethrown, so the command
					// always goes on to FireDataChanged and resets the cursor.
					try
					{
						DeleteMarkRegion(m_LadderView.MarkRegion);
					}
					catch(Exception err)
					{
						m_HistoryLog.WriteHistory("Delete Mark Region Exception:"+ err.ToString());
					}					
				m_LadderView.MarkState = LadderView.MarkState.Null;
				}
				else
				{
					try
					{
						m_HistoryLog.WriteHistory("Delete Cell on Cursor:Row=" + m_CursorPos.Y + ",Col=" + m_CursorPos.X);
						DeleteCellOnCursor(0);
					}
					catch(Exception err)
					{
						m_HistoryLog.WriteHistory("Delete Cell Exception:"+ err.ToString());
					}	
				}
				this.FireDataChanged();
				// m_CursorPos.Y is absolute, so m_ShowStartRow is subtracted to get the row in the
				// view.
				this.m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);
			}
		}
		
		/// <summary>
		/// 取得所複製的範圍內有關聯到cell或此撥墊的註解
		/// </summary>
		private string GetMarkCellComments()
		{
			// Collects the cells in every marked row between the Left and Right columns, then
			// writes each one as three '\n'-terminated lines: name, short comment and long
			// comment. For example, one cell gives "X0\ns\nl\n".
			string str = "";
			System.Collections.ArrayList markedCells = new System.Collections.ArrayList();
			for(int row = m_LadderView.MarkRegion.Top + m_ShowStartRow; row <= m_LadderView.MarkRegion.Bottom + m_ShowStartRow; row ++)
			{
				AddCellCommentToList(markedCells,row,m_LadderView.MarkRegion.Left,m_LadderView.MarkRegion.Right);				
			}
			foreach(Cell cell in markedCells)
			{
				str += cell.Name + "\n" + cell.ShortComment + "\n" + cell.LongComment + "\n";
			}
			return str;
		}
		
		/// <summary>
		/// 貼上剪貼簿中的註解	
		/// </summary>		
		private void PasteCellComments(string cellComments)
		{
			// Reads the text in groups of three lines, the reverse of GetMarkCellComments.
			// "X0\ns\nl\n" splits into four items, and the trailing empty item at index 3 is
			// skipped because its name is empty. An empty string splits into one empty item and
			// does nothing.
			if(EditorMode != Mode.Edit)
				return;
			string[] comments = cellComments.Split(new char[]{'\n'});
			for(int i = 0; i < comments.Length; i += 3)
			{
				if(comments[i].Length > 0)
				{
					CellComment.EditCellComment(comments[i],comments[i + 1],comments[i + 2]);
				}
			}
		}
		
		/// <summary>
		/// 從剪貼簿貼上圖形		
		/// 注意: 要先貼上cellCommnet 才 貼layer
		/// </summary>
		/// <param name="tempList"></param>
		/// <param name="validCols"></param>
		/// <param name="startCol"></param>
		private void PasteFromClipboard(int startCol,int validCols, System.Collections.ArrayList tempList)
		{		
			// When validCols is 16, whole rows are inserted at the cursor. Otherwise the cells
			// overwrite columns of rows that already exist.
			if(EditorMode != Mode.Edit)
				return;
			TCellNode item;
			TCellNode node;			
			if(validCols == 16)  // 貼上整行
			{
				int oldPosY = m_CursorPos.Y;
				// Each row is inserted at the cursor, and comment positions from that row on are
				// shifted down by one. The cursor then moves on. For example, cursor 5 with three
				// rows inserts at 5, 6 and 7, leaves the cursor at 8 and records undo for rows 5
				// to 7.
				for(int row = 0;row < tempList.Count; row ++ ) // col = 0
				{					
					item = (TCellNode)tempList[row];  // 取出剪貼版上每個cell
					Ladder.Data.Insert(m_CursorPos.Y, item);
					CellComment.ShiftCellPositions(1,m_CursorPos.Y);
					AddCellCommentOnLine(m_CursorPos.Y);
					m_CursorPos.Y ++;
				}
				CopyToUndo(false, true, false, oldPosY, m_CursorPos.Y - 1);
				this.m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, 0);
			}
			else // 貼上部分			
			{
				// A block that would go past column 16 or past the last row is dropped without
				// notice. For example, X=14 with 3 columns gives 17, which is greater than 16.
				if(m_CursorPos.X + validCols > 16 || m_CursorPos.Y + tempList.Count > Ladder.Data.Count) // 超過Ladder圖形範圍
					return;
				// The undo snapshot is taken before any bytes are overwritten, so undo can restore
				// these rows.
				CopyToUndo(false, false, true, m_CursorPos.Y, m_CursorPos.Y + tempList.Count - 1);
				for (int row = 0; row < tempList.Count; row ++)
				{
					item = (TCellNode)tempList[row];  // 取出剪貼版上每個cell
					node = (TCellNode)Ladder.Data[m_CursorPos.Y + row];
					for(int i = m_CursorPos.X; i < m_CursorPos.X + validCols; i ++ )
					{
						// 先清除此位置1 或 2 個 cell
						EraseMLCCell(m_CursorPos.Y + row,i);
					}
					// Copies validCols × 4 bytes from column startCol of the clipboard row to the
					// cursor column. For example, startCol 2, X 5 and 3 columns copy source bytes
					// 8 to 19 into bytes 20 to 31.
					int fromIdx = startCol * 4;
				    int toIdx = m_CursorPos.X * 4;
					
					// 貼到Ladder圖形中(array copy)
					for(int j = 0; j < validCols * 4; j ++)
						node.PlcBuf[toIdx + j] = item.PlcBuf[fromIdx + j];
					
					// 自動關聯cell 註解
					for(int i = m_CursorPos.X; i < m_CursorPos.X + validCols; i ++ )
					{
						// A return value of 1 means the cell is a BiCell, so the next column
						// belongs to it and is skipped.
						if(AddCellCommentOnCursor(m_CursorPos.Y + row,i) == 1)
							i ++; // 跳過 bi cell							
					}		
				}
				this.m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);
			}
		}
		
		#endregion
		
		#region 印出
		// 以下是介面	
		private void printPDFpage(PdfContentByte cb,int FromRow,int ToRow)
		{
			// Each row is drawn into its own bitmap that is 16 cells wide, turned into a PNG and
			// placed at 90% scale. Rows go down the page from y=735 in steps of 45, which is 50 ×
			// 0.9.
			for(int row = FromRow;row <= ToRow;row ++)
			{
				Bitmap bitmap =new Bitmap((int)(60f * HStretch) * 16,
				                          (int)(50f * VStretch));						
				Graphics g =Graphics.FromImage(bitmap);
				TCellNode node = (TCellNode)Ladder.Data[row];	
				List<PDFStringInfo> strList = null;
				if(node.isComment)
				{
					strList = m_LadderView.DrawCommentLine(g,LadderView.PLCColor.NormalColors,0,  node.Comment);
				}
				else
				{
					strList = m_LadderView.DrawMLCLine(g,LadderView.PLCColor.NormalColors, 0, 0,
					                                  (int)(60f * HStretch), (int)(50f * VStretch),
					                                  node.PlcBuf);
				}
				m_LadderView.DrawPowerLine(g);
				m_LadderView.DrawGroundLine(g);
								
				MemoryStream png = new MemoryStream();
				bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
				// The PNG bytes go to iTextSharp through ToArray, so the stream position does not
				// matter.
				iTextSharp.text.Image pdfImg = iTextSharp.text.Image.GetInstance(png.ToArray());
				pdfImg.ScalePercent(90f);
						
				int XCoordinate=30;
				int YCoordinate=780-(45 * (row-FromRow+1));
				if(strList != null)
				{
					
					foreach(PDFStringInfo info in strList)
					{
						// Captions returned by the line drawing are written as PDF text over the
						// image. X and Y are scaled by 0.9 to match the image, and Y is flipped
						// because PDF coordinates grow upward.
						if(info.Caption != null)
						{
							cb.BeginText();
		  					// The font is loaded from the Windows fonts folder with Identity-H
		  					// encoding for each caption, so that file must exist.
		  					cb.SetFontAndSize(BaseFont.CreateFont(@"C:\Windows\fonts\kaiu.ttf", BaseFont.IDENTITY_H, false), 12.599999f);
		  					cb.SetRgbColorFill(255,255,255);
							cb.SetTextMatrix(info.X*0.9f+XCoordinate+1,YCoordinate+45-(info.Y*0.9f)-12.599999f+2);
		  					cb.ShowText(info.Caption);
		  					cb.EndText();  
						}
					}
				}
				pdfImg.SetAbsolutePosition(XCoordinate,YCoordinate);
				cb.AddImage(pdfImg);
				g.Dispose();
				g = null;
				bitmap.Dispose();
				bitmap = null;
			}
		}
		/// <summary>
		/// Writes the ladder to a PDF with 16 rows per page, the file name in the header and page
		/// numbers in the footer. It then opens the file with its shell-associated program.
		/// </summary>
		private void printToPDF()
		{
			int i, totalRecords;
			
			int totalLinesPerPage = 16;
			
			i = 0;
			// totalRecords is the last row index, not the row count.
			totalRecords =Ladder.Data.Count-1;

			saveFileDialog.FileName = Path.GetFileNameWithoutExtension(EditFilename);
			saveFileDialog.Filter = "PDF Files|*.pdf";
			if (saveFileDialog.ShowDialog()== DialogResult.OK)
			{				
  				Document document = new Document();
				// The ".pdf" extension is added when the chosen name lacks it.
				if(!saveFileDialog.FileName.EndsWith(".pdf"))
			    	saveFileDialog.FileName = saveFileDialog.FileName + ".pdf";
				
				
  				PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(saveFileDialog.FileName, FileMode.Create));
  				HeaderFooter headerFooterSungIl = new HeaderFooter(new Phrase(EditFilename), false);				
  				HeaderFooter headerFooterPageNo = new HeaderFooter(new Phrase("Page: "), true);
  				headerFooterSungIl.Border = 0;
  				headerFooterPageNo.Border = 0;
  				document.Header = headerFooterSungIl;
  				document.Footer = headerFooterPageNo;
  				document.Open();
  				
  				PdfContentByte cb = writer.DirectContent;
  							
  				// Print Data
  				while (i + totalLinesPerPage - 1 <= totalRecords) 
  				{
  					printPDFpage(cb, i, i + totalLinesPerPage - 1);
  					i = i + totalLinesPerPage;
  					document.NewPage();
  				}
  				
  				// Print last page if any
  				if (i <= totalRecords) 
  				{
  					this.printPDFpage(cb, i, totalRecords);
  				}
  				document.Close();
				Process.Start(saveFileDialog.FileName);
			}
		}
				
		/// <summary>
		/// Renders only the cursor cell, or the whole comment line, and saves it as a bitmap.
		/// ".bmp" is always added to the chosen name.
		/// </summary>
		private void printToFile()
		{
			TCellNode node = (TCellNode)Ladder.Data[m_CursorPos.Y];
			PLCOP op;
			byte[] cellData = new byte[8];
			Bitmap bitmap =new Bitmap((int)(60f * HStretch) * 16,
			                          (int)(50f * VStretch));						
			Graphics g =Graphics.FromImage(bitmap);
			if(node.isComment)
			{
				m_LadderView.DrawCommentLine(g,LadderView.PLCColor.NormalColors,0,node.Comment);
			}
			else
			{
				op = plc.MapPlcOp(node.PlcBuf[m_CursorPos.X * 4 + 1]);				
				// A BiCell needs 8 bytes (two cells); any other cell needs 4.
				if(op.BiCell)
				  cellData = plc.Copy(node.PlcBuf, m_CursorPos.X*4, cellData, 0, 8);
				else
				  cellData = plc.Copy(node.PlcBuf, m_CursorPos.X*4, cellData, 0, 4);
				
				// The cell is drawn at its own column offset, so it sits in its column within the
				// full-width bitmap.
				m_LadderView.DrawMLCCell(g,LadderView.PLCColor.NormalColors, m_CursorPos.X * (int)(60f*HStretch), 0,
				                         (int)(60f * HStretch), (int)(50f * VStretch),cellData);
			}
			
			
			// 以下是介面
			saveFileDialog.Filter = "*.bmp|Bmp";
			if (saveFileDialog.ShowDialog()== DialogResult.OK)
			{				
				
			    bitmap.Save(saveFileDialog.FileName + ".bmp", System.Drawing.Imaging.ImageFormat.Bmp);
			}
		}
		
		private void DrawPrinterPageHeader(PrintPageEventArgs e, int PageNo, int Pages, String filename)
		{
			// Draws the file name at the top left and "Page n of m" at the right margin width,
			// both in the cell font.
			e.Graphics.DrawString(EditFilename, m_LadderView.CellFont, Brushes.Black, 20, 20);
			e.Graphics.DrawString("Page " + PageNo + " of " + Pages, m_LadderView.CellFont, Brushes.Black, e.MarginBounds.Width, 20);
		}
		private void DrawPrinterPageBody(PrintPageEventArgs e, int FromRow,int Lines)
		{
			TCellNode node;
			// Draws all the rows for one page into a single bitmap, stacking them one row height
			// apart. The bitmap is then drawn onto the page, offset by one cell width and one row
			// height.
			Bitmap bitmap =new Bitmap((int)(60f * HStretch) * 16,
			                          Lines * (int)(50 * VStretch));			
			Graphics g =Graphics.FromImage(bitmap);
			for(int row = FromRow; row < FromRow + Lines; row ++)
			{
				node = (TCellNode)Ladder.Data[row];
				int printedrow = row - FromRow;
				if(node.isComment)
				{
			
					m_LadderView.DrawCommentLine(g,LadderView.PLCColor.NormalColors,printedrow * (int)(50 * VStretch),node.Comment);
				}
				else
				{
					m_LadderView.DrawMLCLine(g,LadderView.PLCColor.NormalColors, 0, printedrow * (int)(50 * VStretch),
					                                  (int) (60 * HStretch), (int) (50 * VStretch),
					                                  node.PlcBuf);
				}
				m_LadderView.DrawPowerLine(g);
				m_LadderView.DrawGroundLine(g);
			}
			e.Graphics.DrawImage(bitmap,(int) (60*HStretch),(int) (50*VStretch));
			g.Dispose();
			bitmap.Dispose();
		}
		
		
		/// <summary>
		/// PrintDocument calls this once per page. PrinterSettings.FromPage serves as the current
		/// page counter and goes up by one on each call. For example, 50 rows at 20 per page give 3
		/// pages, and page 3 prints rows 40 to 49.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{						
			int totalPage;
			int fromPage;
			int toPage;
			int size;
			
			fromPage = printDocument.PrinterSettings.FromPage;
			toPage = printDocument.PrinterSettings.ToPage;
			size = Ladder.Data.Count;
			printDocument.DocumentName = EditFilename;
			
			// The page count is rounded up, so any leftover rows get a page of their own.
			totalPage = size / m_LinesPerPage;			
			if (size % m_LinesPerPage != 0)
				totalPage++;	
			
			int fromLines;
			int toLines = toPage * m_LinesPerPage;
			// The last line is capped at the row count, so the final page prints only the rows
			// that exist.
			if(size < toLines)
				toLines = size;
						
			int currentpage = fromPage;
			DrawPrinterPageHeader(e, currentpage, totalPage, EditFilename);
			fromLines = (currentpage - 1) * m_LinesPerPage;
			if(currentpage == toPage)
				DrawPrinterPageBody(e,fromLines, toLines - fromLines);
			else
				DrawPrinterPageBody(e,fromLines,m_LinesPerPage);
				
			printDocument.PrinterSettings.FromPage ++;
			// HasMorePages stays true until the counter passes ToPage, which ends the print job.
			if(printDocument.PrinterSettings.FromPage <= toPage)
				e.HasMorePages = true;
			else
				e.HasMorePages = false;
			
			printDocument.Dispose();
		}
		
		void CmdPrintClick(object Sender, EventArgs e)
		{			
			PrintDialog printdlg = new PrintDialog();
			int totalPage;
			int size;
			size = Ladder.Data.Count;
			// Uses the same rounded-up page count as printDocument_PrintPage to set the range
			// offered in the dialog.
			totalPage = size / m_LinesPerPage;			
			if (size % m_LinesPerPage != 0)
				totalPage++;
			
			printdlg.AllowSomePages = true;
			printdlg.PrinterSettings.FromPage = 1;
			printdlg.PrinterSettings.MinimumPage = 1;
			printdlg.PrinterSettings.ToPage = totalPage;
			printdlg.PrinterSettings.MaximumPage = totalPage;			
			if (printdlg.ShowDialog() == DialogResult.OK)
			{
				printDocument.PrinterSettings= printdlg.PrinterSettings;
				printDocument.PrinterSettings.PrintFileName = EditFilename;
				// Choosing "print to file" renders only the cursor cell to a bitmap, instead of
				// sending the pages to the printer.
				if(printdlg.PrintToFile)
				{
					printToFile();
					return ;
				}

				printDocument.Print();
			}
		}
		
		void CmdPDFClick(object Sender, EventArgs e)
		{		
			printToPDF();
		}

		#endregion	

		#region 合成
		void CmdGenILCodeClick(object Sender, EventArgs e)
		{			
			String msg = "";						
		    // Runs IL generation on the current file and shows a localized error or success
		    // message.
		    if(!SyntaxCheckAPI.GenerateILCode(EditFilename))
		    {
		        msg=ResourcesManager.GetString("ILErrorString");
		        MessageBox.Show(msg,AssemblyInfo.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);            	
		    }
		    else
		    {
		        msg=ResourcesManager.GetString("ILSuccessString");
		        MessageBox.Show(msg,AssemblyInfo.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);
		    }						
		}		
		#endregion
		
		#region 模擬		
		//////////////////////////////////////////
		// 模擬模式選單
		/////////////////////////////////////////		
		void CmdSimuStopClick(object sender, EventArgs e)
		{		
			this.SimuStop();
		}
		
		void CmdSimuStartClick(object Sender, EventArgs e)
		{
			this.SimuStart();
		}
		
		void CmdSyntaxCheckClick(object sender, EventArgs e)
		{	
			string errStr="";
			this.SyntaxCheckLadder(false,ref errStr);
		}		
		
		private void SimuStart()
		{
			String msg="";
			// The syntax check must pass before anything else. Then unsaved changes are resolved,
			// and Cancel there aborts the start.
			bool isNoErr = this.SyntaxCheckLadder(true, ref msg);
			if(!isNoErr)
			{
				MessageBox.Show(msg,AssemblyInfo.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
				return ;
			}
			if(CheckEditDirty() == DialogResult.Cancel)
				return ;
			this.SwitchSimuModeMenuBtn(false);
			menuItemP7.Enabled = true;
			// The ladder is serialized and passed to the simulator as a reference to its first
			// byte, plus its length.
			byte[] ladderBuff = Ladder.GetLadderByteArray();
            LadDllAPI.Run(ref ladderBuff[0], ladderBuff.Length);			
            StatusLabel_Connect.Text = ResourcesManager.GetString("SIMUMsg_Simulating");											
			EditorMode = Mode.Simulate;
			m_LadderView.Mode = Mode.Simulate;
			m_CellCommentView.Mode = Mode.Simulate;
			// WatchCellList.isOpened is static, so only one watch window is opened for all
			// simulation starts.
			if(WatchCellList.isOpened)
				return ;
			WatchCellList cellList = new WatchCellList();
			cellList.Owner = this;
			cellList.Show();
			WatchCellList.isOpened = true;
			
		}
		private void SimuStop()
		{			
            // Stops the simulator, re-enables the edit controls, returns both views to Edit mode
            // and puts the cursor back at the top left.
            LadDllAPI.Stop();
			
			this.SwitchSimuModeMenuBtn(true);
			menuItemP7.Enabled = false;
			StatusLabel_Connect.Text = ResourcesManager.GetString("SIMUMsg_SimulateStop");
			EditorMode = Mode.Edit;
			m_LadderView.Mode = Mode.Edit;
			m_CellCommentView.Mode = Mode.Edit;
			m_LadderView.SetCursorPosition(0,0);
		}
		
		private void SwitchSimuModeMenuBtn(bool bEnable)
		{
			menuItemE1.Enabled = bEnable;
			menuItemE2.Enabled = bEnable;
			menuItemE3.Enabled = bEnable;
			menuItemE4.Enabled = bEnable;
			menuItemReplace.Enabled = bEnable;
			// Undo and redo are enabled only when editing is allowed and their stacks are not
			// empty.
			menuItemE9.Enabled = bEnable && UndoRedoAPI.UndoStack.Count > 0;
			menuItemE11.Enabled = bEnable && UndoRedoAPI.RedoStack.Count > 0;
			menuItemI1.Enabled = bEnable;
			menuItemI2.Enabled = bEnable;
			menuItemI3.Enabled = bEnable;
			menuItemF1.Enabled = bEnable;
			menuItemF2.Enabled = bEnable;
			menuItemF3.Enabled = bEnable;
			menuItemF4.Enabled = bEnable;
			menuItemF5.Enabled =  bEnable;
			menuItemP2.Enabled = bEnable;
			menuItemC_ReadFromCNC.Enabled = bEnable;
			
            menuItemC_WriteToCNC.Enabled = bEnable;
			menuItemC_ReloadPLC.Enabled = bEnable;
			
			sbCmdNewFile.Enabled = bEnable;
			sbCmdOpenFile.Enabled = bEnable;
			sbCmdSaveFile.Enabled = bEnable;			
			sbCmdDelCell.Enabled = bEnable;			
			sbCmdCut.Enabled = bEnable;
			sbCmdCopy.Enabled = bEnable;
			sbCmdPaste.Enabled = bEnable;			
			sbCmdInsComment.Enabled = bEnable;
			sbCmdInsLine.Enabled = bEnable;
		}
		
		private void SimuCNCKeyBoardKeyUp(KeyEventArgs e)
		{
			// Key codes that map to -1 have no S bit and are ignored. A key-down writes -1 to the
			// bit and a key-up writes 0.
			int kCode = KBMapping.keyCodeToSbit(e.KeyValue);		
			if(kCode == -1)
				return ;
			LadDllAPI.PutSBit(kCode,0);
		}
		
		private void SimuCNCKeyBoardKeyDown(KeyEventArgs e)
		{						
			int kCode = KBMapping.keyCodeToSbit(e.KeyValue);			
			if(kCode == -1)
				return ;
			LadDllAPI.PutSBit(kCode,-1);
		}
		#endregion

		#region 主視窗事件
		void mainForm_Resize(object sender, EventArgs e)
		{
			// Layout is skipped while closing or minimized. The comment view takes 60% of the form
			// height, and the position list fills the rest below it after a gap of 10×VStretch.
			if(isclose)
				return ;
			if(WindowState == FormWindowState.Minimized)
				return ;
			if(m_LadderView != null)
			{
				m_LadderView.Height = Height - (int)(180 * VStretch);
			}
			if(m_CellCommentView !=  null)
			{
				m_CellCommentView.Height   = (int)(this.Height  * 0.6);
				m_CellPosListView.Top      = m_CellCommentView.Height + (int)(10f*VStretch);
				m_CellPosListView.Height   = this.Height - m_CellCommentView.Height - (int)(98*VStretch);
			}
			if(m_FileManageTreeView != null)
			{
				m_FileManageTreeView.Height = Height - (int)(180 * VStretch);
			}
		}

		void mainForm_Closing(object sender,CancelEventArgs e)
		{
			// isclose is set before Application.Exit, so any later call to this handler returns at
			// once. Choosing Cancel on unsaved changes keeps the form open.
			if(isclose)
				return ;
			if(CheckEditDirty()==DialogResult.Cancel)
			{
				e.Cancel=true;
				return;
			}
			isclose = true;		  
			if(m_LadderView != null)
				m_LadderView.Dispose();
			Application.Exit();
		}
				
		/// <summary>
		/// 允許拖曳
		/// </summary>
		void mainForm_DragEnter(object sender, DragEventArgs e)
		{
		  if (e.Data.GetDataPresent(DataFormats.FileDrop))
		  	e.Effect = DragDropEffects.All;
		  else
		  	e.Effect = DragDropEffects.None;
		}
		
		/// <summary>
		/// 拖曳到主視窗時的處理
		/// </summary>
		void mainForm_DragDrop(object sender, DragEventArgs e)
		{
		  string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);
		  // Only the first dropped file is used, and its extension must be "lad" in any letter
		  // case.
		  string secondEx = files[0].Substring(files[0].LastIndexOf(".")+1);
		  if(secondEx.ToLower()!="lad")                                  
		  {
		  	MessageBox.Show(ResourcesManager.GetString("ErrorString_3"));
		  	return;
		  }
		  // Simulation is stopped before the dirty check and the open. The undo history is then
		  // cleared, because it belongs to the previous file.
		  this.SimuStop();
		  if(CheckEditDirty()==DialogResult.Cancel)
		  	return;
		  Openfile(files[0]);
		  UndoRedoAPI.ClearAll();
		  sbCmdUndo.Enabled = false;
		  menuItemE9.Enabled = false;
		}
		
		/// <summary>
		/// 取得焦點
		/// </summary>
		void mainForm_Load(object sender, EventArgs e)
		{
			if(m_LadderView != null)
				m_LadderView.Focus();
		}

		#endregion

		#region cell工具列事件
		void spd_MouseUp(object sender, EventArgs e)
		{
			// 防止修改cell沒有確認
			if(this.m_OpMode == 0)
				m_LadderView.isEscState = true;
			else
				m_LadderView.isEscState = false;
		}		
		
		#region Contact
		void spd1_0Click(object Sender, EventArgs e)
		{			
			// Each toolbar handler only stores a mode value in m_OpMode and shows the matching
			// symbol in the status bar. Mode 0 appears in every group and shows "0000".
			this.m_OpMode = 0;
			this.statusLabel2.Text = "Obj: 0000";
		}
		void spd1_1Click(object Sender, EventArgs e)
		{			
			this.m_OpMode = 1;
			this.statusLabel2.Text = "Obj: -|  |-";				
		}
		void spd1_2Click(object Sender, EventArgs e)
		{			
			this.m_OpMode = 3;			
			this.statusLabel2.Text = "Obj: -| / |-";
		}
		void spd1_3Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 9;			
			this.statusLabel2.Text = "Obj: -|T |-";
		}
		void spd1_4Click(object Sender, EventArgs e)		
		{
			this.m_OpMode = 10;			
			this.statusLabel2.Text = "Obj: -|T/ |-";
		}
		void spd1_5Click(object Sender, EventArgs e)
		{			
			this.m_OpMode = 11;			
			this.statusLabel2.Text = "Obj: -|C |-";
		}
		void spd1_6Click(object Sender, EventArgs e)
		{			
			this.m_OpMode = 12;			
			this.statusLabel2.Text = "Obj: -|C/ |-";
		}
		void spd1_7Click(object Sender, EventArgs e)
		{			
			this.m_OpMode = (byte)DecodeType.ADDR_BLANK_P_CELL;			
			this.statusLabel2.Text = "Obj: ----";
		}

		void spd1_8Click(object Sender, EventArgs e)
		{			
			// 255 is stored as the mode, and the status bar shows "|".
			this.m_OpMode = 255;			
			this.statusLabel2.Text = "Obj: |";
		}
		#endregion
		
		#region Coil
		void spd2_0Click(object Sender, EventArgs e)
		{
			m_OpMode = 0;			
			this.statusLabel2.Text = "Obj: 0000";
		}
		void spd2_1Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 14;			
			this.statusLabel2.Text = "Obj: -(  )";
		}
		void spd2_2Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 16;
			this.statusLabel2.Text = "Obj: -( /)";
		}
		void spd2_3Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 5;
			this.statusLabel2.Text = "Obj: -( ^)";
		}
		void spd2_4Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 7;
			this.statusLabel2.Text = "Obj: -( v)";
		}
		void spd2_5Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 18;
			this.statusLabel2.Text = "Obj: -( L)";
		}
		void spd2_6Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 20;
			this.statusLabel2.Text = "Obj: -(UL)";
		}

		#endregion

		#region ADD SUB MUL DIV
		void spd3_0Click(object Sender, EventArgs e)
		{
			m_OpMode = 0;			
			this.statusLabel2.Text = "Obj: 0000";
		}
		void spd3_1Click(object Sender, EventArgs e)
		{
			// The register and constant forms of each arithmetic operation use different mode
			// values. For example, ADD R** R** is 33 and ADD #** R** is 39.
			this.m_OpMode = 33;
			this.statusLabel2.Text = "ADD R** R**";
		}
		void spd3_2Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 39;
			this.statusLabel2.Text = "ADD #** R**";
		}
		
		void spd3_3Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 51;
			this.statusLabel2.Text = "SUB R** R**";
		}
		void spd3_4Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 57;
			this.statusLabel2.Text = "SUB #** R**";
		}
		void spd3_5Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 69;
			this.statusLabel2.Text = "MUL R** R**";
		}
		void spd3_6Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 75;
			this.statusLabel2.Text = "MUL #** R**";
		}
		void spd3_7Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 87;
			this.statusLabel2.Text = "DIV R** R**";
		}
		void spd3_8Click(object Sender, EventArgs e)
		{
			this.m_OpMode = 93;
			this.statusLabel2.Text = "DIV #** R**";
		}

		#endregion

		#region 無效 MOVE SETLM

		void spd4_0Click(object Sender, EventArgs e)
		{
			// This group has only the mode-0 entry.
			m_OpMode = 0;
			this.statusLabel2.Text = "Obj: 0000";
		}
		#endregion

		#endregion
	}
}
