/*
 * Solves an internal helical gear or spline from partial entries, using parallel arrays indexed by
 * ItemsEnum: r1 holds entries, d the given column, r the standard column and r2 the third column,
 * which is worked out in whole3, major3 and ded3. entrcalc copies the entries into d and fills
 * pitch, angles, tooth count and base sizes through chk_norm. It then sets depths, ball size and
 * space width for the depth system in dep_sys. chg_calc re-solves after one edit, and ChangeDepth
 * rebuilds the standard column and then calls chg_calc. Shaper Exact depths come from fig_shap and
 * intrfere through shap_dat.
 */
using NorreTro.Calculations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorreTro
{
    /// <summary>
    /// All state is kept in public arrays and fields so callers can seed and read it. Every array
    /// index below is an ItemsEnum or ShaperTitles value cast to int, and slot 0 of the item arrays
    /// carries no item.
    /// </summary>
    public class InternalHelicalCalculation
    {
        /// <summary>
        /// Threshold for deciding whether a given value and a standard value differ enough to fill
        /// the third column. 0.000005 is half of the last digit printed by the "0.#####" formats
        /// used for display.
        /// </summary>
        public const double tolerance = .000005;
        /// <summary>
        /// When true every length is held in millimetres; when false in inches. Module is treated
        /// as millimetres in both modes. Convert scales the stored values and flips this flag, so
        /// setting Metric directly rescales nothing.
        /// </summary>
        private bool metric;

        /// <summary>
        /// Depth systems stored in dep_sys. Range tests such as dep_sys &lt;
        /// AnsiSplineMod30PaFlatRoot, dep_sys &gt; ShaperExact and the spline ranges used for ball
        /// sizes depend on this declaration order, so members cannot be reordered or inserted in
        /// the middle without changing those tests.
        /// </summary>
        public enum DepthEnum
        {
            NoSelection = 0,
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
        /// Index of each quantity in d, r, r1 and r2. Transverse items 1–8 pair with normal items
        /// 19–26, 18 places later, in Export. Loops such as PitchDiameter..NormalCircularPitch in
        /// Convert and NormalCircularPitch..NormalBaseDiameter in chk_norm depend on this order.
        /// </summary>
        public enum ItemsEnum
        {
            ZeroItem = 0,
            CircularPitch,
            DiametralPitch,
            ModulePitch,
            PressureAngle,
            PitchDiameter,
            BasePitch,
            BaseDiameter,
            CircularTooth,
            NumberOfTeeth,
            MinorDiameter,
            MajorDiameter,
            WholeDepth,
            Addendum,
            Dedendum,
            HelixAngle,
            Lead,
            MeasureUnderBalls,
            BallSize,
            NormalCircularPitch,
            NormalDiametralPitch,
            NormalModulePitch,
            NormalPressureAngle,
            NormalPitchDiameter,
            NormalBasePitch,
            NormalBaseDiameter,
            NormalCircularTooth,
            SpanTeeth,
            SpanMeasure
        }

        /// <summary>
        /// Index of each shaper value in shap_dat. Export and getMoreList walk these members in
        /// declaration order and use the numeric value as the shap_dat index, so the order must
        /// match the array layout.
        /// </summary>
        public enum ShaperTitles
        {
            ZeroItem = 0,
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
            ClearanceInterference
        }

        /// <summary>
        /// dep_sys values that keep combo_cp when ChangeDepth runs: ComboStub (6) and InvSpline30FF
        /// through Invspline45PA (9–13). Any other system has combo_cp reset to zero.
        /// </summary>
        public int[] comboStubDepths = { 6, 9, 10, 11, 12, 13 };

        private bool need_info = true;

        // Exact Shaper idea
        private ShaperData shaperData = new ShaperData();

        /// <summary>
        /// Stores the selected DepthEnum value only. The standard column changes when ChangeDepth
        /// or a calculation next runs.
        /// </summary>
        public int Dep_sys
        {
            get { return dep_sys; }
            set { dep_sys = value; }
        }

        /// <summary>
        /// Sets the unit flag without converting anything already stored; Convert is the path that
        /// rescales existing data together with the flag.
        /// </summary>
        public bool Metric
        {
            get { return metric; }
            set { metric = value; }
        }

        /// <summary>
        /// Circular pitch used by ComboStub and the involute spline systems, in place of the gear's
        /// own normal pitch, when sizing the standard addendum and dedendum. Convert scales it with
        /// the other lengths.
        /// </summary>
        public double Combo_CP
        {
            get { return combo_cp; }
            set { combo_cp = value; }
        }

        /// <summary>
        /// Cutter tip radius read by tif_diam. ChangeDepth resets it to zero for every system
        /// except CustomStandard.
        /// </summary>
        public double Tip_rad
        {
            get { return tip_rad; }
            set { tip_rad = value; }
        }

        /// <summary>
        /// Cutter inputs for Shaper Exact. fig_shap copies them into shap_dat before each use,
        /// InitializeGear replaces the object, and getMoreList writes the undercut flag back into
        /// it.
        /// </summary>
        public ShaperData ShaperData
        {
            get { return shaperData; }
            set { shaperData = value; }
        }

        /// <summary>internal declarations</summary>
        public double[] r1 = new double[29];
        /// <summary>
        /// Standard (theoretical) column for the chosen depth system. Its partner r1 holds what was
        /// entered: 0 means not entered, and -1 in the ball-size slot asks for the optimum ball.
        /// entrcalc starts by copying r1 into d.
        /// </summary>
        public double[] r = new double[29];
        /// <summary>
        /// Third column for whole depth, dedendum and major diameter, written from whole3, ded3 and
        /// major3 with negatives replaced by zero. Export prints it only for rows 10–18, and only
        /// where it is positive.
        /// </summary>
        public double[] r2 = new double[29];
        /// <summary>
        /// Given column: entries plus everything derived from them. Validation and chg_calc mark an
        /// unusable value by writing -1 into its slot.
        /// </summary>
        public double[] d = new double[29];
        /// <summary>
        /// Row labels for Export, indexed like d. The leading number in each label matches the enum
        /// value, and slots 0, 27 and 28 get no label.
        /// </summary>
        public string[] item = new string[29];
        /// <summary>
        /// Display name per depth system, indexed by DepthEnum; Export prints the entry for dep_sys
        /// in its header line.
        /// </summary>
        public string[] dep_title = new string[18];
        /// <summary>
        /// Whole depth in units of normal circular pitch over π, so the standard dedendum is (depth
        /// - 1) × NCP/π. Only slots 1–9 are set. The code reads depth[dep_sys] only for Hob,
        /// Shaper, FullFillet, ComboStub and CustomStandard, which keeps the index within the ten
        /// slots.
        /// </summary>
        double[] depth = new double[10];

        /// <summary>
        /// The default 0 is NoSelection. The depth switches then match no case and leave the
        /// standard depths as they were.
        /// </summary>
        private int dep_sys;
        /// <summary>
        /// Last result of intrfere. getMoreList labels a value of zero or more as clearance and a
        /// negative one as interference; fig_shap copies it into shap_dat.
        /// </summary>
        private double clr_intr;
        private double combo_cp;
        /// <summary>
        /// Base-circle space width, BD × (CT/PD + inv PA). entrcalc and chg_calc store it so
        /// std_tuth can recover the space width at the same base size after pitch diameter or
        /// pressure angle change.
        /// </summary>
        private double base_tuth;
        /// <summary>
        /// Fine-pitch allowance added to the FinePitch dedendum: .002 inch or .0508 mm, the same
        /// length since .002 × 25.4 = .0508. It is refreshed from metric in InitializeGear and
        /// Convert.
        /// </summary>
        private double fine;
        private double tip_rad;

        /// <summary>
        /// 第三个数组的值
        /// </summary>
        public double whole3;
        /// <summary>
        /// 第三个数组的值
        /// </summary>
        public double major3;
        /// <summary>
        /// 第三个数组的值
        /// </summary>
        public double ded3;

        /// <summary>
        /// Base space width projected into the normal plane: cos(atan(BD × π / Lead)) times the
        /// base space width. entrcalc leaves it unchanged when Lead is zero.
        /// </summary>
        public double norm_base_space;

        /// <summary>
        /// Shaper Exact values indexed by ShaperTitles. Convert scales the length slots, and
        /// ChangeDepth zeroes the whole array, slot 0 included, for any other depth system.
        /// </summary>
        public double[] shap_dat = new double[14];

        // shap_dat[6] is 1 for wire size and 2 for span.
        public double norm_land_atMinor;

        /// <summary>
        /// Labels are filled before the values are reset. InitializeGear reads metric, which is
        /// still false here, so a new object starts in inch mode.
        /// </summary>
        public InternalHelicalCalculation()
        {
            InitializeTitleArrays();
            InitializeGear();
        }

        /// <summary>
        /// Fills the row labels, depth factors and system titles. The depth factors must be present
        /// before entrcalc, chg_calc or ChangeDepth read depth[dep_sys]; the constructor runs this
        /// first.
        /// </summary>
        public void InitializeTitleArrays()
        {
            item[(int)ItemsEnum.CircularPitch] = "1 Circular Pitch";
            item[(int)ItemsEnum.DiametralPitch] = "2 Diametral Pitch";
            item[(int)ItemsEnum.ModulePitch] = "3 Module Pitch";
            item[(int)ItemsEnum.PressureAngle] = "4 Pressure Angle";
            item[(int)ItemsEnum.NumberOfTeeth] = "9 Number of teeth";
            item[(int)ItemsEnum.PitchDiameter] = "5 Pitch Diameter";
            item[(int)ItemsEnum.BasePitch] = "6 Base Pitch";
            item[(int)ItemsEnum.BaseDiameter] = "7 Base Diameter";
            item[(int)ItemsEnum.MinorDiameter] = "10 Minor Diameter";
            item[(int)ItemsEnum.MajorDiameter] = "11 Major Diameter";
            item[(int)ItemsEnum.WholeDepth] = "12 Whole Depth";
            item[(int)ItemsEnum.Addendum] = "13 Addendum";
            item[(int)ItemsEnum.Dedendum] = "14 Dedendum";
            item[(int)ItemsEnum.HelixAngle] = "15 Helix Angle";
            item[(int)ItemsEnum.Lead] = "16 Lead";
            item[(int)ItemsEnum.CircularTooth] = "8 Circ.Space Width";
            item[(int)ItemsEnum.MeasureUnderBalls] = "17 Measure Under Balls";
            item[(int)ItemsEnum.BallSize] = "18 Ball Diameter";
            item[(int)ItemsEnum.NormalCircularPitch] = "19 Circular Pitch";
            item[(int)ItemsEnum.NormalDiametralPitch] = "20 Diametral Pitch";
            item[(int)ItemsEnum.NormalModulePitch] = "21 Module Pitch";
            item[(int)ItemsEnum.NormalPressureAngle] = "22 Pressure Angle";
            item[(int)ItemsEnum.NormalPitchDiameter] = "23 Pitch Diameter N/A";
            item[(int)ItemsEnum.NormalBasePitch] = "24 Base Pitch";
            item[(int)ItemsEnum.NormalBaseDiameter] = "25 Base Diameter N/A";
            item[(int)ItemsEnum.NormalCircularTooth] = "26 Circ.Space Width";

            // Hob factor 2.1571: with NCP 0.31416 in (NDP 10) this gives whole depth 0.21571,
            // addendum 0.1 and dedendum 0.11571.
            depth[(int)DepthEnum.Hob] = 2.1571;
            depth[(int)DepthEnum.Shaper] = 2.25;
            depth[(int)DepthEnum.FullFillet] = 2.335;
            // FinePitch has no factor here; its depth is built from 1.2 × NCP/π plus fine instead.
            depth[(int)DepthEnum.FinePitch] = 0;
            depth[(int)DepthEnum.AGMAStub] = 2.25;
            // ComboStub's 2.25 is applied to combo_cp rather than to the gear's own normal pitch.
            depth[(int)DepthEnum.ComboStub] = 2.25;
            depth[(int)DepthEnum.CustomStandard] = 2.1571;

            // ShaperExact and InvSpline30FF get 0 and are never read from this table; their depths
            // come from shaper data and combo_cp.
            depth[(int)DepthEnum.ShaperExact] = 0;
            depth[(int)DepthEnum.InvSpline30FF] = 0;

            dep_title[(int)DepthEnum.NoSelection] = "Please select";
            dep_title[(int)DepthEnum.Hob] = "Hob 2.1571";
            dep_title[(int)DepthEnum.Shaper] = "Shaper 2.25";
            dep_title[(int)DepthEnum.FullFillet] = "Full Fillet 2.335";
            dep_title[(int)DepthEnum.FinePitch] = "Fine Pitch 2.2+.002";
            dep_title[(int)DepthEnum.AGMAStub] = "AGMA Stub 1.8";
            dep_title[(int)DepthEnum.ComboStub] = "Combo Stub";
            dep_title[(int)DepthEnum.CustomStandard] = "Custom Standard";
            dep_title[(int)DepthEnum.ShaperExact] = "Shaper Exact";
            dep_title[(int)DepthEnum.InvSpline30FF] = "Involute Spline 30 Full Fillet";

            dep_title[(int)DepthEnum.Invspline30Flat1950] = "Involute Spline 30 Flat 1950";
            dep_title[(int)DepthEnum.Invspline30Flat1970] = "Involute Spline 30 Flat 1970";
            dep_title[(int)DepthEnum.Invspline37PA] = "Involute Spline 37.5 PA Full Fillet";
            dep_title[(int)DepthEnum.Invspline45PA] = "Involute Spline 45 PA Full Fillet";

            dep_title[(int)DepthEnum.AnsiSplineMod30PaFlatRoot] = "ANSI Spline mod 30 PA Flat Root";
            dep_title[(int)DepthEnum.AnsiSplineMod30PaFullFillet] = "ANSI Spline mod 30 PA Full Fillet";
            dep_title[(int)DepthEnum.AnsiSplineMod375PaFullFillet] = "ANSI Spline mod 37.5 PA Full Fillet";
            dep_title[(int)DepthEnum.AnsiSplineMod45PaFullFillet] = "ANSI Spline mod 45 PA Full Fillet";
        }

        /// <summary>
        /// Resets the working arrays from index 1 upward, so slot 0 keeps whatever it held. dep_sys
        /// returns to NoSelection, the third-column values and norm_base_space go to zero, and a
        /// fresh ShaperData replaces the old one.
        /// </summary>
        public void InitializeGear()
        {
            // dep_sys for Shaper Exact is 8.
            dep_sys = 0;
            for (int i = 1; i < 29; i++)
            {
                d[i] = 0;
                r[i] = 0;
                r1[i] = 0;
                r2[i] = 0;
            }

            r1[28] = 0;
            r1[27] = 0; // PD normal to 0.
            // shap_dat is cleared from slot 1 here, while ChangeDepth clears it from slot 0.
            for (int i = 1; i < shap_dat.Length; i++)
                shap_dat[i] = 0;
            if (metric)
                fine = .0508;
            else
                fine = .002;
            // A new object replaces the caller's reference, so a ShaperData obtained earlier
            // through the property is no longer the one fig_shap reads.
            shaperData = new ShaperData();
            whole3 = 0;
            major3 = 0;
            ded3 = 0;
            norm_base_space = 0;
        }

        /// <summary>
        /// Links the transverse and normal planes through the helix angle. It fills helix angle,
        /// normal pitches, lead, normal pressure angle and normal base sizes from whatever
        /// combination is present. It then derives transverse pitch diameter and pressure angle
        /// back from the normal values and copies the normal results into r. A zero means unknown,
        /// and values already present are mostly kept.
        /// </summary>
        private void chk_norm()
        {
            int i = 0;

            // A known pitch diameter and lead fix the helix: tan(helix) = π × PD / Lead. For
            // example, PD 3 and Lead 16.324 give 9.42478 / 16.324 = 0.57736, so 30°.
            if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.Lead] > 0)
                d[(int)ItemsEnum.HelixAngle] = Math.Atan(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;

            // At most two passes. The second runs only when the first still left the helix at
            // zero, because the first pass may have produced a normal circular pitch that the last
            // helix rule can use.
            do
            {
                if (d[(int)ItemsEnum.HelixAngle] <= 0)
                {
                    // Helix rules in order of preference: cos(helix) = tan NPA / tan PA; then PD
                    // with lead; then the normal-to-transverse pitch ratios NCP/CP, DP/NDP and
                    // NMP/MP; finally sin(helix) = N × NCP / Lead. For example, 30 teeth, NCP 0.5
                    // and lead 30 give 0.5, so 30°.
                    if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
                    else if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.Lead] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Atan(Math.PI * d[(int)ItemsEnum.PitchDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
                    else if (d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NormalCircularPitch] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    else if (d[(int)ItemsEnum.DiametralPitch] * d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.DiametralPitch] / d[(int)ItemsEnum.NormalDiametralPitch]) * 180 / Math.PI;
                    else if (d[(int)ItemsEnum.ModulePitch] * d[(int)ItemsEnum.NormalModulePitch] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.NormalModulePitch] / d[(int)ItemsEnum.ModulePitch]) * 180 / Math.PI;
                    else if (d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.Lead] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                        d[(int)ItemsEnum.HelixAngle] = Math.Asin(d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
                }

                // calculate Normal or Transverse pitch from Helix Angle.
                if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] + d[(int)ItemsEnum.PitchDiameter] > 0
                    && d[(int)ItemsEnum.HelixAngle] > 0 && d[(int)ItemsEnum.Lead] == 0)
                {
                    // Only runs while lead is unknown. Normal pitch, module and pitch diameter are
                    // the transverse values times cos(helix), while normal diametral pitch is
                    // divided by it. For example, CP 0.5 at 30° gives NCP 0.43301.
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    if (d[(int)ItemsEnum.DiametralPitch] > 0)
                        d[(int)ItemsEnum.NormalDiametralPitch] = d[(int)ItemsEnum.DiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    if (d[(int)ItemsEnum.ModulePitch] > 0)
                        d[(int)ItemsEnum.NormalModulePitch] = d[(int)ItemsEnum.ModulePitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    if (d[(int)ItemsEnum.PitchDiameter] > 0)
                        d[(int)ItemsEnum.NormalPitchDiameter] = d[(int)ItemsEnum.PitchDiameter] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                }

                // Calculate Normal Circular Pitch.
                if (d[(int)ItemsEnum.NormalCircularPitch] == 0)
                    if (d[(int)ItemsEnum.NormalDiametralPitch] > 0 && metric == true)
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch] * 25.4; // MM/DP
                    else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch];
                    else if (d[(int)ItemsEnum.NormalModulePitch] > 0 && metric == true)
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalModulePitch] * Math.PI;
                    else if (d[(int)ItemsEnum.NormalModulePitch] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalModulePitch] / 25.4 * Math.PI;
                    else if (d[(int)ItemsEnum.NormalBaseDiameter] * d[(int)ItemsEnum.NormalPressureAngle] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalBaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                    else if (d[(int)ItemsEnum.HelixAngle] * d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.Lead] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = GearMath.Sine(d[(int)ItemsEnum.HelixAngle]) * d[(int)ItemsEnum.Lead] / d[(int)ItemsEnum.NumberOfTeeth];
                    else if (d[(int)ItemsEnum.NormalBasePitch] > 0)
                    {
                        // Normal base pitch needs a normal pressure angle. If none exists, it is
                        // made from the transverse one with tan NPA = cos(helix) × tan PA before
                        // NCP = NBP / cos NPA.
                        if (d[(int)ItemsEnum.NormalPressureAngle] == 0 && d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.HelixAngle] > 0)
                            d[(int)ItemsEnum.NormalPressureAngle] = Math.Atan(GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) *
                                GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
                        if (d[(int)ItemsEnum.NormalPressureAngle] > 0)
                            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalBasePitch] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                    }
                    else if (d[(int)ItemsEnum.NormalPitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
            } while (++i < 2 && d[(int)ItemsEnum.HelixAngle] == 0);

            // Calculate Lead.
            if (d[(int)ItemsEnum.Lead] == 0)
            {
                // Lead from pitch diameter and helix: Lead = π × PD / tan(helix), so PD 3 at 30°
                // gives 16.324. Otherwise Lead = N × NCP / sin(helix), measured along the normal.
                if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.HelixAngle] > 0)
                    d[(int)ItemsEnum.Lead] = Math.PI * d[(int)ItemsEnum.PitchDiameter] / GearMath.Tangent(d[(int)ItemsEnum.HelixAngle]);
                else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.HelixAngle] > 0)
                    d[(int)ItemsEnum.Lead] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Sine(d[(int)ItemsEnum.HelixAngle]);
            }
            // Calculate Normal Diametral Pitch from Normal Circular Pitch.
            if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                d[(int)ItemsEnum.NormalDiametralPitch] = Math.PI / d[(int)ItemsEnum.NormalCircularPitch];

            // In metric mode NCP is in millimetres, so π/NCP is per millimetre; the factor 25.4
            // keeps NDP per inch. For example, NCP 7.9796 mm gives 0.3937 × 25.4 = 10. Module then
            // follows as 25.4 / NDP in both modes, so NDP 10 gives 2.54.
            if (metric && d[(int)ItemsEnum.NormalCircularPitch] > 0)
                d[(int)ItemsEnum.NormalDiametralPitch] = d[(int)ItemsEnum.NormalDiametralPitch] * 25.4;
            // Calculate Normal Module Pitch from Normal Circular Pitch.
            if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                d[(int)ItemsEnum.NormalModulePitch] = 25.4 / d[(int)ItemsEnum.NormalDiametralPitch];
            // Calculate Normal Pressure Angle.
            if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.HelixAngle] > 0)
                d[(int)ItemsEnum.NormalPressureAngle] = Math.Atan(GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) *
                    GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
            // Calculate Normal Pitch Diameter.
            d[(int)ItemsEnum.NormalPitchDiameter] = d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;

            // Calculate Normal Base Pitch and Diameter.
            if (d[(int)ItemsEnum.NormalPressureAngle] > 0 && d[(int)ItemsEnum.NormalBasePitch] == 0)
                d[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalCircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
            else if (d[(int)ItemsEnum.NormalBasePitch] < d[(int)ItemsEnum.NormalCircularPitch] && d[(int)ItemsEnum.NormalBasePitch] > 0)
                d[(int)ItemsEnum.NormalPressureAngle] = Math.Acos(d[(int)ItemsEnum.NormalBasePitch] / d[(int)ItemsEnum.NormalCircularPitch]) * 180 / Math.PI;
            // Normal base diameter is rewritten on every call as N × NBP / π, so it is zero
            // whenever either factor is missing.
            d[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalBasePitch] / Math.PI;

            // Standard space widths default to half of each pitch. CustomStandard keeps a standard
            // normal space width already stored in r.
            if (dep_sys != (int)DepthEnum.CustomStandard || r[(int)ItemsEnum.NormalCircularTooth] == 0)
            {
                r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }

            // With no space width entered, and outside CustomStandard, the given normal space
            // width starts at the standard half pitch.
            if ((d[(int)ItemsEnum.NormalCircularTooth] + d[(int)ItemsEnum.CircularTooth]) == 0 && dep_sys != (int)DepthEnum.CustomStandard)
                d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];

            // Calculate Normal Circular Tooth using Transverse Circular Tooth.
            if (d[(int)ItemsEnum.CircularTooth] > 0 && d[(int)ItemsEnum.NormalCircularTooth] == 0)
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);

            // Get Transverse Diameter.
            if (d[(int)ItemsEnum.PitchDiameter] == 0 && d[(int)ItemsEnum.HelixAngle] > 0)
                d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NormalPitchDiameter] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            // Get Transverse Pressure Angle
            if (d[(int)ItemsEnum.PressureAngle] == 0 && d[(int)ItemsEnum.HelixAngle] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
                d[(int)ItemsEnum.PressureAngle] = Math.Atan(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) /
                    GearMath.Cosine(d[(int)ItemsEnum.HelixAngle])) * 180 / Math.PI;
            // store normal values before changing Transverse values. 
            for (int j = (int)ItemsEnum.NormalCircularPitch; j <= (int)ItemsEnum.NormalBaseDiameter; j++)
                r[j] = d[j];
            // Helix and lead go to the standard column with the normal items. chg_calc restores
            // the helix from r when it refuses a helix change.
            r[(int)ItemsEnum.HelixAngle] = d[(int)ItemsEnum.HelixAngle];
            r[(int)ItemsEnum.Lead] = d[(int)ItemsEnum.Lead];
        }

        /// <summary>
        /// Switches every length between inch and millimetre, then flips metric. Tooth count and
        /// helix angle are skipped in the first loop.
        /// </summary>
        public void Convert()
        {
            // Factor for this switch: 25.4 when going from inches to millimetres, the other
            // constant when going back.
            double con_val;

            if (metric)
                con_val = .03937007874015748;
            else
                con_val = 25.4;

            // Scales PitchDiameter through NormalCircularPitch in all four arrays, skipping tooth
            // count and helix angle. Diametral pitch, module and pressure angle lie outside these
            // ranges. With the 25.4 factors in their formulas they read the same in both units: CP
            // 0.5 in and CP 12.7 mm both give DP 6.28319.
            for (int i = (int)ItemsEnum.PitchDiameter; i <= (int)ItemsEnum.NormalCircularPitch; i++)
                switch (i)
                {
                    case (int)ItemsEnum.NumberOfTeeth: continue;
                    case (int)ItemsEnum.HelixAngle: continue;
                    default:
                        d[i] *= con_val;
                        r[i] *= con_val;
                        r1[i] *= con_val;
                        r2[i] *= con_val;
                        break;
                }
            // Normal pitch diameter through normal space width in d, r and r1.
            // NormalDiametralPitch, NormalModulePitch and NormalPressureAngle stay unscaled for
            // the same reason, and r2 is not touched for these rows.
            for (int i = (int)ItemsEnum.NormalPitchDiameter; i <= (int)ItemsEnum.NormalCircularTooth; i++)
            {
                d[i] *= con_val;
                r[i] *= con_val;
                r1[i] *= con_val;
            }
            // Circular pitch lies outside both loops and is scaled separately in d, r1 and r.
            d[(int)ItemsEnum.CircularPitch] *= con_val;
            r1[(int)ItemsEnum.CircularPitch] *= con_val;
            r[(int)ItemsEnum.CircularPitch] *= con_val;
            // Lengths stored outside the item arrays go through the same factor, so later
            // ChangeDepth and third-column comparisons work in one unit.
            combo_cp *= con_val;
            norm_base_space *= con_val;
            whole3 *= con_val;
            major3 *= con_val;
            ded3 *= con_val;

            // Convert for shapers and balls.

            // shap_dat[1] is number of teeth.
            // r[18] is ball size

            for (int i = 1; i <= 13; i++)
                if (i == 2 || i == 5 || i == 13 || i == 11 || i == 3 || i == 4
                    || i == 8 || i == 7 || i == 12)
                    shap_dat[i] *= con_val;

            // Switch metric condition.
            metric = !metric;
            // fine is rebuilt after the flag flips, so the allowance comes out in the new unit.
            if (metric)
                fine = .0508;
            else
                fine = .002;
        }

        /// <summary>
        /// Full solve from the entries in r1. Pitches and angles are filled first, then base sizes,
        /// then depths for the depth system, then ball size, space width and measurement under
        /// balls, and finally the third column. If any of items 1–7 is still not positive after the
        /// pitch stage, the method returns with depths and measurements untouched.
        /// </summary>
        public void entrcalc()
        {
            double tive_val;

            // Store theoretically calculated items, put entered items back at end.
            for (int i = 1; i <= (int)ItemsEnum.NormalCircularTooth; i++)
                d[i] = r1[i];

            // If both Circular Pitch and Diametral/Module Pitch are entered,
            // clear Circular Pitch from theoretical entries.
            if (metric && d[(int)ItemsEnum.ModulePitch] > 0)
            {
                // Module takes priority in metric mode. Clearing the CP and DP entries lets the
                // pitch cascade below rebuild them from module.
                r1[(int)ItemsEnum.CircularPitch] = 0;		// clear Circular Pitch value in array r1[]
                d[(int)ItemsEnum.CircularPitch] = 0;
                r1[(int)ItemsEnum.DiametralPitch] = 0;	// clear DP entry from theoretical entries
                d[(int)ItemsEnum.DiametralPitch] = 0;
            }
            if (!metric && d[(int)ItemsEnum.DiametralPitch] > 0)
            {
                // In inch mode diametral pitch takes priority, so entered circular pitch and
                // module are dropped.
                r1[(int)ItemsEnum.CircularPitch] = 0;
                d[(int)ItemsEnum.CircularPitch] = 0;	// if both CP & DP or MP are entered
                r1[(int)ItemsEnum.ModulePitch] = 0;		// clear MP and
                d[(int)ItemsEnum.ModulePitch] = 0;	// CP
            }

            // Get Helix Angle from Normal and Transverse items.
            if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0
                && d[(int)ItemsEnum.NormalCircularPitch] + d[(int)ItemsEnum.NormalDiametralPitch] +
                d[(int)ItemsEnum.NormalModulePitch] > 0 && d[(int)ItemsEnum.HelixAngle] + d[(int)ItemsEnum.Lead] > 0)
                chk_norm();

            // Set theoretical pressure angle to zero if defined in terms of outlets.
            if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] + d[(int)ItemsEnum.PitchDiameter] > 0 && d[(int)ItemsEnum.BasePitch] > 0)
                d[(int)ItemsEnum.PressureAngle] = 0;

            // Repeats while no transverse pitch has been found but tooth count and one of PD, base
            // pitch or base diameter exist. Each pass can fill items that unlock the next, and
            // chg_norm-style work through chk_norm carries values between the planes.
            do
            {
                // if CP, DP, & MP not defined, calc as needed, giving first priority to outlets.
                if (d[(int)ItemsEnum.CircularPitch] == 0)
                {
                    // Circular pitch cascade: from DP as π/DP (times 25.4 in metric); from module
                    // as MP × π in metric or MP/25.4 × π in inch; then from base pitch with PA,
                    // from PD with teeth, from normal values through the helix, or from base
                    // diameter. For example, DP 10 in inch mode gives CP 0.31416.
                    if (d[(int)ItemsEnum.DiametralPitch] > 0 && metric == true)
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch] *
                            25.4;
                    else if (d[(int)ItemsEnum.DiametralPitch] > 0)
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                    else if (d[(int)ItemsEnum.ModulePitch] > 0 && metric == true)
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] *
                            Math.PI;
                    else if (d[(int)ItemsEnum.ModulePitch] > 0)
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] / 25.4 *
                            Math.PI;
                    else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.BasePitch] > 0)
                    {
                        // With base pitch and pressure angle, CP = BP / cos PA. The derived CP is
                        // written back as an entry and the DP and MP entries are cleared, so later
                        // passes treat CP as given.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                        r1[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch];
                        r1[(int)ItemsEnum.DiametralPitch] = 0;
                        d[(int)ItemsEnum.DiametralPitch] = 0;
                        r1[(int)ItemsEnum.ModulePitch] = 0;
                        d[(int)ItemsEnum.ModulePitch] = 0;
                    }
                    else if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        // Calculate Circular Pitch
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];

                    }
                    else if (d[(int)ItemsEnum.HelixAngle] > 0)
                    {
                        // Normal to transverse: CP = NCP / cos(helix). For example, NCP 0.5 at 30°
                        // gives 0.57735.
                        if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0 && metric == true)
                            d[(int)ItemsEnum.CircularPitch] = 79.79645340118074 / d[(int)ItemsEnum.NormalDiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                            d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        else if (d[(int)ItemsEnum.NormalModulePitch] > 0 && metric == true)
                            d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        else if (d[(int)ItemsEnum.NormalModulePitch] > 0)
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalModulePitch] / 25.4 *
                                Math.PI / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        else if (d[(int)ItemsEnum.NormalBaseDiameter] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalBaseDiameter] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) /
                                GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]) * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                        else if (d[(int)ItemsEnum.NormalPitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth] /
                                GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.PressureAngle] > 0)
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) /
                            d[(int)ItemsEnum.NumberOfTeeth];
                }
                // Calculate CP, DP and MP based on each other.
                if (d[(int)ItemsEnum.DiametralPitch] == 0)
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric == true)
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch] * 25.4;
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                // Module is kept in millimetres in both modes: CP/π in metric, 25.4 × CP/π in
                // inch. For example, CP 0.31416 in gives 2.54.
                if (d[(int)ItemsEnum.ModulePitch] == 0)
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric == true)
                        d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                        d[(int)ItemsEnum.ModulePitch] = 25.4 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                // With tooth count, both circular pitches and normal base pitch present, the
                // pressure angle is cleared in both d and r1. That way it is rebuilt from the
                // normal pressure angle below.
                if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalBasePitch] * d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NormalCircularPitch] > 0)
                {
                    d[(int)ItemsEnum.PressureAngle] = 0;
                    r1[(int)ItemsEnum.PressureAngle] = 0;
                }

                // Calculate Pressure Angle.
                if (d[(int)ItemsEnum.PressureAngle] == 0)
                {
                    // Pressure angle cascade, in degrees: tan PA = tan NPA / cos(helix); else
                    // acos(BP/CP); else acos(BD/PD); else acos(BD / (N × CP / π)). The first two
                    // arccos branches check that the ratio is below 1 before using it.
                    if (d[(int)ItemsEnum.NormalPressureAngle] * d[(int)ItemsEnum.HelixAngle] > 0)
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arctand(
            (GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle])));
                    else if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch])	// Calculate Pressure angle
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arccos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]);
                    else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]);
                    else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.BaseDiameter] > 0)
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI));
                }

                // Calculate Transverse Pitch Diameter
                if (d[(int)ItemsEnum.PitchDiameter] == 0 || d[(int)ItemsEnum.CircularPitch] > 0)
                    if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] > 0)
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                    // Calculate Transverse Pitch Diameter using Transverse Base Diameter and PA
                    else if (d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.PressureAngle] > 0)
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.BaseDiameter] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                // Calculate Number of Teeth.
                if (d[(int)ItemsEnum.NumberOfTeeth] == 0)
                {
                    // tive_val stays zero when no rule applies, and zero is not stored, so the
                    // tooth count stays unknown.
                    tive_val = 0;
                    // Tooth count is rounded to a whole number. PD 4 and CP 0.31416 give 40. From
                    // the major the rule is round(Major × π / CP - 2), so a 4.2 major gives 42 - 2
                    // = 40.
                    if (d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.PitchDiameter] > 0)
                        tive_val = (int)Math.Round(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch]);
                    // Calculate Number of Teeth, using Transverse Base Diameter, Circular Pitch and PA
                    else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.CircularPitch] > 0)
                        tive_val = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]));
                    else if (d[(int)ItemsEnum.MajorDiameter] * d[(int)ItemsEnum.CircularPitch] > 0)
                        tive_val = (int)Math.Round(d[(int)ItemsEnum.MajorDiameter] / d[(int)ItemsEnum.CircularPitch] * Math.PI - 2);
                    // Calculate Number of Teeth, using Transverse Circular Pitch and Base Pitch
                    else if (d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.BaseDiameter] > 0)
                        tive_val = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.BasePitch]);
                    if (tive_val > 0)
                        d[(int)ItemsEnum.NumberOfTeeth] = tive_val;
                }
                // r receives the tooth count on each pass. The pitch diameter just above is
                // recomputed as CP × N / π whenever CP is known, so an entered PD that disagrees
                // with the pitch is overwritten.
                r[(int)ItemsEnum.NumberOfTeeth] = d[(int)ItemsEnum.NumberOfTeeth];
                // chk_norm runs whenever any helical item is present, so the two planes agree
                // before the loop test.
                if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.Lead] + d[(int)ItemsEnum.NormalCircularPitch] + d[(int)ItemsEnum.NormalDiametralPitch]
                    + d[(int)ItemsEnum.NormalModulePitch] + d[(int)ItemsEnum.NormalBasePitch] + d[(int)ItemsEnum.NormalPressureAngle]
                    + d[(int)ItemsEnum.NormalPitchDiameter] + d[(int)ItemsEnum.NormalBaseDiameter] > 0)
                    chk_norm();
            } while (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0 &&
                d[(int)ItemsEnum.NumberOfTeeth] * (d[(int)ItemsEnum.PitchDiameter] + d[(int)ItemsEnum.BasePitch] + d[(int)ItemsEnum.BaseDiameter]) > 0);

            // Get base dimensions from each other.
            if (d[(int)ItemsEnum.BasePitch] == 0)
                if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.CircularPitch] > 0)
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                else if (d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
            // An existing base diameter is recomputed from base pitch so the two agree. When it is
            // zero the BD × N test fails and it comes from PD × cos PA instead, so PD 4 at 20°
            // gives 3.75877.
            if (d[(int)ItemsEnum.BaseDiameter] == 0 || d[(int)ItemsEnum.BasePitch] > 0)
                if (d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.PitchDiameter] > 0)
                    d[(int)ItemsEnum.BaseDiameter] = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * d[(int)ItemsEnum.PitchDiameter];

            // Items 1–7 are copied to the standard column. The first one that is not positive ends
            // entrcalc here, so nothing below runs for an under-defined gear.
            for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.BaseDiameter; i++)
            {
                if (d[i] > 0)
                    r[i] = d[i];
                else return;
            }

            // The given minor is derived only when none was entered. On an internal gear the
            // addendum lies inside the pitch circle, so minor = PD - 2 × addendum.
            if (r1[(int)ItemsEnum.MinorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Addendum] > 0)
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Addendum];
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0)
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
            }

            // Standard minor per depth system. Hob through FinePitch use an addendum of NCP/π (NCP
            // 0.31416 gives minor = PD - 0.2), AGMA stub uses 0.8 of that, and ComboStub uses
            // combo_cp. The spline systems also set standard addendum, dedendum, major and whole
            // depth here.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.AGMAStub:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 1.6 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * combo_cp / Math.PI;
                    break;
                case (int)DepthEnum.CustomStandard:
                    // CustomStandard keeps a stored standard addendum only while the resulting
                    // minor stays outside the base circle. Otherwise it falls back to the hob
                    // addendum and clears the stored one.
                    if (r[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum] > d[(int)ItemsEnum.BaseDiameter])
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        r[(int)ItemsEnum.Addendum] = 0;
                    }
                    break;
                // 30° full fillet spline: addendum combo_cp/π, dedendum 1.8 or 2 × combo_cp/π
                // depending on Constant.SplineFullFilletPitchLimit. For example, combo_cp 0.5236
                // gives addendum 0.16667 and, below the limit, dedendum 0.33333.
                case (int)DepthEnum.InvSpline30FF:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    else
                        r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                // Flat root 1950: dedendum 1.2 × combo_cp/π plus .002 inch, replaced by the .0508
                // mm form in metric mode.
                case (int)DepthEnum.Invspline30Flat1950:

                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .002;
                    if (metric)
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .0508;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                case (int)DepthEnum.Invspline30Flat1970:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                // 37.5° system: addendum 0.8 × combo_cp/π and dedendum 1.53 × combo_cp/π plus .005
                // in or .127 mm. Its standard normal space width is wider than half the pitch: in
                // inch mode NCP/2 + 0.1 × NCP/π, so NCP 0.5236 gives 0.2618 + 0.01667 = 0.27847.
                // The given space width follows unless one was entered.
                case (int)DepthEnum.Invspline37PA:

                    r[(int)ItemsEnum.Addendum] = .8 * combo_cp / Math.PI;
                    if (metric)
                        r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .127;
                    else
                        r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .005;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + 2.54 *
                            d[(int)ItemsEnum.NormalCircularPitch] / 79.79645340118074;
                        else
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + .1 *
                                d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        if (r1[(int)ItemsEnum.NormalCircularTooth] == 0)
                            d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;

                // 45° system: addendum 0.6 and dedendum 1.5 × combo_cp/π, with standard normal
                // space width NCP/2 + 0.2 × NCP/π in inch mode.
                case (int)DepthEnum.Invspline45PA:

                    r[(int)ItemsEnum.Addendum] = .6 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.5 * combo_cp / Math.PI;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + 5.08 *
                            d[(int)ItemsEnum.NormalCircularPitch] / 79.79645340118074;
                        else
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + .2 *
                                d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        if (r1[(int)ItemsEnum.NormalCircularTooth] == 0)
                            d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    if (r1[(int)ItemsEnum.NormalCircularTooth] == 0)
                        d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];
                    break;
                // The ANSI systems size depths from the standard normal pitch in r, and only when
                // a standard normal space width exists; otherwise the previous standard addendum
                // and dedendum remain. Metric multiplies the module and inch divides by NDP, so
                // NDP 10 gives addendum 0.05, dedendum 0.075 and whole depth 0.125. Later
                // whole-depth and addendum rules skip these systems.
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .75 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .75 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    break;
                // Full fillet variant: 0.5, 0.9 and 1.4 of the module or of 1/NDP.
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .9 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .9 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    break;
                // 37.5° variant: 0.45, 0.7 and 1.15 of the module or of 1/NDP.
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .45 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .7 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .45 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .7 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    break;
                // 45° variant: 0.4, 0.6 and 1.0 of the module or of 1/NDP.
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .4 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .6 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .4 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .6 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    break;
            }

            // prevent minor diameter from going below base diameter.
            if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
                r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];

            // An entered or entry-derived minor wins; the standard minor is used only while the
            // given one is still zero.
            if (d[(int)ItemsEnum.MinorDiameter] == 0)
                d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
            // The given major, when not entered, is PD + 2 × dedendum, or else minor + 2 × whole
            // depth.
            if (r1[(int)ItemsEnum.MajorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Dedendum] > 0)
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.Dedendum];
                else if (d[(int)ItemsEnum.WholeDepth] > 0)
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2 * d[(int)ItemsEnum.WholeDepth];
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
            }

            // Standard major for the gear-depth systems; the splines set it above. Hob, Shaper and
            // FullFillet use (depth - 1) × NCP/π as dedendum, so Shaper 2.25 with NCP 0.31416
            // gives PD + 0.25. FinePitch uses 1.2 × NCP/π + fine, which is 0.122 in at NCP
            // 0.31416.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                    break;
                case (int)DepthEnum.AGMAStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;
                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                    break;
                // CustomStandard uses its stored standard dedendum when present, and the 2.1571
                // hob factor otherwise.
                case (int)DepthEnum.CustomStandard:
                    if (r[(int)ItemsEnum.Dedendum] > 0)
                        r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    else r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;
            }

            if (d[(int)ItemsEnum.MajorDiameter] == 0)
                d[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];

            // Calculate Additional Dimensions.
            if (r1[(int)ItemsEnum.MinorDiameter] > 0 && r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                // When both diameters are entered, any entered addendum, dedendum and whole depth
                // are dropped so they are rebuilt from the diameters.
                r1[(int)ItemsEnum.Dedendum] = 0;
                r1[(int)ItemsEnum.WholeDepth] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
                d[(int)ItemsEnum.Dedendum] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.Addendum] = 0;
            }

            if (r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                // An entered major clears the entered addendum, and an entered minor just below
                // clears the entered dedendum, before each is recomputed.
                d[(int)ItemsEnum.Addendum] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
            }

            if (r1[(int)ItemsEnum.MinorDiameter] > 0)
            {
                d[(int)ItemsEnum.Dedendum] = 0;
                r1[(int)ItemsEnum.Dedendum] = 0;
            }

            if (r1[(int)ItemsEnum.Dedendum] > 0 && r1[(int)ItemsEnum.Addendum] > 0)
            {
                // Addendum and dedendum together define whole depth, so an entered whole depth is
                // dropped.
                r1[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
            }

            // Calculate Whole Depth.
            if (r1[(int)ItemsEnum.WholeDepth] == 0)
                if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.MinorDiameter] > 0)
                    d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                else if (d[(int)ItemsEnum.Dedendum] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                    d[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.Dedendum];

            // Standard whole depth follows the standard diameters, except for the ANSI systems,
            // whose whole depth was set directly from the module.
            if (dep_sys < (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
                r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;

            if (d[(int)ItemsEnum.WholeDepth] == 0)
                d[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth];
            // Calculate Addendum.
            if (r1[(int)ItemsEnum.Addendum] == 0 && dep_sys < (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
            {
                // Addendum = (PD - minor)/2, so PD 4 with minor 3.8 gives 0.1.
                if (d[(int)ItemsEnum.MinorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                    d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                    d[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum];
            }
            // The standard addendum is rebuilt from the standard diameters for every system, the
            // ANSI ones included, so it matches the standard minor.
            r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;					// this is the dependant variable...		
            if (d[(int)ItemsEnum.Addendum] == 0)
                d[(int)ItemsEnum.Addendum] = r[(int)ItemsEnum.Addendum];
            // Calculate Dedendum.
            if (r1[(int)ItemsEnum.Dedendum] == 0)
                if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                    d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                else if (d[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.WholeDepth] > 0)
                    d[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum];

            // As with whole depth, the ANSI systems keep the standard dedendum set from the
            // module.
            if (dep_sys < (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
                r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.PitchDiameter]) / 2;	// this is the dependant variable...		
            if (d[(int)ItemsEnum.Dedendum] == 0)
                d[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];
            // Get Transverse and Normal Tooth Thicknesses.
            if (r1[(int)ItemsEnum.MinorDiameter] + r1[(int)ItemsEnum.MajorDiameter] + r1[(int)ItemsEnum.Dedendum] +
                r1[(int)ItemsEnum.WholeDepth] + r1[(int)ItemsEnum.Addendum] > 0)
            {
                // The third column is built only when some depth item was entered. whole is the
                // depth the standard major gives against the given minor. It is kept when it
                // differs from either whole depth, but dropped again when it differs from the
                // given one and is below the standard one.
                whole3 = 0;
                double whole = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                if (Math.Abs(whole - r[(int)ItemsEnum.WholeDepth]) > tolerance || Math.Abs(whole - d[(int)ItemsEnum.WholeDepth]) > tolerance)
                    whole3 = whole;
                if (Math.Abs(whole - d[(int)ItemsEnum.WholeDepth]) > tolerance && whole < r[(int)ItemsEnum.WholeDepth])
                    whole3 = 0;
                ded3 = 0;
                major3 = 0;
                whole = 0; // radial width of third column = 0 if dimensions are the same.

                // major3 and ded3 show the standard major and dedendum only where these differ
                // from the given ones by more than tolerance.
                if (Math.Abs(r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) > tolerance)
                    major3 = r[(int)ItemsEnum.MajorDiameter];
                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance)
                    ded3 = r[(int)ItemsEnum.Dedendum];
            }

            // A third-column dedendum is hidden when the given major lies inside the pitch circle
            // or when it exceeds whole3.
            if (d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter] || ded3 > whole3)
                ded3 = 0;

            // Set default ball sizes
            if (r1[(int)ItemsEnum.BallSize] == 0)
            {
                // Default ball when none was entered: 1.44 × NCP/π, raised to 1.728 for systems
                // 9–12 and the ANSI 30° and 37.5° systems, and to 1.92 for the two 45° systems.
                // NCP 0.31416 gives 0.144, 0.1728 or 0.192.
                d[(int)ItemsEnum.BallSize] = 1.44 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                if (dep_sys >= (int)DepthEnum.InvSpline30FF && dep_sys < (int)DepthEnum.Invspline45PA)
                    d[(int)ItemsEnum.BallSize] = 1.728 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                if (dep_sys == (int)DepthEnum.Invspline45PA)
                    d[(int)ItemsEnum.BallSize] = 1.92 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                if (dep_sys >= (int)DepthEnum.AnsiSplineMod30PaFlatRoot && dep_sys <= (int)DepthEnum.AnsiSplineMod375PaFullFillet)
                    d[(int)ItemsEnum.BallSize] = 1.728 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                if (dep_sys == (int)DepthEnum.AnsiSplineMod45PaFullFillet)
                    d[(int)ItemsEnum.BallSize] = 1.92 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
            }

            // An entered ball is copied to the standard column so both measurements use the same
            // ball.
            if (r1[(int)ItemsEnum.BallSize] > 0)
                r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];

            // -1 asks for the optimum ball from opt_pin. Since -1 is neither zero nor positive,
            // the two branches above skip it. The result replaces the -1 in r1, so the next
            // entrcalc treats it as an entered ball.
            if (r1[(int)ItemsEnum.BallSize] == -1)
            {
                // opt_pin receives half the transverse circular pitch when no transverse space
                // width exists, and the normal space width otherwise.
                if (d[(int)ItemsEnum.CircularTooth] == 0)
                    tive_val = d[(int)ItemsEnum.CircularPitch] / 2;
                else
                    tive_val = d[(int)ItemsEnum.NormalCircularTooth];
                r1[(int)ItemsEnum.BallSize] = InternalHelicalMath.opt_pin(tive_val, d[(int)ItemsEnum.NormalCircularPitch],
                    d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                d[(int)ItemsEnum.BallSize] = r1[(int)ItemsEnum.BallSize];
                r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
                r1[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
            }
            // Set Transverse and Normal circular space widths to same entered value.
            if (d[(int)ItemsEnum.CircularTooth] > 0 && r1[(int)ItemsEnum.NormalCircularTooth] > 0)
                d[(int)ItemsEnum.CircularTooth] = 0;

            // An entered measurement under balls overrides both space widths; they are cleared and
            // rebuilt from the measurement below.
            if (r1[(int)ItemsEnum.MeasureUnderBalls] > 0)
            {
                d[(int)ItemsEnum.CircularTooth] = 0;
                d[(int)ItemsEnum.NormalCircularTooth] = 0;
            }

            // The standard transverse space width follows the standard normal one through the
            // helix. Because && binds before ||, the normal one is then recomputed from the
            // transverse one for every system except CustomStandard, and for CustomStandard only
            // when it was zero while the transverse one was set.
            if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            if (r[(int)ItemsEnum.NormalCircularTooth] == 0 && r[(int)ItemsEnum.CircularTooth] > 0 || dep_sys != (int)DepthEnum.CustomStandard)
                r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);

            // Calculate the Circ.Space Width or the Measure Under Balls
            if (d[(int)ItemsEnum.CircularTooth] == 0)
            {
                // Space width from the measurement via muw2circ, else from the normal space width
                // / cos(helix), else half the circular pitch.
                if (d[(int)ItemsEnum.MeasureUnderBalls] > 0)
                    d[(int)ItemsEnum.CircularTooth] = InternalHelicalMath.muw2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderBalls], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                else if (d[(int)ItemsEnum.NormalCircularTooth] > 0 && d[(int)ItemsEnum.HelixAngle] > 0)
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                else
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }

            // The measurement is produced only when none is present; an entered one was already
            // turned into a space width above.
            if (d[(int)ItemsEnum.MeasureUnderBalls] == 0 && d[(int)ItemsEnum.CircularTooth] > 0)
                d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);

            // The normal space width is rederived from the final transverse one each time.
            if (d[(int)ItemsEnum.CircularTooth] > 0)
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);

            // store theoretical calculations in r array.

            if (r[(int)ItemsEnum.CircularTooth] == 0)
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;

            // The standard measurement uses the standard space width but the given ball, so the
            // two columns compare measurements over the same ball.
            r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            // The base space width, which std_tuth keeps through a pitch change.
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            // Needs a positive lead; with zero lead norm_base_space keeps its earlier value.
            if (d[(int)ItemsEnum.Lead] > 0)
                norm_base_space = GearMath.Cosine(GearMath.arctand(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.Lead])) *
                    d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            // check if the Circ.Space Width has changed, and calculate new third column as needed.
            if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance)
            {
                // A wider space than standard lets the cutter reach deeper, shifting the dedendum
                // by half the space difference over tan PA. For example, standard 0.15708, given
                // 0.16708, PA 20°: (-0.01 × 0.5) / 0.36397 = -0.01374, so ded3 is the standard
                // dedendum plus 0.01374 and major3 grows by twice that.
                double tive = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                ded3 = r[(int)ItemsEnum.Dedendum] - tive;
                major3 = r[(int)ItemsEnum.PitchDiameter] + 2 * ded3;
                whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            else ClearThirdColumn();
        }

        /// <summary>
        /// Rebuilds the normal values from the transverse ones after a pitch change with lead held:
        /// helix, NCP, NDP, module, NPA and NPD, then copies items 19–23 to r. Needs positive lead
        /// and CP. The standard normal space width resets to half NCP, and normal base pitch and
        /// diameter are not updated here.
        /// </summary>
        public void getnorms()
        {
            // tan(helix) = π × PD / Lead, so a new pitch diameter at fixed lead changes the helix.
            d[(int)ItemsEnum.HelixAngle] = GearMath.arctand(Math.PI * d[(int)ItemsEnum.PitchDiameter] / d[(int)ItemsEnum.Lead]);
            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            d[(int)ItemsEnum.NormalDiametralPitch] = Math.PI / d[(int)ItemsEnum.NormalCircularPitch];
            if (metric)
                d[(int)ItemsEnum.NormalDiametralPitch] = d[(int)ItemsEnum.NormalDiametralPitch] * 25.4;
            d[(int)ItemsEnum.NormalModulePitch] = 25.4 / d[(int)ItemsEnum.NormalDiametralPitch];
            d[(int)ItemsEnum.NormalPressureAngle] =
                GearMath.arctand(GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) * GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]));
            d[(int)ItemsEnum.NormalPitchDiameter] = d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
            for (int i = (int)ItemsEnum.NormalCircularPitch; i <= (int)ItemsEnum.NormalPitchDiameter; i++)
                r[i] = d[i];
            r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
            r[(int)ItemsEnum.HelixAngle] = d[(int)ItemsEnum.HelixAngle];
            // The given normal space width follows the given transverse one at the new helix.
            d[(int)ItemsEnum.NormalCircularTooth] = GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) * d[(int)ItemsEnum.CircularTooth];
        }

        /// <summary>
        /// Resets the standard space width after a pitch change and recomputes the given one. A
        /// given measurement under balls is held and turned back into a space width; otherwise the
        /// base space width in base_tuth is held.
        /// </summary>
        public void std_tuth()
        {
            r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            // Shaper Exact takes its standard space width from shap_dat ShaperTooth, the value
            // fig_shap stores.
            if (dep_sys == (int)DepthEnum.ShaperExact)
                r[(int)ItemsEnum.CircularTooth] = shap_dat[7];
            r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            // Without a measurement, CT = PD × (base_tuth/BD - inv PA). For example, base_tuth
            // 0.20363 on BD 3.75877 gives 0.054174; at PA 20° (inv 0.014904) and PD 4 this returns
            // CT 0.15708.
            if (d[(int)ItemsEnum.MeasureUnderBalls] > 0)
                d[(int)ItemsEnum.CircularTooth] = InternalHelicalMath.muw2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderBalls], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            else
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] *
                    (base_tuth / d[(int)ItemsEnum.BaseDiameter] - GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            // Shaper Exact also refreshes clr_intr, since the mesh with the shaper depends on the
            // new space width.
            if (dep_sys == (int)DepthEnum.ShaperExact)
                intrfere(ref clr_intr);
        }

        /* ************************** mod_intern ************************** */
        public void chg_calc(int item_chg)
        {
            // Incremental re-solve after one edited item; item_chg is its ItemsEnum value.
            // Pitch-type edits are turned into a circular pitch change (item_chg becomes 1) with
            // base pitch, lead and tooth count held, and base-size edits move the pressure angles
            // instead. A refused edit gets -1 in its slot and an early return. Afterwards the
            // standard depths, given depths, space width, measurement, third column and ball are
            // refreshed.
            double temp;
            double temper = 0, local = 0;
            int tv;
            bool circ_change, shp_defn;

            // Helix edit at fixed lead: CP = Lead × tan(helix) / N. With lead 16.324 and 30 teeth,
            // 30° gives 0.31416 and 32° gives 0.34001, a 7.6% change, which is accepted.
            if (item_chg == (int)ItemsEnum.HelixAngle)
            {
                temper = d[(int)ItemsEnum.Lead] * GearMath.Tangent(d[(int)ItemsEnum.HelixAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                if (Math.Abs(d[(int)ItemsEnum.CircularPitch] - temper) / temper < .15)	// less than 15% difference
                {
                    d[(int)ItemsEnum.CircularPitch] = temper;
                    item_chg = 1;
                    circ_change = true;
                    r1[(int)ItemsEnum.Lead] = 0;
                }
                else
                {
                    // On refusal the helix is restored from the standard column before the
                    // exception leaves, so d keeps its old helix.
                    d[(int)ItemsEnum.HelixAngle] = r[(int)ItemsEnum.HelixAngle];
                    throw new System.Exception("Large Helix Angle change will cause problems.");
                }
            }

            // Both flags start false here. A helix edit that got this far carries on as item_chg =
            // 1 and sets circ_change again in the pitch block below.
            circ_change = false;
            shp_defn = false;
            // Edits to items 19–23 each give a new NCP; for NPA the normal base pitch is held, NCP
            // = NBP / cos NPA. The helix then follows from sin(helix) = N × NCP / Lead and CP =
            // NCP / cos(helix). For example, 30 teeth, NCP 0.5 and lead 30 give 30° and CP
            // 0.57735.
            if (item_chg > (int)ItemsEnum.BallSize && item_chg < (int)ItemsEnum.NormalBasePitch)
            {
                switch (item_chg)
                {
                    // In metric mode NCP from NDP is multiplied by 25.4 because NDP stays per
                    // inch. From module, NCP = π × module in millimetres, or π × module / 25.4 in
                    // inches.
                    case (int)ItemsEnum.NormalDiametralPitch:
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch];
                        if (metric)
                            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] * 25.4;
                        break;
                    case (int)ItemsEnum.NormalModulePitch:
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch] / 25.4;
                        if (metric)
                            d[(int)ItemsEnum.NormalCircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch];
                        break;
                    case (int)ItemsEnum.NormalPressureAngle:
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalBasePitch] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                        break;
                    case (int)ItemsEnum.NormalPitchDiameter:
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                        break;
                }
                d[(int)ItemsEnum.HelixAngle] = GearMath.arcsin(d[(int)ItemsEnum.NumberOfTeeth] *
                    d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.Lead]);
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                item_chg = 1;
                circ_change = true;
            }

            // A pressure angle of 90° or more is refused with -1. Otherwise base pitch is held: CP
            // = BP / cos PA, so BP 0.29521 at 20° gives 0.31416.
            if (item_chg == (int)ItemsEnum.PressureAngle)
            {
                if (d[(int)ItemsEnum.PressureAngle] >= 90)
                {
                    d[(int)ItemsEnum.PressureAngle] = -1;
                    return;
                }
                else
                {
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                    item_chg = 1;
                }
            }
            // The pitch diameter must stay outside the base circle, giving CP = PD × π / N. A
            // refused PD is marked -1 and its entry cleared.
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
            if (item_chg == (int)ItemsEnum.HelixAngle)
            {
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.Lead] * GearMath.Tangent(d[(int)ItemsEnum.HelixAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                item_chg = 1;
            }

            // CP edit: DP = π / CP (times 25.4 in metric) and module = 25.4 / DP, so module stays
            // in millimetres.
            if (item_chg == (int)ItemsEnum.CircularPitch)
            {
                d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                if (metric)
                    d[(int)ItemsEnum.DiametralPitch] = d[(int)ItemsEnum.DiametralPitch] * 25.4;
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }

            if (item_chg == (int)ItemsEnum.DiametralPitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                if (metric)
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * 25.4;
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }

            // Module edit: CP = π × MP / 25.4 in inch mode or π × MP in metric, and DP = 25.4 /
            // MP.
            if (item_chg == (int)ItemsEnum.ModulePitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch] / 25.4;
                if (metric)
                    d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch];
                d[(int)ItemsEnum.DiametralPitch] = 25.4 / d[(int)ItemsEnum.ModulePitch];
            }

            // Every pitch-type change ends here with base pitch held. A circular pitch below the
            // base pitch has no real pressure angle, so the edit is refused: the slot in item_chg
            // gets -1, its entry is cleared and the other pitch forms are restored from r.
            if (item_chg < (int)ItemsEnum.BasePitch)
            {
                if (d[(int)ItemsEnum.CircularPitch] < d[(int)ItemsEnum.BasePitch])
                {
                    d[item_chg] = -1;
                    r1[item_chg] = 0;
                    for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.ModulePitch; i++)
                        if (i != item_chg)
                            d[i] = r[i];
                    return;
                }
                // The pressure angle follows from the held base pitch, acos(BP/CP), unless it was
                // the edited item. Then PD = N × CP / π, and getnorms carries the normal plane
                // along.
                if (item_chg != (int)ItemsEnum.PressureAngle)
                    d[(int)ItemsEnum.PressureAngle] = GearMath.arccos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]);
                d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                getnorms();
                circ_change = true;
            }

            // Base-size edits. tv picks the matching pitch item: 6 and 24 are divisible by 6 and
            // use tv 5, so base pitch 6 is checked against CP 1 and normal base pitch 24 against
            // NCP 19. 7 and 25 use tv 2, so base diameter 7 is checked against PD 5 and 25 against
            // NPD 23. A base size above its partner is cleared and the call returns.
            if (item_chg == (int)ItemsEnum.BasePitch || item_chg == (int)ItemsEnum.BaseDiameter || item_chg == (int)ItemsEnum.NormalBasePitch || item_chg == (int)ItemsEnum.NormalBaseDiameter)
            {
                if (item_chg % 6 == 0)
                    tv = 5;
                else tv = 2;
                if (d[item_chg] > d[item_chg - tv])
                {
                    r1[item_chg] = 0;
                    d[item_chg] = 0;
                    return;
                }
                else
                {
                    // The other base size follows from the tooth count: BD = BP × N / π, or BP =
                    // BD × π / N.
                    switch (item_chg)
                    {
                        case (int)ItemsEnum.BasePitch: d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI; break;
                        case (int)ItemsEnum.BaseDiameter: d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth]; break;
                        case (int)ItemsEnum.NormalBasePitch: d[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalBasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI; break;
                        case (int)ItemsEnum.NormalBaseDiameter: d[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalBaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth]; break;
                    }

                    // Transverse base edits set PA = acos(BD/PD) and carry it to the normal plane
                    // with tan NPA = tan PA × cos(helix). Normal base edits go the other way,
                    // starting from NBD/NPD.
                    if (item_chg < (int)ItemsEnum.NormalBasePitch)
                    {
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]);
                        d[(int)ItemsEnum.NormalPressureAngle] = GearMath.arctand(GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]) * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]));
                        d[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalCircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                        d[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalBasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                    }
                    else
                    {
                        d[(int)ItemsEnum.NormalPressureAngle] = GearMath.arccos(d[(int)ItemsEnum.NormalBaseDiameter] / d[(int)ItemsEnum.NormalPitchDiameter]);
                        d[(int)ItemsEnum.PressureAngle] = GearMath.arctand(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]));
                        d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                        d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                    }
                    // The new angles and base sizes go to the standard column too, so both columns
                    // share them.
                    r[(int)ItemsEnum.NormalPressureAngle] = d[(int)ItemsEnum.NormalPressureAngle];
                    r[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalBasePitch];
                    r[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalBaseDiameter];

                    r[(int)ItemsEnum.PressureAngle] = d[(int)ItemsEnum.PressureAngle];
                    r[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BasePitch];
                    r[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BaseDiameter];

                    norm_base_space = GearMath.Cosine(GearMath.arctand(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.Lead]))
                        * d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));

                    // shp_defn makes the third column and both measurements under balls be
                    // recomputed further down.
                    shp_defn = true;
                }
            }

            // Items 1–7 are copied to r for any item_chg still below CircularTooth here, which
            // covers the pitch-type and transverse base edits; depth, space, ball and normal-base
            // edits skip it.
            if (item_chg < (int)ItemsEnum.CircularTooth)
                for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.BaseDiameter; i++)
                    r[i] = d[i];

            // After a pitch change the standard depths are rebuilt. The spline systems set
            // addendum and dedendum from combo_cp, and the 37.5° and 45° ones also widen the
            // standard transverse space width. Every system past ShaperExact then takes minor,
            // major and whole depth from those.
            if (circ_change)
            {
                switch (dep_sys)
                {
                    case (int)DepthEnum.InvSpline30FF:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                            r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                        else
                            r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.Invspline30Flat1950:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .002;
                        if (metric)
                            r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .0508;
                        break;
                    case (int)DepthEnum.Invspline30Flat1970:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.Invspline37PA:
                        r[(int)ItemsEnum.Addendum] = .8 * combo_cp / Math.PI;
                        if (metric)
                            r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .127;
                        else r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .005;
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric)
                                r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] +
                                    .254 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            else
                                r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] +
                                    .1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                        break;
                    case (int)DepthEnum.Invspline45PA:
                        r[(int)ItemsEnum.Addendum] = .6 * combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.5 * combo_cp / Math.PI;
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric)
                                r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] +
                                    .508 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            else r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] +
                                    .2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                        break;
                }
                if (dep_sys > (int)DepthEnum.ShaperExact)
                {
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                else
                {
                    // The gear-depth systems rebuild the standard minor and major as in entrcalc,
                    // and CustomStandard keeps its stored diameters. ShaperExact sets the minor
                    // from the shaper major against the shaper pitch diameter N_shaper × CP / π,
                    // and the major from N_shaper × NCP / π against the shaper minor.
                    switch (dep_sys)
                    {
                        case (int)DepthEnum.Hob:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.Shaper:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.FullFillet:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.FinePitch:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.AGMAStub:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 1.6 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.ComboStub:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * combo_cp / Math.PI;
                            break;
                        case (int)DepthEnum.CustomStandard:
                            break;
                        case (int)DepthEnum.ShaperExact:
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[(int)ShaperTitles.Major] - shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                            break;
                    }

                    switch (dep_sys)
                    {
                        case (int)DepthEnum.Hob:
                        case (int)DepthEnum.Shaper:
                        case (int)DepthEnum.FullFillet:
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) *
                                d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.FinePitch:
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                            break;
                        case (int)DepthEnum.AGMAStub:
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                            break;
                        case (int)DepthEnum.ComboStub:
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) * combo_cp /
                                Math.PI;
                            break;
                        case (int)DepthEnum.CustomStandard:
                            break;
                        case (int)DepthEnum.ShaperExact:
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI -
                                shap_dat[(int)ShaperTitles.Minor]);
                            break;
                    }
                    // Whole depth, dedendum and addendum then follow from the new standard
                    // diameters.
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                }
            }

            // Given-column depth rules for an internal gear: addendum = (PD - minor)/2 and
            // dedendum = (major - PD)/2. Through a pitch change the given minor and major stay
            // put, and only their split about the new PD moves.
            if (item_chg == (int)ItemsEnum.MinorDiameter || circ_change)
                d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;

            if (item_chg == (int)ItemsEnum.MajorDiameter || circ_change)
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;

            // A whole-depth edit keeps the minor and moves the major: major = minor + 2 × whole
            // depth.
            if (item_chg == (int)ItemsEnum.WholeDepth)
            {
                d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2 * d[(int)ItemsEnum.WholeDepth];
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
            }
            // An addendum edit moves the minor and a dedendum edit moves the major, each measured
            // from the pitch diameter.
            if (item_chg == (int)ItemsEnum.Addendum)
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Addendum];

            if (item_chg == (int)ItemsEnum.Dedendum)
                d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.Dedendum];

            // Any edit of items 10–14 ends with whole depth recomputed from the diameters, keeping
            // it consistent with the moved major or minor.
            if (item_chg > (int)ItemsEnum.NumberOfTeeth && item_chg < (int)ItemsEnum.HelixAngle)
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;

            // Measurement edit: the space width comes from muw2circ, and the entered space width
            // is cleared so the measurement governs.
            if (item_chg == (int)ItemsEnum.MeasureUnderBalls)
            {
                d[(int)ItemsEnum.CircularTooth] = InternalHelicalMath.muw2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureUnderBalls], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                r1[(int)ItemsEnum.CircularTooth] = 0;
            }

            // Space-width edit: the measurement follows from circ2mow, and the entered measurement
            // is cleared.
            if (item_chg == (int)ItemsEnum.CircularTooth)
            {
                d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                r1[(int)ItemsEnum.MeasureUnderBalls] = 0;
            }

            if (item_chg == (int)ItemsEnum.NormalCircularTooth)
            {
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            }

            // Any space-width or measurement edit refreshes the normal base space with the same
            // expression used in entrcalc.
            if (item_chg == (int)ItemsEnum.CircularTooth || item_chg == (int)ItemsEnum.MeasureUnderBalls || item_chg == (int)ItemsEnum.NormalCircularTooth)
                norm_base_space = GearMath.Cosine(GearMath.arctand(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.Lead])) * d[(int)ItemsEnum.BaseDiameter]
                    * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));

            // For the systems below ShaperExact the third column is reset and rebuilt as in
            // entrcalc. Here whole3 is dropped when whole equals the given whole depth exactly and
            // is below the standard one.
            if (dep_sys < (int)DepthEnum.ShaperExact)
            {
                whole3 = 0;                                       // reset third column depedant dimension
                ded3 = 0;                                       // if it has been defined...
                major3 = 0;
                double whole = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                if (Math.Abs(whole - r[(int)ItemsEnum.WholeDepth]) > tolerance || Math.Abs(whole - d[(int)ItemsEnum.WholeDepth]) > tolerance) // if calculated difference...
                    whole3 = whole;
                if (whole == d[(int)ItemsEnum.WholeDepth] && (whole < r[(int)ItemsEnum.WholeDepth]))    // calc WD less than theo WD
                    whole3 = 0;                             // throw out whole depth...
                if (Math.Abs(r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) > tolerance)   // if outlet has changed...
                    major3 = r[(int)ItemsEnum.MajorDiameter];                    // calulcated diameter is major3
                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance)          // if outlet has changed...
                    ded3 = r[(int)ItemsEnum.Dedendum];
            }

            // After a pitch change, std_tuth holds the measurement or base space width and resets
            // the standard space width.
            if (circ_change)
                std_tuth();

            // Shaper Exact: major3 is the major the shaper cuts, as found by fig_shap. std_tuth
            // runs again because fig_shap rewrites the shaper tooth value that std_tuth reads.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                fig_shap(shap_dat[(int)ShaperTitles.NumberTeeth], shap_dat[(int)ShaperTitles.Major], shap_dat[(int)ShaperTitles.PinOrSpanMeasure], shap_dat[(int)ShaperTitles.Measure], ref local);
                major3 = local;
                if (circ_change)
                    std_tuth();
                ded3 = (major3 - d[(int)ItemsEnum.PitchDiameter]) / 2;
                whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if (ded3 > whole3)
                ded3 = 0;                               // if third column becomes impossible, 0 out third column.            
            temp = 0;

            // For every other system the third column is rebuilt from the space-width difference
            // when the two space widths differ, a space or measurement item was edited, base sizes
            // moved or the pitch changed. A zero pressure angle leaves the shift at zero.
            if ((Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance && !(dep_sys == (int)DepthEnum.ShaperExact))
                || (dep_sys != (int)DepthEnum.ShaperExact
                    && (new int[] { (int)ItemsEnum.CircularTooth, (int)ItemsEnum.MeasureUnderBalls, (int)ItemsEnum.NormalCircularTooth, }.Contains(item_chg)
                        || shp_defn || circ_change)))
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                    temp = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                ded3 = r[(int)ItemsEnum.Dedendum] - temp;
                major3 = r[(int)ItemsEnum.PitchDiameter] + 2 * ded3;
                whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }

            // r2 is written before the next test, so it keeps these values even when the working
            // values are cleared just below.
            r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
            r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
            r2[(int)ItemsEnum.MajorDiameter] = major3 > 0 ? major3 : 0;

            // A third-column major equal to the given major adds nothing, so the working values
            // are cleared.
            if (Math.Abs(major3 - d[(int)ItemsEnum.MajorDiameter]) < tolerance)
            {
                ded3 = 0;
                major3 = 0;
                whole3 = 0;
            }

            // Ball edit. r1 holds the request: 0 for the system default, -1 for opt_pin's optimum,
            // a positive value for a given size. The chosen ball goes to both columns, the request
            // resets to 0, and both measurements are recomputed with it. Default factors: 1.44 up
            // to ShaperExact, 1.728 for systems 9–12 and 14–16, 1.92 for 13 and 17.
            if (item_chg == (int)ItemsEnum.BallSize)
            {
                if (dep_sys <= (int)DepthEnum.ShaperExact)
                {
                    if (r1[(int)ItemsEnum.BallSize] == 0)
                        d[(int)ItemsEnum.BallSize] = 1.44 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    if (r1[(int)ItemsEnum.BallSize] == -1)
                        d[(int)ItemsEnum.BallSize] = InternalHelicalMath.opt_pin(d[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalCircularPitch],
                            d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                    if (r1[(int)ItemsEnum.BallSize] > 0)
                        d[(int)ItemsEnum.BallSize] = r1[(int)ItemsEnum.BallSize];
                    r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
                    r1[(int)ItemsEnum.BallSize] = 0;
                    r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                }
                else
                if (dep_sys > (int)DepthEnum.ShaperExact && dep_sys <= (int)DepthEnum.Invspline37PA ||
                    dep_sys > (int)DepthEnum.Invspline45PA && dep_sys < (int)DepthEnum.AnsiSplineMod45PaFullFillet)
                {
                    if (r1[(int)ItemsEnum.BallSize] == 0)
                        d[(int)ItemsEnum.BallSize] = 1.728 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    if (r1[(int)ItemsEnum.BallSize] == -1)
                        d[(int)ItemsEnum.BallSize] = InternalHelicalMath.opt_pin(d[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalCircularPitch],
                            d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                    if (r1[(int)ItemsEnum.BallSize] > 0)
                        d[(int)ItemsEnum.BallSize] = r1[(int)ItemsEnum.BallSize];
                    r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
                    r1[(int)ItemsEnum.BallSize] = 0;
                    r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                }
                else
                if (dep_sys == (int)DepthEnum.Invspline45PA)
                {
                    if (r1[(int)ItemsEnum.BallSize] == 0)
                        d[(int)ItemsEnum.BallSize] = 1.92 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    if (r1[(int)ItemsEnum.BallSize] == -1)
                        d[(int)ItemsEnum.BallSize] = InternalHelicalMath.opt_pin(d[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalCircularPitch],
                            d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                    if (r1[(int)ItemsEnum.BallSize] > 0)
                        d[(int)ItemsEnum.BallSize] = r1[(int)ItemsEnum.BallSize];
                    r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
                    r1[(int)ItemsEnum.BallSize] = 0;
                    r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                }
                else
                if (dep_sys == (int)DepthEnum.AnsiSplineMod45PaFullFillet)
                {
                    if (r1[(int)ItemsEnum.BallSize] == 0)
                        d[(int)ItemsEnum.BallSize] = 1.92 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    if (r1[(int)ItemsEnum.BallSize] == -1)
                        d[(int)ItemsEnum.BallSize] = InternalHelicalMath.opt_pin(d[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalCircularPitch],
                            d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                    if (r1[(int)ItemsEnum.BallSize] > 0)
                        d[(int)ItemsEnum.BallSize] = r1[(int)ItemsEnum.BallSize];
                    r[(int)ItemsEnum.BallSize] = d[(int)ItemsEnum.BallSize];
                    r1[(int)ItemsEnum.BallSize] = 0;
                    r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                }
            }

            // Base-size and ball edits change the measurement for both space widths, so both are
            // recomputed, the given one with the given ball and the standard one with the standard
            // ball.
            if (shp_defn || item_chg == (int)ItemsEnum.BallSize)
            {
                d[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
                r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            }
            // base_tuth is refreshed last, so the next std_tuth holds the space width that results
            // from this edit.
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
        }

        /// <summary>
        /// Rebuilds the standard column for dep_sys and recomputes the third column. With initEntry
        /// true it seeds CustomStandard's addendum and skips the base-circle clamp, the space-width
        /// reset and the third-column work. In both cases it ends by recomputing the standard
        /// measurement and calling chg_calc for NormalCircularTooth, which refreshes the given
        /// column.
        /// </summary>
        public void ChangeDepth(bool initEntry)
        {
            double tive = 0;

            // The third column is cleared first; only Shaper Exact or the later non-initial block
            // fill it again.
            whole3 = 0; major3 = 0; ded3 = 0;

            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    // Hob with NCP 0.31416: whole depth 0.21571, addendum 0.1, dedendum 0.11571.
                    r[(int)ItemsEnum.WholeDepth] = depth[dep_sys] * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
                case (int)DepthEnum.FinePitch:
                    // Fine pitch: addendum NCP/π and dedendum 1.2 × NCP/π + fine, so 0.1 and 0.122
                    // at NCP 0.31416 in inch mode.
                    r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                    r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
                case (int)DepthEnum.AGMAStub:
                    // AGMA stub: whole depth 1.8, addendum 0.8 and dedendum 1 × NCP/π.
                    r[(int)ItemsEnum.WholeDepth] = 1.8 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Addendum] = .8 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;

                case (int)DepthEnum.ComboStub:
                    // ComboStub uses combo_cp and changes nothing while it is zero.
                    if (combo_cp > 0)
                    {
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * combo_cp / Math.PI;
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    }
                    break;
                case (int)DepthEnum.CustomStandard:
                    // On first entry the custom addendum starts at CP/π, as for a hob; later calls
                    // keep the stored one. A stored dedendum is kept likewise, otherwise it
                    // becomes (depth - 1) × CP/π.
                    if (initEntry)
                    {
                        r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;         // default custom to hob
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    if (r[(int)ItemsEnum.Dedendum] > 0)
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    }
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    // A custom normal space width, once set, drives the transverse one through the
                    // helix; otherwise both start at half their pitches.
                    if (r[(int)ItemsEnum.NormalCircularTooth] == 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                        r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    }
                    else
                        r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    break;
                // Shaper Exact: fig_shap returns the major the shaper cuts from the ShaperData
                // inputs, or -1 when no mesh is found. With shaper data present, the standard
                // addendum is half the excess of the shaper major over teeth / generated DP. The
                // minor comes from the shaper major against N_shaper × NCP / π.
                case (int)DepthEnum.ShaperExact:
                    double shaperMajor = 0;
                    fig_shap(shaperData.Teeth, shaperData.Major, shaperData.Wires, shaperData.Measure, ref shaperMajor);
                    major3 = shaperMajor;
                    if (shap_dat[(int)ShaperTitles.Major] > 0 && shap_dat[(int)ShaperTitles.NumberTeeth] > 0 && dep_sys == (int)DepthEnum.ShaperExact)
                    {
                        double shaperPd = shap_dat[(int)ShaperTitles.NumberTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP];
                        r[(int)ItemsEnum.Addendum] = (shap_dat[(int)ShaperTitles.Major] - shaperPd) / 2;
                        r[(int)ItemsEnum.MajorDiameter] = 2 * r[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[(int)ShaperTitles.Major] - shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI);
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        // A major of -1 from fig_shap fails this test, so the third column stays
                        // cleared.
                        if (major3 > 0)
                        {
                            ded3 = (major3 - d[(int)ItemsEnum.PitchDiameter]) / 2;
                            whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
                        }
                        r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    break;
                // The spline systems repeat the addendum and dedendum rules used in entrcalc.
                case (int)DepthEnum.InvSpline30FF:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    else
                        r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                case (int)DepthEnum.Invspline30Flat1950:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .002;
                    if (metric)
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + .0508;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                case (int)DepthEnum.Invspline30Flat1970:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                case (int)DepthEnum.Invspline37PA:
                    r[(int)ItemsEnum.Addendum] = .8 * combo_cp / Math.PI;
                    if (metric)
                        r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .127;
                    else r[(int)ItemsEnum.Dedendum] = 1.53 * combo_cp / Math.PI + .005;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + 2.54 *
                            d[(int)ItemsEnum.NormalCircularPitch] / 79.79645340118074;
                        else
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + .1 *
                                d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    }
                    break;

                case (int)DepthEnum.Invspline45PA:
                    r[(int)ItemsEnum.Addendum] = .6 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.5 * combo_cp / Math.PI;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + 5.08 *
                            d[(int)ItemsEnum.NormalCircularPitch] / 79.79645340118074;
                        else
                            r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + .2 *
                                d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        if (r1[(int)ItemsEnum.NormalCircularTooth] == 0)
                            d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;
                // The ANSI systems depend on an existing standard normal space width, which is
                // then reset to half NCP after sizing.
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .75 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .75 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .9 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .9 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .45 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .7 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .45 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .7 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = .4 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = .6 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = .4 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = .6 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    break;
            }
            // Settings used by only some systems are cleared when another is chosen: combo_cp
            // outside comboStubDepths, tip_rad outside CustomStandard, and all of shap_dat outside
            // Shaper Exact.
            if (!comboStubDepths.Contains(dep_sys))
                combo_cp = 0;

            if (dep_sys != (int)DepthEnum.CustomStandard)
                tip_rad = 0;

            if (dep_sys != (int)DepthEnum.ShaperExact)
                for (int i = 0; i < shap_dat.Length; i++)
                    shap_dat[i] = 0;

            // Leave based circle alone...
            if (r[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter] && !initEntry)
            {
                // Except on first entry the standard minor may not go inside the base circle. It
                // is raised to the base diameter, and addendum and whole depth follow; PD 4 with
                // BD 3.75877 gives addendum 0.12062.
                r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.BaseDiameter];
                r[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
            }

            if (!initEntry)
            {
                // The space-width reset skips Shaper Exact, and the next test also leaves
                // CustomStandard's own space width. The others return to half the circular pitch,
                // with the 37.5° and 45° splines widened.
                if (dep_sys < (int)DepthEnum.ShaperExact || dep_sys >= (int)DepthEnum.InvSpline30FF)
                {
                    if (dep_sys < (int)DepthEnum.CustomStandard || dep_sys >= (int)DepthEnum.InvSpline30FF)
                    {
                        r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                        if (dep_sys == (int)DepthEnum.Invspline37PA)
                        {
                            r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                            if (metric)
                                r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + 2.54 * d[(int)ItemsEnum.NormalCircularPitch] / 79.79645340118074;
                            else
                                r[(int)ItemsEnum.NormalCircularTooth] = .5 * d[(int)ItemsEnum.NormalCircularPitch] + .1 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        }
                        else if (dep_sys == (int)DepthEnum.Invspline45PA)
                        {
                            if (metric)
                                r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] + 5.08 * d[(int)ItemsEnum.CircularPitch] / 79.79645340118074;
                            else
                                r[(int)ItemsEnum.CircularTooth] = .5 * d[(int)ItemsEnum.CircularPitch] + .2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                    }

                    // When the standard major differs from the given one a third column is built.
                    // This pass adds the space shift to the standard dedendum, then replaces
                    // whole3, major3 and ded3 with the given whole depth, standard major and
                    // standard dedendum where those differ.
                    if (Math.Abs(r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MajorDiameter]) > tolerance)
                    {
                        tive = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                        ded3 = r[(int)ItemsEnum.Dedendum] + tive;
                        major3 = d[(int)ItemsEnum.PitchDiameter] + 2 * ded3;
                        whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
                        if (d[(int)ItemsEnum.WholeDepth] > r[(int)ItemsEnum.WholeDepth])
                            whole3 = d[(int)ItemsEnum.WholeDepth];
                        if (Math.Abs(d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MajorDiameter]) > tolerance)
                            major3 = r[(int)ItemsEnum.MajorDiameter];
                        if (Math.Abs(d[(int)ItemsEnum.Dedendum] - r[(int)ItemsEnum.Dedendum]) > tolerance)
                            ded3 = r[(int)ItemsEnum.Dedendum];
                    }
                }

                tive = 0;
                // The space-width pass runs last and overwrites the values above when it fires; it
                // fires for every spline system. Here the shift is subtracted, as in entrcalc.
                if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance || dep_sys >= (int)DepthEnum.InvSpline30FF)
                {
                    if (d[(int)ItemsEnum.PressureAngle] > 0)
                        tive = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                    ded3 = r[(int)ItemsEnum.Dedendum] - tive;
                    major3 = r[(int)ItemsEnum.PitchDiameter] + 2 * ded3;
                    whole3 = (major3 - d[(int)ItemsEnum.MinorDiameter]) / 2;
                }

                // r2 receives the third column, with negatives shown as zero.
                r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
                r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
                r2[(int)ItemsEnum.MajorDiameter] = major3 > 0 ? major3 : 0;
            }

            // Standard measurement with the new standard space width; chg_calc with
            // NormalCircularTooth then pushes the change through the given column and the ball
            // measurements.
            r[(int)ItemsEnum.MeasureUnderBalls] = InternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize], d[(int)ItemsEnum.HelixAngle]);
            chg_calc((int)ItemsEnum.NormalCircularTooth);
        }

        /// <summary>
        /// Compares whole depth, dedendum and major as the five-decimal strings the screen shows,
        /// so differences below display precision count as equal: 0.123454 and 0.123451 both print
        /// 0.12345. Only when all three match are the working third-column values cleared; r2 is
        /// left as it is.
        /// </summary>
        private void ClearThirdColumn()
        {
            if (d[(int)ItemsEnum.WholeDepth].ToString("0.#####") == r[(int)ItemsEnum.WholeDepth].ToString("0.#####") &&
                d[(int)ItemsEnum.Dedendum].ToString("0.#####") == r[(int)ItemsEnum.Dedendum].ToString("0.#####") &&
                d[(int)ItemsEnum.MajorDiameter].ToString("0.#####") == r[(int)ItemsEnum.MajorDiameter].ToString("0.#####"))
            {
                whole3 = 0; ded3 = 0; major3 = 0;
            }
        }

        /// <summary>
        /// Builds the report as text lines. exportSelection 1 gives padded fixed-width columns and
        /// 2 gives '|'-separated fields; other values give empty data rows but still the info rows.
        /// Rows 1–8 pair each transverse item with the normal one 18 places later, rows 9–18 show
        /// given and standard values, and Shaper Exact data is added only for that system.
        /// </summary>
        public List<string> Export(int exportSelection, string comboLabel)
        {
            char divider = '|';
            var retValue = new List<string>();
            string unit = metric ? "*Metric*" : "*English*";

            int cnt = 0;

            if (exportSelection == 1)
            {
                retValue.Add(string.Format("{0}          Internal Helical Gears Screen     {1} {2}", unit, dep_title[dep_sys], comboLabel));
                retValue.Add("Transverse             Given       Standard    Normal                 Given       Standard");
            }

            if (exportSelection == 2)
            {
                retValue.Add(string.Format("{0}   |       External Helical |Gears Screen    | {1} {2}", unit, dep_title[dep_sys], comboLabel));
                retValue.Add(string.Format("Trans.| Given    |  Standard   |  Normal | Given   |   Standard"));
            }

            // For i below 9 the second half of each row is item i + 18, so row 1 pairs
            // CircularPitch with NormalCircularPitch and row 8 pairs the two space widths 8 and
            // 26.
            for (int i = 1; i < 19; i++)
            {
                var exports = new StringBuilder();

                if (i < 9)
                {
                    if (exportSelection == 1)
                    {
                        exports.Append(item[i].PadRight(23));
                        exports.Append(d[i].ToString("0.#####").PadRight(12));
                        exports.Append(r[i].ToString("0.#####").PadRight(12));
                        exports.Append(item[i + 18].PadRight(23));
                        exports.Append(d[i + 18].ToString("0.#####").PadRight(12));
                        exports.Append(r[i + 18].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        exports.Append(item[i] + divider);
                        exports.Append(d[i].ToString("0.#####") + divider);
                        exports.Append(r[i].ToString("0.#####") + divider);
                        exports.Append(item[i + 18] + divider);
                        exports.Append(d[i + 18].ToString("0.#####") + divider);
                        exports.Append(r[i + 18].ToString("0.#####") + divider);
                    }
                }
                else
                {
                    if (exportSelection == 1)
                    {
                        exports.Append(item[i].PadRight(23));
                        exports.Append(d[i].ToString("0.#####").PadRight(12));
                        exports.Append(r[i].ToString("0.#####").PadRight(12));
                        // Row 9 (tooth count) carries the third-column heading instead of a value.
                        // Later rows print r2 only when positive, so empty third-column cells are
                        // left out rather than padded.
                        if (i == 9){
                            exports.Append("Diff.Produced Using Std.");
                        } else if (r2[i] > 0){
                            exports.Append(r2[i].ToString("0.#####").PadRight(12));
                        }
                    }
                    if (exportSelection == 2)
                    {
                        exports.Append(item[i] + divider);
                        exports.Append(d[i].ToString("0.#####") + divider);
                        exports.Append(r[i].ToString("0.#####") + divider);
                    }
                }
                retValue.Add(exports.ToString());
            }
            retValue.Add(" ");

            var add_move = new StringBuilder();
            var infoVal = new StringBuilder();

            add_move.Append("Ball Contact".PadRight(18));
            // Ball contact uses pressure angle, tooth count, helix, circular pitch, space width
            // and ball (indices 4, 9, 15, 1, 8, 18), the same arguments Validate passes.
            infoVal.Append(InternalHelicalMath.pin_cont(d[4], d[9], d[15], d[1], d[8], d[18]).ToString("0.#####").PadRight(18));
            add_move.Append("Apex Diameter".PadRight(18));
            // theo_apex uses pressure angle, pitch diameter and space width (indices 4, 5, 8).
            infoVal.Append(InternalHelicalMath.theo_apex(d[4], d[5], d[8]).ToString("0.#####").PadRight(18));
            add_move.Append("Norm. Base Space".PadRight(18));
            infoVal.Append(norm_base_space.ToString("0.#####").PadRight(18));

            var tifDiameter = shap_dat[(int)ShaperTitles.TIFDiam];
            // The TIF diameter is read from shap_dat and shown here only when positive outside
            // Shaper Exact, which lists it in its own block.
            if (tifDiameter > 0 && Dep_sys != (int)DepthEnum.ShaperExact)
            {
                add_move.Append("TIF Diameter");
                infoVal.Append(tifDiameter.ToString("0.#####").PadRight(18));
            }

            add_move.Append("Normal Land at Minor".PadRight(18));
            // Land at the minor is computed only outside the base circle; get_land receives the
            // tooth width CP - CT.
            if (d[(int)ItemsEnum.MinorDiameter] >= d[(int)ItemsEnum.BaseDiameter])
            {
                infoVal.Append(InternalHelicalMath.get_land(d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.Lead], d[(int)ItemsEnum.BaseDiameter],
                    d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularTooth]).ToString("0.#####").PadRight(15));
            }
            else
            {
                infoVal.Append("Minor below Base".PadRight(18));
            }

            retValue.Add(add_move.ToString());
            retValue.Add(infoVal.ToString());

            // Systems other than Shaper Exact stop here with the title line and value line of the
            // info block.
            if (Dep_sys != (int)DepthEnum.ShaperExact)
            {
                return retValue;
            }

            add_move.Clear();
            infoVal.Clear();

            var keyValuePair = new KeyValuePair<string, double>();
            var zeroItemCall = 0;

            // Walks ShaperTitles in declaration order. zeroItemCall tracks the enum value and
            // indexes shap_dat, and it advances even for the skipped PinOrSpan so it stays in
            // step.
            foreach (ShaperTitles value in Enum.GetValues(typeof(ShaperTitles)))
            {
                if (value.ToString() == "PinOrSpan")
                { // Special case to not print
                    zeroItemCall++;
                    continue;
                }

                keyValuePair = new KeyValuePair<string, double>(value.ToString("G"), shap_dat[zeroItemCall]);
                FormatShaperExactData(keyValuePair, out string shap_title, out string shap_val);

                // ZeroItem adds only the block heading and is not counted, so cnt counts real
                // values. Twelve are printed (13 minus PinOrSpan), giving two groups of five and a
                // final group of two added after the loop.
                if (zeroItemCall == 0){
                    add_move.Append(shap_title);
                    infoVal.Append(shap_val);
                } else {
                    add_move.Append(shap_title);
                    infoVal.Append(shap_val);
                    cnt++;
                }

                // Shaper display is done with progressive keys, like
                // 1 2 3 4 5
                // 6 7 8 9 10
                // To export "aligned", we need to insert a linebreak every 5 items
                if (cnt == 5) {
                    // Each group becomes one list entry holding its title line, value line and
                    // line breaks.
                    retValue.Add(add_move.ToString() + Environment.NewLine + infoVal.ToString() + Environment.NewLine);
                    add_move.Clear();
                    infoVal.Clear();
                    cnt = 0;
                }

                zeroItemCall++;
            }

            retValue.Add(add_move.ToString());
            retValue.Add(infoVal.ToString());
            return retValue;
        }

        /// <summary>
        /// Maps a ShaperTitles name to its report label and pads label and value to 18 characters.
        /// Names without a case, such as Major, Minor, Measure and ShaperTooth, print as the enum
        /// name.
        /// </summary>
        private void FormatShaperExactData(KeyValuePair<string, double> keyValuePair, out string exportTitle, out string exportValue)
        {
            string exportTitleText = string.Empty;
            string exportLabelText = keyValuePair.Key;

            exportValue = keyValuePair.Value.ToString("0.#####").PadRight(18);

            switch (exportLabelText)
            {
                case "ZeroItem":
                    // ZeroItem becomes the block heading, with surrounding line breaks and no
                    // value.
                    exportTitleText = Environment.NewLine + "Shaper Exact Data..." + Environment.NewLine + Environment.NewLine;
                    exportValue = "";
                    break;
                case "NumberTeeth":
                    exportTitleText = "Number of Teeth";
                    break;
                case "PinOrSpanMeasure":
                    // Slot 6 equal to 1 labels the measurement Wire Size; any other value,
                    // including 2 for span, labels it Span.
                    if (shap_dat[6] == 1) // check if ball or wire size
                    {
                        exportTitleText = "Wire Size";
                    } else {
                        exportTitleText = "Span";
                    }
                    break;
                case "ShaperPitchDiam":
                    exportTitleText = "Shaper PD";
                    // Shaper PD is recomputed as shaper teeth / generated DP instead of being read
                    // from the ShaperPitchDiam slot.
                    exportValue = (shap_dat[(int)ShaperTitles.NumberTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP]).ToString("0.#####").PadRight(18);
                    break;
                case "GeneratedDP":
                    exportTitleText = "Generated DP";
                    break;
                case "GeneratedPA":
                    exportTitleText = "Generated PA";
                    break;
                case "MeshedCenterDist":
                    exportTitleText = "Mesh Cent Dist";
                    break;
                case "TIFDiam":
                    exportTitleText = "TIF Diameter";
                    break;
                case "ClearanceInterference":
                    // Zero prints as Interference here, while getMoreList labels zero as
                    // Clearance.
                    if (keyValuePair.Value > 0) // clearance
                    {
                        exportTitleText = "Clearance";
                    } else {
                        exportTitleText = "Interference";
                    }
                    break;
                default:
                    exportTitleText = keyValuePair.Key;
                    break;
            }

            exportTitle = exportTitleText.PadRight(18);
        }

        /// <summary>
        ///  interference - find the minimum clearance between the
        ///  gear addendum and the conjugate mating shaper cutter
        ///  at the mating gear minor diameter.
        /// </summary>
        public void intrfere(ref double result)
        {
            // Works at the gear minor diameter. It finds the gear's space and land there from the
            // base space width and places gear and shaper at a starting roll position. It then
            // steps both in mesh ratio, refining the step three times, and passes the smallest
            // profile difference out through result; std_tuth and fig_shap store it in clr_intr.
            double roll_dist, gear_pa, gear_minor, roll_angle, cutter_roll, center_dist, shap_land, step, shaperStep, gearAngle, shaperAngle, sp, lastSp;

            // A minor on or inside the base circle is moved just outside it so arccos(BD / minor)
            // stays defined.
            if (d[(int)ItemsEnum.BaseDiameter] >= d[(int)ItemsEnum.MinorDiameter])
                gear_minor = d[(int)ItemsEnum.BaseDiameter] + tolerance;
            else gear_minor = d[(int)ItemsEnum.MinorDiameter];
            gear_pa = GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / gear_minor); // pressure angle of minor diameter.
            // Base space width, the same expression stored in base_tuth. roll_dist turns it into
            // the space width at the minor: minor × (roll_angle/BD - inv(pressure angle at
            // minor)).
            roll_angle = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            roll_dist = gear_minor * (roll_angle / d[(int)ItemsEnum.BaseDiameter] - GearMath.Involute(gear_pa));
            // Circular pitch at the minor, minor × π / N, minus the space there, giving the land
            // the cutter has to pass.
            cutter_roll = gear_minor * Math.PI / d[(int)ItemsEnum.NumberOfTeeth] - roll_dist;   // roll distance of cutter at gear minor diameter.
            double start_angle = 2.5132741228718345 * gear_pa / 180.0;
            center_dist = start_angle - Math.PI / d[(int)ItemsEnum.NumberOfTeeth] + cutter_roll / gear_minor;
            // Starting shaper angle: shap_land for a shaper of pitch diameter N_shaper × CP / π,
            // divided by the shaper major, plus the gear offset scaled by the tooth ratio N /
            // N_shaper.
            shap_land = InternalHelicalMath.shap_land(shap_dat[(int)ShaperTitles.NumberTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI, shap_dat[(int)ShaperTitles.ShaperTooth],
                d[(int)ItemsEnum.PressureAngle], shap_dat[(int)ShaperTitles.Major]) / shap_dat[(int)ShaperTitles.Major] + center_dist * d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.NumberTeeth];                         // shaper tooth start and end.

            // intervals are in radians.
            step = 17.453292519943295E-3;
            // The shaper angle advances by the gear step times N / N_shaper, so both turn in mesh
            // ratio; a 60-tooth gear with a 20-tooth shaper moves the shaper three times as far
            // per step.
            shaperStep = step * d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.NumberTeeth]; // travel per interval of gear related to shaper...

            // ctr_st counts the refinements left, and itr_loc caps the total steps at 150.
            int ctr_st = 3;
            int itr_loc = 0;
            gearAngle = start_angle;
            shaperAngle = shap_land;
            // sp is the difference between the gear minor's and the shaper major's vertical
            // offsets, sin(angle) times the radius, at the current angles.
            lastSp = Math.Sin(start_angle) * gear_minor / 2.0 - Math.Sin(shap_land) * shap_dat[(int)ShaperTitles.Major] / 2.0;
            while (ctr_st > 0 && itr_loc++ < 150)// arbitrary but small upper loop limit.
            {
                gearAngle += step; // next roll point on gear...
                shaperAngle += shaperStep;  // change in shaper land, guess for equal to change in roll...
                sp = Math.Sin(gearAngle) * gear_minor / 2.0 - Math.Sin(shaperAngle) * shap_dat[(int)ShaperTitles.Major] / 2.0;
                // When sp stops falling the search has passed a minimum. It steps back, divides
                // both steps by 10 and spends one refinement, so after three refinements the step
                // is a thousandth of the first.
                if (sp >= lastSp)
                {
                    gearAngle -= step;
                    shaperAngle -= shaperStep;
                    step = step / 10.0;
                    shaperStep = shaperStep / 10.0;
                    ctr_st--;
                    sp = lastSp; // reset last sp for next iteration.
                }
                lastSp = sp;
            }

            // The last accepted sp is the smallest value found. getMoreList reads a result of zero
            // or more as clearance and a negative one as interference.
            result = lastSp;
        }

        /// <summary>Sepcical Mode - Shaper Exact calculation</summary>
        public void fig_shap(double teeth, double o_d, double fourth, double meas, ref double major)
        {
            // Generates the gear from the shaper. It meshes the shaper's measured tooth with the
            // gear's space to get the generating pressure angle, then the meshed centre distance,
            // generated DP, TIF diameter and the major the shaper tip reaches. Results go into
            // shap_dat and the major into the ref argument, which stays -1 when the mesh has no
            // solution.
            double shaper_pd, shaper_pitch_circle_spacewidth, temp, span_rad,
                major_temp, pd_of_shaper_pitch_intersection_with_addendum_of_gear;

            // shap_dat is reloaded from shaperData first, so its teeth, major, minor and
            // measurement slots mirror ShaperData after this call.
            setShaperArrayFromShaperData(shaperData);
            major = -1.0;
            // tpa is the standard centre distance of the internal mesh: half the tooth-count
            // difference times CP/π, which is the difference of the two pitch radii. With 60 gear
            // teeth, 20 shaper teeth and CP 0.31416, this is 20 × 0.1 = 2.0.
            double tpa = .5 * (d[(int)ItemsEnum.NumberOfTeeth] - teeth) * (d[(int)ItemsEnum.CircularPitch] / Math.PI);

            // Wire mode turns the shaper's measurement over wires into its circular tooth
            // thickness. Span mode reads the span tooth count from Wires, truncated to int.
            if (!shaperData.Span)
            {
                // Converted unit of gear data to circular tooth to form span
                span_rad = InternalHelicalMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    teeth, meas, fourth, d[(int)ItemsEnum.HelixAngle]);
            }
            else
            {
                // Converted unit of gear data to circular tooth to form span
                span_rad = InternalHelicalMath.span2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    shaperData.Teeth, shaperData.Measure, (int)shaperData.Wires);
            }

            // The shaper tooth and the gear tooth (CP - CT) are compared with one pitch as an
            // angle. The result is spread over the tooth-count difference and added to inv PA,
            // giving the involute of the generating pressure angle.
            temp = Math.PI - (span_rad + (d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularTooth])) * Math.PI / d[(int)ItemsEnum.CircularPitch];
            temp = temp / (d[(int)ItemsEnum.NumberOfTeeth] - teeth) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]);

            // The shaper tooth is stored before the check, so it changes even when no mesh is
            // found.
            shap_dat[(int)ShaperTitles.ShaperTooth] = span_rad;

            // A non-positive involute has no angle, so the method leaves with major at -1 and the
            // other generated values unchanged.
            if (temp <= 0)
                return;

            shap_dat[(int)ShaperTitles.GeneratedPA] = GearMath.InverseInvolute(temp);
            // Centre distance at the generating angle: a × cos PA / cos PA'. 2.0 at PA 20° and PA'
            // 22° gives 2.0 × 0.93969 / 0.92718 = 2.02698; it is stored as MeshedCenterDist.
            shaper_pitch_circle_spacewidth = tpa * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / GearMath.Cosine(shap_dat[(int)ShaperTitles.GeneratedPA]);
            // Generated DP is half the tooth difference over that distance, so 20 / 2.02698 =
            // 9.8669. It is multiplied by 25.4 in metric so it stays per inch.
            shap_dat[(int)ShaperTitles.GeneratedDP] = 0.5 * (d[(int)ItemsEnum.NumberOfTeeth] - teeth) / shaper_pitch_circle_spacewidth;
            if (metric)
                shap_dat[(int)ShaperTitles.GeneratedDP] *= 25.4;
            shap_dat[(int)ShaperTitles.ShaperPitchDiam] = d[(int)ItemsEnum.NumberOfTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP];
            if (metric)
                shap_dat[(int)ShaperTitles.ShaperPitchDiam] *= 25.4;
            shap_dat[(int)ShaperTitles.MeshedCenterDist] = shaper_pitch_circle_spacewidth;

            // shaper_pd is the shaper pitch diameter times cos PA. When the shaper outside
            // diameter exceeds it, the tangent length sqrt((o_d/2)² - (shaper_pd/2)²) feeds the
            // TIF diameter; otherwise TIF is 0.
            shaper_pd = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * teeth * d[(int)ItemsEnum.CircularPitch] / Math.PI;
            if (o_d > shaper_pd)
                pd_of_shaper_pitch_intersection_with_addendum_of_gear =
                    Math.Sqrt(Math.Pow(o_d / 2.0, 2.0) - Math.Pow(shaper_pd / 2.0, 2.0));
            else
                pd_of_shaper_pitch_intersection_with_addendum_of_gear = 0.0;

            major_temp = shaper_pitch_circle_spacewidth * GearMath.Sine(shap_dat[(int)ShaperTitles.GeneratedPA]);
            if (pd_of_shaper_pitch_intersection_with_addendum_of_gear > 0.0)
                shap_dat[(int)ShaperTitles.TIFDiam] =
                    2.0 * Math.Sqrt(GearMath.Sqr(d[(int)ItemsEnum.BaseDiameter] / 2.0) + GearMath.Sqr(major_temp +
                    pd_of_shaper_pitch_intersection_with_addendum_of_gear));
            else
                shap_dat[(int)ShaperTitles.TIFDiam] = 0.0;
            // The shaper tip reaches the meshed centre distance plus its outside radius from the
            // gear centre: 2.02698 with o_d 2.2 gives a major of 2 × (2.02698 + 1.1) = 6.25396.
            major = (shaper_pitch_circle_spacewidth + o_d / 2.0) * 2.0;

            // clr_intr is refreshed with the new shaper data and copied into
            // ClearanceInterference.
            intrfere(ref clr_intr);

            // Set Clearance/Interference.
            shap_dat[(int)ShaperTitles.ClearanceInterference] = clr_intr;
        }

        /// <summary>
        /// Copies ShaperData into its shap_dat slots; PinOrSpan becomes 2 for span and 1 for wires.
        /// The generated values are left for fig_shap.
        /// </summary>
        private void setShaperArrayFromShaperData(ShaperData shaper)
        {
            shap_dat[(int)ShaperTitles.NumberTeeth] = shaper.Teeth;
            shap_dat[(int)ShaperTitles.Major] = shaper.Major;
            shap_dat[(int)ShaperTitles.Minor] = shaper.Minor;
            shap_dat[(int)ShaperTitles.PinOrSpanMeasure] = shaper.Wires;
            shap_dat[(int)ShaperTitles.Measure] = shaper.Measure;
            if (shaper.Span)
                shap_dat[(int)ShaperTitles.PinOrSpan] = 2;
            else
                shap_dat[(int)ShaperTitles.PinOrSpan] = 1;
        }

        /// <summary>
        /// Checks ball contact, major, minor and helix against each other and returns pairs of
        /// ItemsEnum index and message. It can change state: the 30° spline systems get
        /// ChangeDepth(true) first, and a contact below base or minor sets the given measurement to
        /// -1. A contact beyond the major returns at once with only the messages found so far.
        /// </summary>
        public List<KeyValuePair<int, string>> Validate()
        {
            // Special Reset for UI
            if (dep_sys == (int)DepthEnum.InvSpline30FF || dep_sys == (int)DepthEnum.Invspline30Flat1950 || dep_sys == (int)DepthEnum.Invspline30Flat1970)
            {
                ChangeDepth(true);
            }

            // This local tolerance hides the class constant. It is 1 for an even tooth count and
            // cos(90° / N) for an odd one, where the balls are not diametrically opposite; 31
            // teeth gives cos 2.903° = 0.99872.
            double tolerance = 1;

            if ((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1)
            {
                tolerance = GearMath.Cosine(90 / d[(int)ItemsEnum.NumberOfTeeth]);
            }

            var returnList = new List<KeyValuePair<int, string>>();

            // Validate Root Contact
            var gearContact = tolerance * InternalHelicalMath.pin_cont(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.HelixAngle],
                d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize]);
            // Flags a third-column major inside the pitch circle, only when given and standard
            // majors differ and r2 holds a positive major.
            if (d[(int)ItemsEnum.MajorDiameter] != r[(int)ItemsEnum.MajorDiameter] && r2[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter] &&
                r2[(int)ItemsEnum.MajorDiameter] > 0)
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major below P.D."));
            }

            // A contact diameter beyond the major is reported as contact above the major with the
            // ball too small, and the checks end there.
            if (d[(int)ItemsEnum.MajorDiameter] < gearContact
                || d[(int)ItemsEnum.MajorDiameter] < InternalHelicalMath.pin_cont(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth],
                d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.BallSize]))
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderBalls, "Contact above major."));
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.BallSize, "Ball is too small."));
                return returnList;
            }

            // -1 in the measurement slot marks it unusable, and the minor test below skips once it
            // is marked.
            if (gearContact < d[(int)ItemsEnum.BaseDiameter])
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderBalls, "Contact below base."));
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.BallSize, "Ball is too large."));
                d[(int)ItemsEnum.MeasureUnderBalls] = -1;
            }

            if (gearContact < d[(int)ItemsEnum.MinorDiameter] && d[(int)ItemsEnum.MeasureUnderBalls] != -1)
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderBalls, "Contact below minor."));
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.BallSize, "Ball is too large."));
                d[(int)ItemsEnum.MeasureUnderBalls] = -1;
            }
            double rodMeasurement = 0;
            double fig_but = 0;
            // Reach of the ball beyond the measurement: (MUB + ball) / tolerance + ball. A reach
            // past the major while the contact is inside it triggers the flattening messages.
            double ballRadiusProblem = (d[(int)ItemsEnum.MeasureUnderBalls] + d[(int)ItemsEnum.BallSize]) / tolerance + d[(int)ItemsEnum.BallSize];

            if (ballRadiusProblem > d[(int)ItemsEnum.MajorDiameter] && gearContact < d[(int)ItemsEnum.MajorDiameter])
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureUnderBalls, "Must flatten the ball"));
                var but_txt = string.Empty;
                // Flat size rule: start at 0.001. When major - contact is below 0.008, use a
                // quarter of that gap; otherwise use half the reach's excess over the major plus
                // 0.001. With major 4.2, contact 4.19 and reach 4.21, the 0.01 gap is not below
                // 0.008, so 0.005 + 0.001 = 0.006.
                rodMeasurement = .001;

                if (d[(int)ItemsEnum.MajorDiameter] - 2 * rodMeasurement < d[(int)ItemsEnum.MajorDiameter] - (d[(int)ItemsEnum.MajorDiameter] - gearContact) / 4)
                    rodMeasurement = (d[(int)ItemsEnum.MajorDiameter] - gearContact) / 4;
                else if (ballRadiusProblem >= d[(int)ItemsEnum.MajorDiameter])
                    rodMeasurement = (ballRadiusProblem - d[(int)ItemsEnum.MajorDiameter]) / 2 + rodMeasurement;
                else
                {
                    rodMeasurement = -1;
                }

                // fig_but is the upper bound: the ball less 1.01 × half the gap between contact
                // and measurement. It is zeroed when it falls below the minimum or when no minimum
                // exists.
                fig_but = d[(int)ItemsEnum.BallSize] -
                    ((gearContact - d[(int)ItemsEnum.MeasureUnderBalls]) / 2) * 1.01;

                if (fig_but < rodMeasurement || rodMeasurement == -1)  // or calculate diameter measure...
                    fig_but = 0;

                // Min and Max are shown when both bounds exist, Exactly when only the minimum is
                // usable, and no size text otherwise.
                if (rodMeasurement < fig_but && rodMeasurement > 0)
                    but_txt = string.Format("Min {0} Max {1}", rodMeasurement.ToString("0.#####"), fig_but.ToString("0.#####"));
                if (fig_but < rodMeasurement && rodMeasurement > 0)
                    but_txt = "Exactly " + rodMeasurement.ToString("0.#####");
                if (but_txt.Length > 0)
                    returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.BallSize, but_txt));
            }

            // gearContact is reused for the apex diameter from pressure angle, pitch diameter and
            // space width.
            gearContact = InternalHelicalMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]);
            if (d[(int)ItemsEnum.MajorDiameter] > gearContact)
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major above Apex"));

            if (d[(int)ItemsEnum.MinorDiameter] > d[(int)ItemsEnum.PitchDiameter])
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MinorDiameter, "Minor above P.D."));

            // A helix of zero or less means neither lead nor helix could be resolved, so both
            // fields get a message.
            if (d[(int)ItemsEnum.HelixAngle] <= 0)
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.HelixAngle, "Unable to calculate HA"));
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.Lead, "Enter a Lead or Helix Angle"));
            }

            if (d[(int)ItemsEnum.MinorDiameter] < d[(int)ItemsEnum.BaseDiameter])
            {
                returnList.Add(new KeyValuePair<int, string>((int)ItemsEnum.MinorDiameter, "Minor below Transverse Base Diam."));
            }

            return returnList;
        }

        /// <summary>
        /// Builds label/value pairs for the extra values: ball contact, apex, normal base space,
        /// TIF, roll angles and land at minor, followed by the Shaper Exact list for that system.
        /// It also writes tip_rad through tif_diam and, for Shaper Exact, stores the TIF in
        /// shap_dat and the undercut flag in ShaperData.
        /// </summary>
        public List<KeyValuePair<string, string>> getMoreList()
        {
            var tifUnderCut = false;
            KeyValuePair<string, string> titleMaker = new KeyValuePair<string, string>();
            List<KeyValuePair<string, string>> retValue = new List<KeyValuePair<string, string>>();

            // Without a pressure angle none of these involute values exist, so the list stays
            // empty.
            if (d[(int)ItemsEnum.PressureAngle] == 0)
                return retValue;

            double gearContact = InternalHelicalMath.pin_cont(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.CircularTooth],
                d[(int)ItemsEnum.BallSize]);

            // A contact at or inside the minor is shown as *Error*.
            if (gearContact > d[(int)ItemsEnum.MinorDiameter])
            {
                titleMaker = new KeyValuePair<string, string>("Ball Contact", gearContact.ToString("0.#####"));
            }
            else
            {
                titleMaker = new KeyValuePair<string, string>("Ball Contact", "*Error*");
            }
            retValue.Add(titleMaker);
            titleMaker = new KeyValuePair<string, string>("Apex Diameter", InternalHelicalMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]).ToString("0.#####"));
            retValue.Add(titleMaker);
            titleMaker = new KeyValuePair<string, string>("Norm. Base Space", (norm_base_space).ToString("0.#####"));
            retValue.Add(titleMaker);

            // tifDia starts from the stored shaper TIF. tif_diam, given the third-column dedendum
            // when positive and the standard one otherwise, overwrites it unless it finds an
            // undercut, and may set -4 for an unrelieved TIF, which the > 0 tests below hide.
            var tifDia = shap_dat[(int)ShaperTitles.TIFDiam];

            // Checks TIF for undercut.
            tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle],
                r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref tip_rad, ref tifDia, ref tifUnderCut);

            if (tifDia > 0 && Dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (tifUnderCut)
                {
                    titleMaker = new KeyValuePair<string, string>("TIF Undercut", tifDia.ToString("0.#####"));
                }
                else
                {
                    titleMaker = new KeyValuePair<string, string>("TIF Diameter", tifDia.ToString("0.#####"));
                }
                retValue.Add(titleMaker);
            }

            if (tifDia > 0)
            {
                var roll_angle = InternalHelicalMath.rollAngleAtTif(d[(int)ItemsEnum.BaseDiameter], tifDia);
                titleMaker = new KeyValuePair<string, string>("Roll Angle at TIF", roll_angle.ToString("0.#####"));
                retValue.Add(titleMaker);
            }

            if (d[(int)ItemsEnum.MinorDiameter] >= d[(int)ItemsEnum.BaseDiameter])
            {
                titleMaker = new KeyValuePair<string, string>("Normal Land at Minor", InternalHelicalMath.get_land(d[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.Lead], d[(int)ItemsEnum.BaseDiameter],
                        d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularTooth]).ToString("0.#####"));
            }
            else
            {
                titleMaker = new KeyValuePair<string, string>("Normal Land at Minor", "Minor below Base");
            }
            retValue.Add(titleMaker);

            // Roll angle at the minor comes from InternalSpurMath using base and minor diameters,
            // whether or not the minor is outside the base circle.
            var roll_angleMinor = InternalSpurMath.RollAngleAtMinor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MinorDiameter]);
            titleMaker = new KeyValuePair<string, string>("Roll Angle at Minor", roll_angleMinor.ToString("0.#####"));
            retValue.Add(titleMaker);

            if (Dep_sys != (int)DepthEnum.ShaperExact)
                return retValue;

            // Shaper Exact keeps the TIF found here in shap_dat and the undercut flag in
            // ShaperData, so a later Export prints the same TIF.
            shap_dat[(int)ShaperTitles.TIFDiam] = tifDia;
            ShaperData.UnderCut = tifUnderCut;

            var exportlocator = 0;
            // exportlocator equals the enum value and indexes shap_dat; PinOrSpan builds no pair
            // and is not added. This list labels PinOrSpanMeasure Wire Size in every case and
            // counts zero as Clearance.
            foreach (ShaperTitles value in Enum.GetValues(typeof(ShaperTitles)))
            {
                if (exportlocator == 0)
                {
                    titleMaker = new KeyValuePair<string, string>("Shaper Exact Data", String.Empty);
                }
                else if (exportlocator == (int)ShaperTitles.PinOrSpanMeasure)
                {
                    titleMaker = new KeyValuePair<string, string>("Wire Size", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####"));
                }
                else if (exportlocator != (int)ShaperTitles.PinOrSpan)
                {
                    // Shaper PD is recomputed as shaper teeth / generated DP.
                    if (exportlocator == (int)ShaperTitles.ShaperPitchDiam)
                    {
                        titleMaker = new KeyValuePair<string, string>(value.ToString("G"), (shap_dat[(int)ShaperTitles.NumberTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP]).ToString("0.#####"));
                    }
                    else if (exportlocator == (int)ShaperTitles.TIFDiam)
                    {
                        // An undercut TIF is labelled TIF here and TIF Undercut in the main list
                        // above.
                        if (tifUnderCut)
                        {
                            titleMaker = new KeyValuePair<string, string>("TIF", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                        }
                        else
                        {
                            titleMaker = new KeyValuePair<string, string>("TIF Diameter", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                        }
                    }
                    else if (exportlocator == (int)ShaperTitles.ClearanceInterference)
                    {
                        titleMaker = new KeyValuePair<string, string>(shap_dat[(int)ShaperTitles.ClearanceInterference] >= 0 ? "Clearance" : "Interference", shap_dat[(int)ShaperTitles.ClearanceInterference].ToString("0.#####"));
                    }
                    else
                    {
                        titleMaker = new KeyValuePair<string, string>(value.ToString("G"), shap_dat[exportlocator].ToString("0.#####"));
                    }
                }
                if (exportlocator != (int)ShaperTitles.PinOrSpan)
                {
                    retValue.Add(titleMaker);
                }

                exportlocator++;
            }

            return retValue;
        }


        /// <summary>
        /// Computes the TIF diameter from pitch diameter, pressure angle, dedendum and the tip
        /// radius in tip_rad. u_cut reports the undercut test, and tif is left as passed in when it
        /// is true. Returns tif, which becomes -4 when the space at the standard minor is too
        /// narrow for the tip radius.
        /// </summary>
        public double tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
        {
            tiprmax = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth],
                pd, r[(int)ItemsEnum.MinorDiameter], pa);

            // tiprmax ends up holding tip_rad for the caller.
            tiprmax = tip_rad;

            // Undercut test: PD/2 × cos²PA - tip_rad × (1 - sin PA) against PD/2 - dedendum. With
            // PD 4, PA 20°, dedendum 0.125 and tip radius 0, 1.76604 is not above 1.875, so there
            // is no undercut.
            if ((pd / 2 * GearMath.Sqr(GearMath.Cosine(pa)) - tip_rad * (1 - GearMath.Sine(pa))) > (pd / 2 - dedendum))
            {
                u_cut = true;
            }
            else
            {
                u_cut = false;
                // TIF = 2 × sqrt(((dedendum - t)/tan PA)² + (PD/2 - dedendum + t)²) with t =
                // tip_rad × (1 - sin PA). Continuing the example: 2 × sqrt(0.34344² + 1.875²) =
                // 3.81239.
                tif = 2 * Math.Sqrt(GearMath.Sqr((dedendum - tip_rad * (1 - GearMath.Sine(pa))) / GearMath.Tangent(pa))
                    + GearMath.Sqr(pd / 2 - dedendum + tip_rad * (1 - GearMath.Sine(pa))));
            }

            // da = CP - standard space width - (PD - standard minor) × tan PA, using the standard
            // column.
            var da = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularTooth] -
                    (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);

            // When half of da is below tip_rad × tan((90 - PA)/2) by more than tolerance, tif
            // becomes -4, replacing any value found above.
            if (da / 2 < tip_rad * GearMath.Tangent((90 - pa) / 2))
                if (Math.Abs((da / 2) - (tip_rad * GearMath.Tangent((90 - pa) / 2))) > tolerance)
                    tif = -4; // unrelieved TIF

            return tif;
        }
    }
}
