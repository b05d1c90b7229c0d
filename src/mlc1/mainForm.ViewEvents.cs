/*
 * Sets up the ladder editor view, the symbol (cell comment) list and a detail list that shows
 * where a chosen operand occurs in the active program. Operand names come from each row's byte
 * buffer: the opcode byte at 4*col+1 is mapped to an MLCOP, four or eight bytes are copied, and
 * GetOperand is asked for one or two operands depending on op.group. Cursor rows are kept as
 * absolute indexes into Ladder.Data, while the views and the detail list use rows relative to
 * m_ShowStartRow, so the handlers convert between the two. The file also loads a binary program of
 * 40-byte records together with a side .lc comment file, writes the language choice, and converts
 * comment text between Big5 and GB2312 forms of Chinese.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Text;
using System.Resources;
using System.Windows.Forms;

using mlc2;
using mlc2.Units;

namespace mlc1
{
	public partial class mainForm : Form
	{
        /// <summary>
        /// 添加CellComment到当前光标地址.
        /// </summary>
        public int AddCellCommentOnCursor(int row, int col)
        {
            // Registers the operands of the instruction at (row, col) with CellComment, so the
            // symbol list can later report every position where each operand name appears.
            mlc2.TCellNode cell;
            MLCOP op;
            byte[] bcell = new byte[8];
            string commentstr = "";

            // Ladder.Data[row] is the absolute row, and each row holds one TCellNode; a comment
            // row carries text rather than instructions.
            cell = (TCellNode)Ladder.Data[row];
            //去除内存中只存储行批注的bug.
            if (cell.fComment)
            {
                return 0;
            }

            // Each column takes four bytes of mlcbuf, and the opcode is the second of them; for
            // example, col 2 reads byte 9.
            op = mlc2.Units.mlc2.Mapmlcop(cell.mlcbuf[4 * col + 1]);
            if (op.bicell == 1)
            {
                // A two-column instruction is registered only from its first column, so its
                // operands are not counted twice when the second column is visited.
                if (!IsCellFirst(cell, col))
                {
                    return 0;
                }
                // Two-column instructions copy eight bytes from col*4; for col 3 that is bytes 12
                // to 19, which reach into the next column's slot.
                bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, col * 4, bcell, 0, 8);
            }
            else
            {
                bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, col * 4, bcell, 0, 4);
            }

            // Groups 1 and 2 give one operand, read at position 2; groups 3 to 5 and 8 to 14 give
            // two, at positions 2 and 4; every other group registers nothing.
            switch (op.group)
            {
                case 1: //LD
                case 2: //LDI
                    commentstr = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bcell);
                    // Positions are stored 1-based, so row 0, col 0 is recorded as (1,1);
                    // showlistViewDetial relies on this when it subtracts 1.
                    CellComment.AddCellToList(mlc2.Units.mlc2.GetPrintString(commentstr), new System.Drawing.Point(row + 1, col + 1));
                    break;
                case 3: //CMP
                case 4: //LDS
                case 5: //LDF
                case 8://ADD 
                case 9://SUB 
                case 10://SHL 
                case 11://SHR 
                case 12://INC 
                case 13://DEC 
                case 14://MUL
                    commentstr = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bcell);
                    CellComment.AddCellToList(mlc2.Units.mlc2.GetPrintString(commentstr), new System.Drawing.Point(row + 1, col + 1));
                    commentstr = mlc2.Units.mlc2.GetOperand(op.group, op.op2addrmode, 4, bcell);
                    CellComment.AddCellToList(mlc2.Units.mlc2.GetPrintString(commentstr), new System.Drawing.Point(row + 1, col + 1));
                    break;
                default:
                    break;
            }

            //返回指令占用地址的行数.
            if(op.bicell == 1 )
            {
                // Returns 1 for a two-column instruction and 0 otherwise; the early returns for
                // comment rows and for second halves also return 0.
                return 1;
            }
            else
            {
                return 0;
            }
            
        }

        /// <summary>
        /// Creates the symbol list control at a fixed x of 815 and wires its edit, focus and
        /// double-click events, plus CellComment's change and remove events, into the handlers
        /// below.
        /// </summary>
        private void InitCellCommentView()
        {
            // create and config cell list.
            m_CellCommentView = new CellCommentView();
            m_CellCommentView.Name = "tabCellList";
            m_CellCommentView.Location = new Point(815,0);

            m_CellCommentView.OnRequestEdit += new CellCommentView.OnRequestEditEventHandler(m_CellCommentView_OnRequestEdit);
            m_CellCommentView.OnFocusChanged += new CellCommentView.OnFocusChangedEventHandler(m_CellCommentView_OnFocusChanged);
            m_CellCommentView.OnDoubleClickCell+=new CellCommentView.OnDoubleClickEventHandler(m_CellCommentView_OnDoubleClickCell);

            this.Controls.Add(m_CellCommentView);

            // set events
            CellComment.OnCellCommentChanged += new CellComment.OnCellCommentChangedEventHandler(CellComment_OnCellCommentChanged);
            CellComment.OnCellCommentRemoved += new CellComment.OnCellCommentRemovedEventHandler(CellComment_OnCellCommentRemoved);
        }

        /// <summary>
        /// Works like AddCellCommentOnCursor, but for the inclusive column range startCol..endCol
        /// it collects ListCell entries into list and records no positions; if startCol &gt;
        /// endCol, nothing is added.
        /// </summary>
        private void AddCellCommentToList(System.Collections.ArrayList list, int row, int startCol, int endCol)
        {
            mlc2.TCellNode cell;
            MLCOP op;
            byte[] bcell = new byte[8];
            cell = (TCellNode)Ladder.Data[row];
            //if block is comment ,return.
            if (cell.fComment)
            {
                return;
            }

            string commentstr;
            for (int i = startCol; i <= endCol; i++)
            {
                op = mlc2.Units.mlc2.Mapmlcop(cell.mlcbuf[4 * i + 1]);
                if (op.bicell == 1)
                {
                    if (!IsCellFirst(cell, i))
                    {
                        // Second halves of two-column instructions are skipped, because their
                        // operands were already read from the first column.
                        continue;
                    }
                    bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, i * 4, bcell, 0, 8);
                }
                else
                {
                    bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, i * 4, bcell, 0, 4);
                }

                switch (op.group)
                {
                    case 1: //LD
                    case 2: //LDI
                        commentstr =  mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bcell);
                        AddOneCellCommentToList(list, mlc2.Units.mlc2.GetPrintString(commentstr));
                        break;
                    case 3: //CMP
                    case 4: //LDS
                    case 5: //LDF
                    case 8://ADD 
                    case 9://SUB 
                    case 10://SHL 
                    case 11://SHR 
                    case 12://INC 
                    case 13://DEC 
                    case 14://MUL
                        commentstr = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, bcell);
                        AddOneCellCommentToList(list, mlc2.Units.mlc2.GetPrintString(commentstr));
                        commentstr = mlc2.Units.mlc2.GetOperand(op.group, op.op2addrmode, 4, bcell);
                        AddOneCellCommentToList(list, mlc2.Units.mlc2.GetPrintString(commentstr));
                        break;
                    default:
                        break;
                }
            }
        }


        // 过滤掉commentName=""的项目，就是为symbol占位而已啊.
        private void AddOneCellCommentToList(System.Collections.ArrayList list, string cellname)
        {
            // The ListCell is built before the length check, so it is simply discarded when the
            // name is empty.
            ListCell oneCell = new ListCell();
            if (cellname.Length <= 0)
            {
                return;
            }
            oneCell.Name = cellname;

            // Short and long texts are looked up by operand name in CellComment, so the entry
            // reflects whatever is currently stored for that name.
            oneCell.ShortComment = CellComment.GetCellShortComment(cellname);
            oneCell.LongComment = CellComment.GetCellLongComment(cellname);
           
            // list for show will not let item repeat.
            if (!list.Contains(oneCell))
            {
                // Contains compares entries with Equals, so duplicates are suppressed only as far
                // as ListCell's equality allows.
                list.Add(oneCell);
            }
        }

        private void m_CellCommentView_OnFocusChanged(string cellName)
        {
            showlistViewDetial(cellName);
        }

        private void m_CellCommentView_OnDoubleClickCell(string cellName,int positionCount)
        {
            // m_ListViewDoubleClick cycles through the detail rows on repeated double clicks: item
            // 0 first, then item 1, and so on. It wraps to 0 once it passes positionCount or the
            // number of detail items.
            if (m_ListViewDoubleClick >= positionCount || m_ListViewDoubleClick >= listViewDetail.Items.Count)
            {
                m_ListViewDoubleClick = 0;
            }

            // The jump happens only when the detail row at the current index belongs to the same
            // cell name. The Row and Col subitems are 1-based and relative to the shown program,
            // so 1 is subtracted from each to get SetCursorPosition's view coordinates.
            if (listViewDetail.Items.Count>0 && listViewDetail.Items[m_ListViewDoubleClick].Text == cellName)
            {
                int arow = System.Convert.ToInt32(listViewDetail.Items[m_ListViewDoubleClick].SubItems[1].Text) - 1;
                int acol = System.Convert.ToInt32(listViewDetail.Items[m_ListViewDoubleClick].SubItems[2].Text) - 1;
                m_LadderView.SetCursorPosition(arow, acol);
                m_ListViewDoubleClick++;
            }
        }

        // 符号表右键菜单.
        private void m_CellCommentView_OnRequestEdit(object sender, string cellName, System.Drawing.Point point)
        {
            // Builds the right-click menu for the symbol list: edit, restore default, a separator
            // and select all.
            ContextMenu cmtContentMenu = new ContextMenu();
            MenuItem EditMenu = new MenuItem();
            MenuItem DefMenu = new MenuItem();
            MenuItem line = new MenuItem();
            MenuItem SelectAll = new MenuItem();

            // The edit label places cellName between the resource strings SystemString4 and
            // SystemString5.
            EditMenu.Text = ResourcesManager.GetString("SystemString4") + cellName +  ResourcesManager.GetString("SystemString5");
            EditMenu.Click+=new EventHandler(CmdEditView);

            DefMenu.Text = ResourcesManager.GetString("SystemString8");
            DefMenu.Click += new EventHandler(CmdDefault);

            line.Text = "-";

            SelectAll.Text = ResourcesManager.GetString("SystemString9");
            SelectAll.Click += new EventHandler(listViewSelAll);


            cmtContentMenu.MenuItems.Add(EditMenu);
            cmtContentMenu.MenuItems.Add(DefMenu);
            cmtContentMenu.MenuItems.Add(line);
            cmtContentMenu.MenuItems.Add(SelectAll);

            // sender is cast to CellCommentPage, so this handler expects to be raised by that
            // control type.
            cmtContentMenu.Show((CellCommentPage)sender, point);
        }


        private void CmdEditView(object sender, EventArgs e)
        {
            // Only the first selected cell is edited, even when several are selected.
            string[] sellist = m_CellCommentView.SelectedCells;
            EditView comEdit = new EditView(sellist[0]);

            comEdit.ShowDialog();
            this.TopMost = true; // 奇怪,返回之后，editview层背景色不正确,设置焦点之后可以了，就这样暂时弄吧.
            this.TopMost = false;
            if (comEdit.result == DialogResult.OK)
            {
                // The undo copy is taken before EditCellComment replaces the comment;
                // FireDataChanged then signals the modification.
                CopyToUndo(sellist[0], true);
                CellComment.EditCellComment(sellist[0], comEdit.ShortCommentInput, comEdit.LongCommentInput);
                FireDataChanged();
            }
        }

        /// <summary>
        /// Applies the registered default comment to each selected cell that has one, skipping
        /// names for which RegDefCmt returns null.
        /// </summary>
        private void CmdDefault(object sender, EventArgs e)
        {
            TComment cmt;

            bool SOMEThingIsChanged = false;

            string[] sellist = m_CellCommentView.SelectedCells;
            for (int i = 0; i < sellist.Length; i++)
            {
                cmt = RegDefCmt.GetCmt(sellist[i]);
                if (cmt != null)
                {
                    SOMEThingIsChanged = true;
                    CellComment.EditCellComment(sellist[i], cmt.shortComment, cmt.longComment);
                }

            }
            // FireDataChanged is raised once, and only if at least one cell received a default.
            if (SOMEThingIsChanged == true)
                FireDataChanged();
        }

        private void listViewSelAll(object sender, EventArgs e)
        {
            m_CellCommentView.SelectAllItems();
        }


        /// <summary>
        /// Refreshes the detail list for the changed cell name; a null cell leaves the list as it
        /// is.
        /// </summary>
        private void CellComment_OnCellCommentChanged(ListCell cell)
        {
            if (cell != null)
            {
                showlistViewDetial(cell.Name);
            }
        }

        private void CellComment_OnCellCommentRemoved(ListCell cell)
        {
            if (cell != null)
            {
                // Any non-null removal clears the whole detail list, whichever cell was removed.
                ClearListViewDetail();
            }
        }

        /// <summary>
        /// 符号表详情初始化.
        /// </summary>
        private void InitListViewDetail()
        {
            // The sorter orders the detail items by column 1 (Row), ascending; the three columns
            // each take a quarter of the control's width.
            m_Sorter = new mySorter();
            m_Sorter.SortColumn = 1;
            m_Sorter.SortOrder = SortOrder.Ascending;
            listViewDetail.ListViewItemSorter = m_Sorter;
            listViewDetail.Columns.Add(" ", listViewDetail.Width / 4, HorizontalAlignment.Center);
            listViewDetail.Columns.Add("Row", listViewDetail.Width / 4, HorizontalAlignment.Center);
            listViewDetail.Columns.Add("Col", listViewDetail.Width / 4, HorizontalAlignment.Center);
        }

        private void ClearListViewDetail()
        {
            // ListView.Clear removes the columns as well as the items, so the same three columns
            // as in InitListViewDetail are added again; the two column layouts must stay in step.
            listViewDetail.Clear();
            listViewDetail.Columns.Add(" ", listViewDetail.Width / 4, HorizontalAlignment.Center);
            listViewDetail.Columns.Add("Row", listViewDetail.Width / 4, HorizontalAlignment.Center);
            listViewDetail.Columns.Add("Col", listViewDetail.Width / 4, HorizontalAlignment.Center);
        }


        private void showlistViewDetial(string cellname)
        {
            System.Collections.ArrayList cp = new System.Collections.ArrayList();
            // An empty name returns before the list is cleared, so the previous detail entries
            // stay visible.
            if (cellname.Length <= 0)
            {
                return;
            }

            ClearListViewDetail();
            // CellComment positions are 1-based points over the whole Ladder.Data, with X as the
            // row and Y as the column.
            cp = CellComment.GetCellPositions(cellname);
            if (cp != null)
            {
                for (int i = 0; i < cp.Count; i++)
                {
                    // Keeps only positions whose 0-based row lies within
                    // m_ShowStartRow..m_ShowEndRow, which is the program currently shown.
                    if (((Point)cp[i]).X - 1 >= m_ShowStartRow)
                    {
                        if (((Point)cp[i]).X - 1 <= m_ShowEndRow)
                        {
                            ListViewItem nItem = new ListViewItem();
                            nItem.Text = cellname;
                            // The shown row is relative to the program and 1-based; for example,
                            // with m_ShowStartRow 10, position (12,3) passes the range check (11
                            // lies in range) and is listed as row 2, col 3.
                            nItem.SubItems.Add((((Point)cp[i]).X - m_ShowStartRow).ToString());
                            nItem.SubItems.Add(((Point)cp[i]).Y.ToString());
                            listViewDetail.Items.Add(nItem);
                        }
                    }
                }
                MarkListViewDetial();
            }
        }


        private void MarkListViewDetial()
        {
            // Converts the absolute cursor into the detail list's 1-based program-relative form;
            // for example, cursor row 11, col 2 with m_ShowStartRow 10 gives row 2, col 3.
            int col = m_CursorCol + 1;
            int row = m_CursorRow - m_ShowStartRow + 1;

            for (int i = 0; i < listViewDetail.Items.Count; i++)
            {
                // The match is made on the subitem text, and only the first matching item is
                // highlighted.
                if (listViewDetail.Items[i].SubItems[1].Text == row.ToString() && listViewDetail.Items[i].SubItems[2].Text == col.ToString())
                {
                    listViewDetail.Items[i].BackColor = System.Drawing.Color.Yellow;
                    break;
                }
            }
        }

        private void listViewDetail_DoubleClick(object sender, EventArgs e)
        {
            int arow;
            int acol;

            if (!listViewDetail.Focused)
                listViewDetail.Focus();

            // SelectedIndices[0] assumes that the double click left an item selected.
            int selectedIndex = listViewDetail.SelectedIndices[0];
            // Converts the 1-based Row and Col text back to the 0-based view coordinates that
            // SetCursorPosition takes.
            arow = System.Convert.ToInt32(listViewDetail.Items[selectedIndex].SubItems[1].Text) - 1;
            acol = System.Convert.ToInt32(listViewDetail.Items[selectedIndex].SubItems[2].Text) - 1;
            m_LadderView.SetCursorPosition(arow, acol);
        }

        private void listViewDetail_MouseEnter(object sender, EventArgs e)
        {
            // Focus follows the mouse: the detail list takes it on enter, and the ladder view gets
            // it back on leave.
            listViewDetail.Focus();
        }

        private void listViewDetail_MouseLeave(object sender, EventArgs e)
        {
            m_LadderView.Focus();
        }


		private void InitLadderView()
		{
            // create and config editor panel.
			m_LadderView = new LadderView();
			// Creates the ladder editor panel at (152,100) and routes its leave, edit-request and
			// focus-change events to the handlers in this file.
			m_LadderView.AccessibleDescription = null;
			m_LadderView.AccessibleName = null;
            m_LadderView.BackgroundImage = null;
			m_LadderView.Font = null;
			m_LadderView.Name = "m_LadderView";
			m_LadderView.Location = new System.Drawing.Point(152, 100);
            m_LadderView.Leave+=new EventHandler(m_LadderView_Leave);
                         
			m_LadderView.OnRequestEdit += new LadderView.OnRequestEditEventHandler(LadderView_OnRequestEdit);
			m_LadderView.OnFocusChanged += new LadderView.OnFocusChangedEventHandler(LadderView_OnFocusChanged);
            
			this.Controls.Add(m_LadderView);
		}

		/// <summary>
		/// ladder view 请求编辑的事件处理函数。
		/// 编辑命令图元
		/// </summary>
		private void LadderView_OnRequestEdit(int row, int col, LadderView.EEditType editType)
		{
            // row is relative to the view, so adding m_ShowStartRow compares it with the absolute
            // cursor row; the comment input box is hidden when the edit targets a different row.
            if (row + m_ShowStartRow != m_CursorRow)
            {
                HideCommentInputBox();
            }
			// Edit types not listed here are ignored.
			switch (editType){
				case LadderView.EEditType.EditMLCCell:
                    EditMLCCell();
					break;
				case LadderView.EEditType.ShowContextMenu:
					ShowcontextMenu();
					break;
                case LadderView.EEditType.ReplaceCell:
					ReplaceCell();
					break;
			}
		}

        // Context Menu.
        //Display contextmenu.
		private void ShowcontextMenu()
		{
			mlc2.TCellNode cell;
			MLCOP op;
			byte[] bcell = new byte[8];
			string commentstr=null;
			bool iscmt=false;

			// Reads the operand at the cursor so the menu can offer symbol editing; this method
			// does not check whether the column is the second half of a two-column instruction.
			cell = (TCellNode)Ladder.Data[m_CursorRow];
			if ( !cell.fComment )
			{
				op = mlc2.Units.mlc2.Mapmlcop(cell.mlcbuf[4 * m_CursorCol + 1]);

				if (op.bicell == 1)
				{
					bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, m_CursorCol * 4, bcell, 0, 8);
				}
				else
				{
					bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, m_CursorCol * 4, bcell, 0, 4);
				}
        
				// For groups 3 to 14, only the second operand (op2addrmode, position 4) is named
				// in the menu, unlike AddCellCommentOnCursor, which registers both operands.
				switch (op.group)
				{
					case 1: //LD
					case 2: //LDI
						commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op1addrmode,2,bcell);
						commentstr = mlc2.Units.mlc2.GetPrintString(commentstr);
						iscmt = true;
						break;
					case 3: //CMP
					case 4: //LDS
					case 5: //LDF
					case 8://ADD 
					case 9://SUB 
					case 10://SHL 
					case 11://SHR 
					case 12://INC 
					case 13://DEC 
					case 14://MUL
						commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op2addrmode,4,bcell);
						commentstr = mlc2.Units.mlc2.GetPrintString(commentstr);
						iscmt = true;
						break;

					default:
						break;
				}
			}

			// -------------------------------------------------
			// Building the Context menu.
			// -------------------------------------------------
			ContextMenu rowCmtEditMenu = new ContextMenu();
			MenuItem X;

			// The cell-edit item, the symbol-edit item and their separator appear only when the
			// instruction's group yields an operand; the edit and clipboard items below are always
			// added.
			if (iscmt) //写入符号表和编辑符号表
			{
                X = new MenuItem();
                X.Text = ResourcesManager.GetString("SystemString10");
                X.Click += new EventHandler(CmdEditMLCCell);
                X.DefaultItem = true;
                rowCmtEditMenu.MenuItems.Add(X);

				X = new MenuItem();
                // CmdEditViewbyName recovers the name by stripping SystemString4 and cutting at
                // SystemString5, so this label format and that parser must change together.
                X.Text = ResourcesManager.GetString("SystemString4")+commentstr + ResourcesManager.GetString("SystemString5");
				X.Click+=new EventHandler(CmdEditViewbyName);
				rowCmtEditMenu.MenuItems.Add(X);

				X = new MenuItem();
                X.Text = "-";
				rowCmtEditMenu.MenuItems.Add(X);
			}


			X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_InsertSingleLine");
			X.Click +=new EventHandler(CmdInsOneLineClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_InsertMultipleLine");
			X.Click +=new EventHandler(CmdInsLineClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_InsertComment");
			X.Click +=new EventHandler(CmdInsCommentClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = "-";
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_Cut");
			X.Click +=new EventHandler(CmdCutClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_Copy");
			X.Click +=new EventHandler(CmdCopyClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_Paste");
			X.Click +=new EventHandler(CmdPasteClick);
			rowCmtEditMenu.MenuItems.Add(X);

            X = new MenuItem();
            X.Text = ResourcesManager.GetString("Edit_Delete");
			X.Click+=new EventHandler(CmdDelCellClick); 
			rowCmtEditMenu.MenuItems.Add(X);

			// The menu is placed from the cursor, using 60 pixels per column and 50 per row plus
			// 25; for example, col 2 on view row 3 gives (180,175).
			rowCmtEditMenu.Show(m_LadderView, new System.Drawing.Point((m_CursorCol+1)*60, (m_CursorRow-m_ShowStartRow)*50+25));

		}


		/// <summary>
		/// 填充命令字段. 
		/// </summary>
		private void ReplaceCell()
		{
			int row,col;
			row = m_CursorRow;
			col = m_CursorCol;
    
    
			// m_OpMode 0 means plain selection, so nothing is placed and no change is signalled.
			if(m_OpMode == (byte)0)// select cell.
			{
				return;
			}
			else 
			{
				switch (m_OpMode)
				{
					case (byte)255:
                        // When a previous row exists, the undo range for a vertical connection
                        // covers it as well as the cursor row; on row 0 only that row is saved.
                        if (row > 0) // 注意  cw1时， 指定00:00为0.
						{
                            CopyToUndo(true, false, false, row - 1, row);
						}
						else 
						{
						    CopyToUndo(true, false, false, row, row);
						}
						
                        PutVerticalConnect(row, col);
                        
						break;

					case (byte)13:
                        CopyToUndo(true, false, false, m_CursorRow , m_CursorRow);
						PutHorzontalConnect(row, col);
						break;

					// Modes 213 and 208 place nothing here; they only show a message when the
					// active program name contains neither ".lad" nor ".LAD".
					case (byte)213:
                        if (m_ActiveProgram.IndexOf(".lad") < 0 && m_ActiveProgram.IndexOf(".LAD") < 0)
                        {
                            MessageBox.Show(ResourcesManager.GetString("Edit_LabelHasExisted"));
                        }
						break;

                    case (byte)208: // ret
                        if (m_ActiveProgram.IndexOf(".lad") < 0 && m_ActiveProgram.IndexOf(".LAD") < 0)
                        {
                            MessageBox.Show(ResourcesManager.GetString("Edit_RTSHasExisted"));
                        }
                        break;
                        
                    default: //R W S T C M X Y.
                        // 设置一个与平常的输入的判断区分的标志位.
                        isPutNewCell = true;
						// row and m_CursorCol are passed by reference, so PutMlcCell can move
						// them, and the cursor reset below uses the updated values.
						PutMlcCell(ref row, ref m_CursorCol, m_OpMode);
						EditMLCCell();
                        // 复位时还原.
                        isPutNewCell = false;
						break;
				}
            
				// Reached for every non-zero mode, including 213 and 208, which placed nothing.
				FireDataChanged();

				// Converts the absolute row back to view coordinates before moving the cursor.
				m_LadderView.SetCursorPosition(row - m_ShowStartRow, m_CursorCol);
			}        
		}


		public void CmdEditMLCCell(object sender, EventArgs e) 
		{
			EditMLCCell();
		}

        public void CmdEditViewbyName(object sender, EventArgs e)
        {
            // Parses the cell name out of the menu label built in ShowcontextMenu. With a prefix
            // "[" and suffix "]", the text "[X0]" becomes "X0]" and then "X0"; a name that itself
            // contains the suffix is cut at its first occurrence.
            string cellname = ((MenuItem)sender).Text.Substring(ResourcesManager.GetString("SystemString4").Length);
            cellname = cellname.Substring(0, cellname.IndexOf(ResourcesManager.GetString("SystemString5")));
            EditView comEdit = new EditView(cellname);
            comEdit.Owner = this;
            comEdit.ShowDialog();
            if (comEdit.result == DialogResult.OK)
            {
                CopyToUndo(cellname, true);
                CellComment.EditCellComment(cellname, comEdit.ShortCommentInput, comEdit.LongCommentInput);
                FireDataChanged();
            }
        } 
        

		private void LadderView_OnFocusChanged(int row, int col)
		{
            if (row + m_ShowStartRow != m_CursorRow)
            {
                HideCommentInputBox();
            }
            int temp1 = -1;
            int temp2 = -1;


            // temp1 receives the first absolute row of the active program, which turns the view
            // row into an index into Ladder.Data.
            Ladder.GetProgramRowBoundary(m_ActiveProgram, ref temp1, ref temp2);
            //如果是lad文件，就显示到图元前.
            if (m_ActiveProgram.IndexOf(".lad") > 0 || m_ActiveProgram.IndexOf(".LAD") > 0)
            {
                // For .lad programs, view row 0 maps directly to temp1; other programs start two
                // rows further down.
                m_CursorRow = row + temp1;
            }
            else 
            {
                m_CursorRow = row + temp1 + 2;
            }
			
			m_CursorCol = col;

			TCellNode cell;
			MLCOP op;
			string printString;
			byte[] bcell = new byte[8];
			string commentstr=null;

			cell = (TCellNode)Ladder.Data[m_CursorRow];
			if (cell.fComment)
			{
				return;
			}
			op = mlc2.Units.mlc2.Mapmlcop(cell.mlcbuf[4 * col + 1]);
			// When the cursor sits on the second half of a two-column instruction, col steps back
			// one to decode the whole instruction; the status bar then reports that first column.
			if (!IsCellFirst(cell, col))
			{
				col--;
				op = mlc2.Units.mlc2.Mapmlcop(cell.mlcbuf[4 * col + 1]);
			}
			if (op.bicell == 1)
			{
				bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, col * 4, bcell, 0, 8);
			}
			else
			{
				bcell = mlc2.Units.mlc2.Copy(cell.mlcbuf, col * 4, bcell, 0, 4);
			}

			int clickgroup = op.group;
			switch (clickgroup)
			{
				case 1: //LD
				case 2: //LDI
					commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op1addrmode,2,bcell);
					showlistViewDetial( mlc2.Units.mlc2.GetPrintString(commentstr));
					break;
				// Here LDS shows only its first operand, although the other decoders in this file
				// read two operands for group 4.
				case 4: //LDS
					commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op1addrmode,2,bcell);
					showlistViewDetial( mlc2.Units.mlc2.GetPrintString(commentstr));
					break;
				case 3: //CMP
				case 5: //LDF
				case 8://ADD 
				case 9://SUB 
				case 10://SHL 
				case 11://SHR 
				case 12://INC 
				case 13://DEC 
				case 14://MUL
					// For the two-operand groups, the first operand is shown unless op1addrmode is
					// 4, in which case the second operand is used.
					if (op.op1addrmode != 4)
					{
						commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op1addrmode,2,bcell);
					}
					else
					{
						commentstr=mlc2.Units.mlc2.GetOperand(op.group,op.op2addrmode,4,bcell);
					}
					showlistViewDetial( mlc2.Units.mlc2.GetPrintString(commentstr));
					break;

				default:
					break;
			}

            // The nRowsPerPage guard avoids division by zero. Row and Col are shown 1-based in
            // view coordinates, and the page is row / nRowsPerPage + 1; for example, row 45 with
            // 20 rows per page gives page 3.
            if (m_LadderView.nRowsPerPage > 0)
            {
                printString = "Row: " + (row + 1).ToString() + "  " + "Col: " + (col + 1).ToString() + "  " + "Page: " + (row / m_LadderView.nRowsPerPage + 1).ToString();
                statusLabel1.Text = printString;
            }

            // 仅仅符号表中有这个文字，并且在另一页这个cell不绘制这个字符串,故此要这样处理.
            if (m_CellCommentView != null && commentstr != null && commentstr.Length > 0)
            {
                m_CellCommentView.SetActivePage(mlc2.Units.mlc2.GetPrintString(commentstr));
            }
		}

        private void m_LadderView_Leave(object sender, EventArgs e)
        {
            // Focus is pulled back to the ladder view unless it moved to the comment input box,
            // the symbol list or the detail list.
            if (m_commentInput != null && m_commentInput.Visible)
            {
                return;
            }
            else if (m_CellCommentView != null && m_CellCommentView.Focused)
            {
                return;
            }
            else if (listViewDetail != null && listViewDetail.Focused)
            {
                return;
            }
            else 
            {
                m_LadderView.Focus();
            }
        }

        


		// 改变语言.
		private void ChangeLangtoEN(object sender, EventArgs e)
		{
			// Overwrites Lang.ini in WorkingDir with the single line "Language = 0"; this method
			// only writes the setting and shows a message, and nothing here applies the language.
			string langfile = mainForm.WorkingDir + @"\Lang.ini";
			StreamWriter sr1 = new StreamWriter(langfile, false);
			sr1.WriteLine("Language = 0");
			sr1.Close();

			MessageBox.Show(ResourcesManager.GetString("StringChangetoEN"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void ChangeLangtoTW(object sender, EventArgs e)
		{
			// Same as ChangeLangtoEN, but writes the value 1.
			string langfile = mainForm.WorkingDir + @"\Lang.ini";
			StreamWriter sr1 = new StreamWriter(langfile, false);
			sr1.WriteLine("Language = 1");
			sr1.Close();
			MessageBox.Show(ResourcesManager.GetString("StringChangetoTW"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void ChangeLangtoCHS(object sender, EventArgs e)
		{
			// Same as ChangeLangtoEN, but writes the value 2.
			string langfile = mainForm.WorkingDir + @"\Lang.ini";
			StreamWriter sr1 = new StreamWriter(langfile, false);
			sr1.WriteLine("Language = 2");
			sr1.Close();
			MessageBox.Show(ResourcesManager.GetString("StringChangetoCHS"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		// 调用时机:双击项目管理器节点下的文件.
		private void OpenNewTypeFile(string filename)
		{
			// Each record is 40 bytes, one ladder row of ten 4-byte columns; the ladder data and
			// all cell comments are cleared before loading.
			byte[] buf = new byte[40];
			FileStream aInFile = new FileStream(filename, FileMode.Open, FileAccess.Read);
			
			
			
			Ladder.Data.Clear();
    		CellComment.Clear();
    
    
			// filesize counts whole records; a trailing partial record is never read because of
			// the integer division.
			int filesize = (int)(aInFile.Length /40);
    
			while (filesize > 0)
			{
				TCellNode aCell;

				aCell = new TCellNode();
				aCell.mlcbuf = new byte[40]; 

				aInFile.Read(buf, 0, buf.Length);

				filesize--;

				// A record with opcode byte 0 and a non-zero byte 3 starts a comment row; byte 2
				// holds the text length, so the length is at most 255.
				if (buf[1] == 0 && buf[3] != 0)
				{
					MemoryStream ms = new MemoryStream();
					ms.Position = 0;
					aCell.fComment = true;
					aCell.Comment = "";
					for (int i = 0; i < 40; i++)
					{
						aCell.mlcbuf[i] = 0;
					}
            
					int len = buf[2];
            
					if (len == 0)
					{
						aCell.Comment = "";
					}
					else
					{
						// Text is taken from the last two bytes of each 4-byte group: bytes
						// 6,7,10,11 and so on up to 38,39. At offsets where temp % 4 == 3, the
						// step of 3 skips the next group's first two bytes.
						int temp = 6; //去掉头: 注释行的指令码 2字节，两个0字节，还有2字节注释长度
						
						byte[] tempcmt;
            
						for (int j = 1; j <= len; j++)
						{
							ms.WriteByte(buf[temp]);
                
							if (((temp) % 4) == 3)
							{
								temp += 3;
							}
							else
							{
								temp++;
							}
                
							// When temp reaches 42 the record is used up: the next record is read
							// and consumed as a continuation, starting at byte 2. The first record
							// carries 18 text bytes and each continuation 20, so a length of 25
							// takes 18 plus 7.
							if ((j < len) && ((temp) == 42))
							{
                    
								aInFile.Read(buf, 0, buf.Length);

								filesize--;
								temp = 2;
							}
						}
						tempcmt = new byte[len];                
						ms.Position = 0;
						ms.Read(tempcmt, 0, len);

						// Encoding.Default is the system ANSI code page, so the decoded text
						// depends on the machine's locale.
						aCell.Comment = Encoding.Default.GetString(tempcmt, 0, tempcmt.Length);  

					}
				}
				else
				{
					aCell.fComment = false;
					for (int j = 0; j < 40; j++)
					{
						aCell.mlcbuf[j] = buf[j];
					}
				}
			
				// Only one TCellNode is added per comment, however many continuation records it
				// used.
				Ladder.Data.Add(aCell);
			}

			

			aInFile.Close();
			EditFilename = filename;
            // The comment file sits beside the program, under its name without the extension.
            EditCommentFilename = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".lc");
			
			this.Text = ResourcesManager.GetString("SystemString1") + EditFilename;
    
			Ladder.ReloadProgramList(System.IO.Path.GetFileName(EditFilename));// 重新加载程序列表.
            m_FileManageTreeView.ReloadProgramNodes(true);  // 重新显示文件管理树.
    
    


			FireProgramChanged(System.IO.Path.GetFileName(EditFilename), false);

    
			// The freshly loaded program is marked unmodified before the comment positions are
			// rebuilt.
			Ladder.EditDirty = false;
            // 遍历一遍，把所有的对同一地址操作的统一加入到为其显示的列表中.
    
			for (int mark1 = 0; mark1 < Ladder.Data.Count; mark1++)
			{
				// Rebuilds the operand positions row by row; this must follow the full load
				// because CellComment was cleared at the start.
				AddCellCommentOnLine(mark1);
			}

            // Each line of the .lc file is read as three <...> fields: name, short comment and
            // long comment. For example, "<X0><start><main switch>" gives X0, start and main
            // switch; a field is cut at its first '>'.
            if (File.Exists(EditCommentFilename))
            {
                aInFile = new FileStream(EditCommentFilename, FileMode.Open, FileAccess.Read);
                StreamReader aReader = new StreamReader(aInFile);
                while (!aReader.EndOfStream)
                {
                    try
                    {
                        string tempLine = aReader.ReadLine();
                        string tempCellName = tempLine.Substring(tempLine.IndexOf("<") + 1, tempLine.IndexOf(">") - tempLine.IndexOf("<") - 1);
                        tempLine = tempLine.Substring(tempLine.IndexOf(">") + 1);
                        string tempShortComment = tempLine.Substring(tempLine.IndexOf("<") + 1, tempLine.IndexOf(">") - tempLine.IndexOf("<") - 1);
                        tempLine = tempLine.Substring(tempLine.IndexOf(">") + 1);
                        string tempLongComment = tempLine.Substring(tempLine.IndexOf("<") + 1, tempLine.IndexOf(">") - tempLine.IndexOf("<") - 1);
                        // Any line that lacks the expected brackets throws inside Substring, and
                        // the catch below skips just that line.
                        CellComment.EditCellComment(tempCellName, tempShortComment, tempLongComment);

                    }
                    catch (Exception)
                    {
                        // 忽略错误.
                    }
                }
                aReader.Close();
            }

            
            aInFile.Close();
		}



		// 这个是在加载文件之后进行的动作.
		// 所有备注采用字节数组，等到合适的时候再转换为字符串.
		private void CommentCTtoCS(System.Collections.ArrayList allComment)
		{
			// allComment holds one raw byte array, or null, for each comment row, in the order
			// those rows appear in Ladder.Data; each comment row consumes allComment[0] and then
			// removes it.
			progressBar.Top = this.Height - 70;
			toolStripStatusLabelCommentTrans.Text = " 批注翻译中...";
			progressBar.Minimum = 0; 
			progressBar.Maximum = allComment.Count;
			progressBar.Value = 0; 
			progressBar.Show();


			try
			{
				TCellNode aCell;
				for (int i = 0; i < Ladder.Data.Count; i++)
				{
					aCell = (TCellNode)Ladder.Data[i];
					if (aCell.fComment)
					{
						progressBar.Value = progressBar.Value + 1;
						string ori = "";
						if (allComment[0] == null)
						{
							aCell.Comment = "";
						}
						else
						{
							byte[] cache = (byte[])allComment[0];
							// The bytes are decoded as Big5 and converted to simplified characters
							// by StrConv with locale ID 9.
							ori = Encoding.GetEncoding("Big5").GetString(cache, 0, cache.Length);;
							aCell.Comment = Microsoft.VisualBasic.Strings.StrConv(ori,Microsoft.VisualBasic.VbStrConv.SimplifiedChinese, 9);
							
						}
						// Replaces the element at index i with aCell, so the row order is
						// unchanged.
						Ladder.Data.RemoveAt(i);
						Ladder.Data.Insert(i, aCell);
						allComment.RemoveAt(0);

					}

				}
			}
			catch (System.Runtime.InteropServices.COMException) 
			{
			}

			progressBar.Hide();
			toolStripStatusLabelCommentTrans.Text = " ";
		}

		private string CommentCTtoCS(string ori)
		{
			object missing = System.Type.Missing;
			Microsoft.Office.Interop.Word._Application wordApplication = null;
			Microsoft.Office.Interop.Word._Document wordDocument = null;
			object falseObj = (object)Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
			object unknow = System.Type.Missing;
    
			try
			{

				// Converts text through Word automation: a new document receives the text,
				// TCSCConverter runs on the selection, the whole document is selected and read
				// back, and Word closes without saving.
				wordApplication = new Microsoft.Office.Interop.Word.ApplicationClass();
				wordDocument  = wordApplication.Documents.Add(ref missing, ref missing, ref missing, ref missing);

				wordApplication.Selection.TypeText(ori);
				wordApplication.Selection.Range.TCSCConverter(Microsoft.Office.Interop.Word.WdTCSCConverterDirection.wdTCSCConverterDirectionTCSC, true, true);
				wordApplication.ActiveDocument.Select();
				ori = wordApplication.Selection.Text;
				wordDocument.Close(ref falseObj, ref unknow, ref unknow);
				wordApplication.Quit(ref falseObj, ref unknow, ref unknow); 

			}
			catch(System.Runtime.InteropServices.COMException)
			{
				//这样做的效果是过滤8字以前的office版本
			}
			// If a COMException occurs before the text is read back, the input string is returned
			// unchanged.
			return ori;
		}


		private void CommentCStoCT(System.Collections.ArrayList allComment)
		{
			// Mirrors CommentCTtoCS: each comment row takes the next byte array, decodes it as
			// GB2312 and converts it to traditional characters with StrConv, again with locale ID
			// 9.
			progressBar.Top = this.Height - 70;
			toolStripStatusLabelCommentTrans.Text = " 註解翻譯中...";
			progressBar.Minimum = 0; 
			progressBar.Maximum = allComment.Count;
			progressBar.Value = 0; 
			progressBar.Show();

			try
			{
				TCellNode aCell;

				for (int i = 0; i < Ladder.Data.Count; i++)
				{
					aCell = (TCellNode)Ladder.Data[i];
					if (aCell.fComment)
					{
						progressBar.Value = progressBar.Value + 1;
						string ori = "";
						if (allComment[0] == null)
						{
							aCell.Comment = "";
						}
						else
						{
							byte[] cache = (byte[])allComment[0];
							ori = Encoding.GetEncoding("GB2312").GetString(cache, 0, cache.Length);                
							aCell.Comment = Microsoft.VisualBasic.Strings.StrConv(ori, Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 9);
						}
						// Each comment row still consumes exactly one allComment entry, null or
						// not, which keeps the list aligned with the comment rows.
						Ladder.Data.RemoveAt(i);
						Ladder.Data.Insert(i, aCell);
						allComment.RemoveAt(0);
					}
 
				}
			}
			catch(System.Runtime.InteropServices.COMException)
			{
			}

			progressBar.Hide();
			toolStripStatusLabelCommentTrans.Text = " ";
		}


	}
}
