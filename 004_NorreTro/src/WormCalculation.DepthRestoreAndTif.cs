/*
 * Recomputes and restores throat-related values in the shared arrays d, d2, r, r1, r2 and r3 for
 * the case that dep_sys selects, rebuilds the r2 column and mirrors it into r3, suggests a
 * measurement over a count of teeth, and computes a TIF diameter or a negative marker value.
 * RestoreDepthChange runs one of five dep_sys cases. Each recomputes a throat value from d[2] and
 * d[9], compares it with r[11] and r[18], and writes NonStdCD and its display copies. Case 5 hands
 * off to thirdcolSpecial. thirdcolSpecial and ThirdColumnStore both end by copying r2 indices 0 to
 * 22 into r3. SpanSuggestions works only on its arguments, while tif_diam reads d, r, r2, tip_rad
 * and tolerance from the instance.
 */
using System;

namespace NorreTro;

public partial class WormCalculation
{
    /// <summary>
    /// Cases 1, 3 and 4 compute a throat value into d[11] for comparison with r[11], then put d[11]
    /// back from d2[11] or constThroatEntry; a dep_sys outside 1 to 5 changes nothing.
    /// </summary>
    public void RestoreDepthChange()
    {
        switch (dep_sys)
        {
            case 1:
                // Saves the entered d[11] so it can be written back at the end of this case, after
                // d[11] is recomputed below.
                d2[11] = d[11];
                if (d[2] > 0.0 && d[9] > 0.0)
                {
                    // The throat value is 2 divided by d[2] plus d[9]; d[2] = 4 and d[9] = 1.5
                    // give 0.5 + 1.5 = 2.0. When either input is not positive, this is skipped and
                    // r[11] keeps its value.
                    r[11] = 1.0 / d[2] * 2.0 + d[9];
                }
                if (d[2] > 0.0 && d[9] > 0.0)
                {
                    d[11] = 1.0 / d[2] * 2.0 + d[9];
                    if (Metric)
                    {
                        // With Metric set, only the 2/d[2] term is scaled by 25.4, so the same
                        // inputs give 12.7 + 1.5 = 14.2.
                        d[11] = 1.0 / d[2] * 2.0 * 25.4 + d[9];
                    }
                }
                NoChangeThroatStd = r[11];
                // A difference in d[11] or d[18] keeps a third-column throat value in r2[11]; when
                // both match r, r2 indices 1 to 22 are cleared and r2[0] keeps its value.
                if (d[11] != r[11] || d[18] != r[18])
                {
                    r2[11] = 1.0 / d[2] * 2.0 + r2[9];
                    r3[11] = 1.0 / d[2] * 2.0 + r2[9];
                }
                else
                {
                    for (int j = 1; j < 23; j++)
                    {
                        r2[j] = 0.0;
                    }
                }
                // r3[11] is set here whichever branch ran above, from r[9] rather than r2[9].
                r3[11] = 1.0 / d[2] * 2.0 + r[9];
                ChangeDepthThroat = r3[11];
                r[20] = d[20];
                r[21] = d[21];
                IntCount = 0;
                NoChangeThroatStd = r[11];
                ChangeDepthThroat = r[11];
                constThroatEntry = d2[11];
                // d[11] returns to the value saved at the start of the case, so the recomputed
                // d[11] only served the comparison above.
                d[11] = d2[11];
                d[11] = constThroatEntry;
                r1[11] = constThroatEntry;
                // A positive WholeDepth replaces d[12]; zero or a negative value leaves d[12]
                // unchanged.
                if (WholeDepth > 0.0)
                {
                    d[12] = WholeDepth;
                }
                r1[11] = constThroatEntry;
                ThroatDiameter = r1[11];
                NoChangeThroatDiameter = r1[11];
                ThroatConvert = r1[11];
                // NonStdCD is r[11] less SumDiffInAxialTT and is copied to the display fields, to
                // the third-column fields and to r3[43].
                NonStdCD = r[11] - SumDiffInAxialTT;
                NoChangeThirdColThroat = NonStdCD;
                tempDisplayNonStdCD = NonStdCD;
                thirdcolThroatDiameter = NonStdCD;
                r3[43] = NonStdCD;
                // Clears the nonstandard values when r1[11] equals r[11] exactly and r1[20] and
                // r[20] agree to five decimals; 0.123456 and 0.123459 both round to 0.12346 and
                // count as equal.
                if (r1[11] == r[11] && Math.Round(r1[20], 5) == Math.Round(r[20], 5))
                {
                    NonStdCD = 0.0;
                    tempDisplayNonStdCD = 0.0;
                    r2[11] = 0.0;
                    thirdcolThroatDiameter = 0.0;
                }
                break;
            case 2:
                // Unlike case 1, d[11] first comes from r1[11], and d2[11] is later overwritten
                // with the recomputed d[11]. So when d[2] and d[9] are positive, constThroatEntry
                // ends as the recomputed value.
                d2[12] = d[12];
                d[11] = r1[11];
                d2[11] = d[11];
                // r[20] is held in r3[20], feeds CTT and is written back to r[20] before the final
                // comparison.
                r3[20] = r[20];
                if (d[2] > 0.0)
                {
                    // r[12] is 2.25 divided by d[2], for example 0.5625 when d[2] = 4.
                    r[12] = 2.25 / d[2];
                }
                if (d[2] > 0.0 && r2[9] > 0.0)
                {
                    r[11] = 1.0 / d[2] * 2.0 + d[9];
                }
                if (d[2] > 0.0 && d[9] > 0.0)
                {
                    d[11] = 1.0 / d[2] * 2.0 + d[9];
                    if (Metric)
                    {
                        d[11] = 1.0 / d[2] * 2.0 * 25.4 + d[9];
                    }
                }
                d2[11] = d[11];
                NoChangeThroatStd = r[11];
                if (d[11] != r[11] || d[18] != r[18])
                {
                    r2[11] = 1.0 / d[2] * 2.0 + r2[9];
                }
                else
                {
                    for (int k = 1; k < 23; k++)
                    {
                        r2[k] = 0.0;
                    }
                }
                r3[11] = 1.0 / d[2] * 2.0 + r[9];
                ChangeDepthThroat = r3[11];
                constThroatEntry = d[11];
                r1[11] = constThroatEntry;
                CTT = r3[20];
                if (WholeDepth > 0.0)
                {
                    d[12] = WholeDepth;
                }
                IntCount = 0;
                NoChangeThroatStd = r[11];
                ChangeDepthThroat = r[11];
                r1[11] = d2[11];
                constThroatEntry = d2[11];
                CTTentry = d2[11];
                NoChangeThroatDiameter = constThroatEntry;
                ThroatConvert = constThroatEntry;
                r[20] = r3[20];
                if (r1[11] == r[11] && Math.Round(r1[20], 5) == Math.Round(r[20], 5))
                {
                    NonStdCD = 0.0;
                    tempDisplayNonStdCD = 0.0;
                    r2[11] = 0.0;
                    thirdcolThroatDiameter = 0.0;
                }
                break;
            case 3:
                d2[11] = d[11];
                // d[12] is taken from r1[12] and saved in d2[12]. When initialDataEntry is false,
                // r1[12] and d[12] are set back from that saved copy.
                d[12] = r1[12];
                if (d[2] > 0.0)
                {
                    r[12] = 2.335 / d[2];
                }
                if (d[2] > 0.0 && r2[9] > 0.0)
                {
                    // Uses r[2] and r[9] with a factor of 1.6 in place of 2.
                    r[11] = 1.0 / r[2] * 1.6 + r[9];
                }
                if (d[2] > 0.0 && d[9] > 0.0)
                {
                    d[11] = 1.0 / d[2] * 2.0 + d[9];
                    if (Metric)
                    {
                        d[11] = 1.0 / d[2] * 2.0 * 25.4 + d[9];
                    }
                }
                d2[11] = d[11];
                d2[12] = d[12];
                NoChangeThroatStd = r[11];
                if (d[11] != r[11] || d[18] != r[18])
                {
                    r2[11] = 1.0 / d[2] * 2.0 + r2[9];
                }
                else
                {
                    for (int l = 1; l < 23; l++)
                    {
                        r2[l] = 0.0;
                    }
                }
                r3[11] = 1.0 / d[2] * 2.0 + r[9];
                ChangeDepthThroat = r3[11];
                IntCount = 0;
                // Without initial data entry, the recomputed d[11] becomes constThroatEntry and is
                // pushed into r1[11], d2[11] and ThroatDiameter.
                if (!initialDataEntry)
                {
                    constThroatEntry = d[11];
                    r1[11] = constThroatEntry;
                    d2[11] = constThroatEntry;
                    ThroatDiameter = constThroatEntry;
                    r1[12] = d2[12];
                    d[12] = d2[12];
                }
                // A larger r1[11] or a smaller rounded r1[20] puts NonStdCD into r3[11] and the
                // third-column fields. Otherwise NonStdCD goes only to the display copy and to
                // changeDepthConstantThroat.
                if (r1[11] > r[11] || Math.Round(r1[20], 5) < Math.Round(r[20], 5))
                {
                    NonStdCD = r[11] - SumDiffInAxialTT;
                    thirdcolThroatDiameter = r2[11];
                    r3[11] = NonStdCD;
                    NoChangeThirdColThroat = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD;
                }
                else
                {
                    NonStdCD = r[11] - SumDiffInAxialTT;
                    tempDisplayNonStdCD = NonStdCD;
                    changeDepthConstantThroat = NonStdCD;
                }
                if (r1[11] == r[11] && Math.Round(r1[20], 5) == Math.Round(r[20], 5))
                {
                    NonStdCD = 0.0;
                    tempDisplayNonStdCD = 0.0;
                    r2[11] = 0.0;
                    thirdcolThroatDiameter = 0.0;
                }
                // r[11] is replaced by (r[8] + 2) * r[1] / pi, so the comparisons above used the
                // earlier r[11]. For example, r[8] = 30 and r[1] = 0.5 give about 5.093.
                r[11] = (r[8] + 2.0) * r[1] / Math.PI;
                r3[11] = r[11];
                d[11] = constThroatEntry;
                r1[11] = constThroatEntry;
                NoChangeThroatStd = r[11];
                ChangeDepthThroat = r[11];
                constThroatEntry = d2[11];
                r1[11] = constThroatEntry;
                NoChangeThroatDiameter = constThroatEntry;
                ThroatConvert = constThroatEntry;
                break;
            case 4:
                // Case 4 starts from the incoming constThroatEntry rather than from d[11], and
                // uses a factor of 0.8 where cases 1 to 3 use 1.0 or 1.6.
                d2[11] = constThroatEntry;
                ThroatRetentionary = constThroatEntry;
                ThroatDiameter = constThroatEntry;
                r2[12] = 0.8 * r2[1] / Math.PI;
                r2[13] = d[1] / Math.PI;
                r2[9] = r[6] - 2.0 * r[13];
                r2[10] = r[6] + 2.0 * r[12];
                // When d[18] or d[16] differs from r, r2 indices 1 to 22 are replaced from d2 and
                // six of them are zeroed. This discards the r2[10] and r2[13] just derived, and
                // r2[9] and r2[12] take d2's values.
                if (d[18] != r[18] || d[16] != r[16])
                {
                    for (int i = 1; i < 23; i++)
                    {
                        r2[i] = d2[i];
                    }
                    r2[10] = 0.0;
                    r2[13] = 0.0;
                    r2[15] = 0.0;
                    r2[17] = 0.0;
                    r2[18] = 0.0;
                    r2[19] = 0.0;
                }
                if (d[2] > 0.0 && r2[9] > 0.0)
                {
                    // For d[2] = 4 and r2[9] = 1.5 this gives 0.8 / 4 * 2 + 1.5 = 1.9.
                    r[11] = 0.8 / d[2] * 2.0 + r2[9];
                    NoChangeThroatStd = r[11];
                }
                if (d[2] > 0.0)
                {
                    r[12] = 1.8 / d[2];
                }
                if (d[11] != r[11] || d[18] != r[18])
                {
                    r2[11] = 0.8 / d[2] * 2.0 + r2[9];
                }
                else
                {
                    for (int m = 1; m < 23; m++)
                    {
                        r2[m] = 0.0;
                    }
                }
                r3[11] = 0.8 / d[2] * 2.0 + r[9];
                ChangeDepthThroat = r3[11];
                if (!initialDataEntry)
                {
                    d[11] = constThroatEntry;
                    ThroatDiameter = constThroatEntry;
                    d[12] = d2[12];
                    WholeDepth = d[12];
                }
                d[11] = constThroatEntry;
                r1[11] = constThroatEntry;
                ThroatDiameter = d2[11];
                d[12] = d2[12];
                WholeDepth = d2[12];
                r[20] = d[20];
                r[21] = d[21];
                customThroatDiameter = constThroatEntry;
                if (initialDataEntry && d[11] != r[11] && customThroatDiameter > 0.0)
                {
                    d[11] = customThroatDiameter;
                }
                IntCount = 0;
                // With Metric set, d[2] = 4 and d[9] = 1.5 give r[11] = 0.4 * 25.4 + 1.5 = 11.66.
                // d[11] uses the factor 1.0 and gives 14.2.
                r[11] = 0.8 / d[2] * 2.0 + d[9];
                if (Metric)
                {
                    r[11] = 0.8 / d[2] * 2.0 * 25.4 + d[9];
                }
                if (Metric)
                {
                    d[11] = 1.0 / d[2] * 2.0 * 25.4 + d[9];
                }
                NoChangeThroatStd = r[11];
                ChangeDepthThroat = r[11];
                // r2[11] takes this r[11], replacing the value chosen by the comparison above.
                r2[11] = r[11];
                if (!initialDataEntry)
                {
                    d[11] = constThroatEntry;
                    r1[11] = constThroatEntry;
                    d2[11] = constThroatEntry;
                    ThroatDiameter = constThroatEntry;
                }
                if (r1[11] > r[11] || Math.Round(r1[20], 5) < Math.Round(r[20], 5))
                {
                    NonStdCD = r[11] - SumDiffInAxialTT;
                    thirdcolThroatDiameter = r2[11];
                    r3[11] = NonStdCD;
                    NoChangeThirdColThroat = NonStdCD;
                    tempDisplayNonStdCD = NonStdCD;
                }
                else if (Math.Round(r1[20], 5) < Math.Round(r[20], 5))
                {
                    NonStdCD = NoChangeThroatStd - SumDiffInAxialTT;
                    tempDisplayNonStdCD = NonStdCD;
                }
                if (r1[11] == r[11] && Math.Round(r1[20], 5) == Math.Round(r[20], 5))
                {
                    NonStdCD = 0.0;
                    tempDisplayNonStdCD = 0.0;
                    r2[11] = 0.0;
                    thirdcolThroatDiameter = 0.0;
                }
                NoChangeThroatDiameter = constThroatEntry;
                r[11] = NoChangeThroatStd;
                NoChangeThroatStd = r[11];
                // d2[11] was set from the incoming constThroatEntry at the start of this case and
                // is not changed afterwards, so constThroatEntry ends as it entered.
                constThroatEntry = d2[11];
                ThroatConvert = constThroatEntry;
                ThroatRetentionary = constThroatEntry;
                ThroatDiameter = constThroatEntry;
                break;
            case 5:
                // Case 5 recomputes only r2[11], and only when d[11] or d[18] differs from r.
                // thirdcolSpecial(1) then rebuilds the rest of r2 and copies it into r3.
                if (d[11] != r[11] || d[18] != r[18])
                {
                    r2[11] = 1.0 / d[2] * 2.0 + r2[9];
                }
                ChangeDepthThroat = r[11];
                IntCount = 0;
                thirdcolSpecial(1);
                break;
        }
    }

