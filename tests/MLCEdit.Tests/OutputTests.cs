using System;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using MLCEdit.Tools;
using NUnit.Framework;
using static MLCEdit.Tests.UI;

namespace MLCEdit.Tests
{
    public class OutputTests
    {
        private mainForm form;

        // A new file (rows: END) with 41 rows in front of END: contact I<n> at column 0, links,
        // coil O<n> at column 9, as the editor keeps them; every device gets a short comment.
        [SetUp]
        public void SetUp()
        {
            form = new mainForm("");
            for (int i = 0; i < 41; i++)
            {
                TCellNode node = new TCellNode { PlcBuf = new byte[40], LabelName = "Mlc0.lad" };
                node.PlcBuf[1] = 1; node.PlcBuf[2] = (byte)i;
                for (int p = 1; p < 9; p++) node.PlcBuf[p * 4 + 1] = 13;
                node.PlcBuf[37] = 14; node.PlcBuf[38] = (byte)i; node.PlcBuf[39] = 2;
                Ladder.Data.Insert(i, node);
                form.AddCellCommentOnCursor(i, 0);
                form.AddCellCommentOnCursor(i, 9);
            }
            foreach (var list in CellComment.GetAllCellList())
                foreach (MLCEdit.Tools.Cell cell in list) { cell.ShortComment = "S " + cell.Name; cell.LongComment = "長 " + cell.Name; }
        }

        [TearDown]
        public void TearDown() { form.Dispose(); Ladder.Data.Clear(); CellComment.Clear(); }

        // File > Print after the dialog: 42 rows at 20 lines a page give pages 1-3; a page range
        // 2-3 prints two pages.
        [Test]
        public void PrintPagesOfTheRange()
        {
            PrintDocument doc = (PrintDocument)typeof(mainForm).GetField("printDocument", Any).GetValue(form);
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.PrinterSettings.PrintRange = PrintRange.SomePages;
            doc.PrinterSettings.FromPage = 2;
            doc.PrinterSettings.ToPage = 3;
            doc.Print();
            Assert.AreEqual(2, preview.GetPreviewPageInfo().Length);
        }

        // File > PDF draws each page with printPDFpage: one image per row and the cell texts in
        // the font named by the code (C:\Windows\fonts\kaiu.ttf, set up beside the tests).
        [Test]
        public void PdfPageHoldsRowImagesAndCellTexts()
        {
            MemoryStream pdf = new MemoryStream();
            Document document = new Document();
            PdfWriter writer = PdfWriter.GetInstance(document, pdf);
            document.Open();
            typeof(mainForm).GetMethod("printPDFpage", Any).Invoke(form, new object[] { writer.DirectContent, 0, 15 });
            document.Close();
            string text = System.Text.Encoding.GetEncoding(28591).GetString(pdf.ToArray());
            Assert.AreEqual(16, Regex.Matches(text, @"/SMask \d+ 0 R").Count); // a row image and its alpha mask
            StringAssert.Contains("/FontFile2", text);
            StringAssert.Contains("Identity-H", text);
        }

        // Help > Export Comments to Word: the header, the column titles and one row per device,
        // with empty comments for I0, which has none.
        [Test]
        public void WordExportHoldsHeaderAndOneRowPerDevice()
        {
            string file = Path.Combine(Path.GetTempPath(), "OutputTests.doc");
            CellComment.EditCellComment("I0", null, null);
            Assert.AreEqual("Comment Output Success", typeof(mainForm).GetMethod("outputComment2Word", Any).Invoke(form, new object[] { file }));
            string rtf = File.ReadAllText(file);
            StringAssert.StartsWith(@"{\rtf1", rtf);
            StringAssert.Contains("FABRIKAM MLCEdit Comment Output", rtf);
            StringAssert.Contains(@"\intbl Cellname\cell Short Comment\cell Long Comment\cell\row", rtf);
            StringAssert.Contains(@"\intbl I0\cell \cell \cell\row", rtf);
            Assert.AreEqual(81, Regex.Matches(rtf, @"\\intbl [IO]\d+\\cell S [IO]\d+\\cell \\u-27273\?").Count);
            File.Delete(file);
        }
    }
}
