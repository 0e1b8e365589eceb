// Part of the stand-in for the outside Crystal Reports runtime: what ReportDocument's export and
// print write. The report is laid out plainly (its name, parameters, formulas, then every kept
// table with a header row, and the same for each subreport) and written as PDF through PDFsharp,
// as CSV for the spreadsheet formats, as tab-separated text for the word-processor formats, or
// drawn page by page on a System.Drawing.Printing.PrintDocument.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace CrystalDecisions
{
    internal static class ReportOutput
    {
        private const float PageWidth = 595, PageHeight = 842, Margin = 36;   // A4 in points
        private const float FontSize = 8, TitleSize = 12, LineHeight = 11;
        private const int MaxCellChars = 40;

        private class Piece
        {
            public int Page;
            public float X, Y, Size;
            public bool Bold;
            public string Text;
        }

        public static void Export(ReportDocument report, ExportFormatType format, string fileName)
        {
            switch (format)
            {
                case ExportFormatType.PortableDocFormat:
                    WritePdf(report, fileName);
                    break;
                // These spreadsheet formats give CSV text in this stub, so a file named .xls holds
                // comma-separated rows rather than the Excel workbook that Crystal Reports writes.
                case ExportFormatType.Excel:
                case ExportFormatType.ExcelRecord:
                case ExportFormatType.CharacterSeparatedValues:
                    File.WriteAllText(fileName, Csv(report), Encoding.UTF8);
                    break;
                // Every other format gets the same tab-separated text in this stub, while Crystal
                // Reports writes each format as its own kind of file.
                default:
                    File.WriteAllText(fileName, PlainText(report), Encoding.UTF8);
                    break;
            }
        }

        public static void Print(ReportDocument report, int copies, bool collated, int startPage, int endPage)
        {
            List<Piece> pieces = Layout(report);
            int pageCount = pieces.Count == 0 ? 1 : pieces.Max(p => p.Page) + 1;
            int first = startPage > 0 ? startPage - 1 : 0;
            int last = endPage > 0 ? Math.Min(endPage, pageCount) - 1 : pageCount - 1;
            int page = first;

            using (PrintDocument document = new PrintDocument())
            {
                document.DocumentName = report.Title;
                if (!string.IsNullOrEmpty(report.PrintOptions.PrinterName))
                    document.PrinterSettings.PrinterName = report.PrintOptions.PrinterName;
                document.PrinterSettings.Copies = (short)Math.Max(1, copies);
                document.PrinterSettings.Collate = collated;
                document.BeginPrint += (s, e) => page = first;
                document.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    foreach (Piece piece in pieces.Where(p => p.Page == page))
                        using (Font font = new Font("Arial", piece.Size, piece.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point))
                            e.Graphics.DrawString(piece.Text, font, Brushes.Black, piece.X, piece.Y);
                    page++;
                    e.HasMorePages = page <= last;
                };
                document.Print();
            }
        }

        private static void WritePdf(ReportDocument report, string fileName)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new SegoeWpFontResolver();

            List<Piece> pieces = Layout(report);
            int pageCount = pieces.Count == 0 ? 1 : pieces.Max(p => p.Page) + 1;
            using (PdfDocument document = new PdfDocument())
            {
                document.Info.Title = report.Title;
                // Each page is A4 with the fixed margins of Layout here, whatever paper and page
                // setup the report was designed with, unlike Crystal Reports, which follows the
                // report's own page setup.
                for (int i = 0; i < pageCount; i++)
                {
                    PdfPage page = document.AddPage();
                    page.Width = XUnit.FromPoint(PageWidth);
                    page.Height = XUnit.FromPoint(PageHeight);
                    using (XGraphics graphics = XGraphics.FromPdfPage(page))
                        foreach (Piece piece in pieces.Where(p => p.Page == i))
                        {
                            XFont font = new XFont("Segoe WP", piece.Size, piece.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                            graphics.DrawString(piece.Text, font, XBrushes.Black, piece.X, piece.Y + piece.Size, XStringFormats.Default);
                        }
                }
                document.Save(fileName);
            }
        }

        // Every report and subreport with its tables, in order.
        private static IEnumerable<ReportDocument> AllReports(ReportDocument report)
        {
            yield return report;
            foreach (ReportDocument sub in report.Subreports.Items)
                foreach (ReportDocument r in AllReports(sub))
                    yield return r;
        }

        private static string Format(object value)
        {
            if (value == null || value == DBNull.Value)
                return "";
            return Convert.ToString(value);
        }

        private static string ParameterText(ParameterField field)
        {
            return field.Name + " = " + string.Join(", ", field.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => Format(v.Value)));
        }

        private static string Csv(ReportDocument report)
        {
            StringBuilder text = new StringBuilder();
            foreach (ReportDocument r in AllReports(report))
                foreach (DataTable table in r.Data.Tables)
                {
                    if (text.Length > 0)
                        text.AppendLine();
                    text.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))));
                    foreach (DataRow row in table.Rows)
                        text.AppendLine(string.Join(",", row.ItemArray.Select(v => CsvField(Format(v)))));
                }
            return text.ToString();
        }

        private static string CsvField(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private static string PlainText(ReportDocument report)
        {
            StringBuilder text = new StringBuilder();
            foreach (ReportDocument r in AllReports(report))
            {
                text.AppendLine(r.Title);
                foreach (ParameterField field in r.ParameterFields)
                    text.AppendLine(ParameterText(field));
                foreach (FormulaFieldDefinition formula in r.DataDefinition.FormulaFields.Items)
                    text.AppendLine(formula.Name + " = " + formula.Text);
                foreach (DataTable table in r.Data.Tables)
                {
                    text.AppendLine();
                    text.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow row in table.Rows)
                        text.AppendLine(string.Join("\t", row.ItemArray.Select(Format)));
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        // Places the report's text on A4 pages: one line per parameter and formula, then each
        // table in columns as wide as their longest text (up to 40 characters), shrunk to fit.
        private static List<Piece> Layout(ReportDocument report)
        {
            List<Piece> pieces = new List<Piece>();
            int page = 0;
            float y = Margin;
            float charWidth = FontSize * 0.55f;

            Action<float> advance = height =>
            {
                y += height;
                if (y > PageHeight - Margin - LineHeight)
                {
                    page++;
                    y = Margin;
                }
            };
            Action<string, float, float, bool> put = (text, x, size, bold) =>
                pieces.Add(new Piece { Page = page, X = x, Y = y, Size = size, Bold = bold, Text = text });

            foreach (ReportDocument r in AllReports(report))
            {
                put(r.Title, Margin, TitleSize, true);
                advance(TitleSize + 6);
                foreach (ParameterField field in r.ParameterFields)
                {
                    put(ParameterText(field), Margin, FontSize, false);
                    advance(LineHeight);
                }
                foreach (FormulaFieldDefinition formula in r.DataDefinition.FormulaFields.Items)
                {
                    put(formula.Name + " = " + formula.Text, Margin, FontSize, false);
                    advance(LineHeight);
                }

                foreach (DataTable table in r.Data.Tables)
                {
                    advance(LineHeight);
                    int[] chars = new int[table.Columns.Count];
                    for (int c = 0; c < chars.Length; c++)
                    {
                        int longest = table.Columns[c].ColumnName.Length;
                        foreach (DataRow row in table.Rows)
                            longest = Math.Max(longest, Format(row[c]).Length);
                        chars[c] = Math.Min(longest, MaxCellChars) + 2;
                    }
                    float total = chars.Sum() * charWidth;
                    float scale = Math.Max(0.4f, Math.Min(1f, (PageWidth - 2 * Margin) / Math.Max(total, 1f)));

                    Action<string[], bool> putRow = (cells, bold) =>
                    {
                        float x = Margin;
                        for (int c = 0; c < cells.Length; c++)
                        {
                            string cell = cells[c].Length > MaxCellChars ? cells[c].Substring(0, MaxCellChars) : cells[c];
                            put(cell, x, FontSize * scale, bold);
                            x += chars[c] * charWidth * scale;
                        }
                        advance(LineHeight * Math.Max(scale, 0.8f));
                    };
                    putRow(table.Columns.Cast<DataColumn>().Select(col => col.ColumnName).ToArray(), true);
                    foreach (DataRow row in table.Rows)
                        putRow(row.ItemArray.Select(Format).ToArray(), false);
                }
                advance(LineHeight);
            }
            return pieces;
        }

        // PDFsharp finds no fonts of the system here; it draws with the Segoe WP faces it ships.
        private class SegoeWpFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                return new FontResolverInfo(isBold ? "SegoeWP-Bold" : "SegoeWP");
            }

            public byte[] GetFont(string faceName)
            {
                return faceName == "SegoeWP-Bold" ? PdfSharp.WPFonts.FontDataHelper.SegoeWPBold : PdfSharp.WPFonts.FontDataHelper.SegoeWP;
            }
        }
    }
}
