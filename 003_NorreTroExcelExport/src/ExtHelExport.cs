/*
 * Fills the same sheet as the base class but relabels the two blocks Transverse and Normal. It
 * also appends " **" to the difference for items 10 and 12 when it exceeds the standard value.
 */
using ClosedXML.Excel;

namespace NorreTro.ExcelExport
{
	/// <summary>
	/// Ext hel export.
	/// </summary>
	public class ExtHelExport : BaseExcelExport
	{		
		public ExtHelExport()
		{
            
		}

		protected override void exportItems(IXLWorksheet worksheet)
		{
			base.exportItems(worksheet);
            // This writes to row index + m_HeaderOffset, the row of the first-block item at that
            // index. ThirdCol and StandardCol need at least 13 entries.
            if (m_ExportData.ThirdCol[10] > m_ExportData.StandardCol[10])
			{
                worksheet.Cell(10 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[10].ToString("0.#####") + " **";
			}
            if (m_ExportData.ThirdCol[12] > m_ExportData.StandardCol[12])
			{
                worksheet.Cell(12 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[12].ToString("0.#####") + " **";
			}
		}


        protected override void setHeader(IXLWorksheet worksheet)
        {
            base.setHeader(worksheet);
            worksheet.Cell(2, 1).Value = "Transverse";
            worksheet.Cell(2, 6).Value = "Normal";
        }
	}
}
