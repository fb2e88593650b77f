/*
 * Carries the shaper cutter's tooth count, diameters, wire or span measurement and flags that
 * fig_shap reads and getMoreList updates.
 */
using System;

namespace NorreTro
{
    public class ShaperData
    {
        public double Teeth { get; set; }

        public double Major { get; set; }

        public double Minor { get; set; }

        public double Wires { get; set; }

        public double Measure { get; set; }

        public bool Span { get; set; }

        public bool UnitConvert { get; set; }

        public bool UnderCut { get; set; }
    }
}
