namespace MLCEdit.Dialog
{
    partial class WatchCellList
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatchCellList));
            this.listView_WatchList = new System.Windows.Forms.ListView();
            this.col_Name = new System.Windows.Forms.ColumnHeader();
            this.col_Status = new System.Windows.Forms.ColumnHeader();
            this.col_Value = new System.Windows.Forms.ColumnHeader();
            this.col_SettingVlue = new System.Windows.Forms.ColumnHeader();
            this.input_CellName = new System.Windows.Forms.TextBox();
            this.btn_AddCell = new System.Windows.Forms.Button();
            this.btn_DelCell = new System.Windows.Forms.Button();
            this.btn_ClearAll = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timer_CellUpdate = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // listView_WatchList
            // 
            this.listView_WatchList.AccessibleDescription = null;
            this.listView_WatchList.AccessibleName = null;
            resources.ApplyResources(this.listView_WatchList, "listView_WatchList");
            this.listView_WatchList.BackgroundImage = null;
            this.listView_WatchList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_Name,
            this.col_Status,
            this.col_Value,
            this.col_SettingVlue});
            this.listView_WatchList.FullRowSelect = true;
            this.listView_WatchList.GridLines = true;
            this.listView_WatchList.LabelEdit = true;
            this.listView_WatchList.Name = "listView_WatchList";
            this.listView_WatchList.UseCompatibleStateImageBehavior = false;
            this.listView_WatchList.View = System.Windows.Forms.View.Details;
            // 
            // col_Name
            // 
            resources.ApplyResources(this.col_Name, "col_Name");
            // 
            // col_Status
            // 
            resources.ApplyResources(this.col_Status, "col_Status");
            // 
            // col_Value
            // 
            resources.ApplyResources(this.col_Value, "col_Value");
            // 
            // col_SettingVlue
            // 
            resources.ApplyResources(this.col_SettingVlue, "col_SettingVlue");
            // 
            // input_CellName
            // 
            this.input_CellName.AccessibleDescription = null;
            this.input_CellName.AccessibleName = null;
            resources.ApplyResources(this.input_CellName, "input_CellName");
            this.input_CellName.BackgroundImage = null;
            this.input_CellName.Name = "input_CellName";
            this.input_CellName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.input_CellName_KeyDown);
            // 
            // btn_AddCell
            // 
            this.btn_AddCell.AccessibleDescription = null;
            this.btn_AddCell.AccessibleName = null;
            resources.ApplyResources(this.btn_AddCell, "btn_AddCell");
            this.btn_AddCell.BackgroundImage = null;
            this.btn_AddCell.Font = null;
            this.btn_AddCell.Name = "btn_AddCell";
            this.btn_AddCell.UseVisualStyleBackColor = true;
            this.btn_AddCell.Click += new System.EventHandler(this.btn_AddCell_Click);
            // 
            // btn_DelCell
            // 
            this.btn_DelCell.AccessibleDescription = null;
            this.btn_DelCell.AccessibleName = null;
            resources.ApplyResources(this.btn_DelCell, "btn_DelCell");
            this.btn_DelCell.BackgroundImage = null;
            this.btn_DelCell.Font = null;
            this.btn_DelCell.Name = "btn_DelCell";
            this.btn_DelCell.UseVisualStyleBackColor = true;
            this.btn_DelCell.Click += new System.EventHandler(this.btn_DelCell_Click);
            // 
            // btn_ClearAll
            // 
            this.btn_ClearAll.AccessibleDescription = null;
            this.btn_ClearAll.AccessibleName = null;
            resources.ApplyResources(this.btn_ClearAll, "btn_ClearAll");
            this.btn_ClearAll.BackgroundImage = null;
            this.btn_ClearAll.Font = null;
            this.btn_ClearAll.Name = "btn_ClearAll";
            this.btn_ClearAll.UseVisualStyleBackColor = true;
            this.btn_ClearAll.Click += new System.EventHandler(this.btn_ClearAll_Click);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timer_CellUpdate
            // 
            this.timer_CellUpdate.Enabled = true;
            this.timer_CellUpdate.Tick += new System.EventHandler(this.timerTick_CellStatusUpdate);
            // 
            // WatchCellList
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_ClearAll);
            this.Controls.Add(this.btn_DelCell);
            this.Controls.Add(this.btn_AddCell);
            this.Controls.Add(this.input_CellName);
            this.Controls.Add(this.listView_WatchList);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.Name = "WatchCellList";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WatchCellList_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView_WatchList;
        private System.Windows.Forms.ColumnHeader col_Name;
        private System.Windows.Forms.ColumnHeader col_Value;
        private System.Windows.Forms.ColumnHeader col_SettingVlue;
        private System.Windows.Forms.TextBox input_CellName;
        private System.Windows.Forms.Button btn_AddCell;
        private System.Windows.Forms.Button btn_DelCell;
        private System.Windows.Forms.Button btn_ClearAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer_CellUpdate;
        private System.Windows.Forms.ColumnHeader col_Status;
    }
}
