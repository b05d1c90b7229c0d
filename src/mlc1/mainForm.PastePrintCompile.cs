/*
 * Handles the main form's clipboard, delete, print, PDF, bitmap and compile/simulation commands
 * for the ladder editor. Cut, paste and delete act on the inline comment text box when it is
 * visible. Otherwise they act on rows in Ladder.Data: each program row's mlcbuf holds ten 4-byte
 * cells, and the second byte of each cell is mapped to an operation by Mapmlcop. Ladder edits
 * first halt any simulation and finish with FireDataChanged; view rows become data rows by adding
 * m_ShowStartRow. Compile, simulation start and IL generation flatten 40-byte rows into a stream
 * ending in 0x00, 0xFE, pass its first byte to native routines, and read results through
 * GetErrorCount and GetErrorLine.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Resources;
using System.Windows.Forms;

using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

using mlc2;
using mlc2.Units;

using Word = Microsoft.Office.Interop.Word;

#endregion

namespace mlc1
{
	public partial class mainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// cut the text on the cursor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void CmdCutClick(object sender, EventArgs e)
		{
            // When the inline comment editor is shown, cut applies only to its selected text and
            // the ladder is left untouched.
            if (m_commentInput.Visible)
            {
                ClipboardAPI.Copy(m_commentInput.SelectedText);
                m_commentInput.SelectedText = "";
                return;
            }

            // Any running simulation is halted before the ladder data is changed.
            SimuStop();

            string CellComments;
            TCellNode CurRow;
            MLCOP MLC;

			if( m_LadderView != null )
			{
				// MarkRegion is in view rows, so m_ShowStartRow is added to turn its Top and
				// Bottom into indices in Ladder.Data.
				System.Drawing.Rectangle MarkRegion = m_LadderView.MarkRegion;

				if( m_LadderView.MarkState == LadderView.EMarkState.Multiple )
				{
					CellComments = GetMarkCellComments();
					ClipboardAPI.Copy( MarkRegion.Top + m_ShowStartRow, MarkRegion.Bottom + m_ShowStartRow, MarkRegion.Left, MarkRegion.Right, Ladder.Data, CellComments );

					DeleteMarkRegion(MarkRegion);
				}
				else
				{
					// Without a multi-cell mark the cut acts on the cursor cell. Mapmlcop is
					// applied only to program rows, using the second byte of the cursor's 4-byte
					// cell; for example, column 3 reads mlcbuf[13].
					CurRow = (TCellNode)Ladder.Data[m_CursorRow];
					MLC = CurRow.fComment ? default(MLCOP) : mlc2.Units.mlc2.Mapmlcop(CurRow.mlcbuf[m_CursorCol * 4 + 1]);

					if( CurRow.fComment )
					{
						// A comment row is copied as a whole row, columns 0 through 9, with no
						// cell comments.
						ClipboardAPI.Copy( m_CursorRow, m_CursorRow, 0, 9, Ladder.Data, "" );
					}
					else if( MLC.bicell == 1 )
					{
						// A cell with bicell set spans two columns, so the cursor column and the
						// one to its right are copied together.
						CellComments = GetMarkCellComments();
						ClipboardAPI.Copy( m_CursorRow, m_CursorRow, m_CursorCol, m_CursorCol + 1, Ladder.Data, CellComments );
					}
					else
					{
						CellComments = GetMarkCellComments();
						ClipboardAPI.Copy( m_CursorRow, m_CursorRow, m_CursorCol, m_CursorCol, Ladder.Data, CellComments );
					}

					// The cut passes 1 to DeleteCellOnCursor, while the delete command passes 0.
					DeleteCellOnCursor(1);
				}

				// Clearing the mark makes the next command fall back to the cursor cell.
				m_LadderView.MarkState = LadderView.EMarkState.Null;
				FireDataChanged();
        	}
		}

		/// <summary>
		/// Paste the text on the cursor
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void CmdPasteClick(object sender, EventArgs e)
		{
            if (m_commentInput.Visible)
            {
                // Paste into the comment editor replaces the current selection with the clipboard
                // comment. For text "abcd" with SelectionStart 1 and SelectionLength 2, suffix is
                // "a", prefix is "d", and the result is "a" + comment + "d".
                int index = m_commentInput.SelectionStart;

                string suffix = m_commentInput.Text.Substring(0, index);
                string prefix = m_commentInput.Text.Substring(index + m_commentInput.SelectionLength);
                m_commentInput.Text = suffix + ClipboardAPI.Data.Comment + prefix;

                // The caret is placed right after the inserted text, at index plus the comment
                // length.
                m_commentInput.SelectionStart = index + ClipboardAPI.Data.Comment.Length;
                return;
            }

            SimuStop();

            // An invalid clipboard leaves the ladder unchanged and skips FireDataChanged.
            if (!ClipboardAPI.Data.isValid)
			{
				return;
			}

			// Cells go in first through PasteFromClipboard, which also records undo; the name,
			// short and long comment triples copied with them are applied afterwards.
			PasteFromClipboard(ClipboardAPI.Data.StartColumn, ClipboardAPI.Data.ValidColumns, ClipboardAPI.Data.Ladder);
			PasteCellComments(ClipboardAPI.Data.CellComments);
			FireDataChanged();
		}

		private void CmdDelCellClick(object sender, System.EventArgs e)
		{
            // input textBox event
            if (m_commentInput.Visible)
            {
                // delete SelectedText
                if (m_commentInput.SelectedText.Length > 0)
                {
                    // With a selection, Delete removes just the selected text.
                    m_commentInput.SelectedText = "";
                    return;
                }

                // Without a selection, Delete removes the one character after the caret: "abc"
                // with the caret at 1 becomes "ac" and the caret stays at 1. At the end of the
                // text nothing changes.
                int index = m_commentInput.SelectionStart;

                // if the cursor isn't at the end of the text
                if (m_commentInput.Text.Length > index)
                {
                    m_commentInput.Text = m_commentInput.Text.Substring(0, index) + m_commentInput.Text.Substring(index + 1);
                    m_commentInput.SelectionStart = index;
                }
                return;                
            }

            SimuStop();

			if( m_LadderView != null )
			{
                if (m_LadderView.MarkState == LadderView.EMarkState.Multiple)
                {
                    // Failures while deleting a marked region are written to the history log
                    // rather than rethrown, and the mark is cleared either way.
                    try
                    {
                        DeleteMarkRegion(m_LadderView.MarkRegion);
                    }
                    catch (Exception ie)
                    {
                        m_HistoryLog.WriteHistory("Delete Mark Region Exception:" + ie.ToString());
                    }
                    m_LadderView.MarkState = LadderView.EMarkState.Null;
                }
				else
				{
                    try
                    {
                        // The cursor position is logged before deleting, so the history names the
                        // cell even if the delete throws.
                        m_HistoryLog.WriteHistory("Delete Cell on Cursor:Row=" + m_CursorRow.ToString() + ",Col=" + m_CursorCol.ToString());
                        DeleteCellOnCursor(0);
                    }
                    catch (Exception ie)
                    {
                        m_HistoryLog.WriteHistory("Delete Cell Exception:" + ie.ToString());
                    }
				}

				FireDataChanged();
				// The cursor is re-placed in view coordinates, hence the subtraction of
				// m_ShowStartRow.
				m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
			}
		}

		/// <summary>
		/// Collects cell comments for every data row covered by the mark, between its left and
		/// right columns, through AddCellCommentToList. It returns name, short comment and long
		/// comment, each followed by a newline; one cell gives "A\nB\nC\n", and no comments give
		/// "".
		/// </summary>
		private string GetMarkCellComments()
		{
			string CellComments = "";

			ArrayList Comments = new ArrayList();
			System.Drawing.Rectangle MarkRegion = m_LadderView.MarkRegion;

			for( int i = MarkRegion.Top + m_ShowStartRow; i <= m_LadderView.MarkRegion.Bottom + m_ShowStartRow; i++ )
			{
				AddCellCommentToList( Comments, i, m_LadderView.MarkRegion.Left, m_LadderView.MarkRegion.Right );
			}

			foreach( ListCell aCell in Comments )
			{
				CellComments = CellComments + aCell.Name + "\n" + aCell.ShortComment+ "\n" + aCell.LongComment+ "\n";
			}

			return CellComments;
		}

		/// <summary>
		/// Reads the three-line groups written by GetMarkCellComments and applies each through
		/// CellComment.EditCellComment. The trailing newline leaves an empty last element, which
		/// the length check skips; for "" the split yields one empty string and nothing is edited.
		/// </summary>
		private void PasteCellComments( string cellComments )
		{
			string[] Comments = cellComments.Split( '\n' );

			for( int i = 0; i < Comments.Length; i+=3 )
			{
				if( Comments[i].Length > 0 )
					CellComment.EditCellComment( Comments[i], Comments[i + 1], Comments[i + 2] );
			}
		}

		/// <summary>
		/// Pastes clipboard rows in one of two modes chosen by validCols. A count equal to
		/// RECENT_FILES_COUNT inserts whole rows at the cursor; any other count overwrites
		/// validCols cells in existing rows, starting at the cursor cell.
		/// </summary>
		private void PasteFromClipboard( int startCol, int validCols, ArrayList tempList )
		{
			TCellNode newRow, curRow;

			if( validCols == RECENT_FILES_COUNT )
			{
				// Rows are inserted at the advancing cursor, so clipboard order is kept: rows A
				// and B pasted at row 5 land at 5 and 6, leaving the cursor on 7.
				int oriCurRow = m_CursorRow;

				for( int i = 0; i < tempList.Count; i++ )
				{
					newRow = (TCellNode)tempList[i];
					Ladder.Data.Insert( m_CursorRow, newRow );
					// Cell comment positions are shifted by one at this row before the inserted
					// row's own comments are registered.
					CellComment.ShiftCellPositions( 1, m_CursorRow );
					AddCellCommentOnLine( m_CursorRow );
					m_CursorRow++;
				}

				// Undo is recorded after insertion, covering rows from the original cursor row to
				// the last inserted row.
				CopyToUndo(false, true, false, oriCurRow, m_CursorRow-1);
				m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, 0);
			}
			else
			{
				// Overwrite mode refuses a paste that would run past the column limit or past the
				// last existing row; this mode never adds rows.
				if( (m_CursorCol + validCols > RECENT_FILES_COUNT) || ((m_CursorRow + tempList.Count) > Ladder.Data.Count) )
				{
					return;
				}

				// Undo is recorded here, before any cell changes, for the target rows from the
				// cursor row to cursor row + count - 1.
				CopyToUndo(false, false, true, m_CursorRow, m_CursorRow + tempList.Count - 1);

				for( int i = 0; i < tempList.Count; i++ )
				{
					newRow = (TCellNode)tempList[i];
					curRow = (TCellNode)Ladder.Data[m_CursorRow + i];

					for( int j = m_CursorCol; j < (m_CursorCol + validCols); j++ )
					{
						// Each target cell is erased before the new bytes are written over it.
						EraseMLCCell( m_CursorRow + i, j );
					}

					// newRow is the source.
					for( int j = startCol *4, k = m_CursorCol * 4, l = 0; l < validCols * 4; j++, k++, l++ )
					{
						// Copies validCols 4-byte cells byte by byte from the source's startCol to
						// the cursor column. With startCol 2, validCols 3 and cursor column 5,
						// source bytes 8..19 land in target bytes 20..31.
						curRow.mlcbuf[k] = newRow.mlcbuf[j];
					}

					for( int j = m_CursorCol; j < m_CursorCol + validCols; j++ )
					{
						// Cell comments for each pasted cell are then registered at its new
						// position.
						AddCellCommentOnCursor( m_CursorRow + i, j );
					}
				}

				// The cursor stays on the top-left cell of the pasted block.
				m_LadderView.SetCursorPosition(m_CursorRow - m_ShowStartRow, m_CursorCol);
			}
		}

		// FromRow=当前页的开始行编号, ToRow=到当前页的结束行编号(最后当前页可能没有满)
		public void printPDFpage( PdfContentByte cb, int FromRow, int ToRow )
		{
			// Each row is rendered into its own 600 by 50 bitmap, added to the page as an image,
			// and given its captions as real PDF text.
			for( int LadderRow = FromRow; LadderRow <= ToRow; LadderRow++ )
			{
				Bitmap currentBitmap = new Bitmap( 600, 50 );
				Graphics currentGraphics = Graphics.FromImage( currentBitmap );

				TCellNode currentRow = (TCellNode)Ladder.Data[LadderRow];

				List<PDFStringInfo> strInfo = null;

				if( currentRow.fComment )
				{
					// RenderComment raster to currentBitmap(600*50)
					strInfo = m_LadderView.DrawCommentLine( currentGraphics, 0, 0, currentRow.Comment );
				}
				else
				{
					// RenderMLC raster to currentBitmap(600*50)
					strInfo = m_LadderView.DrawMLCLine( currentGraphics, 0, 0, 0, 60, 50, currentRow.mlcbuf );
				}

				// The power and ground rails are drawn into every row bitmap, so they line up from
				// row to row on the page.
				m_LadderView.DrawPowerLine( currentGraphics );
				m_LadderView.DrawGroundLine( currentGraphics );

				iTextSharp.text.Image currentImg = iTextSharp.text.Image.GetInstance( currentBitmap, iTextSharp.text.Color.BLACK);
				// Scaling to 90% makes each 50-pixel row 45 units tall, matching the 45-unit step
				// used for YOffset.
				currentImg.ScalePercent(90);

				//画线结束行，进行下一步
				int XOffset = 30;
				// PDF y grows upward, so the page's first row sits highest: row 0 of the page is
				// at 780 - 45 = 735 and row 15 at 780 - 720 = 60.
				int YOffset = 780 - 45 * (LadderRow - FromRow + 1);

				if( strInfo != null )
				{
					foreach ( PDFStringInfo aStr in strInfo )
					{
						// Entries without a caption are skipped; the others are written as text in
						// the row's area.
						if (aStr.Caption != null)
						{
							cb.BeginText();

							cb.SetFontAndSize( BaseFont.CreateFont( "C:\\Windows\\fonts\\kaiu.ttf", "Identity-H", false), 12.599999f);

							cb.SetRGBColorFill(255, 255, 255);
							//位置，因为文字的度量方法可能不同所以需要偏移
							int xby = 1;
							int yby = 2;
							// Caption positions come in bitmap pixels measured from the top. They
							// are scaled by 0.9, flipped against the row's top at YOffset + 45,
							// and lowered by the 12.6 font size. For aStr.Y 10 on the first row, y
							// = 735 + 45 - 9 - 12.6 + 2 = 760.4.
							cb.SetTextMatrix( (float)(XOffset + aStr.X * 0.9f + xby), (float)(YOffset + 45 - aStr.Y * 0.9f - 12.599999f) + yby);
							cb.ShowText(aStr.Caption);

							cb.EndText();
						}
					}
				}

				currentImg.SetAbsolutePosition( XOffset, YOffset );
				cb.AddImage(currentImg);

				//一旦行を閉じる
				currentGraphics.Dispose();
				currentGraphics = null;
				currentBitmap.Dispose();
				currentBitmap = null;
			}
		}

		public void printToPDF()
		{
		int FromRow;
			int ToRow;
			int Lines = 16; // Rows on a page.
			int i;

			FromRow = 0;
			ToRow = Ladder.Data.Count - 1;

			// The save dialog starts with the edited file's name without its extension.
			saveFileDialog.FileName = Path.GetFileNameWithoutExtension( EditFilename );
			saveFileDialog.Filter = "*.pdf|PDF Files";
			if( saveFileDialog.ShowDialog() == DialogResult.OK )
			{
				iTextSharp.text.Document document = new iTextSharp.text.Document();
				// The extension is appended when the chosen name does not end in ".pdf".
				if( saveFileDialog.FileName.EndsWith(".pdf") == false )
					saveFileDialog.FileName += ".pdf";

				PdfWriter pdfWriter = PdfWriter.GetInstance( document, new FileStream( saveFileDialog.FileName ,FileMode.Create) );

				// The header shows the file name; the footer shows "Page: " followed by the page
				// number, since the second HeaderFooter is created with numbering on.
				HeaderFooter hf1 = new HeaderFooter( new Phrase( EditFilename ), false);
				HeaderFooter hf2 = new HeaderFooter(new Phrase("Page: "), true);
				hf1.Border = iTextSharp.text.Rectangle.NO_BORDER;
				hf2.Border = iTextSharp.text.Rectangle.NO_BORDER;
				document.Header = hf1;
				document.Footer = hf2;

				document.Open();

				PdfContentByte cb = pdfWriter.DirectContent;

				// Full pages of 16 rows are printed first, each followed by a new page. With 40
				// rows this covers rows 0-15 and 16-31 and leaves i = 32.
				for( i = FromRow; i + Lines - 1 <= ToRow; i += Lines )
				{
					printPDFpage( cb, i, i + Lines - 1 );     // Lines lines.
					document.NewPage();
				}

				// Any remaining rows, here 32-39, go on a final, partly filled page.
				if(i <= ToRow)
				{
					printPDFpage( cb, i, ToRow );   // lastpage（is not full adn 1 page）
				}

				document.Close();
				// The finished file is opened with the system's default handler for its type.
				System.Diagnostics.Process.Start( saveFileDialog.FileName );
			}
		}

		public void printToFile()
		{
			// Renders only the cursor cell, or the whole row if it is a comment row, into a 600 by
			// 50 bitmap and saves it as BMP.
			TCellNode currentRow = (TCellNode)Ladder.Data[m_CursorRow];

			MLCOP mlcoplist;
			byte[] cell = new byte[8];

			Bitmap currentBitmap = new Bitmap( 600, 50 );
			Graphics currentGraphics = Graphics.FromImage( currentBitmap );

			// if a comment row
			if( currentRow.fComment )
			{
				// The y offset is 0 because the bitmap holds only this one 50-pixel row.
				m_LadderView.DrawCommentLine( currentGraphics, 0, 0, currentRow.Comment );
			}
			else
			{
				// For a two-column cell 8 bytes are copied so both halves reach DrawMLCCell;
				// otherwise only the 4-byte cell is copied.
				mlcoplist = mlc2.Units.mlc2.Mapmlcop(currentRow.mlcbuf[m_CursorCol * 4 + 1]);
				if( mlcoplist.bicell == 1)
				{
				   cell = mlc2.Units.mlc2.Copy( currentRow.mlcbuf, m_CursorCol * 4, cell, 0, 8);
				}
				else
				{
				   cell = mlc2.Units.mlc2.Copy( currentRow.mlcbuf, m_CursorCol * 4, cell, 0, 4);
				}

				// The cell is drawn at x = column * 60, its place in a full row; column 4, for
				// example, lands at x 240.
				m_LadderView.DrawMLCCell( currentGraphics, 0, m_CursorCol * 60, 0, 60, 50, cell );
			}

			saveFileDialog.Filter = "*.bmp|Bmp";
			// On OK, ".bmp" is appended to the chosen name whatever extension it already has.
			if( saveFileDialog.ShowDialog() == DialogResult.OK )
				currentBitmap.Save( saveFileDialog.FileName + ".bmp" ,ImageFormat.Bmp );
		}

		/// <summary>
		/// Draws the file name at the top left and "Page n of m" at a horizontal position equal to
		/// the margin width, both at y 20.
		/// </summary>
		public void DrawPrinterPageHeader( System.Drawing.Printing.PrintPageEventArgs e, int PageNo, int Pages, string filename )
		{
			e.Graphics.DrawString( EditFilename, m_LadderView.CellFont, Brushes.Black, 20, 20);
			e.Graphics.DrawString( "Page " + PageNo.ToString() + " of " + Pages.ToString(), m_LadderView.CellFont, Brushes.Black, e.MarginBounds.Width, 20 );
		}

		/// <summary>
		/// Renders Lines rows from FromRow into one bitmap with 50 pixels per row, then draws it
		/// onto the page at (60, 60). Every row in that range must exist, since Ladder.Data is
		/// indexed for each one.
		/// </summary>
		public void DrawPrinterPageBody( System.Drawing.Printing.PrintPageEventArgs e, int FromRow, int Lines )
		{
			TCellNode currentRow;
			Bitmap currentBitmap = new Bitmap( 600, Lines * 50 );
			Graphics currentGraphics = Graphics.FromImage( currentBitmap );
			int i, j;

			for( i = FromRow; i < FromRow + Lines; i++ )
			{
				currentRow = (TCellNode)Ladder.Data[i];
				// j is the row's slot on the page, so row FromRow + 2 is drawn at y 100 in the
				// bitmap.
				j = i - FromRow;

				if( currentRow.fComment )
				{
					// RenderComment raster to currentBitmap
					m_LadderView.DrawCommentLine( currentGraphics, 0, j * 50, currentRow.Comment );
				}
				else
				{
					// RenderMLC raster to currentBitmap
					m_LadderView.DrawMLCLine( currentGraphics, 0, 0, j * 50, 60, 50, currentRow.mlcbuf );
				}

				m_LadderView.DrawPowerLine( currentGraphics );
				m_LadderView.DrawGroundLine( currentGraphics );
			}

			// Print Bitmap
			e.Graphics.DrawImage( currentBitmap, 60, 60 );

			currentGraphics.Dispose();
			currentBitmap.Dispose();
		}

		/// <summary>
		/// Runs once per printed page. PrinterSettings.FromPage serves as the current page number
		/// and is advanced on each call, while ToPage marks the last page to print.
		/// </summary>
		public void printDocument_PrintPage( object sender, System.Drawing.Printing.PrintPageEventArgs e )
		{
			int FromRow, ToRow;

			int CurrentPage;
			int Pages;
			int Lines;

			int i;
			int StartRow;

			FromRow = printDocument.PrinterSettings.FromPage;
			ToRow = printDocument.PrinterSettings.ToPage;

			Lines = Ladder.Data.Count;
			printDocument.DocumentName = EditFilename;

			// The page count rounds up; with 20 rows per page and 45 rows it is 2, plus 1 for the
			// remainder, 3 in all.
			Pages = Lines / m_LinesPerPage;
			if( Lines % m_LinesPerPage != 0 )
				Pages++;

			// i is the row just past the last page's rows, capped at the row count; for ToPage 3
			// in that example it is min(60, 45) = 45.
			i = ToRow * m_LinesPerPage;
			if( Lines < i )
				i = Lines;

			// Draw Header
			CurrentPage = FromRow;
			DrawPrinterPageHeader( e, CurrentPage, Pages, EditFilename );

			//Draw Body
			StartRow = (CurrentPage - 1) * m_LinesPerPage;
			// The last requested page prints rows only up to i, so page 3 in the example prints
			// rows 40..44; earlier pages print a full m_LinesPerPage rows.
			if( CurrentPage == ToRow )
			{
				DrawPrinterPageBody( e, StartRow, i - StartRow );
			}
			else
			{
				DrawPrinterPageBody( e, StartRow, m_LinesPerPage );
			}

			printDocument.PrinterSettings.FromPage++;

			// More pages are requested until FromPage passes ToPage.
			if( printDocument.PrinterSettings.FromPage <= ToRow)
				e.HasMorePages = true;
			else
				e.HasMorePages = false;

			printDocument.Dispose();
		}

		/// <summary>
		/// printer processing
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="e"></param>
		public void CmdPrintClick(object Sender, EventArgs e)
		{
			// The dialog's page range is limited to 1 through the page count, which is the row
			// count rounded up to whole pages.
			PrintDialog myPrintDialog = new PrintDialog();
      		int num;

      		int lines = Ladder.Data.Count;
      		num = lines / m_LinesPerPage;
      		if(lines % m_LinesPerPage != 0)
     		 	num++;

      		myPrintDialog.AllowSomePages = true;

      		myPrintDialog.PrinterSettings.FromPage = 1;
      		myPrintDialog.PrinterSettings.MinimumPage = 1;
      		myPrintDialog.PrinterSettings.ToPage = num;
      		myPrintDialog.PrinterSettings.MaximumPage = num;

      		if( myPrintDialog.ShowDialog() == DialogResult.OK )
      		{
      			// The chosen settings and range go to printDocument, whose FromPage and ToPage
      			// printDocument_PrintPage reads. When print to file is ticked, nothing is printed;
      			// printToFile saves a bitmap of the cursor cell instead.
      			printDocument.PrinterSettings = myPrintDialog.PrinterSettings;
      			printDocument.PrinterSettings.PrintFileName = EditFilename;

      			// printToFile;
      			if( myPrintDialog.PrintToFile )
      				printToFile();
      			else
      				printDocument.Print();
      		}
		}

		public void CmdPDFClick(object Sender, EventArgs e)
		{
			printToPDF();
		}

		public void CmdGenILCodeClick(object Sender, EventArgs e)
		{
			TCellNode currentRow;
			int i;
			string str;
			// Every row, comment rows included, contributes its first 40 mlcbuf bytes, followed by
			// the pair 0x00, 0xFE.
			MemoryStream memoryStream = new MemoryStream();
			Byte[] temp = new Byte[2];

			SimuStop();

			// An empty ladder produces no call and no message.
			if( Ladder.Data.Count > 0 )
			{
				for( i = 0; i < Ladder.Data.Count; i++ )
				{
					currentRow = (TCellNode)Ladder.Data[i];
					for( int j = 0; j < 40; j++ )
					{
						memoryStream.WriteByte( currentRow.mlcbuf[j] );
					}
				}

				temp[0] = 0;
				temp[1] = 0xfe;
				memoryStream.WriteByte( temp[0] );
				memoryStream.WriteByte( temp[1] );

				// GetBuffer returns the stream's internal array, which can be longer than the
				// bytes written. Only a reference to its first element goes to GenerateILCode, so
				// no length is passed with it.
				Byte[] data = memoryStream.GetBuffer();
				int code = GenerateILCode( EditFilename, ref data[0] );

				memoryStream.Close();

				// A return of 1 counts as success; any other value shows the error message.
				if( code != 1 )
				{
					str = ResourcesManager.GetString( "ILErrorString" );
		  			MessageBox.Show( str, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
				}
				else
				{
					str = ResourcesManager.GetString( "ILSuccessString" );
		  			MessageBox.Show( str, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
				}
			}

		}

		/// <summary>
		/// Acts only while SimulateTimer runs: it disables four menu items, stops the timer, calls
		/// Stop and moves the cursor to the top-left. Otherwise it does nothing, so callers invoke
		/// it unconditionally.
		/// </summary>
		public void SimuStop()
		{
			if( SimulateTimer.Enabled )
			{
				this.menuItemP3.Enabled = false;
				this.menuItemP4.Enabled = false;
				this.menuItemP5.Enabled = false;
				this.menuItemP7.Enabled = false;

	  			SimulateTimer.Enabled = false;
	  			Stop();

		 	 	m_LadderView.SetCursorPosition(0, 0 );
			}
		}

		public void CmdSimuStopClick(object sender, EventArgs e)
		{
			SimuStop();
		}

		/// <summary>
		/// Syntax-checks the ladder and starts the simulation timer only when no errors are
		/// reported; unlike Compile, comment rows are included in the stream.
		/// </summary>
		public void CmdSimuStartClick(object Sender, EventArgs e)
		{
			 TCellNode currentRow;
			 int i;
			 int line;
			 string str;
			 MemoryStream memoryStream;
			 Byte[] temp = new Byte[2];

			if( Ladder.Data.Count > 0 )
			{
				memoryStream = new MemoryStream();

				for( i = 0; i < Ladder.Data.Count; i++ )
				{
					currentRow = (TCellNode)Ladder.Data[i];
					memoryStream.Write( currentRow.mlcbuf, 0, 40 );
				}

				temp[0] = 0;
				temp[1] = 0xfe;
				memoryStream.WriteByte( temp[0] );
				memoryStream.WriteByte( temp[1] );

				Byte[] data = memoryStream.GetBuffer();
				BitConverter.ToUInt32( data, 0 );
				// After the native check runs on the buffer, its results are read through
				// GetErrorCount and GetErrorLine.
				SyntaxCheck( ref data[0] );

				memoryStream.Close();

				// The error count comes from the native syntax check run above.
				if( GetErrorCount() != 0 )
				{
					// The reported line is taken as 1-based, so GotoRow receives line - 1.
					line = GetErrorLine();
					this.GotoRow( line - 1 );

					str = ResourcesManager.GetString( "ChedkErrorString_1" ) + (line - 1).ToString() + ResourcesManager.GetString( "ChedkErrorString_2" );
					MessageBox.Show( str, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );
				}
				else
				{
					// The four menu items disabled by SimuStop are re-enabled along with the
					// timer.
					this.menuItemP3.Enabled = true;
					this.menuItemP4.Enabled = true;
					this.menuItemP5.Enabled = true;
					this.menuItemP7.Enabled = true;

					SimulateTimer.Enabled = true;
				}
			}
		}

		public void CmdCompileClick(object sender, EventArgs e)
		{
			Compile();
		}

		/// <summary>
		/// Runs checks in a fixed order: native syntax, vertical connections, contacts at the row
		/// end, presence of END, then multiple outputs. The first failure shows its message and
		/// ends the compile; the success message appears only when every check passes.
		/// </summary>
		public void Compile()
		{
			TCellNode currentRow;
			int i;
			string str;
			int line;
			MemoryStream memoryStream;
			Byte[] temp = new Byte[2];

			string programName;
			int startLine = -1, endLine = -1;

			SimuStop();

			if( Ladder.Data.Count > 0 )
			{
				memoryStream = new MemoryStream();

				for( i = 0; i < Ladder.Data.Count; i++ )
				{
					currentRow = (TCellNode)Ladder.Data[i];
					// Comment rows are left out of the stream, so native line numbers count only
					// program rows.
					if(currentRow.fComment == false)
					{
						for( int j = 0; j < 40; j++ )
						{
							memoryStream.WriteByte( currentRow.mlcbuf[j] );
						}
					}
				}

				temp[0] = 0;
				temp[1] = 0xfe;
				memoryStream.WriteByte( temp[0] );
				memoryStream.WriteByte( temp[1] );

				Byte[] data = memoryStream.GetBuffer();
				SyntaxCheck( ref data[0] );

				memoryStream.Close();

				if( GetErrorCount() != 0 )
				{
					line = GetErrorLine();
					for(int j = 0; j < line; j++)
					{
						currentRow = (TCellNode)Ladder.Data[j];
						if(currentRow.fComment == true)	// If comment row
							line++;
					}

					// The program whose row range holds the error row is made current before
					// jumping to it.
					for(int k = 0; k < Ladder.ProgramNameList.Count; k++)
					{
						programName = (string)Ladder.ProgramNameList[k];
						Ladder.GetProgramRowBoundary(programName, ref startLine, ref endLine);

						if( startLine >= 0 && endLine > 0 && line-1 >= startLine && line-1 <= endLine ) // find the error program.
						{
							FireProgramChanged(programName, true);
							break;
						}
					}

					// The data row is converted to a view row and then made 0-based for GotoRow.
					line = line - m_ShowStartRow;	// The real error row
					this.GotoRow( line - 1 );

					str = ResourcesManager.GetString( "CheckErrorString_1" ) + line.ToString() + ResourcesManager.GetString( "CheckErrorString_2" );
					MessageBox.Show( str, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1 );

					return;
				}

				// angled vertical connection checked
				else if( (line = CheckVerticalConnection()) >= 0 )
				{
					for(int k = 0; k < Ladder.ProgramNameList.Count; k++)
					{
						programName = (string)Ladder.ProgramNameList[k];
						Ladder.GetProgramRowBoundary(programName, ref startLine, ref endLine);

						if( startLine > 0 && endLine > 0 && line >= startLine && line <= endLine ) // find the error program.
						{
							FireProgramChanged(programName, true);
							break;
						}
					}

					line = line - m_ShowStartRow;	// The real error row
					// CheckVerticalConnection returns a 0-based data row, so GotoRow takes the
					// view row directly and the message shows line + 1.
					this.GotoRow( line );

					str = ResourcesManager.GetString( "CheckErrorString_5" ) + (int)(line + 1) + ResourcesManager.GetString( "CheckErrorString_2" );
		   			MessageBox.Show( str, AssemblyInfo.ProductName,
					  MessageBoxButtons.OK, MessageBoxIcon.Hand,
					  MessageBoxDefaultButton.Button1 );

					return;
				}


				// 丸が接続線端にされたチェック
				else if( (line = CheckContactOnTheLineEnd()) >= 0 )
				{
					for(int k = 0; k < Ladder.ProgramNameList.Count; k++)
					{
						programName = (string)Ladder.ProgramNameList[k];
						Ladder.GetProgramRowBoundary(programName, ref startLine, ref endLine);

						if( startLine > 0 && endLine > 0 && line >= startLine && line <= endLine ) // find the error program.
						{
							FireProgramChanged(programName, true);
							break;
						}
					}

					line = line - m_ShowStartRow;	// The real error row
					this.GotoRow( line );

					str = ResourcesManager.GetString( "CheckErrorString_6" ) + (int)(line + 1) + ResourcesManager.GetString( "CheckErrorString_2" );
		   			MessageBox.Show(  str, AssemblyInfo.ProductName,
					  MessageBoxButtons.OK, MessageBoxIcon.Hand,
					  MessageBoxDefaultButton.Button1 );

					return;

				}

				// END Check
				else if( CheckHasEnd() == false )
				{
					str = ResourcesManager.GetString( "CheckErrorString_3" );
		  			MessageBox.Show( str, AssemblyInfo.ProductName,
					  MessageBoxButtons.OK, MessageBoxIcon.Hand,
					  MessageBoxDefaultButton.Button1 );
					return;
				}

				// multi output
				ArrayList markList = CheckMultiOutput();
				if( (markList != null) && (markList.Count > 0) )
				{
					MultiOutput aMsg= new MultiOutput(markList);
					aMsg.Owner = this;
					aMsg.Show();
					return;
				}

				// compile over.

				str = ResourcesManager.GetString( "CheckOKString" );
		  		MessageBox.Show( str, AssemblyInfo.ProductName,
				  MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
				  MessageBoxDefaultButton.Button1 );
			}
		}

		/// <summary>
		/// Returns the first data row whose connection bits are not matched by a neighbouring row,
		/// or -1. In a cell's first byte, 0x04 needs 0x08 in the same column of the row above and
		/// 0x08 needs 0x04 in the row below. Likewise, 0x01 needs 0x02 above and 0x02 needs 0x01
		/// below.
		/// </summary>
		private int CheckVerticalConnection()
		{
			TCellNode currentRow;

			for( int i = 0; i < Ladder.Data.Count; i++ )
			{
				currentRow = (TCellNode)Ladder.Data[i];

				object preRow = null;
				object nextRow = null;

				// A neighbour that is a comment row or does not exist stays null and supplies no
				// bits, so any requirement pointing at it fails.
				if( (i != 0) && (((TCellNode)Ladder.Data[i-1]).fComment == false) )
				{
					preRow = Ladder.Data[i-1];
				}

				if( (i != (Ladder.Data.Count - 1)) && (((TCellNode)Ladder.Data[i+1]).fComment == false) )
				{
					nextRow = Ladder.Data[i+1];
				}

				// The flags track cells whose opcode has 0x0200 set in mlcop_map. For such a cell,
				// in this row or a neighbour, the low bits 0x03 are read from the previous column
				// (j - 4) on the next pass.
				Boolean bHorConn = false;
				Boolean bPreHorConn = false;
				Boolean bNextHorConn = false;
				for( int j = 0; j < 40; j += 4)
				{
					Byte preAngledType = 0;
					Byte nextAngledType = 0;

					if (bPreHorConn == true)
					{
						preAngledType = (byte)(((TCellNode)preRow).mlcbuf[j-4] & (byte)(0x3));
					}
					else if( preRow != null )
					{
						// When the neighbour cell's opcode lacks 0x0200, both its bits 0x0c and
						// its bits 0x03 count; otherwise only 0x0c.
						preAngledType = (byte)(((TCellNode)preRow).mlcbuf[j] & (byte)(0x0c));	// V

						if( (mlc2.Units.mlc2.mlcop_map[((TCellNode)preRow).mlcbuf[j+1]] & 0x0200) == 0x0000 ) // not letter
						{
							preAngledType = (byte)(preAngledType | ((TCellNode)preRow).mlcbuf[j] & (byte)(0x03));
						}
					}

					if (bNextHorConn == true)
					{
						nextAngledType = (byte)(((TCellNode)nextRow).mlcbuf[j-4] & (byte)(0x03));
					}
					else if( nextRow != null )
					{
						nextAngledType = (byte)(((TCellNode)nextRow).mlcbuf[j] & (byte)(0x0c));	// V

						if( (mlc2.Units.mlc2.mlcop_map[((TCellNode)nextRow).mlcbuf[j+1]] & 0x0200) == 0x0000 ) // not letter
						{
							nextAngledType = (byte)(nextAngledType | ((TCellNode)nextRow).mlcbuf[j] & (byte)(0x03));
						}
					}

					if (bHorConn == false)
					{
						// For example, a current byte of 0x04 passes when the cell above has 0x08
						// and returns i when that cell has 0x00.
						if( ( (int)(((TCellNode)currentRow).mlcbuf[j]) & 4 ) != 0 )		// Angled tl
						{
							if( ( (int)preAngledType & 8 ) == 0 )
							{
								return i;
							}
						}

						if( ( (int)(((TCellNode)currentRow).mlcbuf[j]) & 8 ) != 0 )		// Angled tr
						{
							if( ( (int)nextAngledType & 4 ) == 0 )
							{
								return i;
							}

						}

						if( (mlc2.Units.mlc2.mlcop_map[((TCellNode)currentRow).mlcbuf[j+1]] & 0x0200) != 0x0000 ) // letter
						{
							bHorConn = true;
						}

						if( bHorConn == false )
						{
							if( (((TCellNode)currentRow).mlcbuf[j] & 0x01) != 0 ) // horl
							{
								if( ((int)(preAngledType) & 2) == 0 )
								{
									return i;
								}

							}

							if( (((TCellNode)currentRow).mlcbuf[j] & 0x02) != 0 ) // horr
							{
								if( ((int)(nextAngledType) & 1) == 0 )
								{
									return i;
								}

							}
						}
					}
					else
					{
						// The column after a 0x0200 cell checks that cell's 0x01 and 0x02 bits and
						// then clears the flag, so only one column is treated this way.
						if( ((((TCellNode)currentRow).mlcbuf[j-4] & 0x01) != 0) && (((int)(preAngledType) & 2) == 0) )// horl
						{
							return i;
						}

						if( ((((TCellNode)currentRow).mlcbuf[j-4] & 0x02) != 0) && (((int)(nextAngledType) & 1) == 0) ) // horr
						{
							return i;
						}

						bHorConn = false;
					}

					// Neighbour flags are cleared again on the following column, so a 0x0200 cell
					// affects only the one column after it.
					if( preRow != null )
					{
						if( bPreHorConn == true )
						{
							bPreHorConn = false;
						}
						else if( (mlc2.Units.mlc2.mlcop_map[((TCellNode)preRow).mlcbuf[j+1]] & 0x0200) != 0x0000 ) // letter
						{
							bPreHorConn = true;
						}
					}

					if( nextRow != null )
					{
						if( bNextHorConn == true )
						{
							bNextHorConn = false;
						}
						else if( (mlc2.Units.mlc2.mlcop_map[((TCellNode)nextRow).mlcbuf[j+1]] & 0x0200) != 0x0000 ) // letter
						{
							bNextHorConn = true;
						}
					}
				}
			}

			return -1;
		}

		// the contact on line end
		private int CheckContactOnTheLineEnd()
		{
			int ColIndex = 0;
			byte[] Cell = new byte[40];
			MLCOP mlcoplist;

			for( int i = 0; i < Ladder.Data.Count; i++ )
			{
				if( ((TCellNode)Ladder.Data[i]).fComment == false )
				{
					Cell = ((TCellNode)Ladder.Data[i] ).mlcbuf;

					// jugde last mlc is iside cell.
					ColIndex = 8; // max cell number in a row.

					mlcoplist = mlc2.Units.mlc2.Mapmlcop(Cell[ColIndex * 4 + 1]);
					if(mlcoplist.bicell != 1)
					{
						ColIndex = 9; // max cell number in a row.
						mlcoplist = mlc2.Units.mlc2.Mapmlcop(Cell[ColIndex * 4 + 1]);
						if(mlcoplist.group == 1) // if a contact iside a cell
						{
							return i;
						}
					}
				}
			}

			return -1;
		}


		/// <summary>
		/// Runs the same native syntax check and END check as Compile without touching the view,
		/// and returns the error text. It returns "" when both checks pass, when the ladder is
		/// empty, or when no program range holds the error row.
		/// </summary>
		public String CompileScience()
		{
			TCellNode currentRow;
			int i;
			string str = "";
			int ErrorRow;

			MemoryStream memoryStream;
			Byte[] temp = new Byte[2];

			string programName;
			int startLine = -1, endLine = -1;

			SimuStop();

			if( Ladder.Data.Count > 0 )
			{
				memoryStream = new MemoryStream();

				for( i = 0; i < Ladder.Data.Count; i++ )
				{
					currentRow = (TCellNode)Ladder.Data[i];
					if(currentRow.fComment == false)
					{
						for( int j = 0; j < 40; j++ )
						{
							memoryStream.WriteByte( currentRow.mlcbuf[j] );
						}
					}
				}

				temp[0] = 0;
				temp[1] = 0xfe;
				memoryStream.WriteByte( temp[0] );
				memoryStream.WriteByte( temp[1] );

				Byte[] data = memoryStream.GetBuffer();
				SyntaxCheck( ref data[0] );

				memoryStream.Close();

				if( GetErrorCount() != 0 )
				{
					ErrorRow = GetErrorLine();
					for(int j = 0; j < ErrorRow; j++)
					{
						currentRow = (TCellNode)Ladder.Data[j];
						if(currentRow.fComment == true)	// If comment row
							ErrorRow++;
					}

					for(int k = 0; k < Ladder.ProgramNameList.Count; k++)
					{
						programName = (string)Ladder.ProgramNameList[k];
						Ladder.GetProgramRowBoundary(programName, ref startLine, ref endLine);

						// For a name containing ".lad" or ".LAD" after its first character, the
						// absolute 1-based row is reported. Otherwise the row is relative:
						// startLine 10 and ErrorRow 15 give 15 - 10 - 2 = 3.
						if( startLine >= 0 && endLine >= 0 && ErrorRow-1 >= startLine && ErrorRow-1 <= endLine ) // find the error program.
						{
							if(programName.IndexOf(".lad")>0 || programName.IndexOf(".LAD")>0 )
								str = programName + ResourcesManager.GetString( "CheckErrorString_1" ) + ErrorRow.ToString() + ResourcesManager.GetString( "CheckErrorString_2" );
							else
								str = programName + ResourcesManager.GetString( "CheckErrorString_1" ) + (ErrorRow - startLine - 2).ToString() + ResourcesManager.GetString( "CheckErrorString_2" );
							break;
						}
					}
				}

				// END Check
				else if( CheckHasEnd() == false )
				{
					str = ResourcesManager.GetString( "CheckErrorString_3" );
				}

			}

			return str;
		}

		/// <summary>
		/// Returns true as soon as any program row holds a group-6 operation whose upper-cased
		/// function name is "END". Columns are walked left to right, stepping by 2 over two-column
		/// cells so their second half is not read as an opcode.
		/// </summary>
		private bool CheckHasEnd()
		{
			int ColIndex;
			byte[] Cell = new byte[40];
			MLCOP mlcoplist;

			ColIndex = 0;
			for( int i = 0; i < Ladder.Data.Count; i++ )
			{
				if( ((TCellNode)Ladder.Data[i]).fComment == false )
				{
					Cell = ((TCellNode)Ladder.Data[i] ).mlcbuf;

					ColIndex = 0;
					while( ColIndex < RECENT_FILES_COUNT )
					{
						mlcoplist = mlc2.Units.mlc2.Mapmlcop(Cell[ColIndex * 4 + 1]);

						if( (mlcoplist.group == 6) // Coil type function
							&& ( mlc2.Units.mlc2.GetFunction( mlcoplist.group, mlcoplist.func ).ToUpper() == "END" ) )
						{
							return true;
						}

						if( mlcoplist.bicell == 1 )
						{
							ColIndex += 2;
						}
						else
						{
							ColIndex++;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Builds the list that Compile shows. For each ListCell from CellComment.GetOutputCellList
		/// it keeps only positions holding a group-2 operation, and adds the name when more than
		/// one such position remains.
		/// </summary>
		private ArrayList CheckMultiOutput()
		{
			int row, col;
			byte[] Cell = new byte[40];
			MLCOP mlcoplist;

			ListCell newCell;

			List<ArrayList> ErrorList = CellComment.GetOutputCellList();
			ArrayList MarkOutput = new ArrayList();

			for( int i = 0; i < ErrorList.Count; i++ )
			{
				if( ErrorList[i] != null )
				{
					foreach( ListCell aCell in ErrorList[i] )
					{
						newCell = new ListCell();
						newCell.Name = aCell.Name;
						newCell.ShortComment = aCell.ShortComment;

						for( int j = 0; j < aCell.PointList.Count; j++ )
						{
							// Stored points are 1-based: X - 1 indexes Ladder.Data and Y - 1 is
							// the column, and the kept Point holds them in that order. For
							// example, (3, 5) becomes row 2, column 4, stored as Point(2, 4).
							col = ((Point)aCell.PointList[j]).X - 1;
							row = ((Point)aCell.PointList[j]).Y - 1;

							Cell = ((TCellNode)Ladder.Data[col]).mlcbuf;
							mlcoplist = mlc2.Units.mlc2.Mapmlcop(Cell[row * 4 + 1]);
							if(mlcoplist.group == 2)
							{
								newCell.PointList.Add( new Point(col, row) );
							}
						}

						if( newCell.PointList.Count > 1)
						{
							MarkOutput.Add( newCell );
						}
					}
				}
			}

			return MarkOutput;
		}

	}
}
