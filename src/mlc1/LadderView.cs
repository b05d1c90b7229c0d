/*
 * Displays a ladder program as a scrollable grid of 50-pixel rows, each either a comment line or
 * ten 60-pixel cells, and lets the user move a cursor, mark rectangular regions and request edits.
 * Row lists arrive through mainForm's static data and program events, and each arrival ends in
 * Redraw, which paints cells into an off-screen bitmap from the image list and the opcode metadata
 * returned by Mapmlcop, and row numbers into a second bitmap. Clicks, navigation keys and a drag
 * timer move the cursor through SetCursorPosition and reshape the mark through UpdateMarkRegion,
 * and these share the cursor and mark fields. Nothing is drawn until the first Resize has created
 * the bitmaps and a list has been received. In simulation mode the cell images follow live bit
 * values read from LadDLL.dll.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using mlc2;
using Microsoft.VisualBasic;

namespace mlc1
{
    /// <summary>
    /// Clicks, moves, double-clicks and mouse entry are handled on the cell picture box, so their
    /// coordinates are relative to the grid's top-left corner; the wheel and the keys are handled
    /// on the control itself.
    /// </summary>
    public class LadderView : UserControl
    {

        /// <summary>
        /// Null means no drag is in progress, Single means the left button is down but the pointer
        /// has not yet moved more than 2 pixels, and Multiple means a rectangle from the anchor is
        /// being marked by dragging or with Shift.
        /// </summary>
        public enum EMarkState
        {
            Null = 0,
            Single = 1,
            Multiple = 9
        }

        /// <summary>
        /// Tells the OnRequestEdit subscriber which gesture occurred: a double-click gives
        /// EditMLCCell, a right-button release gives ShowContextMenu and a plain left-button
        /// release gives ReplaceCell.
        /// </summary>
        public enum EEditType
        {
            EditMLCCell,
            ShowContextMenu,
            ReplaceCell
        }

        /// <summary>
        /// Receives the cursor row, an index into the ladder list, and the cursor column, 0 to 9,
        /// at the moment of the request.
        /// </summary>
        public delegate void OnRequestEditEventHandler(int row, int col, EEditType editType);

        /// <summary>
        /// Raised by SetCursorPosition only when the adjusted position differs from the current
        /// cursor.
        /// </summary>
        public delegate void OnFocusChangedEventHandler(int row, int col);

        private IContainer m_components;
        private Timer m_timer;
        private Panel m_drawPanel;
        private PictureBox m_pictureBox;
        private VScrollBar m_vScrollBar;
        private ImageList m_imageListDraw;
        private Pen m_pen;
        private Font m_cellFont;
        private Brush m_wordBrush;
        private Bitmap m_drawBitmap;
        private Bitmap m_drawBitmapLine;
        private Graphics m_g;
        private Graphics m_gL;
        private PictureBox m_pictureBoxLine;
        /// <summary>
        /// Last MouseMove arguments, stored on every move so Timer_Tick can reuse the pointer
        /// position between mouse events.
        /// </summary>
        private MouseEventArgs me;
        private bool m_bEditingComment;
        private bool m_bSimulateEnabled;
        private bool m_CommentOver;
        private bool m_bMouseRightValid;
        /// <summary>
        /// Number of whole 50-pixel rows that fit in the control's height, recomputed on every
        /// Resize.
        /// </summary>
        private int m_RowsPerPage;
        /// <summary>
        /// Row count copied from the ladder list when a list arrives; drawing and keyboard
        /// navigation bound rows by this value.
        /// </summary>
        private int m_TotalRows;
        /// <summary>
        /// Index of the ladder row shown at the top, kept equal to the scrollbar's Value by
        /// vScrollBar1_ValueChanged.
        /// </summary>
        private int m_TopShowRow;
        /// <summary>
        /// Cursor column, or -1 before any cell is chosen; as set by SetCursorPosition on a cell
        /// row it names the first column of a two-column cell.
        /// </summary>
        private int m_CursorCol;
        /// <summary>
        /// Cursor row as an index into m_LadderList, or -1 before the first selection; MouseUp and
        /// AdjustCurrentCol do nothing while it is negative.
        /// </summary>
        private int m_CursorRow;
        /// <summary>
        /// Redraw highlights the mark rectangle only when this is Multiple; otherwise only the
        /// cursor cell is highlighted.
        /// </summary>
        private EMarkState m_MarkState;
        /// <summary>
        /// m_MarkMinRow to m_MarkMaxRow and m_MarkMinCol to m_MarkMaxCol are inclusive bounds of
        /// the marked rectangle, kept in order by UpdateMarkRegion whichever way the drag goes.
        /// </summary>
        private int m_MarkMinRow;
        private int m_MarkMaxRow;
        private int m_MarkMinCol;
        private int m_MarkMaxCol;
        /// <summary>
        /// Pixel position where a left-button drag started, used only for the 2-pixel test that
        /// turns Single into Multiple.
        /// </summary>
        private int m_MarkStartX;
        private int m_MarkStartY;
        /// <summary>
        /// Anchor cell of the mark; the opposite corner follows the cursor.
        /// </summary>
        private int m_MarkStartRow;
        private int m_MarkStartCol;
        /// <summary>
        /// Column edge of the mark on the cursor's side; AdjustCurrentRow passes it to
        /// UpdateMarkRegion so moving up or down keeps the column extent chosen with Left, Right or
        /// a drag.
        /// </summary>
        private int m_MarkEndCol;
        /// <summary>
        /// Ladder rows, each cast to TCellNode; null until mainForm raises its first data or
        /// program event.
        /// </summary>
        private ArrayList m_LadderList;

        /// <summary>
        /// Native readers imported from LadDLL.dll by ordinal; GetCellState counts any nonzero
        /// result of a bit reader as a set bit and masks one bit out of GetRegister's result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#106")]
        public static extern int GetIBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#107")]
        public static extern int GetOBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#108")]
        public static extern int GetCBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#109")]
        public static extern int GetSBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#110")]
        public static extern int GetABit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#111")]
        public static extern int GetTimerBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#112")]
        public static extern int GetCounterBit(int No);

        [System.Runtime.InteropServices.DllImport("LadDLL.dll", EntryPoint="#113")]
        public static extern int GetRegister(int No);

        /// <summary>
        /// Raised from the mouse handlers with the current cursor position, so the owner can open
        /// an editor or a menu for it.
        /// </summary>
        public event OnRequestEditEventHandler OnRequestEdit;

        public event OnFocusChangedEventHandler OnFocusChanged;

        /// <summary>
        /// The scrollbar, the cell picture box and the row-number picture box go into one panel;
        /// controls added first sit in front, so the scrollbar and cell box cover the full-width
        /// row-number box behind them. The image list receives 42 bitmaps in three runs of 14,
        /// matching the 0, 14 and 28 offsets used by DrawMLCCell. A LargeChange of 1 lets the user
        /// drag the scrollbar all the way to Maximum.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (LadderView));
            this.m_drawPanel = new Panel();
            this.m_vScrollBar = new VScrollBar();
            this.m_pictureBox = new PictureBox();
            this.m_pictureBoxLine = new PictureBox();
            this.m_timer = new Timer(this.m_components);
            this.m_imageListDraw = new ImageList(this.m_components);
            ((ISupportInitialize) this.m_pictureBox).BeginInit();
            ((ISupportInitialize) this.m_pictureBoxLine).BeginInit();
            this.m_drawPanel.SuspendLayout();
            this.SuspendLayout();
            this.m_drawPanel.BackColor = Color.White;
            this.m_drawPanel.Controls.Add(this.m_vScrollBar);
            this.m_drawPanel.Controls.Add(this.m_pictureBox);
            this.m_drawPanel.Controls.Add(this.m_pictureBoxLine);
            this.m_drawPanel.Location = new Point(0, 0);
            this.m_drawPanel.Name = "drawPanel";
            this.m_drawPanel.Size = new Size(0x291, 0x212);
            this.m_drawPanel.TabIndex = 0;
            this.m_vScrollBar.LargeChange = 1;
            this.m_vScrollBar.Location = new Point(0x27b, 0);
            this.m_vScrollBar.Maximum = 1;
            this.m_vScrollBar.Name = "vScrollBar1";
            this.m_vScrollBar.Size = new Size(20, 0x212);
            this.m_vScrollBar.TabIndex = 1;
            this.m_vScrollBar.ValueChanged += new EventHandler(this.vScrollBar1_ValueChanged);
            this.m_pictureBox.BackColor = Color.Gray;
            this.m_pictureBox.Location = new Point(30, 0);
            this.m_pictureBox.Name = "pictureBox";
            this.m_pictureBox.Size = new Size(600, 530);
            this.m_pictureBox.TabIndex = 0;
            this.m_pictureBox.TabStop = false;
            this.m_pictureBox.MouseEnter += new EventHandler(this.m_pictureBox_MouseEnter);
            this.m_pictureBox.MouseMove += new MouseEventHandler(this.LadderView_MouseMove);
            this.m_pictureBox.MouseDoubleClick += new MouseEventHandler(this.LadderView_MouseDoubleClick);
            this.m_pictureBox.MouseDown += new MouseEventHandler(this.LadderView_MouseDown);
            this.m_pictureBox.MouseUp += new MouseEventHandler(this.LadderView_MouseUp);
            this.m_pictureBoxLine.BackColor = Color.White;
            this.m_pictureBoxLine.Location = new Point(0, 0);
            this.m_pictureBoxLine.Name = "pictureBoxLine";
            this.m_pictureBoxLine.Size = new Size(0x28f, 0x212);
            this.m_pictureBoxLine.TabIndex = 3;
            this.m_pictureBoxLine.TabStop = false;
            this.m_timer.Tick += new EventHandler(this.Timer_Tick);
            this.m_imageListDraw.ImageStream = (ImageListStreamer) resources.GetObject("m_imageListDraw.ImageStream");
            this.m_imageListDraw.TransparentColor = Color.Transparent;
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
            this.m_imageListDraw.Images.SetKeyName(0x10, "2022.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x11, "2023.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x12, "2024.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x13, "2025.BMP");
            this.m_imageListDraw.Images.SetKeyName(20, "2026.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x15, "2027.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x16, "2028.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x17, "2029.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x18, "2030.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x19, "2031.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x1a, "2032.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x1b, "2033.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x1c, "3000.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x1d, "3021.BMP");
            this.m_imageListDraw.Images.SetKeyName(30, "3022.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x1f, "3023.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x20, "3024.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x21, "3025.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x22, "3026.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x23, "3027.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x24, "3028.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x25, "3029.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x26, "3030.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x27, "3031.BMP");
            this.m_imageListDraw.Images.SetKeyName(40, "3032.BMP");
            this.m_imageListDraw.Images.SetKeyName(0x29, "3033.BMP");
            this.Controls.Add(this.m_drawPanel);
            this.Name = "LadderView";
            this.Size = new Size(0x291, 0x212);
            this.KeyUp += new KeyEventHandler(this.LadderView_KeyUp);
            this.Resize += new EventHandler(this.LadderView_Resize);
            this.m_drawPanel.ResumeLayout(false);
            this.MouseWheel += new MouseEventHandler(this.LadderView_MouseWheel);
            this.PreviewKeyDown += new PreviewKeyDownEventHandler(this.LadderView_PreviewKeyDown);
            this.m_drawPanel.PerformLayout();
            ((ISupportInitialize) this.m_pictureBox).EndInit();
            ((ISupportInitialize) this.m_pictureBoxLine).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Subscribes to mainForm's static events, which hold a reference to this control while the
        /// handlers stay attached, and starts with no cursor and with simulation and comment
        /// editing off.
        /// </summary>
        public LadderView()
        {
            this.InitializeComponent();
            mainForm.OnDataChanged +=
                new mainForm.OnDataChangedEventHandler(mainForm_OnDataChanged);
            mainForm.OnProgramChanged +=
                new mainForm.OnProgramChangedEventHandler(mainForm_OnProgramChanged);

            // Two-pixel pen for the rails and connection lines; DrawMLCCell recolours it for each
            // cell state and the rail methods set it back to black.
            this.m_pen = new Pen(Color.Black, 2f);
            this.m_cellFont = new Font("NSimSun", 10f, FontStyle.Regular);
            this.m_bEditingComment = false;
            this.m_bSimulateEnabled = false;
            this.m_TopShowRow = 0;
            this.m_CursorRow = -1;
            this.m_CursorCol = -1;
        }

        /// <summary>
        /// Moves the cursor, snapping a column that falls on the second half of a two-column cell
        /// back to that cell's first column, then scrolls if needed and repaints. Example: with a
        /// two-column cell at columns 4 and 5, a request for column 5 gives column 4. Rows outside
        /// the list and columns outside 0 to 9 are ignored without a repaint.
        /// </summary>
        public void SetCursorPosition(int row, int col)
        {
            if (row < 0 || row >= this.m_LadderList.Count || col < 0 || col >= 10) return;
            var data = (TCellNode) this.m_LadderList[row];
            // Comment rows keep the requested column; on cell rows IsCellFirst walks the opcodes
            // from column 0 to decide whether col starts a cell.
            if (!data.fComment && !this.IsCellFirst(data, col))
                col -= 1;
            if (row != this.m_CursorRow || col != this.m_CursorCol)
            {
                if (this.OnFocusChanged != null)
                    OnFocusChanged(row, col);
                this.m_CursorRow = row;
                this.m_CursorCol = col;
                // Outside a multiple mark the mark collapses to the cursor cell and the anchor
                // moves with it, so a later Shift extension starts from here.
                if (this.m_MarkState != EMarkState.Multiple)
                {
                    this.m_MarkStartRow = row;
                    this.m_MarkMinRow = row;
                    this.m_MarkMaxRow = row;
                    this.m_MarkStartCol = col;
                    this.m_MarkEndCol = col;
                    this.m_MarkMinCol = col;
                    this.m_MarkMaxCol = col;
                }
            }
            // Jumps to the last scroll position when the row is at or past the scrollbar's Maximum
            // and more than m_RowsPerPage below the top row; otherwise a row above the top, or
            // more than m_RowsPerPage below it, is centred. Example: 10 rows per page, top row 0
            // and row 25 give top row 20. A Value assignment that changes the value raises
            // ValueChanged, which also sets m_TopShowRow and repaints.
            if (row >= this.m_vScrollBar.Maximum && row > this.m_TopShowRow + this.m_RowsPerPage)
            {
                this.m_vScrollBar.Value = this.m_vScrollBar.Maximum;
                this.m_TopShowRow = this.m_vScrollBar.Maximum;
            }
            else if (row > this.m_TopShowRow + this.m_RowsPerPage || row < this.m_TopShowRow)
            {
                this.m_TopShowRow = Math.Max(row - this.m_RowsPerPage/2, 0);
                this.m_vScrollBar.Value = this.m_TopShowRow;
            }
            this.Redraw();
        }
        public int nTopShowRow
        {
            get { return this.m_TopShowRow; }
        }

        public int nRowsPerPage
        {
            get { return this.m_RowsPerPage; }
        }

        public bool bSimulateEnabled
        {
            set { this.m_bSimulateEnabled = value; }
        }
        public bool bEditingComment
        {
            set { this.m_bEditingComment = value; }
        }

        public bool bMouseRightValid
        {
            set { this.m_bMouseRightValid = value; }
        }
        public EMarkState MarkState
        {
            get { return this.m_MarkState; }
            set { this.m_MarkState = value; }
        }
        /// <summary>
        /// X and Y are the first marked column and row, while Width and Height are max minus min,
        /// so the far edges are inclusive: a single-cell mark has Width and Height 0.
        /// </summary>
        public Rectangle MarkRegion
        {
            get
            {
                return new Rectangle(this.m_MarkMinCol, this.m_MarkMinRow, this.m_MarkMaxCol - this.m_MarkMinCol,
                                     this.m_MarkMaxRow - this.m_MarkMinRow);
            }
        }
        public Font CellFont
        {
            get { return this.m_cellFont; }
        }

        /// <summary>
        /// Repaints the visible rows into both bitmaps, hands the bitmaps to the picture boxes and
        /// resizes the scrollbar range. It returns at once until Resize has created the Graphics
        /// objects and a ladder list has arrived.
        /// </summary>
        private void Redraw()
        {
            if ((this.m_g == null || this.m_gL == null) || this.m_LadderList == null)
            {
                return;
            }
            var cell = new byte[8];
            this.m_g.Clear(Color.White);
            this.m_gL.Clear(Color.White);
            // If any visible comment row lies inside a multiple mark, the mark widens to columns 0
            // to 9 before painting, because a comment spans the whole row; this changes the stored
            // mark bounds, not only the drawing.
            for (int i = this.m_TopShowRow; i < (this.m_TopShowRow + this.m_RowsPerPage); i++)
            {
                if (i < this.m_TotalRows)
                {
                    var data = (TCellNode) this.m_LadderList[i];
                    if (data.fComment && (this.m_MarkState == EMarkState.Multiple) && ((i >= this.m_MarkMinRow) && (i <= this.m_MarkMaxRow)))
                    {
                        this.m_MarkMinCol = 0;
                        this.m_MarkMaxCol = 9;
                        break;
                    }
                }
            }
            for (int j = this.m_TopShowRow; j < (this.m_TopShowRow + this.m_RowsPerPage); j++)
            {
                if (j < this.m_TotalRows)
                {
                    int num;
                    var data2 = (TCellNode) this.m_LadderList[j];
                    this.m_wordBrush = new SolidBrush(Color.Black);
                    // Row numbers are 1-based and drawn 20 pixels into each 50-pixel row of the
                    // narrow bitmap; row index 12 with top row 10 prints 13 at y = 120.
                    this.m_gL.DrawString((j + 1).ToString(), this.m_cellFont, this.m_wordBrush, 2f, (float) (50*(j - this.m_TopShowRow) + 20));
                    if (data2.fComment)
                    {
                        // A comment row is highlighted as a whole when it is inside a multiple
                        // mark or holds the cursor, whatever the cursor column.
                        if (this.m_MarkState == EMarkState.Multiple && j >= this.m_MarkMinRow &&
                            j <= this.m_MarkMaxRow)
                        {
                            num = 2;
                        }
                        else if (j == this.m_CursorRow)
                        {
                            num = 2;
                        }
                        else
                        {
                            num = 0;
                        }
                        this.DrawCommentLine(this.m_g, num, (j - this.m_TopShowRow)*50, data2.Comment);
                    }
                    else
                    {
                        // Each column is tested against the inclusive mark bounds or the cursor
                        // cell; state 2 selects the highlighted image set and white text in
                        // DrawMLCCell.
                        for (int k = 0; k < 10; k++)
                        {
                            if (this.m_MarkState == EMarkState.Multiple && j >= this.m_MarkMinRow &&
                                (j <= this.m_MarkMaxRow && k >= this.m_MarkMinCol) && k <= this.m_MarkMaxCol)
                            {
                                num = 2;
                            }
                            else if (j == this.m_CursorRow && k == this.m_CursorCol)
                            {
                                num = 2;
                            }
                            else
                            {
                                num = 0;
                            }
                            // The opcode is the second of the four bytes reserved for each column;
                            // its bicell flag says whether the cell also occupies the next column.
                            MLCOP mlcOp =
                                mlc2.Units.mlc2.Mapmlcop(data2.mlcbuf[k*4 + 1]);
                            // A two-column cell is copied as 8 bytes, its own four and the next
                            // column's four, and k is advanced one extra step so that column is
                            // not drawn again; its highlight comes from the first column's test.
                            if (mlcOp.bicell == 1)
                            {
                                cell =
                                    mlc2.Units.mlc2.Copy(data2.mlcbuf, k*4,
                                         cell, 0, 8);
                                this.DrawMLCCell(this.m_g, num, k*60, (j - this.m_TopShowRow)*50, 60, 50, cell);
                                k++;
                            }
                            else
                            {
                                cell =
                                    mlc2.Units.mlc2.Copy(data2.mlcbuf, k*4,
                                         cell, 0, 4);
                                this.DrawMLCCell(this.m_g, num, k*60, (j - this.m_TopShowRow)*50, 60, 50, cell);
                            }
                        }
                    }
                }
            }
            // The rails are drawn after the cells so the cell images do not cover them.
            this.DrawPowerLine(this.m_g);
            this.DrawGroundLine(this.m_g);
            this.m_pictureBox.Image = this.m_drawBitmap;
            this.m_pictureBoxLine.Image = this.m_drawBitmapLine;
            // With at least a page of rows the scroll range is 0 to total minus page plus 1, so 30
            // rows at 10 per page give Maximum 21, and a top row beyond that is pulled back. With
            // fewer rows the bar is hidden and Value returns to Minimum, which through
            // ValueChanged resets the top row and repaints again.
            if (this.m_TotalRows >= this.m_RowsPerPage)
            {
                this.m_vScrollBar.Visible = true;
                this.m_vScrollBar.Minimum = 0;
                this.m_vScrollBar.Maximum = (this.m_TotalRows - this.m_RowsPerPage) + 1;
                if (this.m_TopShowRow > this.m_vScrollBar.Maximum)
                {
                    this.m_TopShowRow = this.m_vScrollBar.Maximum;
                }
            }
            else
            {
                this.m_vScrollBar.Visible = false;
                this.m_vScrollBar.Maximum = 0;
                this.m_vScrollBar.Value = this.m_vScrollBar.Minimum;
            }
        }

        /// <summary>
        /// Stores the rectangle spanned by two corner cells as ordered inclusive bounds, so
        /// dragging up or left behaves like dragging down or right. Example: start at row 7, column
        /// 5 and end at row 3, column 2 give rows 3 to 7 and columns 2 to 5. It does not repaint.
        /// </summary>
        private void UpdateMarkRegion(int startRow, int endRow, int startCol, int endCol)
        {
            int num;
            int num2;
            if (endRow > startRow)
            {
                num = startRow;
                num2 = endRow;
            }
            else
            {
                num = endRow;
                num2 = startRow;
            }
            if ((num != this.m_MarkMinRow) || (num2 != this.m_MarkMaxRow))
            {
                this.m_MarkMinRow = num;
                this.m_MarkMaxRow = num2;
            }
            if (endCol > startCol)
            {
                num = startCol;
                num2 = endCol;
            }
            else
            {
                num = endCol;
                num2 = startCol;
            }
            if ((num != this.m_MarkMinCol) || (num2 != this.m_MarkMaxCol))
            {
                this.m_MarkMinCol = num;
                this.m_MarkMaxCol = num2;
            }
        }

        /// <summary>
        /// Paints one comment row as a 600-by-50 band at y, filled white, gray or teal for
        /// LineState 0, 1 or 2, with the comment text in braces, and returns that text with its
        /// drawing position. Any other LineState keeps the white fill and reuses the current text
        /// brush. It also recolours m_drawPanel as a side effect.
        /// </summary>
        public List<PDFStringInfo> DrawCommentLine(Graphics g, int LineState, int y, string Comment)
        {
            var rect = new Rectangle(0, y, 600, 50);
            var drawBrush = new SolidBrush(Color.White);
            switch (LineState)
            {
                case 0:
                    this.m_drawPanel.BackColor = Color.White;
                    this.m_drawPanel.ForeColor = Color.Black;
                    this.m_wordBrush = new SolidBrush(Color.Black);
                    break;

                case 1:
                    this.m_drawPanel.BackColor = Color.Gray;
                    this.m_drawPanel.ForeColor = Color.White;
                    this.m_wordBrush = new SolidBrush(Color.White);
                    drawBrush.Color = Color.Gray;
                    break;

                case 2:
                    this.m_drawPanel.BackColor = Color.Teal;
                    this.m_drawPanel.ForeColor = Color.White;
                    drawBrush.Color = Color.Teal;
                    this.m_wordBrush = new SolidBrush(Color.White);
                    break;
            }
            g.FillRectangle(drawBrush, rect);
            g.DrawString("{" + Comment + "}", this.m_cellFont, this.m_wordBrush, 5f, (float) (y + 0x12));
            var l = new List<PDFStringInfo>();
            l.Add(new PDFStringInfo("{" + Comment + "}", 5, y + 0x12));
            return l;
        }

        /// <summary>
        /// Draws all ten columns of one row at any origin and cell size into any Graphics and
        /// gathers the drawn strings; only linestate 2 is passed on as highlighted, and every other
        /// value draws normally. The cursor and mark fields are not consulted.
        /// </summary>
        public List<PDFStringInfo> DrawMLCLine(Graphics g, int linestate, int x, int y, int w, int h, byte[] mlcbuf)
        {
            int index = 0;
            var cell = new byte[8];
            var result = new List<PDFStringInfo>();
            // Two-column cells advance the index by 2, so each cell is visited once, at its first
            // column.
            while (index < 10)
            {
                MLCOP mlcOp = mlc2.Units.mlc2.Mapmlcop(mlcbuf[(index*4) + 1]);
                if (mlcOp.bicell == 1)
                {
                    cell = mlc2.Units.mlc2.Copy(mlcbuf, index*4, cell, 0, 8);
                }
                else
                {
                    cell = mlc2.Units.mlc2.Copy(mlcbuf, index*4, cell, 0, 4);
                }
                List<PDFStringInfo> strlist = null;
                if (linestate == 2)
                {
                    strlist = this.DrawMLCCell(g, 2, x + (index*w), y, w, h, cell);
                }
                else
                {
                    strlist = this.DrawMLCCell(g, 0, x + (index*w), y, w, h, cell);
                }
                if (strlist != null)
                {
                    result.AddRange(strlist);
                    strlist.Clear();
                }
                strlist = null;
                if (mlcOp.bicell == 1)
                {
                    index += 2;
                }
                else
                {
                    index++;
                }
            }
            return result;
        }

        /// <summary>
        /// Draws one cell at (x, y) with size w by h and returns each drawn string with its
        /// position. Text offsets scale with w against a 60-pixel reference, so DrawMLCLine can
        /// pass any width. The opcode group chooses the images: groups 3 to 6 and 8 to 14 draw a
        /// box over two columns, with the second half at x + w. State picks the image set and
        /// colours unless simulation is on.
        /// </summary>
        public List<PDFStringInfo> DrawMLCCell(Graphics g, int state, int x, int y, int w, int h, byte[] cell)
        {
            string sTmp;
            int back = 0;
            int nExecutecnt = 0;
            int nExecutetimer = 0;
            var strlist = new List<PDFStringInfo>();
            // In simulation the selection colouring is ignored. The image offset becomes 14 when
            // the cell is active and 0 otherwise. The offsets 0, 14 and 28 select the same image
            // in the normal, first-highlight and second-highlight sets of the image list.
            if (this.m_bSimulateEnabled)
            {
                this.m_drawPanel.BackColor = Color.White;
                this.m_drawPanel.ForeColor = Color.Black;
                this.m_pen.Color = Color.Black;
                if (this.GetCellState(cell))
                    back = 14;
                else
                    back = 0;
            }
            else
            {
                switch (state)
                {
                    case 0:
                        back = 0;
                        this.m_drawPanel.BackColor = Color.White;
                        this.m_drawPanel.ForeColor = Color.Black;
                        this.m_pen.Color = Color.Black;
                        this.m_wordBrush = new SolidBrush(Color.Black);
                        break;

                    case 1:
                        back = 14;
                        this.m_drawPanel.BackColor = Color.Teal;
                        this.m_drawPanel.ForeColor = Color.White;
                        this.m_pen.Color = Color.White;
                        this.m_wordBrush = new SolidBrush(Color.White);
                        break;

                    case 2:
                        back = 0x1c;
                        this.m_drawPanel.BackColor = Color.Gray;
                        this.m_drawPanel.ForeColor = Color.White;
                        this.m_pen.Color = Color.White;
                        this.m_wordBrush = new SolidBrush(Color.White);
                        break;
                }
            }
            // cell[1] is the opcode byte and cell[0] holds the connection flags read by
            // DrawVerticalLine; the operand helpers receive offsets 2 and 4 into the same array.
            MLCOP op = mlc2.Units.mlc2.Mapmlcop(cell[1]);
            switch (op.group)
            {
                case 1:
                    // Group 1 uses image 1 for even func values and image 2 for odd ones, shifted
                    // by the state offset, so state 2 with an even func gives image 29.
                    if ((op.func%2) == 0)
                    {
                        this.DrawCellBackground(g, x, y, w, h, 1 + back);
                    }
                    else
                    {
                        this.DrawCellBackground(g, x, y, w, h, 2 + back);
                    }
                    // The operand text sits low in the cell and the short comment in its top-left
                    // corner; with w = 60 they land at (x+7, y+36) and (x+2, y+2).
                    sTmp = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, cell);
                    int num2 = (7*w)/60;
                    int nY = (0x24*w)/60;
                    g.DrawString(mlc2.Units.mlc2.GetPrintString(sTmp), this.m_cellFont, this.m_wordBrush, (float) (x + num2),
                                 (float) (y + nY));
                    strlist.Add(new PDFStringInfo(mlc2.Units.mlc2.GetPrintString(sTmp), x + num2, y + nY));
                    sTmp = CellComment.GetCellShortComment(mlc2.Units.mlc2.GetPrintString(sTmp));
                    // The short comment is converted to simplified characters when the current UI
                    // culture name contains "CHS".
                    if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
                    {
                        sTmp = Strings.StrConv(sTmp, VbStrConv.SimplifiedChinese, 0x804);
                    }
                    num2 = (2*w)/60;
                    nY = (2*w)/60;
                    g.DrawString(sTmp, this.m_cellFont, this.m_wordBrush, (float) (x + num2), (float) (y + nY));
                    strlist.Add(new PDFStringInfo(sTmp, x + num2, y + nY));
                    // The connection lines are drawn last so they stay on top of the cell image.
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    return strlist;

                case 2:
                    // Group 2 picks its image from func: func 0 gives image 7 and func 3 gives
                    // image 10, before the state offset is added.
                    this.DrawCellBackground(g, x, y, w, h, op.func + 7 + back);
                    sTmp = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, cell);
                    num2 = (7*w)/60;
                    nY = (0x24*w)/60;
                    g.DrawString(mlc2.Units.mlc2.GetPrintString(sTmp), this.m_cellFont, this.m_wordBrush, (float) (x + num2),
                                 (float) (y + nY));
                    strlist.Add(new PDFStringInfo(mlc2.Units.mlc2.GetPrintString(sTmp), x + num2, y + nY));
                    sTmp = CellComment.GetCellShortComment(mlc2.Units.mlc2.GetPrintString(sTmp));
                    if (CultureInfo.CurrentUICulture.ToString().IndexOf("CHS") >= 0)
                    {
                        sTmp = Strings.StrConv(sTmp, VbStrConv.SimplifiedChinese, 0x804);
                    }
                    num2 = (2*w)/60;
                    nY = (2*w)/60;
                    g.DrawString(sTmp, this.m_cellFont, this.m_wordBrush, (float) (x + num2), (float) (y + nY));
                    strlist.Add(new PDFStringInfo(sTmp, x + num2, y + nY));
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    return strlist;

                // These groups draw a two-column box from images 3 and 4, with the function name
                // in the left column and the operands starting 57/60 of a width across, at the
                // right edge of the first column.
                case 3:
                case 4:
                case 5:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    this.DrawCellBackground(g, x, y, w, h, 3 + back);
                    this.DrawCellBackground(g, x + w, y, w, h, 4 + back);
                    sTmp = mlc2.Units.mlc2.GetFunction(op.group, op.func);
                    // For group 12 with func 6, the operand at index 6 from GetOperandEx is
                    // appended after a space, so DrawFuncCellName writes it on a separate line.
                    if ((op.group == 12) && (op.func == 6))
                    {
                        sTmp = sTmp + " " + mlc2.Units.mlc2.GetOperandEx(op.group, op.func, -1, 6, cell);
                    }
                    this.DrawFuncCellName(g, x, y, w, sTmp);
                    sTmp = mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, cell);
                    // With w = 60 the first operand is drawn at (x+57, y+4) and the second at
                    // (x+57, y+18); a third line at y+32 is added for groups 4 and 5 in simulation
                    // and for group 12 with func 6, 7 or 8.
                    num2 = (0x39*w)/60;
                    nY = (4*w)/60;
                    g.DrawString(mlc2.Units.mlc2.GetPrintString(sTmp), this.m_cellFont, this.m_wordBrush, (float) (x + num2),
                                 (float) (y + nY));
                    strlist.Add(new PDFStringInfo(mlc2.Units.mlc2.GetPrintString(sTmp), x + num2, y + nY));
                    sTmp = mlc2.Units.mlc2.GetOperand(op.group, op.op2addrmode, 4, cell);
                    nY = (0x12*w)/60;
                    g.DrawString(mlc2.Units.mlc2.GetPrintString(sTmp), this.m_cellFont, this.m_wordBrush, (float) (x + num2),
                                 (float) (y + nY));
                    strlist.Add(new PDFStringInfo(mlc2.Units.mlc2.GetPrintString(sTmp), x + num2, y + nY));
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    if ((op.group == 4) || (op.group == 5))
                    {
                        if (this.m_bSimulateEnabled)
                        {
                            sTmp = '[' + nExecutecnt.ToString() + ']' + nExecutetimer.ToString();
                            nY = (0x20*w)/60;
                            g.DrawString(sTmp, this.m_cellFont, this.m_wordBrush, (float) (x + num2), (float) (y + nY));
                            strlist.Add(new PDFStringInfo(sTmp, x + num2, y + nY));
                        }
                    }
                    else if ((op.group == 12) && ((((op.func == 6) || (op.func == 7)) || (op.func == 8))))
                    {
                        sTmp = mlc2.Units.mlc2.GetOperandEx(op.group, op.func, -1, 7, cell);
                        nY = (0x20*w)/60;
                        g.DrawString(mlc2.Units.mlc2.GetPrintString(sTmp), this.m_cellFont, this.m_wordBrush, (float) (x + num2),
                                     (float) (y + nY));
                        strlist.Add(new PDFStringInfo(mlc2.Units.mlc2.GetPrintString(sTmp), x + num2, y + nY));
                    }
                    return strlist;

                // Group 6 draws its own two-column box from images 5 and 6 with a single text line
                // at (x+32, y+18) when w = 60; only opcodes 0xca, 0xcb, 0xd4 and 0xd5 add their
                // first operand to the name.
                case 6:
                    this.DrawCellBackground(g, x, y, w, h, 5 + back);
                    this.DrawCellBackground(g, x + w, y, w, h, 6 + back);
                    sTmp = mlc2.Units.mlc2.GetFunction(op.group, op.func);
                    switch (cell[1])
                    {
                        case 0xca:
                        case 0xcb:
                        case 0xd4:
                        case 0xd5:
                            sTmp = sTmp + ' ' + mlc2.Units.mlc2.GetOperand(op.group, op.op1addrmode, 2, cell);
                            break;
                    }
                    num2 = (0x20*w)/60;
                    nY = (0x12*w)/60;
                    g.DrawString(sTmp, this.m_cellFont, this.m_wordBrush, (float) (x + num2), (float) (y + nY));
                    strlist.Add(new PDFStringInfo(sTmp, x + num2, y + nY));
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    return strlist;

                // Group 7 is a single-column image with no text.
                case 7:
                    this.DrawCellBackground(g, x, y, w, h, 0xd + back);
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    return strlist;

                // Group 0 draws the plain background of the current set, image 0, 14 or 28.
                case 0:
                    this.DrawCellBackground(g, x, y, w, h, back);
                    this.DrawVerticalLine(g, x, y, h, cell[0]);
                    return strlist;
            }
            // Any other group draws nothing, not even connection lines, and returns an empty list.
            return strlist;
        }

        /// <summary>
        /// Draws the left rail at x = 1, 50 pixels per row of the whole list, starting at the
        /// bitmap top whatever the scroll position; the bitmap clips whatever lies below its
        /// height.
        /// </summary>
        public void DrawPowerLine(Graphics g)
        {
            int x = 1;
            int y = 0;
            int x2 = 1;
            int y2 = 50*this.m_LadderList.Count;
            this.m_pen.Color = Color.Black;
            g.DrawLine(this.m_pen, x, y, x2, y2);
        }

        public void DrawGroundLine(Graphics g)
        {
            // The right rail is at x = 599, the last pixel column of the 600-pixel cell bitmap.
            int x = 0x257;
            int y = 0;
            int x2 = 0x257;
            int y2 = 50*this.m_LadderList.Count;
            this.m_pen.Color = Color.Black;
            g.DrawLine(this.m_pen, x, y, x2, y2);
        }

        /// <summary>
        /// Scales the chosen image-list entry to fill the w-by-h rectangle, so a two-column box is
        /// drawn as two separate w-wide halves.
        /// </summary>
        private void DrawCellBackground(Graphics g, int x, int y, int w, int h, int ImageID)
        {
            var image = (Bitmap) this.m_imageListDraw.Images[ImageID];
            g.DrawImage(image, new Rectangle(x, y, w, h), new Rectangle(0, 0, image.Width, image.Height),
                        GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Bit value 4 of the connection byte draws the upper half of a line just inside the cell's
        /// left edge and bit value 8 the lower half; both together give a full-height line, and
        /// other bits are ignored.
        /// </summary>
        private void DrawVerticalLine(Graphics g, int x, int y, int h, byte connect)
        {
            if ((connect & 4) == 4)
            {
                g.DrawLine(this.m_pen, x + 1, y, x + 1, y + (h/2));
            }
            if ((connect & 8) == 8)
            {
                g.DrawLine(this.m_pen, x + 1, y + (h/2), x + 1, y + h);
            }
        }

        /// <summary>
        /// Writes a function name one word per line, breaking at each space; with w = 60 the first
        /// word is at (x+10, y+6) and each further line is 13 pixels lower. A space at index 0 is
        /// not treated as a break, because the loop needs an index above 0.
        /// </summary>
        private void DrawFuncCellName(Graphics g, int x, int y, int w, string cName)
        {
            string rString;
            int num = cName.IndexOf(' ');
            int num2 = 0;
            int num3 = (10*w)/60;
            int num4 = (6*w)/60;
            while (num > 0)
            {
                rString = cName.Substring(0, num);
                cName = cName.Substring(num + 1);
                g.DrawString(rString, this.m_cellFont, this.m_wordBrush, (float) (x + num3), (float) (y + num4 + num2));
                num = cName.IndexOf(' ');
                num2 += (13*w)/60;
            }
            g.DrawString(cName, this.m_cellFont, this.m_wordBrush, (float) (x + num3), (float) (y + num4 + num2));
        }

        private void drawcelltext(Graphics g, int x, int y, string ctext)
        {
            g.DrawString(ctext, this.m_cellFont, this.m_wordBrush, (float) x, (float) y);
        }

        /// <summary>
        /// Converts picture-box pixels to a column and a row counted from the top shown row, using
        /// the 60-by-50 cell size; (130, 75) gives column 2, row 1.
        /// </summary>
        private Point MouseToCell(int x, int y)
        {
            return new Point(x/60, y/50);
        }

        /// <summary>
        /// Tells whether a cell is active in simulation by reading the live value that its address
        /// names. The address is the little-endian 16-bit value in cell[2] and cell[3]. Unhandled
        /// groups, func values or areas give false.
        /// </summary>
        private bool GetCellState(byte[] pCell)
        {
            bool flag = false;
            MLCOP op = mlc2.Units.mlc2.Mapmlcop(pCell[1]);
            int num = pCell[2] + (pCell[3]*0x100);
            flag = false;
            switch (op.group)
            {
                // In group 1, func 0 is true when the bit is set and func 1 when it is clear; on
                // the area path, funcs 2 and 3 test GetTimerBit and funcs 4 and 5 test
                // GetCounterBit the same way, using the whole address as the number.
                case 1:
                    // Addresses from 0x1000 upward name one bit of a 32-bit register: 0x1025
                    // leaves 37, which gives register 1, bit 5.
                    if (num >= 0x1000)
                    {
                        int num2 = (num - 0x1000)/0x20;
                        int num3 = (num - 0x1000)%0x20;
                        int num4 = 1 << num3;
                        switch (op.func)
                        {
                            case 0:
                            {
                                int num6 = GetRegister(num2) & num4;
                                if (num6 != 0)
                                {
                                    flag = true;
                                }
                                return flag;
                            }
                            case 1:
                            {
                                int num7 = GetRegister(num2) & num4;
                                if (num7 == 0)
                                {
                                    flag = true;
                                }
                                return flag;
                            }
                        }
                        return flag;
                    }
                    // Lower addresses split into areas of 0x200 entries: 0x405 gives area 2, index
                    // 5. Areas 0 to 4 map to GetIBit, GetOBit, GetCBit, GetSBit and GetABit in
                    // that order, and addresses from 0xA00 to 0xFFF fall in no area and give
                    // false.
                    int No = num%0x200;
                    switch (op.func)
                    {
                        case 0:
                            switch ((num/0x200))
                            {
                                case 0:
                                    if (GetIBit(No) != 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 1:
                                    if (GetOBit(No) != 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 2:
                                    if (GetCBit(No) != 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 3:
                                    if (GetSBit(No) != 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 4:
                                    if (GetABit(No) != 0)
                                    {
                                        flag = true;
                                    }
                                    break;
                            }
                            return flag;

                        case 1:
                            switch ((num/0x200))
                            {
                                case 0:
                                    if (GetIBit(No) == 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 1:
                                    if (GetOBit(No) == 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 2:
                                    if (GetCBit(No) == 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 3:
                                    if (GetSBit(No) == 0)
                                    {
                                        flag = true;
                                    }
                                    break;

                                case 4:
                                    if (GetABit(No) == 0)
                                    {
                                        flag = true;
                                    }
                                    break;
                            }
                            return flag;

                        case 2:
                            if (GetTimerBit(num) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 3:
                            if (GetTimerBit(num) == 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 4:
                            if (GetCounterBit(num) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 5:
                            if (GetCounterBit(num) == 0)
                            {
                                flag = true;
                            }
                            return flag;
                    }
                    return flag;

                // Group 2 inverts the test only for func 1; every other func value tests for a set
                // bit, on the register path as well as the area path.
                case 2:
                    if (num >= 0x1000)
                    {
                        int num8 = (num - 0x1000)/0x20;
                        int num9 = (num - 0x1000)%0x20;
                        int num10 = 1 << num9;
                        switch (op.func)
                        {
                            case 1:
                            {
                                int num12 = GetRegister(num8) & num10;
                                if (num12 == 0)
                                {
                                    flag = true;
                                }
                                break;
                            }
                            default:
                            {
                                int num11 = GetRegister(num8) & num10;
                                if (num11 != 0)
                                {
                                    flag = true;
                                }
                                break;
                            }
                        }
                        return flag;
                    }
                    int num13 = num%0x200;
                    switch (op.func)
                    {
                        case 1:
                            switch ((num/0x200))
                            {
                                case 0:
                                    if (GetIBit(num13) == 0)
                                    {
                                        flag = true;
                                    }
                                    return flag;

                                case 1:
                                    if (GetOBit(num13) == 0)
                                    {
                                        flag = true;
                                    }
                                    return flag;

                                case 2:
                                    if (GetCBit(num13) == 0)
                                    {
                                        flag = true;
                                    }
                                    return flag;

                                case 3:
                                    if (GetSBit(num13) == 0)
                                    {
                                        flag = true;
                                    }
                                    return flag;

                                case 4:
                                    if (GetABit(num13) == 0)
                                    {
                                        flag = true;
                                    }
                                    return flag;
                            }
                            return flag;
                    }
                    switch ((num/0x200))
                    {
                        case 0:
                            if (GetIBit(num13) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 1:
                            if (GetOBit(num13) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 2:
                            if (GetCBit(num13) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 3:
                            if (GetSBit(num13) != 0)
                            {
                                flag = true;
                            }
                            return flag;

                        case 4:
                            if (GetABit(num13) != 0)
                            {
                                flag = true;
                            }
                            return flag;
                    }
                    return flag;

                // Groups 4 and 5 are active when the timer or counter bit numbered by the whole
                // address is set, whatever their func.
                case 4:
                    if (GetTimerBit(num) != 0)
                    {
                        flag = true;
                    }
                    return flag;

                case 5:
                    if (GetCounterBit(num) != 0)
                    {
                        flag = true;
                    }
                    return flag;
            }
            return flag;
        }

        /// <summary>
        /// Walks the row's opcodes from column 0, stepping 2 over two-column cells and 1 otherwise,
        /// and reports whether the walk lands exactly on Col. Example: a two-column cell at column
        /// 2 makes the walk visit 0, 1, 2 and 4, so Col 3 gives false and Col 4 gives true; Col 0
        /// is always true.
        /// </summary>
        private bool IsCellFirst(object Data, int Col)
        {
            bool flag;
            var node = (TCellNode) Data;
            int index = 0;
            while (index < Col)
            {
                MLCOP mlcOp =
                    mlc2.Units.mlc2.Mapmlcop(node.mlcbuf[(index*4) + 1]);
                if (mlcOp.bicell == 1)
                {
                    index += 2;
                }
                else
                {
                    index++;
                }
            }
            if (index == Col)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// A null list is ignored. Otherwise the list held so far is emptied with Clear, the new
        /// one is stored, the row count is refreshed and the view repaints.
        /// </summary>
        private void mainForm_OnDataChanged(ArrayList ladderList)
        {
            if (ladderList != null)
            {
                if (this.m_LadderList != null)
                {
                    this.m_LadderList.Clear();
                }
                this.m_LadderList = ladderList;
                this.m_TotalRows = this.m_LadderList.Count;
                this.Redraw();
            }
        }
        /// <summary>
        /// Handles the program-changed event in the same way as mainForm_OnDataChanged handles new
        /// data.
        /// </summary>
        private void mainForm_OnProgramChanged(ArrayList ladderList)
        {
            if (ladderList != null)
            {
                if (this.m_LadderList != null)
                {
                    this.m_LadderList.Clear();
                }
                this.m_LadderList = ladderList;
                this.m_TotalRows = this.m_LadderList.Count;
                this.Redraw();
            }
        }
        /// <summary>
        /// Stretches the children to the new height and recreates both bitmaps and their Graphics
        /// objects, which is what first lets Redraw paint. Rows per page is the integer quotient of
        /// height by 50, so a partial row at the bottom is not counted: a height of 530 gives 10.
        /// </summary>
        private void LadderView_Resize(object sender, EventArgs e)
        {
            int height = this.Height;
            this.m_drawPanel.Height = height;
            this.m_pictureBoxLine.Height = height;
            this.m_vScrollBar.Height = height;
            this.m_pictureBox.Height = height;
            this.m_drawBitmap = new Bitmap(600, height);
            this.m_g = Graphics.FromImage(this.m_drawBitmap);
            this.m_drawBitmapLine = new Bitmap(34, height);
            this.m_gL = Graphics.FromImage(this.m_drawBitmapLine);
            this.m_RowsPerPage = (int) Math.Floor((double) (height/50));
            this.Redraw();
        }

        /// <summary>
        /// Drives drag marking while the cell picture box holds mouse capture: each tick moves the
        /// cursor to the cell under the last recorded pointer position, stretches the mark from its
        /// anchor and scrolls when the pointer is at the bottom or near the top. The timer switches
        /// itself off once capture is lost.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (!this.m_pictureBox.Capture)
            {
                this.m_timer.Enabled = false;
            }
            else
            {
                Point point = this.MouseToCell(this.me.X, this.me.Y);
                int row = this.m_TopShowRow + point.Y;
                int col = point.X;
                if ((row < this.m_TotalRows) && (row >= 0) && ((col >= 0) && (col <= 10)))
                {
                    this.SetCursorPosition(row, col);
                    // The state is Multiple, so SetCursorPosition has left the mark alone; the
                    // rectangle is rebuilt here from the anchor, and m_MarkEndCol records the
                    // column edge on the pointer's side for later keyboard row moves.
                    this.UpdateMarkRegion(this.m_MarkStartRow, row, this.m_MarkStartCol, col);
                    if (col > this.m_MarkStartCol)
                        this.m_MarkEndCol = this.m_MarkMaxCol;
                    else
                        this.m_MarkEndCol = this.m_MarkMinCol;
                    this.Redraw();
                    // Scrolls down when the pointer is at or below the last whole row and the view
                    // is not yet at the end: 10 rows at a time while at least 10 remain, otherwise
                    // one. Each change raises ValueChanged and repaints.
                    if ((this.me.Y >= (this.m_RowsPerPage*50)) && (this.m_MarkMaxRow < this.m_TotalRows) &&
                        (this.m_TopShowRow != this.m_vScrollBar.Maximum))
                    {
                        if ((this.m_vScrollBar.Maximum - this.m_vScrollBar.Value) >= 10)
                        {
                            this.m_vScrollBar.Value += 10;
                        }
                        else
                        {
                            this.m_vScrollBar.Value++;
                        }
                    }
                    // Within 10 pixels of the top it scrolls up 10 rows while the top row is above
                    // 10, otherwise one, and stays at 0 once the top is reached.
                    if ((this.me.Y <= 10) && (this.m_MarkMinRow >= 0))
                    {
                        if (this.m_TopShowRow <= 0)
                        {
                            this.m_vScrollBar.Value = 0;
                        }
                        else if (this.m_TopShowRow > 10)
                        {
                            this.m_vScrollBar.Value -= 10;
                        }
                        else
                        {
                            this.m_vScrollBar.Value--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves one row per wheel event in the wheel's direction within the scrollbar range,
        /// whatever the size of Delta, and is ignored while a comment is being edited. The cursor
        /// does not move.
        /// </summary>
        private void LadderView_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!this.m_bEditingComment)
            {
                if ((e.Delta > 0) && (this.m_vScrollBar.Value > this.m_vScrollBar.Minimum))
                {
                    this.m_vScrollBar.Value--;
                }
                if ((e.Delta < 0) && (this.m_vScrollBar.Value < this.m_vScrollBar.Maximum))
                {
                    this.m_vScrollBar.Value++;
                }
            }
        }

        /// <summary>
        /// Requests an edit of the cursor cell, which the preceding MouseDown has already moved,
        /// when the double-click lies within the 600-pixel grid and above the bottom of the last
        /// whole row.
        /// </summary>
        private void LadderView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.X <= 600)
            {
                if (e.Y <= (this.m_RowsPerPage*50))
                {
                    if (this.OnRequestEdit != null)
                        this.OnRequestEdit(this.m_CursorRow, this.m_CursorCol, EEditType.EditMLCCell);
                }
            }
        }

        /// <summary>
        /// Right clicks are ignored unless bMouseRightValid enabled them, and also while a multiple
        /// mark is active, so a right click keeps that mark. Clicks on the populated rows move the
        /// cursor; with Shift the mark stretches from its anchor, otherwise the state returns to
        /// Null and the mark shrinks to the clicked cell.
        /// </summary>
        private void LadderView_MouseDown(object Sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (!this.m_bMouseRightValid)
                {
                    return;
                }
                if (this.m_MarkState == EMarkState.Multiple)
                {
                    return;
                }
            }
            Point point = this.MouseToCell(e.X, e.Y);
            int row = this.m_TopShowRow + point.Y;
            int col = point.X;
            // The vertical limit is the pixel height of the rows from the top shown row to the end
            // of the list, so clicks on the blank area below the last row are ignored.
            if ((e.X <= 600) && (e.Y <= ((this.m_LadderList.Count - this.m_TopShowRow)*50)))
            {
                this.SetCursorPosition(row, col);
                // With Shift held, PreviewKeyDown has already set Multiple, so SetCursorPosition
                // keeps the anchor and the mark stretches from it.
                if ((ModifierKeys & Keys.Shift) != Keys.None)
                {
                    this.UpdateMarkRegion(this.m_MarkStartRow, row, this.m_MarkStartCol, col);
                }
                else
                {
                    this.m_MarkState = EMarkState.Null;
                    this.UpdateMarkRegion(row, row, col, col);
                }
                this.Redraw();
            }
        }

        /// <summary>
        /// A release that is not a right-button release ends a drag mark by stopping the timer;
        /// otherwise the release becomes an edit request, the right button asking for the context
        /// menu and the left for replacing the cell. Nothing happens before a cursor exists, and on
        /// a comment row with m_CommentOver set only that flag is reset.
        /// </summary>
        private void LadderView_MouseUp(object sender, MouseEventArgs e)
        {
            if (((e.Button != MouseButtons.Right) && (this.m_MarkState == EMarkState.Multiple)))
            {
                this.m_timer.Enabled = false;
            }
            else if (this.m_CursorRow < 0)
            {
                return;
            }
            else if ((((TCellNode) this.m_LadderList[this.m_CursorRow]).fComment && this.m_CommentOver))
            {
                this.m_CommentOver = false;
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (this.OnRequestEdit != null)
                    this.OnRequestEdit(this.m_CursorRow, this.m_CursorCol, EEditType.ShowContextMenu);
            }
            else if (this.OnRequestEdit != null)
                this.OnRequestEdit(this.m_CursorRow, this.m_CursorCol, EEditType.ReplaceCell);
        }

        /// <summary>
        /// Records the pointer for Timer_Tick and, with the left button down over a populated row,
        /// advances the mark state: the first move anchors at the cursor and the current pixel and
        /// enters Single, a move of more than 2 pixels on either axis enters Multiple, and further
        /// moves in Multiple start the drag timer.
        /// </summary>
        private void LadderView_MouseMove(object sender, MouseEventArgs e)
        {
            this.me = e;
            if (this.MouseToCell(e.X, e.Y).Y < (this.m_LadderList.Count - this.m_TopShowRow))
            {
                if (e.Button == MouseButtons.Left)
                {
                    switch (this.m_MarkState)
                    {
                        case EMarkState.Null:
                            this.m_MarkStartX = e.X;
                            this.m_MarkStartY = e.Y;
                            this.m_MarkStartRow = this.m_CursorRow;
                            this.m_MarkStartCol = this.m_CursorCol;
                            this.m_MarkState = EMarkState.Single;
                            return;

                        case EMarkState.Single:
                            if ((Math.Abs((int) (e.X - this.m_MarkStartX)) > 2) ||
                                (Math.Abs((int) (e.Y - this.m_MarkStartY)) > 2))
                            {
                                this.m_MarkState = EMarkState.Multiple;
                            }
                            return;

                        default:
                            return;

                        case EMarkState.Multiple:
                            this.m_timer.Enabled = true;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Takes keyboard focus when the pointer enters the grid, so arrow and Shift keys reach
        /// this control without a click; it does not take focus while the comment-editing flag is
        /// set.
        /// </summary>
        private void m_pictureBox_MouseEnter(object sender, EventArgs e)
        {
            if (!this.m_bEditingComment && !this.Focused)
            {
                this.Focus();
            }
        }

        /// <summary>
        /// Pressing Shift enters Multiple with the anchor at the current cursor, so a following
        /// arrow key or click stretches the mark from there; an existing multiple mark keeps its
        /// anchor.
        /// </summary>
        private void LadderView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                if ((this.m_MarkState == EMarkState.Null) || (this.m_MarkState == EMarkState.Single))
                {
                    this.m_MarkStartRow = this.m_CursorRow;
                    this.m_MarkStartCol = this.m_CursorCol;
                    this.m_MarkState = EMarkState.Multiple;
                }
            }
        }

        /// <summary>
        /// Navigation acts on key release: PageUp, PageDown, Up and Down move between rows, and
        /// Home, End, Left and Right move between columns. Without Shift the state first returns to
        /// Null, so SetCursorPosition collapses the mark onto the new cursor.
        /// </summary>
        private void LadderView_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                default:
                    return;
                case Keys.Prior:
                case Keys.Next:
                case Keys.Up:
                case Keys.Down:
                    if (!e.Shift)
                        this.m_MarkState = EMarkState.Null;
                    this.AdjustCurrentRow(e);
                    return;
                case Keys.End:
                case Keys.Home:
                case Keys.Left:
                case Keys.Right:
                    if (!e.Shift)
                        this.m_MarkState = EMarkState.Null;
                    this.AdjustCurrentCol(e);
                    return;
            }
        }
        /// <summary>
        /// Works out the target row and scrolls so it stays visible, then moves the cursor and,
        /// during a multiple mark, stretches the rectangle from the anchor using m_MarkEndCol for
        /// the column edge.
        /// </summary>
        private void AdjustCurrentRow(KeyEventArgs e)
        {
            int row;
            switch (e.KeyCode)
            {
                // PageUp moves one page up and scrolls that row to the top: cursor 25 with 10 rows
                // per page gives row 15 and top row 15, and near the start both go to 0.
                case Keys.Prior:
                    if (this.m_CursorRow >= this.m_RowsPerPage)
                    {
                        row = this.m_CursorRow - this.m_RowsPerPage;
                        this.m_vScrollBar.Value = row;
                    }
                    else
                    {
                        row = 0;
                        this.m_vScrollBar.Value = 0;
                    }
                    break;

                // PageDown moves one page down and scrolls so the new row is the last visible one:
                // cursor 5, 10 rows per page and 30 rows give row 15 and top row 6. Within a page
                // of the end it goes to the last row and the last scroll position.
                case Keys.Next:
                    if ((this.m_CursorRow + this.m_RowsPerPage) >= this.m_TotalRows)
                    {
                        row = this.m_TotalRows - 1;
                        this.m_vScrollBar.Value = this.m_vScrollBar.Maximum;
                    }
                    else
                    {
                        row = this.m_CursorRow + this.m_RowsPerPage;
                        this.m_vScrollBar.Value = (row - this.m_RowsPerPage) + 1;
                    }
                    break;

                // Up scrolls by one only when the cursor was on the top visible row.
                case Keys.Up:
                    if (this.m_CursorRow > 0)
                    {
                        row = this.m_CursorRow - 1;
                        if (this.m_CursorRow == this.m_TopShowRow)
                            this.m_vScrollBar.Value = this.m_TopShowRow - 1;
                    }
                    else
                        row = 0;
                    break;

                // Down scrolls by one only when the cursor was on the last visible row: with top
                // row 0 and 10 rows per page the cursor is at 9, and moving to 10 sets the top row
                // to 1.
                case Keys.Down:
                    if (this.m_CursorRow != (this.m_TotalRows - 1))
                    {
                        row = this.m_CursorRow + 1;
                        if (this.m_CursorRow == ((this.m_TopShowRow + this.m_RowsPerPage) - 1))
                            this.m_vScrollBar.Value = (this.m_CursorRow - this.m_RowsPerPage) + 2;
                    }
                    else
                        row = this.m_CursorRow;
                    break;

                default:
                    row = this.m_CursorRow;
                    break;
            }
            this.SetCursorPosition(row, this.m_CursorCol);
            if (this.m_MarkState == EMarkState.Multiple)
            {
                this.UpdateMarkRegion(this.m_MarkStartRow, row, this.m_MarkStartCol, this.m_MarkEndCol);
            }
            this.Redraw();
        }

        /// <summary>
        /// Works out the target column on the cursor's row and moves there; during a multiple mark
        /// the rectangle is rebuilt from the anchor and m_MarkEndCol is set to the column edge on
        /// the cursor's side. On comment rows Left and Right always lead to column 0.
        /// </summary>
        private void AdjustCurrentCol(KeyEventArgs e)
        {
            int col;
            if (this.m_CursorRow < 0)
                return;
            var data = (TCellNode) this.m_LadderList[this.m_CursorRow];
            switch (e.KeyCode)
            {
                case Keys.Home:
                    col = 0;
                    break;

                // End asks for column 9; if that is the second half of a two-column cell,
                // SetCursorPosition snaps it back to 8.
                case Keys.End:
                    col = 9;
                    break;

                // Left asks for the previous column, and SetCursorPosition snaps it to the first
                // column of any two-column cell it falls into.
                case Keys.Left:
                    if (this.m_CursorCol != 0 && !data.fComment)
                        col = this.m_CursorCol - 1;
                    else
                        col = 0;
                    break;

                // Right skips the second half of a two-column cell: with the cursor on a cell
                // spanning columns 3 and 4, column 4 is rejected by IsCellFirst and becomes 5. At
                // column 9 the cursor stays.
                case Keys.Right:
                    if (data.fComment)
                        col = 0;
                    else if (this.m_CursorCol < 9)
                    {
                        col = this.m_CursorCol + 1;
                        if (!this.IsCellFirst(data, col) && col < 9)
                            col++;
                    }
                    else
                        col = 9;
                    break;

                default:
                    col = this.m_CursorCol;
                    break;
            }
            this.SetCursorPosition(this.m_CursorRow, col);
            if (this.m_MarkState == EMarkState.Multiple)
            {
                this.UpdateMarkRegion(this.m_MarkStartRow, this.m_CursorRow, this.m_MarkStartCol, col);
                if (col > this.m_MarkStartCol)
                    this.m_MarkEndCol = this.m_MarkMaxCol;
                else
                    this.m_MarkEndCol = this.m_MarkMinCol;
            }
            this.Redraw();
        }
        /// <summary>
        /// Keeps m_TopShowRow equal to the scrollbar's Value and repaints; each Value assignment in
        /// this class that changes the value reaches Redraw through here.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            this.m_TopShowRow = this.m_vScrollBar.Value;
            this.Redraw();
        }
    }
}
