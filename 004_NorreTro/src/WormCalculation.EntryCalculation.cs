/*
 * Fills in a gear's missing dimensions from whatever subset was entered, working on the
 * index-addressed arrays d and r together with r1, r2, r3, d2 and many fields of the
 * WormCalculation class. entrcalc reloads d from r1 and treats zero in a slot as not given. It
 * fills slots in a fixed order: slot 1 from a ranked chain of sources, then slots 2 and 3, then
 * slots 4 to 23 over several repeated passes, with each branch chosen by which slots are positive
 * and by the unit flag. dep_sys picks the whole-depth and throat formulas, and when it stays at 5
 * the custom whole depth, addendum and slot 20 entries are imposed. Slot 21 comes from SubMath
 * followed by ExternalHelicalMath.circ2mow, and the finished values are published into fields for
 * later use.
 */
namespace NorreTro
{
    using System;
    using System.Windows.Forms;
    using NorreTro.Calculations;
    
    public partial class WormCalculation
    {

        /// <summary>
        /// Returns false only when d[1], d[2] and d[3] still sum to zero after the derivation loop
        /// near the top, before any later slot is touched; otherwise it runs to the end and returns
        /// true. Because zero means not given, a real zero entry cannot be told apart from a blank
        /// one. Many branches write a d slot from d inputs and the matching r slot from the r
        /// inputs in the same step.
        /// </summary>
        public bool entrcalc()
        {
            // When the chosen depth system is the one already in effect and both are 5, the custom
            // entries are pushed into slots 12, 20, 26, 27, 35, 36 and 37 first. Dedendum is whole
            // depth minus addendum, so a custom whole depth of 0.25 with addendum 0.1 gives 0.15.
            // The same assignments are repeated near the end, because the general steps in between
            // reload or rebuild these slots.
            if (dep_sysEntry == dep_sys)
            {
                if ((dep_sysEntry == 5) && (dep_sys == 5))
                {
                    tempCustomDedendum = tempCustomWholeDepth - tempCustomAddendum;
                    WholeDepth = tempCustomWholeDepth;
                    d[12] = WholeDepth;
                    r[12] = WholeDepth;
                    GivenWholeDepth = WholeDepth;
                    Addendum = tempCustomAddendum;
                    Dedendum = tempCustomDedendum;
                    d[26] = this.Addendum;
                    r[26] = this.Addendum;
                    d[35] = this.Addendum;
                    r[35] = this.Addendum;
                    d[27] = this.Dedendum;
                    r[27] = this.Dedendum;
                    d[36] = this.Dedendum;
                    r[36] = this.Dedendum;
                    d[37] = tempCustomCTT;
                    r[37] = tempCustomCTT;
                    CTTentry = tempCustomCTT;
                    CTT = tempCustomCTT;
                    d[20] = tempCustomCTT;
                    r[20] = tempCustomCTT;
                }
            }
            // The derivation loop below runs its body at most three times: the post-increment test
            // passes for iCounter 0 and 1 and fails at 2. It leaves as soon as any of d[1] to d[3]
            // is nonzero.
            int iCounter = 0;
            boolClearGearScreen = false;
            int PassThrough;
            // d[20], then d[0] to d[22], are reloaded from r1, so each call starts from the r1
            // values rather than whatever d held; slots from 23 upward keep their earlier
            // contents. d2[20] is seeded from r1[20] only while it is zero or negative, so the
            // restore step further down has a value to put back.
            d[20] = r1[20];
            if (d2[20] <= 0)
            {
                d2[20] = d[20];
            }
            for (PassThrough = 0; PassThrough < 23; PassThrough++)
            {
                d[PassThrough] = r1[PassThrough];
                // In custom mode, meaning dep_sys and dep_sysEntry are both 5, r is reloaded from
                // r1 as well; otherwise r keeps its earlier values for these slots.
                if ((this.dep_sysEntry == this.dep_sys) && (this.dep_sys == 5))
                {
                    r[PassThrough] = r1[PassThrough];
                }
            }
            // 0.0508 mm and 0.002 in are the same length, so fine holds one size in whichever unit
            // is active.
            if (metric)
            {
                fine = 0.0508;
            }
            else
            {
                fine = 0.002;
            }
            // With metric on and d[3] given, d[1] is cleared, and so are r1[1], r1[2] and r[2], so
            // slot 1 is rebuilt by the chain below and the old values are gone from r1 too.
            if ((metric) && (d[3] > 0))
            {
                r1[1] = 0;
                d[1] = 0;
                r1[2] = 0;
                r[2] = 0;
            }
            // With inches and d[2] given, slots 1 and 3 are cleared in d and r1, and r[3] too, so
            // d[2] becomes the source: d[2] = 10 rebuilds d[1] = π / 10 ≈ 0.31416 and d[3] =
            // 0.31416 / π × 25.4 = 2.54.
            if ((!metric) && (d[2] > 0))
            {
                r1[1] = 0;
                d[1] = 0;
                r1[3] = 0;
                d[3] = 0;
                r[3] = 0;
            }
            // A positive d[15] clears d[13]. This keeps the slot 13 over slot 15 source of the
            // chain from firing and lets d[13] be rebuilt later as d[1] × d[15].
            if (d[15] > 0) {
                d[13] = 0;
            }
            do
            {
                // Slot 1 comes from the first source in this ranked chain whose inputs are
                // positive, and later sources are ignored even when present. Metric d[3] = 2 gives
                // 2π ≈ 6.2832, d[11] = 2.2 with d[8] = 20 gives 2.2π / 22 ≈ 0.31416, and d[9] = 2
                // with d[8] = 20 gives 2π / 20 ≈ 0.31416.
                if (d[1] == 0)
                {
                    if ((d[2] > 0) && (metric))
                    {
                        d[1] = Math.PI / d[2] * 25.4;
                        r[1] = Math.PI / r[2] * 25.4;
                    }
                    else if (d[2] > 0)
                    {
                        d[1] = Math.PI / d[2];
                        r[1] = Math.PI / r[2];
                    }
                    else if ((d[3] > 0) && (metric))
                    {
                        d[1] = d[3] * Math.PI;
                        r[1] = r[3] * Math.PI;
                    }
                    else if (d[3] > 0)
                    {
                        d[1] = d[3] / 25.4 * Math.PI;
                        r[1] = r[3] / 25.4 * Math.PI;
                    }
                    else if ((d[13] > 0) & (d[15] > 0))
                    {
                        d[1] = d[13] / d[15];
                        r[1] = r[13] / r[15];
                    }
                    else if ((d[14] > 0) & (d[4] > 0))
                    {
                        d[1] = d[4] / GearMath.Cosine(d[14]);
                        r[1] = r[4] / GearMath.Cosine(r[14]);
                    }
                    else if ((d[8] > 0) && (d[11] > 0))
                    {
                        d[1] = (Math.PI * d[11]) / (d[8] + 2);
                        r[1] = (Math.PI * r[11]) / (r[8] + 2);
                    }
                    else if ((d[8] > 0) && (d[9] >0) )
                    {
                        d[1] = (d[9] * Math.PI) / d[8];
                        r[1] = (r[9] * Math.PI) / r[8];
                    }
                    else if ( (d[18] > 0)  &&  (d[16] > 0) && (d[8] > 2) )
                    {
                        // Twice the gap between d[18] and half of d[16], times π over d[8]: d[18]
                        // = 1.5, d[16] = 1 and d[8] = 20 give 2π / 20 ≈ 0.31416. This source is
                        // used only when d[8] is above 2.
                        d[1] = (((d[18] - (d[16] / 2)) * 2) * Math.PI) / d[8];
                        r[1] = (((r[18] - (r[16] / 2)) * 2) * Math.PI) / r[8];
                    }
                    else if ((d[17] > 0) && (d[16] > 0))
                    {
                        // Half of π times the difference of slots 17 and 16: 1.2 and 1 give π ×
                        // 0.2 / 2 ≈ 0.31416.
                        d[1] = ((Math.PI * (d[17] - d[16])) /2);
                        r[1] = ((Math.PI * (r[17] - r[16])) / 2);
                    }

                }
                // Slot 2 inverts the slot-1 relation. Inch d[1] = 0.31416 gives π / 0.31416 = 10,
                // and metric d[1] = 6.2832 gives π / 6.2832 × 25.4 = 12.7.
                if (d[2] == 0)
                {
                    if ((d[1] > 0) && (metric))
                    {
                        d[2] = Math.PI / d[1] * 25.4;
                        r[2] = Math.PI / r[1] * 25.4;
                    }
                    else if (d[1] > 0)
                    {
                        d[2] = Math.PI / d[1];
                        r[2] = Math.PI / r[1];
                    }
                }
                // In metric, slot 3 is d[1] / π, so 6.2832 gives 2. In inches the same ratio is
                // scaled by 25.4, so 0.31416 gives 2.54.
                if (d[3] == 0)
                {
                    if ((d[1] > 0) && (metric))
                    {
                        d[3] = d[1] / Math.PI;
                        r[3] = r[1] / Math.PI;
                    }
                    else if (d[1] > 0)
                    {
                        d[3] = d[1] / Math.PI * 25.4;
                        r[3] = r[1] / Math.PI * 25.4;
                    }
                }
                // With any of slots 1 to 3 known and d[8] given, d[9] is cleared so it can be
                // rebuilt later as d[1] × d[8] / π (0.31416 × 20 / π = 2) instead of being kept
                // from input, unless the restore from r[38] refills it first.
                if ((d[1] + d[2] + d[3] > 0) && (d[8] > 0))
                {
                    d[9] = 0;
                    r[9] = 0;
                }
                // When slots 1 to 3 are known, d[15] is positive and either d[14] or d[16] is
                // positive, slots 4 to 6 are cleared in d and r so the chains below recompute them
                // rather than keeping entered values.
                if ((d[1] + d[2] + d[3] > 0) && (d[14] + d[16] > 0) && (d[15] > 0))
                {
                    d[4] = 0;
                    d[5] = 0;
                    d[6] = 0;
                    r[4] = 0;
                    r[5] = 0;
                    r[6] = 0;

                }

                if (d[1] + d[2] + d[3] != 0) {  break;   }
            }   while (iCounter++ <= 1);

            // Returning here leaves d and r holding only the reload from r1 and the clears above;
            // none of the fields published further down are touched.
            if (d[1] + d[2] + d[3] == 0) { return false; }
            // This is the first slot-4 chain, used only while d[4] is zero. The cosine of d[14]
            // times d[1] is preferred, then slot 5, then slot 6, and last slot 2 with slot 14,
            // which needs d[2] above 2. Metric slot 5 of 12.7 gives 25.4π / 12.7 ≈ 6.2832, and
            // inch slot 5 of 10 gives π / 10.
            if (d[4] == 0)
            {
                if ((d[14] > 0) && (d[1] > 0))
                { d[4] = GearMath.Cosine(d[14]) * d[1]; r[4] = GearMath.Cosine(r[14]) * r[1]; }
                else if ((metric != false) && (d[5] > 0))
                {
                    d[4] = 25.4 * Math.PI / d[5];
                    r[4] = 25.4 * Math.PI / r[5];
                }
                else if (d[5] > 0)
                {
                    d[4] = Math.PI / d[5];
                    r[4] = Math.PI / r[5];
                }
                else if ((metric) && (d[6] > 0))
                { d[4] = Math.PI * d[6]; r[4] = Math.PI * r[6]; }
                else if (d[6] > 0)
                { d[4] = Math.PI / 25.4 * d[6]; r[4] = Math.PI / 25.4 * r[6]; }
                else if ((metric) && (d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14])) * 25.4;
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14])) * 25.4;
                }
                else if ((d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14]));
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14]));
                }

            }
            // An empty slot 5 falls back to π / d[4] in inches and to π / d[4] × 25.4 in metric.
            if ((d[5] == 0) & (metric == false))
            {
                d[5] = Math.PI / d[4];
                r[5] = Math.PI / r[4];
            }
            else if ((d[5] == 0) & (metric != false))
            {
                d[5] = Math.PI / d[4] * 25.4;
                r[5] = Math.PI / r[4] * 25.4;
            }
            // chgd_p_a is reached only when d[14] and d[1] are both zero while d[15], d[16] and
            // d[4] are positive. Both slots are passed by reference, so the call can fill them in
            // place before slot 5 is recomputed.
            if ((d[15] > 0) && (d[14] + d[1] == 0) && (d[16] > 0) && (d[4] > 0))
            {
                chgd_p_a(d[16], d[4], d[15], ref d[14], ref d[1]);
            }
            // Whenever d[4] is positive, d[5] is recomputed from it and replaces an entered d[5].
            // Inch d[4] = 0.3 gives π / 0.3 ≈ 10.472, and metric d[4] = 6.2832 gives 12.7.
            if (d[4] > 0)
            {
                if ((d[4] > 0) && (metric))
                {
                    d[5] = (Math.PI / d[4]) * 25.4;
                    r[5] = (Math.PI / r[4]) * 25.4;
                }
                else if ((d[4] > 0) && (!metric))
                {
                    d[5] = (Math.PI / d[4]);
                    r[5] = (Math.PI / r[4]);
                }

            }
            // Slot 6 is 25.4 / d[5] in both unit modes, so d[5] = 12.7 gives 2 and d[5] = 10 gives
            // 2.54.
            if ((d[6] == 0) && (d[5] > 0))
            {
                d[6] = 25.4 / d[5];
                r[6] = 25.4 / r[5];
            }
            // Slot 7 is taken from arccos(d[10] / d[4]) only when 0 < d[10] < d[4]. This keeps the
            // ratio below 1 and so inside the arccos domain.
            if ((d[7] == 0) && (d[4] > d[10]) && (d[10] > 0))
            {
                d[7] = GearMath.arccos(d[10] / d[4]);
                r[7] = GearMath.arccos(r[10] / r[4]);
            }
            // Each branch rounds slot 8 to a whole number. It is d[9] × π / d[1] (2π / 0.31416 =
            // 20), else d[15] × d[19] (2 × 10 = 20), else d[11] × π / d[1] minus 2 (2.2π / 0.31416
            // = 22, then 20). A result under 3 is reset to zero in both d and r.
            if (d[8] == 0)
            {
                if ((d[1] > 0) && (d[9] > 0))
                {
                    d[8] = Math.Round(((d[9] * Math.PI) / d[1]), 0);
                }
                else if ((d[15] > 0) && (d[19] > 0))
                {
                    d[8] = Math.Round((d[15] * d[19]), 0);
                    r[8] = Math.Round((r[15] * r[19]), 0);
                }
                else if ((d[11] > 0) && (d[1] > 0))
                {
                    d[8] = Math.Round(((d[11] * Math.PI) / d[1]), 0) - 2;
                    r[8] = Math.Round(((r[11] * Math.PI) / r[1]), 0) - 2;
                }
                if ((d[8] < 3) || (d[8] != Math.Round(d[8], 0)))
                {
                    d[8] = 0;
                    r[8] = 0;
                }
            }
            // Slot 10 is d[4] times the cosine of d[7] in either unit. It is filled only while it
            // is zero and both inputs are positive.
            if (d[10] == 0)
            {
                if ((d[4] > 0) && (d[7] > 0) && (metric))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
                else if ((d[4] > 0) && (d[7] > 0))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
            }
            // Slot 20 defaults to half of slot 1, so d[1] = 0.31416 gives 0.15708. r[1] is first
            // overwritten with d[1], so r[20] is halved from the same value.
            if (d[20] == 0)
            {
                r[1] = d[1];
                if (d[1] > 0)
                {
                    d[20] = d[1] / 2;
                    r[20] = r[1] / 2;
                }
                else if (r[1] > 0)
                {
                    d[20] = r[1] / 2;
                    r[20] = r[1] / 2;
                }
            }
            // Slot 22 is 1.728 / d[5], scaled by 25.4 in metric: d[5] = 10 gives 0.1728, and
            // metric d[5] = 12.7 gives 3.456. Both d and r take the value worked from d[5].
            if (d[22] == 0)
            {
                if ((d[5] > 0) && (metric))
                {
                    d[22] = 1.728 / d[5] * 25.4;
                    r[22] = 1.728 / d[5] * 25.4;
                }
                else if (d[5] > 0)
                {
                    d[22] = 1.728 / d[5];
                    r[22] = 1.728 / d[5];
                }
            }
            // When InitialCustomDepthClosure is false here, slots 20, 11 and 12 are put back from
            // d2 and d[9] from r[38], which undoes the reload from r1 for those slots. The flag is
            // set true near the end of this method, so the restore runs only when it is false on
            // entry.
            if (InitialCustomDepthClosure == false)
            {
                d[20] = d2[20];
                r[20] = d2[20];
                d[9] = r[38];
                d[11] = d2[11];
                d[12] = d2[12];
            }

            // This second slot-4 chain acts only if d[4] is still zero after the steps above. Its
            // slot-6 branches use π × d[6] × 25.4 in metric and π / d[6] in inches.
            if (d[4] == 0)
            {
                if ((d[14] > 0) && (d[1] > 0))
                { d[4] = GearMath.Cosine(d[14]) * d[1]; r[4] = GearMath.Cosine(r[14]) * r[1]; }
                else if ((d[14] > 0) && (d[1] > 0) && (metric))
                { d[4] = GearMath.Cosine(d[14]) * d[1] * 25.4; r[4] = GearMath.Cosine(r[14]) * r[1] * 25.4; }
                else if ((metric) && (d[5] > 0))
                {
                    d[4] = Math.PI / d[5] * 25.4;
                    r[4] = Math.PI / r[5] * 25.4;
                }
                else if (d[5] > 0)
                {
                    d[4] = Math.PI / d[5];
                    r[4] = Math.PI / r[5];
                }
                else if ((metric) && (d[6] > 0))
                { d[4] = (Math.PI) * d[6] * 25.4; r[4] = (Math.PI) * r[6] * 25.4; }
                else if (d[6] > 0)
                { d[4] = Math.PI / d[6]; r[4] = Math.PI / r[6]; }
                else if ((metric) && (d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14])) * 25.4;
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14])) * 25.4;
                }
                else if ((d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14]));
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14]));
                }
            }
            if (d[10] == 0)
            {
                if ((d[4] > 0) && (d[7] > 0) && (metric))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
                else if ((d[4] > 0) && (d[7] > 0))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
            }

            // Whole depth is a per-system constant over d[2]. With d[2] = 10, dep_sys 1 to 4 give
            // 0.21571, 0.225, 0.2335 and 0.18. Metric scales the result by 25.4, so dep_sys 2 with
            // d[2] = 12.7 gives 4.5. Any other dep_sys, including 5, matches no case and leaves
            // d[12] as reloaded or restored.
            switch (this.dep_sys)
            {
                case 1:
                    d[12] = 2.1571 / d[2];
                    r1[12] = 2.1571 / d[2];
                    // NoChangeThroatDiameter and FirstEntryWholeDepth capture d[11] and the whole
                    // depth before any metric multiply.
                    NoChangeThroatDiameter = d[11];
                    this.FirstEntryWholeDepth = d[12];

                    // In metric, d[12], r1[12] and r[12] are each multiplied by 25.4 in place, and
                    // WholeDepth then takes r[12].
                    if (metric)
                    {
                        d[12] = d[12] * 25.4;
                        r1[12] = r1[12] * 25.4;
                        r[12] = r[12] * 25.4;
                    }
                    r3[12] = r[12];
                    // The flag is cleared for the rest of this call and set true again near the
                    // end of the method.
                    if (this.InitialCustomDepthClosure)
                    {
                        InitialCustomDepthClosure = false;
                    }
                    WholeDepth = r[12];
                    break;
                case 2:

                    d[12] = 2.25 / d[2];
                    r1[12] = 2.25 / d[2];
                    this.FirstEntryWholeDepth = d[12];
                    NoChangeThroatDiameter = d[11];

                    if (metric)
                    {
                        d[12] = d[12] * 25.4;
                        r1[12] = r1[12] * 25.4;
                        r[12] = r[12] * 25.4;
                    }
                    r3[12] = r[12];
                    WholeDepth = r[12];
                    if (this.InitialCustomDepthClosure)
                    {
                        InitialCustomDepthClosure = false;
                    }
                    break;
                case 3:
                    d[12] = 2.335 / d[2];
                    r1[12] = 2.335 / d[2];
                    NoChangeThroatDiameter = d[11];
                    this.FirstEntryWholeDepth = d[12];
                    // In this case r3[12] is recorded before the metric multiply, while cases 1
                    // and 2 record it after.
                    r3[12] = r[12];
                    if (metric)
                    {
                        d[12] = d[12] * 25.4;
                        r1[12] = r1[12] * 25.4;
                        r[12] = r[12] * 25.4;
                    }
                    WholeDepth = r[12];
                    if (this.InitialCustomDepthClosure)
                    {
                        InitialCustomDepthClosure = false;
                    }
                    break;
                case 4:
                    // This case sets r[12] directly from 1.8 / d[2] and takes WholeDepth before
                    // the metric multiply, so in metric WholeDepth holds the unscaled figure at
                    // this point.
                    d[12] = 1.8 / d[2];
                    r1[12] = 1.8 / d[2];
                    r[12] = 1.8 / d[2];
                    NoChangeThroatDiameter = d[11];
                    this.FirstEntryWholeDepth = d[12];
                    r3[12] = r[12];
                    WholeDepth = r[12];
                    if (metric)
                    {
                        d[12] = d[12] * 25.4;
                        r1[12] = r1[12] * 25.4;
                        r[12] = r[12] * 25.4;
                    }
                    // On initial data entry, when d[11] differs from r[11], a positive
                    // customThroatDiameter replaces d[11]. Zero or a negative value leaves d[11]
                    // as it is.
                    if (initialDataEntry == true)
                    {
                        if ((d[11] != r[11]))
                        {
                            if (customThroatDiameter > 0)
                            {
                                d[11] = customThroatDiameter;
                            }
                        }
                    }
                    if (InitialCustomDepthClosure)
                    {
                        InitialCustomDepthClosure = false;
                    }
                    break;
            }                
            dep_sysEntry = dep_sys; // without this it display wholedepth from the previous dep_sys type selection

            // Slot 9 is d[1] × d[8] / π (0.31416 × 20 / π = 2), else twice the gap between d[18]
            // and half of d[16] (1.5 and 1 give 2).
            if (d[9] == 0)
            {
                if ((d[1] > 0) && (d[8] > 0))
                {
                    d[9] = d[1] * d[8] / Math.PI;
                }
                else if ((d[18] > 0) && (d[16] > 0))
                {
                    d[9] = (d[18] - (d[16] / 2)) * 2;

                    r[9] = (r[18] - (r[16] / 2)) * 2;
                }
            }
            // Slot 10 is recomputed here whenever d[4] and d[7] are positive, even if it already
            // held a value.
            if ((d[4] > 0) && (d[7] > 0))
            {
                d[10] = d[4] * GearMath.Cosine(d[7]);
                r[10] = r[4] * GearMath.Cosine(r[7]);
            }

            // r[1] to r[10] are overwritten with the d values. From here on those slots match
            // between the two arrays, whatever the r-side formulas above produced.
            for (int i = 1; i <= 10; i++)
            { r[i] = d[i]; }

            // The throat, slot 11, is 2 / d[2] plus d[9] for dep_sys 1 to 3, and 1.6 / d[2] plus
            // d[9] for dep_sys 4, since 1 / d[2] * 2 evaluates left to right. With d[2] = 10 and
            // d[9] = 2 that is 2.2 or 2.16. In metric only the d[2] term is scaled, so d[2] = 12.7
            // and d[9] = 50.8 give 4 + 50.8 = 54.8.
            switch (dep_sys)
            {
                case 1:            // DEPTH SYSTEM -
                    if ((d[2] > 0) && (d[9] > 0))        
                    {
                        d[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { d[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                        d2[11] = d[11];
                        r[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { r[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                        r3[11] = r[11];
                    }
                    // constThroatEntry and RefreshThroatDiameterVariable take d[11] whether or not
                    // it was just recomputed. Addendum takes d[26] as it stands and is replaced by
                    // the closing addendum step.
                    RefreshThroatDiameterVariable = d[11];
                    constThroatEntry = d[11];
                    r[35] = d[26];
                    Addendum = d[26];
                    break;
                case 2: // DEPTH SYSTEM
                    if (( d[2]  > 0) && (d[9] > 0))         
                    {
                        d[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { d[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                        d2[11] = d[11];
                        r[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { r[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                    }
                    RefreshThroatDiameterVariable = d[11];
                    constThroatEntry = d[11];
                    r[35] = d[26];
                    Addendum = d[26];
                    break;
                case 3: // DEPTH SYSTEM 
                    if ((d[2] > 0) && (d[9] > 0))
                    {    d[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { d[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                        d2[11] = d[11];
                        r[11] = ((1 / d[2] * 2) + d[9]);
                        if (Metric)
                        { r[11] = ((1 / d[2] * 2) * 25.4) + d[9]; }
                                     }
                    RefreshThroatDiameterVariable = d[11];
                    constThroatEntry = d[11];
                    r[35] = d[26];
                    Addendum = d[26];
                    break;
                case 4: // DEPTH SYSTEM 
                    if ((d[2] > 0) && (d[9] > 0))
                    {
                        d[11] = ((0.8000 / d[2] * 2) + d[9]);
                        if (Metric)
                        { d[11] = ((0.8000 / d[2] * 2) * 25.4) + d[9]; }
                        d2[11] = d[11];
                        r[11] = ((0.8000 / d[2] * 2) + d[9]);
                        if (Metric)
                        { r[11] = ((0.8000 / d[2] * 2) * 25.4) + d[9]; }
                    }
                    // This applies the same custom-throat override as the first switch, after the
                    // dep_sys 4 throat formula has run.
                    if (initialDataEntry == true)
                    {
                        if ((d[11] != r[11]))
                        {
                            if (customThroatDiameter > 0)
                            {
                                d[11] = customThroatDiameter;
                            }

                        }
                    } 
                    constThroatEntry = d[11];
                    RefreshThroatDiameterVariable = d[11];
                    r[35] = d[26];
                    Addendum = d[26];
                    break;
                // Custom mode keeps d[11] as entered and also stores it as customThroatDiameter.
                case 5: // DEPTH SYSTEM 
                    constThroatEntry = d[11];
                    customThroatDiameter = d[11];
                    RefreshThroatDiameterVariable = d[11];
                    r[35] = d[26];
                    Addendum = d[26];
                    break;
            }

            // Whole depth falls back to 0.6866 × d[1] when no case above set it, for example when
            // dep_sys is 5 and no whole depth was given; 0.31416 gives about 0.2157.
            if (d[12] == 0)
            {
                d[12] = (d[1] * .6866000);
                r[12] = r[1] * .6866;

            } 
            else if ((d[12] == 0) && (metric))
            {
                d[12] = (d[1] * .6866000) * 25.4;
                r[12] = (r[1] * .6866) * 25.4;
            }
            // An empty slot 13 is d[1] × d[15] (0.31416 × 2 = 0.62832), else d[16] × π times the
            // tangent of d[14].
            if (d[13] == 0)
            {
                if ((d[1] > 0) && (d[15] > 0))
                {
                    d[13] = d[1] * d[15];
                    r[13] = r[1] * r[15];
                }
                else if ((d[1] > 0) && (d[15] > 0) && (metric))
                {
                    d[13] = d[1] * d[15] * 25.4;
                    r[13] = r[1] * r[15] * 25.4;
                }
                else if ((d[16] > 0) && (d[14] > 0))
                {
                    d[13] = d[16] * Math.PI * GearMath.Tangent(d[14]);
                    r[13] = r[16] * Math.PI * GearMath.Tangent(r[14]);
                }
                else if ((d[16] > 0) && (d[14] > 0))
                {
                    d[13] = d[16] * Math.PI * GearMath.Tangent(d[14]) * 25.4;
                    r[13] = r[16] * Math.PI * GearMath.Tangent(r[14]) * 25.4;
                }
            }

            // This third slot-4 chain is reached only if d[4] is still zero.
            if (d[4] == 0)
            {
                if ((d[14] > 0) && (d[1] > 0))
                { d[4] = GearMath.Cosine(d[14]) * d[1]; r[4] = GearMath.Cosine(r[14]) * r[1]; }
                else if ((d[14] > 0) && (d[1] > 0) && (metric))
                { d[4] = GearMath.Cosine(d[14]) * d[1] * 25.4; r[4] = GearMath.Cosine(r[14]) * r[1] * 25.4; }
                else if ((metric) && (d[5] > 0))
                {
                    d[4] = Math.PI / d[5] * 25.4;
                    r[4] = Math.PI / r[5] * 25.4;
                }
                else if (d[5] > 0)
                {
                    d[4] = Math.PI / d[5];
                    r[4] = Math.PI / r[5];
                }
                else if ((metric) && (d[6] > 0))
                { d[4] = Math.PI * d[6] * 25.4; r[4] = Math.PI * r[6] * 25.4; }
                else if ((d[6] > 0))
                { d[4] = Math.PI / 25.4 * d[6]; r[4] = Math.PI / 25.4 * r[6]; }
                else if ((metric) && (d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14])) * 25.4;
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14])) * 25.4;
                }
                else if ((d[2] > 2) && (d[14] > 0))
                {
                    d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14]));
                    r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14]));
                }
            }

            // Slots 5 and 6 are filled from d[4] and d[5] when zero, using the same relations as
            // above.
            if (d[5] == 0)
            {
                if ((d[4] > 0) && (metric))
                { d[5] = Math.PI / d[4] * 25.4; r[5] = Math.PI / r[4] * 25.4; }
                if ((d[4] > 0) && (!metric))
                { d[5] = Math.PI / d[4]; r[5] = Math.PI / r[4]; }
            }

            if (d[6] == 0)
            { d[6] = 25.4 / d[5]; r[6] = 25.4 / r[5]; }
            // Slot 23 takes the first matching form built from d[16] or d[17] minus depth terms;
            // with d[16] = 1 and d[12] = 0.225 the last form gives 0.55. Whatever is set here is
            // replaced near the end, where slot 23 is rebuilt as d[11] − 2 × d[12].
            if ((d[23] == 0))
            {
                if ((d[14] > 0) && (d[27] > 0))
                {
                    d[23] = d[16] - (2 * d[27]);
                }
                else if ((d[12] * d[27] > 0) && (d[17] > 0) && (d[12] > 0))
                {
                    d[23] = d[17] - (2 * d[12]);
                }
                else if ((d[12] * d[26] > 0) && (d[16] > 0) && (d[12] > 0) && (d[26] > 0)  )
                {
                    d[23] = d[16] - (2 * (d[12] - d[26]));
                }
                else if (d[12] > 0)
                {
                    d[23] = d[16] - (2 * d[12]);
                }
            }

            // Slot 15 is rounded to a whole number: d[13] / d[1] (0.62832 / 0.31416 = 2), else
            // d[8] / d[19] (20 / 10 = 2). Once it is known, an empty d[13] is rebuilt as d[1] ×
            // d[15], and with d[19] given d[8] becomes round(d[19] × d[15]), replacing the earlier
            // slot 8.
            if (d[15] == 0)
            {
                if ((d[1] > 0) && (d[13] > 0))
                {
                    d[15] = Math.Round((d[13] / d[1]), 0);
                    r[15] = Math.Round((r[13] / r[1]), 0);
                }
                else if ((d[8] > 0) && (d[19] > 0))
                {
                    d[15] = Math.Round(d[8] / d[19]);
                    r[15] = Math.Round(r[8] / r[19]);
                }

                if ((d[15] > 0) && (d[13] == 0)) { d[13] = d[1] * d[15];
                    r[13] = r[1] * r[15];
                }
                if ((d[19] > 0) && (d[15] > 0))
                {
                    d[8] = Math.Round(d[19] * d[15]);
                    r[8] = Math.Round((r[19] * r[15]));
                }
            }
            // Everything up to this if's closing brace runs only while d[16] is still zero. That
            // includes the custom-depth and slot-21 steps. When d[16] was given, only the steps
            // after this block run.
            if (d[16] == 0)
            {
                if ((d[13] > 0) && (d[14] > 0))
                {
                    // Slot 16 is d[13] divided by the tangent of d[14] and by π. Failing that it
                    // is 2 × d[18] − d[9] (1.5 and 2 give 1), else d[17] − 2 × d[1] / π (1.2 and
                    // 0.31416 give 1.0). r[16] is set from the d values in each branch.
                    d[16] = d[13] / GearMath.Tangent(d[14]) / Math.PI;
                    r[16] = d[13] / GearMath.Tangent(d[14]) / Math.PI;
                }
                else if ((d[18] > 0) && (d[9] > 0))
                {
                    d[16] = (d[18] - (d[9] / 2)) * 2;
                    r[16] = (d[18] - (d[9] / 2)) * 2;
                }
                else if ((d[1] > 0) && (d[17] > 0))
                {
                    d[16] = (d[17] - (2 * (d[1])) / Math.PI);
                    r[16] = (d[17] - (2 * (d[1])) / Math.PI);
                }
                // With d[16] and d[13] known, d[14] is recomputed as arctand(d[13] / π / d[16]),
                // even over an entered value. For example 0.62832 and 1 give arctand(0.2).
                if (  (d[16] > 0) && (d[13] > 0) )
                {
                    d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                    r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                }
                // r[17] is d[16] + 2 × d[1] / π, so 1 and 0.31416 give 1.2; d[17] takes this value
                // only when empty.
                if ((d[16] > 0) && (d[1] > 0))
                {
                    r[17] = d[16] + ((2 * d[1]) / Math.PI);
                    if (d[17] == 0)
                    { d[17] = r[17]; }
                }

                // An empty slot 18 is chosen as follows. If item_chg is 18, a positive
                // UserEntryCenterDistance is used, and otherwise slot 18 stays zero. If not, the
                // mean of d[16] and r2[9] is used when r2[9] is positive, else the mean of d[16]
                // and d[9] (1 and 2 give 1.5). r[18] is then set from d[9] either way.
                if ((d[18] == 0) && (d[9] > 0) && (d[16] > 0))
                {
                    if (item_chg == 18)
                    {
                        if (UserEntryCenterDistance > 0)
                        { d[18] = UserEntryCenterDistance; }
                    }
                    else if (r2[9] > 0)
                       { d[18] = (d[16] + r2[9]) / 2; }
                    else d[18] = ((d[16] + d[9]) / 2);
                }
                r[18] = ((d[16] + d[9]) / 2);

                // Slot 19 is d[8] / d[15], so 20 and 2 give 10.
                if ((d[19] == 0) && (d[8] > 0) && (d[15] > 0))
                { d[19] = d[8] / d[15];
                    r[19] = r[8] / r[15];
                }
                // If d[14] is still empty, it comes from the arctangent of slots 13 and 16.
                // Failing that it is arccos(d[2] / d[5]), used only when 0 < d[2] < d[5]. Last, it
                // is the arctangent that uses twice the gap between d[18] and half of d[9] as the
                // divisor.
                if (d[14] == 0)
                {
                    if ((d[13] > 0) && (d[16] > 0))
                    {
                        d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                        r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                    }
                    else if ((d[2] < d[5]) && (d[2] > 0))
                    {
                        d[14] = GearMath.arccos(d[2] / d[5]);
                        r[14] = GearMath.arccos(d[2] / d[5]);

                    }
                    else if (   (d[18] > 0) && (d[13] > 0) && (d[9] > 0)  )
                    {
                        d[14] = GearMath.arctand(d[13] / Math.PI / (((d[18] - (d[9] / 2))) * 2));
                        r[14] = GearMath.arctand(d[13] / Math.PI / (((d[18] - (d[9] / 2))) * 2));
                    }
                }
                // This fourth slot-4 chain uses its own slot-6 forms. After it, slot 5 is
                // recomputed from d[4], and slot 10 from d[4] and d[7], whenever those are
                // positive.
                if (d[4] == 0)
                {
                    if ((d[14] > 0) && (d[1] > 0))
                    { d[4] = GearMath.Cosine(d[14]) * d[1];
                        r[4] = GearMath.Cosine(r[14]) * r[1];
                    }
                    else if ((metric) && (d[5] > 0))
                    {
                        d[4] = 25.4 * Math.PI / d[5];
                        r[4] = 25.4 * Math.PI / r[5];
                    }
                    else if ((d[5] > 0))
                    { d[4] = Math.PI / d[5];
                        r[4] = Math.PI / r[5];
                    }
                    else if ((d[6] > 0))
                    { d[4] = Math.PI * d[6];
                        r[4] = Math.PI * r[6];
                    }
                    else if ((d[6] > 0) && (metric))
                    { d[4] = Math.PI / d[6] * 25.4;
                        r[4] = Math.PI / r[6] * 25.4;
                    }
                    else if ((metric) && (d[2] > 2) && (d[14] > 0))
                    {
                        d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14])) * 25.4;
                        r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14])) * 25.4;
                    }
                    else if ((d[2] > 2) && (d[14] > 0))
                    {
                        d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14]));
                        r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14]));
                    }
                }
                if ((d[4] > 0) && (metric))
                { d[5] = Math.PI / d[4] * 25.4;
                    r[5] = Math.PI / d[4] * 25.4;
                }
                else if ((d[4] > 0) && (!metric))
                { d[5] = Math.PI / d[4];
                    r[5] = Math.PI / d[4];
                }
                if ((d[6] == 0) && (d[6] > 0))
                { d[6] = 25.4 / d[5];
                    r[6] = 25.4 / d[5];
                }
                if ((d[4] > 0) && (d[7] > 0))
                { d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = d[4] * GearMath.Cosine(d[7]);
                }
                // Slot 22 is filled from d[5] by the same 1.728 relation as before, and only while
                // it is empty.
                if (d[22] == 0)
                {
                    if ((d[5] > 0) && (metric))
                    {
                        d[22] = 1.7280000 / d[5] * 25.4;
                        r[22] = 1.7280000 / d[5] * 25.4;
                    }
                    else if (d[5] > 0)
                    {
                        d[22] = 1.7280000 / d[5];
                        r[22] = 1.7280000 / d[5];
                    }
                }
                // With CustomDepth set in inches, slots 11, 12 and 20 are put back from d2 into d,
                // r1 and r, and a negative d[20] falls back to half of r[1]. Slot 21 comes from
                // circ2mow on d[1], d[31], d[8], slot 20, d[22] and d[14] after SubMath. d[20] is
                // then settled from d2[20] or from half of r[1], and slot 21 is recomputed with
                // it.
                if (CustomDepth == true)
                {
                    if (!Metric)
                    {
                        d[11] = d2[11];
                        r1[11] = d2[11];
                        r[11] = d2[11];
                        d[12] = d2[12];
                        r1[12] = d2[12];
                        r[12] = d2[12];
                        d[20] = d2[20];
                        r1[20] = d2[20];
                        r[20] = d2[20];
                        if (d[20] < 0)
                        {
                            d[20] = r[1] / 2;
                            r1[20] = r[1] / 2;
                        }
                        SubMath();
                        d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d2[20], d[22], d[14]);
                        if (d2[20] > 0)
                        {
                            r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d2[20], d[22], d[14]);
                        }
                        else
                        { r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]); }

                        if (d2[20] > 0)
                        {
                            d[20] = d2[20];
                            r[20] = d2[20];
                        }
                        else
                        {
                            d[20] = r[1] / 2;
                            r1[20] = r[1] / 2;

                        }

                        d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                        r[21] = d[21];
                        r1[21] = d[21];
                        // Throat and whole depth are then rebuilt from d[1] and d[8]. (d[8] + 2) ×
                        // d[1] / π with 20 and 0.31416 gives 2.2, and 0.6866 × d[1] gives about
                        // 0.2157.
                        d[11] = (((d[8] + 2) * d[1]) / Math.PI);
                        d[12] = d[1] * 0.68660000;
                    }
                    else if ((CustomDepth == true) && (Metric == true))
                    {
                        // In metric with CustomDepth, circ2mow takes d2[22] in place of d[22] and
                        // its result is multiplied by 25.4, and r[20] becomes d2[20] times 25.4.
                        SubMath();
                        d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d2[22], d[14]) * 25.4;
                        r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d2[22], d[14]) * 25.4;
                        r[20] = d2[20] * 25.4;
                    }
                }
                // Without CustomDepth, slot 21 needs slots 1, 7, 8, 20, 22 and 14 all positive. In
                // metric, slot 20 becomes half of d[1] times 25.4 and the circ2mow result is
                // scaled by 25.4. In inches, d[1] is first rebuilt as π / d[2] and d[22] reloaded
                // from r1 before slot 20 is halved from d[1].
                if ((d[1] > 0) && (d[7] > 0) && (d[8] > 0) && (d[20] > 0) && (d[22] > 0) && (d[14] > 0) && (metric) && (CustomDepth == false))
                {
                    SubMath();
                    d[20] = (d[1] / 2) * 25.4;
                    d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]) * 25.4;
                    r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]) * 25.4;
                }
                else if ((d[1] > 0) && (d[7] > 0) && (d[8] > 0) && (d[20] > 0) && (d[22] > 0) && (d[14] > 0) && (CustomDepth == false))
                {
                    d[1] = Math.PI / d[2];
                    d[22] = r1[22];
                    SubMath();
                    d[20] = (d[1] / 2);
                    d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                    r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                }
            }

            // Outside the slot-16 block, an empty d[14] is filled from slots 13 and 16 in either
            // unit.
            if ((d[13] > 0) && (d[16] > 0) && (metric) && d[14] == 0)
            {
                d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
            }
            else if ((d[13] > 0) && d[16] > 0 && (d[14] == 0))
            {
                d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
            }

            // Slot 4 is recomputed here whenever d[2] and d[14] are positive, replacing earlier
            // slot-4 results. It is π times the cosine of d[14] over d[2], with the 25.4 factor in
            // metric, and slot 5 then follows from it.
            if ((metric) && (d[2] > 0) && (d[14] > 0))
            {
                d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14])) * 25.4;
                r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14])) * 25.4;
            }
            else if ((d[2] > 0) && (d[14] > 0))
            {
                d[4] = Math.PI / (d[2] / GearMath.Cosine(d[14]));
                r[4] = Math.PI / (r[2] / GearMath.Cosine(r[14]));
            }

            if ((d[4] > 0) && (metric))
            { d[5] = Math.PI / d[4] * 25.4;
                r[5] = Math.PI / d[4] * 25.4;
            } 
            else if ((d[4] > 0) && (!metric))
            { d[5] = Math.PI / d[4];
                r[5] = Math.PI / d[4];
            }
            // An empty slot 6 is 25.4 / d[5], as above.
            if ((d[6] == 0) && (d[5] > 0)) { d[6] = 25.4 / d[5];
                r[6] = 25.4 / r[5];
            }
            if (d[10] == 0)
            {
                if ((d[4] > 0) && (d[7] > 0) && (metric))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
                else if ((d[4] > 0) && (d[7] > 0))
                {
                    d[10] = d[4] * GearMath.Cosine(d[7]);
                    r[10] = r[4] * GearMath.Cosine(r[7]);
                }
            }
            // An empty slot 17 is d[16] + 2 / d[2], with only the 2 / d[2] term scaled in metric;
            // d[16] = 1 and d[2] = 10 give 1.2.
            if ((d[2] > 0) && (d[16] > 0) && (metric) && (d[17] == 0))
            {

                d[17] = (2 / d[2] + d[16]);
                if (Metric)
                { d[17] = ((2 / d[2]) * 25.4) + d[16]; }
                r[17] = ( (2 / d[2]) + d[16] );
                if (Metric )
                { r[17] = ((2 / d[2]) * 25.4) + d[16]; }
            }
            else if ((d[2] > 0) && (d[16] > 0) && (d[17] == 0))
            {
                d[17] = (2 / d[2] + d[16]);
                if (Metric)
                { d[17] = ((2 / d[2]) * 25.4) + d[16]; }
                r[17] = ( (2 / d[2]) + d[16]);
                if ( Metric)
                { r[17] = ((2 / d[2]) * 25.4) + d[16]; }
            }
            // An empty slot 18 is filled again with the same choices as inside the slot-16 block.
            // r[18] takes the mean of d[16] and d[9].
            if ((d[18] == 0) && (d[9] > 0) && (d[16] > 0) && metric)
            {
                if (item_chg == 18)
                {
                   if (UserEntryCenterDistance > 0)
                        { d[18] = UserEntryCenterDistance; }
                }
                else if (r2[9] > 0)
                { d[18] = (d[16] + r2[9]) / 2;
                   
                }
                else d[18] = (d[16] + d[9]) / 2;
                r[18] = (d[16] + d[9]) / 2;
            }
            else if ((d[18] == 0) && (d[9] > 0) && (d[16] > 0))
            {
                if (item_chg == 18)
                {
                    if (UserEntryCenterDistance > 0)
                    { d[18] = UserEntryCenterDistance; }
                }
                else if (r2[9] > 0)
                { d[18] = (d[16] + r2[9]) / 2; }
                else d[18] = (d[16] + d[9]) / 2;
                r[18] = (d[16] + d[9]) / 2;
            }

            // Slot 19 is recomputed as d[8] / d[15] whenever both are positive, in either unit.
            if ((d[8] > 0) && (d[15] > 0) && (metric))
            {
                d[19] = d[8] / d[15];
                r[19] = d[8] / d[15];
            }
            else if ((d[8] > 0) && (d[15] > 0))
            {
                d[19] = d[8] / d[15];
                r[19] = d[8] / d[15];
            }

            // Slot 22 is recomputed from d[5] whenever d[5] is positive, replacing earlier and
            // reloaded values.
            if (d[5] > 0)
            {
                if ((d[5] > 0) && (metric))
                {
                    d[22] = 1.7280000 / d[5] * 25.4;
                    r[22] = 1.7280000 / d[5] * 25.4;
                }
                else if (d[5] > 0)
                {
                    d[22] = 1.7280000 / d[5];
                    r[22] = 1.7280000 / d[5];
                }
            }

            // Without CustomDepth and with every input positive, SubMath runs, slot 20 is reset to
            // half of d[1], and circ2mow uses it. In this step neither unit scales the result by
            // 25.4.
            if ((d[1] > 0) && (d[7] > 0) && (d[8] > 0) && (d[20] > 0) && (d[22] > 0) && (d[14] > 0) && (metric) && (CustomDepth == false))
            {
                SubMath();
                d[20] = (d[1] / 2);
                d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
            }
            else if ((d[1] > 0) && (d[7] > 0) && (d[8] > 0) && (d[20] > 0) && (d[22] > 0) && (d[14] > 0) && (CustomDepth == false))
            {
                SubMath();
                d[20] = (d[1] / 2);
                d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
            }

            // This is the last attempt at an empty slot 16, using the same sources as before.
            // After it, slot 14 and slot 17 are filled from slot 16 when they are empty.
            if ((d[16] == 0))
            {
                if ((d[13] > 0) && (d[14] > 0))
                {
                    d[16] = d[13] / GearMath.Tangent(d[14]) / Math.PI;
                    r[16] = r[13] / GearMath.Tangent(r[14]) / Math.PI;
                }
                else if ((d[13] > 0) && (d[14] > 0) && (metric))
                {
                    d[16] = d[13] / GearMath.Tangent(d[14]) / Math.PI * 25.4;
                    r[16] = r[13] / GearMath.Tangent(r[14]) / Math.PI * 25.4;
                }
                else if ((d[18] > 0) && (d[9] > 0))
                {
                    d[16] = (d[18] - (d[9] / 2)) * 2;
                    r[16] = (r[18] - (r[9] / 2)) * 2;
                }
                else if ((d[18] > 0) && (d[9] > 0) && (metric))
                {
                    d[16] = (d[18] - (d[9] / 2)) * 2 * 25.4;
                    r[16] = (r[18] - (r[9] / 2)) * 2 * 25.4;
                }
                else if ((d[1] > 0) && (d[17] > 0))
                {
                    d[16] = (d[17] - 2 * d[1] / Math.PI);
                    r[16] = r[17] - 2 * r[1] / Math.PI;
                }
                else if ((d[1] > 0) && (d[17] > 0) && (metric))
                {
                    d[16] = (d[17] - (2 * d[1] / Math.PI)) * 25.4;
                    r[16] = (r[17] - (2 * r[1] / Math.PI)) * 25.4;
                }
                if ((d[16] > 0) && (d[13] > 0) && (d[14] == 0))
                {
                    d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                    r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                }
                if ((d[16] > 0) && (d[1] > 0) && (d[17] == 0))
                {
                    r[17] = (d[16] + (2 * d[1] / Math.PI));
                    if (d[17] == 0)
                    { d[17] = r[17]; }
                }
                // When d[17] and d[2] are positive, slot 16 ends as d[17] − 2 / d[2], overriding
                // whichever branch above set it; 1.2 and 10 give 1.0.
                if ((d[17] > 0) && (d[2] > 0))
                {
                    d[16] = d[17] - ( 1 / d[2] * 2 );
                    r[16] =  r[17] - ( 1 / d[2] * 2);
                }
            }
            // Slot 18 is chosen again whenever d[9] and d[16] are positive, not only when it is
            // empty. With item_chg 18 and no positive UserEntryCenterDistance, the current d[18]
            // is kept.
            if ((d[9] > 0) && (d[16] > 0) && (metric)) {

                if (item_chg == 18)
                {
                    if (UserEntryCenterDistance > 0)
                    { d[18] = UserEntryCenterDistance; }
                }
                else if (r2[9] > 0)
                { d[18] = (d[16] + r2[9]) / 2; }
                else d[18] = (d[16] + d[9]) / 2;
                r[18] = (d[16] + d[9]) / 2;
            }
            else if ((d[9] > 0 ) && (d[16] > 0)) {
                if (item_chg == 18)
                {
                    if (UserEntryCenterDistance > 0)
                    { d[18] = UserEntryCenterDistance; }
                }
                else if (r2[9] > 0)
                { d[18] = (d[16] + r2[9]) / 2; }
                else d[18] = (d[16] + d[9]) / 2;
                r[18] = (d[16] + d[9]) / 2;
            }
            if ((d[8] > 0) && (d[15] > 0))
            { d[19] = d[8] / d[15];
                r[19] = d[8] / d[15];
            }
            // SubMath runs, then circ2mow on the settled slots gives the final slot 21, and r[21]
            // is taken from the same call.
            SubMath();

            d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);

            if (d2[20] > 0)
            { r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]); }
            else
            { r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]); }

            // After thirdcol, any r slot from 11 to 22 still at zero is filled from d, so those r
            // slots show the d value wherever they were blank.
            thirdcol();
            for (int i = 11; i <= 22; i++)
            {
                if (r[i] == 0)
                { r[i] = d[i];  }
            }
            // Slot 32 follows r1[32]. A positive value or −1 is copied into d and r. Zero computes
            // 1.6458 × d[1] / π (0.31416 gives 0.16458) into d, r and r2. Any other negative value
            // leaves d[32] and r[32] as they were.
            if ((r1[32] > 0))
            {
                d[32] = r1[32]; r[32] = d[32];
            }
            if (r1[32] == -1)
            {
                d[32] = r1[32]; r[32] = d[32];
            }

            if (r1[32] == 0)
            {
                d[32] = 1.6458 * d[1] / Math.PI;
                r[32] = d[32];
                r2[32] = d[32];
            }
            // ThroatDiameter and WholeDepth are published. InitialCustomDepthClosure is set true,
            // so the restore from d2 near the top is skipped unless the flag is cleared before the
            // next call.
            ThroatDiameter = d[11];
            WholeDepth = d[12];
            InitialCustomDepthClosure = true;
            // FirstColumnRefresh runs only during initial data entry.
            if (initialDataEntry == true)
            {
                this.FirstColumnRefresh();
            }
            // Slot 20 is copied into the CTT fields and slots 30 and 46, and d2[20] takes the
            // current d[20], so a later restore from d2 brings back this call's result. Slot 21 is
            // mirrored into slot 47.
            CTTentry = d[20];
            CTT = r[20];
            r[30] = r[20];
            d[46] = d[20];
            r[46] = r[20];
            tempMOWShaper = r[21];
            // For dep_sys 3 the r-side slot 20 and slot 21 are kept in tempFullFilletCTT and
            // tempMOBstd.
            if (this.dep_sys == 3)
            {
                tempFullFilletCTT = r[20];
                tempMOBstd = r[21];
            }
            AGMActt = r[20];

            AGMACTTentry = d[20];
            CTTRetentionary = d[20];
            d[30] = d[20];
            d2[30] = d[30];
            d[46] = d[20];
            d2[20] = d[20];
            d2[46] = d[20];
            d[47] = d[21];
            r[46] = r[20];
            r3[46] = r[20];
            r[47] = r[21];
            ChangeConstantThroatReset = d[11];
            
            // For dep_sys 3, r1[20] is replaced by tempCTTentry, so the next reload of slot 20
            // starts from that value. The fillet fields take the current slots 20 and 21.
            if (this.dep_sys == 3)
            {
                r1[20] = tempCTTentry;

                convertFilletd20 = r1[20];
                convertFilletr21 = r[21];
                tempMOBstd = r[21];
                convertFilletd20 = d[20];
                convertFilletd21 = d[21];
                MetricFullFilletCTTentry = (d[20]);
                MetricFullFilletCTT = (r[20]);
                MetricFullFilletMOWentry = (d[21]);
                MetricFullFilletMOW = (r[21]);
                InchFullFilletCTTentry = (d[20]);
                InchFullFilletCTT = (r[20]);

                InchFullFilletMOWentry = (d[21]);
                InchFullFilletMOW = (r[21]);
            }
            // For dep_sys 2 or 4 during initial entry, slot 20 is reset to half of d[1] and slot
            // 21 is recomputed, overriding the slot 20 used above.
            if (((this.dep_sys == 2) && initialDataEntry) || ((this.dep_sys == 4) && initialDataEntry))
            {
                d[20] = d[1] / 2;
                r[20] = d[1] / 2;
                if (d[20] == 0)
                {
                    r[1] = d[1];
                    if (d[1] > 0)
                    {
                        d[20] = d[1] / 2;
                        r[20] = r[1] / 2;
                    }
                    else if (r[1] > 0)
                    {
                        d[20] = r[1] / 2;
                        r[20] = r[1] / 2;
                    }
                }
                SubMath();
                d[20] = d[1] / 2;
                d[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
                r[21] = ExternalHelicalMath.circ2mow(d[1], d[31], d[8], d[20], d[22], d[14]);
            }
            // For dep_sys 3, slots 20 and 21 are copied into slots 30 and 31, into r3 and into the
            // display fields. The unit flag picks whether the metric or the inch entry pair is
            // written.
            if (this.dep_sys == 3)
            {
                d[30] = d[20];
                d[31] = d[21];
                r3[30] = r[20];
                r3[31] = r[21];
                combotempFullFilletCTT = (d[20]);
                combotempFullFilletMOB = (d[21]);
                combotempFullFilletCTTStd = r[20];
                combotempFullFilletMOBStd = r[21];
                tempDisplayResultsCTTentry = (d[20]);
                tempDisplayResultsMOBentry = (d[21]);
                tempDisplayResultsCTT = (r[20]);
                tempDisplayResultsMOB = (r[21]);
                if (Metric)
                {
                    MetricFullFilletCTTentry = (d[20]);
                    MetricFullFilletMOWentry = (d[21]);
                }
                else
                {
                    InchFullFilletCTTentry = (d[20]);
                    InchFullFilletMOWentry = (d[21]);
                }
            }

            // For dep_sys 4, the entry values of slots 20 and 21 are kept in the AGMA fields.
            if (this.dep_sys == 4)
            {
                AGMACTTentry = (d[20]);
                AGMAMOBentry = (d[21]);
            }
            // Outside initial entry, all four fields of the active unit take the slot 20 and 21
            // values.
            if ((Metric == true) && (initialDataEntry == false))
            {
                MetricFullFilletCTTentry = (d[20]);
                MetricFullFilletMOWentry = (d[21]);
                MetricFullFilletCTT = (r[20]);
                MetricFullFilletMOW = (r[21]);
            }
            if ((Metric == false) && (initialDataEntry == false))
            {
                InchFullFilletCTTentry = (d[20]);
                InchFullFilletMOWentry = (d[21]);
                InchFullFilletCTT = (r[20]);
                InchFullFilletMOW = (r[21]);
            }
            if (Metric)
            {
                // RefreshThroatDiameter runs only in metric, after the fillet fields are set.
                this.RefreshThroatDiameter();  
            }
            // In inches the inch fields are written from slots 20 and 21, and the metric fields
            // are derived by multiplying by 25.4; an inch entry of 0.15708 becomes 3.98983.
            if (Metric == false)
            {
                InchFullFilletCTTentry = (d[20]);
                InchFullFilletMOWentry = (d[21]);
                InchFullFilletCTT = (r[20]);
                InchFullFilletMOW = (r[21]);
                if (InchFullFilletCTTentry != MetricFullFilletCTTentry)
                {
                    MetricFullFilletCTTentry = InchFullFilletCTTentry * 25.4 ;
                    MetricFullFilletMOWentry = InchFullFilletMOWentry * 25.4 ;
                    MetricFullFilletCTT = InchFullFilletCTT * 25.4 ;
                    MetricFullFilletMOW = InchFullFilletMOW * 25.4 ;
                }

            }
            else if (Metric)
            {
                // In metric the metric fields are written from slots 20 and 21, and the inch
                // fields are the metric ones divided by 25.4; 54.8 becomes about 2.15748.
                MetricFullFilletCTTentry = (d[20]);
                MetricFullFilletMOWentry = (d[21]);
                MetricFullFilletCTT = (r[20]);
                MetricFullFilletMOW = (r[21]);
                if (InchFullFilletCTTentry != MetricFullFilletCTTentry)
                {
                    InchFullFilletCTTentry = MetricFullFilletCTTentry / 25.4;
                    InchFullFilletMOWentry = MetricFullFilletMOWentry / 25.4;
                    InchFullFilletCTT = MetricFullFilletCTT / 25.4;
                    InchFullFilletMOW = MetricFullFilletMOW / 25.4;
                }
            }
            // Ball and pitch-diameter fields are published from d[22] and r[16], and
            // StandardCenterDistance first from r[18].
            r[46] = r[20];        
            BallDiameter = d[22];
            FirstBallDiameter = d[22];
            StandardCenterDistance = r[18];
            StandardPitchDiameter = r[16];

            ThroatDiameter = d[11];
            RestoreWholeDepthEntryCol = d[12];
            tempDisplayResultsCTTentry = (d[20]);
            UserDataEntryCTTentry = (d[20]);
            tempDisplayResultsCTT = (r[20]);
            tempDisplayResultsMOBentry = (d[21]);
            tempDisplayResultsMOB = (r[21]);
            tempDisplayResultsWire = (d[22]);
            // AGMAStandardCenterDistance and tempCenterDistance keep the r[18] figure.
            // StandardCenterDistance and UserEntryCenterDistance are then overwritten with d[18],
            // so after the call both hold d[18], and the item_chg 18 branch on the next call
            // starts from it.
            this.AGMAStandardCenterDistance = this.StandardCenterDistance;
            if (this.StandardCenterDistance > 0)
            {
                this.UserEntryCenterDistance = this.StandardCenterDistance;
            }
            else {
                this.UserEntryCenterDistance = r1[18];
            }
            this.AGMAStandardPitchDiameter = this.StandardPitchDiameter;
            this.tempCenterDistance = this.StandardCenterDistance;
            this.tempCenterDistanceRecovery = d[18];
            this.StandardCenterDistance = d[18];
            this.UserEntryCenterDistance = d[18];
            this.UserStandardCenterDistance = d[18];

            // In custom mode with the system unchanged, an empty slot 1 and then slot 3 are
            // re-derived with the same ranked chains as the loop at the top.
            if ((dep_sys == 5) && (this.dep_sysEntry == 5) && (this.dep_sysEntry == this.dep_sys))
            {
                if (d[1] == 0)
                {
                    if ((d[2] > 0) && (Metric))
                    {
                        d[1] = Math.PI / d[2] * 25.4;
                        r[1] = Math.PI / r[2] * 25.4;
                    }
                    else if (d[2] > 0)
                    {
                        d[1] = Math.PI / d[2];
                        r[1] = Math.PI / r[2];
                    }
                    else if ((d[3] > 0) && (Metric))
                    {
                        d[1] = d[3] * Math.PI;
                        r[1] = r[3] * Math.PI;
                    }
                    else if (d[3] > 0)
                    {
                        d[1] = d[3] / 25.4 * Math.PI;
                        r[1] = r[3] / 25.4 * Math.PI;
                    }
                    else if ((d[13] > 0) & (d[15] > 0))
                    {
                        d[1] = d[13] / d[15];
                        r[1] = r[13] / r[15];
                    }
                    else if ((d[14] > 0) & (d[4] > 0))
                    {
                        d[1] = d[4] / GearMath.Cosine(d[14]);
                        r[1] = r[4] / GearMath.Cosine(r[14]);
                    }
                    else if ((d[8] > 0) && (d[11] > 0))
                    {
                        d[1] = (Math.PI * d[11]) / (d[8] + 2);
                        r[1] = (Math.PI * r[11]) / (r[8] + 2);
                    }
                    else if ((d[8] > 0) && (d[9] > 0))
                    {
                        d[1] = (d[9] * Math.PI) / d[8];
                        r[1] = (r[9] * Math.PI) / r[8];
                    }
                    else if ((d[18] > 0) && (d[16] > 0) && (d[8] > 2) )
                    {
                        d[1] = (((d[18] - (d[16] / 2)) * 2) * Math.PI) / d[8];
                        r[1] = (((r[18] - (r[16] / 2 )) * 2) * Math.PI) / r[8];
                    }
                    else if ((d[17] > 0) && (d[16] > 0))
                    {
                        d[1] = ((Math.PI * (d[17] - d[16])) / 2);
                        r[1] = ((Math.PI * (r[17] - r[16])) / 2);
                    }

                }

               if (d[3] == 0)
                {
                    if ((d[1] > 0) && (Metric))
                    {
                        d[3] = d[1] / Math.PI;
                        r[3] = r[1] / Math.PI;
                    }
                    else if (d[1] > 0)
                    {

                        d[3] = d[1] / Math.PI * 25.4;
                        r[3] = r[1] / Math.PI * 25.4;
                    }
                }

            }

            // Custom mode takes whole depth and slot 20 from r and copies slots 2, 7 and 8 from d
            // into r. It then rebuilds slot 1 from the chain even when slot 1 is filled.
            if ((dep_sys == 5) && (dep_sys == dep_sysEntry) )
            {
                WholeDepth = r[12];
                WholeDepthAGMA = r[12];
                d[12] = r[12];
                d[20] = r[20];
                CTTentry = r[20];
                CTT = r[20];
                r[2] = d[2];
                r[7] = d[7];
                r[8] = d[8];

                if ((d[2] > 0) && (Metric))
                {
                    d[1] = Math.PI / d[2] * 25.4;
                    r[1] = Math.PI / r[2] * 25.4;
                }
                else if (d[2] > 0)
                {
                    d[1] = Math.PI / d[2];
                    r[1] = Math.PI / r[2];
                }
                else if ((d[3] > 0) && (Metric))
                {
                    d[1] = d[3] * Math.PI;
                    r[1] = r[3] * Math.PI;
                }
                else if (d[3] > 0)
                {
                    d[1] = d[3] / 25.4 * Math.PI;
                    r[1] = r[3] / 25.4 * Math.PI;
                }
                else if ((d[13] > 0) & (d[15] > 0))
                {
                    d[1] = d[13] / d[15];
                    r[1] = r[13] / r[15];
                }
                else if ((d[14] > 0) & (d[4] > 0))
                {
                    d[1] = d[4] / GearMath.Cosine(d[14]);
                    r[1] = r[4] / GearMath.Cosine(r[14]);
                }
                else if ((d[8] > 0) && (d[11] > 0))
                {
                    d[1] = (Math.PI * d[11]) / (d[8] + 2);
                    r[1] = (Math.PI * r[11]) / (r[8] + 2);
                }
                else if ((d[8] > 0) && (d[9] > 0))
                {
                    d[1] = (d[9] * Math.PI) / d[8];
                    r[1] = (r[9] * Math.PI) / r[8];
                }
                else if ((d[18] > 0) && (d[16] > 0) && (d[8] > 2))
                {
                    d[1] = (((d[18] - (d[16] / 2)) * 2) * Math.PI) / d[8];
                    r[1] = (((r[18] - (r[16] / 2)) * 2) * Math.PI) / r[8];
                }
                else if ((d[17] > 0) && (d[16] > 0))
                {
                    d[1] = ((Math.PI * (d[17] - d[16])) / 2);
                    r[1] = ((Math.PI * (r[17] - r[16])) / 2);
                }

                // Slots 5, 6, 10 and 19 follow from slots 4, 5, 7 and 8 by the usual relations,
                // and each r copy is matched to d.
                if ((d[4] > 0) && metric)
                { d[5] = Math.PI / d[4] * 25.4; r[5] = Math.PI / d[4] * 25.4; }
                else if ((d[4] > 0) && (!metric))
                { d[5] = Math.PI / d[4]; r[5] = Math.PI / d[4]; }
                d[6] = 25.4 / d[5]; r[6] = d[6];
                // Slot 9 is set to 2 × d[18] − d[16] whatever it held, so 1.5 and 1 give 2.
                d[9] = ((d[18] - (d[16] / 2)) * 2);
                r[9] = ((r[18] - (r[16] / 2)) * 2);
                d[10] = d[4] * GearMath.Cosine(d[7]);
                r[10] = d[10];
                d[11] = r[11];
                d[12] = r[12];
                d[19] = d[8] / d[15];
                r[19] = r[8] / r[15];
                // Slot 22 ends equal to r[22], which is mirrored into d2 and r1 and then published
                // as BallDiameter and BallStandard.
                if (!Metric)
                {
                    d[22] = 1.7280000 / d[5]; r1[22] = 1.7280000 / d[5];
                    d[22] = r[22]; d2[22] = d[22]; r1[22] = r[22];
                }
                if (Metric)
                {
                    d[22] = 1.7280000 / d[5] * 25.4; r1[22] = 1.7280000 / d[5] * 25.4;
                    d[22] = r[22]; d2[22] = d[22]; r1[22] = r[22];
                }
                BallDiameter = d[22];
                BallStandard = d[22];
                // Slot 13 is d[1] × d[15], and slot 14 is its arctangent against π × d[16].
                r[13] = d[1] * d[15];
                d[13] = r[13];
                d[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
                r[14] = GearMath.arctand(d[13] / Math.PI / d[16]);
            }
            // r2[11] is seeded only while it is zero or negative, so the first positive throat
            // stays in place.
            if (r2[11] <= 0)
            {
                r2[11] = r[11];        // r2 IS AN ARRAY OF SIMILAR STUFF TO R
            }
            // TransversePressureAngle is the arctangent of the tangent of d[7] over the cosine of
            // d[14]; when that cosine is 1 the ratio is just the tangent of d[7].
            TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]));
            // Root = throat − 2 × whole depth. Addendum = (throat − gear pitch diameter) / 2, the
            // addendum the throat was built with, and dedendum = (gear pitch diameter − root) / 2.
            // Whole depth is then rebuilt as their sum, so the three always agree.
            r[23] = d[11] - (d[12] * 2);
            d[23] = r[23];
            // Worked: a throat of 2.2, whole depth 0.225 and d[9] = 2 give root 1.75, addendum 0.1
            // and dedendum 0.125, whose sum gives back 0.225. r[35] and r[36] mirror the addendum
            // and dedendum.
            d[26] = (d[11] - d[9]) / 2;
            r[26] = d[26];
            this.Addendum = d[26];
            d[27] = (d[9] - d[23]) / 2;
            this.Dedendum = d[27];
            r[27] = d[27];
            this.WholeDepth = (Addendum + Dedendum);
            d[12] = this.WholeDepth;
            r[12] = this.WholeDepth;
            r[35] = d[26];
            r[36] = d[27];

            // Custom mode re-imposes its own whole depth, addendum, dedendum and slot 20,
            // replacing the values just computed. SubCTTGiven, SubThroatGiven and
            // SubWholeDepthGiven then snapshot the result.
            if ((dep_sysEntry == dep_sys) && (dep_sysEntry == 5))
            {
                tempCustomDedendum = tempCustomWholeDepth - tempCustomAddendum;
                WholeDepth = tempCustomWholeDepth;

                d[12] = WholeDepth;
                r[12] = WholeDepth;
                GivenWholeDepth = WholeDepth;
                Addendum = tempCustomAddendum;
                Dedendum = tempCustomDedendum;

                d[26] = Addendum;
                r[26] = Addendum;
                d[35] = Addendum;
                r[35] = Addendum;

                d[27] = Dedendum;
                r[27] = Dedendum;
                d[36] = Dedendum;
                r[36] = Dedendum;

                d[37] = tempCustomCTT;
                r[37] = tempCustomCTT;
                CTTentry = tempCustomCTT;
                tempCTTentry = tempCustomCTT;
                CTT = tempCustomCTT;
                tempCTT = tempCustomCTT;
                d[20] = tempCustomCTT;
                r[20] = tempCustomCTT;
                NoChangeThroatDiameter = d[11];
                SubCTTGiven = CTTentry;
                SubThroatGiven = NoChangeThroatDiameter;
                SubWholeDepthGiven = WholeDepth;
            }
            // The final whole depth is copied into four fields, and the final throat into
            // CustomThroatAtStart.
            TempGivenWhole = WholeDepth;
            FirstEntryWholeDepth = WholeDepth;
            tempWholeDepth = WholeDepth;
            tempWholeDepthTwo = WholeDepth;
            CustomThroatAtStart = d[11];
            // The given measurement over balls and ball diameter are kept where Convert reads them.
            r1[21] = d[21]; r1[22] = d[22]; d[24] = d[21]; d[25] = d[22];

            // Every path that passed the check on slots 1 to 3 ends here.
            return true;

        }

    }
}
