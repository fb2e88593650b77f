/*
 * Computes the dimensions of an internal spur gear or involute spline from whichever items the
 * user has entered. It keeps three index-aligned columns: d for given and derived values, r for
 * the values of the selected depth system, and r2 for the figures produced by cutting to that
 * standard. entrcalc copies the entered values from r1 into d and fills all three columns.
 * chg_calc then propagates an edit of one item, ChangeDepth rebuilds r after the depth system
 * changes, and Convert swaps units. For Shaper Exact, fig_shap, intrfere and the TIF routines fill
 * shap_dat from ShaperData, and Validate, getMoreList and Export read the arrays to build warnings
 * and reports.
 */
using NorreTro.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorreTro
{
    /// <summary>
    /// ID and external are different. This is the internal version.
    /// Note we have an outer bore with ID, minor gears, etc, vs OD, major
    /// Lots of things flipped around, so cannot reuse/extend class in spurgearcalculation
    /// </summary>
    public class IntSpurCalculation
    {
        /// <summary>
        /// Absolute tolerance used when a given value is compared with its standard counterpart.
        /// Differences below it count as equal, so nothing is reported in r2. For example, a given
        /// major of 3.231420 against a standard 3.231424 differs by 0.000004 and is left out of the
        /// third column.
        /// </summary>
        const double tolerance = 0.000005;
        private bool need_info;
        /// <summary>
        /// Unit flag read by many formulas. When true, lengths are in millimetres and 25.4 factors
        /// turn pitches into teeth per inch. Setting it directly does not rescale stored values;
        /// Convert rescales them and then toggles this flag.
        /// </summary>
        private bool metric;
        /// <summary>
        /// Selected depth system, held as the int value of a DepthEnum member. It chooses the
        /// switch branches that set minor, major, addendum and dedendum. For Hob, Shaper, Full
        /// Fillet, Combo Stub and Custom Standard it also indexes the depth factor table.
        /// </summary>
        private int dep_sys;
        private double flat_min;
        private double flat_max;
        private double base_tuth;
        private double true_maj;
        private double tempa;
        /// <summary>
        /// Circular pitch that Combo Stub and the involute spline systems use for their depths in
        /// place of the gear's own pitch. For Combo Stub the major is PD + 2·(2.25 − 1)·combo_cp/π,
        /// so a combo_cp of 0.4 adds 0.31831 to the diameter. Convert scales it with the other
        /// lengths.
        /// </summary>
        private double combo_cp;
        /// <summary>
        /// Extra dedendum allowance for the Fine Pitch system: 0.002 in inch units or 0.0508 mm in
        /// metric (0.002 × 25.4). entrcalc, chg_calc and ChangeDepth reset it from the unit flag
        /// before use.
        /// </summary>
        private double fine;
        /// <summary>
        /// Last result of intrfere for the Shaper Exact system. A positive value is reported as
        /// clearance and any other value as interference. It is mirrored into the Clearance slot of
        /// shap_dat so the reports can show it.
        /// </summary>
        private double clr_intr;

        /// <summary>
        /// Plain access to dep_sys. Callers set it before entrcalc or ChangeDepth, because both
        /// methods switch on it.
        /// </summary>
        public int Dep_sys
        {
            get { return dep_sys; }
            set { dep_sys = value; }
        }       

        /// <summary>
        /// Setting this property only relabels the units of the stored numbers; use Convert to
        /// rescale them.
        /// </summary>
        public bool Metric
        {
            get { return metric; }
            set { metric = value; }
        }

        /// <summary>
        /// Plain access to combo_cp. It must be set before entrcalc, chg_calc or ChangeDepth when a
        /// Combo Stub or spline system is selected, or those depths come out as zero.
        /// </summary>
        public double Combo_CP
        {
            get { return combo_cp; }
            set { combo_cp = value; }
        }

        /// <summary>
        /// Tip radius of the cutter used by the TIF routines. tif_diam overwrites it before calling
        /// ucut_tif, so the initial -1 is not read by the code shown.
        /// </summary>
        private double tip_rad = -1;

        public double Tip_rad
        {
            get { return tip_rad; }
            set { tip_rad = value; }
        }

        /// <summary>
        /// Exposes clr_intr. Its sign is what getMoreList and Export use to choose between the
        /// Clearance and Interference labels.
        /// </summary>
        public double Clearance_Interference
        {
            get { return clr_intr; }
            set { clr_intr = value; }
        }

        /// <summary>
        /// Shaper description (teeth, major, minor, wire or span, measure) that fig_shap copies
        /// into shap_dat before deriving the generated pressure angle and pitch. Replacing it takes
        /// effect on the next fig_shap call.
        /// </summary>
        private ShaperData shaperData = new ShaperData();
        public ShaperData ShaperData
        {
            get { return shaperData; }
            set {shaperData = value; }
        }


        /// <summary>
        /// Values typed by the user, indexed by ItemsEnum. A non-zero entry marks the item as
        /// given: entrcalc copies these values into d, and many branches test r1 to decide whether
        /// to derive an item or keep it. A wire size of -1 requests the optimal pin.
        /// </summary>
        public double[] r1 = new double[19];
        /// <summary>
        /// Standard column, indexed by ItemsEnum. It holds the values the selected depth system
        /// produces for the current pitch, teeth and pressure angle, and Export prints it under the
        /// 'Standard' heading.
        /// </summary>
        public double[] r = new double[19];
        /// <summary>
        /// Third column, exported under 'Diff.Produced Using Std.'. It holds the major, dedendum
        /// and whole depth that result when the given tooth space or diameters are combined with
        /// the standard depth. Zero means there is nothing to report, and Export prints it blank.
        /// </summary>
        public double[] r2 = new double[19];

        /// <summary>
        /// Working column, indexed by ItemsEnum, holding the given values plus everything derived
        /// from them; Export prints it as 'Given'. A value of -1 marks an entry that chg_calc or
        /// Validate rejected, and Export prints it as *Error*.
        /// </summary>
        public double[] d = new double[19];
        /// <summary>
        /// Row labels for Export, indexed from 1 so they line up with ItemsEnum; slot 0 is left
        /// empty.
        /// </summary>
        public string[] item = new string[19];
        /// <summary>
        /// Display name for each DepthEnum value. Its 18 slots match the 18 enum members, and
        /// Export prints dep_title[dep_sys] in the report header.
        /// </summary>
        public string[] dep_title = new string[18];
        /// <summary>
        /// Whole-depth factors in pitch units, indexed by the DepthEnum value. Only the Hob,
        /// Shaper, Full Fillet, Combo Stub and Custom Standard branches read it, always as depth −
        /// 1 for the dedendum; for Hob that is 2.1571 − 1 = 1.1571.
        /// </summary>
        double[] depth = new double[10];

        /// <summary>
        /// Shaper Exact figures indexed by ShaperTitles, slots 1 to 13.
        /// setShaperArrayFromShaperData fills them from ShaperData, and fig_shap adds the shaper
        /// tooth, generated DP and PA, meshed center distance and TIF diameter.
        /// </summary>
        public double[] shap_dat = new double[14];

        /// <summary>
        /// Labels are filled first and then the item arrays are zeroed, so a new instance starts
        /// with no depth system selected.
        /// </summary>
        public IntSpurCalculation()
        {
            InitializeTitleArrays();
            InitializeGear();
        }
        /// <summary>
        /// Fills the row labels, the depth factor table and the depth-system names. Both tables are
        /// indexed by DepthEnum value, so depth entries 1, 2, 3, 5, 6 and 7 belong to Hob, Shaper,
        /// Full Fillet, AGMA Stub, Combo Stub and Custom Standard.
        /// </summary>
        public void InitializeTitleArrays()
        {
            item[1] = "1 Circular Pitch";
            item[2] = "2 Diametral Pitch";
            item[3] = "3 Module Pitch";
            item[4] = "4 Pressure Angle";
            item[5] = "5 Number of teeth";
            item[6] = "6 Pitch Diameter";
            item[7] = "7 Base Pitch";
            item[8] = "8 Base Diameter";
            item[9] = "9 Minor Diameter";
            item[10] = "10 Major Diameter";
            item[11] = "11 Whole Depth";
            item[12] = "12 Addendum";
            item[13] = "13 Dedendum";
            item[14] = "14 Land at Minor";
            item[15] = "15 Circ. Tooth Width";
            item[16] = "16 Circ.Space Width";
            item[17] = "17 Measure under Wire";
            item[18] = "18 Wire Size";

            // Entries 4, 8 and 9 stay zero. The Fine Pitch branches use their own 1.2 factor plus
            // the fine allowance, and AGMA Stub uses fixed factors in its own branches rather than
            // this entry.
            depth[1] = 2.1571;
            depth[2] = 2.25;
            depth[3] = 2.335;
            depth[4] = 0.0;
            depth[5] = 2.25;
            depth[6] = 2.25;
            depth[7] = 2.1571;
            depth[8] = 0.0;
            depth[9] = 0.0;

            // Slot 0 is the prompt shown while dep_sys is NoSelection, so Export can always index
            // this array with dep_sys.
            dep_title[0] = $"Please select";
            dep_title[(int)DepthEnum.Hob] = $"Hob 2.1571";
            dep_title[(int)DepthEnum.Shaper] = $"Shaper 2.25";
            dep_title[(int)DepthEnum.FullFillet] = $"Full Fillet 2.335";
            dep_title[(int)DepthEnum.FinePitch] = $"Fine Pitch 2.2+.002";
            dep_title[(int)DepthEnum.AGMAStub] = $"AGMA Stub";
            dep_title[(int)DepthEnum.ComboStub] = $"Combo Stub";
            dep_title[(int)DepthEnum.CustomStandard] = $"Custom Standard";
            dep_title[(int)DepthEnum.ShaperExact] = $"Shaper Exact";
            dep_title[(int)DepthEnum.InvSpline30FF] = $"Involute Spline 30 Full Fillet";
            dep_title[(int)DepthEnum.Invspline30Flat1950] = $"Involute Spline 30 Flat 1950";
            dep_title[(int)DepthEnum.Invspline30Flat1970] = $"Involute Spline 30 Flat 1970";
            dep_title[(int)DepthEnum.Invspline37PA] = $"Involute Spline 37.5 PA Full Fillet";
            dep_title[(int)DepthEnum.Invspline45PA] = $"Involute Spline 45 PA Full Fillet";
            dep_title[(int)DepthEnum.AnsiSplineMod30PaFlatRoot] = $"ANSI Spline MOD 30 PA Flat Root";
            dep_title[(int)DepthEnum.AnsiSplineMod30PaFullFillet] = $"ANSI Spline MOD 30 PA Full Fillet";
            dep_title[(int)DepthEnum.AnsiSplineMod375PaFullFillet] = $"ANSI Spline MOD 375 PA Full Fillet";
            dep_title[(int)DepthEnum.AnsiSplineMod45PaFullFillet] = $"ANSI Spline MOD 45 PA Full Fillet";
        }

        /// <summary>
        /// Zeroes the four item arrays and the shaper data from index 1 upward and clears the depth
        /// selection. Index 0 of each array is never used as an item, so it is left as is.
        /// </summary>
        public void InitializeGear()
        {
            dep_sys = (int)DepthEnum.NoSelection;
            for (int i = 1; i < 19; ++i)
            {
                d[i] = 0;
                r[i] = 0;
                r1[i] = 0;
                r2[i] = 0;
            }

            for (int i = 1; i < shap_dat.Length; ++i)
            {
                shap_dat[i] = 0;
            }
        }

        /// <summary>
        /// Solves the gear from the entered values. It returns false, with r untouched, when no
        /// circular, diametral or module pitch can be found; otherwise it fills d, r and r2 and
        /// returns true. The order matters: pitch, pressure angle, teeth and pitch diameter first,
        /// then base pitch and base diameter, then the depth items, and last the tooth space,
        /// width, land and measurement under wires.
        /// </summary>
        public bool entrcalc()
        {
            var j = 0;
            double temp_cs;
            
            // Copies indices 0 to 17 from r1. The wire size is read from r1 directly further down,
            // so d's wire size keeps its previous value until that point.
            for (int k = 0; k < 18; k++)
                d[k] = r1[k];

            fine = metric ? 0.0508 : 0.002;
            j = 0;

            // With a module entered in metric mode, the circular and diametral pitch inputs are
            // cleared so the module alone drives the pitch. A leftover circular pitch would
            // otherwise take priority in the loop below.
            if (metric && d[(int)ItemsEnum.ModulePitch] > 0)
            {
                r1[(int)ItemsEnum.CircularPitch] = 0;
                d[(int)ItemsEnum.CircularPitch] = 0;
                r1[(int)ItemsEnum.DiametralPitch] = 0;
                d[(int)ItemsEnum.DiametralPitch] = 0;
            }

            // In the same way, in inch mode an entered diametral pitch wins over any circular
            // pitch or module and clears them.
            if (!metric && d[(int)ItemsEnum.DiametralPitch] > 0)
            {
                r1[(int)ItemsEnum.CircularPitch] = 0;
                d[(int)ItemsEnum.CircularPitch] = 0;
                r1[(int)ItemsEnum.ModulePitch] = 0;
                d[(int)ItemsEnum.ModulePitch] = 0;
            }

            // The loop runs at most three passes, because j++ <= 1 is true for j = 0 and j = 1.
            // Later passes can use values an earlier pass derived, such as a pressure angle or a
            // tooth count.
            do
            {
                // Circular pitch is taken from the first usable combination in the order below.
                // Examples: an inch diametral pitch of 10 gives π/10 = 0.314159, and a metric
                // module of 2 gives 2π = 6.283185.
                if (d[(int)ItemsEnum.CircularPitch] == 0)
                {
                    // When only pressure angle, base pitch and teeth are known, the circular pitch
                    // is base pitch / cos(PA). The other pitch inputs are then cleared so they are
                    // rederived from it.
                    if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.BasePitch] > 0
                        && d[(int)ItemsEnum.NumberOfTeeth] > 0
                        && d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] + d[(int)ItemsEnum.PitchDiameter] == 0)
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                        r1[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch];

                        r1[(int)ItemsEnum.DiametralPitch] = 0;
                        d[(int)ItemsEnum.DiametralPitch] = 0;
                        r1[(int)ItemsEnum.ModulePitch] = 0;
                        d[(int)ItemsEnum.ModulePitch] = 0;
                    }
                    else if (d[(int)ItemsEnum.DiametralPitch] > 0 && metric) // METRIC
                    {
                        // Diametral pitch is always counted per inch, so in metric mode the 25.4
                        // factor turns it into a circular pitch in millimetres: DP 10 gives
                        // 7.979645 mm.
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.DiametralPitch] > 0)          // ENGLISH
                    {
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                    }
                    else if (d[(int)ItemsEnum.ModulePitch] > 0 && metric)   // METRIC
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.ModulePitch] > 0)             // ENGLISH
                    {
                        // In inch mode a module is still in millimetres and is divided by 25.4
                        // first: module 2.54 gives 0.1 × π = 0.314159 in.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] / 25.4 * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                    {
                        // Pitch diameter × π / teeth: 30 teeth on a 3.0 pitch diameter give
                        // 0.314159.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PressureAngle] > 0)
                    {
                        // Base diameter / cos(PA) recovers the pitch diameter, which then gives
                        // the pitch as in the branch above.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0 && dep_sys == (int)DepthEnum.AGMAStub)
                    {
                        // AGMA Stub inverts its major with teeth + 1.8: 30 teeth and major 3.18
                        // give π × 3.18 / 31.8 = 0.314159.
                        d[(int)ItemsEnum.CircularPitch] = (Math.PI * d[(int)ItemsEnum.MajorDiameter]) / (d[(int)ItemsEnum.NumberOfTeeth] + 1.8);
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0)
                    {
                        // Other systems use teeth + 2: 30 teeth and major 3.2 give π × 3.2 / 32 =
                        // 0.314159.
                        d[(int)ItemsEnum.CircularPitch] = (Math.PI * d[(int)ItemsEnum.MajorDiameter]) / (d[(int)ItemsEnum.NumberOfTeeth] + 2);
                    }
                }

                // Diametral pitch from circular pitch. The 25.4 factor turns a millimetre pitch
                // into teeth per inch: 6.283185 mm gives 12.7.
                if (d[(int)ItemsEnum.DiametralPitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)     //ENGLISH
                    {
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                    }
                }

                // Module is kept in millimetres in both modes: 0.314159 in gives 25.4 × 0.314159 /
                // π = 2.54.
                if (d[(int)ItemsEnum.ModulePitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)   //METRIC 
                    {
                        d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)      //INCH
                    {
                        d[(int)ItemsEnum.ModulePitch] = 25.4 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                }

                // A base pitch smaller than the circular pitch fixes the pressure angle. Any
                // entered angle is therefore discarded and rederived just below, which keeps the
                // three values consistent.
                if (d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch] && d[(int)ItemsEnum.BasePitch] > 0)
                {
                    d[(int)ItemsEnum.PressureAngle] = 0;
                    r1[(int)ItemsEnum.PressureAngle] = 0;
                }

                // Pressure angle in degrees, from the first usable pair. Example: base pitch
                // 0.295213 and circular pitch 0.314159 give acos(0.939693) = 20°.
                if (d[(int)ItemsEnum.PressureAngle] == 0)
                {
                    if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch])
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI)) * 180 / Math.PI;
                    }
                }

                // The tooth count is rounded to the nearest integer and stored only when positive.
                // A zero result leaves it unknown, so a later pass can try again.
                if (d[(int)ItemsEnum.NumberOfTeeth] == 0)
                {
                    var temp = 0;
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                    {
                        temp = (int)Math.Round(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch], 0);
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        temp = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]), 0);
                    }
                    else if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        // This inverts the major-diameter rule above: major 3.2 and circular pitch
                        // 0.314159 give 32 − 2 = 30 teeth.
                        temp = (int)Math.Round((d[(int)ItemsEnum.MajorDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] - 2), 0);
                    }
                    else if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        temp = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.BasePitch], 0);
                    }

                    if (temp > 0)
                    {
                        d[(int)ItemsEnum.NumberOfTeeth] = temp;
                    }
                }

                // Pitch diameter is recomputed whenever a circular pitch exists. Once teeth and
                // pitch are known, a typed pitch diameter is replaced by teeth × CP / π, e.g. 30 ×
                // 0.314159 / π = 3.0.
                if (d[(int)ItemsEnum.PitchDiameter] == 0 || d[(int)ItemsEnum.CircularPitch] > 0)
                {
                    if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.BaseDiameter] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                    }
                }

                // Leave the loop unless a further pass could still find the pitch. That needs no
                // pitch yet, plus a tooth count, a pressure angle and one of pitch diameter, base
                // pitch or base diameter.
                if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] != 0
                    || !(d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    || !(d[(int)ItemsEnum.PressureAngle] > 0)
                    || !((d[(int)ItemsEnum.PitchDiameter] + d[(int)ItemsEnum.BasePitch] + d[(int)ItemsEnum.BaseDiameter]) > 0))
                {
                    break;
                }
            }
            while (j++ <= 1);

            //if minimum info not received then return
            if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0)
            {
                return false;
            }

            // Base pitch is circular pitch × cos(PA) when both are known: 0.314159 × 0.939693 =
            // 0.295213. Otherwise it is scaled from the diameters, or taken from base diameter and
            // teeth.
            if (d[(int)ItemsEnum.BasePitch] == 0)
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                }
                else if (d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter];
                }
                else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.NumberOfTeeth] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                }
            }

            // Like the pitch diameter, the base diameter is recomputed whenever a base pitch
            // exists: 0.295213 × 30 / π = 2.819078.
            if (d[(int)ItemsEnum.BaseDiameter] == 0 || d[(int)ItemsEnum.BasePitch] > 0)
            {
                if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.NumberOfTeeth] > 0)
                {
                    d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                }
                else if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.BaseDiameter] = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * d[(int)ItemsEnum.PitchDiameter];
                }
            }

            // The pitch and base items 1 to 8 go into the standard column too, because no depth
            // system changes them. A zero or unknown item leaves the previous r value in place.
            for (int i = 1; i <= 8; i++)
            {
                if (d[i] > 0)
                {
                    r[i] = d[i];
                }
            }

            // Provisional base space from a half-pitch tooth space. It is recomputed from the
            // resolved space before the method returns, and Export prints base_tuth as the Base
            // Space.
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularPitch] * 0.5 / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));

            // Sets the standard minor for each depth system, and for the spline systems the
            // standard addendum and dedendum. In this internal gear the minor lies inside the
            // pitch circle, so the addendum is subtracted: Hob with pitch diameter 3.0 and
            // circular pitch 0.314159 gives 3.0 − 0.2 = 2.8. A result inside the base circle is
            // raised to the base diameter.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter] < r[(int)ItemsEnum.BaseDiameter] ? r[(int)ItemsEnum.BaseDiameter] : r[(int)ItemsEnum.MinorDiameter];
                    break;
                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (1.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter] < r[(int)ItemsEnum.BaseDiameter] ? r[(int)ItemsEnum.BaseDiameter] : r[(int)ItemsEnum.MinorDiameter];
                    break;
                // AGMA Stub uses a 0.8 addendum factor: 3.0 − 1.6 × 0.1 = 2.84.
                case (int)DepthEnum.AGMAStub:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * 0.8 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter] < r[(int)ItemsEnum.BaseDiameter] ? r[(int)ItemsEnum.BaseDiameter] : r[(int)ItemsEnum.MinorDiameter];
                    break;
                // Combo Stub takes its depth from combo_cp instead of the gear's circular pitch.
                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter] < r[(int)ItemsEnum.BaseDiameter] ? r[(int)ItemsEnum.BaseDiameter] : r[(int)ItemsEnum.MinorDiameter];
                    break;
                // Spline systems set only addendum and dedendum here. Their standard minor and
                // major are built from these values in the second switch below.
                case (int)DepthEnum.InvSpline30FF:  //Involute Spline 30 Full Fillet 
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // Above this pitch the spline full-fillet dedendum uses the 1.8 factor, and
                    // below it the 2.0 factor. The threshold is scaled to millimetres when metric.
                    if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                    }
                    break;
                case (int)DepthEnum.Invspline30Flat1950:  //Involute Spline 30 Flat Root 1950
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // Flat root 1950 adds a fixed clearance to 1.2 pitch units: combo_cp 0.314159
                    // gives 0.12 + 0.002 = 0.122 in, and metric mode swaps in 0.0508 mm.
                    r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.002;
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.0508;
                    }
                    break;
                case (int)DepthEnum.Invspline30Flat1970:  //Involute Spline 30 Flat Root 1970
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // Flat root 1970 uses 1.35 units with no fixed clearance: 0.135 for combo_cp
                    // 0.314159.
                    r[(int)ItemsEnum.Dedendum] = (1.35 * combo_cp / Math.PI);
                    break;
                // The 37.5° spline has a short addendum of 0.8 units and a dedendum of 1.53 units
                // plus a fixed allowance. Its standard tooth space is wider than half the pitch:
                // in inch units, 0.5 × 0.314159 + 0.1 × 0.314159 / π = 0.167080.
                case (int)DepthEnum.Invspline37PA:  //Involute Spline 37.5 PA Full Fillet
                    r[(int)ItemsEnum.Addendum] = (0.8 * combo_cp / Math.PI);
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.127;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.005;
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 2.54 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                        }
                        else
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.1 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                    }
                    break;
                case (int)DepthEnum.Invspline45PA: //Involute Spline 45 PA Full Fillet
                    // The 45° spline has a 0.6 unit addendum and a 1.5 unit dedendum, 0.06 and
                    // 0.15 for combo_cp 0.314159. Its inch tooth space is 0.157080 + 0.02 =
                    // 0.177080.
                    r[(int)ItemsEnum.Addendum] = (0.6 * combo_cp / Math.PI);
                    r[(int)ItemsEnum.Dedendum] = (1.5 * combo_cp / Math.PI);
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 5.08 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                        }
                        else
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.2 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                    }
                    break;
                // Custom Standard keeps an addendum already present in r. Without one it uses one
                // pitch unit, CP/π.
                case (int)DepthEnum.CustomStandard:
                    {
                        if (r[(int)ItemsEnum.Addendum] > 0)
                        {
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                        }
                        else
                        {
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        }
                        break;
                    }
                // The ANSI module splines set addendum, dedendum and whole depth as multiples of
                // module in metric mode, or divisions of diametral pitch in inch mode. For the
                // flat root, module 2 gives 1.0, 1.5 and 2.5 mm, and DP 10 gives 0.05, 0.075 and
                // 0.125 in.
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:  //ANSI Spline MOD 30 PA Flat Root
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.ModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.DiametralPitch];
                    }
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                    }
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                    }
                    break;
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:  //ANSI Spline MOD 30 PA Full Fillet
                    if (metric == true)
                    {
                        // Full fillet 30°: 0.5, 0.9 and 1.4 units, so DP 10 gives 0.05, 0.09 and
                        // 0.14.
                        r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.9 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.ModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.9 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.DiametralPitch];
                    }
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                    }
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                    }
                    break;
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet: //ANSI Spline MOD 375 PA Full Fillet
                    if (metric == true)
                    {
                        // Full fillet 37.5°: 0.45, 0.7 and 1.15 units.
                        r[(int)ItemsEnum.Addendum] = 0.45 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.7 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.ModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.45 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.7 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.DiametralPitch];
                    }
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                    }
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                    }
                    break;
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet: //ANSI Spline MOD 45 PA Full Fillet
                    if (metric == true)
                    {
                        // Full fillet 45°: 0.4, 0.6 and 1.0 units.
                        r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.ModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.DiametralPitch];
                    }
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                    }
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                    }
                    break;
            }

            // Fallbacks for systems the switch left without a value, such as NoSelection or Shaper
            // Exact. The minor comes from the addendum, the whole depth from addendum plus
            // dedendum, and the major from the minor plus twice the whole depth.
            if (r[(int)ItemsEnum.MinorDiameter] <= 0.0)
                r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];

            if (r[(int)ItemsEnum.WholeDepth] <= 0.0)
                r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
            if (r[(int)ItemsEnum.MajorDiameter] <= 0.0)
                r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];

            // An entered addendum is turned into an entered minor (PD − 2 × addendum) and then
            // cleared. From here on only the minor counts as given, and the addendum is derived
            // from it.
            if (r1[(int)ItemsEnum.Addendum] > 0)
            {
                r1[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r1[(int)ItemsEnum.Addendum];
                r1[(int)ItemsEnum.Addendum] = 0;
            }

            // Without an entered minor, d's minor is derived from the first usable given items,
            // with the standard minor as the last resort. With one, it is used as typed and the
            // addendum follows from it: PD 3.0 and minor 2.8 give 0.1.
            if (r1[(int)ItemsEnum.MinorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * d[(int)ItemsEnum.Addendum];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2.0 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    // When only a whole depth is known, the major is taken as (teeth + 2) pitch
                    // units and the minor lies two whole depths inside it.
                    d[(int)ItemsEnum.MinorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] + 2) * d[(int)ItemsEnum.CircularPitch] / Math.PI - 2.0 * d[(int)ItemsEnum.WholeDepth];
                }
                else
                {
                    d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
                }
            }
            else
            {
                r1[(int)ItemsEnum.Addendum] = 0;
                d[(int)ItemsEnum.MinorDiameter] = r1[(int)ItemsEnum.MinorDiameter];
                d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
            }

            // A derived minor inside the base circle is raised to the base diameter in both
            // columns. An entered minor is left as typed, and Validate reports it later.
            if (d[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter] && d[(int)ItemsEnum.MinorDiameter] > 0 && r1[(int)ItemsEnum.MinorDiameter] == 0)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
            }

            // The major is derived only when it was not entered: outward from the pitch circle by
            // the dedendum, or from the minor plus twice the whole depth.
            if (r1[(int)ItemsEnum.MajorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Dedendum] > 0)
                {
                    // From a given dedendum: 3.0 + 2 × 0.11571 = 3.23142.
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.Dedendum];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2.0 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2.0 * d[(int)ItemsEnum.WholeDepth];
                }
            }

            // Sets the standard major for each depth system. Hob, Shaper and Full Fillet go depth
            // − 1 pitch units outside the pitch circle: PD 3.0 and CP 0.314159 give 3.23142, 3.25
            // and 3.267. Fine Pitch gives 3.0 + 2 × (0.12 + 0.002) = 3.244.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (depth[dep_sys] - 1.0) * 2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                    break;
                case (int)DepthEnum.AGMAStub:
                    // AGMA Stub puts the major one pitch unit out: 3.0 + 0.2 = 3.2.
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (depth[dep_sys] - 1.0) * combo_cp / Math.PI;
                    break;

                // The spline systems rebuild minor and major from the addendum and dedendum set in
                // the first switch. They also fill a missing given minor with the standard one.
                case (int)DepthEnum.InvSpline30FF:
                case (int)DepthEnum.Invspline30Flat1950:
                case (int)DepthEnum.Invspline30Flat1970:
                case (int)DepthEnum.Invspline37PA:
                case (int)DepthEnum.Invspline45PA:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                    if (d[(int)ItemsEnum.MinorDiameter] == 0)
                        d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
                    break;

                // Custom Standard and the ANSI splines use a dedendum already in r when there is
                // one. Otherwise the major is (teeth + 2) pitch units, which is the same as one
                // unit outside the pitch circle.
                case (int)DepthEnum.CustomStandard:
                    {
                        if (r[(int)ItemsEnum.Dedendum] > 0)
                        {
                            r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + (2.0 * r[(int)ItemsEnum.Dedendum]);
                        }
                        else
                        {
                            r[(int)ItemsEnum.MajorDiameter] = ((d[(int)ItemsEnum.NumberOfTeeth] + 2.0) * d[(int)ItemsEnum.CircularPitch]) / Math.PI;
                        }
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    if (r[(int)ItemsEnum.Dedendum] > 0)
                    {
                        r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + (2.0 * r[(int)ItemsEnum.Dedendum]);
                    }
                    else
                    {
                        r[(int)ItemsEnum.MajorDiameter] = ((d[(int)ItemsEnum.NumberOfTeeth] + 2.0) * d[(int)ItemsEnum.CircularPitch]) / Math.PI;
                    }
                    break;
            }

            // A given major still missing after the rules above takes the standard value.
            if (d[(int)ItemsEnum.MajorDiameter] == 0)
                d[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];

            // Makes the entered depth items consistent. With both diameters given, whole depth,
            // addendum and dedendum are dropped and recomputed from the diameters. A given major
            // drops the addendum, a given minor drops the dedendum, and a given addendum plus
            // dedendum drops the whole depth.
            if (r1[(int)ItemsEnum.MinorDiameter] > 0 && r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                r1[(int)ItemsEnum.WholeDepth] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
                r1[(int)ItemsEnum.Dedendum] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.Addendum] = 0;
                d[(int)ItemsEnum.Dedendum] = 0;
            }

            if (r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                d[(int)ItemsEnum.Addendum] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
            }

            if (r1[(int)ItemsEnum.MinorDiameter] > 0)
            {
                d[(int)ItemsEnum.Dedendum] = 0;
                r1[(int)ItemsEnum.Dedendum] = 0;
            }

            if (r1[(int)ItemsEnum.Addendum] > 0 && r1[(int)ItemsEnum.Dedendum] > 0)
            {
                r1[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
            }

            // Whole depth comes from the two diameters when both exist: major 3.23142 and minor
            // 2.8 give 0.21571.
            if (r1[(int)ItemsEnum.WholeDepth] == 0)
            {
                if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
                }
                else if (d[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.Dedendum];
                }
            }

            // The standard whole depth always follows the standard diameters. It also fills a
            // given whole depth that is still zero.
            r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
            if (d[(int)ItemsEnum.WholeDepth] == 0)
                d[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth];

            // The addendum here is measured inward, from the pitch circle to the minor.
            if (r1[(int)ItemsEnum.Addendum] == 0)
            {
                if (d[(int)ItemsEnum.MinorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    // (3.0 − 2.8) / 2 = 0.1.
                    d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum];
                }
            }

            r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;

            if (d[(int)ItemsEnum.Addendum] == 0)
                d[(int)ItemsEnum.Addendum] = r[(int)ItemsEnum.Addendum];

            // The dedendum is measured outward, from the pitch circle to the major: (3.23142 −
            // 3.0) / 2 = 0.11571.
            if (r1[(int)ItemsEnum.Dedendum] == 0)
            {
                if (d[(int)ItemsEnum.MinorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                }
                else if (d[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum];
                }
            }
            r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.PitchDiameter]) / 2.0;
            if (d[(int)ItemsEnum.Dedendum] == 0)
                d[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];


            // When any depth item was entered, r2 collects what using the standard major with the
            // given minor would produce. The whole depth (standard major − given minor) / 2 is
            // kept when it differs from either whole depth by more than the tolerance; the
            // standard major and dedendum are kept when they differ from the given ones. Example:
            // standard major 3.23142 with a given minor of 2.79 gives 0.22071.
            if (r1[(int)ItemsEnum.MinorDiameter] + r1[(int)ItemsEnum.MajorDiameter] + r1[(int)ItemsEnum.WholeDepth] +
                    r1[(int)ItemsEnum.Addendum] + r1[(int)ItemsEnum.Dedendum] > 0)
            {
                r2[(int)ItemsEnum.WholeDepth] = 0;
                temp_cs = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
                if (Math.Abs(temp_cs - r[(int)ItemsEnum.WholeDepth]) > tolerance || Math.Abs(temp_cs - d[(int)ItemsEnum.WholeDepth]) > tolerance)
                    r2[(int)ItemsEnum.WholeDepth] = temp_cs;

                // A value matching the given whole depth and smaller than the standard one is not
                // reported.
                if (Math.Abs(temp_cs - d[(int)ItemsEnum.WholeDepth]) < tolerance && temp_cs < r[(int)ItemsEnum.WholeDepth])
                    r2[(int)ItemsEnum.WholeDepth] = 0;

                r2[(int)ItemsEnum.Dedendum] = 0;
                r2[(int)ItemsEnum.MajorDiameter] = 0;
                temp_cs = 0;

                if (Math.Abs(r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) > tolerance)
                    r2[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];

                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance)
                    r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];
            }
            else
            {
                // With no depth items entered, the depth rows of r2 are cleared.
                r2[(int)ItemsEnum.MinorDiameter] = 0;
                r2[(int)ItemsEnum.MajorDiameter] = 0;
                r2[(int)ItemsEnum.WholeDepth] = 0;
                r2[(int)ItemsEnum.Dedendum] = 0;
            }

            // An r2 dedendum is dropped when the given major lies inside the pitch circle, or when
            // it exceeds the reported whole depth.
            if (d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter] || r2[(int)ItemsEnum.Dedendum] > r2[(int)ItemsEnum.WholeDepth])
                r2[(int)ItemsEnum.Dedendum] = 0;

            // Default wire size when none was entered: 1.44 pitch units for gears, 1.728 for the
            // 30° and 37.5° splines, and 1.92 for the 45° ones. With CP 0.314159 these are 0.144,
            // 0.1728 and 0.192.
            if (r1[(int)ItemsEnum.WireSize] == 0)
            {
                d[(int)ItemsEnum.WireSize] = 1.44 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                switch (dep_sys)
                {
                    case (int)DepthEnum.InvSpline30FF:
                    case (int)DepthEnum.Invspline30Flat1950:
                    case (int)DepthEnum.Invspline30Flat1970:
                    case (int)DepthEnum.Invspline37PA:
                        d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.Invspline45PA:
                        d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                    case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                    case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                        d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                        d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                }
                // The default goes into r as well, so both measurements under wires use the same
                // wire.
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            // An entered positive wire size is used in both columns.
            if (r1[(int)ItemsEnum.WireSize] > 0)
            {
                d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            // A wire size of -1 asks InternalSpurMath.opt_pin for the optimal pin, computed for
            // the given tooth space or half the circular pitch. The result replaces the -1 in r1,
            // so a later run keeps the pin instead of asking again.
            if (r1[(int)ItemsEnum.WireSize] == -1)
            {
                double t;
                if (d[(int)ItemsEnum.CircularToothSpace] == 0)
                {
                    t = d[(int)ItemsEnum.CircularPitch] / 2.0;
                }
                else
                {
                    t = d[(int)ItemsEnum.CircularToothSpace];
                }

                r1[(int)ItemsEnum.WireSize] = InternalSpurMath.opt_pin(t, d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter]);
                d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];

                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            // The standard tooth space is half the circular pitch, except for Custom Standard and
            // the 45° spline when they already have one. The 37.5° value set here is overwritten
            // just below.
            if (r[(int)ItemsEnum.CircularToothSpace] == 0 || (dep_sys != (int)DepthEnum.CustomStandard && dep_sys != (int)DepthEnum.Invspline45PA))
                r[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] / 2.0;

            // For Custom Standard and the ANSI splines, a standard space fills a given space that
            // was not entered. The >= test relies on the ANSI systems being the last DepthEnum
            // members.
            if (dep_sys == (int)DepthEnum.CustomStandard || dep_sys >= (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
            {
                if (r1[(int)ItemsEnum.CircularToothSpace] == 0 && r[(int)ItemsEnum.CircularToothSpace] > 0)
                {
                    d[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularToothSpace];
                }
            }

            // For the 37.5° and 45° splines the standard tooth space is wider than half the pitch.
            // It also becomes the given space unless one was entered.
            if (dep_sys == (int)DepthEnum.Invspline37PA)
            {
                if (metric == true)
                {
                    r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 2.54 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                }
                else
                {
                    r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.1 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                }

                d[(int)ItemsEnum.CircularToothSpace] = r1[(int)ItemsEnum.CircularToothSpace] > 0 ? r1[(int)ItemsEnum.CircularToothSpace] : r[(int)ItemsEnum.CircularToothSpace];
            }

            if (dep_sys == (int)DepthEnum.Invspline45PA)
            {
                if (metric == true)
                {
                    r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 5.08 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                }
                else
                {
                    r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.2 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                }

                d[(int)ItemsEnum.CircularToothSpace] = r1[(int)ItemsEnum.CircularToothSpace] > 0 ? r1[(int)ItemsEnum.CircularToothSpace] : r[(int)ItemsEnum.CircularToothSpace];
            }

            // With only a land at the minor entered, the tooth space is derived from it. The land
            // becomes an arc on the major diameter through asin, and that arc is carried to the
            // pitch circle by the involute at the major's pressure angle less the involute at the
            // given angle.
            if (d[(int)ItemsEnum.CircularToothWidth] + d[(int)ItemsEnum.CircularToothSpace] + d[(int)ItemsEnum.MeasureUnderWires] == 0 && d[(int)ItemsEnum.LandAtMinor] > 0)
            {
                temp_cs = d[(int)ItemsEnum.MajorDiameter] * Math.Asin(d[(int)ItemsEnum.LandAtMinor] / d[(int)ItemsEnum.MajorDiameter]);

                d[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.PitchDiameter] *
                    (temp_cs / d[(int)ItemsEnum.MajorDiameter] + GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI)
                    - GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }

            // An entered tooth width gives the space as circular pitch minus width.
            if (d[(int)ItemsEnum.CircularToothWidth] > 0 && d[(int)ItemsEnum.MeasureUnderWires] + d[(int)ItemsEnum.CircularToothSpace] == 0)
            {
                d[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothWidth];
            }

            // An entered measurement under wires overrides the others: muw2circ turns it into a
            // tooth space, and then width and land follow from that space.
            if (d[(int)ItemsEnum.MeasureUnderWires] > 0)
            {
                d[(int)ItemsEnum.CircularToothSpace] = InternalSpurMath.muw2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderWires], d[(int)ItemsEnum.WireSize]);

                // The width uses r's circular pitch, which matches d's after the pitch copy above.
                d[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothSpace];
                d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(r[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.BaseDiameter],
                    r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);
            }

            // Without a measurement, a space and land that are both missing default to a
            // half-pitch space. Width, land and the measurement under wires are then derived from
            // the space.
            if (d[(int)ItemsEnum.MeasureUnderWires] == 0)
            {
                if (d[(int)ItemsEnum.CircularToothSpace] + d[(int)ItemsEnum.LandAtMinor] == 0)
                    d[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] / 2.0;


                if (d[(int)ItemsEnum.CircularToothSpace] > 0)
                {
                    d[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothSpace];
                    d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                        d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);

                    d[(int)ItemsEnum.MeasureUnderWires] =
                        InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

                }
            }

            // The standard measurement under wires comes from the standard pitch, angle, space and
            // wire size.
            if (r1[(int)ItemsEnum.MeasureUnderWires] > 0)
            {
                r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                    r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                        r[(int)ItemsEnum.WireSize]);
            }
            else
            {
                r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                    r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                        r[(int)ItemsEnum.WireSize]);
            }


            // The standard width is pitch minus standard space. It also fills a missing given
            // width, with an entered width taking precedence.
            r[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
            if (d[(int)ItemsEnum.CircularToothWidth] == 0)
                d[(int)ItemsEnum.CircularToothWidth] = r1[(int)ItemsEnum.CircularToothWidth] > 0 ? r1[(int)ItemsEnum.CircularToothWidth] : r[(int)ItemsEnum.CircularToothWidth];

            // The standard land is recomputed only when pin_cont, the wire contact diameter, lies
            // outside the base circle.
            double pin_ctr = InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], r[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            if (pin_ctr > d[(int)ItemsEnum.BaseDiameter])
                r[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                    r[(int)ItemsEnum.MinorDiameter], r[(int)ItemsEnum.CircularToothWidth]);

            // Final base space, taken from the resolved given tooth space; this is the value
            // Export prints.
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularToothSpace] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));

            // When the given space differs from the standard, the standard dedendum is shifted by
            // half the difference divided by tan(PA). Example: standard 0.157080, given 0.167080
            // and PA 20° give −0.01 × 0.5 / 0.363970 = −0.013737, so the r2 dedendum grows by
            // 0.013737 and the major by twice that.
            if (Math.Abs(d[(int)ItemsEnum.CircularToothSpace] - r[(int)ItemsEnum.CircularToothSpace]) > tolerance)
            {
                temp_cs = (r[(int)ItemsEnum.CircularToothSpace] - d[(int)ItemsEnum.CircularToothSpace]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] - temp_cs;
                r2[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + 2.0 * r2[(int)ItemsEnum.Dedendum];
                r2[(int)ItemsEnum.WholeDepth] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
            }

            return true;
        }

        /// <summary>
        /// Sets the standard tooth space and width to half the circular pitch each, or for Shaper
        /// Exact to the shaper tooth that fig_shap stored. It then derives the standard measurement
        /// under wires and the land from them. It reads pitch, angle, teeth and wire size from d,
        /// so d must already be resolved.
        /// </summary>
        private void stdtooth()
        {
            r[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] / 2.0;
            r[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                r[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - shap_dat[(int)ShaperTitles.ShaperTooth];
                r[(int)ItemsEnum.CircularToothSpace] = shap_dat[(int)ShaperTitles.ShaperTooth];
            }

            r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            r[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                r[(int)ItemsEnum.MinorDiameter], r[(int)ItemsEnum.CircularToothWidth]);
        }

        //--------------------------------------------------
        //
        //                change calc
        //
        //--------------------------------------------------
        public void chg_calc(int item_chg)
        {
            // Propagates an edit of the item item_chg, an ItemsEnum value whose new value is
            // already in d, through d, r and r2. An impossible edit is cleared or marked -1 and
            // the method returns early. _optimal_pin is the r1 wire-size value that requests the
            // optimal pin.
            const int _optimal_pin = -1;
            // changed_pitch is set once a pitch, pressure angle or pitch diameter edit is
            // accepted; chg_Pitch_or_teeth is set once a base pitch or base diameter edit is
            // accepted. Either flag triggers the standard depth rebuild below.
            bool changed_pitch = false;
            double temp_cs;
            bool chg_Pitch_or_teeth = false;
            changed_pitch = false;
            fine = metric ? 0.0508 : 0.002;

            // A pressure angle edit keeps the base pitch and moves the circular pitch to base
            // pitch / cos(PA), then continues as a circular pitch edit. At 90° or more the cosine
            // is zero or negative, so the angle is marked -1 instead.
            if (item_chg == (int)ItemsEnum.PressureAngle)
            {
                if (d[(int)ItemsEnum.PressureAngle] >= 90.0)
                {
                    d[(int)ItemsEnum.PressureAngle] = -1;
                    return;
                }
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                item_chg = 1;
            }

            // A pitch diameter edit keeps the tooth count and continues as a circular pitch edit.
            // The diameter must stay outside the base circle; otherwise it is marked -1 and its
            // entered status is cleared.
            if (item_chg == (int)ItemsEnum.PitchDiameter)
            {
                if (d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                {
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    item_chg = 1;
                }
                else
                {
                    d[(int)ItemsEnum.PitchDiameter] = -1;
                    r1[(int)ItemsEnum.PitchDiameter] = 0;
                    return;
                }
            }

            // Circular pitch edit: diametral pitch is π/CP (times 25.4 in metric, giving teeth per
            // inch) and module is in millimetres. An inch CP of 0.314159 gives DP 10 and module
            // 2.54.
            if (item_chg == (int)ItemsEnum.CircularPitch)
            {
                d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                if (metric)
                {
                    d[(int)ItemsEnum.DiametralPitch] = d[(int)ItemsEnum.DiametralPitch] * 25.4;
                }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
                if (metric)
                {
                    d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
            }

            // Diametral pitch edit: DP 10 gives a circular pitch of 0.314159 in or 7.979645 mm,
            // and module 2.54.
            if (item_chg == (int)ItemsEnum.DiametralPitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                if (metric)
                {
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * 25.4;
                }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }

            // Module edit: module 2 gives CP 2π = 6.283185 mm in metric or 0.247400 in, and DP
            // 12.7.
            if (item_chg == (int)ItemsEnum.ModulePitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch] / 25.4;
                if (metric)
                {
                    d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch];
                }
                d[(int)ItemsEnum.DiametralPitch] = 25.4 / d[(int)ItemsEnum.ModulePitch];

            }

            // changing pitch diam...
            if (item_chg < (int)ItemsEnum.NumberOfTeeth)
            {
                // Pitch edits keep the base pitch, so the circular pitch may not fall below it. A
                // smaller value marks the edited item -1 and restores the other pitch items from
                // r.
                if (d[(int)ItemsEnum.CircularPitch] < d[(int)ItemsEnum.BasePitch])
                {
                    d[item_chg] = -1;
                    r1[item_chg] = 0;
                    for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.ModulePitch; i++)
                    {
                        if (i != item_chg)
                            d[i] = r[i];
                    }
                    return;
                }
                else
                {
                    // Otherwise the pressure angle follows from the fixed base pitch, and the
                    // pitch diameter from the teeth. For example, base pitch 0.295213 with DP 9.5
                    // (CP 0.330694) gives about 26.8° and a pitch diameter of 3.157895.
                    if (item_chg != (int)ItemsEnum.PressureAngle)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    }
                    d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    changed_pitch = true;
                }
            }

            // The other pitch-related items 1 to 6 lose their entered status, so only the edited
            // item and the tooth count remain given.
            if (item_chg != (int)ItemsEnum.NumberOfTeeth)
            {
                if (item_chg < (int)ItemsEnum.BasePitch)
                {
                    for (int i = (int)ItemsEnum.CircularPitch; i < (int)ItemsEnum.BasePitch; i++)
                    {
                        if (i != item_chg && i != (int)ItemsEnum.NumberOfTeeth)
                        {
                            r1[i] = 0;
                        }
                    }
                }
            }


            // Base pitch or base diameter edit: the pitch is kept, the other base item follows
            // from the teeth, and the pressure angle follows from base diameter over pitch
            // diameter. A base pitch above the circular pitch, or a base diameter above the pitch
            // diameter, is cleared instead.
            if (item_chg == (int)ItemsEnum.BasePitch || item_chg == (int)ItemsEnum.BaseDiameter)
            {
                if (item_chg == (int)ItemsEnum.BasePitch && d[(int)ItemsEnum.BasePitch] > d[(int)ItemsEnum.CircularPitch])
                {
                    r1[(int)ItemsEnum.BasePitch] = 0;
                    d[(int)ItemsEnum.BasePitch] = 0;
                    return;
                }

                if (item_chg == (int)ItemsEnum.BaseDiameter && d[(int)ItemsEnum.BaseDiameter] > d[(int)ItemsEnum.PitchDiameter])
                {
                    d[(int)ItemsEnum.BaseDiameter] = 0;
                    r1[(int)ItemsEnum.BaseDiameter] = 0;
                    return;
                }

                if (item_chg == (int)ItemsEnum.BasePitch)
                {
                    // Base pitch 0.295213 with 30 teeth gives a base diameter of 2.819078, and
                    // with pitch diameter 3.0 the angle is acos(0.939693) = 20°.
                    d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                }

                if (item_chg == (int)ItemsEnum.BaseDiameter)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                }
                d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]) * 180 / Math.PI;
                chg_Pitch_or_teeth = true;
            }

            // For edits of items 1 to 8, the standard column takes over the new pitch and base
            // values.
            if (item_chg < (int)ItemsEnum.BaseDiameter + 1)
            {
                for (int i = 1; i <= 8; i++)
                {
                    r[i] = d[i];
                }
            }

            // After an accepted pitch or base edit, the standard addendum, dedendum, minor and
            // major are rebuilt for the depth system.
            if (chg_Pitch_or_teeth || changed_pitch)
            {
                switch (dep_sys)
                {
                    // The spline addendum and dedendum are refreshed first, because the spline
                    // minor below is built from the addendum.
                    case (int)DepthEnum.InvSpline30FF:  //Involute Spline 30 Full Fillet
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                        }
                        break;
                    case (int)DepthEnum.Invspline30Flat1950:  //Involute Spline 30 Flat Root 1950
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.002;
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.0508;
                        }
                        break;
                    case (int)DepthEnum.Invspline30Flat1970:    //Involute Spline 30 Flat Root 1970
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = (1.35 * combo_cp / Math.PI);
                        break;
                    case (int)DepthEnum.Invspline37PA:
                        r[(int)ItemsEnum.Addendum] = (0.8 * combo_cp / Math.PI);
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.127;
                        }
                        else
                        {
                            r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.005;
                        }
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric == true)
                            {
                                r[(int)ItemsEnum.CircularToothSpace] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.CircularToothSpace] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                    case (int)DepthEnum.Invspline45PA:
                        r[(int)ItemsEnum.Addendum] = (0.6 * combo_cp / Math.PI);
                        r[(int)ItemsEnum.Dedendum] = (1.5 * combo_cp / Math.PI);
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric == true)
                            {
                                r[(int)ItemsEnum.CircularToothSpace] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.CircularToothSpace] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                }

                // Standard minor: (teeth − 2) pitch units equals PD − 2 × CP/π, e.g. (30 − 2) ×
                // 0.1 = 2.8. AGMA Stub subtracts 1.6 units instead.
                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                    case (int)DepthEnum.FinePitch:
                        r[(int)ItemsEnum.MinorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] - 2.0) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.AGMAStub:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 1.6 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.ComboStub:
                        r[(int)ItemsEnum.MinorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] - 2.0) * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.InvSpline30FF:
                    case (int)DepthEnum.Invspline30Flat1950:
                    case (int)DepthEnum.Invspline30Flat1970:
                    case (int)DepthEnum.Invspline37PA:
                    case (int)DepthEnum.Invspline45PA:
                        // On this edit path the spline minor is taken from the addendum, as
                        // entrcalc does.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                        break;

                    case (int)DepthEnum.ShaperExact:
                        // For Shaper Exact, the distance removed from the pitch diameter is shaper
                        // teeth × CP/π less the shaper minor.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI - shap_dat[(int)ShaperTitles.Minor]);
                        if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                        {
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        }
                        break;
                }

                // A standard minor inside the base circle is raised to the base diameter.
                if (r[(int)ItemsEnum.MinorDiameter] < r[(int)ItemsEnum.BaseDiameter])
                {
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.BaseDiameter];
                }

                // Standard major for the depth system. The spline systems here use one combo_cp
                // unit outside the pitch circle, and Shaper Exact adds the shaper major less
                // shaper teeth × CP/π.
                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (depth[dep_sys] - 1.0) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.FinePitch:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                        break;
                    case (int)DepthEnum.AGMAStub:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.ComboStub:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (depth[dep_sys] - 1.0) * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.InvSpline30FF:
                    case (int)DepthEnum.Invspline30Flat1950:
                    case (int)DepthEnum.Invspline30Flat1970:
                    case (int)DepthEnum.Invspline37PA:
                    case (int)DepthEnum.Invspline45PA:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.ShaperExact:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (shap_dat[(int)ShaperTitles.Major] - shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        break;
                }

                // A pitch change rederives the standard whole depth, dedendum and addendum from
                // the new diameters.
                if (changed_pitch)
                {
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                    r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                }

                // The base space follows a base edit, using the current given tooth space.
                if (chg_Pitch_or_teeth)
                {
                    base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularToothSpace] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                }
            }

            // A minor edit, or a new pitch, rederives addendum and whole depth in d. The land is
            // recomputed here only for a direct minor edit.
            if (item_chg == (int)ItemsEnum.MinorDiameter || changed_pitch)
            {
                d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                if (!changed_pitch)
                    d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);
            }

            // A major edit, or a new pitch, rederives the dedendum and whole depth from the
            // diameters.
            if (item_chg == (int)ItemsEnum.MajorDiameter || changed_pitch)
            {
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) * 0.5;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
            }

            // A whole depth edit keeps the minor and moves the major outward, and the dedendum
            // follows. Both lose their entered status in r1.
            if (item_chg == (int)ItemsEnum.WholeDepth)
            {
                d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2.0 * d[(int)ItemsEnum.WholeDepth];
                r1[(int)ItemsEnum.MajorDiameter] = 0;
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) * 0.5;
                r1[(int)ItemsEnum.Dedendum] = 0;
            }

            // An addendum edit moves the minor to PD − 2 × addendum, e.g. 3.0 − 0.2 = 2.8 for an
            // addendum of 0.1. The whole depth and the land follow.
            if (item_chg == (int)ItemsEnum.Addendum)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * d[(int)ItemsEnum.Addendum];
                r1[(int)ItemsEnum.MinorDiameter] = 0;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                r1[(int)ItemsEnum.WholeDepth] = 0;
                if (!changed_pitch)
                {
                    d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                    d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);
                }
            }

            // A dedendum edit moves the major to PD + 2 × dedendum, and the whole depth follows.
            if (item_chg == (int)ItemsEnum.Dedendum)
            {
                d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.Dedendum];
                r1[(int)ItemsEnum.MajorDiameter] = 0;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                r1[(int)ItemsEnum.WholeDepth] = 0;
            }

            // Land edit: land2tuth turns the land at the minor into a tooth width, and the space
            // and measurement under wires follow from it.
            if (item_chg == (int)ItemsEnum.LandAtMinor)
            {
                d[(int)ItemsEnum.CircularToothWidth] = InternalSpurMath.land2tuth(d[(int)ItemsEnum.LandAtMinor], d[(int)ItemsEnum.MinorDiameter],
                    (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.PitchDiameter]);
                d[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothWidth];

                d[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch],
                    d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularToothSpace],
                        d[(int)ItemsEnum.WireSize]);
            }

            // Width, space and measurement under wires describe one tooth size. Editing one
            // derives the other two and the land, and clears the entered status of the other two
            // in r1.
            if (item_chg == (int)ItemsEnum.CircularToothWidth)
            {
                d[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothWidth];

                d[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch],
                    d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularToothSpace],
                        d[(int)ItemsEnum.WireSize]);

                d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                    d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);

                r1[(int)ItemsEnum.CircularToothSpace] = 0;
                r1[(int)ItemsEnum.MeasureUnderWires] = 0;
            }

            // A space edit derives width, measurement and land the same way.
            if (item_chg == (int)ItemsEnum.CircularToothSpace)
            {
                d[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothSpace];

                d[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch],
                    d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularToothSpace],
                        d[(int)ItemsEnum.WireSize]);

                d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                    d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);

                r1[(int)ItemsEnum.CircularToothWidth] = 0;
                r1[(int)ItemsEnum.MeasureUnderWires] = 0;
            }

            // A measurement edit goes back through muw2circ to the space, then to width and land.
            if (item_chg == (int)ItemsEnum.MeasureUnderWires)
            {
                d[(int)ItemsEnum.CircularToothSpace] = InternalSpurMath.muw2circ(d[(int)ItemsEnum.CircularPitch],
                    d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderWires],
                        d[(int)ItemsEnum.WireSize]);

                d[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothSpace];

                d[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter],
                    d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.CircularToothWidth]);

                r1[(int)ItemsEnum.CircularToothWidth] = 0;
                r1[(int)ItemsEnum.CircularToothSpace] = 0;
            }

            // Edits of items 14 to 17 (land, width, space, measurement) refresh the base space
            // when a space exists.
            if (item_chg > (int)ItemsEnum.Dedendum && item_chg < (int)ItemsEnum.WireSize && d[(int)ItemsEnum.CircularToothSpace] > 0)
            {
                base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularToothSpace] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }

            // r2 compares the standard major with the given minor as entrcalc does. Shaper Exact
            // fills r2 from the shaper further down instead.
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                r2[(int)ItemsEnum.WholeDepth] = 0;
                temp_cs = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;

                if (Math.Abs(temp_cs - r[(int)ItemsEnum.WholeDepth]) > tolerance || Math.Abs(temp_cs - d[(int)ItemsEnum.WholeDepth]) > tolerance)
                {
                    r2[(int)ItemsEnum.WholeDepth] = temp_cs;
                }

                if (temp_cs == d[(int)ItemsEnum.WholeDepth] && temp_cs < r[(int)ItemsEnum.WholeDepth])
                {
                    r2[(int)ItemsEnum.WholeDepth] = 0;
                }

                r2[(int)ItemsEnum.Dedendum] = 0;
                r2[(int)ItemsEnum.MajorDiameter] = 0;
                if (Math.Abs(r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) > tolerance)
                    r2[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];

                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance)
                    r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];
            }

            // After a pitch change the tooth space is recovered from the unchanged measurement
            // under wires. The measured size therefore stays fixed while space and width follow
            // the new pitch, and then the standard tooth is rebuilt.
            if (changed_pitch)
            {
                d[(int)ItemsEnum.CircularToothSpace] = InternalSpurMath.muw2circ(d[(int)ItemsEnum.CircularPitch],
                    d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderWires],
                        d[(int)ItemsEnum.WireSize]);
                d[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularToothSpace];
                stdtooth();
            }

            // Shaper Exact with a valid angle: fig_shap returns the major the shaper produces,
            // which becomes r2's major, and r2's dedendum and whole depth are measured from it.
            // Then the standard tooth is rebuilt and the clearance or interference is computed.
            if (dep_sys == (int)DepthEnum.ShaperExact && d[(int)ItemsEnum.PressureAngle] > 0)
            {
                double major = 0;
                fig_shap(shaperData, ref major, ref r[(int)ItemsEnum.Addendum], ref r[(int)ItemsEnum.CircularToothSpace]);
                r2[(int)ItemsEnum.MajorDiameter] = major;

                // A standard minor inside the base circle is raised to it, and the addendum is
                // recomputed to match.
                if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                {
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                    // This is (PD - minor)/2, the addendum measured inward from the pitch
                    // circle.
                    r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                }

                r2[(int)ItemsEnum.Dedendum] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                r2[(int)ItemsEnum.WholeDepth] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;

                stdtooth();
                r[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
                clr_intr = intrfere();
                shap_dat[(int)ShaperTitles.Clearance] = clr_intr;
            }

            if (r2[(int)ItemsEnum.Dedendum] > r2[(int)ItemsEnum.WholeDepth])
                r2[(int)ItemsEnum.Dedendum] = 0;

            temp_cs = 0;

            // Outside Shaper Exact, a width, space or measurement edit, or any pitch or base
            // change, forces the r2 shift below even when the two spaces agree.
            int[] items = { (int)ItemsEnum.CircularToothWidth, (int)ItemsEnum.CircularToothSpace, (int)ItemsEnum.MeasureUnderWires };
            bool chg_land = (dep_sys != (int)DepthEnum.ShaperExact && (items.Contains(item_chg) || chg_Pitch_or_teeth || changed_pitch));

            // Because && binds tighter than ||, chg_land alone is enough to enter. The shift is
            // the same as in entrcalc: half the space difference divided by tan(PA).
            if (Math.Abs(d[(int)ItemsEnum.CircularToothSpace] - r[(int)ItemsEnum.CircularToothSpace]) > tolerance && dep_sys != (int)DepthEnum.ShaperExact || chg_land)
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                    temp_cs = (r[(int)ItemsEnum.CircularToothSpace] - d[(int)ItemsEnum.CircularToothSpace]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);

                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] - temp_cs;
                r2[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + (2.0 * r2[(int)ItemsEnum.Dedendum]);
                r2[(int)ItemsEnum.WholeDepth] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
            }

            // An r2 major within tolerance of the given major is not a difference, so the three r2
            // depth figures are cleared.
            if (Math.Abs(r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) < tolerance)
            {
                r2[(int)ItemsEnum.MajorDiameter] = 0;
                r2[(int)ItemsEnum.Dedendum] = 0;
                r2[(int)ItemsEnum.WholeDepth] = 0;
            }

            // Wire size edit: an r1 value of 0 restores the default for the depth system, -1 asks
            // for the optimal pin, and a positive value is used as typed. r1 is then cleared and
            // both measurements are recomputed with the new wire.
            if (item_chg == (int)ItemsEnum.WireSize)
            {
                if (r1[(int)ItemsEnum.WireSize] == 0)
                {
                    if (dep_sys < (int)DepthEnum.InvSpline30FF)
                    {
                        d[(int)ItemsEnum.WireSize] = 1.44 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }

                    switch (dep_sys)
                    {
                        case (int)DepthEnum.InvSpline30FF:
                        case (int)DepthEnum.Invspline30Flat1950:
                        case (int)DepthEnum.Invspline30Flat1970:
                        case (int)DepthEnum.Invspline37PA:
                            d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.Invspline45PA:
                            d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                        case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                        case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                            d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                            d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                    }

                }

                // The optimal pin is sized for the given tooth space.
                if (r1[(int)ItemsEnum.WireSize] == _optimal_pin)
                {
                    d[(int)ItemsEnum.WireSize] = InternalSpurMath.opt_pin(d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter]);
                }

                if (r1[(int)ItemsEnum.WireSize] > 0)
                {
                    d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                }
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
                r1[(int)ItemsEnum.WireSize] = 0;

                r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace], r[(int)ItemsEnum.WireSize]);
            }

            // A wire edit or a base edit keeps the given tooth space and recomputes the given
            // measurement under wires.
            if (item_chg == (int)ItemsEnum.WireSize || chg_Pitch_or_teeth)
            {
                d[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);
            }


        }

        /// <summary>
        /// change tooth/land depth to standard system
        /// </summary>
        public void ChangeDepth()
        {
            // Rebuilds the standard column after a change of depth system without touching d, then
            // refills r2 with the differences between given and standard values. r2 is cleared
            // first so figures from the previous system do not linger.
            double temp_cs;
            int j;
            for (j = 0; j < 19; j++)
            {
                r2[j] = 0;
            }
            switch (dep_sys)
            {
                // Hob, Shaper and Full Fillet use a one-unit addendum inside, a dedendum of depth
                // − 1 units outside, and a half-pitch tooth. Hob with CP 0.314159 and PD 3.0 gives
                // addendum 0.1, minor 2.8, dedendum 0.11571, whole depth 0.21571 and major
                // 3.23142.
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];

                    // A minor inside the base circle is raised to it, and the addendum is
                    // shortened to match.
                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    }

                    r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1.0) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (2.0 * r[(int)ItemsEnum.Dedendum]);
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                // Fine Pitch builds the major from 1.2 units plus the fine allowance, 3.0 + 2 ×
                // (0.12 + 0.002) = 3.244, which gives a dedendum of 0.122.
                case (int)DepthEnum.FinePitch:
                    fine = metric ? 0.0508 : 0.002;
                    r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                    r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];

                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    }
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);

                    break;
                // AGMA Stub uses a 0.8 unit addendum and a one unit dedendum: minor 2.84, major
                // 3.2 and whole depth 0.18.
                case (int)DepthEnum.AGMAStub:
                    r[(int)ItemsEnum.Addendum] = 0.8 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];

                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    }

                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                // Combo Stub puts the minor one combo_cp unit inside and the major 1.25 units
                // outside the pitch circle. Addendum and dedendum follow from those diameters.
                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * (depth[dep_sys] - 1.0) * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * combo_cp / Math.PI;

                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                    }

                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                    break;
                // Shaper Exact: fig_shap writes the produced major into r2 and a new tooth into
                // r's space. A non-positive space restores the previous one.
                case (int)DepthEnum.ShaperExact:
                    temp_cs = r[(int)ItemsEnum.CircularToothSpace];
                    fig_shap(shaperData, ref r2[(int)ItemsEnum.MajorDiameter], ref r[(int)ItemsEnum.Addendum], ref r[(int)ItemsEnum.CircularToothSpace]);

                    if (r[(int)ItemsEnum.CircularToothSpace] <= 0)
                        r[(int)ItemsEnum.CircularToothSpace] = temp_cs;

                    r[(int)ItemsEnum.CircularToothWidth] = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
                    // Addendum and dedendum come from the shaper's minor and major measured
                    // against shaper teeth × CP/π, each halved.
                    r[(int)ItemsEnum.Addendum] = (shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI - shap_dat[(int)ShaperTitles.Minor]) / 2.0;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (2.0 * r[(int)ItemsEnum.Addendum]);
                    r[(int)ItemsEnum.Dedendum] = (shap_dat[(int)ShaperTitles.Major] - shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI) / 2.0;

                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    }

                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];

                    // With shaper major and teeth known, the standard major is rebuilt from the
                    // dedendum, r2's dedendum and whole depth come from the produced major, and
                    // the clearance or interference is computed.
                    if (shap_dat[(int)ShaperTitles.Major] > 0 && shap_dat[(int)ShaperTitles.NumberTeeth] > 0)
                    {
                        r[(int)ItemsEnum.Dedendum] = (shap_dat[(int)ShaperTitles.Major] - shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI) / 2.0;
                        r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.Dedendum] * 2.0 + d[(int)ItemsEnum.PitchDiameter];
                        if (r2[(int)ItemsEnum.MajorDiameter] > 0)
                        {
                            r2[(int)ItemsEnum.Dedendum] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                            r2[(int)ItemsEnum.WholeDepth] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
                        }
                        r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                        clr_intr = intrfere();
                        shap_dat[(int)ShaperTitles.Clearance] = clr_intr;
                    }

                    // The shaper tooth then sets the standard space, width, measurement and land.
                    stdtooth();
                    break;
                // Custom Standard keeps an addendum or dedendum already in r. It fills a missing
                // addendum with one unit and a missing dedendum with depth − 1 units, which is
                // 1.1571 from the table entry 2.1571.
                case (int)DepthEnum.CustomStandard:
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    }

                    if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    }

                    if (r[(int)ItemsEnum.Dedendum] > 0)
                    {
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1.0) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                    }

                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    if (r[(int)ItemsEnum.CircularToothSpace] == 0)
                    {
                        r[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] / 2.0;
                    }

                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);

                    break;
                // Involute splines take addendum and dedendum from combo_cp. The major is the
                // minor plus twice the whole depth, which is the same as PD + 2 × dedendum.
                case (int)DepthEnum.InvSpline30FF:  //Involute Spline 30 Full Fillet
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];
                    break;
                case (int)DepthEnum.Invspline30Flat1950:  //Involute Spline 30 Flat Root 1950
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.002;
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.2 * combo_cp / Math.PI) + 0.0508;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];
                    break;
                case (int)DepthEnum.Invspline30Flat1970:  //Involute Spline 30 Flat Root 1970
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = (1.35 * combo_cp / Math.PI);
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];
                    break;
                // The 37.5° and 45° splines also reset the standard tooth space, width and
                // measurement, because their space is not half the pitch.
                case (int)DepthEnum.Invspline37PA:  //Involute Spline 37.5 PA Full Fillet
                    r[(int)ItemsEnum.Addendum] = (0.8 * combo_cp / Math.PI);
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.127;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = (1.53 * combo_cp / Math.PI) + 0.005;
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 2.54 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                        }
                        else
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.1 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;

                case (int)DepthEnum.Invspline45PA:  //Involute Spline 45 PA Full Fillet
                    r[(int)ItemsEnum.Addendum] = (0.6 * combo_cp / Math.PI);
                    r[(int)ItemsEnum.Dedendum] = (1.5 * combo_cp / Math.PI);
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 5.08 * r[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                        }
                        else
                        {
                            r[(int)ItemsEnum.CircularToothSpace] = 0.5 * r[(int)ItemsEnum.CircularPitch] + 0.2 * r[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = 2.0 * r[(int)ItemsEnum.WholeDepth] + r[(int)ItemsEnum.MinorDiameter];
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace];
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                // The ANSI module splines take all three depths from module or diametral pitch, as
                // in entrcalc, and keep a half-pitch tooth.
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:  //ANSI Spline MOD 30 PA Flat Root
                    if (metric == true)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 * r[(int)ItemsEnum.ModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.ModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 / r[(int)ItemsEnum.DiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.DiametralPitch];
                    }
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:  //ANSI Spline MOD 30 PA Full Fillet
                    // The full fillet variants set the depths only when the standard circular
                    // pitch is positive; otherwise the previous depths stay.
                    if (r[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.9 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.9 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:  //ANSI Spline MOD 375 PA Full Fillet
                    if (r[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.45 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.7 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.45 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.7 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:  //ANSI Spline MOD 45 PA Full Fillet
                    if (r[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        if (metric == true)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    r[(int)ItemsEnum.CircularToothWidth] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.CircularToothSpace] = r[(int)ItemsEnum.CircularPitch] / 2.0;
                    r[(int)ItemsEnum.MeasureUnderWires] = InternalSpurMath.circ2muw(r[(int)ItemsEnum.CircularPitch],
                        r[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularToothSpace],
                            r[(int)ItemsEnum.WireSize]);
                    break;
            }

            // Systems before Combo Stub in DepthEnum get a half-pitch standard space. This depends
            // on the enum order.
            if (dep_sys < (int)DepthEnum.ComboStub)
            {
                r[(int)ItemsEnum.CircularToothSpace] = d[(int)ItemsEnum.CircularPitch] / 2.0;
            }


            // Outside Shaper Exact, a standard major that differs from the given one is reported
            // in r2, together with its whole depth against the given minor and its dedendum.
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (Math.Abs(d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MajorDiameter]) > tolerance)
                {
                    r2[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];
                    r2[(int)ItemsEnum.WholeDepth] = r2[(int)ItemsEnum.MajorDiameter] > 0 ? (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0 : r[(int)ItemsEnum.WholeDepth];
                    r2[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2.0;
                }
            }

            temp_cs = 0;

            // The same dedendum shift as in entrcalc, applied when the given and standard spaces
            // differ.
            if (Math.Abs(d[(int)ItemsEnum.CircularToothSpace] - r[(int)ItemsEnum.CircularToothSpace]) > tolerance && dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                    temp_cs = (r[(int)ItemsEnum.CircularToothSpace] - d[(int)ItemsEnum.CircularToothSpace]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] - temp_cs;
                r2[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r2[(int)ItemsEnum.Dedendum];
                r2[(int)ItemsEnum.WholeDepth] = (r2[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2.0;
            }

            // The standard land comes from the standard diameters and tooth width.
            r[(int)ItemsEnum.LandAtMinor] = InternalSpurMath.get_land(r[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.BaseDiameter],
                r[(int)ItemsEnum.MinorDiameter], r[(int)ItemsEnum.CircularToothWidth]);
        }

        //-------------------------------------
        //
        //             ucut_tif
        //
        //-------------------------------------
        public double ucut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
        {
            // Iterates on a radius i1, starting at half the given major, until the angle error
            // diff is within e, and returns twice the resulting radius kk. It returns -4 when the
            // tip radius leaves no room on the cutter flank. It returns -3 when i1 falls to
            // minor/2 + tip_r, or after 10000 passes, without converging. tif_diam calls it when
            // the undercut test holds.
            double c1, c2, c3 = 0, c4 = 0, a1, i1, u1, stoprr, accrr, xi, kk, rir, temp_tif, diff;
            double rollang;
            // The convergence tolerance on the angle error is 5e-7, tightened to 1e-8 in metric
            // mode.
            double a, e = 0.0000005, b = 0, clrlftx = 0;
            a1 = pd / 2.0;
            b = a1 * GearMath.Cosine(pa);
            xi = minor / 2.0;

            if (metric)
                e = 0.00000001;

            // ShaperExact Data.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                // For Shaper Exact, the pitch radius and base radius come from the shaper's pitch
                // diameter and generated angle rather than the gear's. c4 is the shaper tooth
                // taken from its wire or span measurement, and pi_overn is reset from the gear's
                // tooth count.
                clrlftx = shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                a1 = shap_dat[(int)ShaperTitles.ShaperPitchDiam] / 2;
                b = a1 * Math.Cos(shap_dat[(int)ShaperTitles.GeneratedPA] * Math.PI / 180);
                c3 = GearMath.arccos(clrlftx * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / shap_dat[(int)ShaperTitles.Major]);
                c2 = Math.PI / shap_dat[(int)ShaperTitles.GeneratedDP];
                if (metric)
                    c2 *= 25.4;

                if (shap_dat[(int)ShaperTitles.PinOrSpan] == 1)
                    c4 = InternalSpurMath.mow2circ(c2, shap_dat[(int)ShaperTitles.GeneratedPA], (int)shap_dat[(int)ShaperTitles.NumberTeeth], shap_dat[(int)ShaperTitles.Measure], shap_dat[(int)ShaperTitles.PinOrSpanMeasure]);
                else
                    c4 = InternalSpurMath.span2circ(c2, shap_dat[(int)ShaperTitles.GeneratedPA], (int)shap_dat[(int)ShaperTitles.NumberTeeth], shap_dat[(int)ShaperTitles.Measure], (int)shap_dat[(int)ShaperTitles.PinOrSpanMeasure]);

                clrlftx = c2 * shap_dat[(int)ShaperTitles.NumberTeeth] / Math.PI;
                pi_overn = Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
            }

            double arom;
            // arom is the pitch less the tooth space and less the flank rise over the addendum.
            // Half of it must still cover tip_r × tan((90 − PA)/2); a negative remainder returns
            // -4.
            arom = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace] - (pd - r[(int)ItemsEnum.MinorDiameter]) * Math.Tan(pa * Math.PI / 180);
            a = arom / 2.0 - tip_r * Math.Tan((90 - pa) / 2 * Math.PI / 180);
            if (a < 0.0)
                return -4;

            c1 = a / a1;

            if (dep_sys == (int)DepthEnum.ShaperExact)
                c1 = shap_dat[(int)ShaperTitles.NumberTeeth] / d[(int)ItemsEnum.NumberOfTeeth] * (c4 / clrlftx + GearMath.Involute(shap_dat[(int)ShaperTitles.GeneratedPA]) - GearMath.Involute(c3));
            
            // u1 is the space angle at the pitch circle in involute terms, space/PD + inv(PA).
            // Each pass compares it against the involute at the current radius.
            u1 = d[(int)ItemsEnum.CircularToothSpace] / pd + GearMath.Involute(pa);

            int i4;

            i4 = 1;
            i1 = d[(int)ItemsEnum.MajorDiameter] / 2.0;

            temp_tif = b;

            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                i1 = d[(int)ItemsEnum.MajorDiameter] / 2;
                temp_tif = d[(int)ItemsEnum.BaseDiameter] / 2;
            }

            // Each pass finds the roll angle of the rounded tip at radius i1, adds the involute
            // angle at kk, and compares the total with π/teeth.
            do
            {
                rir = Math.Sqrt(Math.Abs(i1 * i1 - (xi + tip_r) * (xi + tip_r)));

                stoprr = Math.Atan(rir / (xi + tip_r)) - rir / a1;
                accrr = Math.Atan((a1 * (xi + tip_r) - i1 * i1) / (a1 * rir)) * 180 / Math.PI;
                if ((xi + tip_r > temp_tif))
                {
                    stoprr = -stoprr;
                    accrr = -accrr;
                }

                kk = Math.Sqrt(i1 * i1 + tip_r * tip_r - 2 * i1 * tip_r * GearMath.Sine(accrr));
                rollang = stoprr + Math.Asin(tip_r * GearMath.Cosine(accrr) / kk);
                // For Shaper Exact, the roll angle instead comes from the triangle of shaper
                // radius, meshed center distance and i1 by the law of cosines, less the turn of
                // the gear in the tooth ratio.
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    double temp_c1;

                    temp_c1 = (Math.Pow(shap_dat[(int)ShaperTitles.Major] / 2.0, 2) + Math.Pow(shap_dat[(int)ShaperTitles.MeshedCenterDist], 2) - Math.Pow(i1, 2)) / (shap_dat[(int)ShaperTitles.Major] * shap_dat[(int)ShaperTitles.MeshedCenterDist]);

                    temp_c1 = GearMath.arccos(temp_c1);
                    rollang = GearMath.arcsin(shap_dat[(int)ShaperTitles.Major] / 2.0 * GearMath.Sine(temp_c1) / i1) * Math.PI / 180 - shap_dat[(int)ShaperTitles.NumberTeeth] / d[(int)ItemsEnum.NumberOfTeeth] * (temp_c1 * Math.PI / 180);
                }
                a = c1 + rollang;

                // At or inside the base radius there is no involute, so its angle is taken as
                // zero.
                if (temp_tif > kk)
                    c2 = 0;
                else
                    c2 = Math.Acos(temp_tif / kk) * 180 / Math.PI;

                c3 = u1 - GearMath.Involute(c2);

                diff = a + c3 - pi_overn;

                if (Math.Abs(diff) < e)
                    return 2 * kk;

                // The radius is corrected in proportion to the error: i1 of 1.6 with diff 0.01
                // becomes 1.608.
                i1 = i1 + i1 * diff / 2;

                i4 = i4 + 1;
            }
            while (i4 < 10000 && i1 > (xi + tip_r));

            if (i4 > 10000)
            {
                return -2;
            }

            return -3;
        }

        //---------------------------------
        //
        //        tif_diam
        //
        //---------------------------------
        public double tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
        {
            // Computes the TIF diameter for Shaper Exact only; any other system returns -1 at
            // once. It tests whether the tip, rounded by tip_rad, reaches past the undercut limit.
            // If so, u_cut is set and ucut_tif iterates; if not, tif comes from a closed form.
            // tiprmax receives the largest tip radius from get_max_tiprad.
            double tempa;

            if (dep_sys != (int)DepthEnum.ShaperExact)
                return -1.0;

            // The largest tip radius depends on the given pitch, the standard space, the standard
            // minor and the angle.
            tiprmax = InternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularToothSpace], pd, r[(int)ItemsEnum.MinorDiameter], pa);

            if (dep_sys == (int)DepthEnum.InvSpline30FF || dep_sys == (int)DepthEnum.Invspline37PA || dep_sys == (int)DepthEnum.Invspline45PA || dep_sys == (int)DepthEnum.FullFillet)
                tip_rad = tiprmax;
            else
                tip_rad = 0.0;

            // Undercut test: PD/2 × cos²(PA), less the tip's rise tip_rad × (1 − sin PA), against
            // PD/2 − dedendum. With PD 3.0, PA 20° and no tip radius the left side is 1.324533, so
            // any dedendum above 0.175467 takes the undercut path.
            tempa = pd / 2.0 * GearMath.Sqr(GearMath.Cosine(pa)) - tip_rad * (1 - GearMath.Sine(pa));

            if (tempa > pd / 2.0 - dedendum)
            {
                u_cut = true;
                double c4;
                // The undercut iteration starts from r2's minor when one is set, and from the
                // given minor otherwise.
                if (r2[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    c4 = r2[(int)ItemsEnum.MinorDiameter];
                }
                else
                {
                    c4 = d[(int)ItemsEnum.MinorDiameter];
                }
                tif = ucut_tif(d[(int)ItemsEnum.MajorDiameter], c4, tip_rad, pd, pa, Math.PI / d[(int)ItemsEnum.NumberOfTeeth]);
            }
            else
            {
                u_cut = false;
                // Closed form: the radius from the flank height over tan(PA) and the radius at the
                // dedendum line. With PD 3.0, dedendum 0.1, PA 20° and no tip radius: 2 ×
                // √(0.274748² + 1.4²) = 2.853410.
                tif = 2.0 * Math.Sqrt(GearMath.Sqr((dedendum - tip_rad * (1 - GearMath.Sine(pa))) / GearMath.Tangent(pa)) + GearMath.Sqr(pd / 2.0 - dedendum + tip_rad * (1 - GearMath.Sine(pa))));
            }

            // A tip radius larger than the room left on the flank overrides the result with -4,
            // the same code ucut_tif returns.
            if ((d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularToothSpace] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa)) / 2.0 < tip_rad * GearMath.Tangent((90 - pa) / 2))
                tif = -4;


            return tif;
        }

        public void Convert()
        {
            // Switches units in place. When metric, lengths are multiplied by this factor to give
            // inches; otherwise they are multiplied by 25.4 to give millimetres. The metric flag
            // flips at the end, so each call reverses the previous one.
            var conversion = metric ? 0.03937007874015748 : 25.4;

            // all the lengths to convert if need to
            for (int i = (int)ItemsEnum.PitchDiameter; i <= (int)ItemsEnum.WireSize; i++)
            {
                // Items 6 to 18 are lengths in all four arrays. The tooth count (5) and the
                // pressure angle (4) stay as they are.
                d[i] = d[i] * conversion;
                r[i] = r[i] * conversion;
                r2[i] = r2[i] * conversion;
                r1[i] = r1[i] * conversion;
            }
            // Circular pitch is a length too. Diametral pitch and module are not scaled, because
            // both modes already store diametral pitch per inch and module in millimetres.
            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * conversion;
            r1[(int)ItemsEnum.CircularPitch] = r1[(int)ItemsEnum.CircularPitch] * conversion;
            r[(int)ItemsEnum.CircularPitch] = r[(int)ItemsEnum.CircularPitch] * conversion;
            r2[(int)ItemsEnum.CircularPitch] = r2[(int)ItemsEnum.CircularPitch] * conversion;

            // Shaper lengths are scaled. Tooth counts, the pin/span flag and the generated DP and
            // PA are not. The wire/span slot is scaled only for a wire size, because for a span it
            // holds a tooth count.
            for (int i = 1; i <= 13; i++)
            {
                switch (i)
                {
                    case (int)ShaperTitles.Major:
                    case (int)ShaperTitles.Minor:
                    case (int)ShaperTitles.PinOrSpanMeasure:
                    case (int)ShaperTitles.Measure:
                    case (int)ShaperTitles.ShaperTooth:
                    case (int)ShaperTitles.ShaperPitchDiam:
                    case (int)ShaperTitles.MeshedCenterDist:
                    case (int)ShaperTitles.TIFDiam:
                    case (int)ShaperTitles.Clearance:
                        if (i == (int)ShaperTitles.PinOrSpanMeasure)
                        {
                            if (shaperData.Span == false)
                                shap_dat[i] *= conversion;
                        }
                        else
                        {
                            shap_dat[i] *= conversion;
                        }
                        break;
                }
            }
            // combo_cp is a pitch length and is scaled with the others.
            combo_cp *= conversion;

            metric = !metric;
        }
        //---------------------
        //
        //      setShaperArrayFromShaperData
        //
        //---------------------
        void setShaperArrayFromShaperData(ShaperData shaper)
        {
            // Copies the shaper description into shap_dat. PinOrSpan records 1 for a wire
            // measurement and 2 for a span, and later code tests it against 1.
            shap_dat[(int)ShaperTitles.NumberTeeth] = shaper.Teeth;
            shap_dat[(int)ShaperTitles.Major] = shaper.Major;
            shap_dat[(int)ShaperTitles.Minor] = shaper.Minor;
            shap_dat[(int)ShaperTitles.PinOrSpanMeasure] = shaper.Wires;
            shap_dat[(int)ShaperTitles.Measure] = shaper.Measure;
            if (shaper.Span == true)
            {
                shap_dat[(int)ShaperTitles.PinOrSpan] = 2;
            }
            else
            {
                shap_dat[(int)ShaperTitles.PinOrSpan] = 1;
            }
        }

        public double intrfere()
        {
            // Steps along the contact between shaper tip and gear near the minor and returns the
            // smallest value found of k = sin(c6) × pa1/2 − sin(c9) × major/2. The two angles
            // advance together in the gear-to-shaper tooth ratio. The caller treats a positive
            // result as clearance and any other as interference.
            double c1, c2, c3, c4, c5, c6, c7, c8, c9;
            double pa1;

            // The gear reference diameter is the minor, or just outside the base circle (base +
            // 1e-5) when the minor lies inside it, so that arccos stays defined.
            if (d[(int)ItemsEnum.BaseDiameter] > d[(int)ItemsEnum.MinorDiameter])
                pa1 = d[(int)ItemsEnum.BaseDiameter] + 1E-05;
            else
                pa1 = d[(int)ItemsEnum.MinorDiameter];

            c1 = GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / pa1);
            c2 = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularToothSpace] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            c3 = pa1 * (c2 / d[(int)ItemsEnum.BaseDiameter] - GearMath.Involute(c1));
            c7 = pa1 * Math.PI / d[(int)ItemsEnum.NumberOfTeeth] - c3;
            c8 = 2.5132741228718345 * c1 / 180;
            c5 = c8 - Math.PI / d[(int)ItemsEnum.NumberOfTeeth] + c7 / pa1;
            c4 = InternalSpurMath.shap_land(shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI, shap_dat[(int)ShaperTitles.ShaperTooth], d[(int)ItemsEnum.PressureAngle], shap_dat[(int)ShaperTitles.Major]) / shap_dat[(int)ShaperTitles.Major] + c5 * d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.NumberTeeth];
            double k1;
            double k2;
            int i1;
            int bugcounter;
            double k3 = 0.017453292519943295;
            double k4 = k3 * d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.NumberTeeth];
            i1 = 3;
            bugcounter = 0;

            c6 = c8;
            c9 = c4;
            // k2 holds the smallest k so far, starting from the initial angles.
            k2 = Math.Sin(c8) * pa1 / 2 - Math.Sin(c4) * shap_dat[(int)ShaperTitles.Major] / 2;

            do
            {
                c6 = c6 + k3;
                c9 = c9 + k4;
                k1 = Math.Sin(c6) * pa1 / 2 - Math.Sin(c9) * shap_dat[(int)ShaperTitles.Major] / 2;
                // On an overshoot both angles step back, the steps shrink tenfold, and one
                // refinement is used up. The search ends after three refinements or 150 steps.
                if (k1 >= k2)
                {
                    c6 = c6 - k3;
                    c9 = c9 - k4;
                    k3 = k3 / 10;
                    k4 = k4 / 10;
                    i1 = i1 - 1;
                    k1 = k2;
                }
                k2 = k1;
                ++bugcounter;
            }
            while (i1 > 0 && bugcounter < 150);

            return k2;
        }

        public void fig_shap(ShaperData shaper, ref double major, ref double dedendum, ref double newTooth)
        {
            // Derives how a shaper meshes with the internal gear: its tooth from a wire or span
            // measurement, the generated pressure angle and diametral pitch, the meshed center
            // distance, the TIF diameter and the major it cuts. It returns with major and newTooth
            // unchanged when c5 is not positive, which includes a shaper with as many teeth as the
            // gear or more.
            double c1, c2, c4, c5 = 0.0, c6, c10, c11;

            double Hd = 0.0;

            // shap_dat must hold the current shaper before the measurements below read from it.
            setShaperArrayFromShaperData(shaper);

            // convert to real diameter measurement.
            c2 = 0.5 * (d[(int)ItemsEnum.NumberOfTeeth] - shaper.Teeth) * (d[(int)ItemsEnum.CircularPitch] / Math.PI);
            // c2 above is half the difference of gear and shaper pitch diameters: 60 and 30 teeth
            // at CP 0.314159 give 1.5. The shaper tooth comes from a wire measurement through
            // mow2circ, or from a span through span2circ.
            if (shaper.Span == false)
            {
                Hd = InternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], shaper.Teeth, shaper.Measure, shaper.Wires);
            }
            else
            {
                Hd = InternalSpurMath.span2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], shaper.Teeth, shaper.Measure, (int)shaper.Wires);
            }
            shap_dat[(int)ShaperTitles.ShaperTooth] = Hd;
            c4 = (d[(int)ItemsEnum.CircularToothSpace] + Hd) * Math.PI / d[(int)ItemsEnum.CircularPitch];

            // c5 is the involute of the generated pressure angle: the angle left after the shaper
            // tooth and the gear tooth, spread over the tooth difference, plus inv(PA).
            if (d[(int)ItemsEnum.NumberOfTeeth] - shaper.Teeth > 0.0)
                c5 = (Math.PI - (Hd + d[(int)ItemsEnum.CircularToothWidth]) * Math.PI / d[(int)ItemsEnum.CircularPitch]) / (d[(int)ItemsEnum.NumberOfTeeth] - shaper.Teeth) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]);

            if (c5 <= 0)
                return;

            // The generated angle is stored in degrees, as ucut_tif reads it with a π/180 factor.
            shap_dat[(int)ShaperTitles.GeneratedPA] = GearMath.InverseInvolute(c5);

            // The meshed center distance scales the nominal one by cos(PA)/cos(generated PA); with
            // equal angles it stays at 1.5.
            c6 = c2 * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / GearMath.Cosine(shap_dat[(int)ShaperTitles.GeneratedPA]);

            // Generated diametral pitch is half the tooth difference over the center distance, 15
            // / 1.5 = 10, with a 25.4 factor in metric to give teeth per inch.
            shap_dat[(int)ShaperTitles.GeneratedDP] = 0.5 * (d[(int)ItemsEnum.NumberOfTeeth] - shaper.Teeth) / c6;
            if (metric)
                shap_dat[(int)ShaperTitles.GeneratedDP] = shap_dat[(int)ShaperTitles.GeneratedDP] * 25.4;
            shap_dat[(int)ShaperTitles.ShaperPitchDiam] = d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP];
            if (metric)
                shap_dat[(int)ShaperTitles.ShaperPitchDiam] = shap_dat[(int)ShaperTitles.ShaperPitchDiam] * 25.4;
            shap_dat[(int)ShaperTitles.MeshedCenterDist] = c6;

            // c10 is the shaper's base diameter at the gear pitch, and c1 the tangent length from
            // that base circle to the shaper major; c1 is zero when the major does not exceed c10.
            // The TIF diameter is taken from the gear base radius and c11 + c1, or zero without a
            // tangent.
            c10 = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * shaper.Teeth * d[(int)ItemsEnum.CircularPitch] / Math.PI;
            if (shaper.Major > c10)
            {
                c1 = Math.Sqrt(GearMath.Sqr(shaper.Major / 2.0) - GearMath.Sqr(c10 / 2.0));
            }
            else
                c1 = 0.0;

            c11 = c6 * GearMath.Sine(shap_dat[(int)ShaperTitles.GeneratedPA]);
            if (c1 > 0)
                shap_dat[(int)ShaperTitles.TIFDiam] = 2.0 * Math.Sqrt(GearMath.Sqr(d[(int)ItemsEnum.BaseDiameter] / 2.0) + GearMath.Sqr(c11 + c1));
            else
                shap_dat[(int)ShaperTitles.TIFDiam] = 0.0;
            // The produced major is the center distance plus the shaper's outside radius, doubled.
            major = (c6 + shaper.Major / 2.0) * 2.0;
            // The new tooth is what remains of the pitch after the shaper tooth.
            newTooth = d[(int)ItemsEnum.CircularPitch] - shap_dat[(int)ShaperTitles.ShaperTooth];
        }

        public List<KeyValuePair<int, string>> Validate()
        {
            // Checks the given values and returns messages keyed by the ItemsEnum row they
            // concern. Export prints each message in that row's third column in place of the r2
            // value. The method may also set d's measurement under wires to -1 when the wire
            // contact falls inside the base or minor circle.
            List<KeyValuePair<int, string>> info = new List<KeyValuePair<int, string>>();

            double pin_contact, c2 = 1;
            // For an odd tooth count the contact diameter is scaled by cos(90°/teeth); 31 teeth
            // give 0.998717. Even counts use 1.
            if ((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1)
            {
                c2 = GearMath.Cosine(90 / d[(int)ItemsEnum.NumberOfTeeth]);
            }

            pin_contact = 0.0;
            pin_contact = c2 * InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            // A contact outside the major means the wire is too small to reach the flanks.
            if ((d[(int)ItemsEnum.MajorDiameter] < pin_contact
                || d[(int)ItemsEnum.MajorDiameter] < InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize])))
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderWires, "Contact above major."));
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too small."));
            }

            // A contact inside the base circle means the pin is too large, and the measurement is
            // marked -1.
            if (pin_contact < d[(int)ItemsEnum.BaseDiameter])
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderWires, "Contact below base."));
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too large."));
                d[(int)ItemsEnum.MeasureUnderWires] = -1;
            }

            // The same check against the minor is skipped when the base check has already marked
            // the measurement.
            if (pin_contact < d[(int)ItemsEnum.MinorDiameter] && d[(int)ItemsEnum.MeasureUnderWires] != -1)
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderWires, "Contact below minor."));
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too large."));
                d[(int)ItemsEnum.MeasureUnderWires] = -1;
            }

            // Flattening is checked only when nothing else was flagged. A wire whose outer edge,
            // (MUW + wire)/c2 + wire, passes the major while its contact stays inside must be
            // flattened. c3 becomes the minimum flat and max_flat the most the wire can lose while
            // keeping its contact.
            if (info.Count == 0)
            {
                double c3, max_flat;

                max_flat = 0.0;
                c3 = 0.0;

                if (
                    ((d[(int)ItemsEnum.MeasureUnderWires] + d[(int)ItemsEnum.WireSize]) / c2
                    + d[(int)ItemsEnum.WireSize]) > d[(int)ItemsEnum.MajorDiameter]
                    && pin_contact < d[(int)ItemsEnum.MajorDiameter])
                {
                    info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderWires, "Must flatten the pin"));
                    string lim = String.Empty;

                    c3 = 0.001;
                    // The first branch applies when the contact lies within 0.008 of the major,
                    // since (major − contact)/4 < 0.002.
                    if (d[(int)ItemsEnum.MajorDiameter] - 2 * c3 < d[(int)ItemsEnum.MajorDiameter] - (d[(int)ItemsEnum.MajorDiameter] - pin_contact) / 4.0)
                    {
                        c3 = ((d[(int)ItemsEnum.MeasureUnderWires] + d[(int)ItemsEnum.WireSize])
                            / c2 + d[(int)ItemsEnum.WireSize]
                            - d[(int)ItemsEnum.MajorDiameter] - 0.001) / 2.0;
                    }
                    else if (((d[(int)ItemsEnum.MeasureUnderWires] + d[(int)ItemsEnum.WireSize])
                        / c2 + d[(int)ItemsEnum.WireSize]) >= d[(int)ItemsEnum.MajorDiameter])
                    {
                        c3 = ((d[(int)ItemsEnum.MeasureUnderWires] + d[(int)ItemsEnum.WireSize])
                            / c2 + d[(int)ItemsEnum.WireSize] - d[(int)ItemsEnum.MajorDiameter]) / 2.0 + c3;
                    }
                    else
                        c3 = -1.0;

                    // max_flat is the wire size less half the gap between contact and measurement,
                    // with a 1% margin.
                    max_flat = d[(int)ItemsEnum.WireSize] - (pin_contact - d[(int)ItemsEnum.MeasureUnderWires]) / 2.0 * 1.01;

                    // When the minimum exceeds the maximum, or no minimum exists, max_flat drops
                    // to zero and only an exact flat is reported.
                    if (max_flat < c3 || c3 == -1)
                        max_flat = 0.0;

                    if (c3 < max_flat && c3 > 0)
                    {
                        lim = "Min " + c3.ToString("0.#####") + " Max " + max_flat.ToString("0.#####");
                    }

                    if (max_flat < c3 && c3 > 0)
                    {
                        lim = "Exactly " + c3.ToString("0.#####");
                    }

                    if (lim.Length > 0)
                    {
                        info.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, lim));
                    }
                }
            }

            // The minor-below-base message appears both on the minor row and, further down, on the
            // land row.
            if (d[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MinorDiameter, "Minor below Base"));
            }

            if (d[(int)ItemsEnum.MinorDiameter] > d[(int)ItemsEnum.PitchDiameter])
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MinorDiameter, "Minor above P.D."));
            }

            // An r2 major inside the pitch circle is keyed to the addendum row.
            if (r2[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter] && r2[(int)ItemsEnum.MajorDiameter] > 0)
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.Addendum, "Major below P.D."));
            }

            // pin_contact is reused for the theoretical apex, and a major beyond the apex is
            // flagged.
            pin_contact = InternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularToothSpace]);

            if (d[(int)ItemsEnum.MajorDiameter] > pin_contact)
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major above apex."));
            }

            if (d[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
            {
                info.Add(new KeyValuePair<int, string>((int)ItemsEnum.LandAtMinor, "Minor below Base."));
            }

            return info;
        }

        public List<KeyValuePair<string, string>> getMoreList()
        {
            // Builds label/value pairs of extra figures: wire contact, apex diameter, base space
            // and roll angle at the minor, plus the shaper table and the roll angle at the TIF for
            // Shaper Exact. Values carry up to five decimals.
            double c2;
            KeyValuePair<string, string> kv = new KeyValuePair<string, string>();
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

            // Without a pressure angle nothing can be computed, so the list comes back empty.
            if (d[(int)ItemsEnum.PressureAngle] == 0)
                return items;

            double c1 = InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            // A contact inside the minor is shown as *Error*.
            if (c1 > d[(int)ItemsEnum.MinorDiameter])
            {
                kv = new KeyValuePair<string, string>("Wire Contact", c1.ToString("0.#####"));
            }
            else
            {
                kv = new KeyValuePair<string, string>("Wire Contact", "*Error*");
            }
            items.Add(kv);

            kv = new KeyValuePair<string, string>("Apex Diameter", InternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter],
                    d[(int)ItemsEnum.CircularToothSpace]).ToString("0.#####"));
            items.Add(kv);

            // The base space is computed here from the given space, not read from base_tuth.
            kv = new KeyValuePair<string, string>("Base Space", (d[(int)ItemsEnum.BaseDiameter] *
                    (d[(int)ItemsEnum.CircularToothSpace] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]))).ToString("0.#####"));
            items.Add(kv);

            c2 = InternalSpurMath.RollAngleAtMinor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MinorDiameter]);

            kv = new KeyValuePair<string, string>("Roll Angle at Minor", c2.ToString("0.#####"));
            items.Add(kv);

            // Other depth systems stop after the four general figures.
            if (Dep_sys != (int)DepthEnum.ShaperExact)
                return items;

            int j1 = 0;
            // j1 counts alongside the enum values, which run from 0 to 13 in declaration order, so
            // it always matches the title's slot in shap_dat.
            foreach (ShaperTitles t in (ShaperTitles[])Enum.GetValues(typeof(ShaperTitles)))
            {
                if (j1 == 0)
                {
                    kv = new KeyValuePair<string, string>("Shaper Exact Data", string.Empty);
                }
                else if (j1 == (int)ShaperTitles.PinOrSpanMeasure)
                {
                    if (shap_dat[(int)ShaperTitles.PinOrSpan] == 1)
                    {
                        kv = new KeyValuePair<string, string>("Wire Size", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####"));
                    }
                    else
                    {
                        kv = new KeyValuePair<string, string>("Span", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####"));
                    }
                }
                else if (j1 == (int)ShaperTitles.PinOrSpan)
                {

                }
                else if (j1 == (int)ShaperTitles.ShaperPitchDiam)
                {
                    // The shaper pitch diameter is shown as shaper teeth / generated DP.
                    kv = new KeyValuePair<string, string>(t.ToString("G"), (shap_dat[(int)ShaperTitles.NumberTeeth] /
                         shap_dat[(int)ShaperTitles.GeneratedDP]).ToString("0.#####"));
                }
                else if (j1 == (int)ShaperTitles.TIFDiam)
                {
                    // The TIF label depends on ShaperData.UnderCut.
                    if (ShaperData.UnderCut)
                        kv = new KeyValuePair<string, string>("TIF", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                    else
                        kv = new KeyValuePair<string, string>("TIF Diameter", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                }
                else if (j1 == (int)ShaperTitles.Clearance)
                {
                    // The sign picks the label and the magnitude is shown.
                    if (shap_dat[(int)ShaperTitles.Clearance] > 0)
                        kv = new KeyValuePair<string, string>("Clearance", Math.Abs(shap_dat[(int)ShaperTitles.Clearance]).ToString("0.#####"));
                    else
                        kv = new KeyValuePair<string, string>("Interference", Math.Abs(shap_dat[(int)ShaperTitles.Clearance]).ToString("0.#####"));
                }
                else
                {
                    kv = new KeyValuePair<string, string>(t.ToString("G"), shap_dat[j1].ToString("0.#####"));
                }

                // PinOrSpan only chooses the Wire Size or Span label, so it gets no row of its
                // own.
                if (j1 != (int)ShaperTitles.PinOrSpan)
                {
                    items.Add(kv);
                }
                j1++;
            }
            // The last entry is the roll angle at the shaper's TIF diameter.
            var c3 = InternalSpurMath.rollAngleAtTif(d[(int)ItemsEnum.BaseDiameter], shap_dat[(int)ShaperTitles.TIFDiam]);
            kv = new KeyValuePair<string, string>("Roll Angle at TIF", c3.ToString("0.#####"));
            items.Add(kv);

            return items;
        }

        public List<string> Export(int exportSelection)
        {
            // Writes the report as lines: exportSelection 1 gives fixed-width columns and 2 gives
            // pipe-separated ones. Rows 1 to 18 show label, d, r and r2. Zeros print blank,
            // negative values print *Error*, and a Validate message for the row replaces the r2
            // value.
            List<KeyValuePair<int, string>> info = new List<KeyValuePair<int, string>>();
            info = Validate();
            char separator = '|';
            List<string> export = new List<string>();

            // The header names the current unit system and the depth system title.
            string title = metric ? "*Metric*" : "*English*";

            double t1, c5;
            int c7 = 18;

            if (exportSelection == 1)
            {
                export.Add($"{title}          Internal Spur Gears Screen     {dep_title[dep_sys]}");
                export.Add("                             Given          Standard        Diff.Produced Using Std. ");
            }
            if (exportSelection == 2)
            {
                export.Add($"{title}   |       Internal Spur |Gears Screen    | {dep_title[dep_sys]}");
                export.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder sb = new StringBuilder();
                if (exportSelection == 1)
                {
                    sb.Append(item[i].PadRight(25));
                }
                if (exportSelection == 2)
                {
                    sb.Append(item[i] + separator.ToString());

                }
                // The format '0.#####' prints up to five decimals without trailing zeros, so
                // 3.25000 prints as 3.25.
                string stext = d[i].ToString("0.#####");
                if (d[i] == 0.0)
                    stext = String.Empty;
                if (d[i] < 0.0)
                    stext = "*Error*";

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                stext = r[i].ToString("0.#####");
                if (r[i] == 0.0)
                    stext = String.Empty;

                if (r[i] < 0.0)
                    stext = "*Error*";

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                stext = r2[i].ToString("0.#####");
                if (r2[i] == 0.0)
                    stext = String.Empty;
                // Validate messages take the place of r2. When a row has several, the last one in
                // the list is shown.
                foreach (var kv in info)
                {
                    if (kv.Key == i)
                        stext = kv.Value;
                }

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                export.Add(sb.ToString());
            }

            // Summary line of wire contact, apex diameter and base_tuth. base_tuth must be current
            // from entrcalc or chg_calc.
            t1 = InternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularToothSpace]);
            c5 = InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            double c6 = base_tuth;

            if (exportSelection == 1)
            {
                export.Add(Environment.NewLine + " Wire Contact".PadRight(c7) + "Apex Diam.".PadRight(c7) + "Base Space".PadRight(c7) + Environment.NewLine +
                    $" {c5.ToString("0.#####").PadRight(c7)} {t1.ToString("0.#####").PadRight(c7)} { c6.ToString("0.#####").PadRight(c7) }");
            }

            if (exportSelection == 2)
            {
                export.Add(($"Wire Contact |  Apex Diam. | Base Space"));
                export.Add($"{c5.ToString("0.#####")}|{t1.ToString("0.#####")}|{c6.ToString("0.#####")}");
            }

            // Shaper Exact table: titles and values collect in s1 and s2. The pair is flushed
            // after the shaper tooth and after the TIF, and the roll angles are appended to the
            // last pair.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                string s1 = " ";
                string s2 = " ";
                export.Add(($"{Environment.NewLine} Shaper Exact Data..." + $"{Environment.NewLine}"));

                int j1 = -1;
                foreach (ShaperTitles t in (ShaperTitles[])Enum.GetValues(typeof(ShaperTitles)))
                {
                    j1++;
                    // PinOrSpan only chooses the Wire Size or Span title for the next field.
                    if (j1 == (int)ShaperTitles.PinOrSpan)
                        continue;
                    else if (j1 == (int)ShaperTitles.PinOrSpanMeasure)
                    {
                        if (shap_dat[(int)ShaperTitles.PinOrSpan] == 1)
                            s1 += "Wire Size".PadRight(c7);
                        else
                        {
                            s1 += "Span".PadRight(c7);
                        }
                        s2 += shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####").PadRight(c7);
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.ShaperTooth)
                    {
                        s1 += FormatExportTitle(t.ToString("G"));
                        s2 += shap_dat[(int)ShaperTitles.ShaperTooth].ToString("0.#####").PadRight(c7);
                        export.Add(s1);
                        export.Add($"{s2}{Environment.NewLine}");
                        s1 = " ";
                        s2 = " ";
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.ShaperPitchDiam)
                    {
                        s1 += FormatExportTitle(t.ToString("G"));
                        s2 += (shap_dat[(int)ShaperTitles.NumberTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP]).ToString("0.#####").PadRight(c7);
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.TIFDiam)
                    {
                        if (ShaperData.UnderCut)
                        {
                            s1 += "TIF Undercut".PadRight(c7);
                            s2 += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####").PadRight(c7);
                        }
                        else
                        {
                            s1 += "TIF Diameter".PadRight(c7);
                            s2 += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####").PadRight(c7);
                        }

                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                        export.Add(s1);
                        export.Add(s2);
                        export.Add(" ");
                        s1 = " ";
                        s2 = " ";
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.Clearance)
                    {
                        string c3 = clr_intr > 0 ? "Clearance".PadRight(c7) : "Interference".PadRight(c7);
                        s1 += c3;
                        s2 += shap_dat[(int)ShaperTitles.Clearance].ToString("0.#####").PadRight(c7);

                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                        continue;
                    }
                    else if (j1 == 0)
                    {

                    }
                    else
                    {
                        // A fresh title/value pair starts at the number of teeth.
                        if (j1 == (int)ShaperTitles.NumberTeeth || j1 == (int)ShaperTitles.ShaperTooth || j1 > 11)
                        {
                            s1 = " ";
                            s2 = " ";
                        }
                        if (t.ToString("G").Length < 12)
                        {
                            s1 += FormatExportTitle(t.ToString("G"));
                            s2 += shap_dat[j1].ToString("0.#####").PadRight(c7);
                        }
                        else
                        {
                            s1 += FormatExportTitle(t.ToString("G"));
                            s2 += shap_dat[j1].ToString("0.#####").PadRight(c7);
                        }
                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                    }
                }

                // The roll angles at the shaper TIF and at the minor close the table.
                c5 = InternalSpurMath.rollAngleAtTif(d[(int)ItemsEnum.BaseDiameter], shap_dat[(int)ShaperTitles.TIFDiam]);
                c6 = InternalSpurMath.RollAngleAtMinor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MinorDiameter]);
                string t2 = "Roll Angle TIF".PadRight(c7) + "Roll Angle Minor".PadRight(c7);
                string t3 = $"{c5.ToString("0.#####").PadRight(c7)}{c6.ToString("0.#####").PadRight(c7)}";
                s1 += t2;
                s2 += t3;
                export.Add(s1);
                export.Add(s2);
            }
            else
            {
                // Other systems report only the roll angle at the minor.
                c6 = InternalSpurMath.RollAngleAtMinor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MinorDiameter]);
                string t2 = ($"{Environment.NewLine}" + $"Roll Angle Minor");
                string t3 = ($" {c6.ToString("0.#####").PadRight(c7)}");
                export.Add(t2);
                export.Add(t3);
            }
            return export;
        }
        public List<string> Export(int exportSelection, out List<string> export)
        {
            // Variant of the report with 'Pin Contact' headings and 12-wide columns. Its Shaper
            // Exact table flushes a line pair at PinOrSpan, showing M.O.W or Span, and at the TIF,
            // then ends with the remaining fields. The returned list holds the report lines.
            export = new List<string>();
            List<KeyValuePair<int, string>> info = new List<KeyValuePair<int, string>>();
            info = Validate();
            char separator = '|';
            List<string> file = new List<string>();

            string title = metric ? "*Metric*" : "*English*";

            if (exportSelection == 1)
            {
                file.Add($"{title}          Internal Spur Gears Screen     {dep_title[dep_sys]}");
                file.Add("                             Given          Standard        Diff.Produced Using Std. ");
            }
            if (exportSelection == 2)
            {
                file.Add($"{title}   |       Internal Spur |Gears Screen    | {dep_title[dep_sys]}");
                file.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder sb = new StringBuilder();

                if (exportSelection == 1)
                {
                    sb.Append(item[i].PadRight(25));
                }
                if (exportSelection == 2)
                {
                    sb.Append(item[i] + separator.ToString());

                }
                string stext = d[i].ToString("0.#####");
                if (d[i] == 0.0)
                    stext = String.Empty;
                if (d[i] < 0.0)
                    stext = "*Error*";

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                stext = r[i].ToString("0.#####");
                if (r[i] == 0.0)
                    stext = String.Empty;

                if (r[i] < 0.0)
                    stext = "*Error*";

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                stext = r2[i].ToString("0.#####");
                if (r2[i] == 0.0)
                    stext = String.Empty;
                foreach (var kv in info)
                {
                    if (kv.Key == i)
                        stext = kv.Value;
                }

                if (exportSelection == 1)
                {
                    sb.Append(stext.PadLeft(14));
                }
                if (exportSelection == 2)
                {
                    sb.Append(stext + separator.ToString());
                }

                file.Add(sb.ToString());
            }

            file.Add(" ");
            // pitchdiam holds the apex diameter and circlewidth the wire contact; they are printed
            // under those headings.
            double pitchdiam = InternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter],
                d[(int)ItemsEnum.CircularToothSpace]);
            double circlewidth = InternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth],
                        d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch],
                         d[(int)ItemsEnum.CircularToothSpace], d[(int)ItemsEnum.WireSize]);

            double basespace = base_tuth;

            if (exportSelection == 1)
            {
                file.Add("Pin Contact   Apex Diam.  Base Space");
                file.Add($"{circlewidth.ToString("0.#####").PadRight(12)}  {pitchdiam.ToString("0.#####").PadRight(12)}{ basespace.ToString("0.#####").PadRight(12) }");
            }

            if (exportSelection == 2)
            {
                file.Add(($" Pin Contact |  Apex Diam. | Base Space"));
                file.Add(($"{circlewidth.ToString("0.#####")}|{pitchdiam.ToString("0.#####")}|{basespace.ToString("0.#####")}"));
            }

            file.Add(" ");

            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                string s1 = string.Empty;
                string s2 = string.Empty;

                file.Add(" ");
                file.Add("Shaper Exact Data ");

                int j1 = -1;
                // As in the other overload, j1 is each member's slot in shap_dat, because the
                // values are enumerated in declaration order.
                foreach (ShaperTitles t in (ShaperTitles[])Enum.GetValues(typeof(ShaperTitles)))
                {
                    j1++;
                    if (j1 == (int)ShaperTitles.PinOrSpan)
                    {
                        s1 += t.ToString("G");
                        s2 += (shap_dat[(int)ShaperTitles.PinOrSpan] == 1 ? "M.O.W" : "Span");
                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                        file.Add(s1);
                        file.Add(s2);
                        file.Add(" ");
                        s1 = string.Empty;
                        s2 = string.Empty;
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.TIFDiam)
                    {
                        if (ShaperData.UnderCut == true)
                        {
                            s1 += "TIF Undercut";
                            s2 += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####");
                        }
                        else
                        {
                            s1 += "TIF Diameter";
                            s2 += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####");
                        }

                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                        file.Add(s1);
                        file.Add(s2);
                        file.Add(" ");
                        s1 = string.Empty;
                        s2 = string.Empty;
                        continue;
                    }
                    else if (j1 == (int)ShaperTitles.Clearance)
                    {
                        string c3 = clr_intr > 0 ? "Clearance" : "Interference";
                        s1 += c3;
                        s2 += shap_dat[(int)ShaperTitles.Clearance].ToString("0.#####");
                        if (exportSelection == 2)
                        {
                            s1 += "|";
                            s2 += "|";
                        }
                        continue;
                    }
                    else if (j1 == 0)
                    {

                    }
                    else
                    {
                        if (j1 > 0)
                        {
                            // Titles shorter than 12 characters are padded to 12; a longer title
                            // sets the width of its value.
                            if ((t.ToString("G")).Length < 12)
                            {
                                s1 += t.ToString("G").PadRight(12) + "  ";
                                s2 += shap_dat[j1].ToString("0.#####").PadRight(12) + "  ";
                            }
                            else
                            {
                                s1 += t.ToString("G") + "  ";
                                s2 += shap_dat[j1].ToString("0.#####").PadRight(t.ToString("G").Length) + "  ";
                            }
                            if (exportSelection == 2)
                            {
                                s1 += "|";
                                s2 += "|";
                            }
                        }
                    }
                }

                file.Add(s1);
                file.Add(s2);
            }

            return file;
        }

        private string FormatExportTitle(string title)
        {
            // Maps enum member names to readable titles and pads every result to 18 characters.
            // Names not listed keep their text.
            string newTitle = title;

            switch (title)
            {
                case "NumberTeeth":
                    newTitle = "Number Of Teeth";
                    break;
                case "ShaperTooth":
                    newTitle = "Shaper Tooth";
                    break;
                case "ShaperPitchDiam":
                    newTitle = "Shaper PD";
                    break;
                case "GeneratedDP":
                    newTitle = "Generated DP";
                    break;
                case "GeneratedPA":
                    newTitle = "Generated PA";
                    break;
                case "MeshedCenterDist":
                    newTitle = "Meshed Cent Dist";
                    break;
                case "TIFDiam":
                    newTitle = "TIF Diam";
                    break;
                case "ZeroItem":
                    break;
            }


            return newTitle.PadRight(18);
        }

        /// <summary>
        /// Values are stored as ints in dep_sys and index depth and dep_title. Code also compares
        /// ranges: below ComboStub, below InvSpline30FF, and from AnsiSplineMod30PaFlatRoot on.
        /// Reordering the members therefore changes results.
        /// </summary>
        public enum DepthEnum
        {
            NoSelection,
            Hob,
            Shaper,
            FullFillet,
            FinePitch,
            AGMAStub,
            ComboStub,
            CustomStandard,
            ShaperExact,
            InvSpline30FF,
            Invspline30Flat1950,
            Invspline30Flat1970,
            Invspline37PA,
            Invspline45PA,
            AnsiSplineMod30PaFlatRoot,
            AnsiSplineMod30PaFullFillet,
            AnsiSplineMod375PaFullFillet,
            AnsiSplineMod45PaFullFillet
        }

        /// <summary>
        /// Indexes d, r, r1, r2 and item. Loops rely on this order: items 1 to 8 are pitch and
        /// base, 6 to 18 are lengths, values below NumberOfTeeth are pitch edits, and 14 to 17 are
        /// the tooth size items.
        /// </summary>
        public enum ItemsEnum
        {
            ZeroItem,
            CircularPitch,
            DiametralPitch,
            ModulePitch,
            PressureAngle,
            NumberOfTeeth,
            PitchDiameter,
            BasePitch,
            BaseDiameter,
            MinorDiameter,
            MajorDiameter,
            WholeDepth,
            Addendum,
            Dedendum,
            LandAtMinor,
            CircularToothWidth,
            CircularToothSpace,
            MeasureUnderWires,
            WireSize
        }

        /// <summary>
        /// Indexes shap_dat's 14 slots. getMoreList and Export pair each member with its slot by
        /// counting through the values in this order, and Convert scales the members that are
        /// lengths.
        /// </summary>
        public enum ShaperTitles
        {
            ZeroItem,
            NumberTeeth,
            Major,
            Minor,
            PinOrSpanMeasure,
            Measure,
            PinOrSpan,
            ShaperTooth,
            ShaperPitchDiam,
            GeneratedDP,
            GeneratedPA,
            MeshedCenterDist,
            TIFDiam,
            Clearance
        }
    }
}
