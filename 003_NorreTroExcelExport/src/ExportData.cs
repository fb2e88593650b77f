/*
 * Holds the input for BaseExcelExport as a plain set of properties. The arrays are read in
 * parallel by item index, so Item, StandardCol and ThirdCol must reach every index that GivenCol
 * reaches. Arrays stay null until they are assigned.
 */
using System.Collections.Generic;

namespace NorreTro.ExcelExport
{
    public class ExportData
    {
        private double[] m_StandardCol;
        private double[] m_ThirdCol;
        private double[] m_GivenCol;
        private string[] m_Item;
        private string m_Title = string.Empty;
        private string m_DepthTitle = string.Empty;
        private bool m_Metric;
        /// <summary>
        /// When this is 0, or not below GivenCol.Length, the exporter uses every item up to the end
        /// of GivenCol.
        /// </summary>
        private int m_LastItemIndex;
        /// <summary>
        /// At -1 or 0 all items go in one block. A positive value splits the table, so items after
        /// this index move to columns 6 to 8.
        /// </summary>
        private int m_SecondColStart = -1;
        private string m_ExcelOutputFilePath = string.Empty;

        /// <summary>
        /// Each pair is written as a key cell with its value in the cell below it. When the list is
        /// empty, nothing is written under the table.
        /// </summary>
        private List<KeyValuePair<string, string>> m_MoreInfo = new List<KeyValuePair<string, string>>();

        public double[] StandardCol
        {
            get
            {
                return m_StandardCol;
            }
            set
            {
                m_StandardCol = value;
            }
        }

        public double[] ThirdCol
        {
            get
            {
                return m_ThirdCol;
            }
            set
            {
                m_ThirdCol = value;
            }
        }

        public double[] GivenCol
        {
            get
            {
                return m_GivenCol;
            }
            set
            {
                m_GivenCol = value;
            }
        }

        public string[] Item
        {
            get
            {
                return m_Item;
            }
            set
            {
                m_Item = value;
            }
        }

        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        public string DepthTitle
        {
            get
            {
                return m_DepthTitle;
            }
            set
            {
                m_DepthTitle = value;
            }
        }

        public bool Metric
        {
            get
            {
                return m_Metric;
            }
            set
            {
                m_Metric = value;
            }
        }

        public int LastItemIndex
        {
            get
            {
                return m_LastItemIndex;
            }
            set
            {
                m_LastItemIndex = value;
            }
        }

        public int SecondColStart
        {
            get
            {
                return m_SecondColStart;
            }
            set
            {
                m_SecondColStart = value;
            }
        }

        public string ExcelOutputFilePath
        {
            get
            {
                return m_ExcelOutputFilePath;
            }
            set
            {
                m_ExcelOutputFilePath = value;
            }
        }

        public List<KeyValuePair<string, string>> MoreInfo
        {
            get
            {
                return m_MoreInfo;
            }
            set
            {
                m_MoreInfo = value;
            }
        }
    }
}
