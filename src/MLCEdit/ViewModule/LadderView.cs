/*
 * Renders a ladder program as a scrollable grid inside a WinForms control and turns mouse and key
 * input into cursor moves, selections and edit requests. Rows arrive as an ArrayList of TCellNode
 * through the static mainForm events. Each non-comment row holds ten columns of four bytes, and a
 * two-column (bi-cell) instruction takes eight. Redraw paints the visible rows into one bitmap for
 * the cells and a narrow one for row numbers, using Graphics objects created only in
 * LadderView_Resize. The scrollbar value is the first shown row, the cursor and mark fields pick
 * each cell's colours, and a timer repaints in Simulate mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using System.Collections;
using Microsoft.VisualBasic;
using MLCEdit.Tools;
using MLCEdit.Enum;
using Mode = MLCEdit.Enum.System.Mode;
using MarkState = MLCEdit.Enum.LadderView.MarkState;
using PLCColor = MLCEdit.Enum.LadderView.PLCColor;
using EditType = MLCEdit.Enum.LadderView.EditType;
using PLC = MLCEdit.Enum.PLC;
using OperandType = MLCEdit.Enum.PLC.OperandType;

namespace MLCEdit.ViewModule
{
    /// <summary>
    /// Summary description for LadderView.
    /// </summary>
    public class LadderView : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Raised with the cursor row, the cursor column and the kind of edit wanted: EditMLCCell
        /// on a double click, ReplaceCell on a left release, and ShowEnableMenu or ShowEditMenu on
        /// a right release while isEscState is set.
        /// </summary>
        public delegate void OnRequestEditEventHandler(int row, int col, EditType editType);
        public event OnRequestEditEventHandler OnRequestEdit;
        /// <summary>
        /// Raised by SetCursorPosition only when the snapped position differs from the stored
        /// cursor, and before m_CursorRow and m_CursorCol are overwritten with it.
        /// </summary>
        public delegate void OnFocusChangedEventHandler(int row, int col);
        public event OnFocusChangedEventHandler OnFocusChanged;
        /// <summary>
        /// Raised on a right-button release while isEscState is false, in place of asking the owner
        /// for a context menu.
        /// </summary>
        public delegate void OnCleanComponentStateEventHandler();
        public event OnCleanComponentStateEventHandler OnCleanComponentState;
        /// <summary>
        /// Drag timer for multiple marks: LadderView_MouseMove enables it once a drag has become a
        /// multiple mark, and it is disabled again by the left-button release or by its own tick
        /// once the picture box no longer holds mouse capture.
        /// </summary>
        private Timer m_timer;
        /// <summary>
        /// Enabled in the constructor and left running; its tick repaints only in Simulate mode, so
        /// live device states shown by DrawMLCCell and the timer and counter helpers refresh
        /// without any input.
        /// </summary>
        private Timer m_simulateTimer;
        private Panel m_drawPanel;
        private PictureBox m_pictureBox;
        private PictureBox m_pictureBoxLine;
        private VScrollBar m_vScrollBar;
        /// <summary>
        /// Holds 70 images in five blocks of 14. DrawMLCCell picks the block start (0, 14, 28, 42
        /// or 56) from the colour state and Simulate signal, and each Draw helper adds the position
        /// of its shape inside the block.
        /// </summary>
        private ImageList m_imageListDraw;
        /// <summary>
        /// Shared pen whose colour is set by DrawMLCCell for each cell and reset to black by the
        /// power and ground lines, so DrawVerticalLine draws a cell's links in the colour chosen
        /// for that cell.
        /// </summary>
        private Pen m_pen;
        private Font m_cellFont;
        /// <summary>
        /// Text brush replaced whenever a colour state is chosen; every DrawString in the helpers
        /// uses whichever brush was set last.
        /// </summary>
        private Brush m_wordBrush;
        /// <summary>
        /// Offscreen image for the cell area, 600 * HStretch wide so it fits exactly ten columns of
        /// 60 * HStretch; LadderView_Resize recreates it together with m_g.
        /// </summary>
        private Bitmap m_drawBitmap;
        /// <summary>
        /// Narrow offscreen image for the row-number strip, painted through m_gL and shown by
        /// m_pictureBoxLine behind the cell picture box.
        /// </summary>
        private Bitmap m_drawBitmapLine;
        private Graphics m_g;
        private Graphics m_gL;
        /// <summary>
        /// Last MouseMove arguments; Timer_Tick reads the pointer position from here so a drag
        /// keeps extending the mark and scrolling while the mouse is held still. m_timer is only
        /// enabled from LadderView_MouseMove, after this has been assigned.
        /// </summary>
        private MouseEventArgs me;
        /// <summary>
        /// Current mode; Simulate changes colours and live values in drawing and blocks left-click
        /// edits, and Edit is required for double-click editing.
        /// </summary>
        private Mode m_LadderMode;
        
        private bool m_bEditingComment;//When comment cell is in edit state, m_bEditComment = true; else m_bEditComment = false
        private bool m_CommentOver;    //When comment cell is in edit state, and press escape to exit edit state ,m_CommentOver = true 
        /// <summary>
        /// Chooses what a right click does: when true a menu request is raised through
        /// OnRequestEdit, when false OnCleanComponentState is raised instead.
        /// </summary>
        private bool m_isEscState;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave of both the control and the cell picture
        /// box; wheel scrolling is ignored while it is false.
        /// </summary>
        private bool m_bMouseInLadderArea;
        /// <summary>
        /// Number of whole rows that fit the control height, computed in LadderView_Resize; it
        /// bounds the drawing loops and paging.
        /// </summary>
        private int m_RowsPerPage;
        /// <summary>
        /// Copy of m_LadderList.Count taken when a new list arrives; drawing and keyboard
        /// navigation use it as the row limit.
        /// </summary>
        private int m_TotalRows;
        /// <summary>
        /// Index of the first visible row; vScrollBar1_ValueChanged keeps it equal to the scrollbar
        /// value, and Redraw can pull it back to the scrollbar maximum.
        /// </summary>
        private int m_TopShowRow;
        /// <summary>
        /// Cursor column, or -1 for none; SetCursorPosition is the only place that writes it, and
        /// on non-comment rows it moves a column onto the first half of a bi-cell.
        /// </summary>
        private int m_CursorCol;
        /// <summary>
        /// Cursor row, or -1 before any valid position has been set.
        /// </summary>
        private int m_CursorRow;
        /// <summary>
        /// Pixel width of one column, 60 * HStretch; used for cell layout, hit testing and the
        /// ratio in DrawFuncCellName.
        /// </summary>
        private int m_WidthPerCol;
        /// <summary>
        /// Pixel height of one row, 50 * VStretch.
        /// </summary>
        private int m_HeightPerRow;
        /// <summary>
        /// Selection state: Null with no mark, Single after a press that has not yet moved,
        /// Multiple once a drag or Shift makes a range.
        /// </summary>
        private MarkState m_MarkState;
        /// <summary>
        /// Inclusive bounds of the marked range, always stored with min not above max by
        /// UpdateMarkRegion; Redraw may widen the columns to 0..9 when a marked comment row is
        /// visible.
        /// </summary>
        private int m_MarkMinRow;
        private int m_MarkMaxRow;
        private int m_MarkMinCol;
        private int m_MarkMaxCol;
        /// <summary>
        /// Pixel position where a left-button drag began, used only for the two-pixel movement
        /// threshold in LadderView_MouseMove.
        /// </summary>
        private int m_MarkStartX;
        private int m_MarkStartY;
        /// <summary>
        /// Anchor cell of a range; UpdateMarkRegion is called from this corner to the moving
        /// cursor.
        /// </summary>
        private int m_MarkStartRow;
        private int m_MarkStartCol;
        /// <summary>
        /// Column edge of the mark on the side away from the anchor, so row moves with Up, Down and
        /// paging keep the same column extent.
        /// </summary>
        private int m_MarkEndCol;
        /// <summary>
        /// Program rows as boxed TCellNode values; in a non-comment row PlcBuf stores each column
        /// at offset col * 4, with the opcode byte at +1 and link flags at +0.
        /// </summary>
        private ArrayList m_LadderList;
        #region LadderView Property
        /// <summary>
        /// First visible row, read only from outside.
        /// </summary>
        public int nTopShowRow
        {
            get
            {
                return m_TopShowRow;
            }
        }
        /// <summary>
        /// Whole rows per page as last computed by LadderView_Resize.
        /// </summary>
        public int nRowsPerPage
        {
            get
            {
                return m_RowsPerPage;
            }
        }
        /// <summary>
        /// Set by the owner while a comment is being edited; wheel scrolling is ignored during that
        /// time.
        /// </summary>
        public bool bEditingComment
        {
            set
            {
                m_bEditingComment = value;
            }
        }
        /// <summary>
        /// Set by the owner to switch right clicks between requesting a menu and cleaning component
        /// state.
        /// </summary>
        public bool isEscState
        {
            set
            {
                m_isEscState = value;
            }
        }
        /// <summary>
        /// Exposed so the owner can clear or read the mark state; Redraw and the input handlers act
        /// on whatever value is stored here.
        /// </summary>
        public MarkState MarkState
        {
            get
            {
                return m_MarkState;
            }
            set
            {
                m_MarkState = value;
            }
        }
        /// <summary>
        /// Read by every drawing step and the mouse handlers; changing it takes effect at the next
        /// Redraw.
        /// </summary>
        public Mode Mode
        {
            get
            {
                return m_LadderMode;
            }
            set
            {
                m_LadderMode = value;
            }
        }
        /// <summary>
        /// Width and height are max minus min, so a single marked cell gives size 0. Columns 2..4
        /// on rows 5..7 give X 2, Y 5, width 2, height 2.
        /// </summary>
        public Rectangle MarkRegion
        {
            get
            {
                return new Rectangle(m_MarkMinCol, m_MarkMinRow, m_MarkMaxCol - m_MarkMinCol, m_MarkMaxRow - m_MarkMinRow);
            }
        }
        /// <summary>
        /// Font used for all text drawn on the ladder, including row numbers.
        /// </summary>
        public Font CellFont
        {
            get
            {
                return m_cellFont;
            }
        }
        #endregion
        #region Method
        /// <summary>
        /// Constract
        /// </summary>
        public LadderView()
        {
            // Must run first: it creates m_simulateTimer, m_vScrollBar and the picture boxes used
            // by the lines below and by every handler.
            InitializeComponent();
            // Both handlers replace the row list and repaint; the subscriptions are on static
            // events of mainForm, so every LadderView instance receives the same lists.
            mainForm.OnDataChanged += new mainForm.OnDataChangedEventHandler(mainForm_OnDataChanged);
            mainForm.OnProgramChanged += new mainForm.OnProgramChangedEventHandler(mainForm_OnProgramChanged);
            m_pen = new Pen(Color.Black, 2.0f);
            // Fixed font; text positions elsewhere scale with the column width, but the font size
            // does not.
            m_cellFont = new System.Drawing.Font("NSimSun", 10, FontStyle.Regular);
            m_bEditingComment = false;
            m_simulateTimer.Enabled = true;
            m_TopShowRow = 0;
            // -1 marks no cursor, so the first valid SetCursorPosition call always counts as a
            // change and raises OnFocusChanged.
            m_CursorRow = -1;
            m_CursorCol = -1;
        }
        /// <summary>
        /// Set cursor Position
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        public void SetCursorPosition(int row, int col)
        {
            // Out-of-range rows and columns are ignored without any repaint; the row check reads
            // m_LadderList.Count, so a list must already have arrived.
            if ((row < 0) || (row >= m_LadderList.Count) || !isColumnValid(col))
            {
                return;
            }
            TCellNode thisRow = (TCellNode)m_LadderList[row];
            // A column on the second half of a bi-cell moves back one; with a bi-cell in columns 3
            // and 4, a request for column 4 ends at column 3. Comment rows keep the requested
            // column.
            if (!(thisRow.isComment) && !IsCellFirst(thisRow, col))
            {
                col--;
            }
            // Only a real move notifies listeners and touches the mark; repeated calls at the same
            // cell still fall through to scrolling and Redraw.
            if ((row != m_CursorRow) || (col != m_CursorCol))
            {
                if (OnFocusChanged != null)
                {
                    OnFocusChanged(row, col);
                }
                m_CursorRow = row;
                m_CursorCol = col;
                // Outside a multiple mark, the anchor, end column and bounds all collapse onto the
                // new cursor, so a later Shift-extend starts from here.
                if (m_MarkState != MarkState.Multiple)
                {
                    m_MarkStartRow = row;
                    m_MarkMinRow = row;
                    m_MarkMaxRow = row;
                    m_MarkStartCol = col;
                    m_MarkEndCol = col;
                    m_MarkMinCol = col;
                    m_MarkMaxCol = col;
                }
            }

            // Scrolls only when the row is off screen, and then centres it: with 10 rows per page,
            // row 37 gives a top of 37 - 5 = 32, clamped to 0 and to the scrollbar maximum.
            bool TopRowAdjust = (row < m_TopShowRow);
            bool BottomRowAdjust = (row >= m_TopShowRow + m_RowsPerPage);
            if (BottomRowAdjust || TopRowAdjust)
            {
                int TopRow;
                TopRow = Math.Max(row - m_RowsPerPage / 2, 0);
                m_TopShowRow = Math.Min(TopRow, m_vScrollBar.Maximum);
                // Assigning Value raises ValueChanged when it differs, which updates m_TopShowRow
                // and repaints once before the Redraw below.
                m_vScrollBar.Value = m_TopShowRow;
            }

            // Repaints even when nothing changed, so callers can rely on the screen matching the
            // fields after the call.
            Redraw();
        }
        /// <summary>
        /// Draw comment text on screen
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="LineState">Comment cell state</param>
        /// <param name="y">point y</param>
        /// <param name="Comment">comment text</param>
        public List<PDFStringInfo> DrawCommentLine(Graphics g, PLCColor LineState, int y, string Comment)
        {
            // A comment line spans the whole ten-column width of the row, not a single cell.
            Rectangle r = new Rectangle(0, y, m_WidthPerCol * 10, m_HeightPerRow);
            SolidBrush b = new SolidBrush(Color.White);

            PLCColor state = LineState;
            // Besides the fill colour, each state also sets the draw panel's colours and replaces
            // m_wordBrush; any other state leaves the white fill and the previous brush.
            switch (state)
            {
                case PLCColor.NormalColors:
                    m_drawPanel.BackColor = Color.White;
                    m_drawPanel.ForeColor = Color.Black;
                    m_wordBrush = new SolidBrush(Color.Black);
                    break;
                case PLCColor.ReverseColors:
                    m_drawPanel.BackColor = Color.Gray;
                    m_drawPanel.ForeColor = Color.White;
                    m_wordBrush = new SolidBrush(Color.White);
                    b.Color = Color.Gray;
                    break;
                case PLCColor.MarkColors:
                    m_drawPanel.BackColor = Color.Teal;
                    m_drawPanel.ForeColor = Color.White;
                    b.Color = Color.Teal;
                    m_wordBrush = new SolidBrush(Color.White);
                    break;

            }
            g.FillRectangle(b, r);
            // The comment is shown wrapped in braces at a fixed offset of 5 pixels right and 18
            // pixels down, which does not scale with the stretch factors.
            g.DrawString("{" + Comment + "}", m_cellFont, m_wordBrush, 5, y + 18);

            // The same text and position are returned so a caller can reproduce the line
            // elsewhere, such as a PDF page.
            List<PDFStringInfo> PDFStringList = new List<PDFStringInfo>();
            PDFStringList.Add(new PDFStringInfo("{" + Comment + "}", 5, y + 18));
            return PDFStringList;
        }
        /// <summary>
        /// Draw MLC line on screen
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="linestate">line state</param>
        /// <param name="x">point x</param>
        /// <param name="y">point y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="mlcbuf">mlc data</param>
        public List<PDFStringInfo> DrawMLCLine(Graphics g, PLCColor linestate, int x, int y, int w, int h, byte[] mlcbuf)
        {
            // Draws one whole row of raw PLC bytes at (x, y) with w and h per column, and gathers
            // the text each cell drew.
            int i;
            byte[] cell1 = new byte[8];

            i = 0;
            PLCOP op;
            List<PDFStringInfo> PDFStringList = new List<PDFStringInfo>();
            // Columns are walked in cell steps: a bi-cell at column i is drawn once at x + i * w
            // and the loop resumes at i + 2, so a bi-cell at 0 is followed by the cell at column
            // 2.
            while (i < 10)
            {
                // The opcode for column i sits at byte i * 4 + 1; its BiCell flag decides whether
                // 8 or 4 bytes go into the cell buffer.
                op = plc.MapPlcOp(mlcbuf[(i * 4) + 1]);
                if (op.BiCell)
                {
                    cell1 = plc.Copy(mlcbuf, i * 4, cell1, 0, 8);
                }
                else
                {
                    cell1 = plc.Copy(mlcbuf, i * 4, cell1, 0, 4);
                }
                List<PDFStringInfo> MLCStringList = null;
                // Only the mark state carries through; any other line state, including
                // ReverseColors, is drawn with normal colours.
                if (linestate == PLCColor.MarkColors)
                {
                    MLCStringList = DrawMLCCell(g, PLCColor.MarkColors, x + i * w, y, w, h, cell1);
                }
                else
                {
                    MLCStringList = DrawMLCCell(g, PLCColor.NormalColors, x + i * w, y, w, h, cell1);
                }
                // The per-cell list is emptied after its entries are appended, since they are
                // already held by PDFStringList.
                if (MLCStringList != null)
                {
                    PDFStringList.AddRange(MLCStringList);
                    MLCStringList.Clear();
                }
                if (op.BiCell)
                {
                    i = i + 2;
                }
                else
                {
                    i++;
                }
            }
            return PDFStringList;
        }
        /// <summary>
        /// Draw MLC cell on screen
        /// </summary>
        /// <param name="g">graphics</param>
        /// <param name="state">PLC color state</param>
        /// <param name="x">point x</param>
        /// <param name="y">point y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">mlc cell data</param>        
        public List<PDFStringInfo> DrawMLCCell(System.Drawing.Graphics g, PLCColor state, int x, int y, int w, int h, byte[] cell)
        {
            // imageID is the start of the image block for the chosen colours; the group helpers
            // add their shape's offset inside the block.
            int imageID = 0;
            List<PDFStringInfo> PDFStringList = new List<PDFStringInfo>();
            PLCOP op;
            switch (state)
            {
                case PLCColor.NormalColors:
                    // In Simulate mode a cell whose signal GetCellState reports as on switches to
                    // the block at 42 and red ink, so live contacts and coils stand out.
                    if (m_LadderMode == Mode.Simulate && GetCellState(cell) == true)//Cell signal is ON in Simulate mode
                    {
                        imageID = 42;
                        m_pen.Color = System.Drawing.Color.Red;
                        m_wordBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                    }
                    else
                    {
                        imageID = 0;
                        m_pen.Color = System.Drawing.Color.Black;
                        m_wordBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                    }
                    m_drawPanel.BackColor = System.Drawing.Color.White;
                    m_drawPanel.ForeColor = System.Drawing.Color.Black;
                    break;
                case PLCColor.ReverseColors:
                    // The cursor or mark colours in Simulate mode use the block at 14, or the one
                    // at 56 with cyan ink for a cell that is on.
                    if (m_LadderMode == Mode.Simulate && GetCellState(cell) == true)
                    {
                        imageID = 56;
                        m_pen.Color = System.Drawing.Color.Cyan;
                        m_wordBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Cyan);
                    }
                    else
                    {
                        imageID = 14;
                        m_pen.Color = System.Drawing.Color.White;
                        m_wordBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                    }
                    m_drawPanel.BackColor = System.Drawing.Color.Teal;
                    m_drawPanel.ForeColor = System.Drawing.Color.White;
                    break;
                // The mark colours ignore the Simulate signal and always use the block at 28 with
                // white ink.
                case PLCColor.MarkColors:
                    imageID = 28;
                    m_drawPanel.BackColor = System.Drawing.Color.Gray;
                    m_drawPanel.ForeColor = System.Drawing.Color.White;
                    m_pen.Color = System.Drawing.Color.White;
                    m_wordBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                    break;
            }
            // The group decoded from the opcode byte picks the drawing helper; the helpers read
            // the operands from the same cell bytes.
            op = plc.MapPlcOp(cell[1]);
            switch (op.group)
            {
                case PLC.GroupType.Contact:
                    DrawContact(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.Coil:
                    DrawCoil(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.Timer:
                    DrawTimerFunction(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.Counter:
                    DrawCounterFunction(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.RS232:
                    DrawRS232Function(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.External:
                    DrawExternal(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                // All these groups share the two-column function layout drawn by DrawFunction.
                case PLC.GroupType.Function:
                case PLC.GroupType.Axis:
                case PLC.GroupType.Coord:
                case PLC.GroupType.Tool:
                case PLC.GroupType.Keyscan:
                case PLC.GroupType.FileSys:
                    DrawFunction(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                case PLC.GroupType.Flow:
                    DrawFlow(g, x, y, w, h, cell, imageID, PDFStringList);
                    break;
                // A horizontal link is the image at offset 13 in the block plus any vertical
                // links; it adds no text to the list.
                case PLC.GroupType.HorizontalLink:
                    DrawCellBackground(g, x, y, w, h, 13 + imageID);
                    DrawVerticalLine(g, x, y, h, cell[0]);
                    break;
                // An empty cell is just the block's first image plus any vertical links.
                case PLC.GroupType.Null:
                    DrawCellBackground(g, x, y, w, h, imageID);
                    DrawVerticalLine(g, x, y, h, cell[0]);
                    break;
            }
            // A group not listed in the switch draws nothing and returns an empty list.
            return PDFStringList;
        }
        /// <summary>
        /// Draw Power Line
        /// </summary>
        /// <param name="g">graphics</param>
        public void DrawPowerLine(System.Drawing.Graphics g)
        {
            int x1, y1, x2, y2;
            x1 = 1;
            y1 = 0;
            x2 = 1;
            // The line runs the full height of all rows, not just the visible ones; drawing past
            // the bitmap edge is clipped.
            y2 = m_HeightPerRow * m_LadderList.Count;
            m_pen.Color = System.Drawing.Color.Black;
            g.DrawLine(m_pen, x1, y1, x2, y2);
        }
        /// <summary>
        /// Draw Ground Line
        /// </summary>
        /// <param name="g">graphics</param>
        public void DrawGroundLine(System.Drawing.Graphics g)
        {
            int x1, y1, x2, y2;
            // Drawn one pixel inside the right edge of the ten columns, so with a column width of
            // 60 it sits at x = 599.
            x1 = m_WidthPerCol * 10 - 1;
            y1 = 0;
            x2 = m_WidthPerCol * 10 - 1;
            y2 = m_HeightPerRow * m_LadderList.Count;
            m_pen.Color = System.Drawing.Color.Black;
            g.DrawLine(m_pen, x1, y1, x2, y2);
        }
        /// <summary>
        /// Roll Mouse
        /// </summary>
        /// <param name="sender">LadderView</param>
        /// <param name="e">MouseEventArgs</param>
        public void LadderView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ignored unless the pointer is over the control or picture box, and while a comment
            // is being edited.
            if (!m_bMouseInLadderArea)
            {
                return;
            }

            if (m_bEditingComment)
            {
                return;
            }

            // Moves exactly one row per wheel event, whatever the size of Delta, and only while
            // the scrollbar is not already at its limit; ValueChanged then repaints.
            if ((e.Delta > 0) && (m_vScrollBar.Value > m_vScrollBar.Minimum))
            {
                m_vScrollBar.Value -= 1;
            }
            if ((e.Delta < 0) && (m_vScrollBar.Value < m_vScrollBar.Maximum))
            {
                m_vScrollBar.Value += 1;
            }
        }
        /// <summary>
        /// Builds the child controls: a panel holding the scrollbar, the cell picture box at x 30
        /// and the row-number picture box behind it. Mouse events are wired on m_pictureBox, so
        /// their coordinates are relative to the cell area. The image list loads the 70 background
        /// images used by DrawCellBackground.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LadderView));
            this.m_drawPanel = new System.Windows.Forms.Panel();
            this.m_vScrollBar = new System.Windows.Forms.VScrollBar();
            this.m_pictureBox = new System.Windows.Forms.PictureBox();
            this.m_pictureBoxLine = new System.Windows.Forms.PictureBox();
            this.m_timer = new System.Windows.Forms.Timer(this.components);
            this.m_simulateTimer = new System.Windows.Forms.Timer(this.components);
            this.m_imageListDraw = new System.Windows.Forms.ImageList(this.components);
            this.m_drawPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLine)).BeginInit();
            this.SuspendLayout();
            // 
            // m_drawPanel
            // 
            this.m_drawPanel.BackColor = System.Drawing.Color.White;
            this.m_drawPanel.Controls.Add(this.m_vScrollBar);
            this.m_drawPanel.Controls.Add(this.m_pictureBox);
            this.m_drawPanel.Controls.Add(this.m_pictureBoxLine);
            this.m_drawPanel.Location = new System.Drawing.Point(0, 0);
            this.m_drawPanel.Name = "m_drawPanel";
            this.m_drawPanel.Size = new System.Drawing.Size(657, 530);
            this.m_drawPanel.TabIndex = 0;
            // 
            // m_vScrollBar
            // 
            this.m_vScrollBar.LargeChange = 1;
            this.m_vScrollBar.Location = new System.Drawing.Point(635, 0);
            this.m_vScrollBar.Maximum = 1;
            this.m_vScrollBar.Name = "m_vScrollBar";
            this.m_vScrollBar.Size = new System.Drawing.Size(20, 530);
            this.m_vScrollBar.TabIndex = 1;
            this.m_vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // m_pictureBox
            // 
            this.m_pictureBox.BackColor = System.Drawing.Color.Gray;
            this.m_pictureBox.Location = new System.Drawing.Point(30, 0);
            this.m_pictureBox.Name = "m_pictureBox";
            this.m_pictureBox.Size = new System.Drawing.Size(600, 530);
            this.m_pictureBox.TabIndex = 0;
            this.m_pictureBox.TabStop = false;
            this.m_pictureBox.MouseLeave += new System.EventHandler(this.LadderView_MouseLeave);
            this.m_pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LadderView_MouseMove);
            this.m_pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LadderView_MouseDoubleClick);
            this.m_pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LadderView_MouseDown);
            this.m_pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LadderView_MouseUp);
            this.m_pictureBox.MouseEnter += new System.EventHandler(this.LadderView_MouseEnter);
            // 
            // m_pictureBoxLine
            // 
            this.m_pictureBoxLine.BackColor = System.Drawing.Color.White;
            this.m_pictureBoxLine.Location = new System.Drawing.Point(0, 0);
            this.m_pictureBoxLine.Name = "m_pictureBoxLine";
            this.m_pictureBoxLine.Size = new System.Drawing.Size(655, 530);
            this.m_pictureBoxLine.TabIndex = 3;
            this.m_pictureBoxLine.TabStop = false;
            // 
            // m_timer
            // 
            this.m_timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // m_simulateTimer
            // 
            this.m_simulateTimer.Tick += new System.EventHandler(this.SimulateTimer_Tick);
            // 
            // m_imageListDraw
            // 
            this.m_imageListDraw.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageListDraw.ImageStream")));
            this.m_imageListDraw.TransparentColor = System.Drawing.Color.Transparent;
            this.m_imageListDraw.Images.SetKeyName(0, "1000.BMP");
            this.m_imageListDraw.Images.SetKeyName(1, "1021.BMP");
            this.m_imageListDraw.Images.SetKeyName(2, "1022.BMP");
            this.m_imageListDraw.Images.SetKeyName(3, "1023.BMP");
            this.m_imageListDraw.Images.SetKeyName(4, "1024.BMP");
            this.m_imageListDraw.Images.SetKeyName(5, "1025.BMP");
            this.m_imageListDraw.Images.SetKeyName(6, "1026.BMP");
            this.m_imageListDraw.Images.SetKeyName(7, "1027.BMP");
            this.m_imageListDraw.Images.SetKeyName(8, "1028.BMP");
            this.m_imageListDraw.Images.SetKeyName(9, "1029.BMP");
            this.m_imageListDraw.Images.SetKeyName(10, "1030.BMP");
            this.m_imageListDraw.Images.SetKeyName(11, "1031.BMP");
            this.m_imageListDraw.Images.SetKeyName(12, "1032.BMP");
            this.m_imageListDraw.Images.SetKeyName(13, "1033.BMP");
            this.m_imageListDraw.Images.SetKeyName(14, "2000.BMP");
            this.m_imageListDraw.Images.SetKeyName(15, "2021.BMP");
            this.m_imageListDraw.Images.SetKeyName(16, "2022.BMP");
            this.m_imageListDraw.Images.SetKeyName(17, "2023.BMP");
            this.m_imageListDraw.Images.SetKeyName(18, "2024.BMP");
            this.m_imageListDraw.Images.SetKeyName(19, "2025.BMP");
            this.m_imageListDraw.Images.SetKeyName(20, "2026.BMP");
            this.m_imageListDraw.Images.SetKeyName(21, "2027.BMP");
            this.m_imageListDraw.Images.SetKeyName(22, "2028.BMP");
            this.m_imageListDraw.Images.SetKeyName(23, "2029.BMP");
            this.m_imageListDraw.Images.SetKeyName(24, "2030.BMP");
            this.m_imageListDraw.Images.SetKeyName(25, "2031.BMP");
            this.m_imageListDraw.Images.SetKeyName(26, "2032.BMP");
            this.m_imageListDraw.Images.SetKeyName(27, "2033.BMP");
            this.m_imageListDraw.Images.SetKeyName(28, "3000.BMP");
            this.m_imageListDraw.Images.SetKeyName(29, "3021.BMP");
            this.m_imageListDraw.Images.SetKeyName(30, "3022.BMP");
            this.m_imageListDraw.Images.SetKeyName(31, "3023.BMP");
            this.m_imageListDraw.Images.SetKeyName(32, "3024.BMP");
            this.m_imageListDraw.Images.SetKeyName(33, "3025.BMP");
            this.m_imageListDraw.Images.SetKeyName(34, "3026.BMP");
            this.m_imageListDraw.Images.SetKeyName(35, "3027.BMP");
            this.m_imageListDraw.Images.SetKeyName(36, "3028.BMP");
            this.m_imageListDraw.Images.SetKeyName(37, "3029.BMP");
            this.m_imageListDraw.Images.SetKeyName(38, "3030.BMP");
            this.m_imageListDraw.Images.SetKeyName(39, "3031.BMP");
            this.m_imageListDraw.Images.SetKeyName(40, "3032.BMP");
            this.m_imageListDraw.Images.SetKeyName(41, "3033.BMP");
            this.m_imageListDraw.Images.SetKeyName(42, "4000.BMP");
            this.m_imageListDraw.Images.SetKeyName(43, "4021.bmp");
            this.m_imageListDraw.Images.SetKeyName(44, "4022.bmp");
            this.m_imageListDraw.Images.SetKeyName(45, "4023.bmp");
            this.m_imageListDraw.Images.SetKeyName(46, "4024.bmp");
            this.m_imageListDraw.Images.SetKeyName(47, "4025.bmp");
            this.m_imageListDraw.Images.SetKeyName(48, "4026.bmp");
            this.m_imageListDraw.Images.SetKeyName(49, "4027.bmp");
            this.m_imageListDraw.Images.SetKeyName(50, "4028.bmp");
            this.m_imageListDraw.Images.SetKeyName(51, "4029.bmp");
            this.m_imageListDraw.Images.SetKeyName(52, "4030.bmp");
            this.m_imageListDraw.Images.SetKeyName(53, "4031.bmp");
            this.m_imageListDraw.Images.SetKeyName(54, "4032.bmp");
            this.m_imageListDraw.Images.SetKeyName(55, "4033.bmp");
            this.m_imageListDraw.Images.SetKeyName(56, "5000.BMP");
            this.m_imageListDraw.Images.SetKeyName(57, "5021.bmp");
            this.m_imageListDraw.Images.SetKeyName(58, "5022.bmp");
            this.m_imageListDraw.Images.SetKeyName(59, "5023.bmp");
            this.m_imageListDraw.Images.SetKeyName(60, "5024.bmp");
            this.m_imageListDraw.Images.SetKeyName(61, "5025.bmp");
            this.m_imageListDraw.Images.SetKeyName(62, "5026.bmp");
            this.m_imageListDraw.Images.SetKeyName(63, "5027.bmp");
            this.m_imageListDraw.Images.SetKeyName(64, "5028.bmp");
            this.m_imageListDraw.Images.SetKeyName(65, "5029.bmp");
            this.m_imageListDraw.Images.SetKeyName(66, "5030.bmp");
            this.m_imageListDraw.Images.SetKeyName(67, "5031.bmp");
            this.m_imageListDraw.Images.SetKeyName(68, "5032.bmp");
            this.m_imageListDraw.Images.SetKeyName(69, "5033.bmp");
            // 
            // LadderView
            // 
            this.Controls.Add(this.m_drawPanel);
            this.Name = "LadderView";
            this.MouseLeave += new System.EventHandler(this.LadderView_MouseLeave);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.LadderView_PreviewKeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LadderView_KeyUp);
            this.Resize += new System.EventHandler(this.LadderView_Resize);
            this.MouseEnter += new System.EventHandler(this.LadderView_MouseEnter);
            this.m_drawPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLine)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Redraw the ladder 
        /// </summary>
        private void Redraw()
        {
            // Reused buffer for one cell's bytes, sized for a bi-cell.
            byte[] cell = new byte[8];
            // Nothing can be drawn until LadderView_Resize has created m_g and m_gL and a row list
            // has arrived.
            if ((m_g == null) || (m_gL == null) || (m_LadderList == null))
            {
                return;
            }
            //Clear background
            m_g.Clear(System.Drawing.Color.White);
            // Both bitmaps are cleared every time, so each paint is complete rather than
            // incremental.
            m_gL.Clear(System.Drawing.Color.White);

            //Mark multiple comment lines
            for (int i = m_TopShowRow; i < m_TopShowRow + m_RowsPerPage; i++)
            {
                // First pass over the visible rows: if any marked row is a comment, the marked
                // columns are widened to 0..9 so whole rows are marked. This writes the mark
                // fields themselves, so the widening persists after the paint.
                if (i < m_TotalRows)
                {
                    TCellNode thisRow = (TCellNode)m_LadderList[i];
                    if (thisRow.isComment && m_MarkState == MarkState.Multiple && i >= m_MarkMinRow && i <= m_MarkMaxRow)
                    {
                        // The loop stops at the first match, since the widening is the same for
                        // any later comment row.
                        m_MarkMinCol = 0;
                        m_MarkMaxCol = 9;
                        break;
                    }
                }
            }
            //draw ladder
            for (int i = m_TopShowRow; i < m_TopShowRow + m_RowsPerPage; i++)
            {
                // Second pass: the row number and either the comment line or the ten columns are
                // drawn at y = (i - m_TopShowRow) * m_HeightPerRow.
                if (i < m_TotalRows)
                {
                    TCellNode thisRow = (TCellNode)m_LadderList[i];
                    //draw Row No
                    m_wordBrush = new SolidBrush(Color.Black);
                    // Row numbers are shown from 1, so list index 0 appears as 1, placed 20 pixels
                    // below the row's top in the number strip.
                    m_gL.DrawString((i + 1).ToString(), m_cellFont, m_wordBrush, 2, m_HeightPerRow * (i - m_TopShowRow) + 20);
                    //draw cells
                    if (thisRow.isComment)      //Filter comment string
                    {
                        PLCColor linestate;
                        // A comment row is highlighted as a whole when it is inside a multiple
                        // mark or holds the cursor; Simulate mode uses the reverse colours instead
                        // of the mark colours.
                        if ((m_MarkState == MarkState.Multiple && i >= m_MarkMinRow && i <= m_MarkMaxRow) || i == m_CursorRow)
                        {
                            if (m_LadderMode == Mode.Simulate)
                            {
                                linestate = PLCColor.ReverseColors;
                            }
                            else
                            {
                                linestate = PLCColor.MarkColors;
                            }
                        }
                        else
                        {
                            linestate = PLCColor.NormalColors;
                        }
                        DrawCommentLine(m_g, linestate, (i - m_TopShowRow) * m_HeightPerRow, thisRow.Comment);
                    }
                    else
                    {
                        // Ten columns per row; the index is advanced one more inside the loop for
                        // bi-cells so their second half is not drawn on its own.
                        for (int j = 0; j < 10; j++)
                        {
                            PLCColor state;
                            // A cell inside a multiple mark takes the highlight first; otherwise
                            // only the cursor cell is highlighted.
                            if ((m_MarkState == MarkState.Multiple) && (i >= m_MarkMinRow && i <= m_MarkMaxRow) && (j >= m_MarkMinCol && j <= m_MarkMaxCol))
                            {
                                if (m_LadderMode == Mode.Simulate)
                                {
                                    state = PLCColor.ReverseColors;
                                }
                                else
                                {
                                    state = PLCColor.MarkColors;
                                }
                            }
                            else if ((i == m_CursorRow) && (j == m_CursorCol))
                            {
                                if (m_LadderMode == Mode.Simulate)
                                {
                                    state = PLCColor.ReverseColors;
                                }
                                else
                                {
                                    state = PLCColor.MarkColors;
                                }
                            }
                            else
                            {
                                state = PLCColor.NormalColors;
                            }
                            // The opcode byte of column j decides between an 8-byte bi-cell and a
                            // 4-byte cell, both drawn at column j's x position.
                            PLCOP op = plc.MapPlcOp(thisRow.PlcBuf[j * 4 + 1]);
                            if (op.BiCell)
                            {//This is a bicell
                                cell = plc.Copy(thisRow.PlcBuf, j * 4, cell, 0, 8);
                                DrawMLCCell(m_g, state, j * m_WidthPerCol, (i - m_TopShowRow) * m_HeightPerRow, m_WidthPerCol, m_HeightPerRow, cell);
                                j++;
                            }
                            else
                            {//This is not a bicell
                                cell = plc.Copy(thisRow.PlcBuf, j * 4, cell, 0, 4);
                                DrawMLCCell(m_g, state, j * m_WidthPerCol, (i - m_TopShowRow) * m_HeightPerRow, m_WidthPerCol, m_HeightPerRow, cell);
                            }
                        }
                    }
                }
            }
            // Power and ground lines are drawn after the cells so the cell images do not cover
            // them.
            DrawPowerLine(m_g);
            DrawGroundLine(m_g);
            // The same bitmap objects are assigned each time; a new bitmap only appears after
            // LadderView_Resize replaces them.
            m_pictureBox.Image = m_drawBitmap;
            m_pictureBoxLine.Image = m_drawBitmapLine;
            // When there are at least a page of rows, the scrollbar ranges over the possible top
            // rows: 120 rows with 10 per page give a maximum of 110.
            if (m_TotalRows >= m_RowsPerPage)
            {
                m_vScrollBar.Visible = true;
                m_vScrollBar.Minimum = 0;
                m_vScrollBar.Maximum = m_TotalRows - m_RowsPerPage;
                if (m_TopShowRow > m_vScrollBar.Maximum)
                {
                    // The top row is pulled back inside the new range; the rows drawn above used
                    // the old value, and the clamped value is used from the next paint on.
                    m_TopShowRow = m_vScrollBar.Maximum;
                }
            }
            else
            {
                // With fewer rows than a page, the scrollbar is hidden and reset to zero.
                m_vScrollBar.Visible = false;
                m_vScrollBar.Maximum = 0;
                m_vScrollBar.Value = m_vScrollBar.Minimum;
            }
        }
        /// <summary>
        /// Stores a row and column range given by any two corners, then widens the columns so no
        /// bi-cell is cut in half.
        /// </summary>
        private void UpdateMarkRegion(int startRow, int endRow, int startCol, int endCol)
        {
            int newMarkMinRow;
            int newMarkMaxRow;
            // Rows are put in order, so dragging upwards from row 8 to row 3 gives min 3 and max
            // 8.
            if (endRow > startRow)
            {
                newMarkMinRow = startRow;
                newMarkMaxRow = endRow;
            }
            else
            {
                newMarkMinRow = endRow;
                newMarkMaxRow = startRow;
            }
            if (newMarkMinRow != m_MarkMinRow || newMarkMaxRow != m_MarkMaxRow)
            {
                m_MarkMinRow = newMarkMinRow;
                m_MarkMaxRow = newMarkMaxRow;
            }

            int newMarkMinCol;
            int newMarkMaxCol;
            if (endCol > startCol)
            {
                newMarkMinCol = startCol;
                newMarkMaxCol = endCol;
            }
            else
            {
                newMarkMinCol = endCol;
                newMarkMaxCol = startCol;
            }
            // Comment rows are skipped. For each other row the running bounds grow: a min column
            // on a bi-cell's second half moves left one, and a max column on a bi-cell's first
            // half moves right one. Later rows test the already widened values, so one row's
            // bi-cell can widen the range for all rows.
            for (int r = newMarkMinRow; r <= newMarkMaxRow; r++)
            {
                TCellNode tmpRow = (TCellNode)m_LadderList[r];
                if (tmpRow.isComment)
                {
                    continue;
                }
                if (!IsCellFirst(tmpRow, newMarkMinCol))
                {
                    newMarkMinCol--;
                }
                // isBiCell only reads the opcode at that column, so the IsCellFirst check is
                // needed to extend only from a bi-cell's first half. For columns 4 to 6 with
                // bi-cells at 3..4 and 6..7 the result is 3 to 7.
                if (isBiCell(tmpRow, newMarkMaxCol))
                {
                    if (IsCellFirst(tmpRow, newMarkMaxCol))
                    {
                        newMarkMaxCol++;
                    }
                }
            }
            if (newMarkMinCol != m_MarkMinCol || newMarkMaxCol != m_MarkMaxCol)
            {
                m_MarkMinCol = newMarkMinCol;
                m_MarkMaxCol = newMarkMaxCol;
            }
        }
        /// <summary>
        /// Draw Contact
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">contact background image</param>
        private void DrawContact(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Draws a one-column contact: the operand name at the lower left and its short comment
            // at the top.
            PLCOP op = plc.MapPlcOp(cell[1]);
            // The operand is read from byte offset 2 of the cell and formatted for display.
            string s = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string desc1 = CellComment.GetCellShortComment(s);
            // The comment text is converted to Simplified Chinese with locale 2052 only when the
            // UI culture's name contains "CHS".
            if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
            {
                desc1 = Strings.StrConv(desc1, VbStrConv.SimplifiedChinese, 2052);  //Simplified Chinese
            }

            // Even function codes use the image at offset 1 in the block and odd codes the image
            // at offset 2.
            if (op.func % 2 == 0)
            {
                DrawCellBackground(g, x, y, w, h, 1 + ImageID);//NO contact background
            }
            else
            {
                DrawCellBackground(g, x, y, w, h, 2 + ImageID);//NC contact background
            }
            // Text positions scale with the cell width against a base of 60: at w = 60 the operand
            // is at (7, 36), at w = 90 it moves to (10, 54). The vertical offset is also taken
            // from the width, not the height.
            int _x = 7 * w / 60;
            int _y = 36 * w / 60;
            g.DrawString(s, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(s, x + _x, y + _y));
            // The comment goes near the top-left corner, (2, 2) at w = 60.
            _x = 2 * w / 60;
            _y = 2 * w / 60;
            g.DrawString(desc1, m_cellFont, m_wordBrush, x + _x, y + _y);
            DrawVerticalLine(g, x, y, h, cell[0]);

            PDFStringList.Add(new PDFStringInfo(desc1, x + _x, y + _y));
        }
        /// <summary>
        /// Draw Coil
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">coil background image</param>
        private void DrawCoil(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Same text layout as DrawContact; only the background choice differs.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string s = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string desc1 = CellComment.GetCellShortComment(s);
            if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
            {
                desc1 = Strings.StrConv(desc1, VbStrConv.SimplifiedChinese, 2052);  //Simplified Chinese
            }
            // The coil image follows the function code: code 0 uses offset 7 in the block, code 1
            // uses 8, and so on.
            DrawCellBackground(g, x, y, w, h, op.func + 7 + ImageID);
            int _x = 7 * w / 60;
            int _y = 36 * w / 60;
            //Print Coil Symbol

            g.DrawString(s, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(s, x + _x, y + _y));
            //Draw Comment
            _x = 2 * w / 60;
            _y = 2 * w / 60;
            g.DrawString(desc1, m_cellFont, m_wordBrush, x + _x, y + _y);

            PDFStringList.Add(new PDFStringInfo(desc1, x + _x, y + _y));
            DrawVerticalLine(g, x, y, h, cell[0]);
        }
        /// <summary>
        /// Draw Timer
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">timer background image</param>
        private void DrawTimerFunction(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // A timer takes two columns: the name in the first and its operands drawn from 57/60
            // of a column to the right, across into the second.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            string TimeID = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            // The second operand, read from byte offset 4, is the timer's set value.
            string TimerSetValue = plc.GetPrintString(plc.GetOperand(op.group, op.op2addrmode, 4, cell));

            // The left and right halves use images at offsets 3 and 4, drawn side by side from x
            // and x + w.
            DrawCellBackground(g, x, y, w, h, 3 + ImageID);
            DrawCellBackground(g, x + w, y, w, h, 4 + ImageID);
            DrawFuncCellName(g, x, y, w, FunctionName);

            // With w = 60 the operand column starts at x + 57, the first line at y + 4 and the
            // second at y + 18.
            int _x = 57 * w / 60;
            int _y = 4 * w / 60;
            g.DrawString(TimeID, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(TimeID, x + _x, y + _y));
            _y = 18 * w / 60;
            g.DrawString(TimerSetValue, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(TimerSetValue, x + _x, y + _y));
            // Simulate mode adds a third line from live device data, looked up by the formatted
            // timer operand string.
            if (m_LadderMode == Mode.Simulate)
            {
                TDeviceInfo devInfo = plc.GetDeviceInfo(TimeID);
                int newSetVal = devInfo.Setting;
                int curAccVal = devInfo.Value;

                // Shows the setting in brackets and then the current value, so setting 100 and
                // value 37 read "[100] 37".
                string infoContaint = string.Format("[{0}] {1}", newSetVal.ToString(), curAccVal.ToString());

                _y = 32 * w / 60;
                g.DrawString(infoContaint, m_cellFont, m_wordBrush, x + _x, y + _y);
                PDFStringList.Add(new PDFStringInfo(infoContaint, x + _x, y + _y));
            }

            DrawVerticalLine(g, x, y, h, cell[0]);
        }
        /// <summary>
        /// Draw Counter function
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">counter background image</param>
        private void DrawCounterFunction(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Same layout and Simulate line as DrawTimerFunction, looked up by the counter
            // operand.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            string CounterID = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string CounterSetValue = plc.GetPrintString(plc.GetOperand(op.group, op.op2addrmode, 4, cell));

            DrawCellBackground(g, x, y, w, h, 3 + ImageID);

            DrawCellBackground(g, x + w, y, w, h, 4 + ImageID);
            DrawFuncCellName(g, x, y, w, FunctionName);

            int _x = 57 * w / 60;
            int _y = 4 * w / 60;
            g.DrawString(CounterID, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(CounterID, x + _x, y + _y));
            _y = 18 * w / 60;
            g.DrawString(CounterSetValue, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(CounterSetValue, x + _x, y + _y));
            if (m_LadderMode == Mode.Simulate)
            {
                TDeviceInfo devInfo = plc.GetDeviceInfo(CounterID);
                int newSetVal = devInfo.Setting;
                int curAccVal = devInfo.Value;
                string infoContaint = string.Format("[{0}] {1}", newSetVal.ToString(), curAccVal.ToString());

                _y = 32 * w / 60;
                g.DrawString(infoContaint, m_cellFont, m_wordBrush, x + _x, y + _y);
                PDFStringList.Add(new PDFStringInfo(infoContaint, x + _x, y + _y));
            }
            DrawVerticalLine(g, x, y, h, cell[0]);

        }
        /// <summary>
        /// Draw Compare function
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">compare background image</param>
        private void DrawFunction(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Shared two-column layout for function-like groups: name on the left, two operands on
            // the right.
            bool bCmpReg = false;
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            string sAddr1 = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string sAddr2 = plc.GetPrintString(plc.GetOperand(op.group, op.op2addrmode, 4, cell));

            // Only function codes 4, 5 and 6 of the Function group, which GetCellState compares as
            // greater, less and equal, show live values, and only in Simulate mode.
            if (m_LadderMode == Mode.Simulate && op.group == PLC.GroupType.Function
                    && (op.func == 4 || op.func == 5 || op.func == 6))
            {
                bCmpReg = true;
            }
            DrawCellBackground(g, x, y, w, h, 3 + ImageID);
            DrawCellBackground(g, x + w, y, w, h, 4 + ImageID);
            DrawFuncCellName(g, x, y, w, FunctionName);

            if (bCmpReg)
            {
                TDeviceInfo device = plc.GetDeviceInfo(sAddr1);
                if (device.deviceType == PLC.DeviceType.Register_Var)
                {
                    // For a register operand the current status is appended after an equals sign,
                    // so a status of 12 adds "=12" to the operand text.
                    sAddr1 = sAddr1 + "=" + device.status.ToString();
                }
            }

            // Operand text goes at 57/60 of the width, lines at 4/60 and 18/60 of the width.
            int _x = 57 * w / 60;
            int _y = 4 * w / 60;
            g.DrawString(sAddr1, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(sAddr1, x + _x, y + _y));

            if (bCmpReg)
            {
                TDeviceInfo device = plc.GetDeviceInfo(sAddr2);
                if (device.deviceType == PLC.DeviceType.Register_Var)
                {
                    sAddr2 = sAddr2 + "=" + device.status.ToString();
                }
            }

            _y = 18 * w / 60;
            g.DrawString(sAddr2, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(sAddr2, x + _x, y + _y));

            DrawVerticalLine(g, x, y, h, cell[0]);
        }
        /// <summary>
        /// Draw RS232 function
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">compare background image</param>
        private void DrawRS232Function(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Like DrawFunction, but some codes add to the name and a third operand line.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            // Code 6 appends an extra operand after one space; DrawFuncCellName breaks the name at
            // spaces, so it prints on the next line.
            if (op.func == 6)
            {
                FunctionName = FunctionName + " " + plc.GetOperandEx(op.group, op.func, OperandType.Null, 6, cell);
            }
            else if (op.func == 9)
            {
                // Code 9 joins with two spaces, which DrawFuncCellName splits into an empty middle
                // piece, so the extra operand prints two lines below the name.
                FunctionName = FunctionName + "  " + plc.GetOperandEx(op.group, op.func, OperandType.Null, 6, cell);
            }
            string sAddr1 = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string sAddr2 = plc.GetPrintString(plc.GetOperand(op.group, op.op2addrmode, 4, cell));

            DrawCellBackground(g, x, y, w, h, 3 + ImageID);
            DrawCellBackground(g, x + w, y, w, h, 4 + ImageID);
            DrawFuncCellName(g, x, y, w, FunctionName);

            int _x = 57 * w / 60;
            int _y = 4 * w / 60;
            g.DrawString(sAddr1, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(sAddr1, x + _x, y + _y));
            _y = 18 * w / 60;
            g.DrawString(sAddr2, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(sAddr2, x + _x, y + _y));
            //Print RS232 Data Bit Reg
            if (op.func == 6 || op.func == 7 || op.func == 8)
            {
                // Codes 6, 7 and 8 read a further operand from the cell and print it on the third
                // line at 32/60 of the width.
                string addr3 = plc.GetPrintString(plc.GetOperandEx(op.group, op.func, OperandType.Null, 7, cell));
                _y = 32 * w / 60;
                g.DrawString(addr3, m_cellFont, m_wordBrush, x + _x, y + _y);
                PDFStringList.Add(new PDFStringInfo(addr3, x + _x, y + _y));
            }
            DrawVerticalLine(g, x, y, h, cell[0]);

        }
        /// <summary>
        /// Draw External device function
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">external background image</param>
        private void DrawExternal(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // External devices use the two-column function layout with up to three operand lines.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            string TimeID = plc.GetPrintString(plc.GetOperand(op.group, op.op1addrmode, 2, cell));
            string TimerSetValue = plc.GetPrintString(plc.GetOperand(op.group, op.op2addrmode, 4, cell));

            DrawCellBackground(g, x, y, w, h, 3 + ImageID);
            DrawCellBackground(g, x + w, y, w, h, 4 + ImageID);
            // The vertical links are drawn before the text here, and are drawn even for the early
            // return below.
            DrawVerticalLine(g, x, y, h, cell[0]);

            DrawFuncCellName(g, x, y, w, FunctionName);
            int _x = 57 * w / 60;
            int _y = 4 * w / 60;
            g.DrawString(TimeID, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(TimeID, x + _x, y + _y));

            // Function code 2 shows only its first operand: the method stops before the second
            // line, so no further text is drawn or added to the list.
            if (op.func == 2 && op.group == PLC.GroupType.External)  //Period start sync device
            {
                return;
            }
            _y = 18 * w / 60;
            g.DrawString(TimerSetValue, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(TimerSetValue, x + _x, y + _y));

            // Function code 1 adds a third operand on the line at 32/60 of the width.
            if (op.func == 1 && op.group == PLC.GroupType.External) //MotionIO is forced by bit
            {
                string RegVal = plc.GetPrintString(plc.GetOperandEx(op.group, op.func, OperandType.Null, 7, cell));
                _y = 32 * w / 60;
                g.DrawString(RegVal, m_cellFont, m_wordBrush, x + _x, y + _y);
                PDFStringList.Add(new PDFStringInfo(RegVal, x + _x, y + _y));
            }
        }
        /// <summary>
        /// Draw Flow function
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="cell">cell data</param>
        /// <param name="ImageID">flow background image</param>
        private void DrawFlow(Graphics g, int x, int y, int w, int h, byte[] cell, int ImageID, List<PDFStringInfo> PDFStringList)
        {
            // Flow instructions use a two-column image pair at offsets 5 and 6 and a single text
            // line.
            PLCOP op = plc.MapPlcOp(cell[1]);
            string FunctionName = plc.GetFunction(op.group, op.func);
            // The operand string is used as returned, without the display formatting the other
            // helpers apply.
            string sAddr1 = plc.GetOperand(op.group, op.op1addrmode, 2, cell);
            DrawCellBackground(g, x, y, w, h, 5 + ImageID);
            DrawCellBackground(g, x + w, y, w, h, 6 + ImageID);
            // The switch tests the raw opcode byte, not the mapped group; for these four codes the
            // operand is appended after a space.
            switch (cell[1])
            {
                case 202: //JMP
                case 203: //JMPC
                case 212: //CALL
                case 213: //CALLC
                    FunctionName = FunctionName + ' ' + sAddr1;
                    break;
            }
            // The text is one DrawString call, so unlike DrawFuncCellName spaces do not start new
            // lines; it sits at 32/60 across and 18/60 down.
            int _x = 32 * w / 60;
            int _y = 18 * w / 60;
            g.DrawString(FunctionName, m_cellFont, m_wordBrush, x + _x, y + _y);
            PDFStringList.Add(new PDFStringInfo(FunctionName, x + _x, y + _y));
            DrawVerticalLine(g, x, y, h, cell[0]);
        }
        /// <summary>
        /// Draw background Image for cell
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="h">height</param>
        /// <param name="ImageID">background image</param>
        private void DrawCellBackground(Graphics g, int x, int y, int w, int h, int ImageID)
        {
            // The index must lie inside the 70 loaded images; an index outside the list's range
            // fails.
            Bitmap bmp = (Bitmap)m_imageListDraw.Images[ImageID];
            // The whole source image is stretched into the cell rectangle, so cell sizes follow
            // the stretch factors without separate images.
            g.DrawImage(bmp, new Rectangle(x, y, w, h), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Draw vertical line for cell 
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="h">height</param>
        /// <param name="connect">line state: Up/Down/UpDown</param>
        private void DrawVerticalLine(Graphics g, int x, int y, int h, byte connect)
        {
            // Bit 0x04 of the flag byte draws a link from the top to the middle of the cell's left
            // edge and bit 0x08 from the middle to the bottom; both bits give a full-height line.
            if ((connect & 0x04) == 0x04)
            {
                g.DrawLine(m_pen, x + 1, y, x + 1, y + h / 2);
            }
            if ((connect & 0x08) == 0x08)
            {
                g.DrawLine(m_pen, x + 1, y + h / 2, x + 1, y + h);
            }
        }
        /// <summary>
        /// Draw function cell text on screen
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="w">width</param>
        /// <param name="cName">cell function name</param>
        private void DrawFuncCellName(Graphics g, int x, int y, int w, string cName)
        {
            string str;

            // The name is split at spaces, one piece per line; "A B" prints A at y + 6 and B at y
            // + 19 when w equals the column width.
            int pos1 = cName.IndexOf(' ');
            int newy = 0;
            // These ratios are 1 when w is m_WidthPerCol, as in every caller here, giving offsets
            // of 10 and 6; integer division rounds other widths down.
            int xoffset = 10 * w / m_WidthPerCol;   //DefaultValue 10;
            int yoffset = 6 * w / m_WidthPerCol;    //DefaultValue 6;
            while (pos1 >= 0)
            {
                str = cName.Substring(0, pos1);
                cName = cName.Substring(pos1 + 1);
                g.DrawString(str, m_cellFont, m_wordBrush, x + xoffset, y + yoffset + newy);
                pos1 = cName.IndexOf(' ');
                // Each piece moves the next one down by 13 pixels scaled the same way; consecutive
                // spaces give empty pieces that still take a line.
                newy = newy + (13 * w / m_WidthPerCol); //Default Value 13;
            }
            g.DrawString(cName, m_cellFont, m_wordBrush, x + xoffset, y + yoffset + newy);
        }
        /// <summary>
        /// Draw cell comment on screen
        /// </summary>
        /// <param name="g">Graphics</param>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        /// <param name="ctext">Text</param>
        private void drawcelltext(Graphics g, int x, int y, String ctext)
        {
            // Draws with whatever brush the last colour-state selection left in m_wordBrush.
            g.DrawString(ctext, m_cellFont, m_wordBrush, x, y);
        }
        /// <summary>
        /// Mouse position to Cell
        /// </summary>
        /// <param name="x">point X</param>
        /// <param name="y">point Y</param>
        private Point MouseToCell(int x, int y)
        {
            // Integer division gives the column and the on-screen row, not the list row: callers
            // add m_TopShowRow. At 60 by 50, point (130, 120) gives column 2, screen row 2.
            return new Point(x / m_WidthPerCol, y / m_HeightPerRow);
        }
        //Get Cell state. When cell signal is ON, return true;else return false;
        private bool GetCellState(byte[] pCell)
        {
            PLCOP op;
            string sAddr1 = "";
            string sAddr2 = "";
            int nArg1Status = 0;
            int nArg2Status = 0;
            // The group and function code choose the test; for the operand cases, status -1 counts
            // as on and 0 as off.
            op = plc.MapPlcOp(pCell[1]);
            switch (op.group)
            {
                case PLC.GroupType.Contact:    //Contact
                    sAddr1 = plc.GetOperand(op.group, op.op1addrmode, 2, pCell);
                    nArg1Status = plc.GetDeviceInfo(sAddr1).status;
                    // Codes 0, 2 and 4 are on when their device is -1; codes 1, 3 and 5 are on
                    // when it is 0. Other codes fall through to false.
                    if (op.func == 0 || op.func == 2 || op.func == 4)
                    {//NO
                        if (nArg1Status == -1)
                        {
                            return true;
                        }
                    }
                    else if (op.func == 1 || op.func == 3 || op.func == 5)
                    {//NC
                        if (nArg1Status == 0)
                        {
                            return true;
                        }
                    }
                    break;
                case PLC.GroupType.Coil:    //Coil
                    sAddr1 = plc.GetOperand(op.group, op.op1addrmode, 2, pCell);
                    nArg1Status = plc.GetDeviceInfo(sAddr1).status;
                    // Code 0 is on when its device is -1 and code 1 when it is 0.
                    if (op.func == 0 && nArg1Status == -1)
                    {//ON
                        return true;
                    }
                    else if (op.func == 1 && nArg1Status == 0)
                    {//OFF
                        return true;
                    }
                    break;
                case PLC.GroupType.Timer:   //Timer
                case PLC.GroupType.Counter:   //Count
                    sAddr1 = plc.GetOperand(op.group, op.op1addrmode, 2, pCell);
                    TDeviceInfo device = plc.GetDeviceInfo(sAddr1);
                    nArg2Status = device.Setting;
                    nArg1Status = device.Value;
                    // Timers and counters are on when the setting is positive and the current
                    // value has reached it exactly; a setting of 0 is never on.
                    if (nArg2Status > 0 && nArg1Status == nArg2Status)
                    {//set value=current value
                        return true;
                    }
                    break;
                case PLC.GroupType.Function:  //Function
                    // Only codes 4, 5 and 6 are compared; other function codes return false.
                    if (op.func == 4 || op.func == 5 || op.func == 6)
                    {
                        sAddr1 = plc.GetOperand(op.group, op.op1addrmode, 2, pCell);
                        sAddr2 = plc.GetOperand(op.group, op.op2addrmode, 4, pCell);
                        int nArg1;
                        int nArg2;
                        nArg1 = plc.GetDeviceInfo(sAddr1).status;
                        nArg2 = plc.GetDeviceInfo(sAddr2).status;
                        if (op.func == 4 && nArg1 > nArg2)  //Big
                        {
                            return true;
                        }
                        else if (op.func == 5 && nArg1 < nArg2) //Small
                        {
                            return true;
                        }
                        else if (op.func == 6 && nArg1 == nArg2) //Equal
                        {
                            return true;
                        }
                    }
                    break;
            }
            // Groups not handled above, and handled cases that do not match, report off.
            return false;
        }
        /// <summary>
        /// Walks the row from column 0 in cell steps; Col is a cell start only if a step lands on
        /// it. With a bi-cell at 2, Col 3 visits 0, 1, 2, 4 and returns false. Column 0 is always a
        /// start.
        /// </summary>
        private bool IsCellFirst(object Data, int Col)
        {
            bool bFirst;
            TCellNode r = (TCellNode)Data;
            int i = 0;

            PLCOP op;
            while (i < Col)
            {
                op = plc.MapPlcOp(r.PlcBuf[i * 4 + 1]);
                if (op.BiCell)
                {
                    i = i + 2;
                }
                else
                {
                    i++;
                }
            }
            if (i == Col)
            {
                bFirst = true;
            }
            else
            {
                bFirst = false;
            }
            return bFirst;
        }
        /// <summary>
        /// If cell is biCell return true,othertrue return false
        /// </summary>
        /// <param name="data">Data</param>
        /// <param name="col">Column</param>
        private bool isBiCell(object data, int col)
        {
            // A null row or a column outside 0..9 returns false rather than failing.
            if ((data == null) || (!isColumnValid(col)))
            {
                return false;
            }
            // Reads the opcode byte at that column, whether or not the column is the first half of
            // a bi-cell.
            PLCOP op = plc.MapPlcOp(((TCellNode)data).PlcBuf[col * 4 + 1]);
            if (op.BiCell)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Column valid return true,othertrue return alse
        /// </summary>
        /// <param name="col">Column</param>
        private bool isColumnValid(int col)
        {
            // Every row has exactly columns 0 to 9.
            if ((col >= 0) && (col < 10))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// mainForm_OnDataChanged
        /// </summary>
        private void mainForm_OnDataChanged(ArrayList ladderList)
        {
            // A null list is ignored and the current rows stay on screen.
            if (ladderList != null)
            {
                if (m_LadderList != null)
                {
                    m_LadderList.Clear();
                }
                m_LadderList = ladderList;
                // The count is cached here and used as the row limit until the next list arrives.
                m_TotalRows = m_LadderList.Count;

                Redraw();
            }
        }
        /// <summary>
        /// mainForm_OnProgramChanged
        /// </summary>
        private void mainForm_OnProgramChanged(ArrayList ladderList)
        {
            // Same steps as mainForm_OnDataChanged, for the program-changed notification.
            if (ladderList != null)
            {
                if (m_LadderList != null)
                {
                    m_LadderList.Clear();
                }
                m_LadderList = ladderList;
                m_TotalRows = m_LadderList.Count;
                Redraw();
            }
        }
        /// <summary>
        /// Resize Ladder page
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void LadderView_Resize(object sender, EventArgs e)
        {
            // No layout while detached from a form or minimized; the previous sizes and bitmaps
            // stay in use.
            if (this.ParentForm == null)
            {
                return;
            }
            if (this.ParentForm.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            else
            {
                m_drawPanel.Height = this.Height;
                m_pictureBoxLine.Height = this.Height;
                m_vScrollBar.Height = this.Height;
                m_pictureBox.Height = this.Height;
                // Row height and column width follow the main form's stretch factors from bases of
                // 50 and 60 pixels, and are set before the page size and Redraw use them.
                m_HeightPerRow = (int)(50 * mainForm.VStretch);
                m_drawPanel.Width = this.Width;
                // New bitmaps and Graphics are created on each resize, at the new height; before
                // the first resize m_g is null and Redraw does nothing.
                m_drawBitmap = new System.Drawing.Bitmap((int)(600 * mainForm.HStretch), this.Height);
                m_g = System.Drawing.Graphics.FromImage(m_drawBitmap);
                m_drawBitmapLine = new System.Drawing.Bitmap((int)(34 * mainForm.HStretch), this.Height);
                m_gL = System.Drawing.Graphics.FromImage(m_drawBitmapLine);
                m_vScrollBar.Left = (int)(635 * mainForm.HStretch);
                m_vScrollBar.Width = (int)(20 * mainForm.HStretch);
                m_pictureBox.Left = (int)(30 * mainForm.HStretch);
                m_pictureBox.Width = (int)(600 * mainForm.HStretch);
                m_pictureBoxLine.Width = (int)(655 * mainForm.HStretch);
                m_WidthPerCol = (int)(60 * mainForm.HStretch);
                // Rounded down to whole rows: a height of 530 with 50-pixel rows gives 10 rows per
                // page.
                m_RowsPerPage = (int)System.Math.Floor((double)this.Height / m_HeightPerRow);
                Redraw();
            }
        }
        /// <summary>
        ///	 m_timer tick 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // The picture box holds mouse capture while the button is down; once it is released
            // the timer stops itself.
            if (!m_pictureBox.Capture)
            {
                m_timer.Enabled = false;
                return;
            }
            Point position;
            // Uses the last recorded mouse position, so the mark keeps following the pointer as
            // rows scroll under it.
            position = MouseToCell(me.X, me.Y);
            int r = m_TopShowRow + position.Y;
            int c = position.X;
            // Positions past the last row or outside the ten columns leave the mark as it is, but
            // the timer keeps running.
            if (r >= m_TotalRows || r < 0 || !isColumnValid(c))
            {
                return;
            }
            // In a multiple mark SetCursorPosition moves only the cursor; the mark is then rebuilt
            // from the anchor to this cell.
            SetCursorPosition(r, c);
            UpdateMarkRegion(m_MarkStartRow, r, m_MarkStartCol, c);
            // The end column is the mark edge on the side the pointer is on, so it includes any
            // bi-cell widening made by UpdateMarkRegion.
            if (c > m_MarkStartCol) //bi-cell
            {
                m_MarkEndCol = m_MarkMaxCol;
            }
            else
            {
                m_MarkEndCol = m_MarkMinCol;
            }
            Redraw();

            // With the pointer below the last whole row, the view scrolls down while it is not
            // already at the bottom.
            if (me.Y >= m_RowsPerPage * m_HeightPerRow && m_MarkMaxRow < m_TotalRows)
            {
                if (m_TopShowRow != m_vScrollBar.Maximum)
                {
                    // Scrolls ten rows when there is room for ten, otherwise one: with maximum
                    // 110, value 95 becomes 105 and value 105 becomes 106.
                    if (m_vScrollBar.Maximum - m_vScrollBar.Value >= 10)
                    {
                        m_vScrollBar.Value += 10;
                    }
                    else
                    {
                        m_vScrollBar.Value += 1;
                    }
                }
            }
            // With the pointer within 10 pixels of the top, the view scrolls up.
            if (me.Y <= 10 && m_MarkMinRow >= 0)
            {
                if (m_TopShowRow <= 0)
                {
                    m_vScrollBar.Value = 0;
                }
                else
                {
                    // Above row 10 the view jumps up ten rows, otherwise one: a top row of 25
                    // becomes 15, a top row of 7 becomes 6.
                    if (m_TopShowRow > 10)
                    {
                        m_vScrollBar.Value -= 10;
                    }
                    else
                    {
                        m_vScrollBar.Value -= 1;
                    }
                }
            }
        }
        /// <summary>
        ///	 m_simulateTimer tick 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void SimulateTimer_Tick(object sender, EventArgs e)
        {
            // Edit mode needs no periodic repaint, since only Simulate shows live state.
            if (m_LadderMode != Mode.Simulate)
            {
                return;
            }
            Redraw();
        }
        /// <summary>
        ///	 MouseDoubleClick 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void LadderView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-click editing is only offered in Edit mode.
            if (m_LadderMode != Mode.Edit)
            {
                return;
            }
            // Clicks right of the ten columns or below the last whole visible row are ignored.
            bool ValidRegion = (e.X <= m_WidthPerCol * 10) && (e.Y <= m_RowsPerPage * m_HeightPerRow);
            if (!ValidRegion)
            {
                return;
            }
            if (OnRequestEdit != null)
            {
                // The cursor was already placed by the MouseDown of the same click, so its row and
                // column are sent.
                OnRequestEdit(m_CursorRow, m_CursorCol, EditType.EditMLCCell);
            }
        }
        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="Sender">object sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void LadderView_MouseDown(object Sender, MouseEventArgs e)
        {
            // Taking focus here lets later key presses reach the keyboard handlers.
            if (!Focused)
            {
                Focus();
            }
            // A right click only moves the cursor when isEscState is set and no multiple mark
            // exists, so a right click keeps an existing range for the menu.
            if (e.Button == MouseButtons.Right)
            {
                if (!m_isEscState)
                {
                    return;
                }
                if (m_MarkState == MarkState.Multiple)
                {
                    return;
                }
            }
            Point pos;
            int r, c;
            pos = MouseToCell(e.X, e.Y);
            r = m_TopShowRow + pos.Y;
            c = pos.X;
            // Clicks past the ten columns or below the last row are ignored; with 3 rows below the
            // top and 50-pixel rows, any Y above 150 is out.
            if (e.X > m_WidthPerCol * 10 || e.Y > ((m_LadderList.Count - m_TopShowRow) * m_HeightPerRow))
            {
                return;
            }
            SetCursorPosition(r, c);
            // Shift-click extends the range from the existing anchor to the clicked cell.
            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                UpdateMarkRegion(m_MarkStartRow, r, m_MarkStartCol, c);
            }
            else
            {
                // A plain click drops any mark and collapses the bounds onto the clicked cell.
                m_MarkState = MarkState.Null;
                UpdateMarkRegion(r, r, c, c);
            }
            Redraw();
        }
        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void LadderView_MouseUp(object sender, MouseEventArgs e)
        {
            // The row under the cursor, or null when the cursor is not on a row of the list.
            TCellNode? CursorRow = ((m_CursorRow >= 0) && (m_CursorRow < m_LadderList.Count)) ? (TCellNode)m_LadderList[m_CursorRow] : null;
            switch (e.Button)
            {
                case MouseButtons.Left:
                    // Releasing a drag only stops the drag timer; the marked range is kept.
                    if (m_MarkState == MarkState.Multiple)
                    {
                        m_timer.Enabled = false;
                        break;
                    }

                    if (CursorRow == null)
                    {
                        break;
                    }
                    // After the comment editor is left with Escape, the next left release only
                    // clears the flag instead of asking for an edit.
                    if (CursorRow.Value.isComment && m_CommentOver)
                    {
                        m_CommentOver = false;
                        break;
                    }

                    // In Simulate mode a left release requests no edit.
                    if (m_LadderMode == Mode.Simulate)   //////Simulate mode, left button up
                    {
                        return;
                    }

                    // In Edit mode each plain left release asks for the cursor cell to be
                    // replaced.
                    if (OnRequestEdit != null)
                    {
                        OnRequestEdit(m_CursorRow, m_CursorCol, EditType.ReplaceCell);
                    }
                    break;
                case MouseButtons.Right:
                    // Without isEscState, a right release asks the owner to clean its component
                    // state instead of showing a menu.
                    if (!m_isEscState)
                    {
                        if (OnCleanComponentState != null)
                        {
                            OnCleanComponentState();
                        }
                    }
                    else
                    {
                        // The menu kind follows the mode: ShowEnableMenu in Simulate, ShowEditMenu
                        // in Edit, and none in any other mode.
                        if (m_LadderMode == Mode.Simulate)
                        {
                            OnRequestEdit(m_CursorRow, m_CursorCol, EditType.ShowEnableMenu);
                        }
                        else if (m_LadderMode == Mode.Edit)
                        {
                            OnRequestEdit(m_CursorRow, m_CursorCol, EditType.ShowEditMenu);
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">MouseEventArgs</param>
        private void LadderView_MouseMove(object sender, MouseEventArgs e)
        {

            // Stored before any check so Timer_Tick always sees the newest pointer position.
            me = e;

            bool OutOfBound;
            Point position = MouseToCell(e.X, e.Y);
            // Screen rows at or below the number of rows left from the top are outside the
            // program: with 3 rows left, screen row 3 is out.
            OutOfBound = position.Y >= m_LadderList.Count - m_TopShowRow;
            if (OutOfBound)
            {
                return;
            }
            int button;
            button = (int)e.Button;
            // Only moves with the left button held can start or extend a mark.
            if (button != (int)MouseButtons.Left)
            {
                return;
            }
            switch (m_MarkState)
            {
                // The first left-button move anchors the mark at the cursor that MouseDown just
                // placed and records the pixel position.
                case MarkState.Null:
                    m_MarkStartX = e.X;
                    m_MarkStartY = e.Y;
                    m_MarkStartRow = m_CursorRow;
                    m_MarkStartCol = m_CursorCol;
                    m_MarkState = MarkState.Single;
                    break;
                case MarkState.Single:
                    // Moving more than 2 pixels on either axis turns the press into a range; from
                    // (100, 100), a move to (103, 100) is enough.
                    if (Math.Abs(e.X - m_MarkStartX) > 2 || Math.Abs(e.Y - m_MarkStartY) > 2)
                    {
                        m_MarkState = MarkState.Multiple;
                    }
                    break;
                // Once a range exists, further moves enable the drag timer, which does the cursor,
                // mark and scroll updates.
                case MarkState.Multiple:
                    m_timer.Enabled = true;
                    break;
            }

        }

        /// <summary>
        /// LadderView_MouseLeave
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void LadderView_MouseLeave(object sender, EventArgs e)
        {
            m_bMouseInLadderArea = false;
        }

        private void LadderView_MouseEnter(object sender, EventArgs e)
        {
            m_bMouseInLadderArea = true;
        }

        /// <summary>
        /// PreviewKeyDown
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">PreviewKeyDownEventArgs e</param>
        private void LadderView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Pressing Shift anchors a range at the cursor, so the navigation keys extend it until
            // Shift is released and another key clears it.
            if (e.KeyCode == Keys.ShiftKey)
            {
                if ((m_MarkState == MarkState.Null) || (m_MarkState == MarkState.Single))
                {
                    m_MarkStartRow = m_CursorRow;
                    m_MarkStartCol = m_CursorCol;
                    m_MarkState = MarkState.Multiple;
                }
            }
        }
        /// <summary>
        /// KeyUp
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">KeyEventArgs e</param>
        private void LadderView_KeyUp(object sender, KeyEventArgs e)
        {
            // Navigation happens on key release, not key press; each release moves once.
            switch (e.KeyCode)
            {
                default:
                    break;
                case Keys.PageDown:
                case Keys.PageUp:
                case Keys.Up:
                case Keys.Down:
                    // Without Shift the mark is dropped before moving, so the new position
                    // collapses it again.
                    if (e.Shift == false)
                    {
                        m_MarkState = MarkState.Null;
                    }
                    // Rows move on Up, Down, PageUp and PageDown; Home, End, Left and Right move
                    // the column.
                    AdjustCurrentRow(e);
                    break;
                case Keys.Home:
                case Keys.End:
                case Keys.Left:
                case Keys.Right:
                    if (e.Shift == false)
                    {
                        m_MarkState = MarkState.Null;
                    }
                    AdjustCurrentCol(e);
                    break;
            }

        }
        //AdjustCurrentRow
        private void AdjustCurrentRow(KeyEventArgs e)
        {
            // The scrollbar is set before SetCursorPosition, so the row is already visible when
            // that call checks it and it does not recentre the view.
            int row;
            switch (e.KeyCode)
            {
                case Keys.PageUp:
                    // PageUp moves up one page and puts the new row at the top, or goes to row 0
                    // when less than a page remains.
                    if (m_CursorRow >= m_RowsPerPage)
                    {
                        row = m_CursorRow - m_RowsPerPage;
                        m_vScrollBar.Value = row;
                    }
                    else
                    {
                        row = 0;
                        m_vScrollBar.Value = 0;
                    }
                    break;
                case Keys.PageDown:
                    // PageDown ends on the last row with the view at the bottom when a page would
                    // pass the end; otherwise the new row becomes the bottom visible row. With 10
                    // rows per page, cursor 5 goes to row 15 and the top to 6.
                    if (m_CursorRow + m_RowsPerPage >= m_TotalRows)
                    {
                        row = m_TotalRows - 1;
                        m_vScrollBar.Value = m_vScrollBar.Maximum;
                    }
                    else
                    {
                        row = m_CursorRow + m_RowsPerPage;
                        m_vScrollBar.Value = row - m_RowsPerPage + 1;
                    }
                    break;
                case Keys.Up:
                    // Up stops at row 0 and scrolls one row only when the cursor is already on the
                    // top visible row.
                    if (m_CursorRow > 0)
                    {
                        row = m_CursorRow - 1;
                        if (m_CursorRow == m_TopShowRow)
                        {
                            m_vScrollBar.Value = m_TopShowRow - 1;
                        }
                    }
                    else
                    {
                        row = 0;
                    }
                    break;
                case Keys.Down:
                    if (m_CursorRow != m_TotalRows - 1)
                    {
                        row = m_CursorRow + 1;
                        // Down scrolls one row only when the cursor is on the bottom visible row:
                        // top 0, 10 rows per page and cursor 9 give a new top of 1, showing row 10
                        // at the bottom.
                        if (m_CursorRow == m_TopShowRow + m_RowsPerPage - 1)
                        {
                            m_vScrollBar.Value = m_CursorRow - m_RowsPerPage + 2;
                        }
                    }
                    else
                    {
                        row = m_CursorRow;
                    }
                    break;
                default:
                    row = m_CursorRow;
                    break;
            }
            // The column is kept; SetCursorPosition moves it onto a bi-cell's first half if the
            // new row needs it.
            SetCursorPosition(row, m_CursorCol);
            if (m_MarkState == MarkState.Multiple)
            {
                // A range keeps its anchor and far column edge and only changes its far row.
                UpdateMarkRegion(m_MarkStartRow, row, m_MarkStartCol, m_MarkEndCol);
            }
            Redraw();
        }
        //AdjustCurrentCol
        private void AdjustCurrentCol(KeyEventArgs e)
        {
            int col;
            // Without a cursor row there is no row to read column layout from.
            if (m_CursorRow < 0)
            {
                return;
            }
            TCellNode curRow = (TCellNode)m_LadderList[m_CursorRow];
            switch (e.KeyCode)
            {
                case Keys.Left:
                    // On a comment row, Left and Right both go to column 0. A move left that lands
                    // on a bi-cell's second half is moved on to its first half by
                    // SetCursorPosition.
                    if (m_CursorCol == 0 || curRow.isComment)
                    {
                        col = 0;
                    }
                    else
                    {
                        col = m_CursorCol - 1;
                    }
                    break;
                case Keys.Home:
                    col = 0;
                    break;
                case Keys.End:
                    // End requests column 9, which SetCursorPosition moves back to 8 if a bi-cell
                    // covers 8 and 9.
                    col = 9;
                    break;
                case Keys.Right:
                    if (curRow.isComment)
                    {
                        col = 0;
                    }
                    else
                    {
                        // Right steps over the second half of a bi-cell: with the cursor on 3 and
                        // a bi-cell at 4..5, column 4 is a start and used; with the cursor on 4,
                        // column 5 is not a start, so it goes to 6.
                        if (m_CursorCol < 9)
                        {
                            col = m_CursorCol + 1;
                            if (!IsCellFirst(curRow, col))
                            {
                                if (col < 9)
                                {
                                    col++;
                                }
                            }
                        }
                        else
                        {
                            col = 9;
                        }
                    }
                    break;
                default:
                    col = m_CursorCol;
                    break;
            }
            // Moves the cursor, then in a range rebuilds the mark from the anchor and records the
            // edge away from the anchor as the new end column.
            SetCursorPosition(m_CursorRow, col);
            if (m_MarkState == MarkState.Multiple)
            {
                UpdateMarkRegion(m_MarkStartRow, m_CursorRow, m_MarkStartCol, col);
                if (col > m_MarkStartCol)
                {
                    m_MarkEndCol = m_MarkMaxCol;
                }
                else
                {
                    m_MarkEndCol = m_MarkMinCol;
                }
            }
            Redraw();
        }

        #endregion
        /// <summary>
        /// vScrollBar1 ValueChanged
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">EventArgs e</param>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            // Every change of the scrollbar value, whether from the user or from code, updates the
            // top row and repaints.
            this.m_TopShowRow = m_vScrollBar.Value;
            Redraw();
        }
    }
}
