/*
 * Handles the ladder editor's inline row comments, the program tree panel, and the hand-off of the
 * visible slice of the ladder to the views. Edits to comments and sub-programs change the shared
 * Tools.Ladder.Data list directly. FireDataChanged or FireProgramChanged then recomputes
 * m_ShowStartRow and m_ShowEndRow from the active program's row boundary. They pass a copied
 * ArrayList of those rows to subscribers. Switching programs also clears the undo history, moves
 * the cursor to the top and marks the program's node in the tree.
 */
using System;
using System.Collections;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using MLCEdit.ViewModule;
using Microsoft.Win32;

namespace MLCEdit
{
public partial class mainForm : System.Windows.Forms.Form
{
	public delegate void OnDataChangedEventHandler(ArrayList ladderList);
	public delegate void OnProgramChangedEventHandler (ArrayList ladderList);
	public delegate void OpenFileCallback();

	/// <summary>
	/// Scale factors for the pixel constants used when placing the comment box, such as the
	/// 50-pixel row height and the 600-pixel width.
	/// </summary>
	public static double HStretch = 1;
	public static double VStretch = 1;

	public static string EditFilename = String.Empty;  //filename that open
	public static string EditCommentFilename = String.Empty; //comment filename that open
	public static string SearchComponent = String.Empty;

	public static string WorkingDir = String.Empty;
	

	public static ushort CF_Ladder = 0;

	/// <summary>
	/// Laid out sequentially for native interop, with szData marshalled as an ANSI string pointer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct COPYDATASTRUCT
	{
		public IntPtr dwData;
		public int cbData;
		[MarshalAs(UnmanagedType.LPStr)]
		public string szData;
	}

	private void m_commentInput_KeyDown(object sender, KeyEventArgs e)
	{
		// When the comment changed, an undo snapshot of the row is taken while the row still holds
		// the old comment, because HideCommentInputBox writes the new one afterwards. If
		// m_bUndoNewCell is set, no snapshot is taken and only the flag is cleared.
		if (e.KeyCode == Keys.Return)
		{
			string oldComment = ((Tools.TCellNode)Tools.Ladder.Data[m_CursorPos.Y]).Comment;

			m_HistoryLog.WriteHistory("Set Comment Input at Line:" + m_CursorPos.Y.ToString());
			if (oldComment != m_commentInput.Text)
			{
				if (!m_bUndoNewCell)
				{
					CopyToUndo(false, false, false, m_CursorPos.Y, m_CursorPos.Y);
				}
				else
				{
					m_bUndoNewCell = false;
				}
			}
			HideCommentInputBox();
			// The view cursor is relative to the first shown row, so the absolute row index is
			// offset by m_ShowStartRow.
			m_LadderView.SetCursorPosition(m_CursorPos.Y - m_ShowStartRow, 0);
			m_LadderView.Focus();
		}
	}

	private void ShowCommentInputBox(string defaultComment)
	{
		m_commentInput.Text = defaultComment;
		m_commentInput.Visible = true;
		// Example at VStretch 1: cursor row 12, show start 2 and nTopShowRow 3 give
		// (12-2-3)*50+10, so the box sits 360 pixels below the summed panel and view tops.
		m_commentInput.Top = panel_EditArea.Top + panel_LadderView.Top + m_LadderView.Top
			+ (m_CursorPos.Y - m_ShowStartRow - m_LadderView.nTopShowRow) * (int)(50 * VStretch)
			+ (int)(10 * VStretch);
		m_commentInput.Left = panel_EditArea.Left + panel_LadderView.Left + m_LadderView.Left + (int)(35 * HStretch);
		// At HStretch 1 this gives a width of 585 pixels.
		m_commentInput.Width = (int)(600 * HStretch - 15 * HStretch);
		m_commentInput.BringToFront();
		m_commentInput.Focus();
	}

	private void HideCommentInputBox()
	{
		// Returning early keeps a hidden box from writing its text into the cursor row again or
		// raising a second data change.
		if (!m_commentInput.Visible)
			return;

		Tools.TCellNode node = (Tools.TCellNode)Tools.Ladder.Data[m_CursorPos.Y];
		node.Comment = m_commentInput.Text;
		Tools.Ladder.Data[m_CursorPos.Y] = node;
		FireDataChanged();

		m_commentInput.SendToBack();
		m_commentInput.Visible = false;
		m_LadderView.bEditingComment = false;
		m_LadderView.Focus();
	}

