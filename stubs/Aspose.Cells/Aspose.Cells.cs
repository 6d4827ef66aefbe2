// Stand-in for Aspose.Cells (a paid, licensed library): only the members ConSQLite calls
// (ExportToExcel / ImportFromExcel), handing the real xlsx work to the ClosedXML package.
using System.Data;
using ClosedXML.Excel;

namespace Aspose.Cells
{
    public class Workbook
    {
        private XLWorkbook book = new XLWorkbook();

        public WorksheetCollection Worksheets => new WorksheetCollection(book);

        public void Open(string fileName)
        {
            book = new XLWorkbook(fileName);
        }

        public void Save(string fileName)
        {
            book.SaveAs(fileName);
        }
    }

    public class WorksheetCollection
    {
        private readonly XLWorkbook book;

        internal WorksheetCollection(XLWorkbook book) { this.book = book; }

        public Worksheet this[int index]
        {
            get
            {
                if (book.Worksheets.Count == 0) book.Worksheets.Add("Sheet1");
                return new Worksheet(book.Worksheet(index + 1));
            }
        }
    }

    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public string Name
        {
            get { return sheet.Name; }
            set { sheet.Name = value; }
        }

        public Cells Cells => new Cells(sheet);

        public void AutoFitColumns()
        {
            sheet.Columns().AdjustToContents();
        }
    }

    public class Rows
    {
    }

    public class Cell
    {
        private readonly IXLCell cell;

        internal Cell(IXLCell cell) { this.cell = cell; }

        /// <summary>
        /// Every non-empty cell comes back as its formatted text string in this stub, unlike
        /// Aspose.Cells, where Value keeps the cell's own type, such as a number or date.
        /// </summary>
        public object Value => cell.IsEmpty() ? null : (object)cell.GetFormattedString();
    }

    public class Cells
    {
        private readonly IXLWorksheet sheet;

        internal Cells(IXLWorksheet sheet) { this.sheet = sheet; }

        public Rows Rows => new Rows();

        /// <summary>Zero-based index of the last row holding data, -1 when the sheet is empty.</summary>
        public int MaxDataRow => (sheet.LastRowUsed()?.RowNumber() ?? 0) - 1;

        public Cell this[int row, int column] => new Cell(sheet.Cell(row + 1, column + 1));

        public void ImportDataTable(DataTable table, bool isFieldNameShown, int firstRow, int firstColumn)
        {
            int row = firstRow + 1;
            if (isFieldNameShown)
            {
                for (int c = 0; c < table.Columns.Count; c++) sheet.Cell(row, firstColumn + c + 1).Value = table.Columns[c].ColumnName;
                row++;
            }
            foreach (DataRow r in table.Rows)
            {
                // Every value is written as text in this stub, unlike Aspose.Cells, which keeps
                // numbers and dates typed.
                for (int c = 0; c < table.Columns.Count; c++) sheet.Cell(row, firstColumn + c + 1).Value = r[c] == null ? "" : r[c].ToString();
                row++;
            }
        }

        public DataTable ExportDataTableAsString(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            var table = new DataTable();
            for (int c = 0; c < totalColumns; c++) table.Columns.Add("Column" + (c + 1), typeof(string));
            for (int r = 0; r < totalRows; r++)
            {
                var values = new object[totalColumns];
                for (int c = 0; c < totalColumns; c++) values[c] = sheet.Cell(firstRow + r + 1, firstColumn + c + 1).GetFormattedString();
                table.Rows.Add(values);
            }
            return table;
        }
    }
}
