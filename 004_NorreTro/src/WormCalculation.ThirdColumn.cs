/*
 * Computes a third column of worm gear values in the shared r2 array from the entered centre
 * distance d[18], working on the d, d2, r, r1, r2 and r3 arrays and the throat and thickness
 * fields of the partial class WormCalculation. ChangeDepth applies a depth-system choice
 * (dep_sys). It clears r2, sets the whole depth r[12] and the throat r[11] and r3[11] for that
 * system, and for some systems re-derives tooth thickness through SubMath and
 * ExternalHelicalMath.mow2circ. thirdcolumn, thirdcol and thirdcolsav rebuild r2 from the pitch
 * diameter 2·d[18] − d[16], keep the last complete set in r3 or d2, and publish r2[11] to throat
 * fields such as NonStdCD. NonStdCDMathCorrective corrects NonStdCD for depth system 4 from
 * thickness differences and needs TransversePressureAngle, which RecalLandAtThroat sets, and
 * CTTentry and CTT, which ChangeDepth refreshes at its end.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using NorreTro.ExcelExport;
using NorreTro.Calculations;
using NorreTro.CustomControls;

namespace NorreTro
{
    /// <summary>
    /// WormCalculation
    /// </summary>
    public partial class WormCalculation
    {
        #region "Non-StandardCenterDistance"

        /// <summary>
        /// NonStdCDMathCorrective
        /// </summary>
        public void NonStdCDMathCorrective()
        {
            // For dep_sys 4 only, one branch is chosen by comparing CTTentry with CTT (both
            // rounded to 5 places), the Metric flag and whether d[16] and d[18] still equal r[16]
            // and r[18]. Each branch sets NoChangeThroatStd, takes a thickness difference from the
            // [20] entries of r, r1 and d, divides it by the tangent of the transverse pressure
            // angle and combines it with SumCenterDistance and SumThroat to set NonStdCD.
            double circular_tooth_thickness;
            double thckdiff, sumdiff_axialthick;


            // With depth system 4 the entered thickness is reloaded from d[20], so the comparisons
            // below use the current entry.
            if (dep_sys == 4)
            {
                CTTentry = d[20];
            }
           

            // First case: imperial, entered thickness above CTT, and d[16] and d[18] unchanged
            // from r.
            if ((System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5)) && (Metric == false) && (d[16] == r[16]) && (d[18] == r[18]) && (Metric == false)
                && (dep_sys == 4))
            {
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 3.2;
                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 3.16;
                }
                // Example: r[20] = 0.30 and r1[20] = 0.32 give thckdiff = 0.02. When r[20] equals
                // both r1[20] and d[20], neither test passes and the difference is 0.
                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = r1[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else
                {
                    thckdiff = 0;
                }
                // The thickness difference is divided by the tangent of TransversePressureAngle.
                // That field must be current, and an angle whose tangent is zero makes this double
                // division give infinity or NaN.
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                // The absolute value makes SumDiffInAxialTT non-negative, and the sign is applied
                // below from the direction of the centre-distance change. Example: 0.05 + (−0.2) +
                // 0.1 = −0.05, which is stored as 0.05.
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                // A centre distance d[18] above r[18] subtracts the sum and a smaller one adds it.
                // Under this branch's guard d[18] equals r[18], so only the NonStdCD > 0 test can
                // apply, and otherwise NonStdCD keeps its prior value.
                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (NonStdCD > 0)
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {

                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }

            }


            // Metric counterpart of the first case. If no direction test applies, NonStdCD falls
            // back to the standard throat r[11].
            if ((System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5)) && (Metric == true) && (d[16] == r[16]) && (d[18] == r[18]) && (Metric == true)
                && (dep_sys == 4))
            {
                // These writes change the shared arrays, so after this branch d[20] holds CTTentry
                // and r[20] holds CTT for every later reader.
                d[20] = CTTentry;
                r[20] = CTT;
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 81.28;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 80.264;
                }
                // Unlike the imperial case, the second test here measures the difference from
                // d[20] rather than r1[20].
                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = r1[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - d[20];
                }
                else
                {
                    thckdiff = 0;
                }
                
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                // Because the guard requires d[18] to equal r[18], the result is NoChangeThroatStd
                // + SumDiffInAxialTT when NonStdCD is already positive, and r[11] otherwise.
                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else if (NonStdCD > 0)
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = r[11];
                }

            }
            else if ((System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5))
                && (Metric == false) && (d[18] != r[18]) && (Metric == false) && (dep_sys == 4))
            {
                // Imperial case where the rounded thicknesses match but d[18] differs from r[18].
                // NoChangeThroatStd becomes 3.16, and NonStdCD is that value minus
                // SumDiffInAxialTT when d[18] > r[18] and plus it when d[18] is smaller.
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 3.2;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 3.16;
                }

                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = r1[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else
                {
                    thckdiff = 0;
                }
               
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else if (NonStdCD > 0)
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = NoChangeThroatStd + circular_tooth_thickness;
                }
            }
            else if ((System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5))
                && (Metric == true) && (d[18] != r[18]) && (Metric == false) && (dep_sys == 4))
            {
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 81.28;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 80.264;

                }
                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = r1[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else
                {
                    thckdiff = 0;
                }
                
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = NoChangeThroatStd + circular_tooth_thickness;
                }

            }
            else if ((System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5))
                && (Metric == false) && (d[18] != r[18]) && (Metric == false) && (dep_sys == 4))
            {
                // Imperial case with the entered thickness below CTT and a changed centre
                // distance; it uses the same steps and signs as the case above.
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 3.2;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 3.16;
                }

                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = r1[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else
                {
                    thckdiff = 0;
                }
                
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = NoChangeThroatStd + circular_tooth_thickness;
                }
            }

            else if ((System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5))
                && (Metric == true) && (d[18] != r[18]) && (Metric == false) && (dep_sys == 4))
            {
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 81.28;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 80.264;
                }

                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = d[20] - r[20];   
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else
                {
                    thckdiff = 0;
                }
                
                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = NoChangeThroatStd + circular_tooth_thickness;
                }
            }
            else if ((System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5))
                    && (Metric == true) && (d[18] == r[18]) && (dep_sys == 4))
            {
                // Metric case where the thickness and the centre distance are both unchanged.
                if (dep_sys != 4)
                {
                    NoChangeThroatStd = 81.28;

                }
                if (dep_sys == 4)
                {
                    NoChangeThroatStd = 80.264;
                }

                // Under this guard Metric is true, so when r[20] matches both r1[20] and d[20],
                // thckdiff takes the literal 80.264 (the same one assigned to NoChangeThroatStd)
                // instead of zero.
                if (r[20] < r1[20] || r[20] < d[20])
                {
                    thckdiff = d[20] - r[20];
                }
                else if (r[20] > r1[20] || r[20] > d[20])
                {
                    thckdiff = r[20] - r1[20];
                }
                else if (Metric == false)
                {
                    thckdiff = 3.16;
                } 
                else if (Metric == true)
                {
                    thckdiff = 80.264;
                }
                else
                {
                    thckdiff = NonStdCD;
                
                }

                circular_tooth_thickness = thckdiff / GearMath.Tangent(TransversePressureAngle);
                sumdiff_axialthick = circular_tooth_thickness + SumCenterDistance + SumThroat;
                SumDiffInAxialTT = sumdiff_axialthick;
                SumDiffInAxialTT = System.Math.Abs(SumDiffInAxialTT);

                // Since d[18] equals r[18] under this guard, the final else runs. NonStdCD becomes
                // NoChangeThroatStd plus the signed circular_tooth_thickness, not the absolute
                // sum.
                if (d[18] > r[18])
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                }
                else if (d[18] < r[18])
                {
                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                }
                else
                {
                    NonStdCD = NoChangeThroatStd + circular_tooth_thickness;
                }
            }

            // This runs after whichever branch applied. During initial data entry, NonStdCD, its
            // display, fillet and metric copies and r2[11] are all forced to zero.
            if (initialDataEntry == true)
            {
                NonStdCD = 0;
                r2[11] = 0;
                tempDisplayNonStdCD = 0;
                tempDisplayNonStdCDRefresh = 0;
                NonStdCDFillet = 0;
                MetricNonStdCD = 0;
            }



        }

        #endregion


        #region "Common Findings"

        /// <summary>
        /// CorrectiveFullFilletCTTMOWstd
        /// </summary>
        public void CorrectiveFullFilletCTTMOWstd()
        {
            // Stores tempMOBstd in r[21] and runs SubMath before the conversion, so mow2circ reads
            // r[21] and r[22] as they stand after SubMath and writes the resulting thickness to
            // r[20].
            r[21] = tempMOBstd;
            SubMath();
            r[20] = NorreTro.Calculations.ExternalHelicalMath.mow2circ(d[1], d[31], d[8], r[21], r[22], d[14]);
        }


        #endregion


        #region "Third Column"

        /// <summary>
        /// thirdcolumn
        /// </summary>
        public void thirdcolumn()
        {

            // Builds the third column in r2 from the pitch diameter implied by the entered centre
            // distance. Nothing is changed or published when that diameter or d[8] is not
            // positive.
            double temp1;
            double temp2;
            double temp3 = 0;
            int dummyvar = third_Coumn_Count;
            double squareWormWidth;
            double p2angleDeg;

            // Example: d[18] = 3.0 and d[16] = 4.0 give r2[9] = 2.0. A centre distance at or below
            // half of d[16] gives zero or less and skips the whole calculation.
            r2[9] = ((2 * d[18]) - d[16]);

            if ((r2[9] > 0) && (d[8] > 0))
            {

                // r2[1] and r2[2] multiply to π. Example: r2[9] = 2 and d[8] = 40 give r2[1] ≈
                // 0.1571 and r2[2] = 20.
                r2[1] = (r2[9] * Math.PI) / d[8];
                r2[2] = d[8] / r2[9];
                // In metric mode r2[2] is scaled by 25.4 only when it is below 1; values of 1 or
                // more are kept.
                if ((metric == true) && (r2[2] < 1))
                {
                    r2[2] = r2[2] * 25.4;
                }
                // Example: r2[2] = 20 gives r2[3] = 25.4 / 20 = 1.27.
                squareWormWidth = 25.4 / r2[2];
                r2[3] = squareWormWidth;

                // With d[14] equal to 90, entries 1 to 16 are cleared and the method returns
                // before DiffInAxialTT runs or any throat value is published.
                if (d[14] == 90)
                {
                    for (int i = 1; i <= 16; i++)
                    {
                        r2[i] = 0;
                    }
                    return;
                }
                else
                {

                    // temp3 is d[9]·π divided by the tangent of d[14]. p2angleDeg is the
                    // arctangent of r2[9]·π over temp3 and is the angle whose cosine sets r2[5]
                    // below.
                    temp3 = d[9] * Math.PI / GearMath.Tangent(d[14]);
                    p2angleDeg = GearMath.arctand(r2[9] * Math.PI / temp3);

                    // This gives r2[5] = r2[2] / cos(angle) and r2[4] = π / r2[5]. Example: r2[2]
                    // = 20 with a zero angle gives r2[5] = 20 and r2[4] ≈ 0.1571.
                    temp2 = r2[2] / GearMath.Cosine(p2angleDeg);
                    r2[5] = temp2;
                    temp1 = Math.PI / temp2;
                    r2[4] = temp1;
                    if ((metric == true) && (r2[4] < 1))
                    {
                        r2[4] = r2[4] * 25.4;
                    }
                    r2[6] = 25.4 / temp2;

                    // Requiring r2[4] > d[10] keeps the arccos argument d[10] / r2[4] below 1.
                    if (r2[4] > d[10])
                    {
                        r2[7] = GearMath.arccos(d[10] / r2[4]);
                    }
                    // else r2[7] stays 0

                    r2[11] = ((d[18] - (d[16] / 2)) * 2) + (((2 * d[1]) / Math.PI));
                    // r2[16] is d[16] shifted by twice the centre-distance change, and both forms
                    // give the same number. Example: d[16] = 4, r[18] = 3 and d[18] = 3.1 give
                    // 4.2.
                    r2[16] = d[16] - ((2) * (r[18] - d[18]));
                    if (d[18] > r[18])
                    {
                        r2[16] = d[16] + 2 * (d[18] - r[18]);
                    }
                    // r2[14] is the arctangent of d[13] over the circumference π·r2[16].
                    r2[14] = GearMath.arctand(d[13] / (r2[16] * Math.PI));
                }

                // DiffInAxialTT is called only after r2 entries up to 16 have been set for this
                // centre distance.
                DiffInAxialTT();

                // Each listed depth system copies the whole depth r[12] into r2[12]; any other
                // dep_sys value leaves r2[12] as it was.
                switch (dep_sys)
                {
                    case 1:
                        r2[12] = r[12];
                        break;

                    case 2:
                        r2[12] = r[12];
                        break;

                    case 4:
                        r2[12] = r[12];
                        break;

                    case 5:
                        r2[12] = r[12];
                        break;

                    case 3:
                        r2[12] = r[12];
                        break;

                }
                
                // r2[24] copies whatever r2[18] currently holds, because this method never sets
                // r2[18].
                r2[24] = r2[18];

                // r2[4] is recomputed from r2[5]. In imperial mode it is π / r2[5], and in metric
                // mode it is π / r2[5] × 25.4 only when the current value is below 1.
                if (r2[4] > 0)
                {
                    if (!Metric)
                    {
                        r2[4] = (Math.PI / r2[5]);
                    }
                    else if ((Metric == true) && (r2[4] < 1))
                    {
                        r2[4] = ((Math.PI / r2[5]) * 25.4);
                    }
                }

                // A set r2[7] is recalculated from r[10] instead of d[10], and in metric mode the
                // arccos result is multiplied by 25.4.
                if (r2[7] > 0)
                {
                    if (Metric == false)
                    {
                        r2[7] = GearMath.arccos(r[10] / r2[4]);
                    }
                    else if (Metric == true)
                    {
                        r2[7] = GearMath.arccos(r[10] / r2[4]) * 25.4;
                    }
                }

                // When d[18] differs from r2[18], r2[14] is recomputed from r[13] as the
                // arctangent of r[13] / π / r2[16].
                if (d[18] != r2[18])
                {
                    r2[14] = GearMath.arctand(r[13] / Math.PI / r2[16]);
                }

                
                // r2[11] equals r2[9] + 2·d[1]/π. Example: d[18] = 3, d[16] = 4 and d[1] = 0.5
                // give 2 + 0.3183 = 2.3183. That value goes to every throat field below, including
                // NonStdCD, r3[11] and r3[43].
                thirdcolThroatDiameter = r2[11];
                NonStdCD = r2[11];
                CDThroatGear = r2[11];
                NoChangeThirdColThroat = r2[11];
                r3[11] = r2[11];
                r3[43] = r2[11];
                r3[1] = r2[1];


                return;
            }
        }

        /// <summary>
        /// thirdcol
        /// </summary>
        public void thirdcol()
        {
            // Rebuilds the third column like thirdcolumn, but it first keeps a complete previous
            // r2 in r3, clears r2 entries 1 to 16 and returns early when r[9] already matches
            // 2·d[18] − d[16]. It counts passes in _interation, and from the fourth pass on it
            // resets r[14] and clears r2[10], r2[12] and r2[18] instead of updating r2[14]. Rules
            // for dep_sys 2 and 3 and for initial entry then decide which throat value remains.
            double temp1;
            double temp2;
            double y;
            double temp3;
            
            double th_check;

            
            // r3 takes entries 1 to 22 only when entries 1 to 15 of r2 are all positive, so a
            // cleared or partial column never overwrites the last complete one.
            if (r2[1] > 0 && r2[2] > 0 && r2[3] > 0 && r2[4] > 0 && r2[5] > 0 && r2[6] > 0 && r2[7] > 0 && r2[8] > 0 && r2[9] > 0 && r2[10] > 0 && r2[11] > 0 && r2[12] > 0 && r2[13] > 0 && r2[14] > 0 && r2[15] > 0)
            {
                for (int i = 1; i < 23; i++)
                {
                    r3[i] = r2[i];
                }
            } 
            // Entries 1 to 16 are cleared before the tolerance check, so a centre distance back at
            // the standard leaves no third column.
            for (int i = 1; i <= 16; i++)
            {
                r2[i] = 0;
            }

            // If r[9] already matches 2*d[18] - d[16] within the tolerance, the method returns.
            if (Math.Abs(r[9] - ((2 * d[18]) - d[16])) < tolerance)
            {
                return;
            }

            // Same pitch diameter as in thirdcolumn. Example: d[18] = 3.0 and d[16] = 4.0 give
            // 2.0.
            r2[9] = (2 * d[18]) - d[16];

            if (r2[9] > 0 && d[8] > 0)
            {

                r2[1] = r2[9] * Math.PI / d[8];
                r2[2] = d[8] / r2[9];

                // Here metric mode scales r2[2] by 25.4 whatever its size, and the later step
                // scales it again only if the result is still below 1.
                if ((metric == true))
                {
                    r2[2] = r2[2] * 25.4;
                }
                r2[3] = 25.4 / r2[2];

                if (d[14] == 90)
                {
                    for (int i = 1; i <= 16; i++)
                    {
                        r2[i] = 0;
                    }
                    return;
                }
                
                temp3 = d[9] * Math.PI / GearMath.Tangent(d[14]);
                temp1 = GearMath.arctand(r2[9] * Math.PI / temp3);
               
                // Each pass that reaches this point is counted, and the count decides below
                // whether r2[14] is updated or r[14] is reset.
                _interation = _interation + 1;

               
                temp2 = r2[2] / GearMath.Cosine(temp1);
                r2[5] = temp2;
                
                r2[4] = (Math.PI / temp2);
                if ((metric == true) && (r2[4] < 1))
                {
                    r2[4] = r2[4] * 25.4;
                }
                r2[6] = 25.4 / temp2;

                if (r2[4] > d[10])
                {
                    r2[7] = GearMath.arccos(d[10] / r2[4]);
                }
                r2[11] = ((d[18] - (d[16] / 2)) * 2) + (((2 * d[1]) / Math.PI));

                DiffInAxialTT();
                NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                r2[16] = d[16] - 2 * ((r[18] - d[18]));

                if (d[18] > r[18])
                {
                    r2[16] = d[16] + 2 * (d[18] - r[18]);
                }
                y = d[13] / r2[16];
                
                switch (dep_sys)
                {
                    case 1:
                        r2[12] = r[12];
                        break;

                    case 2:
                        r2[12] = r[12];
                        break;

                    case 4:
                        r2[12] = r[12];
                        break;

                    case 5:
                        r2[12] = r[12];
                        break;

                    case 3:
                        r2[12] = r[12];
                        break;

                }
                // The completeness check is repeated on the rebuilt r2, so r3 takes entries 1 to
                // 22 again only if entries 1 to 15 are all positive.
                if (r2[1] > 0 && r2[2] > 0 && r2[3] > 0 && r2[4] > 0 && r2[5] > 0 && r2[6] > 0 && r2[7] > 0 && r2[8] > 0 && r2[9] > 0 && r2[10] > 0 && r2[11] > 0 && r2[12] > 0 && r2[13] > 0 && r2[14] > 0 && r2[15] > 0)
                {
                    for (int g = 1; g < 23; g++)
                    {
                        r3[g] = r2[g];
                    }
                }

                r2[24] = r2[18];
                if(r2[7] > 0)
                {
                    if (Metric == false)
                    {
                        r2[7] = GearMath.arccos(r[10] / r2[4]);
                    }
                    else if (Metric == true)
                    {
                        r2[7] = GearMath.arccos(r[10] / r2[4]); 
                    }
                }

                // For dep_sys 3 after initial entry, with thickness, d[16] and d[18] all
                // unchanged, r2[11] is zeroed. The publishing step that follows copies this zero
                // into every throat field.
                if (dep_sys == 3 && initialDataEntry == false && Math.Round(d[20], 5) == Math.Round(r[20], 5) && d[16] == r[16] && d[18] == r[18])
                {
                    NonStdCD = 0;
                    r2[11] = 0;
                    thirdcolThroatDiameter = 0;
                    tempDisplayNonStdCD = 0;
                }

                // Publishes r2[11] as the third-column throat to the shared fields and to r3[11]
                // and r3[43].
                thirdcolThroatDiameter = r2[11];
                NonStdCD = r2[11];
                CDThroatGear = r2[11];
                NoChangeThirdColThroat = r2[11];
                r3[11] = r2[11];
                r3[43] = r2[11];
               
                // Unlike thirdcolumn, metric mode always gives π / r2[5] × 25.4 here, whatever the
                // previous r2[4].
                if (r2[4] > 0)
                {
                    if (Metric == false)
                    {
                        r2[4] = (Math.PI / r2[5]);
                    }
                    else if(Metric == true)
                    {
                        r2[4] = ((Math.PI / r2[5]) * 25.4);
                    }
                }
                if (r2[2] < 1 && Metric == true)
                {
                    r2[2] = r2[2] * 25.4;
                }

                // The first three counted passes recompute r2[14] from d[13] and r2[16]. Later
                // passes copy d[14] into r[14] and clear r2[10], r2[12] and r2[18].
                if(_interation < 4)
                {
                    r2[14] = GearMath.arctand(d[13] / (r2[16] * Math.PI));
                }
                else
                {
                    r[14] = d[14];
                    r2[10] = 0;
                    r2[12] = 0;
                    r2[18] = 0;
                }

                // Depth system 2 shows no third-column throat during initial entry, so all throat
                // fields are set to zero.
                if (dep_sys == 2 && initialDataEntry == true)
                {
                    r2[11] = 0;
                    thirdcolThroatDiameter = r2[11];
                    NonStdCD = r2[11];
                    CDThroatGear = r2[11];
                    NoChangeThirdColThroat = r2[11];
                    r3[11] = r2[11];
                    r3[43] = r2[11];
                }

                // Depth system 2 also drops the throat after entry when d[16] and d[18] match r
                // and the thickness r1[20] matches r[20] to four places.
                if (dep_sys == 2 && initialDataEntry == false && d[16] == r[16] && d[18] == r[18] && Math.Round(r1[20], 4) == Math.Round(r[20], 4))
                {
                    r2[11] = 0;
                    thirdcolThroatDiameter = r2[11];
                    NonStdCD = r2[11];
                    CDThroatGear = r2[11];
                    NoChangeThirdColThroat = r2[11];
                    r3[11] = r2[11];
                    r3[43] = r2[11];
                }

                // th_check is the absolute gap between r1[16] and r2[16]. Example: 4.000 and 4.008
                // give 0.008, which is within 0.01, so for dep_sys 3 the fillet value
                // NonStdCDFillet is used and kept in tempFullFilletNonCDStd. Otherwise, after
                // initial entry, the kept value is restored.
                th_check = r1[16] - r2[16];
                if (th_check < 0)
                {
                    th_check = th_check * -1;
                }
                if(dep_sys == 3 && th_check <= .01)
                {
                    r2[11] = NonStdCDFillet;
                    NonStdCD = NonStdCDFillet;
                    tempFullFilletNonCDStd = NonStdCDFillet;
                }
                else if (dep_sys == 3 && initialDataEntry == false)
                {
                    r2[11] = tempFullFilletNonCDStd;
                    NonStdCD = tempFullFilletNonCDStd;
                }

                // This runs last, so during initial entry r2[11] and NonStdCD are zero whatever
                // the depth-system rules above set.
                if (initialDataEntry == true)
                {
                    r2[11] = 0;
                    NonStdCD = 0;
                }
            }
        }
       

        /// <summary>
        /// thirdcolAxialTT
        /// </summary>
        public void thirdcolAxialTT()
        {

        }


        #endregion


        /// <summary>
        /// thirdcolsav
        /// </summary>
        private void thirdcolsav()
        {

            // Saves r2 into d2 entries 1 to 22 when r2 entries 1 to 5 are positive, clears r2
            // entries 1 to 11 and rebuilds them unless r[9] already matches 2·d[18] − d[16].
            // Unlike thirdcol, it uses d[14] directly as the angle for r2[5], scales r2[4] by 25.4
            // whenever metric is set and writes nothing outside r2 and d2.
            if ((r2[1] > 0) && (r2[2] > 0) && (r2[3] > 0) && (r2[4] > 0) && (r2[5] > 0))
            {
                for (int i = 1; i < 23; i++)
                {
                    d2[i] = r2[i];
                }
            }
            for (int i = 1; i <= 11; i++)
            {
               r2[i] = 0;
            }

            if (Math.Abs(r[9] - ((2 * d[18]) - d[16])) < (tolerance))
            {
                return;
            }

            
           
            r2[9] = (2 * d[18]) - d[16];
            
            if (r2[9] > 0 && d[8] > 0)
            {

                r2[1] = r2[9] * Math.PI / d[8];
                r2[2] = d[8] / r2[9];
                if ((metric == true))
                {
                    r2[2] = r2[2]; 
                }
                r2[3] = 25.4 / r2[2];
                if (d[14] == 90)
                {
                    for (int i = 1; i <= 11; i++)
                    {
                        r2[i] = 0;
                    }
                    return;
                }

                // r2[5] is r2[2] divided by the cosine of d[14] itself, not an angle derived from
                // r2[9].
                r2[5] = r2[2] / GearMath.Cosine(d[14]);


                r2[4] = Math.PI / r2[5];
                if (metric == true)
                {
                    r2[4] = r2[4] * 25.4;
                }
                r2[6] = 25.4 / r2[5];

                if (r2[4] > d[10])
                {
                    r2[7] = GearMath.arccos(d[10] / r2[4]);
                }
                r2[11] = ((d[18] - (d[16] / 2)) * 2) + (((2 * d[1]) / Math.PI));

            }

        }

        /// <summary>
        /// chgd_p_a
        /// </summary>
        private void chgd_p_a(double worm_pd, double norm_cp, double thread, ref double lead_ang, ref double axial_cp)
        {
            // function to convert worm pitch diameter, worm circular
            // pitch to worm axial pitch and worm lead angle

            const double tolerance = 0.00000001;
            // Solves by fixed-point iteration. Starting from worm_pd·π / norm_cp, each pass sets
            // the axial pitch t1 = norm_cp / cos(angle), keeps the angle in t2 and computes a new
            // angle as the arctangent of t1 × rounded thread / π / worm_pd. The loop runs until
            // two successive angles differ by at most tolerance.
            double temp1;

            double t1 = 0;
            double t2;

            // A zero pitch diameter, pitch or thread count makes the product zero, so both outputs
            // are returned as 0 without iterating.
            if ((worm_pd * norm_cp * thread) == 0)
            {
                lead_ang = 0;
                axial_cp = 0;
                return;
            }

            temp1 = worm_pd * Math.PI / norm_cp;
            t2 = 0.0;

            while (Math.Abs(temp1 - t2) > tolerance)
            {
                t1 = norm_cp / GearMath.Cosine(temp1);
                t2 = temp1;
                // thread is rounded to a whole number before it enters the angle.
                temp1 = GearMath.arctand(t1 * Math.Round(thread, 0)
                            / Math.PI / worm_pd);
            }

            // The returned angle is t2, the one t1 was computed from, so lead_ang and axial_cp are
            // a matching pair.
            lead_ang = t2;
            axial_cp = t1;
        }

        /// <summary>
        /// ConvertThroatNonTransverse 
        /// </summary>
        public void ConvertThroatNonTransverse()
        {


            // The saved throat values are restored only in metric mode, only after initial
            // entry and only once one was saved (nothing in this class saves tempDA). In every
            // other case this method changes nothing.
            if (Metric == true)
            {
                if (!initialDataEntry && tempDA > 0)
                {
                    d[11] = tempDA;
                    d2[11] = tempDE;
                    r[11] = tempRA;
                    r3[11] = tempRE;
                    ThroatConvert = tempDB;
                    ThroatDiameter = tempDC;
                    ThroatRetentionary = tempDD;

                }
            }

        }

        /// <summary>
        /// ChangeDepth
        /// </summary>
        public void ChangeDepth()
        {

            // Applies the selected depth system. It keeps the whole depth for restoring, saves the
            // throat and depth in d2, clears r2, sets r[12] and the throat values for dep_sys,
            // resets d[12] and r1[12] for dep_sysEntry, puts the saved d2 values back into d and
            // finally refreshes CTTentry and CTT.
            if (initialDataEntry == false)
            {
                RestoreWholeDepthEntryCol = r1[12];
            }

            if (initialDataEntry)
            {
                RestoreWholeDepthEntryCol = d[12];
            }

            // d2 first takes r1's throat and depth and is overwritten by d's where those are
            // positive, so a zero entry in d falls back to r1.
            d2[11] = r1[11];
            d2[12] = r1[12];

            if (d[11] > 0)
            {
                d2[11] = d[11];
            }


            if (d[12] > 0)
            {
                d2[12] = d[12];
            }

            // After a depth-system selection error, d entries 0 to 22 are reloaded from cd and the
            // flag is cleared.
            if (errorDepthSystemSelection == true)
            {
                for (int i = 0; i < 23; i++)
                {
                    d[i] = cd[i];
                }
                errorDepthSystemSelection = false;
            }
            // r2 entries 0 to 18 are cleared before any case rebuilds them.
            for (int i = 0; i < 19; i++)
            {
                r2[i] = 0;
            }
            // tip_rad is kept only for depth system 5.
            if (dep_sys != 5)
            {
                tip_rad = 0;
            }
            switch (dep_sys)
            {
                case 1:

                    ConvertThroatNonTransverse();

                    // Example: d[1] = 0.5 gives r[12] = 2.1571 × 0.5 / π ≈ 0.3433.
                    if (d[2] > 0)
                    {
                        r[12] = 2.1571 * d[1] / Math.PI;
                    }
                    // r2 takes the saved d2 entries 1 to 22 before the throat tests below.
                    for (int i = 1; i < 23; i++)
                    {
                        r2[i] = d2[i];
                    }
                    if (d[2] > 0 && d[9] > 0)
                    {
                        r[11] = (d[1] / Math.PI) * 2 + d[9];
                    }

                    // If the throat or centre distance differs from r, r2[11] becomes 2·d[1]/π +
                    // d2[9]; otherwise r2 entries 1 to 22 are cleared.
                    if(d[11] != r[11] || d[18] != r[18])
                    {
                        r2[11] = ((d[1] / Math.PI) * 2) + d2[9];
                        r3[11] = (((d[1] / Math.PI) * 2) + r2[9]);
                    }
                    else
                    {
                        for (int i = 1; i < 23; i++)
                        {
                            r2[i] = 0;
                        }
                    }
                    // In every path of this case r3[11] ends as 2·d[1]/π + r[9], and
                    // ChangeDepthThroat takes that value.
                    r3[11] = (((d[1] / Math.PI) * 2) + r[9]);
                    ChangeDepthThroat = r3[11];

                    r[20] = d[20];
                    r[21] = d[21];
                    IntCount = 0;

                    NoChangeThroatStd = r[11];
                    break;
                case 2:

                    ConvertThroatNonTransverse();
                    if (d[2] > 0)
                    {
                        // Example: d[1] = 0.5 gives r[12] = 2.25 × 0.5 / π ≈ 0.3581.
                        r[12] = 2.25 * d[1] / Math.PI;
                    }
                    // The third-column gear pitch diameter at the centre distance, as in thirdcol.
                    r2[9] = (2 * d[18]) - d[16];
                    if (d[2] > 0 && r2[9] > 0)
                    {
                        r[11] = ((d[1] / Math.PI) * 2) + d[9];
                    }

                    if (d[11] != r[11] || d[18] != r[18])
                    {
                        r2[11] = ((d[1] / Math.PI) * 2) + r2[9];
                    }
                    else
                    {
                        for (int i = 1; i < 23; i++)
                        {
                            r2[i] = 0;
                        }
                    }
                    r3[11] = (((d[1] / Math.PI) * 2) + r[9]);
                    ChangeDepthThroat = r3[11];

                    // SubMath runs before the thickness is derived again from d[21] and d[22] with
                    // mow2circ. The result then goes to r1[20], d2[20], CTTentry and r[20], so all
                    // thickness columns agree.
                    SubMath();
                    d[20] = NorreTro.Calculations.ExternalHelicalMath.mow2circ(d[1], d[31], d[8], d[21], d[22], d[14]);

                    r1[20] = d[20];
                    d2[20] = d[20];
                    CTTentry = d[20];
                    r[20] = d[20];
                    r[21] = d[21];
                    IntCount = 0;

                    NoChangeThroatStd = r[11];

                    RefreshThroatDiameter();

                    break;
                case 3:

                    ConvertThroatNonTransverse();
                    if (d[2] > 0)
                    {
                        r[12] = 2.335 * d[1] / Math.PI;
                    }
                    if (d[2] > 0 && r2[9] > 0)
                    {
                        r[11] = (1 / r[2]) * 1.6 + r[9];
                    }
                    r2[9] = (2 * d[18]) - d[16];

                    if (d[11] != r[11] || d[18] != r[18])
                    {
                        r2[11] = ((d[1] / Math.PI) * 2) + r2[9];
                    }
                    else
                    {
                        for (int i = 1; i < 23; i++)
                        {
                            r2[i] = 0;
                        }
                    }
                    r3[11] = (((d[1] / Math.PI) * 2) + r[9]);

                    // On initial entry r takes d's thickness entries. Afterwards SubMath and
                    // mow2circ recompute r[20] from r[21] and r[22], passing d[7] where case 2
                    // passes d[31].
                    if (initialDataEntry == true)
                    {
                        r[20] = d[20];
                        r[21] = d[21];
                    }

                    IntCount = 0;

                    if (initialDataEntry == false)
                    {
                        SubMath();
                        r[20] = NorreTro.Calculations.ExternalHelicalMath.mow2circ(d[1], d[7], d[8], r[21], r[22], d[14]);

                    }

                    // r[11] is replaced by (r[8] + 2) × r[1] / π and then feeds r3[11] and
                    // NoChangeThroatStd. Example: r[8] = 40 and r[1] = 0.1571 give 42 × 0.1571 / π
                    // ≈ 2.1003.
                    r[11] = ((r[8] + 2) * r[1]) / Math.PI;

                    r3[11] = r[11];
                    NoChangeThroatStd = r[11];
                    // NoChangeThroatDiameter takes r1[11] before RefreshThroatDiameter runs.
                    NoChangeThroatDiameter = r1[11];

                    RefreshThroatDiameter();


                    break;
                case 4:

                    ConvertThroatNonTransverse();
                    r2[9] = (2 * d[18]) - d[16];

                    // When the centre distance or d[16] changed, r2 starts from the saved d2
                    // values with entries 10, 13, 15, 17, 18 and 19 cleared.
                    if (d[18] != r[18] || d[16] != r[16])
                    {
                        for (int i = 1; i < 23; i++)
                        {
                            r2[i] = d2[i];
                        }

                        r2[10] = 0;
                        r2[13] = 0;
                        r2[15] = 0;
                        r2[17] = 0;
                        r2[18] = 0;
                        r2[19] = 0;

                    }
                    if (d[2] > 0 && r2[9] > 0)
                    {
                        // Example: d[2] = 4 and d[9] = 2 give r[11] = 0.4 + 2 = 2.4.
                        r[11] = ((0.8 * d[1] / Math.PI) * 2) + d[9];

                    }
                    if (d[2] > 0)
                    {
                        // Example: d[1] = 0.5 gives r[12] = 1.8 × 0.5 / π ≈ 0.2865.
                        r[12] = 1.8 * d[1] / Math.PI;


                    }

                    if (d[11] != r[11] || d[18] != r[18])
                    {
                        r2[11] = ((0.8 * d[1] / Math.PI) * 2) + r2[9];
                    }
                    else
                    {
                        for (int i = 1; i < 23; i++)
                        {
                            r2[i] = 0;
                        }
                    }
                    r3[11] = (((0.8 * d[1] / Math.PI) * 2) + r[9]);
                    ChangeDepthThroat = r3[11];
                    // After initial entry ThroatDiameter takes the entered d[11]. It then seeds
                    // customThroatDiameter, ThroatRetentionary and d2[11], and d2[11] is written
                    // back into d[11] at the end if it is positive.
                    if (!initialDataEntry)
                    {
                        ThroatDiameter = d[11];
                    }
                    r[20] = d[20];
                    r[21] = d[21];
                    customThroatDiameter = ThroatDiameter;
                    ThroatRetentionary = ThroatDiameter;
                    d2[11] = ThroatDiameter;

                    IntCount = 0;

                    NoChangeThroatStd = r[11];

                    RefreshThroatDiameter();

                    break;
                case 5:
                    // Custom depth system: it sets ChangeDepthThroat from r[11], then sets
                    // DepthSystemCustom and calls thirdcolSpecial(1).
                    if (d[11] != r[11] || d[18] != r[18])
                    {
                        r2[11] = ((d[1] / Math.PI) * 2) + r2[9];
                        
                    }
                    ChangeDepthThroat = r[11];

                    IntCount = 0;
                    DepthSystemCustom = true;
                    thirdcolSpecial(1);

                    break;
            }
            // dep_sysEntry sets d[12] and r1[12] with the same factors as the dep_sys cases; any
            // other value leaves both unchanged.
            switch (dep_sysEntry)
            {
                case 1:
                    d[12] = 2.1571 * d[1] / Math.PI;
                    r1[12] = 2.1571 * d[1] / Math.PI;
                    break;
                case 2:
                    d[12] = 2.25 * d[1] / Math.PI;
                    r1[12] = 2.25 * d[1] / Math.PI;

                    break;

                case 3:


                    d[12] = 2.335 * d[1] / Math.PI;
                    r1[12] = 2.335 * d[1] / Math.PI;

                    break;
                case 4:

                    d[12] = 1.8 * d[1] / Math.PI;
                    r1[12] = 1.8 * d[1] / Math.PI;

                    break;


            }

            // A positive saved d2[11] or d2[12] replaces d[11] or d[12], so d[12] ends as the
            // saved depth whenever that is positive, even over the value just set from
            // dep_sysEntry.
            if (d2[11] > 0)
            {
                d[11] = d2[11];
            }

            if (d2[12] > 0)
            {
                d[12] = d2[12];
            }

            if (initialDataEntry == true)
            {
                r2[11] = 0;

            }
            Depth = true;

            // CTTentry and CTT are refreshed last, so NonStdCDMathCorrective compares the d[20]
            // and r[20] left by this call.
            CTTentry = d[20];
            CTT = r[20];
        }

        /// <summary>
        /// RecalLandAtThroat
        /// </summary>
        public void RecalLandAtThroat()
        {
            // TransversePressureAngle is the arctangent of tan d[7] / cos d[14]. Example: d[14] =
            // 0 gives a cosine of 1, so the angle equals d[7]. NonStdCDMathCorrective divides by
            // its tangent.
            TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / (GearMath.Cosine(d[14])));

            // d[36] and d[37] scale d[4] and d[9] by the cosine of d[7].
            d[36] = d[4] * GearMath.Cosine(d[7]);
            d[37] = GearMath.Cosine(d[7]) * d[9];
            // d[41] projects CTTentry by the cosine of d[14], and d[42] is d[9]·π over tan d[14],
            // the same expression thirdcolumn uses for temp3.
            d[41] = CTTentry * GearMath.Cosine(d[14]);
            d[42] = d[9] * Math.PI / GearMath.Tangent(d[14]);

            // d2[40] recomputes the transverse angle in its own slot, and d[40] is d[9] times its
            // cosine.
            d2[40] = ((GearMath.Tangent(d[7])) / (GearMath.Cosine(d[14])));
            d2[40] = GearMath.arctand(d2[40]);
            d[40] = d[9] * GearMath.Cosine(d2[40]);


            GearMath.Involute(GearMath.arccos(.87573125));

            // base_tooth is cos(arctan(π·d[40] / d[42])) × d[40] × (CTTentry / d[9] + involute of
            // TransversePressureAngle). The × 180 / π turns the radians from Math.Atan into the
            // degree form passed to GearMath.Cosine.
            base_tooth = (GearMath.Cosine(Math.Atan(Math.PI * d[40] / d[42]) * 180 / (Math.PI))) * d[40] * ((CTTentry / d[9]) + (GearMath.Involute(TransversePressureAngle)));

                        

        }
    }
}