    /// <summary>
    /// Copies r2 indices 0 to 22 into r3 and sets boolThirdColumnStore; r2 is left unchanged.
    /// </summary>
    public void ThirdColumnStore()
    {
        for (int i = 0; i <= 22; i++)
        {
            r3[i] = r2[i];
        }
        boolThirdColumnStore = true;
    }

    /// <summary>
    /// With selection 1, derives r2 entries from d, r and the earlier r2[6]; any other selection
    /// clears r2 indices 0 to 22. Either way, r2 is then copied into r3.
    /// </summary>
    public void thirdcolSpecial(int selection)
    {
        if (selection == 1)
        {
            // r2[9] is 2 * d[18] - d[16], so d[18] = 2.1 and d[16] = 2.5 give 1.7. r2[2] is d[8]
            // divided by this value.
            r2[9] = 2.0 * d[18] - d[16];
            if (!Metric)
            {
                r2[2] = d[8] / r2[9];
            }
            else
            {
                r2[2] = d[8] / r2[9];
            }
            if (!Metric)
            {
                r2[1] = Math.PI / r2[2];
            }
            else
            {
                r2[1] = Math.PI / r2[2];
            }
            // Because r2[1] is pi over r2[2], taking pi over r2[1] gives back r2[2] unchanged,
            // unless Metric is set, which makes it 25.4 times larger.
            if (!Metric)
            {
                r2[2] = Math.PI / r2[1];
            }
            else
            {
                r2[2] = Math.PI / r2[1] * 25.4;
            }
            r2[3] = 25.4 / r2[2];
            if (!Metric)
            {
                // r2[4] reads r2[6] as left by earlier code, because r2[6] is only rewritten
                // further down, from r2[5].
                r2[4] = 0.12368475014133044 * r2[6];
            }
            else if (Metric)
            {
                r2[4] = 0.12368475014133044 * r2[6] * 25.4;
            }
            r2[7] = NorreTro.Calculations.GearMath.arccos(r[10] / r2[4]);
            // num is d[9] * pi / Tangent(d[14]). num2 sets r2[5] = r2[2] / Cosine(num2), and r2[6]
            // is 25.4 divided by r2[5].
            double num = d[9] * Math.PI / NorreTro.Calculations.GearMath.Tangent(d[14]);
            double num2 = NorreTro.Calculations.GearMath.arctand(r2[9] * Math.PI / num);
            r2[5] = r2[2] / NorreTro.Calculations.GearMath.Cosine(num2);
            r2[6] = 25.4 / r2[5];
            r2[7] = NorreTro.Calculations.GearMath.arccos(d[10] / r2[4]);
            if (r2[11] <= 0.0)
            {
                NonStdCD = r[11] - SumDiffInAxialTT;
                tempDisplayNonStdCD = NonStdCD;
            }
            // Each dep_sys case from 1 to 5 copies r[12] into r2[12]; any other value leaves
            // r2[12] as it was.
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
        }
        else
        {
            for (int i = 0; i < 23; i++)
            {
                r2[i] = 0.0;
            }
        }
        // Runs for every selection, so r3 mirrors r2 after each call.
        for (int i = 0; i < 23; i++)
        {
            r3[i] = r2[i];
        }
    }

