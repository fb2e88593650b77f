/*
 * Works out NonStdCD from how far the entered thickness CTTentry departs from CTT. The gap is
 * divided by the tangent of TransversePressureAngle, combined with a center-distance term of twice
 * a d[18] or r1[18] difference from r[18], and added to or taken from a base NoChangeThroatStd
 * built from r[2], r[9], Addendum or customThroatDiameter. Every input and output is an instance
 * field of WormCalculation shared with the rest of the class, and values move between inch and
 * millimetre by 25.4, using 1 or 10 as the cut-off. Many guarded blocks run in sequence and each
 * may overwrite NonStdCD, so the last block whose condition holds decides the result, which is
 * then copied into tempRE, tempREA, r2[11], r3[11] and the display fields. RefreshThroatDiameter,
 * CorrectiveFullFilletCTTMOWstd, MinorDiameterSecondScreen and CenterDistance are called partway
 * through, and later steps read what they leave.
 */
using System;
using NorreTro.Calculations;
using NorreTro.CustomControls;
using NorreTro.ExcelExport;
using System.Drawing.Drawing2D;
using System.Management;
using System.Windows.Forms;
using static NorreTro.Calculations.GearMath;

namespace NorreTro
{
    public partial class WormCalculation
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so callers must set dep_sys, dep_sysEntry,
        /// Metric, boolButtonCalc, initialDataEntry, the d and r arrays and the CTT fields before
        /// calling, and read NonStdCD or its copies afterwards. Three stages run in order. First
        /// comes a large block gated on boolButtonCalc and on r1[11] having moved. Then come
        /// per-system recomputations for dep_sys 3 and 5, which run whether or not that block did.
        /// Last, iterationCount is incremented.
        /// </summary>
        public void DiffInAxialTT()
        {
            // Difference holds the thickness gap for the whole call. Several blocks read it
            // without assigning it first, so they reuse whatever an earlier block left, or 0 if
            // nothing assigned it.
            double Difference = 0;
            // The large block runs only while boolButtonCalc is set and r1[11] has moved away from
            // either r2[11] (compared at 5 places) or NonStdCD (compared at 4 places). For
            // example, r1[11] = 2.75 with r2[11] = 2.75 and NonStdCD = 2.75 skips it, while
            // NonStdCD = 2.80 enters. Because && binds tighter than ||, boolButtonCalc is required
            // on both sides.
            if (System.Math.Round(r1[11], 5) != System.Math.Round(r2[11], 5) && boolButtonCalc || System.Math.Round(r1[11], 4) != System.Math.Round(NonStdCD, 4) && boolButtonCalc)
            {
                // Applies when the call is in dep_sys 5, the entry system is also 5, and the
                // initial entry pass is active. Every copy of the CTT values is then seeded from
                // r[30]: the slot-20 entries of d, d2, r and r3 and all temp and display
                // snapshots. Later comparisons therefore start from one common value.
                if (dep_sysEntry == dep_sys && dep_sys == 5 && initialDataEntry)
                {
                    CTT = r[30];
                    CTTentry = r[30];
                    d[20] = r[30];
                    d2[20] = r[30];
                    r[20] = r[30];
                    r3[20] = r[30];
                    tempCTTentry = r[30];
                    tempCTT = r[30];
                    tempCustomCTTentry = r[30];
                    tempCustomCTT = r[30];
                    tempDisplayResultsCTTentry = r[30];
                    tempDisplayResultsCTT = r[30];
                }
                // Only the exact letters S, s, O and o match. The user's standard pitch diameter
                // goes into d[16] and r1[16]. The center distance held in d2[18] becomes both the
                // user-entry and the standard center distance and is written to d[18] and r1[18],
                // so the center-distance terms below compare against it.
                if (entered == "S" || entered == "s" || entered == "O" || entered == "o")
                {
                    d[16] = UserStandardPitchDiameter;
                    r1[16] = UserStandardPitchDiameter;
                    tempCenterDistance = d2[18];
                    UserEntryCenterDistance = tempCenterDistance;
                    UserStandardCenterDistance = tempCenterDistance;
                    d[18] = UserStandardCenterDistance;
                    r1[18] = UserStandardCenterDistance;
                }
                if (dep_sys == 4 && Metric)
                {
                    // In dep_sys 4 metric mode r2[3] becomes 25.4 divided by r2[2], so r2[2] = 8
                    // gives 3.175. RefreshThroatDiameter is then called, so the throat values
                    // reflect the new r2[3] before any comparison below reads them.
                    r2[3] = 25.4 / r2[2];
                    RefreshThroatDiameter();
                }
                // Units are guessed from size. In metric, a CTT value under 1 is treated as inches
                // and scaled by 25.4, so 0.1575 becomes 4.0005. In inch mode, a value over 1 is
                // treated as millimetres and divided, so 4.0 becomes about 0.15748. Values already
                // on the expected side of 1 are left untouched.
                if (Metric)
                {
                    if (CTTentry < 1) { CTTentry *= 25.4; }
                    if (CTT < 1) { CTT *= 25.4; }
                }
                else
                {
                    if (CTTentry > 1) { CTTentry /= 25.4; }
                    if (CTT > 1) { CTT /= 25.4; }
                }
                // dep_sys 3 takes the entered value straight from UserDataEntryCTTentry and stores
                // it in d[20] and the display snapshot. This replaces whatever the unit step above
                // produced for CTTentry.
                if (dep_sys == 3)
                {
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = UserDataEntryCTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                }
                // dep_sys 4 restores both CTT values and both slot-21 values from the
                // tempDisplayResults snapshot, so the calculation starts from what was last shown
                // rather than from whatever earlier steps left.
                if (dep_sys == 4)
                {
                    CTTentry = tempDisplayResultsCTTentry;
                    d[20] = tempDisplayResultsCTTentry;
                    CTT = tempDisplayResultsCTT;
                    r[20] = tempDisplayResultsCTT;
                    d[21] = tempDisplayResultsMOBentry;
                    r[21] = tempDisplayResultsMOB;
                }
                // The outer test already requires boolButtonCalc. The flag is tested again here
                // and once more near the end of this block, where a cleared flag resets every
                // result field to 0.
                if (boolButtonCalc)
                {
                    Difference = 0;
                    // AxialDiff holds the thickness gap converted through the tangent of
                    // TransversePressureAngle, plus the center term in some branches. It starts at
                    // 0, so a zero gap contributes nothing.
                    double AxialDiff = 0;
                    // Inch-mode normalization of CTT, r[20] and CTTentry is repeated here because
                    // the system-specific copies above may have loaded millimetre values. Any of
                    // the three above 1 is divided by 25.4.
                    if (!Metric && CTT > 1) { CTT /= 25.4; }
                    if (!Metric && r[20] > 1) { r[20] /= 25.4; }
                    if (!Metric && CTTentry > 1) { CTTentry /= 25.4; }
                    // With boolMetricAGMA the thicknesses come from d[20] and r[20], and the base
                    // is the standard throat: r[9] plus twice the addendum, 1/DP outside system 4
                    // and 0.8/DP in system 4 (× 25.4 in metric).
                    if (boolMetricAGMA)
                    {
                        CTTentry = d[20];
                        CTT = r[20];
                        if (dep_sys != 4)
                        {
                            // Worked bases in inch with r[2] = 8 and r[9] = 2.5: 2.75 outside
                            // dep_sys 4 and 2.70 inside it. In metric with r[9] = 60, the same
                            // pair becomes 66.35 and 65.08.
                            NoChangeThroatStd = 1 / r[2] * 2 + r[9];
                            if (Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        }
                        else if (dep_sys == 4)
                        {
                            NoChangeThroatStd = 0.8 / r[2] * 2 + r[9];
                            if (Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                            // A positive AGMActt replaces CTT and d[20] in dep_sys 4. A zero or
                            // negative AGMActt leaves the values that were just taken from d[20]
                            // and r[20].
                            if (AGMActt > 0) { CTT = AGMActt; d[20] = AGMActt; }
                        }
                    }
                    // The boolMetricAGMA copy can load d[20] in either unit, so CTTentry and d[20]
                    // are normalized once more with the same cut-off of 1.
                    if (CTTentry > 1 && !Metric) { CTTentry /= 25.4; }
                    if (CTTentry < 1 && Metric) { CTTentry *= 25.4; }
                    if (d[20] > 1 && !Metric) { d[20] /= 25.4; }
                    if (d[20] < 1 && Metric) { d[20] *= 25.4; }
                    // In dep_sys 3 the entered value is mirrored into d[20] and r1[20], and CTT
                    // into r[20]. The slot-20 comparisons below therefore start from the same
                    // values as CTTentry and CTT.
                    if (dep_sys == 3)
                    {
                        d[20] = CTTentry;
                        r1[20] = CTTentry;
                        r[20]= CTT;
                    }
                    if (dep_sys == 1 && !Metric && CTT > 1) { CTT /= 25.4; }
                    // Everything from here down to the per-system copies runs only outside the
                    // initial data-entry pass. The !initialDataEntry tests repeated inside restate
                    // this guard.
                    if (!initialDataEntry)
                    {
                        // In dep_sys 3, when d[20] exceeds r[20] and NonStdCD has dropped below
                        // -1, d[20] and r1[20] are reset to CTTentry before any slot-20
                        // comparison.
                        if (System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && !initialDataEntry && dep_sys == 3 && !initialDataEntry && NonStdCD < -1)
                        {
                            d[20] = CTTentry;
                            r1[20] = CTTentry;
                        }
                        if (!initialDataEntry)
                        {
                            // dep_sys 3 reloads r[20] and r[21] from r[46] and r[47] and snapshots
                            // the current entry and standard pairs into the combotempFullFillet
                            // fields. Those snapshots later replace an r[20] of -1 or an r[21] of
                            // 0 after CorrectiveFullFilletCTTMOWstd runs.
                            if (dep_sys == 3 && !initialDataEntry)
                            {
                                r[20] = r[46];
                                r[21] = r[47];
                                combotempFullFilletCTT = d[20];
                                combotempFullFilletMOB = d[21];
                                combotempFullFilletCTTStd = r[20];
                                combotempFullFilletMOBStd = r[21];
                            }
                            // When r1[20] is at or above r[20] in dep_sys 3 or 4, r[20] and d[20]
                            // are refreshed from r[30] and d[30]. The next test reads the
                            // refreshed r[20], so both blocks can run in one call.
                            if (dep_sys == 3 && System.Math.Round(r1[20], 5) >= System.Math.Round(r[20], 5) && !initialDataEntry ||
                                dep_sys == 4 && System.Math.Round(r1[20], 5) >= System.Math.Round(r[20], 5) && !initialDataEntry)
                            {
                                r[20] = r[30]; d[20] = d[30];
                            }
                            // When r1[20] is below r[20] in dep_sys 3, d[20] and r1[20] both take
                            // d[30], and r[20] takes r[30].
                            if (dep_sys == 3 && System.Math.Round(r1[20], 5) < System.Math.Round(r[20], 5) && !initialDataEntry)
                            {
                                d[20] = d[30];r1[20] = d[30];r[20]= r[30];
                            }
                            // This first pair sets Difference to r[20] - r1[20] or r1[20] - r[20],
                            // but its tests also look at d[20]. The result can therefore be
                            // negative when r[20] lies between d[20] and r1[20]. For example,
                            // d[20] = 0.15, r[20] = 0.16 and r1[20] = 0.18 give -0.02.
                            if (r[20] > d[20] || r[20] > r1[20])
                            {
                                Difference = r[20] - r1[20];
                            }
                            else if (r[20] < d[20] || r[20] < r1[20])
                            {
                                Difference = r1[20] - r[20];
                            }
                            // When CTT exceeds CTTentry, the CTT pair replaces r[20] and d[20],
                            // and Difference becomes CTT - r1[20], measured against the new r[20].
                            if (CTT > CTTentry) { r[20] = CTT; d[20] = CTTentry; Difference = r[20] - r1[20]; }
                            // This second pair re-derives Difference from the possibly updated
                            // r[20] and tests r1[20] first. In the example above, r[20] < r1[20],
                            // so Difference becomes +0.02.
                            if (r[20] < r1[20]|| r[20] < d[20])
                            {
                                Difference = r1[20] - r[20];
                            }
                            else if(r[20] > r1[20] || r[20] > d[20])
                            {
                                Difference = r[20] - r1[20];
                            }
                            // When the gap is 0.01 or less and r[20] still exceeds d[20] or
                            // r1[20], the larger of Difference and CTT - CTTentry is kept. With
                            // Difference = 0.004, CTT = 0.160 and CTTentry = 0.152, Check = 0.008
                            // replaces it.
                            if (Difference <= 0.01)
                            {
                                if (r[20] > d[20] || r[20] > r1[20])
                                {
                                    double Check = CTT - CTTentry;
                                    if (Check > Difference) { Difference = Check; }
                                }
                            }
                            // The thickness gap becomes an axial amount by dividing it by the
                            // tangent of TransversePressureAngle; with a tangent of 0.5, a gap of
                            // 0.01 gives 0.02. A zero or negative Difference leaves AxialDiff at
                            // its previous value.
                            if (Difference > 0 && Difference != 0)
                            {
                                AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                            }
                            // PositiveCTT records whether a positive axial amount was found and is
                            // cleared when AxialDiff is exactly zero.
                            if (AxialDiff > 0) { PositiveCTT = true; }
                            else if (AxialDiff < 0) { AxialDiff = Difference; }
                            else { PositiveCTT = false; }
                            double temp = 0;
                            // The dep_sys 4 branch rebuilds the gap from the r[30] and d[30]
                            // values and writes the current NoChangeThroatStd into r[11], so r[11]
                            // holds the base that this result uses.
                            if (dep_sys == 4)
                            {
                                d[20] = d[30];r[20] = r[30];
                                r[11] = NoChangeThroatStd;
                                // Difference is first r[20] - d[20], both rounded to 5 places. A
                                // negative result falls back to CTT - CTTentry. When the slots
                                // agree but CTT and CTTentry differ, the positive gap at 4 places
                                // is taken. Any result still negative is then made positive.
                                Difference = System.Math.Round(r[20], 5) - System.Math.Round(d[20], 5);
                                if (Difference < 0) { Difference = System.Math.Round(CTT, 5) - System.Math.Round(CTTentry, 5); }
                                if (Difference == 0 && System.Math.Round(CTT, 5) != System.Math.Round(CTTentry, 5))
                                {
                                    if (System.Math.Round(CTT, 4) > System.Math.Round(CTTentry, 4)){ Difference = CTT - CTTentry;}
                                    if (System.Math.Round(CTT, 4) < System.Math.Round(CTTentry, 4)) { Difference = CTTentry - CTT; }
                                }
                                if (Difference < 0) { Difference *= -1; }
                                if (Difference > 0 && Difference != 0)
                                {
                                    AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                                }
                                // SumCenterDistance is cleared first, so equal center distances
                                // add nothing. Each unit of change counts twice: r1[18] = 3.00 and
                                // r[18] = 2.95 give 0.10.
                                SumCenterDistance = 0;
                                if (r1[18] != r[18]) { SumCenterDistance = ((r1[18] - r[18]) * 2); }
                                // When r1[11] matches r[11], SumThroat is fixed at -0.04 in inch
                                // mode and at -1.016 in metric, which is -0.04 × 25.4. Otherwise
                                // SumThroat keeps the value it held on entry.
                                if (r1[11] == r[11] && dep_sys == 4 && !initialDataEntry && !Metric) { SumThroat = -0.04; }
                                else if (r1[11] == r[11] && dep_sys == 4 && !initialDataEntry && Metric) { SumThroat = -1.016; }
                                // The standard whole depth r[12] is copied into r2[12] and
                                // WholeDepthAGMA.
                                r2[12] = r[12];
                                WholeDepthAGMA = r[12];
                                // Here the result is the base plus all three terms. A base of 2.70
                                // with AxialDiff 0.05, SumCenterDistance 0.10 and SumThroat -0.04
                                // gives NonStdCD = 2.81. Later code in this method can still
                                // replace it.
                                temp = AxialDiff + SumCenterDistance + SumThroat;
                                SumDiffInAxialTT = temp;
                                // NoChangeThroatStd is assigned earlier only inside the
                                // boolMetricAGMA block. Without boolMetricAGMA, the base here is
                                // whatever the field held when the method was called.
                                NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                                tempDisplayNonStdCD = NonStdCD;
                                // In metric, when CTTentry is below CTT at 5 places, the same
                                // value is also kept in tempREA.
                                if (dep_sys == 4 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5))
                                {
                                    tempDisplayNonStdCD = NonStdCD;
                                    tempREA = NonStdCD;
                                }
                            }
                            else if (dep_sys == 3)
                            {
                                // In dep_sys 3 the standard snapshot is refreshed from r[46]
                                // before CorrectiveFullFilletCTTMOWstd can change r[20].
                                combotempFullFilletCTTStd = r[46]; 
                                // This branch runs when r1[20] and r[20] differ at 5 places and
                                // r2[7] is positive. The following else-if therefore sees only
                                // rounded-equal slots with a positive r2[7]. The last else-if sees
                                // only rounded-equal slots with r2[7] of zero or less.
                                if (dep_sys == 3&& System.Math.Round(r1[20], 5) < System.Math.Round(r[20], 5) && r2[7] > 0 || 
                                    dep_sys == 3 && System.Math.Round(r1[20], 5) > System.Math.Round(r[20], 5) && r2[7] > 0) 
                                { 
                                    CorrectiveFullFilletCTTMOWstd(); 
                                    // After CorrectiveFullFilletCTTMOWstd runs, an r[20] of -1 or
                                    // an r[21] of 0 is replaced by the snapshot taken earlier.
                                    if (r[20] == -1) { r[20] = combotempFullFilletCTTStd; }
                                    if (r[21] == 0) { r[21] = combotempFullFilletMOBStd; }
                                    // Both branches set Difference to r[20] - r1[20], so its sign
                                    // depends on which of the two is larger. Either branch runs
                                    // only when r2[1] is above zero. In inch mode, a gap over 10
                                    // is replaced by the difference between r[30] and d[30].
                                    if (r1[20] < r[20] && dep_sys == 3 && !initialDataEntry && r2[1] > 0)
                                    {
                                        Difference = r[20] - r1[20];
                                        if(!Metric && Difference > 10) { Difference = r[30] - d[30]; }
                                    }
                                    else if (r1[20] > r[20] && dep_sys == 3 && !initialDataEntry && r2[1] > 0)
                                    {
                                        Difference = r[20] - r1[20];
                                        if(!Metric && Difference > 10) { Difference = d[30] - r[30]; }
                                    }
                                    // The sign is dropped before dividing, so the direction of the
                                    // change is carried only by which formula builds NonStdCD
                                    // below.
                                    if (Difference < 0) { Difference *= -1; }
                                    if (Difference > 0 && Difference != 0)
                                    {
                                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                                    }
                                    if (r1[18] != r[18])
                                    {
                                        SumCenterDistance = ((r1[18] - r[18]) * 2);
                                    }
                                    // With AxialDiff 0.04, SumCenterDistance 0.10 and SumThroat 0,
                                    // SumDiffInAxialTT is 0.14. On a base of 2.75 this branch
                                    // gives NonStdCD = 2.89.
                                    double temp2 = AxialDiff + SumCenterDistance + SumThroat;
                                    SumDiffInAxialTT = temp2;
                                    // dep_sys picks the base, the standard throat r[9] plus twice
                                    // the addendum: 0.8/DP in system 4, Addendum in system 5, 1/DP
                                    // otherwise (× 25.4 in metric). The same selection recurs
                                    // throughout, but some copies have no system 5 case, and there
                                    // system 5 gets the 1/DP throat.
                                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    // This branch adds SumDiffInAxialTT to the base. The
                                    // rounded-equal branch that follows subtracts it.
                                    NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                                    tempDisplayNonStdCD = NonStdCD;
                                    tempDisplayNonStdCDRefresh = NonStdCD;
                                }
                                else if (dep_sys == 3 && System.Math.Round(r1[20], 5) >= System.Math.Round(r[20], 5) && r2[7] > 0) 
                                { 
                                    // This branch repeats the one above step for step. The only
                                    // difference is the final sign.
                                    CorrectiveFullFilletCTTMOWstd(); 
                                    if (r[20] == -1) { r[20] = combotempFullFilletCTTStd; }
                                    if (r[21] == 0) { r[21] = combotempFullFilletMOBStd; }
                                    if (r1[20] < r[20] && dep_sys == 3 && !initialDataEntry && r2[1] > 0)
                                    {
                                        Difference = r[20] - r1[20];
                                        if(!Metric && Difference > 10) { Difference = r[30] - d[30]; }
                                    }
                                    else if (r1[20] > r[20] && dep_sys == 3 && !initialDataEntry && r2[1] > 0)
                                    {
                                        Difference = r[20] - r1[20];
                                        if(!Metric && Difference > 10) { Difference = d[30] - r[30]; }
                                    }
                                    if (Difference < 0) { Difference *= -1; }
                                    if (Difference > 0 && Difference != 0)
                                    {
                                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                                    }
                                    if (r1[18] != r[18])
                                    {
                                        SumCenterDistance = ((r1[18] - r[18]) * 2);
                                    }
                                    double temp2 = AxialDiff + SumCenterDistance + SumThroat;
                                    SumDiffInAxialTT = temp2;
                                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    // Here the sum is subtracted, so a base of 2.75 with a sum of
                                    // 0.14 gives 2.61.
                                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                                    tempDisplayNonStdCD = NonStdCD;
                                    tempDisplayNonStdCDRefresh = NonStdCD;
                                }
                                else if (System.Math.Round(r1[20], 5) == System.Math.Round(r[20], 5))
                                {
                                    if (r[20] == -1) { r[20] = combotempFullFilletCTTStd; }
                                    if (r[21] == 0) { r[21] = combotempFullFilletMOBStd; }
                                    // With no thickness change and r2[7] not positive, only the
                                    // markers are restored, and the current NonStdCD is copied to
                                    // NonStdCDFillet.
                                    NonStdCDFillet = NonStdCD;
                                }
                            }
                            // SumCenterDistance is recomputed as 2 × (r1[18] - r[18]) whenever the
                            // center distances differ or the system is not dep_sys 4. This
                            // replaces whatever the branch above set. dep_sys 4 with equal center
                            // distances keeps the value it already had.
                            if (r1[18] != r[18] || dep_sys != 4)
                            {
                                SumCenterDistance = ((r1[18] - r[18]) * 2);
                                if (System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5)) 
                                {
                                    SumCenterDistance = ((r1[18] - r[18]) * 2);
                                }
                            }
                                
                            // The center term is folded into AxialDiff. In dep_sys 4 the combined
                            // amount is negated when r1[20] is above r[20], which turns the
                            // subtraction below into an addition.
                            AxialDiff += SumCenterDistance;
                            if (dep_sys == 4 && !initialDataEntry && r1[20] > r[20])
                            {
                                AxialDiff = -AxialDiff;
                            }
                            // SumThroat is added here rather than in the branches. NonStdCD below
                            // is the base minus this total and replaces the value the per-system
                            // branch just produced; a base of 2.75, AxialDiff 0.14 and SumThroat 0
                            // give 2.61.
                            double temp1 = AxialDiff + SumThroat;
                            SumDiffInAxialTT = temp1;
                            // In dep_sys 5 the base is Addendum × 2 + r[9], in either unit. For
                            // example, Addendum 0.125 with r[9] 2.5 gives 2.75.
                            if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                            if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                            if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                            if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                            if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                            if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                            tempDisplayNonStdCD = NonStdCD;
                            // The sign of SumDiffInAxialTT is flipped only after NonStdCD has been
                            // computed, so only later readers of SumDiffInAxialTT see the flipped
                            // value.
                            if (r1[20] > r[20] && dep_sys != 4) { SumDiffInAxialTT = -SumDiffInAxialTT; }
                            // MinorDiameterSecondScreen runs with the new NonStdCD. In dep_sys 3,
                            // a positive result is then reset to the value captured in
                            // tempDisplayNonStdCD just before that call.
                            MinorDiameterSecondScreen();
                            if (dep_sys == 3 && NonStdCD > 0) { NonStdCD = tempDisplayNonStdCD; }
                            if (initialDataEntry) { r2[11] = 0; NonStdCD = 0; NonStdCDFillet = 0; }
                        }
                        // In metric mode, when the entered pitch diameter or center distance
                        // differs from the standard one, the displayed value is pushed back into
                        // NonStdCD, r2[11], the refresh copy and MetricNonStdCD.
                        if (d[16] != r[16] && (Metric == true && !initialDataEntry) || d[18] != r[18] && (Metric == true && !initialDataEntry))
                        {
                            NonStdCD = tempDisplayNonStdCD;
                            r2[11] = tempDisplayNonStdCD;
                            tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                            MetricNonStdCD = tempDisplayNonStdCD;
                        }
                        // In dep_sys 3 with matching thicknesses (5 places in inch, 4 in metric),
                        // the axial term is dropped and only the center change counts. A base of
                        // 2.75 with d[18] = 3.00 and r[18] = 2.95 gives 2.75 + 0.10 = 2.85.
                        if (dep_sys == 3 && System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) && !Metric ||
                            dep_sys == 3 && System.Math.Round(CTTentry, 4) == System.Math.Round(CTT, 4) && Metric)
                        {
                            if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                            if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                            if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                            if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                            if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                            if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                            double FillSpecialCenter = (d[18] - r[18]) * 2;
                            NonStdCD = NoChangeThroatStd + FillSpecialCenter;
                            NonStdCDFillet = NonStdCD;
                        }
                        // Every dep_sys value from 1 to 5 enters. CenterDistance is called first,
                        // so the d[18] and r[18] read below reflect it.
                        if (dep_sys == 1 || dep_sys == 2 || dep_sys == 3 || dep_sys == 4 || dep_sys == 5)
                        {
                            CenterDistance();
                            // When d[20] is below r[20], the gap left in Difference by earlier
                            // steps is reused rather than recomputed. NonStdCD becomes the base
                            // plus the center term minus the axial amount.
                            if (System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 1 ||
                            System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 2 ||
                            System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 3 ||
                            System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 4 ||
                            System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 5)
                            {
                                // dep_sys 4 restores the CTT pair and the slot-21 pair from the
                                // display snapshot, so later blocks compare the values that were
                                // last shown.
                                if (dep_sys == 4)
                                {
                                    CTTentry = tempDisplayResultsCTTentry;
                                    d[20] = tempDisplayResultsCTTentry;
                                    CTT = tempDisplayResultsCTT;
                                    r[20] = tempDisplayResultsCTT;
                                    d[21] = tempDisplayResultsMOBentry;
                                    r[21] = tempDisplayResultsMOB;
                                }
                                AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                                double temp2 = AxialDiff + SumCenterDistance + SumThroat;
                                SumDiffInAxialTT = temp2;
                                NonStdCD = NoChangeThroatStd + SumCenterDistance - AxialDiff;
                                // tempAGMA is only written in these system blocks, and NonStdCD
                                // keeps the same expression as above. In inch dep_sys 4 with r[2]
                                // = 8 and r[9] = 2.5, tempAGMA is 0.8/8 × 2 + 2.5 = 2.70. The
                                // 20.32 in the metric form equals 0.8 × 25.4.
                                if (dep_sys == 3)
                                {
                                    tempAGMA = 0;
                                    if (!Metric) { tempAGMA = 2.0 / r[2] * 2 + r[9]; }
                                    else if (Metric) { tempAGMA = 50.38 / r[2] * 2 + r[9]; }
                                    NonStdCD = NoChangeThroatStd + SumCenterDistance - AxialDiff;
                                }
                                if (dep_sys == 4)
                                {
                                    tempAGMA = 0;
                                    if (!Metric) { tempAGMA = 0.8 / r[2] * 2 + r[9]; }
                                    else if (Metric) { tempAGMA = 20.32 / r[2] * 2 + r[9]; }
                                    NonStdCD = NoChangeThroatStd + SumCenterDistance - AxialDiff;
                                }
                            }
                            // When d[20] is above r[20], the gap is rebuilt from CTTentry and CTT.
                            // The center term uses r1[18] - r[18] if d[18] is above r[18], and
                            // r[18] - r1[18] otherwise, and is then added into AxialDiff.
                            if (System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 1 ||
                            System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 2 ||
                            System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 3 ||
                            System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 4 ||
                            System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 5)
                            {
                                Difference = CTTentry - CTT;
                                if (Difference < 0) { Difference *= -1; }
                                if (Difference > 0 && Difference != 0)
                                {
                                    AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                                }
                                if (d[18] > r[18])
                                {
                                    SumCenterDistance = ((r1[18] - r[18]) * 2);
                                }
                                else
                                {
                                    SumCenterDistance = ((r[18] - r1[18]) * 2);
                                }
                                AxialDiff = AxialDiff + SumCenterDistance;
                                double temp2 = AxialDiff + SumThroat;
                                SumDiffInAxialTT = temp2;
                                // In dep_sys 4 the center term is added on top of an AxialDiff
                                // that already contains it. SumCenterDistance 0.10 with an axial
                                // amount of 0.05 gives base + 0.10 + 0.15 = base + 0.25.
                                if (dep_sys == 4)
                                {
                                    tempAGMA = 0;
                                    if (!Metric) { tempAGMA = 0.8 / r[2] * 2 + r[9]; }
                                    else if (Metric) { tempAGMA = 20.32 / r[2] * 2 + r[9]; }
                                    NonStdCD = NoChangeThroatStd + SumCenterDistance + AxialDiff;
                                }
                                else
                                {
                                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                    // Other systems take the sign from CTTentry against CTT. A
                                    // larger CTTentry gives the base minus the center term plus
                                    // AxialDiff; a smaller one gives the base minus
                                    // SumDiffInAxialTT. When the two round equal, NonStdCD is left
                                    // as it was.
                                    if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric ||
                                    System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4) && Metric)
                                    {
                                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiff;
                                    }
                                    if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric ||
                                        System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) 
                                    {
                                        NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                                    }
                                    tempDisplayNonStdCD = NonStdCD;
                                    tempDisplayNonStdCDRefresh = NonStdCD;
                                }
                            }
                            else if ((dep_sys == 3 && System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) && !Metric) ||
                            (dep_sys == 3 && System.Math.Round(CTTentry, 4) == System.Math.Round(CTT, 4) && Metric))
                            {
                                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                                double FillSpecialCenter = (d[18] - r[18]) * 2;
                                NonStdCD = NoChangeThroatStd + FillSpecialCenter;
                                NonStdCDFillet = NonStdCD;
                            }
                        }
                        // In inch mode for dep_sys 1, 2 or 4 with d[20] equal to r[20], the axial
                        // and throat terms are cleared and only the center change counts. Because
                        // AxialDiff is set equal to SumCenterDistance, the dep_sys 4 formula
                        // reduces to tempAGMA, which is 2.70 in the example above.
                        if (dep_sys == 4 && !initialDataEntry && !Metric && !initialDataEntry && 
                        System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5) ||
                        dep_sys == 2 && !Metric && !initialDataEntry && !Metric && !initialDataEntry &&
                        System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5) || 
                        dep_sys == 1 && !Metric && !initialDataEntry && System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5))
                        {
                            AxialDiff = 0;
                            SumCenterDistance = 0;
                            SumThroat = 0;
                            if (r1[18] != r[18])
                            {
                                SumCenterDistance = ((r[18] - r1[18]) * 2);
                            }
                            AxialDiff += SumCenterDistance;
                            double temp1 = AxialDiff;
                            SumDiffInAxialTT = temp1;
                            // NonStdCD is the base minus 2 × (r[18] - r1[18]). A base of 2.75 with
                            // r[18] = 2.95 and r1[18] = 3.00 gives 2.75 + 0.10 = 2.85.
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                            if (dep_sys == 4)
                            {
                                if (!Metric) { tempAGMA = 0.8 / r[2] * 2 + r[9]; }
                                if (Metric) { tempAGMA = 20.32 / r[2] * 2 + r[9]; }
                                NonStdCD = tempAGMA + SumCenterDistance - AxialDiff;
                            }
                        }
                        // Each system copies the result into the display fields. dep_sys 2 also
                        // copies it into tempREA, and dep_sys 4 copies it only during initial
                        // entry. dep_sys 3 also normalizes r[21] using a cut-off of 10 rather than
                        // 1.
                        if (dep_sys == 1)
                        {
                            tempDisplayNonStdCD = NonStdCD;
                            tempDisplayNonStdCDRefresh = NonStdCD;
                        }
                        else if (dep_sys == 2)
                        {
                            tempDisplayNonStdCD = NonStdCD;
                            tempDisplayNonStdCDRefresh = NonStdCD;
                            tempREA = NonStdCD;
                        }
                        else if (dep_sys == 3)
                        {
                            tempDisplayNonStdCD = NonStdCD;
                            tempDisplayNonStdCDRefresh = NonStdCD;
                            if(r[21] > 10 && !Metric) { r[21] /= 25.4; }
                            else if(r[21] < 10 && Metric) { r[21] *= 25.4; }
                        }
                        else if (dep_sys == 4 && initialDataEntry)
                        {
                            tempREA = NonStdCD;
                            tempDisplayNonStdCD = NonStdCD;
                            tempDisplayNonStdCDRefresh = NonStdCD;
                        }
                        else if (dep_sys == 5)
                        {
                            tempDisplayNonStdCD = NonStdCD;
                            tempDisplayNonStdCDRefresh = NonStdCD;
                        }
                    }
                    // During initial entry all results are cleared to 0. Unless a later block
                    // assigns NonStdCD first, the zero test further down then substitutes r[11].
                    if (initialDataEntry)
                    {
                        NonStdCD = 0;
                        NonStdCDFillet = 0;
                        tempDisplayNonStdCD = 0;
                        tempDisplayNonStdCDRefresh = 0;
                        r2[11] = 0;
                    }
                    // With boolMetricAGMA outside dep_sys 4, inch mode takes CTTentry - CTT when
                    // CTTentry is larger. In metric the same case yields CTT - CTTentry, a
                    // negative value, so the test that follows leaves AxialDiff unchanged. When no
                    // branch matches, Difference keeps its earlier value.
                    if (boolMetricAGMA && dep_sys != 4)
                    {
                        if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric) { Difference = CTTentry - CTT; }
                        else if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4) && Metric) { Difference = CTT - CTTentry; }
                        else if (System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4) && Metric) 
                        { 
                            Difference = CTT - CTTentry;
                        }
                        if (Difference > 0 && Difference != 0)
                        {
                            AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        }
                        // r[11] and NoChangeThroatStd are rewritten together from the 1/DP or
                        // 0.8/DP form. In metric with r[2] = 8 and r[9] = 60, outside dep_sys 4,
                        // that is 1/8 × 25.4 × 2 + 60 = 66.35.
                        if (dep_sys != 4 && !Metric)
                        {
                            r[11] = 1 / r[2] * 2 + r[9];
                            NoChangeThroatStd = r[11];
                        }
                        else if (dep_sys == 4 && !Metric) 
                        { 
                            r[11] = 0.8 / r[2] * 2 + r[9];
                            NoChangeThroatStd = r[11];
                        }
                        if (dep_sys != 4 && Metric)
                        {
                            r[11] = 1 / r[2] * 25.4 * 2 + r[9];
                            NoChangeThroatStd = r[11];
                        }
                        else if (dep_sys == 4 && Metric)
                        {
                            r[11] = 0.8 / r[2] * 25.4 * 2 + r[9];
                            NoChangeThroatStd = r[11];
                        }
                        // The center term here is 2 × (r[18] - r1[18]), the reverse order of the
                        // earlier one. It is added to AxialDiff, but NonStdCD below is built from
                        // SumDiffInAxialTT as last set, not from AxialDiff.
                        if (r1[18] != r[18]) 
                        { 
                            SumCenterDistance = ((r[18] - r1[18]) * 2); 
                        }
                        AxialDiff += SumCenterDistance;
                        // Inch mode adds SumDiffInAxialTT when CTTentry is at or above CTT and
                        // subtracts it when CTTentry is below. Metric has only the subtracting
                        // case, so a metric CTTentry at or above CTT leaves NonStdCD unchanged
                        // here.
                        if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric) { NonStdCD = NoChangeThroatStd + SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4) && !Metric) { NonStdCD = NoChangeThroatStd + SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && Metric) { NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric) { NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; }
                    }
                    // In dep_sys 3, differing thicknesses with an unchanged pitch diameter and a
                    // changed center distance copy the current result to NonStdCDFillet.
                    if (CTTentry != CTT && d[16] == r[16] && d[18] != r[18] && dep_sys == 3) { NonStdCDFillet = NonStdCD; }
                    // The boolMetricAGMA steps recompute from the slot-20 comparison. When d[20]
                    // is below r[20], they use the Difference left from before, with NonStdCD =
                    // base + center term - axial amount.
                    if (boolMetricAGMA)
                    {
                        if (System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 1 ||
                        System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 2 ||
                        System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 3 ||
                        System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 4 ||
                        System.Math.Round(d[20], 5) < System.Math.Round(r[20], 5) && dep_sys == 5)
                        {
                            AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                            double temp2 = AxialDiff + SumCenterDistance + SumThroat;
                            SumDiffInAxialTT = temp2;
                            NonStdCD = NoChangeThroatStd + SumCenterDistance - AxialDiff;
                        }
                        // When d[20] is above r[20], the gap is rebuilt from CTTentry and CTT
                        // after the dep_sys 4 snapshot is restored, and the combined axial and
                        // center amount is added to the base. A base of 2.75 with a gap of 0.02, a
                        // tangent of 0.5 and a center term of 0.10 gives 2.75 + 0.04 + 0.10 =
                        // 2.89.
                        if (System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 1 ||
                        System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 2 ||
                        System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 3 ||
                        System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 4 ||
                        System.Math.Round(d[20], 5) > System.Math.Round(r[20], 5) && dep_sys == 5)
                        {
                            if (dep_sys == 4)
                            {
                                CTTentry = tempDisplayResultsCTTentry;
                                d[20] = tempDisplayResultsCTTentry;
                                CTT = tempDisplayResultsCTT;
                                r[20] = tempDisplayResultsCTT;
                                d[21] = tempDisplayResultsMOBentry;
                                r[21] = tempDisplayResultsMOB;
                            }
                            Difference = CTTentry - CTT;
                            if (Difference < 0) { Difference *= -1; }
                            if (Difference > 0 && Difference != 0)
                            {
                                AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                            }
                            if (d[18] != r[18])
                            {
                                SumCenterDistance = ((r1[18] - r[18]) * 2);
                            }
                            AxialDiff = AxialDiff + SumCenterDistance;
                            NonStdCD = NoChangeThroatStd + AxialDiff;
                        }
                        // Inch mode with d[20] equal to r[20] in dep_sys 1, 2 or 4 keeps only the
                        // center change. dep_sys 4 measures that change from d[18] instead of
                        // r1[18]. dep_sys 4 and 1 restore the display snapshot first, and the
                        // result is the base plus the center amount.
                        if (dep_sys == 4 && !Metric && !initialDataEntry && !initialDataEntry 
                        && System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5) ||
                        dep_sys == 2 && !Metric && !initialDataEntry && !Metric && !initialDataEntry && 
                        System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5) || 
                        dep_sys == 1 && !Metric && !initialDataEntry && System.Math.Round(d[20], 5) == System.Math.Round(r[20], 5))
                        {
                            if (dep_sys == 4 || dep_sys == 1)
                            {
                                CTTentry = tempDisplayResultsCTTentry;
                                d[20] = tempDisplayResultsCTTentry;
                                CTT = tempDisplayResultsCTT;
                                r[20] = tempDisplayResultsCTT;
                                d[21] = tempDisplayResultsMOBentry;
                                r[21] = tempDisplayResultsMOB;
                            }
                            AxialDiff = 0;
                            SumCenterDistance = 0;
                            SumThroat = 0;
                            if (r1[18] != r[18])
                            {
                                SumCenterDistance = ((r[18] - r1[18]) * 2);
                            }
                            if (dep_sys == 4)
                            {
                                SumCenterDistance = ((r[18] - d[18]) * 2);
                            }
                            AxialDiff += SumCenterDistance;
                            double temp1 = AxialDiff;
                            SumDiffInAxialTT = temp1;
                            NonStdCD = NoChangeThroatStd + SumDiffInAxialTT;
                        }
                    }
                    // A second clear for the initial entry pass, which now also zeroes
                    // MetricNonStdCD, so nothing computed by the boolMetricAGMA steps survives it.
                    if (initialDataEntry)
                    {
                        NonStdCD = 0;
                        r2[11] = 0;
                        tempDisplayNonStdCD = 0;
                        tempDisplayNonStdCDRefresh = 0;
                        NonStdCDFillet = 0;
                        MetricNonStdCD = 0;
                    }
                    // Moving out of system 4: the gap comes straight from d[20] and r[20], and the
                    // base is the 1/DP standard throat whatever the new system. Inch mode takes the sign
                    // from CTTentry against CTT, metric from d[20] against r[20].
                    if (dep_sysEntry == 4 && dep_sysEntry != dep_sys)
                    {
                        if (dep_sys == 4)
                        {
                            CTTentry = tempDisplayResultsCTTentry;
                            d[20] = tempDisplayResultsCTTentry;
                            CTT = tempDisplayResultsCTT;
                            r[20] = tempDisplayResultsCTT;
                            d[21] = tempDisplayResultsMOBentry;
                            r[21] = tempDisplayResultsMOB;
                        }
                        // The gap is the absolute difference between d[20] and r[20], or 0 when
                        // they are equal. The inch and metric branches compute it the same way.
                        if (!Metric)
                        {
                            if (d[20] > r[20])
                            {
                                Difference = d[20] - r[20];
                            }
                            else if (r[20] > d[20])
                            {
                                Difference = r[20] - d[20];
                            }
                            else
                            {
                                Difference = 0;
                            }
                        }
                        if (Metric)
                        {
                            if (d[20] > r[20])
                            {
                                Difference = d[20] - r[20];
                            }
                            else if (r[20] > d[20])
                            {
                                Difference = r[20] - d[20];
                            }
                            else
                            {
                                Difference = 0;
                            }
                        }
                        if (Difference < 0) { Difference *= -1; }
                        if (Difference > 0 && Difference != 0)
                        {
                            AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        }
                        // When d[18] and r[18] differ, the center term is 2 × (r1[18] - r[18]);
                        // otherwise SumCenterDistance keeps its earlier value. The term is then
                        // added to AxialDiff.
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r1[18] - r[18]) * 2);
                        }
                        AxialDiff = AxialDiff + SumCenterDistance;
                        // A worked inch case: r[2] = 8 and r[9] = 2.5 give a base of 2.75. With
                        // AxialDiff 0.06, a larger CTTentry gives 2.81 and a larger CTT gives
                        // 2.69.
                        if (!Metric)
                        {
                            if (CTTentry > CTT)
                            {
                                NonStdCD = 1 / r[2] * 2 + r[9] + AxialDiff;
                            }
                            else if (CTT > CTTentry)
                            {
                                NonStdCD = 1 / r[2] * 2 + r[9] - AxialDiff;
                            }
                            else if (CTT == CTTentry)
                            {
                                NonStdCD = 1 / r[2] * 2 + r[9] + AxialDiff;
                            }
                        }
                        else if (Metric)
                        {
                            if (d[20] > r[20])
                            {
                                NonStdCD = 1 / r[2] * 25.4 * 2 + r[9] + AxialDiff;
                            }
                            else if (r[20] > d[20])
                            {
                                NonStdCD = 1 / r[2] * 25.4 * 2 + r[9] - AxialDiff;
                            }
                            else if (r[20] == d[20])
                            {
                                NonStdCD = 1 / r[2] * 25.4 * 2 + r[9] + AxialDiff;
                            }
                        }
                    }
                    // In dep_sys 1, a result above 5 with differing thicknesses is recomputed from
                    // CTTRetentionary and r[46]. If the two reloaded values are equal, neither
                    // branch runs and Difference keeps its previous value.
                    if (NonStdCD > 5 && boolButtonCalc && CTTentry != CTT && !initialDataEntry && dep_sys == 1) 
                    { 
                        CTTentry = CTTRetentionary;
                        CTT = r[46];
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        if (CTT > CTTentry)
                        {
                             Difference = CTT - CTTentry;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        // The center term here is 2 × (d[18] - r[18]), and it is added to the
                        // axial amount to form SumDiffInAxialTT.
                        if (d[18] != r[18]) { SumCenterDistance = ((d[18] - r[18]) * 2); }
                        // This block requires dep_sys 1, so the 1/DP form of the base is the one
                        // that applies.
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        double temp1 = AxialDiff + SumCenterDistance;
                        SumDiffInAxialTT = temp1;
                        // In inch mode with CTTentry above CTT, both the adding assignment and the
                        // later subtracting one match, so the subtraction is what stands. In
                        // metric, CTTentry below CTT subtracts. Any other combination leaves
                        // NonStdCD as it was.
                        if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric){ NonStdCD = NoChangeThroatStd + SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) { NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric) { NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; }
                        if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) { NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; }
                    }
                    // For dep_sys 4 outside initial entry, CTTentry and CTTRetentionary come from
                    // the display snapshot and CTT from r[20], each normalized to the current unit
                    // before the gap is taken. NoChangeThroatStd is used as last set; this block
                    // does not recompute it.
                    if (boolButtonCalc && !initialDataEntry && dep_sys == 4) 
                    {
                        if (dep_sys == 4)
                        {
                            CTTentry = tempDisplayResultsCTTentry;
                            d[20] = tempDisplayResultsCTTentry;
                            CTTRetentionary = tempDisplayResultsCTTentry;
                            CTT = tempDisplayResultsCTT;
                            r[20] = tempDisplayResultsCTT;
                            d[21] = tempDisplayResultsMOBentry;
                            r[21] = tempDisplayResultsMOB;
                        }
                        CTTentry = CTTRetentionary;
                        CTT = r[20];
                        // r[20] and CTT are normalized separately because CTT was copied before
                        // r[20] changed. CTTentry is only divided, in inch mode.
                        if(r[20] < 1 && Metric) { r[20] *= 25.4; }
                        if(CTT < 1 && Metric) { CTT *= 25.4; }
                        if (r[20] > 1 && !Metric) { r[20] /= 25.4;  }
                        if(CTT > 1 && !Metric) { CTT /= 25.4; }
                        if(CTTentry > 1 && !Metric) { CTTentry /= 25.4; }
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        // The center term is 2 × (d[18] - r[18]), or 0 when the two are equal, so
                        // no earlier SumCenterDistance carries into SumDiffInAxialTT.
                        if (d[18] != r[18]) 
                        { 
                            SumCenterDistance = ((d[18] - r[18]) * 2);
                        }
                        else { if (d[18] == r[18]) { SumCenterDistance = 0; } }
                        double temp1 = AxialDiff + SumCenterDistance;
                        SumDiffInAxialTT = temp1;
                        // In both units, CTTentry above CTT adds the sum and any other case
                        // subtracts it; metric compares at 4 places and inch at 5. A base of 2.70
                        // with axial 0.04 and center 0.10 gives 2.84 or 2.56.
                        if (System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4) && Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd + SumDiffInAxialTT; 
                        }
                        else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; 
                        }
                        else if (System.Math.Round(CTTentry, 4) == System.Math.Round(CTT, 4) && Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; 
                        }
                        if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd + SumDiffInAxialTT; 
                        }
                        else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; 
                        }
                        else if (System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) && !Metric) 
                        { 
                            NonStdCD = NoChangeThroatStd - SumDiffInAxialTT; 
                        }
                        // The dep_sys 4 result is copied to tempRE, r3[11] and the display fields.
                        // The dep_sys 4 metric step near the end reads tempRE back.
                        tempRE = NonStdCD;
                        r3[11] = NonStdCD;
                        tempDisplayNonStdCD = NonStdCD;
                        tempDisplayNonStdCDRefresh = NonStdCD;
                        if (Metric) 
                        { 
                            MetricNonStdCD = NonStdCD; 
                        }
                    }
                    // When CTTentry exceeds CTT, only the first branch can apply, so Difference is
                    // CTTentry - CTT. NonStdCD becomes the system base minus 2 × (r[18] - d[18])
                    // plus the axial amount. With d[18] 0.05 above r[18], that is 2.75 + 0.10 +
                    // 0.04 = 2.89.
                    if (CTTentry > CTT && boolButtonCalc)
                    {
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18]) 
                        { 
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiff;
                    }
                    // Only inch mode enters, when the thicknesses agree at 5 or at 4 places. The
                    // raw Difference may still be a small nonzero value, and the formula is the
                    // same as the one above.
                    if (System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) && boolButtonCalc && !Metric ||
                    System.Math.Round(CTTentry, 4) == System.Math.Round(CTT, 4) && boolButtonCalc && !Metric)
                    {
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiff;
                    }
                    // In metric dep_sys 3 with CTTentry below CTT, CTTentry is reloaded from
                    // UserDataEntryCTTentry and CTT from the display snapshot. Both the center
                    // term and the axial amount are then subtracted from the base.
                    if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && boolButtonCalc && Metric && dep_sys == 3)
                    {
                        if (dep_sys == 3)
                        {
                            tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                            CTTentry = tempDisplayResultsCTTentry;
                            d[20] = tempDisplayResultsCTTentry;
                            CTT = tempDisplayResultsCTT;
                            r[20] = tempDisplayResultsCTT;
                        }
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        // This selection has no dep_sys 5 case, but the block only runs in dep_sys
                        // 3, so the 1/DP form applies.
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        // A base of 2.75 with a center term of -0.10 and an axial amount of 0.04
                        // gives 2.75 + 0.10 - 0.04 = 2.81.
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - AxialDiff;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && boolButtonCalc && !Metric ||
                    System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && boolButtonCalc && !Metric)
                    {
                        // The inch counterpart for CTTentry below CTT. dep_sys 3 reloads from the
                        // display snapshot, not from UserDataEntryCTTentry, and NonStdCD is the
                        // base minus both terms.
                        if (dep_sys == 3)
                        {
                            CTTentry = tempDisplayResultsCTTentry;
                            d[20] = tempDisplayResultsCTTentry;
                            CTT = tempDisplayResultsCTT;
                            r[20] = tempDisplayResultsCTT;
                        }
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - AxialDiff;
                    }
                    // Applies in dep_sys 3 when both the pitch diameter and the center distance
                    // are off the standard and the thicknesses are equal. UserDataEntryCTTentry is
                    // normalized with the cut-off of 1. When it is positive it becomes CTTentry,
                    // and CTT comes from the display snapshot.
                    if (dep_sys == 3 && !Metric && d[16] != StandardPitchDiameter && d[18] != StandardCenterDistance && System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) ||
                    dep_sys == 3 && Metric && d[16] != StandardPitchDiameter && d[18] != StandardCenterDistance && System.Math.Round(CTTentry, 4) == System.Math.Round(CTT, 4))
                    {
                        if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                        else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4;}
                        if (UserDataEntryCTTentry > 0)
                        {
                            CTTentry = UserDataEntryCTTentry;
                            d[20] = CTTentry; CTT = tempDisplayResultsCTT;
                        }
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiff;
                    }
                    else if (dep_sys == 3 && System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) ||
                    dep_sys == 3 && System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4))
                    {
                        // In dep_sys 3 with CTTentry above CTT, CTTentry is reloaded from
                        // UserDataEntryCTTentry unconditionally, even when it is 0. The axial
                        // amount is then added to the base minus the center term.
                        if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                        else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                        CTTentry = UserDataEntryCTTentry;
                        d[20] = CTTentry; 
                        if (CTTentry > CTT)
                        {
                            Difference = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            Difference = CTT - CTTentry;
                        }
                        else
                        {
                            Difference = 0;
                        }
                        AxialDiff = Difference / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiff;
                    }
                    // If boolButtonCalc is clear at this point, every result field is reset to 0.
                    if (!boolButtonCalc) 
                    { 
                        NonStdCD = 0;
                        r2[11] = 0;tempRE = NonStdCD;r3[11] = NonStdCD;
                        tempDisplayNonStdCD = NonStdCD;
                        tempDisplayNonStdCDRefresh = NonStdCD;
                        NonStdCDFillet = NonStdCD;
                        MetricNonStdCD = NonStdCD;
                    }
                }
                // A dep_sys 1 metric case selected by CTTentry rounding to 3.9898 with standard
                // pitch diameter and center distance. Any NonStdCD computed in the inner test is
                // overwritten straight after it by NoChangeThroatStd. What survives from the inner
                // block is its effect on CTTentry, CTT, d[20], r[20], SumCenterDistance and
                // NoChangeThroatStd.
                if (dep_sys == 1 && Metric && boolButtonCalc && System.Math.Round(CTTentry, 4) == 3.9898 && r[16] == StandardPitchDiameter && r[18] == StandardCenterDistance)
                {
                    if (NonStdCD > 81.28)
                    {
                        double SpecialCenter = 0;
                        // This block only runs in metric, so only the millimetre scaling steps can
                        // take effect.
                        if (CTTentry < 1) { CTTentry *= 25.4; }
                        if (CTT < 1) { CTT *= 25.4; }
                        if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                        else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                        CTTentry = UserDataEntryCTTentry;
                        d[20] = CTTentry; r[20] = CTT;
                        if (CTTentry > CTT)
                        {
                            SpecialCenter = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            SpecialCenter = CTT - CTTentry;
                        }
                        else
                        {
                            SpecialCenter = 0;
                        }
                        // SpecialCenter holds the gap magnitude, and SpecialCenterOne holds its
                        // conversion through the tangent of TransversePressureAngle.
                        double SpecialCenterOne = SpecialCenter / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                        if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenterOne;
                    }
                    // The base is copied unchanged into NonStdCD and six result fields, so this
                    // case ends at the standard value.
                    NonStdCD = NoChangeThroatStd;
                    tempRE = NonStdCD;r3[11] = NonStdCD;tempDisplayNonStdCD = NonStdCD;tempDisplayNonStdCDRefresh = NonStdCD;NonStdCDFillet = NonStdCD;MetricNonStdCD = NonStdCD;
                }
                else if (dep_sys == 1 && Metric && boolButtonCalc && System.Math.Round(UserDataEntryCTTentry, 4) == System.Math.Round(CTT, 4) && r[16] == StandardPitchDiameter && r[18] == StandardCenterDistance)
                {
                    // The same pattern applies when UserDataEntryCTTentry matches CTT at 4 places:
                    // the inner block runs above 85, but the final NonStdCD is again the base
                    // NoChangeThroatStd.
                    if (NonStdCD > 85)
                    {
                        double SpecialCenter = 0;
                        tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                        CTTentry = tempDisplayResultsCTTentry;
                        CTT = tempDisplayResultsCTT;
                        // Only the non-dep_sys-4 forms are given. dep_sys is 1 here, so in metric
                        // the 1/DP metric throat is used.
                        if (dep_sys != 4 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                        if (dep_sys != 4 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                        if (CTTentry > CTT)
                        {
                            SpecialCenter = CTTentry - CTT;
                        }
                        else if (CTT > CTTentry)
                        {
                            SpecialCenter = CTT - CTTentry;
                        }
                        else
                        {
                            SpecialCenter = 0;
                        }
                        double SpecialCenterOne = SpecialCenter / GearMath.Tangent(TransversePressureAngle);
                        if (d[18] != r[18])
                        {
                            SumCenterDistance = ((r[18] - d[18]) * 2);
                        }
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenterOne;
                    }
                    NonStdCD = NoChangeThroatStd;
                    tempRE = NonStdCD;r3[11] = NonStdCD;tempDisplayNonStdCD = NonStdCD;tempDisplayNonStdCDRefresh = NonStdCD;NonStdCDFillet = NonStdCD;MetricNonStdCD = NonStdCD;
                }
                // Entered when leaving dep_sys 4 for 1 or 3, or when in dep_sys 1 metric, so
                // dep_sys is 1 or 3 here. UserDataEntryCTTentry and tempDisplayResultsCTT are
                // normalized and then become CTTentry and CTT, and the base is the 1/DP throat.
                if (dep_sysEntry == 4 && dep_sys == 1 || dep_sysEntry == 4 && dep_sys == 3 || dep_sys == 1 && Metric)
                {
                    double AxialDiffTemp = 0;
                    if (UserDataEntryCTTentry > 1 && !Metric) { UserDataEntryCTTentry /= 25.4; }
                    if (tempDisplayResultsCTT > 1 && !Metric) { tempDisplayResultsCTT /= 25.4; }
                    if (UserDataEntryCTTentry < 1 && Metric) { UserDataEntryCTTentry *= 25.4; }
                    if (tempDisplayResultsCTT < 1 && Metric) { tempDisplayResultsCTT *= 25.4; }
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    // With d[2] = 8 and d[16] = 2.0, d[17] = 2.0 / 8 + 2.0 = 2.25 (the addendum in mm
                    // when metric).
                    d[17] = 2.0 / d[2] * ( Metric ? 25.4 : 1 ) + d[16];
                    CTTentry = tempDisplayResultsCTTentry;
                    CTT = tempDisplayResultsCTT;
                    if (dep_sys != 4 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (CTTentry > CTT)
                    {
                        AxialDiffTemp = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        AxialDiffTemp = CTT - CTTentry;
                    }
                    else
                    {
                        AxialDiffTemp = 0;
                    }
                    double AxialDiffTempOne = AxialDiffTemp / GearMath.Tangent(TransversePressureAngle);
                    // The center term applies only in inch mode, when d[18] and r[18] differ.
                    // Metric always takes 0 in this block.
                    if (System.Math.Round(d[18],5) != System.Math.Round(r[18],5) && !Metric ||
                    System.Math.Round(d[18], 4) != System.Math.Round(r[18], 4) && !Metric)
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    else
                    {
                        SumCenterDistance = 0;
                    }
                    // When CTTentry is at or above CTT the result is base - center + axial;
                    // otherwise it is base + center - axial. In inch, a base of 2.75 with d[18]
                    // 3.00, r[18] 2.95 (center -0.10) and axial 0.04 gives 2.89 or 2.61.
                    if (CTTentry >= CTT)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + AxialDiffTempOne;
                    }
                    else
                    {
                        NonStdCD = NoChangeThroatStd + SumCenterDistance - AxialDiffTempOne;
                    }
                }
                // For metric dep_sys 3 results above 90 or below 0, the CTT values, r[20] and both
                // snapshots are normalized to millimetres. CTT is then reset from the display
                // snapshot and copied into r3[20]. NonStdCD itself is not changed here.
                if (dep_sys == 3 && Metric && boolButtonCalc && !initialDataEntry && NonStdCD > 90 || dep_sys == 3 && Metric && boolButtonCalc && !initialDataEntry && NonStdCD < 0)
                {
                    if(CTTentry < 1 && Metric) { CTTentry *= 25.4; }
                    else if (CTTentry > 1 && !Metric) { CTTentry /= 25.4; }
                    if (CTT < 1 && Metric) { CTT *= 25.4; }
                    else if (CTT > 1 && !Metric) { CTT /= 25.4; }
                    if (r[20] < 1 && Metric) { r[20] *= 25.4; }
                    else if (r[20] > 1 && !Metric) { r[20] /= 25.4; }
                    if (tempDisplayResultsCTT < 1 && Metric) { tempDisplayResultsCTT *= 25.4; }
                    else if (tempDisplayResultsCTT > 1 && !Metric) { tempDisplayResultsCTT /= 25.4; }
                    if (combotempFullFilletCTTStd < 1 && Metric) { combotempFullFilletCTTStd *= 25.4; }
                    else if (combotempFullFilletCTTStd > 1 && !Metric) { combotempFullFilletCTTStd /= 25.4; }
                    CTT = tempDisplayResultsCTT; r3[20] = CTT;
                }
                // A zero NonStdCD or r2[11] falls back to the standard r[11]. Otherwise a negative
                // value is recomputed from UserDataEntryCTTentry, CTT and the center term, adding
                // the axial amount when CTTentry is at or above CTT and subtracting it when below.
                if (NonStdCD == 0 || r2[11] == 0)
                {
                    NonStdCD = r[11];
                }
                else if (NonStdCD < 0 || r2[11] < 0)
                {
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    // This selection has no system 5 case, so system 5 gets the 1/DP throat here.
                    if (dep_sys != 4 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; }
                }
                // The current result is copied to tempRE, r3[11] and both display fields. In
                // metric mode it is also copied to NonStdCDFillet and MetricNonStdCD.
                tempRE = NonStdCD;
                r3[11] = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                if (Metric)
                {
                    NonStdCDFillet = NonStdCD;
                    MetricNonStdCD = NonStdCD;
                }
                // Runs for dep_sys 1 outside initial entry, for dep_sys 2, 3 or 4 in metric
                // outside initial entry, and when leaving dep_sys 4 for 1. In dep_sys 3 the fillet
                // snapshots are normalized and CTT takes combotempFullFilletCTTStd. CTTentry is
                // then replaced by UserDataEntryCTTentry in every case.
                if (dep_sys == 1 && !initialDataEntry || dep_sys == 2 && Metric && !initialDataEntry ||
                dep_sys == 3 && Metric && !initialDataEntry || dep_sys == 4 && Metric && !initialDataEntry ||
                dep_sysEntry == 4 && dep_sys == 1)
                {
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    if (dep_sys == 3)
                    {
                        if (combotempFullFilletCTT < 1 && Metric) { combotempFullFilletCTT *= 25.4; }
                        else if (combotempFullFilletCTT > 1 && !Metric) { combotempFullFilletCTT /= 25.4; }
                        if (combotempFullFilletCTTStd < 1 && Metric) { combotempFullFilletCTTStd *= 25.4; }
                        else if (combotempFullFilletCTTStd > 1 && !Metric) { combotempFullFilletCTTStd /= 25.4; }
                        CTTentry = combotempFullFilletCTT; CTT = combotempFullFilletCTTStd;
                    }
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;

                    // The gap is compared at 5 places in inch and at 4 in metric, so values equal
                    // at that precision give 0 even if they differ slightly.
                    if (System.Math.Round(CTTentry, 5) > System.Math.Round(CTT, 5) && !Metric ||
                    System.Math.Round(CTTentry, 4) > System.Math.Round(CTT, 4) && Metric)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric ||
                    System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    // NonStdCD is the base minus the center term, plus the axial amount when
                    // CTTentry is at or above CTT and minus it otherwise. In metric, a base of
                    // 66.35 with a center term of -2.54 and an axial amount of 1.0 gives 69.89 or
                    // 67.89.
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; }
                    else if (System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4) && Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) { NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; }
                    // In dep_sys 4 metric the value also goes to tempRE, which the dep_sys 4
                    // metric step further down reads back as the final result.
                    if (dep_sys == 4 && Metric && boolButtonCalc) { tempRE = NonStdCD; }
                    // For dep_sys 1 and 2 in metric, both branches store the same value in
                    // tempDisplayNonStdCD and tempREA whatever the CTT order. tempREA is read back
                    // as the final result further down.
                    if(dep_sys == 1 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4))
                    {
                        tempDisplayNonStdCD = NonStdCD;
                        tempREA = NonStdCD;        
                    }
                    else if(dep_sys == 1 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4)) 
                    { 
                        tempDisplayNonStdCD = NonStdCD;
                        tempREA = NonStdCD;
                    }
                    if (dep_sys == 2 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4))
                    {
                        tempDisplayNonStdCD = NonStdCD;
                        tempREA = NonStdCD;
                    }
                    else if (dep_sys == 2 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4)) 
                    { 
                        tempDisplayNonStdCD = NonStdCD;
                        tempREA = NonStdCD;
                    }
                }
                // dep_sys 4 metric, or leaving dep_sys 4 for 1, recomputes TransversePressureAngle
                // from d[7] and d[14] before taking the gap. If Tangent(d[7]) is 0.364 and
                // Cosine(d[14]) is 0.985, the new angle has a tangent of about 0.3695.
                if (dep_sys == 4 && Metric || dep_sysEntry == 4 && dep_sys == 1)
                {
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    
                    // d[18] takes the user's value when item_chg is 18. Otherwise it is half the
                    // sum of d[16] and r2[9] when r2[9] is positive, or else half the sum of d[16]
                    // and d[9]. With d[16] = 2.0 and r2[9] = 4.0, that gives 3.0.
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0;}
                    // Applies when r2[11] differs from r[11] and the pitch diameter or center
                    // distance is off its standard at 4 places. d[18] is then chosen again the
                    // same way, and r[18] becomes half of r[16] + r2[9] plus half the pitch
                    // diameter change. With r[16] = 2.0, r2[9] = 4.0, d[16] = 2.1 and r2[16] =
                    // 2.0, r[18] is 3.05.
                    if (r2[11] != r[11] && System.Math.Round(d[16],4) != System.Math.Round(StandardPitchDiameter, 4)||
                    r2[11] != r[11] && System.Math.Round(d[18],4) != System.Math.Round(StandardCenterDistance, 4))
                    {
                        if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                        else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                        else { d[18] = (d[16] + d[9]) / 2.0; }
                        r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16])/2.0;
                    }
                    // The center term is 2 × (r[18] - d[18]), so 3.05 against 3.0 gives 0.10,
                    // which is subtracted from the base below.
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric ) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; 
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; 
                    }
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && Metric ) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; 
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; 
                    }
                }
                // When leaving dep_sys 4 for 1 in inch mode, the value just computed is discarded
                // and r2[11] is used instead.
                if (dep_sysEntry == 4 && dep_sys == 1  && !Metric)
                {
                    NonStdCD = r2[11];
                }
                // Only S or s in dep_sys 2 enters. With the pitch diameter off the standard, d[18]
                // and StandardCenterDistance first take AGMAStandardCenterDistance. The same
                // angle, gap, center and base steps as in the dep_sys 4 block then produce
                // NonStdCD.
                if (entered == "S" && dep_sys == 2 || entered == "s" && dep_sys == 2)
                {
                    if (StandardPitchDiameter != d[16] && boolButtonCalc && !initialDataEntry)
                    {
                        d[18] = AGMAStandardCenterDistance;
                        StandardCenterDistance = AGMAStandardCenterDistance;
                    }
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4) ||
                    r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                    {
                        if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                        else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                        else { d[18] = (d[16] + d[9]) / 2.0; }
                        r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                    }
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric)
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; 
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; 
                    }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; 
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; 
                    }
                }
                // Triggered when any of NonStdCD, r2[11], tempRE or the two display values is
                // exactly 3.25. The recomputation rebuilds the pitch diameter from d[13] and d[14]
                // before taking the center term.
                if (NonStdCD == 3.25 || r2[11] == 3.25 || tempRE == 3.25 || tempDisplayNonStdCD == 3.25 || tempDisplayNonStdCDRefresh == 3.25)
                {
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);

                    d[18] = StandardCenterDistance;
                    // d[16] becomes d[13] / Tangent(d[14]) / π, so 0.5 / 0.08 / π gives about
                    // 1.989.
                    d[16] = d[13]/Tangent(d[14])/Math.PI;
                    // If the rebuilt pitch diameter differs from StandardPitchDiameter, d[18] and
                    // d2[18] take CenterDistanceRetaining. Otherwise r[18] is reset to half of
                    // d[16] + d[9].
                    if (System.Math.Round(StandardPitchDiameter,5) != System.Math.Round(d[16], 5) && !Metric ||
                    System.Math.Round(StandardPitchDiameter,4) != System.Math.Round(d[16],4) && Metric)
                    {
                        // CenterDistanceRetaining is normalized with a cut-off of 10, so in metric
                        // 3.0 becomes 76.2 and in inch 76.2 becomes 3.0.
                        if(Metric && CenterDistanceRetaining < 10) { CenterDistanceRetaining *= 25.4; }
                        else if(!Metric && CenterDistanceRetaining > 10) { CenterDistanceRetaining /= 25.4; }
                        d[18] = CenterDistanceRetaining;
                        d2[18] = CenterDistanceRetaining;
                    }
                    else
                    {
                        r[18] = (d[16] + d[9]) / 2.0;
                    }
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    // Here the sign comes from the unrounded CTTentry and CTT: at or above adds
                    // the axial amount, and below subtracts it.
                    if (CTTentry >= CTT)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    if (CTTentry < CTT)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                }
                // For dep_sys 1 and 2 in metric, the result is taken from tempREA whatever the CTT
                // order. The value stored there earlier therefore overrides everything computed
                // since; both branches of each pair do the same.
                if (dep_sys == 1 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4))
                {
                    tempDisplayNonStdCD = tempREA;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    tempRE = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                else if (dep_sys == 1 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4))
                {
                    tempDisplayNonStdCD = tempREA;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    tempRE = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                if (dep_sys == 2 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4))
                {
                    tempDisplayNonStdCD = tempREA;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    tempRE = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                else if (dep_sys == 2 && Metric == true && boolButtonCalc && System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4))
                {
                    tempDisplayNonStdCD = tempREA;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    tempRE = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                // dep_sys 1 in inch mode takes the displayed value as the result and mirrors it
                // into r2[11].
                if (dep_sys == 1 && !Metric)
                {
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                if (dep_sys == 1 && entered == "S" && entered == "s")
                {
                    if(tempREA > 10 && !Metric) { tempREA /= 25.4; }
                    else if(tempREA < 10 && Metric) { tempREA *= 25.4;}
                    tempDisplayNonStdCD = tempREA;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    tempRE = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                // dep_sys 4 in metric takes the result from tempRE, which the dep_sys 4 steps
                // above set.
                if (dep_sys == 4 && Metric && boolButtonCalc) 
                { 
                    tempDisplayNonStdCD = tempRE;
                    NonStdCD = tempDisplayNonStdCD;
                    tempDisplayNonStdCDRefresh = tempDisplayNonStdCD;
                    r2[11] = tempDisplayNonStdCD;
                }
                // Resets all results to 0 when r2[11], NonStdCD or the display value is positive
                // infinity, which an r[2] of 0 produces in 1 / r[2]. Only positive infinity is
                // matched; NaN and negative infinity pass through.
                if (Double.PositiveInfinity == r2[11] || Double.PositiveInfinity == NonStdCD || Double.PositiveInfinity == tempDisplayNonStdCD)
                {
                    r2[11] = 0;
                    NonStdCD = 0;
                    tempDisplayNonStdCDRefresh = 0;
                    tempDisplayNonStdCD = 0;
                    tempRE = 0; tempREA = 0; MetricNonStdCD = 0;
                    NonStdCDFillet = 0;
                }
                // d[17] gets the same guard. It is built from 2.0 / d[2], so d[2] = 0 makes it
                // infinite.
                if (Double.PositiveInfinity == d[17]) { d[17] = 0; }
                // Applies when d[16] matches r[16] and any of the user-entry, AGMA standard or
                // standard center distances matches r[18] (5 places in inch, 4 in metric). If
                // CTTentry also matches CTT at 5 places in either unit, the standard r[11] becomes
                // the result in r2[11], NonStdCD, tempDisplayNonStdCD, tempRE and tempREA.
                if (System.Math.Round(d[16],5) == System.Math.Round(r[16],5) && System.Math.Round(UserEntryCenterDistance,5) == System.Math.Round(r[18],5) && !Metric ||
                System.Math.Round(d[16], 4) == System.Math.Round(r[16], 4) && System.Math.Round(UserEntryCenterDistance, 4) == System.Math.Round(r[18], 4) && Metric ||
                System.Math.Round(d[16],5) == System.Math.Round(r[16],5) && System.Math.Round(AGMAStandardCenterDistance,5) == System.Math.Round(r[18],5) && !Metric ||
                System.Math.Round(d[16],4) == System.Math.Round(r[16],4) && System.Math.Round(AGMAStandardCenterDistance,4) == System.Math.Round(r[18],4) && Metric ||
                System.Math.Round(d[16],5) == System.Math.Round(r[16],5) && System.Math.Round(StandardCenterDistance,5) == System.Math.Round(r[18],5) && !Metric ||
                System.Math.Round(d[16],4) == System.Math.Round(r[16],4) && System.Math.Round(StandardCenterDistance,4) == System.Math.Round(r[18],4) && Metric)
                {
                    if (boolButtonCalc && System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5) && !Metric ||
                    boolButtonCalc && System.Math.Round(CTTentry, 5) == System.Math.Round(CTT, 5) && Metric)
                    {
                        r2[11] = r[11];
                        NonStdCD = r[11];
                        tempDisplayNonStdCD = r[11];
                        tempRE = r[11];
                        tempREA = r[11];
                    }

                }
                // On any button press outside initial entry, the result is recomputed once more
                // from UserDataEntryCTTentry, with the angle, center distances and base rebuilt as
                // above. In dep_sys 3, CTT is first taken from combotempFullFilletCTTStd.
                if (boolButtonCalc && !initialDataEntry)
                {
                    if (dep_sys == 3)
                    {
                        combotempFullFilletCTT = UserDataEntryCTTentry;
                        CTTentry = combotempFullFilletCTT; 
                        CTT = combotempFullFilletCTTStd;
                    }
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4) ||
                    r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                    {
                        if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                        else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                        else { d[18] = (d[16] + d[9]) / 2.0; }
                        r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                    }
                    // SumCenterDistance is a magnitude here, so the formula below takes the sign
                    // from whether d[18] is at or above r[18].
                    if (d[18] >= r[18])
                    {
                        SumCenterDistance = ((d[18] - r[18]) * 2);
                    }
                    if (d[18] < r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    // Inch mode adds the center term when d[18] is at or above r[18] and subtracts
                    // it when below. It adds the axial amount when CTTentry is at or above CTT and
                    // subtracts it when below. A base of 2.75 with center 0.10 and axial 0.04
                    // gives 2.89, 2.69, 2.81 or 2.61.
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric) 
                    {
                        if(d[18] >= r[18])
                        {
                            NonStdCD = NoChangeThroatStd + SumCenterDistance + SpecialCenter;
                        }
                        else if(r[18] > d[18])
                        {
                            NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                        } 
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric)
                    {
                        if(d[18] >= r[18])
                        {
                            NonStdCD = NoChangeThroatStd + SumCenterDistance - SpecialCenter;
                        }
                        else if(r[18] > d[18])
                        {
                            NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                        }
                    }
                    // Metric follows the inch signs except when CTTentry is below CTT and r[18] is
                    // above d[18]. In that case the axial amount is added rather than subtracted.
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && Metric) 
                    {
                        if(d[18] >= r[18])
                        {
                            NonStdCD = NoChangeThroatStd + SumCenterDistance + SpecialCenter;
                        }
                        else if(r[18] > d[18])
                        {
                            NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                        }
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric) 
                    {
                        if(d[18] >= r[18])
                        {
                            NonStdCD = NoChangeThroatStd + SumCenterDistance - SpecialCenter;
                        }
                        else if(r[18] > d[18])
                        {
                            NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                        }
                    }
                    // Every result field, including tempREA and NonStdCDFillet, takes this value.
                    // It replaces the tempREA that the dep_sys 1 and 2 metric steps used above.
                    tempRE = NonStdCD;
                    tempREA = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD;
                    tempDisplayNonStdCDRefresh = NonStdCD;
                    NonStdCDFillet = NonStdCD;
                    MetricNonStdCD = NonStdCD;
                }
                // Leaving dep_sys 4 for 1 repeats the recomputation with a subtracted center term
                // and copies the result everywhere. In inch mode the step after it still replaces
                // NonStdCD with r2[11].
                if (dep_sysEntry == 4 && dep_sys == 1)
                {
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4)
                        || r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                    {
                        if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                        else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                        else { d[18] = (d[16] + d[9]) / 2.0; }
                        r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                    }
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    tempRE = NonStdCD;
                    tempREA = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD;
                    tempDisplayNonStdCDRefresh = NonStdCD;
                    NonStdCDFillet = NonStdCD;
                    MetricNonStdCD = NonStdCD;
                }
                if (dep_sysEntry == 4 && dep_sys == 1 && !Metric)
                {
                    NonStdCD = r2[11];
                }
            }
            // Outside the large block, dep_sys 3 and 5 are recomputed on every button press
            // outside initial entry, after CenterDistance has updated the center distances.
            if (dep_sys == 5 && boolButtonCalc && !initialDataEntry ||
            dep_sys == 3 && boolButtonCalc && !initialDataEntry) 
            {
                CenterDistance();
                // With equal thicknesses and center distances, the result is the Addendum throat,
                // Addendum × 2 + r[9]. It is written to r2[11], r[11] and all result fields, and
                // both whole-depth slots take WholeDepth.
                if (System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5) && !Metric && System.Math.Round(d[18],5) == System.Math.Round(r[18],5)||
                System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && Metric && System.Math.Round(d[18],4) == System.Math.Round(r[18],4))
                { 
                    r2[11] = (Addendum * 2) + r[9]; 
                    r[11] = r2[11]; 
                    NonStdCD = r[11];tempRE = NonStdCD;tempREA = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD; 
                    tempDisplayNonStdCDRefresh = NonStdCD;
                    NonStdCDFillet = NonStdCD;
                    MetricNonStdCD = NonStdCD;
                    r[12] = WholeDepth;r2[12] = WholeDepth;
                }
                else
                {
                    // NoChangeThroatStd starts as the Addendum throat. In dep_sys 3 the selection
                    // below replaces it with the 1/DP form; in dep_sys 5 it stays.
                    NoChangeThroatStd = Addendum * 2 + r[9];
                    if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                    else if (Metric && UserDataEntryCTTentry < 1){ UserDataEntryCTTentry *= 25.4; }
                    TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                    CTTentry = UserDataEntryCTTentry;
                    d[20] = CTTentry;
                    tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                    if (CTTentry > CTT)
                    {
                        Difference = CTTentry - CTT;
                    }
                    else if (CTT > CTTentry)
                    {
                        Difference = CTT - CTTentry;
                    }
                    else
                    {
                        Difference = 0;
                    }
                    double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    if (r2[11] != r[11] && System.Math.Round(d[16],4) != System.Math.Round(StandardPitchDiameter,4)
                            || r2[11] != r[11] && System.Math.Round(d[18],4) != System.Math.Round(StandardCenterDistance,4))
                    {
                        if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                        else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                        else { d[18] = (d[16] + d[9]) / 2.0; }
                        r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                    }
                    if (d[18] != r[18])
                    {
                        SumCenterDistance = ((r[18] - d[18]) * 2);
                    }
                    if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                    if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                    if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                    if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter; 
                    }
                    else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric) 
                    { 
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter; 
                    }
                    tempRE = NonStdCD;
                    tempREA = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD; 
                    tempDisplayNonStdCDRefresh = NonStdCD;
                    NonStdCDFillet = NonStdCD;
                    MetricNonStdCD = NonStdCD;
                }
            }
            // dep_sys 3 is recomputed again. CTTentry is first taken from d[20] and then replaced
            // by UserDataEntryCTTentry, so only CTT = r[20] survives from the first copy.
            if (dep_sys == 3)
            {
                if(dep_sys == 3 || dep_sys == 4)
                {
                    CTTentry = d[20];
                    CTT = r[20];
                }
                // The Addendum throat set here is replaced by the 1/DP form in the selection
                // below, because dep_sys is 3.
                NoChangeThroatStd = Addendum * 2 + r[9];
                if (!Metric && UserDataEntryCTTentry > 1) { UserDataEntryCTTentry /= 25.4; }
                else if (Metric && UserDataEntryCTTentry < 1) { UserDataEntryCTTentry *= 25.4; }
                TransversePressureAngle = arctand(Tangent(d[7]) / Cosine(d[14]));
                CTTentry = UserDataEntryCTTentry;
                d[20] = CTTentry;
                tempDisplayResultsCTTentry = UserDataEntryCTTentry;
                if (CTTentry > CTT)
                {
                    Difference = CTTentry - CTT;
                }
                else if (CTT > CTTentry)
                {
                    Difference = CTT - CTTentry;
                }
                else
                {
                    Difference = 0;
                }
                double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                else { d[18] = (d[16] + d[9]) / 2.0; }
                if (r2[11] != r[11] && System.Math.Round(d[16],4) != System.Math.Round(StandardPitchDiameter,4)
                || r2[11] != r[11] && System.Math.Round(d[18],4) != System.Math.Round(StandardCenterDistance,4))
                {
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                }
                if (d[18] != r[18])
                {
                    SumCenterDistance = ((r[18] - d[18]) * 2);
                }
                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                // This first group adds the axial amount when CTT is above CTTentry and subtracts
                // it when CTT is below. Equal thicknesses give the base minus the center term
                // only.
                if (System.Math.Round(CTT,5) > System.Math.Round(CTTentry,5) && !Metric ||
                System.Math.Round(CTT, 4) > System.Math.Round(CTTentry, 4) && Metric)
                {
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                }
                else if (System.Math.Round(CTT,5) < System.Math.Round(CTTentry,5) && !Metric ||
                System.Math.Round(CTT,4) < System.Math.Round(CTTentry,4) && Metric)
                {
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                }
                else if (System.Math.Round(CTT,5) == System.Math.Round(CTTentry,5) && !Metric ||
                System.Math.Round(CTT,4) == System.Math.Round(CTTentry,4) && Metric)
                {
                    if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance;
                    }
                    if (System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance;
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance;
                    }
                }
                // For dep_sys 3, this group overwrites the one above with the opposite sign, so
                // CTTentry above CTT adds the axial amount and below subtracts it. A base of 2.75
                // with center -0.10 and axial 0.04 gives 2.89 or 2.81.
                if (dep_sys == 3 && System.Math.Round(CTT, 5) > System.Math.Round(CTTentry, 5) && !Metric ||
                dep_sys == 3 && System.Math.Round(CTT, 4) > System.Math.Round(CTTentry, 4) && Metric ||
                dep_sys == 4 && System.Math.Round(CTT, 5) > System.Math.Round(CTTentry, 5) && !Metric ||
                dep_sys == 4 && System.Math.Round(CTT, 4) > System.Math.Round(CTTentry, 4) && Metric)
                {
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                }
                else if (dep_sys == 3 && System.Math.Round(CTT, 5) < System.Math.Round(CTTentry, 5) && !Metric ||
                dep_sys == 3 && System.Math.Round(CTT, 4) < System.Math.Round(CTTentry, 4) && Metric)
                {
                    if (System.Math.Round(CTTentry, 5) >= System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 5) < System.Math.Round(CTT, 5) && !Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                    if (System.Math.Round(CTTentry, 4) >= System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                    }
                    else if (System.Math.Round(CTTentry, 4) < System.Math.Round(CTT, 4) && Metric)
                    {
                        NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                    }
                }
                // All result fields take the dep_sys 3 value.
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                NonStdCDFillet = NonStdCD;
                MetricNonStdCD = NonStdCD;
            }
            // When the entry system was dep_sys 5, CTT is reset to r[30] and the result is
            // recomputed with the same gap, center and base steps. Equal thicknesses give the base
            // minus the center term only.
            if (dep_sysEntry == 5 && !initialDataEntry)
            {
                CTT = r[30];
                if (CTTentry > CTT)
                {
                    Difference = CTTentry - CTT;
                }
                else if (CTT > CTTentry)
                {
                    Difference = CTT - CTTentry;
                }
                else
                {
                    Difference = 0;
                }
                double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                else { d[18] = (d[16] + d[9]) / 2.0; }
                if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4)
                || r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                {
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                }
                if (d[18] != r[18])
                {
                    SumCenterDistance = ((r[18] - d[18]) * 2);
                }
                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                // Equal thicknesses are tested first, so the >= branch after it handles only a
                // strictly larger CTTentry.
                if (System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5)&& !Metric) 
                { 
                    NonStdCD = NoChangeThroatStd - SumCenterDistance; 
                }
                else if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,5) < System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                if (System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance;
                }
                else if (System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                NonStdCDFillet = NonStdCD;
                MetricNonStdCD = NonStdCD;
            }
            // The same computation runs again with CTT still at r[30] and CTTentry unchanged, now
            // using the d[18] and r[18] values that the previous block left.
            if (dep_sysEntry == 5 && !initialDataEntry)
            {
                if (CTTentry > CTT)
                {
                    Difference = CTTentry - CTT;
                }
                else if (CTT > CTTentry)
                {
                    Difference = CTT - CTTentry;
                }
                else
                {
                    Difference = 0;
                }
                double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                else { d[18] = (d[16] + d[9]) / 2.0; }
                if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4)
                || r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                {
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                }
                if (d[18] != r[18])
                {
                    SumCenterDistance = ((r[18] - d[18]) * 2);
                }
                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5) && !Metric) 
                { 
                    NonStdCD = NoChangeThroatStd - SumCenterDistance; 
                }
                else if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,5) < System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                if (System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance;
                }
                else if (System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                NonStdCDFillet = NonStdCD;
                MetricNonStdCD = NonStdCD;
            }
            // Applies to dep_sys 5 outside initial entry, or to staying in dep_sys 5 on a button
            // press. With the button set, CTTentry and CTT come from d[20] and r[20] and are also
            // kept in SubCTTGiven and SubCTTStandard. A zero CTT falls back to r[30].
            if (dep_sys == 5 && !initialDataEntry || dep_sysEntry == 5 && dep_sys == 5 && boolButtonCalc)
            {
                if (boolButtonCalc) 
                { 
                    CTTentry = d[20]; 
                    CTT = r[20];
                    SubCTTGiven = d[20];
                    SubCTTStandard = r[20];
                }
                if (CTT == 0) { CTT = r[30]; }
                if (CTTentry > CTT)
                {
                    Difference = CTTentry - CTT;
                }
                else if (CTT > CTTentry)
                {
                    Difference = CTT - CTTentry;
                }
                else
                {
                    Difference = 0;
                }
                double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                else { d[18] = (d[16] + d[9]) / 2.0; }
                if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4)
                || r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                {
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                }
                if (d[18] != r[18])
                {
                    SumCenterDistance = ((r[18] - d[18]) * 2);
                }
                // Here the base is also written into r[11]. dep_sys 5 uses customThroatDiameter
                // instead of the Addendum throat, so r[11] follows the custom value.
                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; r[11] = NoChangeThroatStd; }
                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; r[11] = NoChangeThroatStd; }
                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; r[11] = NoChangeThroatStd; }
                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; r[11] = NoChangeThroatStd; }
                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = customThroatDiameter; r[11] = NoChangeThroatStd; }
                if (dep_sys == 5 && Metric) { NoChangeThroatStd = customThroatDiameter; r[11] = NoChangeThroatStd; }
                if (System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5)&& !Metric) 
                { 
                    NonStdCD = NoChangeThroatStd - SumCenterDistance; 
                }
                else if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,5) < System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                if (System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance;
                }
                else if(System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                NonStdCDFillet = NonStdCD;
                MetricNonStdCD = NonStdCD;
            }
            // dep_sys 3 outside initial entry runs the same recomputation with the current
            // CTTentry and CTT, then sets the whole depth from r[2].
            if (dep_sys == 3 && !initialDataEntry)
            {
                if (CTTentry > CTT)
                {
                    Difference = CTTentry - CTT;
                }
                else if (CTT > CTTentry)
                {
                    Difference = CTT - CTTentry;
                }
                else
                {
                    Difference = 0;
                }
                double SpecialCenter = Difference / GearMath.Tangent(TransversePressureAngle);
                if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                else { d[18] = (d[16] + d[9]) / 2.0; }
                if (r2[11] != r[11] && System.Math.Round(d[16], 4) != System.Math.Round(StandardPitchDiameter, 4)
                || r2[11] != r[11] && System.Math.Round(d[18], 4) != System.Math.Round(StandardCenterDistance, 4))
                {
                    if (item_chg == 18) { d[18] = UserEntryCenterDistance; }
                    else if (r2[9] > 0) { d[18] = (d[16] + r2[9]) / 2.0; }
                    else { d[18] = (d[16] + d[9]) / 2.0; }
                    r[18] = (r[16] + r2[9]) / 2.0 + Math.Abs(d[16] - r2[16]) / 2.0;
                }
                if (d[18] != r[18])
                {
                    SumCenterDistance = ((r[18] - d[18]) * 2);
                }
                if (dep_sys == 4 && !Metric) { NoChangeThroatStd = 0.8 / r[2] * 2 + r[9]; }
                if (dep_sys == 4 && Metric) { NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && !Metric) { NoChangeThroatStd = 1 / r[2] * 2 + r[9]; }
                if (dep_sys != 4 && dep_sys != 5 && Metric) { NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9]; }
                if (dep_sys == 5 && !Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (dep_sys == 5 && Metric) { NoChangeThroatStd = Addendum * 2 + r[9]; }
                if (System.Math.Round(CTTentry,5) == System.Math.Round(CTT,5) && !Metric) 
                { 
                    NonStdCD = NoChangeThroatStd - SumCenterDistance; 
                }
                else if (System.Math.Round(CTTentry,5) >= System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,5) < System.Math.Round(CTT,5) && !Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                if (System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance;
                }
                else if (System.Math.Round(CTTentry,4) >= System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance + SpecialCenter;
                }
                else if (System.Math.Round(CTTentry,4) < System.Math.Round(CTT,4) && Metric)
                {
                    NonStdCD = NoChangeThroatStd - SumCenterDistance - SpecialCenter;
                }
                // Whole depth is 2.335 / r[2] in inch and 59.309 / r[2] in metric, where 59.309 is
                // 2.335 × 25.4. r[2] = 8 gives 0.291875 inch.
                if (dep_sys == 3 && !Metric)
                {
                    tempWholeDepth = 2.335 / r[2];
                    tempWholeDepthTwo = tempWholeDepth;
                }
                else if(dep_sys == 3 && Metric)
                {
                    tempWholeDepth = 59.309 / r[2];
                    tempWholeDepthTwo = tempWholeDepth;
                }
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
                NonStdCDFillet = NonStdCD;
                MetricNonStdCD = NonStdCD;
            }
            // In metric dep_sys 3 with thicknesses and center distances equal at 4 places,
            // NoChangeThroatStd becomes both the standard r[11] and the result.
            if (dep_sys == 3 && System.Math.Round(CTTentry,4) == System.Math.Round(CTT,4) && System.Math.Round(d[18],4) == System.Math.Round(r[18],4) && Metric) 
            {
                r[11] = NoChangeThroatStd;
                NonStdCD = r[11];
                tempDisplayNonStdCDRefresh = r[11]; 
                tempDisplayNonStdCD = r[11];
            }
            // For dep_sys 3 on a button press outside initial entry, the final result is copied to
            // the fillet and retained fields in either unit.
            if (dep_sys == 3 && Metric && boolButtonCalc && !initialDataEntry || dep_sys == 3 && !Metric && boolButtonCalc && !initialDataEntry)
            {
                NonStdCDFillet = NonStdCD;
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
            }
            // When staying in dep_sys 5 during initial entry, the result is d[11] as entered,
            // copied to all result fields.
            if (dep_sysEntry == dep_sys && initialDataEntry && dep_sysEntry == 5)
            {
                NonStdCD = d[11];
                NonStdCDFillet = NonStdCD;
                tempRE = NonStdCD;
                tempREA = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                tempDisplayNonStdCDRefresh = NonStdCD;
            }
            // iterationCount increases once for each call that reaches the end, whichever blocks
            // ran.
            iterationCount++;
        }
    }
}
