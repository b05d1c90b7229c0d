/*
 * Provides a find/replace dialog over the ladder program held in Ladder.Data, working with the
 * owning mainForm's cursor. Cell lists come from CellComment.GetCellPositions as 1-based points,
 * where X is the row and Y the column. The find actions move the owner's cursor to the next match
 * after it, wrapping to the first. Replace re-encodes operand bytes in a cell's PlcBuf, with an
 * undo snapshot taken first. The group tab applies every pair in a two-column grid. The two find
 * text boxes mirror each other, so every tab and FindText see the same search string.
 */
namespace MLCEdit.Dialog
{
    using MLCEdit;
    using MLCEdit.Enum.PLC;
    using MLCEdit.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The dialog's methods cast base.Owner to mainForm, so an owner of that type must be set
    /// before any handler or AddDefaultStr runs.
    /// </summary>
    public class FindForm : Form
    {
        private DataGridView gvReplaceTable;
        private DataGridViewTextBoxColumn FindColumn;
        private DataGridViewTextBoxColumn ReplaceCol;
        private IContainer components;
        private TabControl tcFindPages;
        public TextBox ReplaceInput;
        public TextBox FindInput;
        private Button btClose3;
        private Button btGpReplaceAll;
        public TextBox tbFind;
        /// <summary>
        /// Loaded in InitializeComponent; IsInputStringValid reads the invalid-name message text
        /// from it.
        /// </summary>
        private ComponentResourceManager resources;

        /// <summary>
        /// The Page values line up with tab indexes 0, 1 and 2. InitializeComponent must run before
        /// InitializeGroupFindComponent, because the latter adds controls to the third tab and uses
        /// buttons that the former creates.
        /// </summary>
        public FindForm(Page DefaultPage)
        {
            this.InitializeComponent();
            this.InitializeGroupFindComponent();
            switch (DefaultPage)
            {
                case Page.Find:
                    this.tcFindPages.SelectedIndex = 0;
                    this.tbFind.Select();
                    break;

                case Page.Replace:
                    this.tcFindPages.SelectedIndex = 1;
                    this.FindInput.Select();
                    break;

                case Page.GroupReplace:
                    this.tcFindPages.SelectedIndex = 2;
                    this.gvReplaceTable.Select();
                    break;
            }
        }

        /// <summary>
        /// Prefills the find box with the operand of the cell under the owner's cursor. Each cell
        /// takes 4 bytes of the row's PlcBuf, and its op code is at offset 4*col+1. For example,
        /// col 3 reads byte 13 and copies bytes 12 to 15.
        /// </summary>
        public void AddDefaultStr()
        {
            int row;
            int col;
            row = ((mainForm) base.Owner).CursorPos.Y;
            col = ((mainForm) base.Owner).CursorPos.X;
            byte[] Buf = new byte[8];
            TCellNode node = (TCellNode) Ladder.Data[row];
            // Comment rows hold no operands, so the find box is left as it is.
            if (!node.isComment)
            {
                PLCOP plcop = plc.MapPlcOp(node.PlcBuf[(4 * col) + 1]);
                if (plcop.BiCell)
                {
                    // A two-cell op spans 8 bytes and is only copied when the cursor is on its
                    // first cell; on the second cell Buf stays freshly allocated.
                    if (((mainForm) base.Owner).IsCellFirst(node, col))
                    {
                        Buf = plc.Copy(node.PlcBuf, col * 4, Buf, 0, 8);
                    }
                }
                else
                {
                    Buf = plc.Copy(node.PlcBuf, col * 4, Buf, 0, 4);
                }
                // The first operand is read at offset 2 of Buf and the second at offset 4. Groups
                // not listed here leave the find box unchanged.
                switch (plcop.group)
                {
                    case GroupType.Contact:
                        this.FindInput.Text = plc.GetPrintString(plc.GetOperand(plcop.group, plcop.op1addrmode, 2, Buf));
                        return;

                    case GroupType.Coil:
                        this.FindInput.Text = plc.GetPrintString(plc.GetOperand(plcop.group, plcop.op1addrmode, 2, Buf));
                        return;

                    case GroupType.Function:
                    case GroupType.Timer:
                    case GroupType.Counter:
                    case GroupType.Axis:
                    case GroupType.Coord:
                    case GroupType.Tool:
                    case GroupType.Keyscan:
                    case GroupType.RS232:
                    case GroupType.FileSys:
                    case GroupType.External:
                        // When the first operand is a constant, there is no device to search for,
                        // so the second operand is shown instead.
                        if (plcop.op1addrmode != OperandType.ConstValue)
                        {
                            this.FindInput.Text = plc.GetPrintString(plc.GetOperand(plcop.group, plcop.op1addrmode, 2, Buf));
                            break;
                        }
                        this.FindInput.Text = plc.GetPrintString(plc.GetOperand(plcop.group, plcop.op2addrmode, 4, Buf));
                        break;
                }
            }
        }