	private void InitFileManagement()
	{
		m_FileManageTreeView = new FileManageTreeView();
		m_FileManageTreeView.Name = "m_FileManageTreeView";
		m_FileManageTreeView.DoubleClick += new EventHandler(m_FileManageTreeView_DoubleClick);
		m_FileManageTreeView.OnSubProgramRequestEdit += new FileManageTreeView.OnSubProgramRequestEditEventHandler(m_FileManageTreeView_OnSubProgramRequestEdit);
		m_FileManageTreeView.Dock = DockStyle.Fill;
		panel_FileTree.Controls.Add(m_FileManageTreeView);
	}

	private void m_FileManageTreeView_DoubleClick(object sender, EventArgs e)
	{
		if (m_commentInput.Visible)
			HideCommentInputBox();

		if (m_FileManageTreeView.bChangeProgram)
			FireProgramChanged(m_FileManageTreeView.SelectedProgram, true);
	}

	private void m_FileManageTreeView_OnSubProgramRequestEdit(string oldLabel, string newLabel, string newProgramComment, FileManageTreeView.EEditType editType)
	{
		// Set to -1 here and filled in by GetProgramRowBoundary in the cases that need a row
		// range.
		int startRow = -1;
		int endRow = -1;
		int oldCount = Tools.Ladder.Data.Count;

		switch (editType)
		{
			case FileManageTreeView.EEditType.AddSubProgram:
				// A new sub-program is added after every existing row as three lines: a program
				// comment, a LABEL line and an RTS line.
				InsertProgramCommentLine(newProgramComment, newLabel, Tools.Ladder.Data.Count, 3);
				InsertLABELLine(newLabel, Tools.Ladder.Data.Count);
				InsertRTSLine(newLabel, Tools.Ladder.Data.Count);
				Tools.Ladder.ProgramNameList.Add(newLabel);
				FireProgramChanged(newLabel, false);
				break;

			case FileManageTreeView.EEditType.EditSubProgram:
			{
				// The comment row is looked up before the rename, because the lookup uses the old
				// label.
				int commentRow = Tools.Ladder.GetProgramCommentRowIndex(oldLabel);
				if (Tools.Ladder.RenameProgram(oldLabel, newLabel))
				{
					if (commentRow != -1)
					{
						Tools.TCellNode node = (Tools.TCellNode)Tools.Ladder.Data[commentRow];
						node.Comment = newProgramComment;
						Tools.Ladder.Data[commentRow] = node;
					}
					else if (newProgramComment.Length > 0)
					{
						// When the program had no comment row, one is inserted at its first row,
						// but only if the new comment is not empty.
						Tools.Ladder.GetProgramRowBoundary(newLabel, ref startRow, ref endRow);
						InsertProgramCommentLine(newProgramComment, newLabel, startRow, 3);
					}
					FireProgramChanged(newLabel, false);
				}
				break;
			}

			case FileManageTreeView.EEditType.PasteSubProgram:
			{
				// The rows of the copied program are taken over columns 0 to 9 and appended with a
				// "_Copy" label. Example: with 40 rows before and a 10-row program, rows 40 to 49
				// are added, and the undo range is oldCount 40 to 49.
				string copyLabel = oldLabel + "_Copy";
				Tools.Ladder.GetProgramRowBoundary(oldLabel, ref startRow, ref endRow);
				Tools.ClipboardAPI.Copy(startRow, endRow, 0, 9, Tools.Ladder.Data, "");
				for (int i = 0; i < Tools.ClipboardAPI.Data.Ladder.Count; i++)
				{
					Tools.TCellNode node = (Tools.TCellNode)Tools.ClipboardAPI.Data.Ladder[i];
					node.LabelName = copyLabel;
					Tools.Ladder.Data.Add(node);
					AddCellCommentOnLine(Tools.Ladder.Data.Count - 1);
				}
				CopyToUndo(false, true, false, oldCount, Tools.Ladder.Data.Count - 1);
				Tools.Ladder.ProgramNameList.Add(copyLabel);
				FireProgramChanged(copyLabel, false);
				break;
			}

			case FileManageTreeView.EEditType.DeleteSubProgram:
				Tools.Ladder.GetProgramRowBoundary(oldLabel, ref startRow, ref endRow);
				// Rows are deleted from the end backwards, so the indices of the rows still to
				// delete do not shift.
				for (int row = endRow; row >= startRow; row--)
				{
					DeleteLine(row);
				}
				Tools.Ladder.ProgramNameList.Remove(oldLabel);
				FireProgramChanged(m_FileManageTreeView.SelectedProgram, false);
				break;
		}
	}

