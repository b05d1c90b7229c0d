/*
 * Shows cell comments in tabs, one per group, each listing cell names with their short and long
 * comments, or their device status during simulation. CellCommentView builds one CellCommentPage
 * per group name from CellComment and keeps the rows in step with CellComment's changed and
 * removed events. It also re-raises the pages' double-click, focus and edit events to its own
 * listeners. Setting Mode switches every page between comment columns and status columns. In
 * Simulate, a 100 ms timer keeps refreshing the visible page from plc.GetDeviceInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MLCEdit.Tools;

namespace MLCEdit.ViewModule
{
	/// <summary>
	/// One tab per comment group. The page's Name is matched against group codes in simulation, and
	/// column 0 of each row holds the cell name that serves as the row's key.
	/// </summary>
	public class CellCommentPage : System.Windows.Forms.TabPage
	{
		#region Variables Declaration

		/// <summary>
		/// Every row carries four subitems (name, two comment columns and one spare), so the code
		/// can index SubItems 1 to 3 without checks.
		/// </summary>
		private ListView m_ListView;

		#endregion Variables Declaration

		#region Define Events

		public delegate void OnDoubleClickCellEventHandler(string cellName, int positionCount);
		public delegate void OnFocusChangedEventHandler(string cellName);
		public delegate void OnRequestEditEventHandler(string cellName, Point point);

		/// <summary>
		/// Raised from the list's mouse and selection handlers; CellCommentView subscribes to all
		/// three.
		/// </summary>
		public event OnDoubleClickCellEventHandler OnDoubleClickCell;
		public event OnFocusChangedEventHandler OnFocusChanged;
		public event OnRequestEditEventHandler OnRequestEdit;

		#endregion Define Events

		#region Properties

		/// <summary>
		/// Reports the inner list's focus, since input goes to the list rather than to the page.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if (m_ListView != null)
				{
					return m_ListView.Focused;
				}

				return base.Focused;
			}
		}

		/// <summary>
		/// Write-only. CellCommentView passes the same sorter instance to every page.
		/// </summary>
		public mySorter Sorter
		{
			set
			{
				if (m_ListView != null)
				{
					m_ListView.ListViewItemSorter = value; 
				}
			}
		}
		#endregion Properties

		#region Constructors

		/// <summary>
		/// Builds a details-view list with four columns and wires its mouse and selection events.
		/// The list's size is set later in OnResize.
		/// </summary>
		public CellCommentPage()
		{
			m_ListView = new ListView();
			m_ListView.AccessibleDescription = null;
			m_ListView.AccessibleName = null;
			m_ListView.BackgroundImage = null;
			m_ListView.Font = null;
			m_ListView.FullRowSelect = true;
			m_ListView.GridLines = true;
			m_ListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			m_ListView.HideSelection = false;
			m_ListView.Name = "listViewI";
			m_ListView.UseCompatibleStateImageBehavior = false;
			m_ListView.View = View.Details;
			m_ListView.Location = new System.Drawing.Point(3, 6);
			m_ListView.MouseDoubleClick += listView_MouseDoubleClick;
			m_ListView.MouseClick += listView_MouseClick;
			m_ListView.SelectedIndexChanged += listView_SelectedIndexChanged;
			m_ListView.MouseUp += listView_MouseUp;

			m_ListView.Columns.Add(" ");
			m_ListView.Columns.Add(mainForm.ResourcesManager.GetString("SysString_ShortComment"));
			m_ListView.Columns.Add(mainForm.ResourcesManager.GetString("SysString_LongComment"));
			// The fourth column starts untitled; in simulation it shows the Setting value.
			m_ListView.Columns.Add(mainForm.ResourcesManager.GetString(""));
			m_ListView.Columns[0].TextAlign = HorizontalAlignment.Center;
			m_ListView.Columns[1].TextAlign = HorizontalAlignment.Left;
			m_ListView.Columns[2].TextAlign = HorizontalAlignment.Left;
			m_ListView.Columns[3].TextAlign = HorizontalAlignment.Left;

			this.Controls.Add(m_ListView);

			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AllowDrop = true;
			this.BackgroundImage = null;
			this.Font = null;
			this.UseVisualStyleBackColor = true;
		}
		#endregion Constructors

		#region Functions

		/// <summary>
		/// True keeps each row's name and blanks columns 1 to 3, which the mode switches use. False
		/// removes every row.
		/// </summary>
		public void ClearData(bool bKeepItemName)
		{
			if (bKeepItemName)
			{
				foreach (ListViewItem item in m_ListView.Items)
				{
                    item.SubItems[1].Text = "";
                    item.SubItems[2].Text = "";
                    item.SubItems[3].Text = "";
				}
			}
			else
			{
				m_ListView.Items.Clear();
			}
		}

		/// <summary>
		/// Each row's name keys the short and long comment lookups, and column 3 is left as it is.
		/// </summary>
		public void FillCellComment()
		{
			foreach (ListViewItem item in m_ListView.Items)
			{
                item.SubItems[1].Text = CellComment.GetCellShortComment(item.SubItems[0].Text);
                item.SubItems[2].Text = CellComment.GetCellLongComment(item.SubItems[0].Text);
			}
		}

		public void FillCellSimuStatus()
		{
			// The page's Name selects what each row shows, and FillColumName sets the matching
			// titles.
			string nodeName = this.Name;
			foreach (ListViewItem item in m_ListView.Items)
			{
				string cellName = item.SubItems[0].Text;
				TDeviceInfo deviceInfo = plc.GetDeviceInfo(cellName);
				switch (nodeName)
				{
					case "I":
					case "O":
					case "C":
					case "S":
					case "A":
                        // Relay-like devices show the relay state text that plc derives from the
                        // status.
                        item.SubItems[1].Text = plc.GetRelayState(deviceInfo.status);
                        break;
					case "R":
						// A variable register shows its raw status and a bit register shows a
						// relay state. Other register types leave the column untouched.
						if (deviceInfo.deviceType == MLCEdit.Enum.PLC.DeviceType.Register_Var)
						{
                            item.SubItems[1].Text = deviceInfo.status.ToString();
						}
						else if (deviceInfo.deviceType == MLCEdit.Enum.PLC.DeviceType.Register_Bit)
						{
                            item.SubItems[1].Text = plc.GetRelayState(deviceInfo.status);
						}
						break;
					case "CT":
					case "TM":
                        item.SubItems[1].Text = plc.GetRelayState(deviceInfo.status);
                        item.SubItems[2].Text = deviceInfo.Value.ToString();
                        item.SubItems[3].Text = deviceInfo.Setting.ToString();
						break;
					case "AX":
					case "JMP":
					case "JSR":
						// These groups show no simulation data, so continue moves on to the next
						// row.
						continue;
				}
			}
		}

		/// <summary>
		/// Edit mode sets the comment titles for every group and returns. In simulation the titles
		/// depend on the page's Name, and a group not listed here keeps its current titles.
		/// </summary>
		public void FillColumName(MLCEdit.Enum.System.Mode mode)
		{
			if (mode == MLCEdit.Enum.System.Mode.Edit)
			{
                SetListViewTitle(new string[] { " ", mainForm.ResourcesManager.GetString("SysString_ShortComment"),
                                                     mainForm.ResourcesManager.GetString("SysString_LongComment") });
				return;
			}

			string nodeName = this.Name;
			switch (nodeName)
			{
				case "I":
				case "O":
				case "C":
				case "S":
				case "A":
				case "R":
                    SetListViewTitle(new string[] { " ", "Status", "" });
					break;

				case "CT":
				case "TM":
                    SetListViewTitle(new string[] { " ", "Status", "Value", "Setting" });
					break;

				case "AX":
				case "JMP":
				case "JSR":
                    SetListViewTitle(new string[] { " ", " ", " " });
					break;
			}
		}

		/// <summary>
		/// Does nothing when the name is not listed.
		/// </summary>
		public void RemoveCell(Cell cell)
		{
			int index = FindCellIndex(cell.Name);
			if (index >= 0 && index < m_ListView.Items.Count)
			{
				m_ListView.Items.RemoveAt(index);
			}
		}

		/// <summary>
		/// Inserts or updates by name: an existing row has its comments replaced, otherwise a new
		/// row with four subitems is appended.
		/// </summary>
		public void AddCell(Cell cell)
		{
			ListViewItem item;

			// Update the cell comment
			int index = FindCellIndex(cell.Name);
			if ((index >= 0) && (index < m_ListView.Items.Count))
			{
				item = m_ListView.Items[index];
				item.SubItems[1].Text = cell.ShortComment;
				item.SubItems[2].Text = cell.LongComment;
				return;
			}

			item = new ListViewItem(cell.Name);
			item.SubItems.Add(cell.ShortComment);
			item.SubItems.Add(cell.LongComment);
			item.SubItems.Add("");
			m_ListView.Items.Add(item);
		}

		/// <summary>
		/// Returns the column-0 names of the selected rows in selected-index order.
		/// </summary>
		public System.Collections.Generic.List<string> GetSelectedCellList()
		{
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			foreach (int index in m_ListView.SelectedIndices)
			{
				list.Add(m_ListView.Items[index].Text);
			}
			return list;
		}

		public void SelectAllItems()
		{
			foreach (ListViewItem item in m_ListView.Items)
			{
				item.Selected = true;
			}

			return;
		}

		/// <summary>
		/// Blanks every column first, so a shorter array leaves the remaining columns untitled.
		/// titles may hold at most the four columns' worth of entries.
		/// </summary>
		public void SetListViewTitle(string[] titles)
		{
			// Initial Cell
            for (int i = 0; i < m_ListView.Columns.Count; i++)
			{
				m_ListView.Columns[i].Text = "";
			}
			// Fill Cell
			for (int i = 0; i < titles.Length; i++)
			{
				m_ListView.Columns[i].Text = titles[i];
			}
		}

		#endregion Functions

		#region Response Events

		/// <summary>
		/// The list is inset from the page, and the column widths are fractions of the list width.
		/// A width of 500 gives 100, 100, 200 and 200.
		/// </summary>
		protected override void OnResize(EventArgs eventargs)
		{
			m_ListView.Height = this.Height - 10;
			m_ListView.Width = this.Width - 9;
			m_ListView.Columns[0].Width = m_ListView.Width / 5;
			m_ListView.Columns[1].Width = m_ListView.Width / 5;
			m_ListView.Columns[2].Width = m_ListView.Width * 2 / 5;
			m_ListView.Columns[3].Width = m_ListView.Width * 2 / 5;

			base.OnResize(eventargs);
		}

		/// <summary>
		/// Linear search on column 0 that returns the first match, or -1 if none.
		/// </summary>
		private int FindCellIndex(string cellName)
		{
			for (int i = 0; i < m_ListView.Items.Count; i++)
			{
                if (cellName == m_ListView.Items[i].SubItems[0].Text)
				{
					return i;
				}
			}
			return -1;
		}

		#endregion Response Events

		#region Functions

		/// <summary>
		/// Takes focus, then reports the focused row's name and how many positions CellComment
		/// lists for it. Nothing is raised when no row has focus.
		/// </summary>
		private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (!m_ListView.Focused)
			{
				m_ListView.Focus();
			}

            if (m_ListView.FocusedItem == null)
            {
                return;
            }
            System.Collections.Generic.List<Point> points = CellComment.GetCellPositions(m_ListView.FocusedItem.Text);
			if (OnDoubleClickCell != null)
			{
				OnDoubleClickCell(m_ListView.FocusedItem.Text, points.Count);
			}
			return;
		}

		/// <summary>
		/// Both this handler and MouseClick raise OnFocusChanged, so a click that changes the
		/// selection can raise it twice.
		/// </summary>
		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!m_ListView.Focused)
			{
				m_ListView.Focus();
			}

			if ((OnFocusChanged != null) && (m_ListView.FocusedItem != null))
			{
				OnFocusChanged(m_ListView.FocusedItem.Text);
			}

			return;
		}

		private void listView_MouseClick(object sender, MouseEventArgs e)
		{
			if (!m_ListView.Focused)
			{
				m_ListView.Focus();
			}

			if ((OnFocusChanged != null) && (m_ListView.FocusedItem != null))
			{
				OnFocusChanged(m_ListView.FocusedItem.Text);
			}

			return;
		}

		// Edit Comment
		private void listView_MouseUp(object sender, MouseEventArgs e)
		{
			// Only a right click with a selection requests an edit. The name comes from the
			// focused row, and the point is in the list's coordinates.
			if ((e.Button == MouseButtons.Right) && (m_ListView.SelectedIndices.Count > 0))
			{
				int index = m_ListView.SelectedIndices[0];
				if ((index < 0) || (index > m_ListView.Items.Count))
				{
                    return;
				}				
				if (OnRequestEdit != null)
				{
					OnRequestEdit(m_ListView.FocusedItem.Text, new Point(e.X, e.Y));
				}				
			}
		}
		#endregion Functions
	} // End of Class CellCommentPage

	// Control
	public class CellCommentView : System.Windows.Forms.TabControl
	{
		#region Variables Declaration

		/// <summary>
		/// Shared by every page through CellCommentPage.Sorter.
		/// </summary>
		private mySorter m_Sorter;

		/// <summary>
		/// LitView will not allow wo select multiple item at same time.
		/// If need to sync cell selected status between viewer and list
		/// Will need to disable this flag.
		/// </summary>
		private bool m_bRefreshEnable;	

		/// <summary>
		/// Starts as Edit and is changed through Mode, so the pages and the timer follow it.
		/// </summary>
		private MLCEdit.Enum.System.Mode m_CellPanelMode;

		// Components
		private System.ComponentModel.IContainer m_Components;

		/// <summary>
		/// Ticks every 100 ms and is enabled only in Simulate mode, where it refreshes the visible
		/// page.
		/// </summary>
		private System.Windows.Forms.Timer m_SimulateTimer;

		#endregion Variables Declaration

		#region Define Events

		public delegate void OnDoubleClickEventHandler(string cellName, int positionCount);
		public delegate void OnFocusChangedEventHandler(string cellName);
		public delegate void OnRequestEditEventHandler(object sender, string cellName, Point point);

		/// <summary>
		/// Re-raised when a page raises its matching event.
		/// </summary>
		public event OnDoubleClickEventHandler OnDoubleClickCell;
		public event OnFocusChangedEventHandler OnFocusChanged;

		public event OnRequestEditEventHandler OnRequestEdit;

		#endregion Define Events

		#region Properties

		/// <summary>
		/// Delegates to the selected page, which in turn reports its list's focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				CellCommentPage cmtpage = (CellCommentPage)this.SelectedTab;
				if (cmtpage != null)
				{
					return cmtpage.Focused;
				}

				return base.Focused;
			}
		}

		public bool bRefreshEnable
		{
			set { m_bRefreshEnable = value; }
		}

		/// <summary>
		/// Returns the selected names on the visible tab only; selections on other tabs are
		/// ignored.
		/// </summary>
		public string[] SelectedCells
		{
			get
			{
                System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				CellCommentPage cmtpage = (CellCommentPage)this.SelectedTab;
				list = cmtpage.GetSelectedCellList();
				return list.ToArray();
			}
		}

		/// <summary>
		/// Edit stops the timer and restores comments; Simulate starts the timer and shows device
		/// status. The value is stored first because both init methods read m_CellPanelMode, and
		/// any other mode is only stored.
		/// </summary>
		public MLCEdit.Enum.System.Mode Mode
		{
			get { return this.m_CellPanelMode; }
			set
			{
				this.m_CellPanelMode = value;
				if (value == MLCEdit.Enum.System.Mode.Edit)
				{
					InitEditMode();
				}
				if (value == MLCEdit.Enum.System.Mode.Simulate)
				{
					InitSimuMode();
				}
			}
		}

		#endregion Properties

		#region Constructors

		/// <summary>
		/// Creates one page per CellComment.GroupNameList entry, with Name and Text both set to the
		/// group. SetActivePage and the comment events match on Text, while the simulation switches
		/// read Name. It then listens to CellComment's static changed and removed events.
		/// </summary>
		public CellCommentView()
		{
			this.SuspendLayout();
			this.m_Components = new System.ComponentModel.Container();

			m_Sorter = new mySorter();
			m_bRefreshEnable = true;
			m_CellPanelMode = MLCEdit.Enum.System.Mode.Edit;

			for (int i = 0; i < CellComment.GroupNameList.Length; i++)
			{
				CellCommentPage cmtpage = new CellCommentPage();
				cmtpage.Sorter = m_Sorter;										// Sorter
				cmtpage.Name = CellComment.GroupNameList[i];
				cmtpage.Text = CellComment.GroupNameList[i];
				cmtpage.OnRequestEdit += cmtPage_OnRequestEdit;
				cmtpage.OnDoubleClickCell += cmtPage_OnDoubleClickCell;
				cmtpage.OnFocusChanged += cmtPage_OnFocusChanged;
				this.Controls.Add(cmtpage);
			}

			m_SimulateTimer = new System.Windows.Forms.Timer(this.m_Components);
			m_SimulateTimer.Interval = 100;
			m_SimulateTimer.Tick += m_SimulateTimer_Tick;
			m_SimulateTimer.Enabled = false;

			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.BackgroundImage = null;
			this.Font = null;
			this.Multiline = true;
			this.SelectedIndex = 0;
			this.TabStop = false;
			this.ResumeLayout(false);

			CellComment.OnCellCommentChanged += CellComment_OnCellCommentChanged;
			CellComment.OnCellCommentRemoved += CellComment_OnCellCommentRemoved;
		}
		#endregion Constructors

		#region Functions

		// Public
		public void Clear()
		{
			// Each child is cast to CellCommentPage, since the constructor adds only pages as
			// controls.
			foreach (CellCommentPage c in this.Controls)
			{
				c.ClearData(false);
			}
		}

		/// <summary>
		/// Selects the tab whose Text equals the cell's group. An empty name or a name without a
		/// group leaves the selected tab unchanged.
		/// </summary>
		public void SetActivePage(string cellname)
		{
			string groupName = CellComment.GetGroupName(cellname);
			if ((cellname.Length <= 0) || (groupName.Length <= 0))
			{
				return;
			}
			for (int i = 0; i < this.Controls.Count; i++)
			{
				CellCommentPage page = (CellCommentPage)this.Controls[i];
				if (page.Text == groupName)
				{
					this.SelectedTab = page;
					return;
				}
			}
		}

		public void SelectAllItems()
		{
			CellCommentPage cmtpage = (CellCommentPage)this.SelectedTab;
			cmtpage.SelectAllItems();
		}

		// Private
		private void InitEditMode()
		{
			// ClearData(true) keeps the rows, so the same cells are refilled with their comments.
			m_SimulateTimer.Enabled = false;
			foreach (CellCommentPage cmtPage in this.Controls)
			{
				cmtPage.ClearData(true);
				cmtPage.FillColumName(m_CellPanelMode);
				cmtPage.FillCellComment();
			}
		}

		private void InitSimuMode()
		{
			m_SimulateTimer.Enabled = true;
			foreach (CellCommentPage cmtPage in this.Controls)
			{
				cmtPage.ClearData(true);
				cmtPage.FillColumName(m_CellPanelMode);
				cmtPage.FillCellSimuStatus();
			}
		}

		private void cmtPage_OnDoubleClickCell(string cellName, int positionCount)
		{
			if (OnDoubleClickCell != null)
			{
				OnDoubleClickCell(cellName, positionCount);
			}
		}

		private void cmtPage_OnFocusChanged(string cellName)
		{
			if (OnFocusChanged != null)
			{
				OnFocusChanged(cellName);
			}
		}

		/// <summary>
		/// The selected tab is passed as the sender, because the right-clicked page is the visible
		/// one.
		/// </summary>
		private void cmtPage_OnRequestEdit(string cellName, Point point)
		{
			if (OnRequestEdit != null)
			{
				OnRequestEdit(this.SelectedTab, cellName, point);
			}
		}

		/// <summary>
		/// Adds or updates the row on the page for the cell's group. When m_bRefreshEnable is true
		/// it also brings that page to the front.
		/// </summary>
		private void CellComment_OnCellCommentChanged(Cell cell)
		{
			// Update Panel
			string groupName = CellComment.GetGroupName(cell.Name);
			if ((cell.Name.Length <= 0) || (groupName.Length <= 0))
			{
				return;
			}

			for (int i = 0; i < this.Controls.Count; i++)
			{
				CellCommentPage cmtpage = (CellCommentPage)this.Controls[i];
				if (cmtpage.Text == groupName)
				{
					cmtpage.AddCell(cell);
					if (m_bRefreshEnable)
					{
						this.SetActivePage(cell.Name);
					}
				}
			}
		}

		/// <summary>
		/// Removes the row from the page for the cell's group. Empty names and names without a
		/// group are ignored.
		/// </summary>
		private void CellComment_OnCellCommentRemoved(Cell cell)
		{
			// Update Panel
			string groupName = CellComment.GetGroupName(cell.Name);
			if ((cell.Name.Length <= 0) || (groupName.Length <= 0))
			{
				return;
			}

			for (int i = 0; i < this.Controls.Count; i++)
			{
				CellCommentPage cmtpage = (CellCommentPage)this.Controls[i];
				if (cmtpage.Text == groupName)
				{
					cmtpage.RemoveCell(cell);
				}
			}
		}

		/// <summary>
		/// Refreshes the titles and status of the visible page only. Hidden pages keep older values
		/// until they are selected and a tick refreshes them.
		/// </summary>
		private void m_SimulateTimer_Tick(object sender, EventArgs e)
		{
			if (m_CellPanelMode != MLCEdit.Enum.System.Mode.Simulate)
			{
				return;
			}
			CellCommentPage cmtPage = (CellCommentPage)this.SelectedTab;
			cmtPage.FillColumName(m_CellPanelMode);
			cmtPage.FillCellSimuStatus();
		}

		#endregion Functions
	} // End of Class CellCommentView

}
