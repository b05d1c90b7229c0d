/*
 * Routes keyboard input for the ladder editor form and provides the cursor, new-file,
 * undo-snapshot, syntax-check and cell-comment helpers those keys and menus use. In simulate mode,
 * key events go to the simulator handlers. Otherwise Ctrl shortcuts switch tabs or run file and
 * edit commands, and plain keys place, edit or delete cells at the cursor. The methods share
 * Ladder.Data (one TCellNode per row, all programs together), m_CursorPos (X is the column, Y the
 * absolute row), m_OpMode (the object chosen on the palette) and the UndoRedoAPI stacks. Edits
 * call CopyToUndo before they change rows, so the snapshot holds the old content.
 */
using System;
using System.IO;
using System.Drawing;
using System.Timers;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using Syntec.OpenCNC;
using Microsoft.VisualBasic;
using MLCEdit.Tools;
using MLCEdit.Dialog;
using MLCEdit.ViewModule;
using MLCEdit.Enum;
using MLCEdit.Enum.System;
using MLCEdit.Enum.PLC;
using MLCEdit.Enum.SyntaxCheck;

namespace MLCEdit
{
 	public partial class mainForm : Form
 	{
    #region Key events

    /// <summary>轉送鍵盤按下的按鍵給光標</summary>
    private void mainForm_KeyDown(object sender, KeyEventArgs e)
    {
      // In simulate mode every key goes to the simulated CNC keyboard and none of the editor
      // shortcuts below run.
      if (EditorMode == Mode.Simulate)
      {
        SimuCNCKeyBoardKeyDown(e);
        return;
      }
 			// While the comment input box is shown, keys are left to it so typing there doesn't
 			// also move or edit ladder cells.
 			if(m_commentInput.Visible) return;
      if (e.Control)      //當按下的是Ctrl或是字鍵
      {
        // The flag is only cleared in mainForm_KeyUp.
        m_CtrlPress = true;
        switch (e.KeyCode)
        {
          // Ctrl+1 to Ctrl+9 jump straight to tabs 0 to 8; changing the tab also clears the
          // palette choice through tabControl1_SelectedIndexChanged.
          case Keys.D1:
           tabControl1.SelectedIndex = 0;
           break;
          case Keys.D2:
           tabControl1.SelectedIndex = 1;
           break;
          case Keys.D3:
           tabControl1.SelectedIndex = 2;
           break;
          case Keys.D4:
           tabControl1.SelectedIndex = 3;
           break;
          case Keys.D5:
           tabControl1.SelectedIndex = 4;
           break;
          case Keys.D6:
           tabControl1.SelectedIndex = 5;
           break;
          case Keys.D7:
           tabControl1.SelectedIndex = 6;
           break;
          case Keys.D8:
           tabControl1.SelectedIndex = 7;
           break;
          case Keys.D9:
           tabControl1.SelectedIndex = 8;
           break;
          // Ctrl+Left and Ctrl+Right step one tab and stop at the first and last tab instead of
          // wrapping.
          case Keys.Left:
            if (tabControl1.SelectedIndex > 0)
            {
              tabControl1.SelectedIndex--;
            }
            break;
          case Keys.Right:
            if (tabControl1.SelectedIndex < tabControl1.TabCount - 1)
            {
              tabControl1.SelectedIndex++;
            }
            break;
          case Keys.Return:
            // Ctrl+Enter opens the comment editor for the operand of the cell under the cursor.
            // The buffer is 8 bytes so a two-column cell fits.
            byte[] b = new byte[8];
            String sData = "";
            bool bCell = false;
            // Each cell takes 4 bytes of the row's PlcBuf and its opcode sits in the second byte.
            // For column 3, for example, the opcode is byte 13 and the copy starts at byte 12.
            TCellNode cellNode = (TCellNode)Ladder.Data[m_CursorPos.Y];
            if (!(cellNode.isComment))
            {
              PLCOP OP = plc.MapPlcOp(cellNode.PlcBuf[4 * m_CursorPos.X + 1]);
              // A BiCell spans two columns, so 8 bytes (this column and the next) are copied
              // instead of 4.
              if (OP.BiCell)
              {
                b = plc.Copy(cellNode.PlcBuf, m_CursorPos.X * 4, b, 0, 8);
              }
              else
              {
                b = plc.Copy(cellNode.PlcBuf, m_CursorPos.X * 4, b, 0, 4);
              }
              switch (OP.group)
              {
                // For these groups the first operand (addressing mode op1addrmode, length 2) is
                // the one commented. The groups below use the second operand (op2addrmode, length
                // 4).
                case GroupType.Contact:
                case GroupType.Coil:
                case GroupType.Timer:
                case GroupType.Counter:
                case GroupType.Axis:
                  sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
                  bCell = true;
                  break;
                case GroupType.Function:
                case GroupType.Coord:
                case GroupType.Tool:
                case GroupType.Keyscan:
                case GroupType.RS232:
                case GroupType.FileSys:
                case GroupType.External:
                  sData = plc.GetOperand(OP.group, OP.op2addrmode, 4, b);
                  bCell = true;
                  break;
                // Null cells, and any group not listed (such as Flow), leave bCell false, so no
                // dialog opens.
                case GroupType.Null:
                  break;
              }
              // The dialog only opens when an operand string was produced; an empty operand is
              // skipped.
              if ((bCell) && (sData.Length > 0))
              {
                sData = plc.GetPrintString(sData);
                EditView ev = new EditView(sData);
                ev.Owner = this;
                ev.ShowDialog();
                if (ev.result == DialogResult.OK)
                {
                  // The comment is only stored when the dialog returns OK, but FireDataChanged
                  // runs after either result.
                  CellComment.EditCellComment(sData, ev.ShortCommentInput, ev.LongCommentInput);
                }
                FireDataChanged();
              }
            }
            break;
          case Keys.N:
            CmdNewFileClick(sender, e);
            break;
          case Keys.O:
            CmdOpenFileClick(sender, e);
            break;
          case Keys.S:
            CmdSaveFileClick(sender, e);
            break;
          // Undo and redo only run when their menu items are enabled; CopyToUndo and
          // CmdNewFileClick keep that state in step with the stacks.
          case Keys.Z:
            if(menuItemE9.Enabled == true)
              sbCmdUndo_Click(sender, e);
            break;
          case Keys.Y:
            if(menuItemE11.Enabled == true)
              sbCmdRedo_Click(sender, e);
            break;
          case Keys.C:
            CmdCopyClick(sender, e);
            break;
          case Keys.X:
            CmdCutClick(sender, e);
            break;
          case Keys.V:
            CmdPasteClick(sender, e);
            break;
          case Keys.M:
            CmdInsCommentClick(sender, e);
            break;
          case Keys.G:
            CmdGotoLineClick(sender, e);
            break;
          case Keys.L:
            CmdInsOneLineClick(sender, e);
            break;
          case Keys.F:
            CmdFindClick(sender, e);
            break;
          case Keys.R:
            CmdReplaceClick(sender, e);
            break;
          // Ctrl+F3 stops the simulation before searching again, so FindNext works on an idle
          // ladder.
          case Keys.F3:
            SimuStop();
            FindNext();
            break;
        }
      }
      else      //當不是按下Ctrl+某鍵時
      {
        switch (e.KeyCode)
        {
          // Esc drops the palette choice; see selectNull.
          case Keys.Escape:
            selectNull();
            break;
          case Keys.Delete:
            // Delete removes the cell under the cursor through DeleteCellOnCursor.
            DeleteCellOnCursor(0);
            break;
          case Keys.Return:
            // With no palette object chosen (m_OpMode 0), Enter edits the existing cell and
            // doesn't mark the ladder dirty here.
            if (m_OpMode == 0)
            {
              EditMLCCell();
              break;
            }
            // Each placement below changes the current row, so the file is marked dirty and that
            // single row is snapshotted before the change.
            Ladder.EditDirty = true;
            switch (m_OpMode)
            {
              // This palette value puts a horizontal connecting line; the value 255 puts a
              // vertical one instead.
              case (byte)DecodeType.ADDR_BLANK_P_CELL:
                CopyToUndo(true, false, false, m_CursorPos.Y, m_CursorPos.Y);
                PutHorzontalConnect(m_CursorPos.Y, m_CursorPos.X);
                break;
              case 255:
                CopyToUndo(true, false, false, m_CursorPos.Y, m_CursorPos.Y);
                PutVerticalConnect(m_CursorPos.Y, m_CursorPos.X);
                break;
              default:
                // isPutNewCell is true only while EditMLCCell runs for a cell that was just
                // placed, so the editor can tell a new cell from an edit of an existing one.
                isPutNewCell = true;
                PutMlcCell(ref m_CursorPos, m_OpMode);
                EditMLCCell();
                isPutNewCell = false;
                break;
            }
            // The view takes rows relative to the first shown row. For example, absolute row 120
            // with m_ShowStartRow 100 becomes view row 20.
            m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);
            break;
          // Plain F1 to F10 pick palette objects on the current tab through spdHotKey.
          case Keys.F1:
            spdHotKey(1);
            break;
          case Keys.F2:
            spdHotKey(2);
            break;
          case Keys.F3:
            spdHotKey(3);
            break;
          case Keys.F4:
            spdHotKey(4);
            break;
          case Keys.F5:
            spdHotKey(5);
            break;
          case Keys.F6:
            spdHotKey(6);
            break;
          case Keys.F7:
            spdHotKey(7);
            break;
          case Keys.F8:
            spdHotKey(8);
            break;
          case Keys.F9:
            spdHotKey(9);
            break;
          case Keys.F10:
            // Marking F10 handled keeps Windows from also using it as the key that activates the
            // form's menu bar.
            e.Handled = true;
            spdHotKey(10);
            break;
        }
      }
    }

