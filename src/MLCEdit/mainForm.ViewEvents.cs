/*
 * Handles the editor's view events: context menus for the cell-comment list and the ladder grid,
 * cursor and focus tracking, bit forcing, cell replacement, language switching, loading of the
 * 40-byte-record ladder file format with its companion .lc comment file, and conversion of rung
 * comments between traditional and simplified Chinese. Most handlers share m_CursorPos, which
 * holds an absolute row index into Ladder.Data and a cell column. LadderView_OnFocusChanged sets
 * it, and later menu clicks read it again at click time. Ladder rows keep 4 bytes per cell in
 * PlcBuf, with the opcode byte at offset 4*col+1. InitLadderView and InitListViewDetail must run
 * before any of these events can fire.
 */
using Syntec.OpenCNC;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MLCEdit.Dialog;
using MLCEdit.Enum.LadderView;
using MLCEdit.Enum.PLC;
using MLCEdit.Enum.System;
using MLCEdit.Properties;
using MLCEdit.Tools;
using MLCEdit.ViewModule;

namespace MLCEdit
{
	public partial class mainForm : Form
	{
		/// <summary>
		/// Builds a context menu for the comment list that depends on its mode. In Simulate mode
		/// only a Register_Var device gets a menu, which offers to modify the register, and every
		/// other device type shows nothing. In Edit mode it offers edit comment, default comment
		/// and select all.
		/// </summary>
		private void m_CellCommentView_OnRequestEdit(object sender, string szCellName, Point point)
		{
			if (m_CellCommentView.Mode == Mode.Simulate)
			{
				ContextMenu contextMenu = null;
				TDeviceInfo deviceInfo = plc.GetDeviceInfo(szCellName);
				switch (deviceInfo.deviceType)
				{
				case DeviceType.Register_Var:
				{
					contextMenu = new ContextMenu();
					MenuItem menuItemModify = new MenuItem
					{
						Text = mainForm.ResourcesManager.GetString("SysString_Modify") + szCellName
					};
					menuItemModify.Click += CmdModifyRegister;
					contextMenu.MenuItems.Add(menuItemModify);
					contextMenu.Show(sender as Control, point);
					break;
				}
				}
			}
			else if (m_CellCommentView.Mode == Mode.Edit)
			{
				ContextMenu userMenu = new ContextMenu();
				MenuItem menuItemEdit = new MenuItem();
				MenuItem menuItemDefault = new MenuItem();
				MenuItem menuItemSeparator = new MenuItem();
				MenuItem menuItemSelectAll = new MenuItem();
				menuItemEdit.Text = mainForm.ResourcesManager.GetString("SysString_Edit") + szCellName + mainForm.ResourcesManager.GetString("SysString_Comment");
				menuItemEdit.Click += CmdEditView;
				menuItemDefault.Text = mainForm.ResourcesManager.GetString("SysString_DefaultComment");
				menuItemDefault.Click += CmdDefault;
				// In WinForms a MenuItem whose text is "-" is drawn as a separator line.
				menuItemSeparator.Text = "-";
				menuItemSelectAll.Text = mainForm.ResourcesManager.GetString("SysString_SelectAll");
				menuItemSelectAll.Click += listViewSelAll;
				userMenu.MenuItems.Add(menuItemEdit);
				userMenu.MenuItems.Add(menuItemDefault);
				userMenu.MenuItems.Add(menuItemSeparator);
				userMenu.MenuItems.Add(menuItemSelectAll);
				userMenu.Show(sender as Control, point);
			}
		}

		/// <summary>
		/// Edits the comment of the first selected cell in a modal dialog, so at least one cell
		/// must be selected. The undo snapshot is taken before the change, and only when the dialog
		/// returns OK.
		/// </summary>
		private void CmdEditView(object sender, EventArgs e)
		{
			String[] selCells= this.m_CellCommentView.SelectedCells;
			string selectedCell = selCells[0];
			EditView editView = new EditView(selectedCell);
			editView.ShowDialog();
			// Toggling TopMost on and off brings the main form back to the front after the dialog
			// closes, without leaving it pinned on top.
			TopMost = true;
			TopMost = false;
			if (editView.result == DialogResult.OK)
			{
				CopyToUndo(selectedCell, true);
				CellComment.EditCellComment(selectedCell, editView.ShortCommentInput, editView.LongCommentInput);
				FireDataChanged();
			}

		}

