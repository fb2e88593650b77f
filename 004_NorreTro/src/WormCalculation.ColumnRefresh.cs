/*
 * Refreshes calculation arrays: one method copies entries 1 to 22 of d into FirstColumnStores, the
 * other recomputes index 11 of d and r from their entries 2 and 9. The coefficient is chosen by
 * dep_sysEntry, and the 25.4 factor is applied when Metric is set.
 */
using System.Windows.Forms;


namespace NorreTro
{
    /// @class WormCalculation
    /// @brief Расширение класса NorreTro - Расчет Червяков
    /// 
    public partial class WormCalculation
    {
        #region Методы

        /// @fn void FirstColumnRefresh
        public void FirstColumnRefresh()
        {
            // Each d[i] lands in FirstColumnStores[i - 1], e.g. d[5] goes to index 4, so d needs
            // at least 23 entries and FirstColumnStores at least 22.
            for (int i = 1; i <= 22; i++)
            {
                if (i == 1)
                {
                    FirstColumnStores[0] = d[i];
                }

                else if (i > 1)
                {
                    FirstColumnStores[i - 1] = d[i];
                }
            }
        }

        /// @fn void RefreshThroatDiameter
        void RefreshThroatDiameter()
        {

            // Coefficient 1.0 for dep_sysEntry up to 3, 0.8 for 4; any larger value leaves d[11]
            // and the copied fields unchanged.
            switch (dep_sysEntry)
            {
                case int system when system <= 3:
                    {
                        // Example: d[2] = 8, d[9] = 2 gives 2.25, or 8.35 in metric mode. A zero
                        // d[2] gives infinity.
                        d[11] = (1.0 / d[2]) * 2 + d[9];

                        if (Metric == true)
                        {
                            d[11] = (1.0 / d[2]) * 2 * 25.4 + d[9];
                        }

                        // Mirrors the new value into every throat field so they agree after the
                        // refresh.
                        d2[11] = d[11];
                        constThroatEntry = d[11];
                        ThroatDiameter = d[11];
                        NoChangeThroatDiameter = d[11];
                        ThroatRetentionary = d[11];
                        RefreshThroatDiameterVariable = d[11];
                        break;
                    }

                case 4:
                    {
                        d[11] = (0.8 / d[2]) * 2 + d[9];

                        if (Metric == true)
                        {
                            d[11] = ((0.8 / d[2]) * 2 * 25.4) + d[9];
                        }

                        d2[11] = d[11];
                        constThroatEntry = d[11];
                        ThroatDiameter = d[11];
                        NoChangeThroatDiameter = d[11];
                        ThroatRetentionary = d[11];
                        RefreshThroatDiameterVariable = d[11];
                        break;
                    }
            }

            // Same formula applied to r, with the result mirrored only into r3[11].
            switch (dep_sysEntry)
            {
                case int system when system <= 3:
                    {
                        r[11] = (1.0 / r[2]) * 2 + r[9];

                        if (Metric == true)
                        {
                            r[11] = (1.0 / r[2]) * 2 * 25.4 + r[9];
                        }

                        r3[11] = r[11];
                        break;
                    }

                case 4:
                    {
                        r[11] = (0.8 / r[2]) * 2 + r[9];

                        if (Metric == true)
                        {
                            r[11] = ((0.8 / r[2]) * 2 * 25.4) + r[9];
                        }

                        r3[11] = r[11];
                        break;
                    }
            }
        }
        #endregion
    }
}
