/*
 * Writes one worksheet of item comparisons to an Excel file through ClosedXML. Export adds a sheet
 * named after ExportData.Title, then runs setHeader, exportItems and exportMore in that order, and
 * saves the workbook to ExcelOutputFilePath. The steps share state through fields: setHeader sets
 * m_HeaderOffset, exportItems leaves the last first-block item index in m_ItemOffset, and
 * exportMore uses both to place its key/value pairs below the table. Subclasses override the
 * virtual steps.
 */
using System;
using System.IO;

using ClosedXML.Excel;

namespace NorreTro.ExcelExport
{
    public class BaseExcelExport : IDisposable
    {
        /// <summary>
        /// Holds the last item index written in the first block, and stays 0 if no item row is
        /// written.
        /// </summary>
        public int m_ItemOffset = 0;
        /// <summary>
        /// Rows above the data, so item i lands on row i + m_HeaderOffset; item 1 goes on row 3.
        /// </summary>
        public int m_HeaderOffset = 2;

        protected ExportData m_ExportData = new ExportData();

        protected XLWorkbook workbook = new XLWorkbook();        

        public ExportData ExportData
        {
            get
            {
                return m_ExportData;
            }
            set
            {
                m_ExportData = value;
            }
        }

        public BaseExcelExport()
        {
        }
			
		virtual public void Export()
        {
            var worksheet = workbook.Worksheets.Add(ExportData.Title);

            // Setup the headers
            setHeader(worksheet);

            // Setup the data
            exportItems(worksheet);

            // Setup other information
            exportMore(worksheet);

            // Any existing file at the output path is removed before SaveAs writes the workbook
            // there.
            if (File.Exists(ExportData.ExcelOutputFilePath))
            {
                File.Delete(ExportData.ExcelOutputFilePath);
            }

            workbook.SaveAs(ExportData.ExcelOutputFilePath);
        }

        protected virtual void setHeader(IXLWorksheet worksheet)
        {
            // Row 1 holds the unit system, the titles and the current time, and row 2 holds the
            // column labels.
            string unit = (ExportData.Metric)? "*Metric*" : "*English*";

            worksheet.Cell(1, 1).Value = unit;
            worksheet.Cell(1, 2).Value = ExportData.Title;
            worksheet.Cell(1, 3).Value = ExportData.DepthTitle;
            worksheet.Cell(1, 4).Value = "'" + DateTime.Now.ToString("MMMM dd, yyyy H:mm");

            worksheet.Cell(2, 1).Value = "Item";
            worksheet.Cell(2, 2).Value = "Given";
            worksheet.Cell(2, 3).Value = "Standard";
            worksheet.Cell(2, 4).Value = "Diff. Produced Using Std.";

            // The labels for columns 6 to 8 are written only when a second block of items is in
            // use.
            if (ExportData.SecondColStart > 0)
            {
                worksheet.Cell(2, 6).Value = "Item";
                worksheet.Cell(2, 7).Value = "Given";
                worksheet.Cell(2, 8).Value = "Standard";
            }

            m_HeaderOffset = 2;

            worksheet.Row(1).Style.Font.SetBold();
            worksheet.Row(2).Style.Font.SetBold();
        }

        protected virtual void exportItems(IXLWorksheet worksheet)
        {
            // With a GivenCol of length 21, LastItemIndex 0 and SecondColStart 10, lastItem is 20
            // and col0End becomes 10. Items 1 to 10 then go in columns 1 to 4, and items 11 to 20
            // go in columns 6 to 8.
            int col0End = ExportData.GivenCol.Length - 1;
            if (ExportData.LastItemIndex > 0 && ExportData.LastItemIndex < ExportData.GivenCol.Length)
            {
                col0End = ExportData.LastItemIndex;
            }
            int lastItem = col0End;
            if (ExportData.SecondColStart > 0 && ExportData.SecondColStart < col0End)
            {
                col0End = ExportData.SecondColStart;
            }

            // The loop starts at 1, so index 0 of every array is never exported.
            for (int i = 1; i <= col0End; i++)
            {
                m_ItemOffset = i;
                worksheet.Cell(i + m_HeaderOffset, 1).Value = ExportData.Item[i];
                worksheet.Cell(i + m_HeaderOffset, 2).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                // Values are written as text with up to five decimals, so 3.0 becomes "3" and 2.5
                // stays "2.5".
                worksheet.Cell(i + m_HeaderOffset, 2).Value = ExportData.GivenCol[i].ToString("0.#####");
                worksheet.Cell(i + m_HeaderOffset, 3).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                worksheet.Cell(i + m_HeaderOffset, 3).Value = ExportData.StandardCol[i].ToString("0.#####");
                // A zero or negative difference leaves the cell blank.
                if (ExportData.ThirdCol[i] > 0)
                {
                    worksheet.Cell(i + m_HeaderOffset, 4).Value = ExportData.ThirdCol[i].ToString("0.#####");
                }
                worksheet.Cell(i + m_HeaderOffset, 4).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;

                // Row i of the second block shows item SecondColStart + i, and it stops once that
                // index passes lastItem.
                if (ExportData.SecondColStart > 0
                   && ExportData.SecondColStart + i <= lastItem)
                {
                    worksheet.Cell(i + m_HeaderOffset, 6).Value = ExportData.Item[ExportData.SecondColStart + i];
                    worksheet.Cell(i + m_HeaderOffset, 7).Value = ExportData.GivenCol[ExportData.SecondColStart + i].ToString("0.#####");
                    worksheet.Cell(i + m_HeaderOffset, 7).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                    worksheet.Cell(i + m_HeaderOffset, 8).Value = ExportData.StandardCol[ExportData.SecondColStart + i].ToString("0.#####");
                    worksheet.Cell(i + m_HeaderOffset, 8).Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Right;
                }
            }
        }

        protected virtual void exportMore(IXLWorksheet worksheet)
        {
            // Pairs are laid out in a grid that is 6 columns wide with a second block and 4
            // columns wide without one.
            int byCol = (ExportData.SecondColStart > 0)? 6 : 4;
            // With 10 first-block items, keys start on row 14 with their values on row 15. After a
            // full row of pairs, the next keys go three rows down, on row 17.
            int row = m_HeaderOffset + m_ItemOffset + 2;
            int col = 1;
            foreach (var pair in ExportData.MoreInfo)
            {
                worksheet.Cell(row, col).Value = pair.Key;
                worksheet.Cell(row + 1, col).Value = pair.Value;
                col ++;
                if (col > byCol)
                {
                    row += 3;
                    col = 1;
                }
            }
        }

		/// <summary>
		/// Disposing releases the workbook, so Export cannot be used afterwards.
		/// </summary>
		public void Dispose()
		{
			workbook.Dispose();
		}
    }
}
