/*
 * Keeps columns 0, 2 and 3 from becoming the current or a selected cell by redirecting any such
 * request to column 1 of the same row.
 */
using System.Windows.Forms;

namespace NorreTro.CustomControls
{
   public class myDataGridView : DataGridView
   {
      private int[] columnToSkip = { 0, 2, 3 };//0 or whatever cols you don't want to be able to select

      protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
      {
         // For example, a click on column 3 of row 5 makes column 1 of row 5 current; other
         // columns pass through unchanged.
         switch (columnIndex)
         {
            case 0:
            case 2:
            case 3:
               return base.SetCurrentCellAddressCore(1, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
         }
         return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
      }

      protected override void SetSelectedCellCore(int columnIndex, int rowIndex, bool selected)
      {
         // Uses the same redirect as above, so the selection stays in line with where the current
         // cell lands.
         switch (columnIndex)
         {
            case 0:
            case 2:
            case 3:
               base.SetSelectedCellCore(1, rowIndex, selected);
               return;
         }
         base.SetSelectedCellCore(columnIndex, rowIndex, selected);
      }
   }
}
