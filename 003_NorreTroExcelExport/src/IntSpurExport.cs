/*
 * Exports the base table and appends " **" to the difference for items 9 and 11 when it exceeds
 * their standard value.
 */
using ClosedXML.Excel;

namespace NorreTro.ExcelExport
{
	/// <summary>
	/// Int spur export.
	/// </summary>
	public class IntSpurExport : BaseExcelExport
	{
		public IntSpurExport()
		{
            
		}


        protected override void exportItems(IXLWorksheet worksheet)
		{
            base.exportItems(worksheet);
            // This runs after base.exportItems so that it can replace the plain value already
            // written for the item.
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
