/*
 * Exports the base table unchanged, but marks the difference for items 9 and 11 with " **" when it
 * exceeds their standard value.
 */
using ClosedXML.Excel;

namespace NorreTro.ExcelExport
{
	/// <summary>
	/// Ext spur export.
	/// </summary>
	public class ExtSpurExport : BaseExcelExport
	{		
		public ExtSpurExport()
		{
			m_HeaderOffset = 2;
		}


		protected override void exportItems(IXLWorksheet worksheet)
		{
			base.exportItems(worksheet);
            // The arrays must have at least 12 entries, or the indexing here fails.
            if (m_ExportData.ThirdCol[9] > m_ExportData.StandardCol[9])
			{
                worksheet.Cell(9 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[9].ToString("0.#####") + " **";
			}
            if (m_ExportData.ThirdCol[11] > m_ExportData.StandardCol[11])
			{
                worksheet.Cell(11 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[11].ToString("0.#####") + " **";
			}
		}
	}
}
