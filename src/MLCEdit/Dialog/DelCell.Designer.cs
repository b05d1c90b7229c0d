namespace MLCEdit.Dialog
{
	partial class DelCell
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DelCell));
			this.setDelBoth = new System.Windows.Forms.RadioButton();
			this.setDelLine = new System.Windows.Forms.RadioButton();
			this.setDelCell = new System.Windows.Forms.RadioButton();
			this.delCellButtonOK = new System.Windows.Forms.Button();
			this.delCellButtonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// setDelBoth
			// 
			resources.ApplyResources(this.setDelBoth, "setDelBoth");
			this.setDelBoth.Name = "setDelBoth";
			this.setDelBoth.TabStop = true;
			this.setDelBoth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelCell_KeyUp);
			// 
			// setDelLine
			// 
			resources.ApplyResources(this.setDelLine, "setDelLine");
			this.setDelLine.Name = "setDelLine";
			this.setDelLine.TabStop = true;
			this.setDelLine.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelCell_KeyUp);
			// 
			// setDelCell
			// 
			resources.ApplyResources(this.setDelCell, "setDelCell");
			this.setDelCell.Name = "setDelCell";
			this.setDelCell.TabStop = true;
			this.setDelCell.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelCell_KeyUp);
			// 
			// delCellButtonOK
			// 
			resources.ApplyResources(this.delCellButtonOK, "delCellButtonOK");
			this.delCellButtonOK.Name = "delCellButtonOK";
			this.delCellButtonOK.Click += new System.EventHandler(this.delCellButtonOK_Click);
			// 
			// delCellButtonCancel
			// 
			resources.ApplyResources(this.delCellButtonCancel, "delCellButtonCancel");
			this.delCellButtonCancel.Name = "delCellButtonCancel";
			this.delCellButtonCancel.Click += new System.EventHandler(this.delCellButtonCancel_Click);
			// 
			// DelCell
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.setDelBoth);
			this.Controls.Add(this.setDelLine);
			this.Controls.Add(this.setDelCell);
			this.Controls.Add(this.delCellButtonCancel);
			this.Controls.Add(this.delCellButtonOK);
			this.Name = "DelCell";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DelCell_KeyPress);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DelCell_KeyUp);
			this.ResumeLayout(false);

		}

		#endregion
		public System.Windows.Forms.RadioButton setDelBoth;
		public System.Windows.Forms.RadioButton setDelLine;
		public System.Windows.Forms.RadioButton setDelCell;
		private System.Windows.Forms.Button delCellButtonOK;
		private System.Windows.Forms.Button delCellButtonCancel;
	}
}