        /// <summary>
        /// Replaces the comment of every selected cell that has an entry in m_RegDefCmt with that
        /// default short and long comment. Cells without a default are left as they are.
        /// Data-changed is raised once, and only if at least one cell was changed.
        /// </summary>
        private void CmdDefault(object sender, EventArgs e)
        {
            bool isChanged = false;
            String[] selCells = this.m_CellCommentView.SelectedCells;
            TComment tCmt;
            for(int i=0;i<selCells.Length;i++)
            {
                string selectedCell = selCells[i];
                if((tCmt = m_RegDefCmt.GetCmt(selectedCell)) != null)
                {
                    isChanged = true;
                    CellComment.EditCellComment(selectedCell, tCmt.shortComment, tCmt.longComment);
                }             
            }
            if(isChanged)
            FireDataChanged();
        }

		private void listViewSelAll(object sender,EventArgs e)
		{
			this.m_CellCommentView.SelectAllItems();
		}

		/// <summary>
		/// Opens the register editor for the first selected cell. The dialog is modeless, so the
		/// editor stays usable while it is open. With no selection it does nothing.
		/// </summary>
		private void CmdModifyRegister(object sender, EventArgs e)
		{
			String[] selCells = this.m_CellCommentView.SelectedCells;
			if (selCells.Length == 0)
			{
				return;
			}
			string selectedCell = selCells[0];
			EditRegister editRegister = new EditRegister(selectedCell);
			editRegister.Show();
		}

		/// <summary>
		/// Keeps the position list in step with comment edits: it lists the changed cell again and
		/// re-marks the entry at the current cursor row and column.
		/// </summary>
		private void CellComment_OnCellCommentChanged(Cell cell)
		{
			if (cell != null)
			{
				this.m_CellPosListView.Update(cell.Name);
				this.m_CellPosListView.MarkListViewDetial(this.m_CursorPos.Y, this.m_CursorPos.X);
			}
		}

		private void CellComment_OnCellCommentRemoved(Cell cell)
		{
			if (cell != null)
			{
				this.m_CellPosListView.Clear();
			}
		}

		/// <summary>
		/// Creates the position list in the lower split panel and connects its navigation requests,
		/// which switch the active program and move the ladder cursor.
		/// </summary>
		private void InitListViewDetail()
		{
			this.m_CellPosListView = new CellPosListView();
			this.m_CellPosListView.Name = "listViewDetail";
			this.m_CellPosListView.Dock = DockStyle.Fill;
			this.m_CellPosListView.OnRequestSetCursorPos += listViewDetail_OnRequestSetCursorPos;
			this.m_CellPosListView.OnRequestProgramChange += listViewDetail_OnRequestProgramChange;
			this.splitContainer1.Panel2.Controls.Add(this.m_CellPosListView);
		}

		private void listViewDetail_OnRequestProgramChange(string szProgramName)
		{
			FireProgramChanged(szProgramName, true);
		}

		/// <summary>
		/// The row and column come from the position list and are passed straight to the ladder
		/// view, which then reports the move back through OnFocusChanged.
		/// </summary>
		private void listViewDetail_OnRequestSetCursorPos(int row, int col)
		{
			this.m_LadderView.SetCursorPosition(row, col);
		}

		/// <summary>
		/// Creates the ladder grid. The initial size scales 656 by HStretch and the form height
		/// minus 180 by VStretch, but Dock Fill then lets the panel's layout set the size.
		/// </summary>
		private void InitLadderView()
		{
			this.m_LadderView = new LadderView();
			this.m_LadderView.AccessibleDescription = null;
			this.m_LadderView.AccessibleName = null;
			this.m_LadderView.BackgroundImage = null;
			this.m_LadderView.Font = null;
			this.m_LadderView.Name = "m_LadderView";
			this.m_LadderView.Size = new Size((int) (656.0 * mainForm.HStretch), Height - (int) (180.0 * mainForm.VStretch));
			this.m_LadderView.Leave += m_LadderView_Leave;
			this.m_LadderView.OnRequestEdit += LadderView_OnRequestEdit;
			this.m_LadderView.OnFocusChanged += LadderView_OnFocusChanged;
			this.m_LadderView.OnCleanComponentState += LadderView_OnCleanComponentState;
			this.m_LadderView.Dock = DockStyle.Fill;
			this.panel_LadderView.Controls.Add(this.m_LadderView);
		}

