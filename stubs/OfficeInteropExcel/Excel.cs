// Stands in for Microsoft.Office.Interop.Excel (Excel automation through COM, not served by any
// registry and needing Excel itself). Only the members the callers use, written from the callers;
// the workbook is kept in memory by EPPlus and SaveAs writes a real .xlsx file.
using System.IO;
using OfficeOpenXml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    /// <summary>The Excel program as an interface (callers cast to it to quit).</summary>
    public interface _Application
    {
        void Quit();
    }

    /// <summary>The Excel program: owns the open workbooks.</summary>
    public class Application : _Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>Whether Excel asks before closing unsaved work; no prompt is ever shown here.</summary>
        public bool DisplayAlerts { get; set; }

        /// <summary>Closes every workbook still open, without saving.</summary>
        public void Quit()
        {
            workbooks.CloseAll();
        }
    }

    /// <summary>The Excel program as created with new (the coclass).</summary>
    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        private readonly System.Collections.Generic.List<Workbook> open = new System.Collections.Generic.List<Workbook>();

        /// <summary>
        /// A new workbook with one empty sheet, or a copy of the template file when Template
        /// names one.
        /// </summary>
        public Workbook Add(object Template)
        {
            string path = Template as string;
            Workbook book = new Workbook(path != null && File.Exists(path) ? new ExcelPackage(new FileInfo(path)) : new ExcelPackage());
            if (book.Package.Workbook.Worksheets.Count == 0)
                book.Package.Workbook.Worksheets.Add("Sheet1");
            open.Add(book);
            return book;
        }

        /// <summary>Opens the workbook file Filename; Save writes back to it. The other arguments are not used.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null, object Editable = null,
            object Notify = null, object Converter = null, object AddToMru = null, object Local = null, object CorruptLoad = null)
        {
            Workbook book = new Workbook(new ExcelPackage(new FileInfo(Filename)));
            open.Add(book);
            return book;
        }

        /// <summary>Closes every open workbook without saving.</summary>
        public void Close()
        {
            CloseAll();
        }

        internal void CloseAll()
        {
            foreach (Workbook book in open.ToArray())
                book.Close(false, System.Type.Missing, System.Type.Missing);
        }
    }

    public class Workbook
    {
        internal ExcelPackage Package;

        internal Workbook(ExcelPackage package)
        {
            Package = package;
        }

        /// <summary>The sheets, numbered from 1.</summary>
        public Sheets Worksheets
        {
            get { return new Sheets(this); }
        }

        /// <summary>The first sheet (the file keeps no other active sheet here).</summary>
        public object ActiveSheet
        {
            get { return new Worksheet(Package.Workbook.Worksheets[1]); }
        }

        /// <summary>Writes the workbook back to the file it was opened from.</summary>
        public void Save()
        {
            Package.Save();
        }

        /// <summary>Writes the workbook as .xlsx to Filename; the other arguments are not used.</summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword,
            object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode,
            object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            Package.SaveAs(new FileInfo((string)Filename));
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (Package == null)
                return;
            if (SaveChanges is bool && (bool)SaveChanges && Filename is string)
                Package.SaveAs(new FileInfo((string)Filename));
            Package.Dispose();
            Package = null;
        }
    }

    public class Sheets
    {
        private readonly Workbook book;

        internal Sheets(Workbook book)
        {
            this.book = book;
        }

        /// <summary>The sheet at a 1-based position, or with the given name (also as get_Item, as callers name it).</summary>
        public object get_Item(object Index) { return this[Index]; }

        [System.Runtime.CompilerServices.IndexerName("Sheet")]
        public object this[object Index]
        {
            get
            {
                ExcelWorksheet sheet = Index is string ? book.Package.Workbook.Worksheets[(string)Index]
                    : book.Package.Workbook.Worksheets[System.Convert.ToInt32(Index)];
                return new Worksheet(sheet);
            }
        }
    }

    public class Worksheet
    {
        internal readonly ExcelWorksheet Sheet;

        internal Worksheet(ExcelWorksheet sheet)
        {
            Sheet = sheet;
        }

        /// <summary>The block of cells in use; on an empty sheet, cell A1.</summary>
        public Range UsedRange
        {
            get
            {
                ExcelAddressBase used = Sheet.Dimension;
                return used == null ? new Range(Sheet, 1, 1) : new Range(Sheet, used.Start.Row, used.Start.Column, used.Rows, used.Columns);
            }
        }
    }

    /// <summary>A block of cells, addressed from its top-left cell.</summary>
    public class Range
    {
        private readonly ExcelWorksheet sheet;
        private readonly int row;
        private readonly int column;

        private readonly int rows = 1;
        private readonly int columns = 1;

        internal Range(ExcelWorksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        internal Range(ExcelWorksheet sheet, int row, int column, int rows, int columns) : this(sheet, row, column)
        {
            this.rows = rows;
            this.columns = columns;
        }

        /// <summary>The range's rows (their Count is the number of rows).</summary>
        public Range Rows
        {
            get { return new Range(sheet, row, column, rows, 1); }
        }

        /// <summary>The range's columns (their Count is the number of columns).</summary>
        public Range Columns
        {
            get { return new Range(sheet, row, column, 1, columns); }
        }

        /// <summary>The number of cells in the range.</summary>
        public int Count
        {
            get { return rows * columns; }
        }

        public Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// The value of the cell RowIndex rows down and ColumnIndex columns across, counting this
        /// range's top-left cell as (1, 1).
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get { return sheet.Cells[row + System.Convert.ToInt32(RowIndex) - 1, column + System.Convert.ToInt32(ColumnIndex) - 1].Value; }
            set { sheet.Cells[row + System.Convert.ToInt32(RowIndex) - 1, column + System.Convert.ToInt32(ColumnIndex) - 1].Value = value; }
        }
    }
}