		/// <summary>轉送鍵盤放開的按鍵給光標</summary>
		private void mainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
      // Mirrors KeyDown: in simulate mode the release goes to the simulator, and while comment
      // input is shown it is ignored.
      if (EditorMode == Mode.Simulate)
      {
        SimuCNCKeyBoardKeyUp(e);
        return;
      }
 			if(m_commentInput.Visible) return;
		  // Releasing any key clears the Ctrl flag that mainForm_KeyDown set, whichever key was
		  // released.
		  if(m_CtrlPress == true)
		  {
				m_CtrlPress = false;
			}
		}

    /// <summary>
    /// The wheel is forwarded to the ladder view, so scrolling works wherever the form has focus.
    /// </summary>
    private void mainForm_MouseWheel(object sender, MouseEventArgs e)
    {
      m_LadderView.LadderView_MouseWheel(sender, e);
    }

    /// <summary>設定使用者按下 Esc 鍵</summary>
    private void selectNull()
    {
      // Resets the palette choice to none, which makes Enter edit existing cells instead of
      // placing new ones.
      m_OpMode = 0;
      statusLabel2.Text = "Obj: 0000";
      // Each tab has its own "_0" (no object) button; only the button on the current tab is
      // checked. Indexes 0 to 11 are covered and any other index checks nothing.
      switch (tabControl1.SelectedIndex)
      {
        case 0: spd1_0.Checked = true;
          break;
        case 1: spd2_0.Checked = true;
          break;
        case 2: spd3_0.Checked = true;
          break;
        case 3: spd4_0.Checked = true;
          break;
        case 4: spd5_0.Checked = true;
          break;
        case 5: spd6_0.Checked = true;
          break;
        case 6: spd7_0.Checked = true;
          break;
        case 7: spd8_0.Checked = true;
          break;
        case 8: spd9_0.Checked = true;
          break;
        case 9: spd10_0.Checked = true;
          break;
        case 10: spd11_0.Checked = true;
          break;
        case 11: spd12_0.Checked = true;
          break;
      }
      // The ladder view is told that Esc was pressed.
      m_LadderView.isEscState = true;
 		}
    #endregion

		//切換標籤顯示的事件
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
      // Switching tabs clears the palette choice, so an object picked on one tab isn't placed
      // while another tab is showing.
      selectNull();
		}
    #region Edit Fucntions
    /// <summary>
    /// Moves the view cursor to m_CursorPos, converting the absolute row to a view row by
    /// subtracting m_ShowStartRow.
    /// </summary>
    public void SetCursorPosition()
    {
      if (m_LadderView != null)
        m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, m_CursorPos.X);
    }
    /// <summary>
    /// nRow is an absolute row across all programs in Ladder.Data. It is split into a program name
    /// and a row inside that program, and the active program is switched first when it differs, so
    /// the cursor lands in the right program.
    /// </summary>
    public void SetCursorPosition(int nRow, int nCol)
    {
      int nInProgramRow = Ladder.GetRowIndexInProgram(nRow);
      string sProgramName = Ladder.GetProgramName(nRow);
      if (sProgramName != m_ActiveProgram)
      {
        FireProgramChanged(sProgramName, true);
      }
      if (m_LadderView != null)
        m_LadderView.SetCursorPosition(nInProgramRow, nCol);
    }

    // Set cursor to user select row of Ladder
    private void GotoRow(int row)
    {
      // row is relative to the active program's view; the cursor keeps its current column.
      m_LadderView.SetCursorPosition(row, m_CursorPos.X);
    }

    private void CmdGotoLineClick(object sender, System.EventArgs e)
    {
      int nRowInput;
      GotoRowForm GotoRows = new GotoRowForm();

      GotoRows.ShowDialog();
      if (DialogResult.OK == GotoRows.result)
      {
        try
        {
          // The user types a 1-based row, so input 1 becomes row 0.
          nRowInput = Convert.ToInt32(GotoRows.RowInput.Text) - 1;
          // Rows outside 0 to m_ShowEndRow - m_ShowStartRow (the rows of the shown program) get an
          // error message and the cursor stays put.
          if (nRowInput < 0 || nRowInput > m_ShowEndRow - m_ShowStartRow)
          {
            MessageBox.Show(ResourcesManager.GetString("ErrorString_5"), AssemblyInfo.ProductName,
              MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
          }
          else
            m_LadderView.SetCursorPosition(nRowInput, m_CursorPos.X);
        }
        catch (Exception ee)
        {
          MessageBox.Show("Exception: " + ee.Message, "Error");
        }
      }
      // The dialog is disposed after every result, including cancel and errors.
      GotoRows.Dispose();
    }
    #endregion
    #region File Operation
    /// <summary>
    /// Returns Cancel when the user cancels the prompt or the save-file dialog; Yes and No let the
    /// caller proceed. A clean ladder returns OK without asking.
    /// </summary>
    private DialogResult CheckEditDirty()
    {
      DialogResult dlgMessageResult = System.Windows.Forms.DialogResult.OK;
      if (Ladder.EditDirty == true)
      {
        dlgMessageResult = MessageBox.Show(ResourcesManager.GetString("SystemString2") +
          EditFilename, AssemblyInfo.ProductName, MessageBoxButtons.YesNoCancel,
          MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        // On No nothing is saved and the caller goes on, dropping the changes.
        if (dlgMessageResult == DialogResult.Yes)
        {
          saveFileDialog.Filter = "ladder|*.lad";
          // Mlc0.lad is the default name of an unsaved new file, so it prompts for a real path;
          // cancelling that dialog returns Cancel so the changes are kept.
          if (EditFilename == "Mlc0.lad")
          {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
              // SaveFile runs before EditFilename is updated, so the title and later saves use the
              // newly chosen path.
              SaveFile(saveFileDialog.FileName);
              EditFilename = saveFileDialog.FileName;
            }
            else
            {
              dlgMessageResult = DialogResult.Cancel;
            }
          }
          else
          {
            SaveFile(EditFilename);
          }
        }
      }
      return dlgMessageResult;
    }
    /// <summary>
    /// Rebuilds an empty ladder named Mlc0.lad, the name CheckEditDirty treats as a file that was
    /// never saved.
    /// </summary>
    private void CreateNewFile()
    {
      string szOpenedPPath = "";
      Ladder.Data.Clear();
      CellComment.Clear();
      // An EOF line is inserted so the new ladder has at least one row instead of being empty.
      InsertEOFLine();
      EditFilename = "Mlc0.lad";
      EditCommentFilename = "Mlc0.lc";
      SetTitle();
      // The program list and tree are reloaded and Mlc0.lad made the active program, so the view
      // shows the new file.
      Ladder.ReloadProgramList("Mlc0.lad", ref szOpenedPPath);
      m_FileManageTreeView.ReloadProgramNodes(true);
      FireProgramChanged("Mlc0.lad", false);
      // Dirty is cleared last, so building the new file isn't itself reported as an unsaved
      // change.
      Ladder.EditDirty = false;
    }

    /// <summary>新增檔案</summary>
    private void CmdNewFileClick(object Sender, System.EventArgs e)
    {
      // A Cancel from the save prompt leaves the current file open untouched.
      if (CheckEditDirty() != DialogResult.Cancel)
      {
        try
        {
          m_HistoryLog.WriteHistory("Create New File");

          CreateNewFile();

          // Undo and redo history is cleared, and their buttons and menu items disabled, so undo
          // can't restore rows of the previous file.
          UndoRedoAPI.ClearAll();
          sbCmdUndo.Enabled = false;
          menuItemE9.Enabled = false;
          sbCmdRedo.Enabled = false;
          menuItemE11.Enabled = false;
          if (m_CellCommentView != null)
            m_CellCommentView.Clear();
          m_CellPosListView.Clear();
        }
        catch (Exception ec)
        {
          // A failure while creating the file is only written to the history log; no message is
          // shown.
          m_HistoryLog.WriteHistory("Create New File Exception:" + ec.ToString());
        }
      }
    }
    #endregion
    #region Undo Operation
    /// <summary>
    /// Snapshots rows startRow to endRow (absolute, inclusive) onto the undo stack. It must be
    /// called before the rows change, so undo restores their old content.
    /// </summary>
    public void CopyToUndo(bool isNewCell, bool changeLine, bool isDel, int startRow, int endRow)
    {
      // TCellNode is a struct, so each Add stores its own copy, and PlcBuf gets a new array for
      // every row.
      TCellNode TempCell = new TCellNode();
      // Any new edit clears the redo history, and redo is disabled until an undo fills it again.
      UndoRedoAPI.RedoStack.Clear();
      UndoRedoAPI.UndoBackUpStack.Clear();
      menuItemE11.Enabled = false;
      sbCmdRedo.Enabled = false;
      m_bUndoNewCell = isNewCell;

      Undo MyUndo = new Undo();
      MyUndo.LadderList = new ArrayList();
      MyUndo.CommentList = new ArrayList();
      MyUndo.changeLine = changeLine;
      MyUndo.isDel = isDel;
      MyUndo.CursorCol = m_CursorPos.X;
      MyUndo.CursorRow = m_CursorPos.Y;
      MyUndo.StartRow = startRow;
      MyUndo.EndRow = endRow;
      // Columns 0 to 9 cover the whole row: 40 bytes of PlcBuf at 4 bytes per cell.
      MyUndo.StartCol = 0;
      MyUndo.EndCol = 9;
      MyUndo.changeComment = false;
      MyUndo.isReplaceAll = false;
      // Row content is only copied when rows are edited in place or deleted. For an insertion
      // (changeLine set, isDel false) only the cursor and row range are stored.
      if ((!changeLine) || isDel)
      {
        ArrayList commentList = new ArrayList();
        for (int i = startRow; i <= endRow; i++)
        {
          TempCell.Comment = ((TCellNode)Ladder.Data[i]).Comment;
          TempCell.isComment = ((TCellNode)Ladder.Data[i]).isComment;
          TempCell.LabelName = ((TCellNode)Ladder.Data[i]).LabelName;
          TempCell.CommentType = ((TCellNode)Ladder.Data[i]).CommentType;
          if (TempCell.isComment)
          {
            // Comment rows have no cell buffer, so none is copied.
            TempCell.PlcBuf = null;
          }
          else
          {
            TempCell.PlcBuf = new byte[40];
            ((TCellNode)Ladder.Data[i]).PlcBuf.CopyTo(TempCell.PlcBuf, 0);
          }
          MyUndo.LadderList.Add(TempCell);
          // The cell comments of all ten columns of the row are collected as well, so undo can
          // restore them with the cells.
          AddCellCommentToList(commentList, i, 0, 9);
        }
        MyUndo.CommentList = (ArrayList)commentList.Clone();
      }
      UndoRedoAPI.UndoStack.Push(MyUndo);
      menuItemE9.Enabled = true;
      sbCmdUndo.Enabled = true;
    }
    /// <summary>
    /// Runs the syntax check. With bSilence set, no dialog is shown and the cursor doesn't move;
    /// the outcome goes to szResultMsg and the return value.
    /// </summary>
    public bool SyntaxCheckLadder(bool bSilence, ref string szResultMsg)
    {
      int nErrorRow = -1;
      int nRow = -1;
      string szPgName = m_ActiveProgram;
      string sMsg = "";
      string sSpace = Environment.NewLine + Environment.NewLine;
      ArrayList multyOutputErrorRow = new ArrayList();
      bool bSyntaxPass = false;

      // check ledder file is empty or not
      if (Ladder.Data.Count == 0)
				{
					// An empty ladder returns false without setting szResultMsg.
					return false;
				}
      SyntaxErr SyntaxCheckResult = SyntaxCheckAPI.CheckSyntax(ref nErrorRow, ref multyOutputErrorRow);

      switch (SyntaxCheckResult)
      {                             //檢查的結果
        case SyntaxErr.Pass:
          bSyntaxPass = true;
          nRow = m_CursorPos.Y;
          szResultMsg = ResourcesManager.GetString("CheckOKString");//"語法檢查完成"
          break;

        // nErrorRow is taken as 1-based: each branch subtracts 1 to get the absolute row, then
        // turns it into a program name and a row in that program. The message shows nRow + 1, so
        // the user sees the row number within the program.
        case SyntaxErr.Null:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",( nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_NULL");//"有空的位置"
          break;

        case SyntaxErr.PrivateKeyLocked:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_PrivateKeyLocked");//"用戶鍵沒有被啟用"
          break;

        case SyntaxErr.LinkDistExceed:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_LinkDistExceed");//"標籤跳行過大"
          break;

        case SyntaxErr.LinkLabelNotFound:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_LinkLableNotFound");//"沒有標籤"
          break;

        case SyntaxErr.CellArgumentFault:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_CellArgumentFault");
          break;

        case SyntaxErr.CellOpen:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_CellOpen");
          break;

        case SyntaxErr.EmptyLadder:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_EmptyLadder");
          break;

        case SyntaxErr.Short:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          sMsg = ResourcesManager.GetString("CheckErrorString_1").Replace("NUMBER",(nRow + 1).ToString());
          szResultMsg = sMsg + sSpace + ResourcesManager.GetString("CheckErrorString_Short");
          break;

        // A missing end function is reported at the last row of the whole ladder, not at
        // nErrorRow.
        case SyntaxErr.NoENDFunctionErr:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(Ladder.LineCount - 1);
          nRow = Ladder.GetRowIndexInProgram(Ladder.LineCount - 1);
          szResultMsg = ResourcesManager.GetString("CheckErrorString_3");
          //"程式缺少RET!!"
          break;

        case SyntaxErr.VerticalConnectErr:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          szResultMsg = ResourcesManager.GetString("CheckErrorString_5").Replace("NUMBER", (nRow + 1).ToString());
          break;

        case SyntaxErr.ContactOnTheLineEndErr:
          bSyntaxPass = false;
          szPgName = Ladder.GetProgramName(nErrorRow - 1);
          nRow = Ladder.GetRowIndexInProgram(nErrorRow - 1);
          szResultMsg = ResourcesManager.GetString("CheckErrorString_6").Replace("NUMBER", (nRow + 1).ToString());
          break;

        case SyntaxErr.MultiOutputErr:
          bSyntaxPass = false;
          // When not silent, the multiple-output rows are listed in a modeless window and the
          // method returns at once, with no message box and no cursor move.
          if (!bSilence)
          {
            MultiOutput mo = new MultiOutput(multyOutputErrorRow);
            mo.Owner = this;
            mo.Show();
            return bSyntaxPass;
          }
          else
            szResultMsg = ResourcesManager.GetString("CheckErrorString_4");
          return bSyntaxPass;
      }
      // Silent callers get only the result and message.
      if (bSilence)
      {
        return bSyntaxPass;
      }
      if (szResultMsg.Length > 0)
      {
        MessageBox.Show(szResultMsg, AssemblyInfo.ProductName, MessageBoxButtons.OK);
      }
      if (bSyntaxPass)
      {
        return true;
      }
      else
      {
        // On failure the faulty program is made active and the cursor is moved to the error row,
        // so the user lands on the problem after closing the message.
        FireProgramChanged(szPgName, true);
        GotoRow(nRow);
        return false;
      }
    }

    /// <summary>
    /// Registers the operand strings of one cell in CellComment under the 1-based position (row +
    /// 1, col + 1). Returns 1 when the cell spans two columns, so a caller walking a row can skip
    /// the second column, and 0 otherwise.
    /// </summary>
    public int AddCellCommentOnCursor(int row, int col)
    {
      TCellNode Cell;
      PLCOP OP; int nLen = 0;
      byte[] b = new byte[4 * 2];
      string sData = "";
      Cell = ((TCellNode)Ladder.Data[row]);
      // Comment rows have no cells and return 0.
      if (Cell.isComment)
        return 0;
      OP = plc.MapPlcOp(Cell.PlcBuf[4 * col + 1]);
      if (OP.BiCell)
      {
        // Only the first column of a two-column cell is registered; its second column returns 0.
        if (!(IsCellFirst(Cell ,col)))
          return 0;
        b = plc.Copy(Cell.PlcBuf, col * 4, b, 0, 8);
      }
      else
      {
        b = plc.Copy(Cell.PlcBuf, col * 4, b, 0, 4);
      }
      switch (OP.group)
		  {
        case GroupType.Contact:
          sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
          CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          break;
        case GroupType.Coil:
          sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
          CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          break;
        // These groups register both operands: op1 with length 2 and op2 with length 4, each under
        // the same position.
        case GroupType.Function:
        case GroupType.Timer:
        case GroupType.Counter:
        case GroupType.Axis:
        case GroupType.Coord:
        case GroupType.Tool:
        case GroupType.Keyscan:
        case GroupType.RS232:
        case GroupType.FileSys:
          sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
          CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          
          sData = plc.GetOperand(OP.group, OP.op2addrmode, 4, b);
          CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          
          break;
        case GroupType.External:
          sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
          CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          // For External cells with func 2 only the first operand is registered.
          bool bIsJSR = (OP.func == 2);
          if (!bIsJSR)
          {
            sData = plc.GetOperand(OP.group, OP.op2addrmode, 4, b);
            CellComment.AddCellToList(plc.GetPrintString(sData), new Point(row + 1, col + 1));
          }
          break;
        case GroupType.Flow:
          switch (OP.func)
          {
            case 0://PLC_JMP
              sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
              // Flow cells register the label as "JMP " or "JSR " plus the operand text up to its
              // first NUL character.
              CellComment.AddCellToList(("JMP " + sData.Substring(0,sData.IndexOf((char)0))), new Point(row + 1, col + 1));
              break;
            case 1://PLC_JSR
              sData = plc.GetOperand(OP.group, OP.op1addrmode, 2, b);
              CellComment.AddCellToList(("JSR " + sData.Substring(0, sData.IndexOf((char)0))), new Point(row + 1, col + 1));
              break;
          }
          break;
        case GroupType.Null:
          break;
		  }
      if (OP.BiCell)
        return 1;
      else
        return 0;
   }
    /// <summary>
    /// Tells whether column Col starts a cell by walking the row from column 0, stepping 2 for each
    /// BiCell and 1 otherwise. For example, with a BiCell at column 0, Col 1 gives i = 2, so false;
    /// Col 2 gives true.
    /// </summary>
    public bool IsCellFirst(Object Data,int Col)
    {
      bool result;
      TCellNode Cell = (TCellNode)Data;
      PLCOP OP; int i = 0;
      while (i < Col )
      {
        OP = plc.MapPlcOp(Cell.PlcBuf[i * 4 + 1]);
        if (OP.BiCell)
          i = i + 2;
        else
          i = i + 1;
      }
      if (i == Col)
      {
        result = true;
      }
      else
      {
        result = false;
      }
      return result;
    }
		/// <summary> OnlyDeleteCell </summary>
		public void OnlyDeleteCell(Point point)
		{
      // Here point.X is the row and point.Y the column, the other way round from m_CursorPos.
      TCellNode Cell = ((TCellNode)Ladder.Data[point.X]);
      // A comment row is snapshotted as a line change because the whole row is deleted; a ladder
      // row keeps its row count.
      if (Cell.isComment)
        CopyToUndo(false, true, true, point.X, point.X);
      else
        CopyToUndo(false, false, true, point.X, point.X);
      if (Cell.isComment)
      {
        DeleteLine(point.X);
      }
			else if ((Cell.PlcBuf[point.Y*4] & LINE_LU) != LINE_LU)
			{
				EraseMLCCell(point.X, point.Y);
			}
			else if (Cell.PlcBuf[point.Y*4+1] == (byte)DecodeType.ADDR_BLANK_N_CELL)
			{
				EraseVerticalConnect(point.X, point.Y);
			}
			else
			{
				EraseMLCCell(point.X, point.Y);
			}
      FireDataChanged();
		}

		#endregion
		
    #region functions - 沒用到
    /// <summary>
    /// Replaces, in place, each non-null byte array in allComment with its text, decoded with the
    /// encoding named by Lang. Null entries stay null, and an encoding name that isn't known makes
    /// GetEncoding throw.
    /// </summary>
    private void Byte2Str(ArrayList allComment, string Lang)
    {
      for (int i = 0; i < allComment.Count; i++)
      {
        if (allComment[i] != null)
        {
          byte[] buff = (byte[])allComment[i];
          allComment[i] = Encoding.GetEncoding(Lang).GetString(buff, 0, buff.Length);
        }
      }
    }

    /// <summary>
    /// Converts each non-null string in allComment in place with VB's StrConv, using Conv and a
    /// fixed locale id.
    /// </summary>
    private void ConvLang(ArrayList allComment, VbStrConv Conv)
    {
      for (int i = 0; i < allComment.Count; i++)
      {
        if (allComment[i] != null)
        {
          allComment[i] = Strings.StrConv((string)allComment[i], Conv, 9);
        }
      }
    }
    #endregion
  }
}
