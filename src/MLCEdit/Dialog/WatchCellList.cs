/*
 * Shows a watch list of PLC devices. A typed device name is uppercased, checked and normalized
 * before a row is added, and a timer refreshes every row from the PLC while the editor is in
 * simulate mode. Each row's text is the device name used to query it again, and its subitems
 * follow the column order name, status, value, setting. Rows are removed one at a time or all at
 * once.
 */
using MLCEdit.Tools;
using MLCEdit.Enum.PLC;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using MLCEdit.Dialog;
using MLCEdit.Enum.System;

namespace MLCEdit.Dialog
{
    public partial class WatchCellList : Form
    {
        /// <summary>
        /// Reset to false when the form closes; nothing in this class sets it to true.
        /// </summary>
        public static bool isOpened = false;
        public WatchCellList()
        {
            InitializeComponent();
        }

        private void addItemToListView(string szDeviceName)
        {
            TDeviceInfo DevInfo = plc.GetDeviceInfo(szDeviceName);
            ListViewItem item = new ListViewItem();

            // Only the device types listed here get a row; any other type returns without adding
            // one. The same name can be added more than once.
            switch (DevInfo.deviceType)
            {
                case DeviceType.I_Bit:
                case DeviceType.O_Bit:
                case DeviceType.C_Bit:
                case DeviceType.S_Bit:
                case DeviceType.A_Bit:
                case DeviceType.Register_Bit:
                // Bit devices and variable registers get two cells, so updateListView writes only
                // SubItems[1] for them.
                case DeviceType.Register_Var:
                    // Add name and status
                    item.Text = DevInfo.deviceName;
                    item.SubItems.Add(DevInfo.status.ToString());
                    break;
                
                // Timer and counter rows get four cells, which is what lets updateListView write
                // SubItems[2] and SubItems[3] for them.
                case DeviceType.Timer:
                case DeviceType.Counter:
                    // Add name, status, value, and setting value
                    item.Text = DevInfo.deviceName;
                    item.SubItems.Add(DevInfo.status.ToString());
                    item.SubItems.Add(DevInfo.Value.ToString());
                    item.SubItems.Add(DevInfo.Setting.ToString());
                    break;

                default:
                    return;
            }
            listView_WatchList.Items.Add(item);
        }

        private void clearListView()
        {
            listView_WatchList.Items.Clear();
        }

        private void updateListView()
        {
            for (int i = 0; i < listView_WatchList.Items.Count; i++)
            {
                ListViewItem tmpItem = listView_WatchList.Items[i];
                // Each row is queried again by its text, so the row text must stay a name that
                // GetDeviceInfo accepts.
                TDeviceInfo  DevInfo= plc.GetDeviceInfo( tmpItem.Text );

                switch (DevInfo.deviceType)
                {
                    case DeviceType.Timer:
                    case DeviceType.Counter:
                        // Update State,Value,Setting
                        tmpItem.SubItems[1].Text = plc.GetRelayState(DevInfo.status);
                        tmpItem.SubItems[2].Text = DevInfo.Value.ToString();
                        tmpItem.SubItems[3].Text = DevInfo.Setting.ToString();
                        break;

                    case DeviceType.Register_Var:
                        // Update Register Value
                        tmpItem.SubItems[1].Text = DevInfo.status.ToString();
                        break;

                    case DeviceType.I_Bit:
                    case DeviceType.O_Bit:
                    case DeviceType.C_Bit:
                    case DeviceType.S_Bit:
                    case DeviceType.A_Bit:
                    case DeviceType.Register_Bit:
                        // update State
                        tmpItem.SubItems[1].Text = plc.GetRelayState(DevInfo.status);
                        break;
                }
            }
        }

        #region Event function

            private void btn_AddCell_Click(object sender, EventArgs e)
            {
                // Adjust input string
                string tmpStr = input_CellName.Text.ToUpper();

                // check input string is legal?
                if (!plc.isLegalDevice(tmpStr))
                {
                    MessageBox.Show( mainForm.ResourcesManager.GetString("SysString_FormatErr") + tmpStr);
                    return;
                }

                // The normalized name becomes the row text, so later lookups use it rather than
                // what was typed.
                tmpStr = plc.GetPrintString(tmpStr);
                addItemToListView(tmpStr);
                input_CellName.Clear();
            }

            private void input_CellName_KeyDown(object sender, KeyEventArgs e)
            {
                // Enter adds the typed name exactly as the Add button does.
                if (e.KeyCode == Keys.Return)
                    btn_AddCell_Click(sender, new EventArgs());
            }

            private void timerTick_CellStatusUpdate(object sender, EventArgs e)
            {
                // Outside simulate mode the rows keep their last values; the timer keeps ticking
                // but does nothing.
                if (mainForm.EditorMode != Mode.Simulate)
                    return;

                updateListView();
            }

            private void WatchCellList_FormClosed(object sender, FormClosedEventArgs e)
            {
                isOpened = false;
            }

            private void btn_DelCell_Click(object sender, EventArgs e)
            {
                if (this.listView_WatchList.SelectedItems.Count == 0)
                    return;

                // Only the first selected row is removed, even when several are selected.
                listView_WatchList.Items.Remove( listView_WatchList.SelectedItems[0] );
            }

            private void btn_ClearAll_Click(object sender, EventArgs e)
            {
                clearListView();
            }

        #endregion // Event function
    }
}