    /// <summary>
    /// Fills overTeeth and suggestedMeas only when they come in as zero, so values supplied by the
    /// caller are kept. contact and min_face are recomputed from the final suggestedMeas.
    /// </summary>
    public static void SpanSuggestions(double p_a, int teeth, double b_p, double tooth, double h_a, double base_tooth, double trans_bd, ref int overTeeth, ref double suggestedMeas, ref double contact, ref double min_face)
    {
        double num = NorreTro.Calculations.GearMath.arctand(NorreTro.Calculations.GearMath.Tangent(p_a) / NorreTro.Calculations.GearMath.Cosine(h_a));
        double num2 = NorreTro.Calculations.GearMath.arctand(NorreTro.Calculations.GearMath.Tangent(h_a) * NorreTro.Calculations.GearMath.Cosine(num));
        if (overTeeth == 0)
        {
            // Adding 0.5 before truncating rounds a positive result to the nearest count, so 3.6
            // gives 4. The count is capped at 99, lowered once for h_a of 30 or more and again
            // above 44, and kept at least 2, so 4 with h_a = 45 becomes 2.
            overTeeth = (int)Math.Truncate((double)teeth / Math.PI * (num * Math.PI / 180.0 + NorreTro.Calculations.GearMath.Tangent(num) * NorreTro.Calculations.GearMath.Sqr(NorreTro.Calculations.GearMath.Tangent(num2))) + 0.5);
            if (overTeeth > 99)
            {
                overTeeth = 99;
            }
            if (h_a >= 30.0)
            {
                overTeeth--;
            }
            if (h_a > 44.0)
            {
                overTeeth--;
            }
            if (overTeeth < 2)
            {
                overTeeth = 2;
            }
        }
        if (suggestedMeas == 0.0)
        {
            // overTeeth = 4, b_p = 0.7 and base_tooth = 0.3 give 3 * 0.7 + 0.3 = 2.4.
            suggestedMeas = (double)(overTeeth - 1) * b_p + base_tooth;
        }
        // 2 * sqrt((s/2)^2 + (trans_bd/2)^2) equals sqrt(s^2 + trans_bd^2); s = 3 and trans_bd = 4
        // give 5.
        contact = Math.Sqrt(NorreTro.Calculations.GearMath.Sqr(suggestedMeas / 2.0) + NorreTro.Calculations.GearMath.Sqr(trans_bd / 2.0)) * 2.0;
        min_face = NorreTro.Calculations.GearMath.Sine(h_a) * suggestedMeas;
    }