	private void FireDataChanged()
	{
		// When the active program's boundary is invalid, the current shown range is kept, cut at
		// the end of the data. Otherwise a sub-program is shown from two rows past its start, so a
		// boundary of 20 to 30 gives rows 22 to 30.
		int startRow = -1;
		int endRow = -1;
		ArrayList ladderList;

		// Any data change marks the ladder as edited.
		Tools.Ladder.EditDirty = true;
		Tools.Ladder.GetProgramRowBoundary(m_ActiveProgram, ref startRow, ref endRow);

		if (startRow < 0 || startRow >= Tools.Ladder.Data.Count || startRow > endRow || endRow < 0 || endRow >= Tools.Ladder.Data.Count)
		{
			if (m_ShowEndRow < Tools.Ladder.Data.Count)
				ladderList = new ArrayList(Tools.Ladder.Data.GetRange(m_ShowStartRow, m_ShowEndRow - m_ShowStartRow + 1));
			else
				ladderList = new ArrayList(Tools.Ladder.Data.GetRange(m_ShowStartRow, Tools.Ladder.Data.Count - m_ShowStartRow));
		}
		else
		{
			if (Tools.Ladder.isMainProgram(m_ActiveProgram))
				m_ShowStartRow = startRow;
			else
				m_ShowStartRow = startRow + 2;
			m_ShowEndRow = endRow;
			ladderList = new ArrayList(Tools.Ladder.Data.GetRange(m_ShowStartRow, m_ShowEndRow - m_ShowStartRow + 1));
		}

		if (OnDataChanged != null)
			OnDataChanged(ladderList);
	}

	private void FireProgramChanged(string szProgramName, bool bCheckActiveProgramLegal)
	{
		int startRow = -1;
		int endRow = -1;

		// Asking for the program that is already active does nothing, so the undo history is not
		// cleared.
		if (szProgramName == m_ActiveProgram)
			return;

		// When called from the tree with checking on, the editor refuses to leave a sub-program
		// that fails the syntax check.
		if (bCheckActiveProgramLegal && Tools.Ladder.isSubProgram(m_ActiveProgram) && !Tools.SyntaxCheckAPI.CheckSubProgramValid(m_ActiveProgram))
			return;

		Tools.Ladder.GetProgramRowBoundary(szProgramName, ref startRow, ref endRow);
		// The boundary is checked only when there is more than one row. With a single row, that
		// row alone is shown.
		if (Tools.Ladder.Data.Count > 1)
		{
			if (startRow < 0 || startRow >= Tools.Ladder.Data.Count || startRow > endRow || endRow < 0 || endRow >= Tools.Ladder.Data.Count)
				return;
		}

		m_ActiveProgram = szProgramName;
		if (Tools.Ladder.isMainProgram(m_ActiveProgram))
			m_ShowStartRow = startRow;
		else
			m_ShowStartRow = startRow + 2;
		m_ShowEndRow = endRow;
		m_CursorPos.Y = m_ShowStartRow;

		ArrayList ladderList;
		if (Tools.Ladder.Data.Count == 1)
			ladderList = new ArrayList(Tools.Ladder.Data.GetRange(0, 1));
		else
			ladderList = new ArrayList(Tools.Ladder.Data.GetRange(m_ShowStartRow, m_ShowEndRow - m_ShowStartRow + 1));

		// Undo and redo history is cleared, and their buttons and menu items are disabled, so undo
		// never reaches across a program switch.
		Tools.UndoRedoAPI.ClearAll();
		sbCmdUndo.Enabled = false;
		menuItemE9.Enabled = false;
		sbCmdRedo.Enabled = false;
		menuItemE11.Enabled = false;

		if (OnProgramChanged != null)
			OnProgramChanged(ladderList);

		if (m_FileManageTreeView != null)
			m_FileManageTreeView.MarkTreeNode(m_ActiveProgram);

		if (m_LadderView != null)
		{
			m_LadderView.MarkState = MLCEdit.Enum.LadderView.MarkState.Null;
			m_LadderView.SetCursorPosition(0, 0);
			m_LadderView.Focus();
			LadderView_OnFocusChanged(0, 0);
		}
	}

	private string GetLadEditorVersion()
	{
		// The assembly title attribute, not the assembly version, supplies the version text shown
		// in the title bar.
		AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(
			Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false);
		return titleAttribute.Title;
	}

	private void SetTitle()
	{
		// Builds the title as the open filename, " - ", the resource string, then " v" and the
		// assembly title.
		this.Text = EditFilename + " - " + ResourcesManager.GetString("SystemString1") + " v" + GetLadEditorVersion();
	}

}
}
