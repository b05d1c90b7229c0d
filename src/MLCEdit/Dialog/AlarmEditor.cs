/*
 * Shows a fixed grid of 160 alarm rows, fills it from the XML file when one exists, and writes it
 * back with Save. A Clean/Dirty flag decides whether closing asks to save: cell edits set it, and
 * loading and saving clear it. Save and the close prompt both call EndEdit first, so a cell still
 * being typed in is counted.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using MLCEdit.Enum.EDocument;

namespace MLCEdit.Dialog
{
    /// <summary>
    /// Edits the PLC alarm texts 20001 to 20160 (R40.0 to R49.15) of an alarm file
    /// (&lt;Alarms&gt;&lt;Alarm No="20001"&gt;text&lt;/Alarm&gt;...&lt;/Alarms&gt;). Only non-empty texts are saved.
    /// </summary>
    public class AlarmEditor : Form
    {
        private DataGridView gvAlarm;
        private DataGridViewTextBoxColumn NoColumn;
        private DataGridViewTextBoxColumn MsgColumn;
        private Button btn_Save;
        private string m_szFileName;
        private EditStatus m_AlarmEditStatus;

        private void InitializeComponent()
        {
            this.gvAlarm = new DataGridView();
            this.NoColumn = new DataGridViewTextBoxColumn();
            this.MsgColumn = new DataGridViewTextBoxColumn();
            this.btn_Save = new Button();
            ((System.ComponentModel.ISupportInitialize)this.gvAlarm).BeginInit();
            this.SuspendLayout();
            this.NoColumn.HeaderText = "No";
            this.NoColumn.ReadOnly = true;
            this.NoColumn.Width = 60;
            this.MsgColumn.HeaderText = "Message";
            this.MsgColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.gvAlarm.Columns.AddRange(new DataGridViewColumn[] { this.NoColumn, this.MsgColumn });
            this.gvAlarm.AllowUserToAddRows = false;
            this.gvAlarm.AllowUserToDeleteRows = false;
            this.gvAlarm.RowHeadersVisible = false;
            this.gvAlarm.Dock = DockStyle.Fill;
            this.gvAlarm.Name = "gvAlarm";
            this.gvAlarm.CellValueChanged += new DataGridViewCellEventHandler(this.gvAlarm_CellValueChanged);
            this.btn_Save.Text = "Save";
            this.btn_Save.Dock = DockStyle.Bottom;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new EventHandler(this.btn_Save_Click);
            this.ClientSize = new System.Drawing.Size(520, 480);
            this.Controls.Add(this.gvAlarm);
            this.Controls.Add(this.btn_Save);
            this.Name = "AlarmEditor";
            this.FormClosing += new FormClosingEventHandler(this.AlarmEditor_FormClosing);
            ((System.ComponentModel.ISupportInitialize)this.gvAlarm).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Asks with LangChoose which language's file beside the exe to open.
        /// </summary>
        public AlarmEditor()
        {
            LangChoose dlg = new LangChoose();
            dlg.ShowDialog();
            Init(Path.Combine(Application.StartupPath, dlg.GetFileName()));
        }

        public AlarmEditor(string file)
        {
            Init(file);
        }

        private void Init(string file)
        {
            this.InitializeComponent();
            this.m_szFileName = file;
            this.Text = "Alarm editor - " + file;
            // Every number gets a row first, so alarm 20001 + i is always row i; e.g. No 20005
            // lands in row 4, and entries outside the range are dropped.
            for (int i = 0; i < 160; i++)
                this.gvAlarm.Rows.Add(Convert.ToString(20001 + i), "");
            // A missing file gives an empty list; Save creates it.
            if (File.Exists(file))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(file);
                foreach (XmlElement alarm in xmldoc.SelectNodes("/Alarms/Alarm"))
                {
                    // A missing No attribute gives "", which Convert.ToInt32 rejects with
                    // FormatException.
                    int no = Convert.ToInt32(alarm.GetAttribute("No"));
                    if (no >= 20001 && no <= 20160)
                        this.gvAlarm.Rows[no - 20001].Cells[1].Value = alarm.InnerText;
                }
            }
            // Filling cells above can raise CellValueChanged and set Dirty, so the status is reset
            // only after loading.
            this.m_AlarmEditStatus = EditStatus.Clean;
        }

        private void Save()
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlElement rootNode = xmldoc.CreateElement("Alarms");
            xmldoc.AppendChild(rootNode);
            foreach (DataGridViewRow row in this.gvAlarm.Rows)
            {
                // Convert.ToString turns a never-edited null cell into "", so untouched rows are
                // skipped just like cleared ones.
                string msg = Convert.ToString(row.Cells[1].Value);
                if (msg == "")
                    continue;
                XmlElement alarm = xmldoc.CreateElement("Alarm");
                alarm.SetAttribute("No", Convert.ToString(row.Cells[0].Value));
                alarm.InnerText = msg;
                rootNode.AppendChild(alarm);
            }
            // The file is rebuilt from the grid alone, so entries the old file had outside
            // 20001-20160 are not kept.
            xmldoc.Save(this.m_szFileName);
            this.m_AlarmEditStatus = EditStatus.Clean;
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            this.gvAlarm.EndEdit();
            Save();
        }

        private void gvAlarm_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            this.m_AlarmEditStatus = EditStatus.Dirty;
        }

        private void AlarmEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.gvAlarm.EndEdit();
            // Closing is never cancelled; answering No discards the edits.
            if (this.m_AlarmEditStatus == EditStatus.Clean)
                return;
            if (MessageBox.Show("Save changes to " + this.m_szFileName + "?", AssemblyInfo.ProductName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                Save();
        }
    }
}
