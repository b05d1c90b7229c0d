namespace MLCEdit.ViewModule
{
	partial class CellPosListView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CellListView = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderRow = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCol = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderHideRow = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// CellListView
			// 
			this.CellListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderRow,
            this.columnHeaderCol,
            this.columnHeaderLocation,
            this.columnHeaderHideRow});
			this.CellListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CellListView.FullRowSelect = true;
			this.CellListView.GridLines = true;
			this.CellListView.HideSelection = false;
			this.CellListView.MultiSelect = false;
			this.CellListView.Name = "CellListView";
			this.CellListView.TabIndex = 0;
			this.CellListView.UseCompatibleStateImageBehavior = false;
			this.CellListView.View = System.Windows.Forms.View.Details;
			this.CellListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewDetail_DoubleClick);
			this.CellListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewDetail_MouseDown);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "";
			this.columnHeaderName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderName.Width = 80;
			// 
			// columnHeaderRow
			// 
			this.columnHeaderRow.Text = "Row";
			this.columnHeaderRow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderRow.Width = 80;
			// 
			// columnHeaderCol
			// 
			this.columnHeaderCol.Text = "Col";
			this.columnHeaderCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderCol.Width = 80;
			// 
			// columnHeaderLocation
			// 
			this.columnHeaderLocation.Text = "Location";
			this.columnHeaderLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderLocation.Width = 160;
			this.columnHeaderLocation.Text = "";
			this.columnHeaderLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderLocation.Width = 0;
			// 
			// CellPosListView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.CellListView);
			this.Name = "CellPosListView";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ListView CellListView;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderRow;
		private System.Windows.Forms.ColumnHeader columnHeaderCol;
		private System.Windows.Forms.ColumnHeader columnHeaderLocation;
		private System.Windows.Forms.ColumnHeader columnHeaderHideRow;
	}
}