        /// <summary>
        /// On success szResultString holds the normalized form of the input. On failure the user
        /// sees the input followed by the resource message, and the method returns false.
        /// </summary>
        private bool IsInputStringValid(string szInputString, ref string szResultString)
        {
            if (!plc.Normalize(szInputString, ref szResultString))
            {
                string text = szInputString + this.resources.GetString("InvalidComponentName");
                MessageBox.Show(text, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Orders points by X (row) and then by Y (column), so sorting gives row-major order, for
        /// example (2,5) &lt; (3,1) &lt; (3,4).
        /// </summary>
        private int pointComparer(Point pointA, Point pointB)
        {
            if (pointA.X < pointB.X)
            {
                return -1;
            }
            if ((pointA.X == pointB.X) && (pointA.Y < pointB.Y))
            {
                return -1;
            }
            if ((pointA.X == pointB.X) && (pointA.Y == pointB.Y))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Returns the first match after the owner's cursor in row-major order, wrapping to the
        /// first match when none follows. The cursor is 0-based and stored as (column, row), so it
        /// is swapped into (row, column) here, and each 1-based point has 1 subtracted before
        /// comparing. For example, with the cursor at row 2, column 4 and matches (3,2), (3,6) and
        /// (5,1), (3,2) becomes (2,1), which is not after the cursor, so (3,6) is returned. Callers
        /// must pass a non-empty list, because the wrap-around reads list[0].
        /// </summary>
        private Point getNextPosition(List<Point> inputPointList)
        {
            // Sorting a copy leaves the caller's list in its original order.
            List<Point> list = this.copyPointList(inputPointList);
            list.Sort(new Comparison<Point>(this.pointComparer));
            Point cursor = new Point(((mainForm) base.Owner).CursorPos.Y, ((mainForm) base.Owner).CursorPos.X);
            foreach (Point point in list)
            {
                if ((point.X - 1) > cursor.X)
                {
                    return new Point(point.X, point.Y);
                }
                if (((point.X - 1) == cursor.X) && ((point.Y - 1) > cursor.Y))
                {
                    return new Point(point.X, point.Y);
                }
            }
            return new Point(list[0].X, list[0].Y);
        }

        private List<Point> copyPointList(List<Point> sourceList)
        {
            List<Point> list = new List<Point>();
            foreach (Point point in sourceList)
            {
                Point item = new Point();
                item.X = point.X;
                item.Y = point.Y;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Keeps only positions whose cell op belongs to the Coil group. Walking from the end lets
        /// RemoveAt run without skipping the element that slides into the removed slot.
        /// </summary>
        private void coilFilter(ref List<Point> pointList)
        {
            for (int i = pointList.Count - 1; i >= 0; i--)
            {
                byte[] plcBuf = new byte[40];
                plcBuf = ((TCellNode) Ladder.Data[pointList[i].X - 1]).PlcBuf;
                if (plc.MapPlcOp(plcBuf[((pointList[i].Y - 1) * 4) + 1]).group != GroupType.Coil)
                {
                    pointList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Finds only output (coil) cells that carry the search string and moves the cursor to the
        /// next one. The 1-based point is converted to the 0-based (row, column) form that
        /// SetCursorPosition takes.
        /// </summary>
        private void CommentFindOutput_Click(object sender, EventArgs e)
        {
            string szResultString = "";
            if (this.IsInputStringValid(this.FindInput.Text, ref szResultString))
            {
                szResultString = plc.GetPrintString(szResultString);
                // Positions are looked up by the printable form of the normalized name, the same
                // form used by FindNext and the replace handlers.
                List<Point> cellPositions = CellComment.GetCellPositions(szResultString);
                List<Point> pointList = this.copyPointList(cellPositions);
                this.coilFilter(ref pointList);
                if (pointList.Count <= 0)
                {
                    string text = "無法找到 " + this.FindInput.Text + " 輸出點!";
                    MessageBox.Show(text, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    Point nextPosition = this.getNextPosition(pointList);
                    ((mainForm) base.Owner).SetCursorPosition(nextPosition.X - 1, nextPosition.Y - 1);
                }
            }
        }

        /// <summary>
        /// Shows a not-found message only when the input is valid but FindNext found no cell;
        /// invalid input has already been reported by IsInputStringValid.
        /// </summary>
        private void CommentFindNext_Click(object sender, EventArgs e)
        {
            string szResultString = "";
            if (this.IsInputStringValid(this.FindInput.Text, ref szResultString) && !this.FindNext(szResultString))
            {
                string text = "無法找到 " + this.FindInput.Text + " 元件!";
                MessageBox.Show(text, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Public search entry point. It expects an already normalized name, converts it to
        /// printable form for the lookup, and returns false without moving the cursor when there is
        /// no match.
        /// </summary>
        public bool FindNext(string szFindString)
        {
            szFindString = plc.GetPrintString(szFindString);
            List<Point> cellPositions = CellComment.GetCellPositions(szFindString);
            if (cellPositions.Count <= 0)
            {
                return false;
            }
            Point nextPosition = this.getNextPosition(cellPositions);
            ((mainForm) base.Owner).SetCursorPosition(nextPosition.X - 1, nextPosition.Y - 1);
            return true;
        }

        private void CommentCancel_Click(object sender, EventArgs e)
        {
            ((mainForm) base.Owner).Focus();
            base.Close();
        }

        /// <summary>
        /// Also handles KeyDown for tbFind on the first tab; reading FindInput there works because
        /// the two boxes mirror each other.
        /// </summary>
        private void FindInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.CommentFindNext_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ((mainForm) base.Owner).Focus();
                base.Close();
            }
        }

        /// <summary>
        /// Both the find and replace strings must be valid before anything changes. The chosen
        /// match is made 0-based before Replace, which indexes Ladder.Data and PlcBuf directly, and
        /// the cursor is left on the replaced cell.
        /// </summary>
        private void buttonReplace_Click(object sender, EventArgs e)
        {
            string szResultString = "";
            if (this.IsInputStringValid(this.FindInput.Text, ref szResultString))
            {
                string szReplaceResult = "";
                if (this.IsInputStringValid(this.ReplaceInput.Text, ref szReplaceResult))
                {
                    szResultString = plc.GetPrintString(szResultString);
                    List<Point> cellPositions = CellComment.GetCellPositions(szResultString);
                    if (cellPositions.Count <= 0)
                    {
                        string text = "無法找到 " + this.FindInput.Text + " 元件!";
                        MessageBox.Show(text, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        Point nextPosition = this.getNextPosition(cellPositions);
                        nextPosition.X--;
                        nextPosition.Y--;
                        this.Replace(nextPosition, szResultString, szReplaceResult);
                        ((mainForm) base.Owner).SetCursorPosition(nextPosition.X, nextPosition.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces every cell listed for the find string. The count in the closing message is the
        /// number of positions found, not a count of cells whose bytes changed.
        /// </summary>
        private void buttonReplaceAll_Click(object sender, EventArgs e)
        {
            string szResultString = "";
            if (this.IsInputStringValid(this.FindInput.Text, ref szResultString))
            {
                string szReplaceResult = "";
                if (this.IsInputStringValid(this.ReplaceInput.Text, ref szReplaceResult))
                {
                    szResultString = plc.GetPrintString(szResultString);
                    List<Point> cellPositions = CellComment.GetCellPositions(szResultString);
                    if (cellPositions.Count <= 0)
                    {
                        string text = "無法找到 " + this.FindInput.Text + " 元件!";
                        MessageBox.Show(text, AssemblyInfo.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        // Point is a value type, so the decrements below change only the local
                        // copy and not the list entries.
                        List<Point> positions = this.copyPointList(cellPositions);
                        for (int i = 0; i < positions.Count; i++)
                        {
                            Point point = positions[i];
                            point.X--;
                            point.Y--;
                            this.Replace(point, szResultString, szReplaceResult);
                        }
                        ((mainForm) base.Owner).SetCursorPosition();
                        MessageBox.Show(positions.Count.ToString() + " occurrence(s) replaced.");
                    }
                }
            }
        }

        private void ReplaceInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.buttonReplace_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ((mainForm) base.Owner).Focus();
                base.Close();
            }
        }

        /// <summary>
        /// Rewrites the operand bytes of the cell at a 0-based point (X = row, Y = column). Both
        /// strings are normalized again here, so the callers' printable forms are turned back into
        /// normalized names.
        /// </summary>
        private void Replace(Point point, string szFindString, string szReplaceString)
        {
            plc.Normalize(szFindString, ref szFindString);
            plc.Normalize(szReplaceString, ref szReplaceString);
            TCellNode node = (TCellNode) Ladder.Data[point.X];
            PLCOP plcop = plc.MapPlcOp(node.PlcBuf[(4 * point.Y) + 1]);
            byte[] Buf = new byte[8];
            if (plcop.BiCell)
            {
                Buf = plc.Copy(node.PlcBuf, point.Y * 4, Buf, 0, 8);
            }
            else
            {
                Buf = plc.Copy(node.PlcBuf, point.Y * 4, Buf, 0, 4);
            }
            switch (plcop.group)
            {
                // For contacts and coils, the new device number goes into bytes 2 and 3 of the
                // cell, high byte first.
                case GroupType.Contact:
                case GroupType.Coil:
                    int deviceNo;
                    // Timer and counter contacts hold the bare TM/CT number.
                    if (plcop.op1addrmode == OperandType.Timer || plcop.op1addrmode == OperandType.Counter)
                    {
                        deviceNo = plc.GetDeviceInfo(szReplaceString).deviceNO;
                        Buf[2] = plc.InttoHighByte(deviceNo);
                        Buf[3] = plc.InttoLowByte(deviceNo);
                    }
                    else if (plcop.op1addrmode != OperandType.ConstValue)
                    {
                        // The leading letter of the replacement picks a base that is added to the
                        // parsed number. For example, S5 gives 0x400+5 in a coil or 0x600+5 in a
                        // contact, and I7 gives 7 in a contact or 0x200+7 elsewhere. A letter not
                        // matched here leaves deviceNo at 0.
                        deviceNo = 0;
                        try
                        {
                            char ch = szReplaceString[0];
                            switch (ch)
                            {
                                case 'S':
                                    szReplaceString = szReplaceString.Substring(1);
                                    if (plcop.group != GroupType.Contact)
                                    {
                                        deviceNo = 0x400 + Convert.ToInt32(szReplaceString);
                                    }
                                    else
                                    {
                                        deviceNo = 0x600 + Convert.ToInt32(szReplaceString);
                                    }
                                    break;

                                case 'A':
                                    szReplaceString = szReplaceString.Substring(1);
                                    deviceNo = 0x800 + Convert.ToInt32(szReplaceString);
                                    break;

                                // Parses "R<register>.<bit>" or "R<register>". The bit is clamped
                                // to 0..31 and the register to at most 0x27f, and register*32+bit
                                // is added to 0x1000. For example, R12.3 gives 0x1000 + 384 + 3 =
                                // 0x1183.
                                case 'R':
                                {
                                    szReplaceString = szReplaceString.Substring(1);
                                    int index = szReplaceString.IndexOf('.');
                                    int registerNo = 0;
                                    int bitNo = 0;
                                    if (index > 0)
                                    {
                                        string registerPart = szReplaceString.Substring(0, index);
                                        registerNo = Convert.ToInt32(registerPart);
                                        string bitPart = szReplaceString.Substring(index + 1);
                                        bitNo = Convert.ToInt32(bitPart);
                                    }
                                    else
                                    {
                                        registerNo = Convert.ToInt32(szReplaceString);
                                    }
                                    if (bitNo < 0)
                                    {
                                        bitNo = 0;
                                    }
                                    if (bitNo > 0x1f)
                                    {
                                        bitNo = 0x1f;
                                    }
                                    if (registerNo > 0x27f)
                                    {
                                        registerNo = 0x27f;
                                    }
                                    deviceNo = 0x1000 + ((registerNo * 0x20) + bitNo);
                                    break;
                                }
                                default:
                                    switch (ch)
                                    {
                                        case 'I':
                                            szReplaceString = szReplaceString.Substring(1);
                                            if (plcop.group != GroupType.Contact)
                                            {
                                                deviceNo = 0x200 + Convert.ToInt32(szReplaceString);
                                            }
                                            else
                                            {
                                                deviceNo = 0 + Convert.ToInt32(szReplaceString);
                                            }
                                            break;

                                        case 'O':
                                            szReplaceString = szReplaceString.Substring(1);
                                            deviceNo = 0x200 + Convert.ToInt32(szReplaceString);
                                            break;

                                        case 'C':
                                            szReplaceString = szReplaceString.Substring(1);
                                            deviceNo = 0x400 + Convert.ToInt32(szReplaceString);
                                            break;
                                    }
                                    break;
                            }
                        }
                        catch (Exception exception)
                        {
                            throw new Exception("Error:" + exception);
                        }
                        Buf[2] = plc.InttoHighByte(deviceNo);
                        Buf[3] = plc.InttoLowByte(deviceNo);
                    }
                    else
                    {
                        // For a constant operand, the first two characters of the normalized
                        // replacement are dropped and the rest is parsed as the integer value.
                        szReplaceString = szReplaceString.Substring(2);
                        try
                        {
                            deviceNo = Convert.ToInt32(szReplaceString);
                        }
                        catch (Exception exception)
                        {
                            throw new Exception("Error:" + exception);
                        }
                        Buf[2] = plc.InttoHighByte(deviceNo);
                        Buf[3] = plc.InttoLowByte(deviceNo);
                    }
                    break;

                case GroupType.Function:
                case GroupType.Timer:
                case GroupType.Counter:
                case GroupType.Axis:
                case GroupType.Coord:
                case GroupType.Tool:
                case GroupType.Keyscan:
                case GroupType.RS232:
                case GroupType.FileSys:
                case GroupType.External:
                {
                    string operand = plc.GetOperand(plcop.group, plcop.op1addrmode, 2, Buf);
                    string name = plc.GetOperand(plcop.group, plcop.op2addrmode, 4, Buf);
                    if (operand == szFindString)
                    {
                        operand = szReplaceString;
                    }
                    if (name == szFindString)
                    {
                        name = szReplaceString;
                    }
                    TDeviceInfo deviceInfo = plc.GetDeviceInfo(operand);
                    TDeviceInfo nameDeviceInfo = plc.GetDeviceInfo(name);
                    Buf[2] = plc.InttoHighByte(deviceInfo.deviceNO);
                    Buf[3] = plc.InttoLowByte(deviceInfo.deviceNO);
                    Buf[4] = plc.InttoHighByte(nameDeviceInfo.deviceNO);
                    Buf[5] = plc.InttoLowByte(nameDeviceInfo.deviceNO);
                    break;
                }
            }
            ((mainForm) base.Owner).CopyToUndo(false, false, false, point.X, point.X);
            ((mainForm) base.Owner).OnlyDeleteCell(point);
            if (plcop.BiCell)
            {
                node.PlcBuf = plc.Copy(Buf, 0, node.PlcBuf, point.Y * 4, 8);
            }
            else
            {
                node.PlcBuf = plc.Copy(Buf, 0, node.PlcBuf, point.Y * 4, 4);
            }
            ((mainForm) base.Owner).AddCellCommentOnCursor(point.X, point.Y);
        }

        /// <summary>
        /// Applies every grid row in order, skipping rows where either cell is empty or shorter
        /// than two characters. Names are uppercased and normalized, and an illegal name throws,
        /// ending the whole run. The catch shows the error, and the finally block always resets the
        /// cursor and reports how many replacements were made. Rows done before a failure therefore
        /// stay applied and are included in the count.
        /// </summary>
        private void btGpReplaceAll_Click(object sender, EventArgs e)
        {
            int replacedCount = 0;
            string szResultString = "";
            string szReplaceResult = "";
            if (this.IsGpReplaceTableValid())
            {
                try
                {
                    foreach (DataGridViewRow row in this.gvReplaceTable.Rows)
                    {
                        if ((((row.Cells[0].Value != null) && (row.Cells[1].Value != null)) && (((string) row.Cells[0].Value).Length >= 2)) && (((string) row.Cells[1].Value).Length >= 2))
                        {
                            bool isLegal = plc.Normalize(((string) row.Cells[0].Value).ToUpper(), ref szResultString);
                            if (!isLegal)
                            {
                                throw new Exception(string.Format("Illegal variable name: {0}", (string) row.Cells[0].Value));
                            }
                            isLegal = plc.Normalize(((string) row.Cells[1].Value).ToUpper(), ref szReplaceResult);
                            if (!isLegal)
                            {
                                throw new Exception(string.Format("Illegal variable name: {0}", (string) row.Cells[1].Value));
                            }
                            szResultString = plc.GetPrintString(szResultString);
                            List<Point> cellPositions = CellComment.GetCellPositions(szResultString);
                            List<Point> positions = this.copyPointList(cellPositions);
                            for (int i = 0; i < positions.Count; i++)
                            {
                                Point point = positions[i];
                                point.X--;
                                point.Y--;
                                this.Replace(point, szResultString, szReplaceResult);
                                replacedCount++;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
                finally
                {
                    ((mainForm) base.Owner).SetCursorPosition();
                    MessageBox.Show(replacedCount.ToString() + " occurrence(s) replaced.");
                }
            }
        }

        /// <summary>
        /// This handler and FindInput_TextChanged copy each box into the other, keeping the Find
        /// and Replace tabs on one search string.
        /// </summary>
        private void tbFind_TextChanged(object sender, EventArgs e)
        {
            this.FindInput.Text = this.tbFind.Text;
        }

        private void FindInput_TextChanged(object sender, EventArgs e)
        {
            this.tbFind.Text = this.FindInput.Text;
        }

        /// <summary>
        /// Delete clears the selected cells and removes a row once both its cells are null or
        /// empty. The grid's last row is never removed. Return inserts one blank row above the row
        /// of the first selected cell.
        /// </summary>
        private void gvReplaceTable_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                foreach (DataGridViewCell cell in this.gvReplaceTable.SelectedCells)
                {
                    cell.Value = null;
                    if ((cell.RowIndex != (this.gvReplaceTable.Rows.Count - 1)) && ((cell.RowIndex >= 0) && (this.gvReplaceTable.Rows.Count > 0)))
                    {
                        bool rowIsEmpty = true;
                        if (((this.gvReplaceTable.Rows[cell.RowIndex].Cells.Count > 0) && (this.gvReplaceTable.Rows[cell.RowIndex].Cells[0].Value != null)) && (((string) this.gvReplaceTable.Rows[cell.RowIndex].Cells[0].Value) != ""))
                        {
                            rowIsEmpty = false;
                        }
                        if (((this.gvReplaceTable.Rows[cell.RowIndex].Cells.Count > 1) && (this.gvReplaceTable.Rows[cell.RowIndex].Cells[1].Value != null)) && (((string) this.gvReplaceTable.Rows[cell.RowIndex].Cells[1].Value) != ""))
                        {
                            rowIsEmpty = false;
                        }
                        if (rowIsEmpty)
                        {
                            this.gvReplaceTable.Rows.RemoveAt(cell.RowIndex);
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                this.gvReplaceTable.Rows.Insert(this.gvReplaceTable.SelectedCells[0].RowIndex, 1);
            }
        }

        /// <summary>
        /// After an edit, a row other than the last is removed when both of its cells are null or
        /// empty, matching the rule Delete uses.
        /// </summary>
        private void gvReplaceTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex != (this.gvReplaceTable.Rows.Count - 1)) && (this.gvReplaceTable.Rows.Count > 0))
            {
                bool rowIsEmpty = true;
                if (((this.gvReplaceTable.Rows[e.RowIndex].Cells.Count > 0) && (this.gvReplaceTable.Rows[e.RowIndex].Cells[0].Value != null)) && (((string) this.gvReplaceTable.Rows[e.RowIndex].Cells[0].Value) != ""))
                {
                    rowIsEmpty = false;
                }
                if (((this.gvReplaceTable.Rows[e.RowIndex].Cells.Count > 1) && (this.gvReplaceTable.Rows[e.RowIndex].Cells[1].Value != null)) && (((string) this.gvReplaceTable.Rows[e.RowIndex].Cells[1].Value) != ""))
                {
                    rowIsEmpty = false;
                }
                if (rowIsEmpty)
                {
                    this.gvReplaceTable.Rows.RemoveAt(e.RowIndex);
                }
            }
        }

        /// <summary>
        /// Rejects the table when any find cell equals any replace cell, in the same row or
        /// another. Rows are applied in order, so such a pair would let one row's result be found
        /// and replaced again by another row. The comparison uses the raw cell text, before
        /// uppercasing.
        /// </summary>
        private bool IsGpReplaceTableValid()
        {
            foreach (DataGridViewRow findRow in this.gvReplaceTable.Rows)
            {
                foreach (DataGridViewRow replaceRow in this.gvReplaceTable.Rows)
                {
                    if (((findRow.Cells[0].Value != null) && (replaceRow.Cells[1].Value != null)) && (((string) findRow.Cells[0].Value) == ((string) replaceRow.Cells[1].Value)))
                    {
                        MessageBox.Show("there are same names between find strings and replace strings!");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the group-replace grid in code and places it on the third tab together with its
        /// two buttons. A failed resource lookup for either column is ignored, so the column keeps
        /// its default header and size.
        /// </summary>
        private void InitializeGroupFindComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FindForm));
            this.gvReplaceTable = new DataGridView();
            this.FindColumn = new DataGridViewTextBoxColumn();
            this.ReplaceCol = new DataGridViewTextBoxColumn();
            ((ISupportInitialize) this.gvReplaceTable).BeginInit();
            this.tcFindPages.TabPages[2].Controls.Add(this.btClose3);
            this.tcFindPages.TabPages[2].Controls.Add(this.btGpReplaceAll);
            this.tcFindPages.TabPages[2].Controls.Add(this.gvReplaceTable);
            this.gvReplaceTable.AccessibleDescription = null;
            this.gvReplaceTable.AccessibleName = null;
            resources.ApplyResources(this.gvReplaceTable, "gvReplaceTable");
            this.gvReplaceTable.BackgroundImage = null;
            this.gvReplaceTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvReplaceTable.Columns.AddRange(new DataGridViewColumn[] { this.FindColumn, this.ReplaceCol });
            this.gvReplaceTable.Font = null;
            this.gvReplaceTable.MultiSelect = false;
            this.gvReplaceTable.Name = "gvReplaceTable";
            // Row height is 24 pixels.
            this.gvReplaceTable.RowTemplate.Height = 0x18;
            this.gvReplaceTable.CellValueChanged += new DataGridViewCellEventHandler(this.gvReplaceTable_CellValueChanged);
            this.gvReplaceTable.KeyDown += new KeyEventHandler(this.gvReplaceTable_KeyDown);
            try
            {
                resources.ApplyResources(this.FindColumn, "FindColumn");
            }
            catch
            {
            }
            this.FindColumn.Name = "FindColumn";
            try
            {
                resources.ApplyResources(this.ReplaceCol, "ReplaceCol");
            }
            catch
            {
            }
            this.ReplaceCol.Name = "ReplaceCol";
            ((ISupportInitialize) this.gvReplaceTable).EndInit();
        }

        private void FindForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ((mainForm) base.Owner).Focus();
                base.Close();
            }
        }

        /// <summary>
        /// Disposes the component container when it has been set, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tabs. The Find tab holds tbFind and its own Find Output, Find Next and
        /// Cancel buttons. The Replace tab holds FindInput and ReplaceInput with separate buttons
        /// wired to the same handlers. The third tab's buttons are created here and added to it
        /// later by InitializeGroupFindComponent.
        /// </summary>
        private void InitializeComponent()
        {
            this.resources = new ComponentResourceManager(typeof(FindForm));
            this.tbFind = new TextBox();
            this.ReplaceInput = new TextBox();
            this.FindInput = new TextBox();
            this.btClose3 = new Button();
            this.btGpReplaceAll = new Button();
            this.tcFindPages = new TabControl();
            Button btFindOutput = new Button();
            Button btFindNext = new Button();
            Button buttonReplaceAll = new Button();
            Button buttonReplace = new Button();
            Button btCancel = new Button();
            TabPage page = new TabPage();
            Label label3 = new Label();
            Button button1 = new Button();
            Button button2 = new Button();
            Button button3 = new Button();
            TabPage page2 = new TabPage();
            Label label2 = new Label();
            Label label1 = new Label();
            TabPage page3 = new TabPage();
            page.SuspendLayout();
            page2.SuspendLayout();
            page3.SuspendLayout();
            this.tcFindPages.SuspendLayout();
            base.SuspendLayout();
            this.resources.ApplyResources(btFindOutput, "CommentFindOutput");
            btFindOutput.Name = "CommentFindOutput";
            btFindOutput.Click += new EventHandler(this.CommentFindOutput_Click);
            this.resources.ApplyResources(btFindNext, "CommentFindNext");
            btFindNext.Name = "CommentFindNext";
            btFindNext.Click += new EventHandler(this.CommentFindNext_Click);
            this.resources.ApplyResources(buttonReplaceAll, "buttonReplaceAll");
            buttonReplaceAll.Name = "buttonReplaceAll";
            buttonReplaceAll.Click += new EventHandler(this.buttonReplaceAll_Click);
            this.resources.ApplyResources(buttonReplace, "buttonReplace");
            buttonReplace.Name = "buttonReplace";
            buttonReplace.Click += new EventHandler(this.buttonReplace_Click);
            this.resources.ApplyResources(btCancel, "CommentCancel");
            btCancel.Name = "CommentCancel";
            btCancel.Click += new EventHandler(this.CommentCancel_Click);
            this.resources.ApplyResources(page, "tabPage1");
            page.Controls.Add(label3);
            page.Controls.Add(this.tbFind);
            page.Controls.Add(button1);
            page.Controls.Add(button2);
            page.Controls.Add(button3);
            page.Name = "tabPage1";
            this.resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            this.resources.ApplyResources(this.tbFind, "tbFind");
            this.tbFind.Name = "tbFind";
            this.tbFind.TextChanged += new EventHandler(this.tbFind_TextChanged);
            this.tbFind.KeyDown += new KeyEventHandler(this.FindInput_KeyDown);
            this.resources.ApplyResources(button1, "btFindOutput");
            button1.Name = "btFindOutput";
            button1.Click += new EventHandler(this.CommentFindOutput_Click);
            this.resources.ApplyResources(button2, "btFindNext");
            button2.Name = "btFindNext";
            button2.Click += new EventHandler(this.CommentFindNext_Click);
            this.resources.ApplyResources(button3, "btCancel");
            button3.Name = "btCancel";
            button3.Click += new EventHandler(this.CommentCancel_Click);
            this.resources.ApplyResources(page2, "tabPage2");
            page2.Controls.Add(btFindOutput);
            page2.Controls.Add(btFindNext);
            page2.Controls.Add(buttonReplaceAll);
            page2.Controls.Add(buttonReplace);
            page2.Controls.Add(label2);
            page2.Controls.Add(this.ReplaceInput);
            page2.Controls.Add(btCancel);
            page2.Controls.Add(label1);
            page2.Controls.Add(this.FindInput);
            page2.Name = "tabPage2";
            this.resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            this.resources.ApplyResources(this.ReplaceInput, "ReplaceInput");
            this.ReplaceInput.Name = "ReplaceInput";
            this.ReplaceInput.KeyDown += new KeyEventHandler(this.ReplaceInput_KeyDown);
            this.resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            this.resources.ApplyResources(this.FindInput, "FindInput");
            this.FindInput.Name = "FindInput";
            this.FindInput.TextChanged += new EventHandler(this.FindInput_TextChanged);
            this.FindInput.KeyDown += new KeyEventHandler(this.FindInput_KeyDown);
            this.resources.ApplyResources(page3, "tabPage3");
            page3.Name = "tabPage3";
            this.resources.ApplyResources(this.btClose3, "btClose3");
            this.btClose3.Name = "btClose3";
            this.btClose3.Click += new EventHandler(this.CommentCancel_Click);
            this.resources.ApplyResources(this.btGpReplaceAll, "btGpReplaceAll");
            this.btGpReplaceAll.Name = "btGpReplaceAll";
            this.btGpReplaceAll.Click += new EventHandler(this.btGpReplaceAll_Click);
            this.resources.ApplyResources(this.tcFindPages, "tcFindPages");
            this.tcFindPages.Controls.Add(page);
            this.tcFindPages.Controls.Add(page2);
            this.tcFindPages.Controls.Add(page3);
            this.tcFindPages.Name = "tcFindPages";
            this.tcFindPages.SelectedIndex = 0;
            this.resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.Controls.Add(this.tcFindPages);
            base.KeyDown += new KeyEventHandler(this.FindForm_KeyDown);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FindForm";
            page.ResumeLayout(false);
            page2.ResumeLayout(false);
            page3.ResumeLayout(false);
            this.tcFindPages.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns FindInput's text, which is kept equal to tbFind's, so it is the current search
        /// string on either tab.
        /// </summary>
        public string FindText =>
            this.FindInput.Text;

        /// <summary>
        /// Tells the constructor which tab to open and which control gets focus; the value order
        /// matches the tab order.
        /// </summary>
        public enum Page
        {
            Find,
            Replace,
            GroupReplace
        }
    }
}