		/// <summary>
		/// Sends an edit request from the ladder view to its handler. The comment input box is
		/// hidden first when the request row, shifted by m_ShowStartRow, differs from the cursor
		/// row, so the box never stays open over a different rung.
		/// </summary>
		private void LadderView_OnRequestEdit(int row, int col, EditType editType)
		{
			if (row + m_ShowStartRow != m_CursorPos.Y)
			{
				HideCommentInputBox();
			}
			switch (editType)
			{
			case EditType.ShowEnableMenu:
				ShowEnableContextMenu();
				break;
			case EditType.ShowEditMenu:
				ShowEditContextMenu();
				break;
			case EditType.EditMLCCell:
				EditMLCCell();
				break;
			case EditType.ReplaceCell:
				ReplaceCell();
				break;
			}
		}

		/// <summary>
		/// Shows the edit menu at the cursor cell. If the cell holds an operand, the menu also
		/// offers cell editing and editing of that operand's comment. Comment rows and cells
		/// without an operand get only the insert, cut, copy, paste and delete items.
		/// </summary>
		private void ShowEditContextMenu()
		{
            byte[] cellBytes = new byte[8];
            string operandName = null;
            bool hasOperand = false;
            TCellNode cellNode = (TCellNode)Ladder.Data[m_CursorPos.Y];
            if (!cellNode.isComment)
            {
                // A bi-cell operation spans two 4-byte cells, so 8 bytes are copied for it. Any
                // other operation copies its own 4 bytes.
                PLCOP op = plc.MapPlcOp(cellNode.PlcBuf[4 * m_CursorPos.X + 1]);
                if (op.BiCell)
                {
                    cellBytes = plc.Copy(cellNode.PlcBuf, m_CursorPos.X * 4, cellBytes, 0, 8);
                }
                else
                {
                    cellBytes = plc.Copy(cellNode.PlcBuf, m_CursorPos.X * 4, cellBytes, 0, 4);
                }

				switch (op.group)
				{
				case GroupType.Contact:
				case GroupType.Coil:
				case GroupType.Timer:
				case GroupType.Counter:
				case GroupType.Axis:
					// Contact, coil, timer, counter and axis cells read their operand using the
					// first address mode with argument 2. The groups in the next branch use the
					// second address mode with argument 4.
					operandName = plc.GetOperand(op.group, op.op1addrmode, 2, cellBytes);
					operandName = plc.GetPrintString(operandName);
					hasOperand = true;
					break;
				case GroupType.Function:
				case GroupType.Coord:
				case GroupType.Tool:
				case GroupType.Keyscan:
				case GroupType.RS232:
				case GroupType.FileSys:
				case GroupType.External:
					operandName = plc.GetOperand(op.group, op.op2addrmode, 4, cellBytes);
					operandName = plc.GetPrintString(operandName);
					hasOperand = true;
					break;
				}
			}
			ContextMenu contextMenu = new ContextMenu();
			MenuItem menuItem;
			if (hasOperand)
			{
				menuItem = new MenuItem();
				menuItem.Text = mainForm.ResourcesManager.GetString("SystemString10");
				menuItem.Click += CmdEditMLCCell;
				menuItem.DefaultItem = true;
				contextMenu.MenuItems.Add(menuItem);
				menuItem = new MenuItem();
				// CmdEditViewbyName gets the operand back out of this text, so the text must stay
				// in the form prefix + name + comment suffix.
				menuItem.Text = mainForm.ResourcesManager.GetString("SysString_Edit") + operandName + mainForm.ResourcesManager.GetString("SysString_Comment");
				menuItem.Click += CmdEditViewbyName;
				contextMenu.MenuItems.Add(menuItem);
				menuItem = new MenuItem();
				menuItem.Text = "-";
				contextMenu.MenuItems.Add(menuItem);
			}
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_InsertSingleLine");
			menuItem.Click += CmdInsOneLineClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_InsertMultipleLine");
			menuItem.Click += CmdInsLineClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_InsertComment");
			menuItem.Click += CmdInsCommentClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = "-";
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_Cut");
			menuItem.Click += CmdCutClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_Copy");
			menuItem.Click += CmdCopyClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_Paste");
			menuItem.Click += CmdPasteClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = mainForm.ResourcesManager.GetString("Edit_Delete");
			menuItem.Click += CmdDelCellClick;
			contextMenu.MenuItems.Add(menuItem);
			// The menu is placed below and right of the cell, in 60 by 50 units scaled by the
			// stretch factors. With X=2, Y−m_ShowStartRow−nTopShowRow=3 and both stretches at 1,
			// the point is (180, 175).
			int x = (int) ((m_CursorPos.X + 1) * 60 * mainForm.HStretch);
            int y = (int)((m_CursorPos.Y - m_ShowStartRow - m_LadderView.nTopShowRow) * 50 * mainForm.VStretch + 25.0);
            contextMenu.Show(m_LadderView, new Point(x, y));
        }