    /// <summary>
    /// Returns -3.0 whatever its arguments are.
    /// </summary>
    public double ucut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
    {
        return -3.0;
    }

    /// <summary>
    /// Returns tif and also leaves it in the ref parameter. tiprmax comes from
    /// WormMath.get_max_tiprad and does not affect the result.
    /// </summary>
    public double tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
    {
        tiprmax = NorreTro.Calculations.WormMath.get_max_tiprad(d[1], r[16], pd, r[9], pa);
        // When pd/2 * Cosine(pa)^2 - tip_rad * (1 - Sine(pa)) exceeds pd/2 - dedendum, u_cut is
        // set and tif is -3.0 from ucut_tif. The minor value passed is r2[9] when it is positive
        // and d[9] otherwise.
        if ((pd / 2.0 * NorreTro.Calculations.GearMath.Sqr(NorreTro.Calculations.GearMath.Cosine(pa)) - tip_rad * (1.0 - NorreTro.Calculations.GearMath.Sine(pa))) > (pd / 2.0 - dedendum))
        {
            u_cut = true;
            double minor;
            if (r2[9] > 0.0)
            {
                minor = r2[9];
            }
            else
            {
                minor = d[9];
            }
            tif = ucut_tif(d[10], minor, tip_rad, pd, pa, Math.PI / d[5]);
        }
        else
        {
            u_cut = false;
            // With k = tip_rad * (1 - Sine(pa)), tif is twice the hypotenuse with legs (dedendum -
            // k) / Tangent(pa) and pd/2 - dedendum + k. The result is never negative.
            tif = 2.0 * Math.Sqrt(NorreTro.Calculations.GearMath.Sqr((dedendum - tip_rad * (1.0 - NorreTro.Calculations.GearMath.Sine(pa))) / NorreTro.Calculations.GearMath.Tangent(pa)) + NorreTro.Calculations.GearMath.Sqr(pd / 2.0 - dedendum + tip_rad * (1.0 - NorreTro.Calculations.GearMath.Sine(pa))));
        }
        // Either result is replaced by -4.0 when num / 2 falls short of tip_rad * Tangent((90 -
        // pa) / 2) by more than tolerance. This keeps it distinct from the -3.0 undercut value and
        // from a computed diameter.
        double num = d[1] - r[16] - (pd - r[9]) * NorreTro.Calculations.GearMath.Tangent(pa);
        if (num / 2.0 < tip_rad * NorreTro.Calculations.GearMath.Tangent((90.0 - pa) / 2.0) && Math.Abs(num / 2.0 - tip_rad * NorreTro.Calculations.GearMath.Tangent((90.0 - pa) / 2.0)) > tolerance)
        {
            tif = -4.0;
        }
        return tif;
    }
}
