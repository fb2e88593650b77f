/*
 * Relabels the first and second blocks Transverse and Normal. It appends " **" to the difference
 * for items 11 and 14 when it exceeds the standard value.
 */
using ClosedXML.Excel;

namespace NorreTro.ExcelExport
{
	/// <summary>
	/// Int hel export.
	/// </summary>
	public class IntHelExport : BaseExcelExport
	{
		public IntHelExport()
		{
            
		}

        protected override void exportItems(IXLWorksheet worksheet)
		{
            base.exportItems(worksheet);
            // This overwrites the cell the base loop wrote for the item, so it must run after
            // base.exportItems. The arrays need at least 15 entries.
            if (m_ExportData.ThirdCol[11] > m_ExportData.StandardCol[11])
			{
                worksheet.Cell(11 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[11].ToString("0.#####") + " **";
			}
            if (m_ExportData.ThirdCol[14] > m_ExportData.StandardCol[14])
			{
                worksheet.Cell(14 + m_HeaderOffset, 4).Value = m_ExportData.ThirdCol[14].ToString("0.#####") + " **";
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