		/// <summary>
		/// Offers ON and OFF forcing, but only for a contact cell on a non-comment row whose
		/// operand is an I_Bit, A_Bit or Register_Bit device. In every other case no menu appears.
		/// </summary>
		private void ShowEnableContextMenu()
		{
			TCellNode cellNode = (TCellNode) Ladder.Data[m_CursorPos.Y];
			PLCOP op = plc.MapPlcOp(cellNode.PlcBuf[m_CursorPos.X * 4 + 1]);
			if (cellNode.isComment)
			{
				return;
			}
			if (op.group != GroupType.Contact)
			{
				return;
			}
			byte[] Source = new byte[8];
			Source = plc.Copy(cellNode.PlcBuf, 4 * m_CursorPos.X, Source, 0, 4);
			string operand = plc.GetOperand(op.group, op.op1addrmode, 2, Source);
			TDeviceInfo deviceInfo = plc.GetDeviceInfo(operand);
			bool canForce = deviceInfo.deviceType == DeviceType.I_Bit || deviceInfo.deviceType == DeviceType.A_Bit || deviceInfo.deviceType == DeviceType.Register_Bit;
			if (!canForce)
			{
				return;
			}
			ContextMenu contextMenu = new ContextMenu();
			MenuItem menuItem = new MenuItem();
			menuItem.Text = plc.GetPrintString(operand) + " ON";
			menuItem.Click += ForceOnClick;
			contextMenu.MenuItems.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.Text = plc.GetPrintString(operand) + " OFF";
			menuItem.Click += ForceOffClick;
			contextMenu.MenuItems.Add(menuItem);
			// Unlike the edit menu, this position is not scaled by HStretch or VStretch.
			contextMenu.Show(m_LadderView, new Point((m_CursorPos.X + 1) * 60, (m_CursorPos.Y - m_ShowStartRow - m_LadderView.nTopShowRow) * 50 + 25));
		}

		/// <summary>
		/// Reads the contact operand at the cursor again when clicked and writes true to it. This
		/// relies on the cursor not moving while the menu is open. ForceOffClick does the same and
		/// writes false.
		/// </summary>
		private void ForceOnClick(object sender, EventArgs e)
		{
			TCellNode cellNode = (TCellNode) Ladder.Data[m_CursorPos.Y];
			PLCOP op = plc.MapPlcOp(cellNode.PlcBuf[4 * m_CursorPos.X + 1]);
			byte[] Source = new byte[8];
			Source = plc.Copy(cellNode.PlcBuf, 4 * m_CursorPos.X, Source, 0, 4);
			string operand = plc.GetOperand(op.group, op.op1addrmode, 2, Source);
			plc.PutDeviceBitValue(operand, true);
		}

		private void ForceOffClick(object sender, EventArgs e)
		{
			TCellNode cellNode = (TCellNode) Ladder.Data[m_CursorPos.Y];
			PLCOP op = plc.MapPlcOp(cellNode.PlcBuf[4 * m_CursorPos.X + 1]);
			byte[] Source = new byte[8];
			Source = plc.Copy(cellNode.PlcBuf, 4 * m_CursorPos.X, Source, 0, 4);
			string operand = plc.GetOperand(op.group, op.op1addrmode, 2, Source);
			plc.PutDeviceBitValue(operand, false);
		}

