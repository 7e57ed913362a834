/*
 * Stand-in for the host CAD program's grid control and its data source: an editable
 * DataGridView showing keyed columns and rows, read back with the user's edits, and written to or
 * read from .xls files through NPOI.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Aveva.Pdms.Presentation
{
    public class NetDataSource
    {
        /// <summary>Column key to caption.</summary>
        internal readonly Hashtable Columns;
        /// <summary>Row key to a Hashtable of column key to cell text.</summary>
        internal readonly Hashtable Items;

        public NetDataSource() : this("", new Hashtable(), new Hashtable()) { }

        public NetDataSource(string name, Hashtable columns, Hashtable items)
        {
            Columns = columns;
            Items = items;
        }

        /// <summary>Reads an .xls file: the first row gives the captions, each further row one item.</summary>
        public NetDataSource(string name, string path) : this()
        {
            ISheet sheet;
            using (FileStream stream = File.OpenRead(path)) sheet = new HSSFWorkbook(stream).GetSheetAt(0);
            IRow header = sheet.GetRow(0);
            for (int c = 0; c < header.LastCellNum; c++) Columns.Add(c + 1.0, Text(header, c));
            for (int r = 1; r <= sheet.LastRowNum; r++)
            {
                Hashtable cells = new Hashtable();
                for (int c = 0; c < header.LastCellNum; c++) cells.Add(c + 1.0, Text(sheet.GetRow(r), c));
                Items.Add((double)r, cells);
            }
        }

        private static string Text(IRow row, int column)
        {
            ICell cell = row == null ? null : row.GetCell(column);
            return cell == null ? "" : cell.ToString();
        }
    }

    public class NetGridControl : UserControl
    {
        private readonly DataGridView view = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
        };

        public bool OutlookGroupStyle { get; set; }
        public bool ColumnSummaries { get; set; }

        public NetGridControl()
        {
            Controls.Add(view);
        }

        public void BindToDataSource(NetDataSource source)
        {
            view.Rows.Clear();
            view.Columns.Clear();
            double[] columnKeys = source.Columns.Keys.Cast<double>().OrderBy(k => k).ToArray();
            foreach (double key in columnKeys)
            {
                int index = view.Columns.Add(key.ToString(), (string)source.Columns[key]);
                view.Columns[index].Tag = key;
            }
            foreach (double rowKey in source.Items.Keys.Cast<double>().OrderBy(k => k))
            {
                Hashtable cells = (Hashtable)source.Items[rowKey];
                int index = view.Rows.Add(columnKeys.Select(k => cells[k]).ToArray());
                view.Rows[index].Tag = rowKey;
            }
        }

        /// <summary>The rows as shown, in grid order: row key to a Hashtable of column key to text.</summary>
        public IDictionary getRows()
        {
            view.EndEdit();
            OrderedDictionary rows = new OrderedDictionary();
            foreach (DataGridViewRow row in view.Rows)
            {
                Hashtable cells = new Hashtable();
                foreach (DataGridViewColumn column in view.Columns)
                    cells.Add(column.Tag, (row.Cells[column.Index].Value ?? "").ToString());
                rows.Add(row.Tag, cells);
            }
            return rows;
        }

        public void saveGridToExcel(string path)
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("Sheet1");
            IRow header = sheet.CreateRow(0);
            foreach (DataGridViewColumn column in view.Columns)
                header.CreateCell(column.Index).SetCellValue(column.HeaderText);
            foreach (DictionaryEntry row in getRows())
            {
                IRow line = sheet.CreateRow(sheet.LastRowNum + 1);
                foreach (DataGridViewColumn column in view.Columns)
                    line.CreateCell(column.Index).SetCellValue((string)((Hashtable)row.Value)[column.Tag]);
            }
            using (FileStream stream = File.Create(path)) workbook.Write(stream);
        }

        public void setAlternateRowColor(int r, int g, int b)
        {
            view.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(r, g, b);
        }
    }
}
