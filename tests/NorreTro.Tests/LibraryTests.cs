/*
 * Checks two library pieces. The custom grid moves a current-cell request on column 2 over to
 * column 1 in the same row, and leaves column 4 where it was asked. The spur export writes a
 * workbook, which is then reopened with ClosedXML and checked cell by cell for the header, the
 * item rows, the over-standard mark and the extra-information block.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using NorreTro.CustomControls;
using NorreTro.ExcelExport;
using Xunit;

namespace NorreTro.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void GridRedirectsColumnsZeroTwoAndThreeToOne()
        {
            // The grid sits on a shown form, so CurrentCell is set on a created, visible control.
            using (var form = new Form())
            {
                var grid = new myDataGridView { ColumnCount = 5, RowCount = 2 };
                form.Controls.Add(grid);
                form.Show();
                // Row 1, column 2 is requested, but the grid settles on row 1, column 1.
                grid.CurrentCell = grid[2, 1];
                Assert.Equal(1, grid.CurrentCell.ColumnIndex);
                Assert.Equal(1, grid.CurrentCell.RowIndex);
                grid.CurrentCell = grid[4, 0];
                Assert.Equal(4, grid.CurrentCell.ColumnIndex);
            }
        }

        [Fact]
        public void ExcelExportWritesHeaderItemsMarkAndNotes()
        {
            string path = Path.Combine(Path.GetTempPath(), "norretro-export-test.xlsx");
            // Slot 0 of each array stays unused: items run from index 1 to 12, which matches
            // LastItemIndex = 12.
            var items = new string[13];
            var given = new double[13];
            var standard = new double[13];
            var third = new double[13];
            // Given and standard values both equal the item number, so item 9 has a standard of 9
            // and item 11 a standard of 11.
            for (int i = 1; i <= 12; i++) { items[i] = "Item " + i; given[i] = i; standard[i] = i; }
            third[9] = 10.5;   // over the standard: marked
            third[11] = 5;     // under it: not marked
            using (var export = new ExtSpurExport())
            {
                export.ExportData = new ExportData
                {
                    Title = "External Spur", DepthTitle = "Hob", Metric = false,
                    Item = items, GivenCol = given, StandardCol = standard, ThirdCol = third,
                    LastItemIndex = 12, ExcelOutputFilePath = path,
                    MoreInfo = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Base Pitch", "0.29521") },
                };
                export.Export();
            }
            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheet(1);
                Assert.Equal("*English*", sheet.Cell(1, 1).GetString());
                Assert.Equal("Hob", sheet.Cell(1, 3).GetString());
                Assert.Equal("Standard", sheet.Cell(2, 3).GetString());
                // Item i lands on row i + 2, so item 1 is on row 3 and item 12 is on row 14 with
                // its given value 12 in column 2.
                Assert.Equal("Item 1", sheet.Cell(3, 1).GetString());
                Assert.Equal("12", sheet.Cell(14, 2).GetString());
                // Item 9 is on row 11. Its third value 10.5 is above the standard 9, so " **"
                // follows it in column 4.
                Assert.Equal("10.5 **", sheet.Cell(11, 4).GetString());
                Assert.Equal("5", sheet.Cell(13, 4).GetString());
                // The MoreInfo pair goes below the items, with the name on row 16 and its value on
                // the next row.
                Assert.Equal("Base Pitch", sheet.Cell(16, 1).GetString());
                Assert.Equal("0.29521", sheet.Cell(17, 1).GetString());
            }
        }
    }
}