		/// <summary>
		/// Applies the pending operation m_OpMode at the cursor cell, and a value of 0 does
		/// nothing. Each mode other than 0 then raises data-changed and puts the ladder cursor back
		/// on the original row.
		/// </summary>
		private void ReplaceCell()
		{
			int y = m_CursorPos.Y;
			int x = m_CursorPos.X;
			if (m_OpMode == 0)
			{
				return;
			}
			switch (m_OpMode)
			{
			// Mode 255 places a vertical connection. Its undo snapshot includes the row above as
			// well, except at row 0, where only row y is saved.
			case 255:
				if (y <= 0)
				{
					CopyToUndo(true, false, false, y, y);
				}
				else
				{
					CopyToUndo(true, false, false, y - 1, y);
				}
				PutVerticalConnect(y, x);
				break;
			case (byte)DecodeType.ADDR_BLANK_P_CELL:
				CopyToUndo(true, false, false, m_CursorPos.Y, m_CursorPos.Y);
				PutHorzontalConnect(y, x);
				break;
			// The RTS and label modes place no cell. In a subprogram they only show a message, and
			// elsewhere they do nothing, although data-changed is still raised afterwards.
			case (byte)DecodeType.ADDR_RTS_P_CELL:
				if (Ladder.isSubProgram(m_ActiveProgram))
				{
					MessageBox.Show(mainForm.ResourcesManager.GetString("Edit_RTSHasExisted"));
				}
				break;
			case (byte)DecodeType.ADDR_LABEL_P_CELL:
				if (Ladder.isSubProgram(m_ActiveProgram))
				{
					MessageBox.Show(mainForm.ResourcesManager.GetString("Edit_LabelHasExisted"));
				}
				break;
			default:
				// isPutNewCell stays true only while the new cell is placed and its editor runs.
				// PutMlcCell takes the cursor by ref and may change its column.
				isPutNewCell = true;
				PutMlcCell(ref m_CursorPos, m_OpMode);
				EditMLCCell();
				isPutNewCell = false;
				break;
			}
			FireDataChanged();
			m_LadderView.SetCursorPosition(y - m_ShowStartRow, m_CursorPos.X);
		}

		private void CmdEditMLCCell(object sender, EventArgs e)
		{
			EditMLCCell();
		}

		/// <summary>
		/// Gets the operand name back from the clicked menu text by removing the SysString_Edit
		/// prefix and cutting at the SysString_Comment suffix. Example: "Edit " + "R10" + "
		/// comment" gives "R10". If the suffix is missing, IndexOf returns -1 and Substring throws.
		/// </summary>
		private void CmdEditViewbyName(object sender, EventArgs e)
		{
			string cellName = ((MenuItem) sender).Text.Substring(mainForm.ResourcesManager.GetString("SysString_Edit").Length);
			cellName = cellName.Substring(0, cellName.IndexOf(mainForm.ResourcesManager.GetString("SysString_Comment")));
			EditView editView = new EditView(cellName);
			editView.Owner = this;
			editView.ShowDialog();
			if (editView.result == DialogResult.OK)
			{
				CopyToUndo(cellName, true);
				CellComment.EditCellComment(cellName, editView.ShortCommentInput, editView.LongCommentInput);
				FireDataChanged();
			}
		}

		/// <summary>
		/// Turns a row relative to the view into an absolute row in Ladder.Data, then updates the
		/// position list, the status bar and the comment page for the focused cell's operand.
		/// </summary>
		private void LadderView_OnFocusChanged(int row, int col)
		{
			if (row + m_ShowStartRow != m_CursorPos.Y)
			{
				HideCommentInputBox();
			}
			int startRow = -1;
			int endRow = -1;
			// In the main program the absolute row is the program's start row plus the view row.
			// Subprograms add 2 more. With startRow 100 and row 5, the main program gives 105 and
			// a subprogram gives 107.
			Ladder.GetProgramRowBoundary(m_ActiveProgram, ref startRow, ref endRow);
			if (Ladder.isMainProgram(m_ActiveProgram))
			{
				m_CursorPos.Y = row + startRow;
			}
			else
			{
				m_CursorPos.Y = row + startRow + 2;
			}
			m_CursorPos.X = col;
			TCellNode cellNode = (TCellNode) Ladder.Data[m_CursorPos.Y];
			if (cellNode.isComment)
			{
				return;
			}
            PLCOP op = plc.MapPlcOp(cellNode.PlcBuf[4 * col + 1]);
			// When the column is the second half of a bi-cell, the column steps back to its first
			// cell so that the operand is decoded from the right bytes. The status bar then shows
			// that adjusted column.
			if (!IsCellFirst(cellNode, col))
			{
				col--;
				op = plc.MapPlcOp(cellNode.PlcBuf[4 * col + 1]);
			}
			byte[] cellBytes = null;
			if (op.BiCell)
			{
				cellBytes = plc.Copy(cellNode.PlcBuf, col * 4, new byte[8], 0, 8);
			}
			else
			{
				cellBytes = plc.Copy(cellNode.PlcBuf, col * 4, new byte[8], 0, 4);
			}
			string operand = null;
			switch (op.group)
			{
			case GroupType.Contact:
			case GroupType.Coil:
				operand = plc.GetOperand(op.group, op.op1addrmode, 2, cellBytes);
				m_CellPosListView.Update(plc.GetPrintString(operand));
				m_CellPosListView.MarkListViewDetial(m_CursorPos.Y, m_CursorPos.X);
				break;
			case GroupType.Timer:
				operand = plc.GetOperand(op.group, op.op1addrmode, 2, cellBytes);
				m_CellPosListView.Update(plc.GetPrintString(operand));
				m_CellPosListView.MarkListViewDetial(m_CursorPos.Y, m_CursorPos.X);
				break;
			case GroupType.Function:
			case GroupType.Counter:
			case GroupType.Axis:
			case GroupType.Coord:
			case GroupType.Tool:
			case GroupType.Keyscan:
			case GroupType.RS232:
			case GroupType.FileSys:
			case GroupType.External:
				// When the first operand is a constant, the second operand (address mode 2,
				// argument 4) is what names the device.
				operand = ((op.op1addrmode != OperandType.ConstValue) ? plc.GetOperand(op.group, op.op1addrmode, 2, cellBytes) : plc.GetOperand(op.group, op.op2addrmode, 4, cellBytes));
				m_CellPosListView.Update(plc.GetPrintString(operand));
				m_CellPosListView.MarkListViewDetial(m_CursorPos.Y, m_CursorPos.X);
				break;
			case GroupType.Null:
                break;
			}
			// Rows and columns are shown 1-based, and the page is row / nRowsPerPage + 1. For
			// example row 45 at 20 rows per page is shown as Row 46, Page 3. The check for a value
			// above 0 avoids dividing by zero.
			if (m_LadderView.nRowsPerPage > 0)
			{
                statusLabel1.Text = string.Concat(new string[]
				{
					"Row: ",
					(row + 1).ToString(),
					"  Col: ",
					(col + 1).ToString(),
					"  Page: ",
					(row / m_LadderView.nRowsPerPage + 1).ToString()
				});
			}
			if (m_CellCommentView != null && operand != null && operand.Length > 0)
			{
				m_CellCommentView.SetActivePage(plc.GetPrintString(operand));
			}
		}

