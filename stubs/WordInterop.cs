// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word). Word is a host
// program that is not rebuilt here: these classes only keep what the editor puts into a document
// (header, paragraphs, tables) and SaveAs writes it as an RTF file, which word processors open.
// Only the members the editor calls exist. Text conversion is not available and throws
// COMException, which its callers catch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }
    public enum WdTCSCConverterDirection { wdTCSCConverterDirectionSCTC = 0, wdTCSCConverterDirectionTCSC = 1 }
    public enum WdViewType { wdOutlineView = 2 }
    public enum WdSeekView { wdSeekMainDocument = 0, wdSeekPrimaryHeader = 1 }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphRight = 2 }
    public enum WdUnits { wdLine = 5 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1 }

    public class _Application
    {
        private Document m_Document;
        public Documents Documents { get; private set; }
        public Window ActiveWindow { get; private set; }
        public Selection Selection { get { return ActiveWindow.ActivePane.Selection; } }
        public Document ActiveDocument { get { return m_Document; } }

        public _Application()
        {
            Documents = new Documents(this);
            ActiveWindow = new Window(this);
        }

        internal Document NewDocument()
        {
            m_Document = new Document();
            return m_Document;
        }

        /// <summary>
        /// Quit does nothing in this stub, unlike Word, which closes the application and handles
        /// unsaved documents as saveChanges says.
        /// </summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument) { }
    }

    public class Application : _Application { }

    public class ApplicationClass : Application { }

    public class Documents
    {
        private readonly _Application m_App;
        internal Documents(_Application app) { m_App = app; }

        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            return m_App.NewDocument();
        }
    }

    public class Window
    {
        public View View { get; private set; }
        public Pane ActivePane { get; private set; }

        internal Window(_Application app)
        {
            View = new View();
            ActivePane = new Pane(new Selection(app, View));
        }
    }

    public class View
    {
        public WdViewType Type { get; set; }
        public WdSeekView SeekView { get; set; }
    }

    public class Pane
    {
        public Selection Selection { get; private set; }
        internal Pane(Selection selection) { Selection = selection; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
        public float LineSpacing { get; set; }
    }

    public class Selection
    {
        private readonly _Application m_App;
        private readonly View m_View;
        public ParagraphFormat ParagraphFormat { get; private set; }

        internal Selection(_Application app, View view)
        {
            m_App = app;
            m_View = view;
            ParagraphFormat = new ParagraphFormat();
        }

        private Document Doc { get { return m_App.ActiveDocument; } }

        public Range Range { get { return new Range(Doc.Paragraphs.Last); } }

        /// <summary>
        /// Gives the text of every body paragraph, each followed by a carriage return, rather than
        /// only the selected text as in Word; the header and table cells are left out.
        /// </summary>
        public string Text { get { return Doc.Text; } }

        public void TypeText(string text) { InsertAfter(text); }

        public void InsertAfter(string text)
        {
            if (m_View.SeekView == WdSeekView.wdSeekPrimaryHeader)
            {
                Doc.Header += text;
                Doc.HeaderAlignment = ParagraphFormat.Alignment;
            }
            else
                Doc.Paragraphs.Last.Text += text;
        }

        public void TypeParagraph() { Doc.Paragraphs.AddParagraph(); }

        /// <summary>
        /// MoveDown and Move both leave the selection where it is and return 0 in this stub, while
        /// Word moves it and returns how many units it moved.
        /// </summary>
        public int MoveDown(ref object unit, ref object count, ref object extend) { return 0; }

        public int Move(ref object unit, ref object count) { return 0; }
    }

    public class Range
    {
        private readonly Paragraph m_Paragraph;
        private readonly Cell m_Cell;
        internal Range(Paragraph paragraph) { m_Paragraph = paragraph; }
        internal Range(Cell cell) { m_Cell = cell; }

        public string Text
        {
            get { return m_Cell != null ? m_Cell.Value : m_Paragraph.Text; }
            set { if (m_Cell != null) m_Cell.Value = value; else m_Paragraph.Text = value; }
        }

        public void TCSCConverter(WdTCSCConverterDirection direction, bool commonTerms, bool useVariants)
        {
            throw new COMException("Text conversion needs Word, which is not available.");
        }
    }

    public class Paragraph
    {
        internal string Text = "";
        public WdParagraphAlignment Alignment { get; set; }
        public Range Range { get { return new Range(this); } }
    }

    public class Paragraphs
    {
        internal readonly List<object> Blocks = new List<object>();
        internal Paragraphs() { AddParagraph(); }

        internal void AddParagraph() { Blocks.Add(new Paragraph()); }

        public Paragraph Last
        {
            get
            {
                if (!(Blocks[Blocks.Count - 1] is Paragraph))
                    AddParagraph();
                return (Paragraph)Blocks[Blocks.Count - 1];
            }
        }
    }

    public class Tables
    {
        private readonly Paragraphs m_Blocks;
        internal Tables(Paragraphs blocks) { m_Blocks = blocks; }

        /// <summary>
        /// The range argument is ignored here: the table goes after every block added so far,
        /// whereas Word inserts it at the range.
        /// </summary>
        public Table Add(Range range, int rows, int columns, ref object defaultTableBehavior, ref object autoFitBehavior)
        {
            Table table = new Table(rows, columns);
            m_Blocks.Blocks.Add(table);
            return table;
        }
    }

    public class Borders
    {
        public WdLineStyle OutsideLineStyle { get; set; }
        public WdLineStyle InsideLineStyle { get; set; }
    }

    public class Column
    {
        public float Width { get; set; }
    }

    public class Columns
    {
        private readonly Column[] m_Columns;
        internal Columns(int count)
        {
            m_Columns = new Column[count];
            for (int i = 0; i < count; i++)
                m_Columns[i] = new Column { Width = 100f };
        }
        public Column this[int index] { get { return m_Columns[index - 1]; } }
        internal int Count { get { return m_Columns.Length; } }
    }

    public class Cell
    {
        internal string Value = "";
        internal Cell MergedInto;
        public Range Range { get { return new Range(this); } }

        /// <summary>The cell takes over the rest of its row.</summary>
        public void Merge(Cell mergeTo) { MergedInto = mergeTo; }
    }

    public class Table
    {
        internal readonly Cell[,] Cells;
        public Borders Borders { get; private set; }
        public Columns Columns { get; private set; }

        internal Table(int rows, int columns)
        {
            Cells = new Cell[rows, columns];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < columns; c++)
                    Cells[r, c] = new Cell();
            Borders = new Borders();
            Columns = new Columns(columns);
        }

        public Cell Cell(int row, int column) { return Cells[row - 1, column - 1]; }
    }

    public class _Document
    {
        internal string Header = "";
        internal WdParagraphAlignment HeaderAlignment;
        public Paragraphs Paragraphs { get; private set; }
        public Tables Tables { get; private set; }

        public _Document()
        {
            Paragraphs = new Paragraphs();
            Tables = new Tables(Paragraphs);
        }

        internal string Text
        {
            get
            {
                StringBuilder text = new StringBuilder();
                foreach (object block in Paragraphs.Blocks)
                    if (block is Paragraph)
                        text.Append(((Paragraph)block).Text).Append('\r');
                return text.ToString();
            }
        }

        /// <summary>
        /// Select and Close do nothing in this stub, while Word selects or closes the document.
        /// </summary>
        public void Select() { }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument) { }

        /// <summary>
        /// Every argument but fileName is ignored: the file is RTF written as ASCII whatever
        /// fileFormat says, whereas Word saves in the format fileFormat names.
        /// </summary>
        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}");
            rtf.Append(@"{\header\pard").Append(Align(HeaderAlignment)).Append(' ').Append(Escape(Header)).Append(@"\par}");
            foreach (object block in Paragraphs.Blocks)
            {
                Paragraph paragraph = block as Paragraph;
                if (paragraph != null)
                {
                    rtf.Append(@"\pard").Append(Align(paragraph.Alignment)).Append(' ').Append(Escape(paragraph.Text)).Append(@"\par");
                    continue;
                }
                Table table = (Table)block;
                for (int r = 0; r < table.Cells.GetLength(0); r++)
                {
                    rtf.Append(@"\trowd");
                    int right = 0;
                    List<Cell> cells = new List<Cell>();
                    for (int c = 0; c < table.Cells.GetLength(1); c++)
                    {
                        right += (int)(table.Columns[c + 1].Width * 20);
                        Cell cell = table.Cells[r, c];
                        if (cell.MergedInto != null)
                            for (c++; c < table.Cells.GetLength(1); c++)
                                right += (int)(table.Columns[c + 1].Width * 20);
                        rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append(right);
                        cells.Add(cell);
                    }
                    rtf.Append(@"\pard\intbl");
                    foreach (Cell cell in cells)
                        rtf.Append(' ').Append(Escape(cell.Value)).Append(@"\cell");
                    rtf.Append(@"\row");
                }
            }
            rtf.Append('}');
            File.WriteAllText(fileName.ToString(), rtf.ToString(), Encoding.ASCII);
        }

        private static string Align(WdParagraphAlignment alignment)
        {
            return alignment == WdParagraphAlignment.wdAlignParagraphRight ? @"\qr" : @"\ql";
        }

        private static string Escape(string text)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in text ?? "")
            {
                if (ch == '\\' || ch == '{' || ch == '}')
                    escaped.Append('\\').Append(ch);
                else if (ch == '\r' || ch == '\n')
                    escaped.Append(@"\line ");
                else if (ch > 127)
                    escaped.Append(@"\u").Append((short)ch).Append('?');
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }
    }

    public class Document : _Document { }
}
