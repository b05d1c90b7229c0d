/*
 * User control listing every position where a given cell name is used. Update fills the rows from
 * CellComment.GetCellPositions, and MarkListViewDetial highlights the row for a cursor position.
 * SwitchToNextCell or a double-click raises OnRequestProgramChange and then OnRequestSetCursorPos
 * so the owner can jump there. The bLocked flag makes Clear, Update and MarkListViewDetial do
 * nothing while a double-click is raising those events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MLCEdit.Tools;

namespace MLCEdit.ViewModule
{
	public partial class CellPosListView : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// These are sub-item indices. They must match the column order built in Clear and the
        /// sub-items added in Update.
        /// </summary>
        private enum ColumnContent
        {
            Name = 0,
            Row,
            Column,
            Location,
            HideRow
        }

        public delegate void OnRequestProgramChangeEventHandler(string szProgramName);
        public delegate void OnRequestSetCursorPosEventHandler(int row, int col);

        private OnRequestSetCursorPosEventHandler m_onRequestSetCursorPos;
        public event OnRequestSetCursorPosEventHandler OnRequestSetCursorPos{ add{ m_onRequestSetCursorPos += value; } remove{ m_onRequestSetCursorPos -= value; } }

        private OnRequestProgramChangeEventHandler m_onRequestProgramChange;
        public event OnRequestProgramChangeEventHandler OnRequestProgramChange { add { m_onRequestProgramChange += value; } remove { m_onRequestProgramChange -= value; } }

		/// <summary>
		/// Index of the next item SwitchToNextCell visits. Clear and Update do not reset it, so
		/// SwitchToNextCell wraps it to 0 when it runs past the current item count.
		/// </summary>
		private int m_nCountsOfCellClick;
		private mySorter m_Sorter;
		private bool bLocked = false;
	
		public CellPosListView()
		{
			InitializeComponent();

			m_Sorter = new mySorter();
            // Items are ordered by the hidden HideRow column, which holds the raw position X
            // stored by Update.
            m_Sorter.SortColumn = (int)ColumnContent.HideRow;
			m_Sorter.SortOrder = SortOrder.Ascending;
			this.CellListView.ListViewItemSorter = m_Sorter;

		}
        public int nCellCount
        {
            get { return CellListView.Items.Count; }
        }
		public void Clear()
		{
			if(bLocked == true)return;
			// ListView.Clear also removes the columns, so they are rebuilt here. The last,
			// zero-width column keeps HideRow hidden.
			this.CellListView.Clear();
			this.CellListView.Columns.Add("", 80, HorizontalAlignment.Center);
			this.CellListView.Columns.Add("Row", 80, HorizontalAlignment.Center);
			this.CellListView.Columns.Add("Col", 80, HorizontalAlignment.Center);
			this.CellListView.Columns.Add("Location", 160, HorizontalAlignment.Center);
			this.CellListView.Columns.Add("", 0, HorizontalAlignment.Center);
		}

		public void Update(string szCellname)
		{
			if(bLocked == true)return;

            List<Point> CellList = new List<Point>();
            // An empty name returns before Clear, leaving the previous list shown. A null position
            // list leaves the list empty.
            if (szCellname.Length <= 0)
                return;
            Clear();
            CellList = CellComment.GetCellPositions(szCellname);
           
            if (CellList == null)
            {
                return;
            }
            for (int i = 0; i < CellList.Count; i++)
            {

                // Each item stores, in ColumnContent order: the name, the row from
                // Ladder.GetRowIndexInProgram(X), Y as the column, the program name for X, and X
                // itself in the hidden column.
                Point pos = (Point)CellList[i];
                ListViewItem lvi = new ListViewItem();
                lvi.Text = szCellname;
                lvi.SubItems.Add(Ladder.GetRowIndexInProgram(pos.X).ToString());
				lvi.SubItems.Add(pos.Y.ToString());
                lvi.SubItems.Add(Ladder.GetCompleteProgramName(pos.X));
                lvi.SubItems.Add(pos.X.ToString());
                
				
                this.CellListView.Items.Add(lvi);
            }
		}

        /// <summary>
        /// 跳到对应的行反白显示
        /// </summary>
        public void MarkListViewDetial(int nRow, int nCol)
        {
            if (bLocked == true) return;
            // The caller's row and column are compared after adding one. For example, nRow 4 and
            // nCol 2 highlight items whose HideRow is 5 and Column is 3, and every other item is
            // reset to white.
            nRow++;
            nCol++;
            for (int i = 0; i < CellListView.Items.Count; i++)
            {
                bool nRowMatch = CellListView.Items[i].SubItems[(int)ColumnContent.HideRow].Text == nRow.ToString();
                bool nColMatch = CellListView.Items[i].SubItems[(int)ColumnContent.Column].Text == nCol.ToString();
                if (nRowMatch && nColMatch)
                {
                    CellListView.Items[i].BackColor = Color.Yellow;
                    CellListView.EnsureVisible(i);

                }
                else
                    CellListView.Items[i].BackColor = Color.White;
            }

        }



		/// <summary>
		/// 跳转到下一个引用点并列表框显示该点
		/// </summary>
		public void SwitchToNextCell()
		{
			if (CellListView.Items.Count == 0)
			{
				return;
			}
			//循环显示
			if (m_nCountsOfCellClick >= CellListView.Items.Count)
			{
				// Wraps to the first item after the last one, and also when the list has shrunk
				// below the saved index.
				m_nCountsOfCellClick = 0;
			}

			int nRow = Convert.ToInt32(CellListView.Items[m_nCountsOfCellClick].SubItems[(int)ColumnContent.Row].Text);
			int nCol = Convert.ToInt32(CellListView.Items[m_nCountsOfCellClick].SubItems[(int)ColumnContent.Column].Text);

			// HideRow minus one is used as the program index, so a HideRow of 7 looks up
			// Ladder.GetProgramName(6).
			int nProgramIndex = Convert.ToInt32(CellListView.Items[m_nCountsOfCellClick].SubItems[(int)ColumnContent.HideRow].Text) - 1;
			string szProgramName = Ladder.GetProgramName(nProgramIndex);

            m_onRequestProgramChange(szProgramName);
            // The program change is requested first, then the cursor position, with Row and Column
            // made zero-based.
            m_onRequestSetCursorPos(nRow - 1, nCol - 1);

			m_nCountsOfCellClick++;
		}

		private void listViewDetail_DoubleClick(object sender, EventArgs e)
		{
            int nRow; int nCol;
			// MultiSelect is off, so the first selected index is the clicked item.
			int nSelect = CellListView.SelectedIndices[0];
			// Row and Column are made zero-based here, as in SwitchToNextCell.
			nRow = Convert.ToInt32(CellListView.Items[nSelect].SubItems[(int)ColumnContent.Row].Text) - 1;
			nCol = Convert.ToInt32(CellListView.Items[nSelect].SubItems[(int)ColumnContent.Column].Text) - 1;
			string szAddress = CellListView.Items[nSelect].SubItems[(int)ColumnContent.Location].Text;
			int nProgramIndex = Convert.ToInt32(CellListView.Items[nSelect].SubItems[(int)ColumnContent.HideRow].Text) - 1;
			string szProgramName = Ladder.GetProgramName(nProgramIndex);
			//加锁
			bLocked = true;

            // While these handlers run, bLocked makes any call they make to Clear, Update or
            // MarkListViewDetial return at once, so the list is not rebuilt during the jump.
            m_onRequestProgramChange(szProgramName);
            m_onRequestSetCursorPos(nRow, nCol);
			
			//解锁
			bLocked = false;
		}

		private void listViewDetail_MouseDown(object Sender, MouseEventArgs e)
		{
			// Clicking a row gives this control focus if it does not already have it.
			if (!this.Focused)
			{
				this.Focus();
			}
		}

	}
}