		/// <summary>
		/// Returns focus to the ladder grid when it is lost, except when it has moved to the
		/// visible comment input box, the comment list or the position list.
		/// </summary>
		private void m_LadderView_Leave(object sender, EventArgs e)
		{
			if (m_commentInput != null && m_commentInput.Visible)
			{
				return;
			}
			if (m_CellCommentView != null && m_CellCommentView.Focused)
			{
				return;
			}
			if (m_CellPosListView != null && m_CellPosListView.Focused)
			{
				return;
			}
			m_LadderView.Focus();
		}

		private void LadderView_OnCleanComponentState()
		{
			selectNull();
		}

		/// <summary>
		/// Each language handler changes the system language setting and then confirms the change
		/// in a message box.
		/// </summary>
		private void ChangeLangtoEN(object sender, EventArgs e)
		{
			SysLanguage.SetSysLangToEN();
			MessageBox.Show(mainForm.ResourcesManager.GetString("StringChangetoEN"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void ChangeLangtoTW(object sender, EventArgs e)
		{
			SysLanguage.SetSysLangToTW();
			MessageBox.Show(mainForm.ResourcesManager.GetString("StringChangetoTW"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		private void ChangeLangtoCHS(object sender, EventArgs e)
		{
			SysLanguage.SetSysLangToCHS();
			MessageBox.Show(mainForm.ResourcesManager.GetString("StringChangetoCHS"), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Loads a ladder file made of 40-byte records into Ladder.Data and CellComment, replacing
		/// what they held. Records after the last whole 40 bytes are ignored. It then reloads the
		/// program list, refreshes the tree, shows the program, adds cell comments line by line,
		/// and reads the .lc comment file next to it if one exists.
		/// </summary>
		private void OpenNewTypeFile(string filename)
		{
			string warnString = "";
			FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
			Ladder.Data.Clear();
			CellComment.Clear();
            int recordCount = (int)(fileStream.Length / 40L);
            while (recordCount > 0)
            {
                TCellNode tCellNode=default(TCellNode);
                tCellNode.PlcBuf = new byte[40];
                byte[] buffer = new byte[40];
                fileStream.Read(buffer, 0, buffer.Length);
                recordCount--;
                // A record whose byte 1 is zero and byte 3 is non-zero starts a rung comment. Byte
                // 3 is the comment type and byte 2 is its length in bytes. All other records are
                // copied unchanged as cell rows.
                if (buffer[1] == 0 && buffer[3] != 0)
                {
                    MemoryStream memoryStream = new MemoryStream();
                    memoryStream.Position = 0L;
                    tCellNode.isComment = true;
                    tCellNode.Comment = "";
                    tCellNode.CommentType = buffer[3];
                    for (int i = 0; i < 40; i++)
                    {
                        tCellNode.PlcBuf[i] = 0;
                    }
                    int commentLength = buffer[2];
                    if (commentLength == 0)
                    {
                        tCellNode.Comment = "";
                    }
                    else
                    {
                        // Comment bytes sit at offsets 2 and 3 of each 4-byte group. Reading
                        // starts at 6, and after an offset ending in 3 it jumps by 3, giving
                        // 6,7,10,11,…,38,39, which is 18 bytes in the first record. When offset 42
                        // is reached and bytes remain, the next record is read and counted, and
                        // reading continues from 2, giving 20 bytes per continuation record. A
                        // comment of length 25 therefore uses 18 + 7 bytes over two records.
                        int bytePos = 6;
                        for (int charIndex = 1; charIndex <= commentLength; charIndex++)
                        {
                            memoryStream.WriteByte(buffer[bytePos]);
                            if (bytePos % 4 == 3)
                            {
                                bytePos += 3;
                            }
                            else
                            {
                                bytePos++;
                            }
                            if (charIndex < commentLength && bytePos == 42)
                            {
                                fileStream.Read(buffer, 0, buffer.Length);
                                recordCount--;
                                bytePos = 2;
                            }
                        }
                        byte[] commentBytes = new byte[commentLength];
                        memoryStream.Position = 0L;
                        memoryStream.Read(commentBytes, 0, commentLength);
                        // The collected bytes are decoded with the system default ANSI code page.
                        tCellNode.Comment = Encoding.Default.GetString(commentBytes, 0, commentBytes.Length);
                    }
                }
                else
                {
                    tCellNode.isComment = false;
                    for (int j = 0; j < 40; j++)
                    {
                        tCellNode.PlcBuf[j] = buffer[j];
                    }
                }
                Ladder.Data.Add(tCellNode);
            }
            fileStream.Close();
            EditFilename = filename;
            // The comment file has the same path with the extension replaced by .lc, so the
            // filename must contain a '.'.
            EditCommentFilename = filename.Substring(0, filename.LastIndexOf(".")) + ".lc";
            if (!Ladder.ReloadProgramList(Path.GetFileName(EditFilename), ref warnString))
            {
                MessageBox.Show(warnString);
            }
            m_FileManageTreeView.ReloadProgramNodes(true);
            FireProgramChanged(Path.GetFileName(EditFilename), false);
            
            // The loaded data starts out clean, so the dirty flag is cleared after the
            // program-changed event has been raised.
            Ladder.EditDirty = false;
            for (int k = 0; k < Ladder.Data.Count; k++)
            {
                AddCellCommentOnLine(k);
            }

            if (File.Exists(EditCommentFilename))
            {
                fileStream = new FileStream(EditCommentFilename, FileMode.Open, FileAccess.Read);
                StreamReader streamReader = new StreamReader(fileStream);
                while (!streamReader.EndOfStream)
                {
                    try
                    {
                        string line = streamReader.ReadLine();
                        // Each .lc line holds three bracketed fields in order: cell name, short
                        // comment and long comment, as in <name><short><long>. A malformed line
                        // throws and the empty catch skips it, so one bad line does not stop the
                        // rest from loading.
                        string cellName = line.Substring(line.IndexOf("<") + 1, line.IndexOf(">") - line.IndexOf("<") - 1);
                        line = line.Substring(line.IndexOf(">") + 1);
                        string shortComment = line.Substring(line.IndexOf("<") + 1, line.IndexOf(">") - line.IndexOf("<") - 1);
                        line = line.Substring(line.IndexOf(">") + 1);
                        string longComment = line.Substring(line.IndexOf("<") + 1, line.IndexOf(">") - line.IndexOf("<") - 1);
                        CellComment.EditCellComment(cellName, shortComment, longComment);
                    }
                    catch (Exception)
                    {
                    }
                }
                streamReader.Close();
            }
            fileStream.Close();
        }

		/// <summary>
		/// Converts the text of every rung comment from traditional to simplified Chinese.
		/// allComment holds one raw byte array, or null, for each comment row in Ladder.Data order,
		/// and each entry is used up from the front as it is applied. It must have at least as many
		/// entries as there are comment rows.
		/// </summary>
		private void CommentCTtoCS(ArrayList allComment)
		{
            this.progressBar.Top = this.Height - 70;
            this.toolStripStatusLabelCommentTrans.Text = "Comment Translating...";
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = allComment.Count;
            this.progressBar.Value = 0;
            this.progressBar.Show();
            try
            {
                int i = 0;
                while (i < Ladder.Data.Count)
                {
                    TCellNode tCellNode = (TCellNode)Ladder.Data[i];
                    if (tCellNode.isComment)
                    {
                        this.progressBar.Value++;
                        string decodedComment = "";
                        if (allComment[0] == null)
                        {
                            tCellNode.Comment = "";
                        }
                        else
                        {
                            byte[] commentBytes = (byte[])allComment[0];
                            // The bytes are decoded as Big5 and then converted with
                            // Strings.StrConv. A null entry leaves the comment empty.
                            decodedComment = Encoding.GetEncoding("Big5").GetString(commentBytes, 0, commentBytes.Length);
                            tCellNode.Comment = Strings.StrConv(decodedComment, VbStrConv.SimplifiedChinese, 9);
                        }
                        // TCellNode is a value type, so the changed copy has to be written back
                        // into the ArrayList. Removing and then inserting at the same index does
                        // that and keeps the row order.
                        Ladder.Data.RemoveAt(i);
                        Ladder.Data.Insert(i, tCellNode);
                        allComment.RemoveAt(0);
                    }
                    i++;
                }
            }
            catch (COMException)
            {
            }
            this.progressBar.Hide();
            this.toolStripStatusLabelCommentTrans.Text = " ";
		}

		/// <summary>
		/// Converts a string by typing it into a new, hidden Word document, running Word's
		/// traditional/simplified converter on the selection, and reading the whole document text
		/// back. The document is closed without saving. If Word raises a COM error before the text
		/// is read back, the input is returned unchanged.
		/// </summary>
		private string CommentCTtoCS(string ori)
		{
			object template = Type.Missing;
			object newTemplate = Type.Missing;
			object documentType = Type.Missing;
			object visible = Type.Missing;
            Microsoft.Office.Interop.Word._Application application = null;
            Microsoft.Office.Interop.Word._Document document = null;
			object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
			object originalFormat = Type.Missing;
			object routeDocument = Type.Missing;
			try
			{
				application = new Microsoft.Office.Interop.Word.Application();
				document = application.Documents.Add(ref template, ref newTemplate, ref documentType, ref visible);
				application.Selection.TypeText(ori);
				application.Selection.Range.TCSCConverter(Microsoft.Office.Interop.Word.WdTCSCConverterDirection.wdTCSCConverterDirectionTCSC, true, true);
				application.ActiveDocument.Select();
				ori = application.Selection.Text;
				document.Close(ref saveChanges, ref originalFormat, ref routeDocument);
				application.Quit(ref saveChanges, ref originalFormat, ref routeDocument);
			}
			catch (COMException)
			{
			}
			return ori;
		}

		/// <summary>
		/// Does the reverse of the list overload of CommentCTtoCS: each comment's bytes are decoded
		/// as GB2312 and converted to traditional Chinese. It has the same rule of one entry per
		/// comment row, consumed from the front, and writes each value back the same way.
		/// </summary>
		private void CommentCStoCT(ArrayList allComment)
		{
            this.progressBar.Top = this.Height - 70;
            this.toolStripStatusLabelCommentTrans.Text = " Comment Translating...";
            this.progressBar.Minimum = 0;
            this.progressBar.Maximum = allComment.Count;
            this.progressBar.Value = 0;
            this.progressBar.Show();
            try
            {
                int i = 0;
                while (i < Ladder.Data.Count)
                {
                    TCellNode tCellNode = (TCellNode)Ladder.Data[i];
                    if (tCellNode.isComment)
                    {
                        this.progressBar.Value++;
                        string decodedComment = "";
                        if (allComment[0] == null)
                        {
                            tCellNode.Comment = "";
                        }
                        else
                        {
                            byte[] commentBytes = (byte[])allComment[0];
                            decodedComment = Encoding.GetEncoding("GB2312").GetString(commentBytes, 0, commentBytes.Length);
                            tCellNode.Comment = Strings.StrConv(decodedComment, VbStrConv.TraditionalChinese, 9);
                        }
                        Ladder.Data.RemoveAt(i);
                        Ladder.Data.Insert(i, tCellNode);
                        allComment.RemoveAt(0);
                    }
                    i++;
                }
            }
            catch (COMException)
            {
            }
            this.progressBar.Hide();
            this.toolStripStatusLabelCommentTrans.Text = " ";
		}
	}
}
