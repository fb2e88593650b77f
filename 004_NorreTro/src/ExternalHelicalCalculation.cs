/*
 * Solves external helical gear geometry from whatever subset of values the user enters. It keeps
 * four parallel arrays indexed by ItemsEnum: r1 holds raw entries, d the given column, r the
 * standard column for the selected depth system, and r2 the depths that the given values would
 * produce instead. entrcalc is the full solve: it copies r1 into d and fills pitch, angle,
 * diameter and tooth count by chains of fallbacks, using chk_norm to keep the normal plane in
 * step. It then builds depths, wire size, measurement over wires and base tooth thickness.
 * chg_calc re-propagates one edited item, ChangeDepth rebuilds the standard column for a new depth
 * system, and Convert switches every length between inches and millimetres. tif_diam, fig_shap and
 * the undercut solvers derive form diameters and shaper data, and Validate, getMoreList and the
 * Export overloads read d and r back after entrcalc has filled them.
 */
using NorreTro.Calculations;
using NorreTro.ClassLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NorreTro
{
    /// <summary>
    /// Holds one gear's state in public arrays so a screen can read and write entries directly.
    /// Most methods take no inputs and work on these shared fields, so the order of calls decides
    /// what each method sees. Angles are kept in degrees, as every angle result below is converted
    /// with 180 / π before it is stored.
    /// </summary>
    public class ExternalHelicalCalculation
    {
        /// <summary>
        /// Threshold for deciding that a given value differs from its standard one. Differences of
        /// 0.000005 or less count as equal, so no r2 difference is reported for them.
        /// </summary>
        public const double tolerance = .000005;
        /// <summary>
        /// Raw user entries by ItemsEnum slot. Zero means not entered, and in the WireSize slot the
        /// value -1 asks for an optimum pin. entrcalc copies slots 1 to 26 into d and clears
        /// entries that would over-determine the gear.
        /// </summary>
        public double[] r1 = new double[30];
        /// <summary>
        /// Standard column: the values the selected depth system would give, printed beside d under
        /// "Standard" by Export.
        /// </summary>
        public double[] r = new double[30];
        /// <summary>
        /// Third column holding the whole depth, dedendum and minor diameter that the given tooth
        /// thickness or depths produce. A slot is zero when its value matches the standard within
        /// tolerance or would be negative.
        /// </summary>
        public double[] r2 = new double[30];
        /// <summary>
        /// Working "Given" column: the entries plus everything entrcalc or chg_calc derives from
        /// them. Lengths are in inches, or in millimetres when metric is true.
        /// </summary>
        public double[] d = new double[30];
        private bool need_info = true;
        private bool metric;
        /// <summary>
        /// Selected depth system as a DepthEnum value. It chooses the depth factor, the formulas
        /// for the standard minor and major diameters, and the title Export prints.
        /// </summary>
        private int dep_sys;
        /// <summary>
        /// Labels indexed like ItemsEnum. Slots 19 to 26 reuse the transverse names because Export
        /// prints them in a "Normal" column beside items 1 to 8.
        /// </summary>
        public string[] item = new string[30];
        /// <summary>
        /// Display names indexed by DepthEnum; Export prints the one for dep_sys in its heading.
        /// </summary>
        public string[] dep_title = new string[18];
        private double true_maj;
        /// <summary>
        /// Whole depth factors by DepthEnum. With an addendum of one pitch unit, the dedendum is
        /// (factor - 1) times the normal circular pitch over π. The FinePitch and ShaperExact slots
        /// stay zero because those systems use other formulas, and the spline systems never read
        /// this array.
        /// </summary>
        private double[] depth = new double[9];
        private double tempa;
        /// <summary>
        /// Circular pitch used in place of the normal circular pitch by ComboStub and the involute
        /// spline systems. Convert scales it, and ChangeDepth sets it to zero for any system not
        /// listed in comboStubDepths.
        /// </summary>
        private double combo_cp;
        /// <summary>
        /// Fixed clearance added to the Fine Pitch dedendum: 0.002 inch, or the same length (0.0508
        /// mm) in metric mode. InitializeGear and Convert set it again from metric.
        /// </summary>
        private double fine;
        /// <summary>
        /// Cutter tip radius read by tif_diam. Several spline cases set it to the largest radius
        /// that fits, rounded down to five places, and tif_diam overwrites it for full-fillet
        /// systems.
        /// </summary>
        private double tip_rad;
        /// <summary>
        /// Shaper Exact data in slots named by ShaperTitles. Slots 1 to 6 come from ShaperData
        /// through setShaperArrayFromShaperData, slots 7 to 11 are computed by fig_shap, and slot
        /// 12 holds the form diameter reported for the shaper.
        /// </summary>
        public double[] shap_dat = new double[13];
        /// <summary>
        /// Whole depth, minor diameter and dedendum produced by the given values. They are staged
        /// here and copied into r2 only when positive.
        /// </summary>
        public double whole3;
        public double minor3;
        public double ded3;
        /// <summary>
        /// Normal base tooth thickness. It is recomputed whenever lead and pitch diameter are both
        /// positive, shown as "Norm Base TT", and passed to NormalLand and SpanSuggestions.
        /// </summary>
        public double base_tooth;
        public bool setToMaxTipRadius;
        /// <summary>
        /// Set true at the end of a completed entrcalc. An early return from entrcalc leaves it
        /// unchanged.
        /// </summary>
        public bool InitialCalculation;
        public int Dep_sys { get => dep_sys; set => dep_sys = value; }
        public bool Metric { get => metric; set => metric = value; }
        public double Combo_CP { get => combo_cp; set => combo_cp = value; }
        public double Tip_rad { get => tip_rad; set => tip_rad = value; }
        /// <summary>
        /// Cutter description for the Shaper Exact depth system. fig_shap copies it into shap_dat,
        /// and Convert rescales it when its tooth count is positive.
        /// </summary>
        public ShaperData ShaperData { get => shaperData; set => shaperData = value; }
        private ShaperData shaperData = new ShaperData();
        /// <summary>
        /// Depth systems that keep combo_cp through ChangeDepth. For every other system ChangeDepth
        /// sets combo_cp to zero.
        /// </summary>
        public int[] comboStubDepths = new int[] { (int)DepthEnum.ComboStub, (int)DepthEnum.InvSpline30FF, (int)DepthEnum.Invspline30Flat1950, 
            (int)DepthEnum.Invspline30Flat1970, (int)DepthEnum.Invspline37PA, (int)DepthEnum.Invspline45PA };
        /// <summary>
        /// Slot numbers shared by d, r, r1 and r2. Slots 1 to 18 are transverse or general values
        /// and 19 to 26 their normal-plane counterparts, so item i pairs with item i + 18 for i
        /// below 9. Slots 27 to 29 are used only in r1. Several methods also index by bare numbers,
        /// such as d[9] for the tooth count.
        /// </summary>
        public enum ItemsEnum
        {
            ZeroItem,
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
            MeasureOverWires,
            WireSize,
            NormalCircularPitch,
            NormalDiametralPitch,
            NormalModulePitch,
            NormalPressureAngle,
            NormalPitchDiameter,
            NormalBasePitch,
            NormalBaseDiameter,
            NormalCircularTooth,
            SpanTeeth,
            SpanMeasure,
            MeasurePinToTooth
        }
        /// <summary>
        /// Names for the shap_dat slots. getMoreList walks these in order and prints each slot
        /// under its name, treating slots 4, 6 and 12 specially.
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
            TIFDiam
        }

        /// <summary>
        /// Depth system choices. The numeric order matters because code tests ranges: below
        /// CustomStandard selects the plain standards for the half-pitch tooth, at or above
        /// InvSpline30FF selects spline wire sizes, and at or above ANSISplineMod30PAFlatRoot adds
        /// the tip radius in getMoreList.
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
            ANSISplineMod30PAFlatRoot,
            ANSISplineMod30PAFullFillet,
            ANSISplineMod375PAFullFillet,
            ANSISplineMod45PAFullFillet
        }

        /// <summary>
        /// Builds the label and depth tables before clearing the arrays. InitializeGear reads
        /// metric, which is still false here, so fine starts at the inch value.
        /// </summary>
        public ExternalHelicalCalculation()
        {
            InitializeTitleArrays();
            InitializeGear();
        }
        /// <summary>
        /// Fills the item labels, depth factors and depth titles. Labels exist only for slots 1 to
        /// 26, the slots Export prints.
        /// </summary>
        public void InitializeTitleArrays()
        {
            item[1] = "1 Circular Pitch";
            item[2] = "2 Diametral Pitch";
            item[3] = "3 Module Pitch";
            item[4] = "4 Pressure Angle";
            item[9] = "9 Number of teeth";
            item[5] = "5 Pitch Diameter";
            item[6] = "6 Base Pitch";
            item[7] = "7 Base Diameter";
            item[10] = "10 Minor Diameter";
            item[11] = "11 Major Diameter";
            item[12] = "12 Whole Depth";
            item[13] = "13 Addendum";
            item[14] = "14 Dedendum";
            item[15] = "15 Helix Angle";
            item[16] = "16 Lead";
            item[8] = "8 Circ.Tooth Thick";
            item[17] = "17 Measure over Wire";
            item[18] = "18 Wire Size";
            item[19] = "19 Circular Pitch";
            item[20] = "20 Diametral Pitch";
            item[21] = "21 Module Pitch";
            item[22] = "22 Pressure Angle";
            item[23] = "23 Pitch Diameter N/A";
            item[24] = "24 Base Pitch";
            item[25] = "25 Base Diameter N/A";
            item[26] = "26 Circ.Tooth Thick.";
            // Hob, Shaper and Full Fillet use these factors directly. With a normal circular pitch
            // of 0.31416, the Hob dedendum is (2.1571 - 1) × 0.31416 / π = 0.11571.
            depth[(int)DepthEnum.Hob] = 2.1571;
            depth[(int)DepthEnum.Shaper] = 2.25;
            depth[(int)DepthEnum.FullFillet] = 2.335;
            depth[(int)DepthEnum.FinePitch] = 0;
            depth[(int)DepthEnum.AGMAStub] = 2.25;
            depth[(int)DepthEnum.ComboStub] = 2.25;
            depth[(int)DepthEnum.CustomStandard] = 2.1571;
            depth[(int)DepthEnum.ShaperExact] = 0;

            dep_title[(int)DepthEnum.NoSelection] = "Please select";
            dep_title[(int)DepthEnum.Hob] = "Hob 2.1571";
            dep_title[(int)DepthEnum.Shaper] = "Shaper 2.25";
            dep_title[(int)DepthEnum.FullFillet] = "Full Fillet 2.335";
            dep_title[(int)DepthEnum.FinePitch] = "Fine Pitch 2.2+.002";
            dep_title[(int)DepthEnum.AGMAStub] = "AGMA Stub";
            dep_title[(int)DepthEnum.ComboStub] = "Combo Stub";
            dep_title[(int)DepthEnum.CustomStandard] = "Custom Standard";
            dep_title[(int)DepthEnum.ShaperExact] = "Shaper Exact";
            dep_title[(int)DepthEnum.InvSpline30FF] = "Involute Spline 30 Full Fillet";
            dep_title[(int)DepthEnum.Invspline30Flat1950] = "Involute Spline 30 Flat 1950";
            dep_title[(int)DepthEnum.Invspline30Flat1970] = "Involute Spline 30 Flat 1970";
            dep_title[(int)DepthEnum.Invspline37PA] = "Involute Spline 37.5 PA Full Fillet";
            dep_title[(int)DepthEnum.Invspline45PA] = "Involute Spline 45 PA Full Fillet";
            dep_title[(int)DepthEnum.ANSISplineMod30PAFlatRoot] = "ANSI Spline mod 30 PA Flat Root";
            dep_title[(int)DepthEnum.ANSISplineMod30PAFullFillet] = "ANSI Spline mod 30 PA Full Fillet";
            dep_title[(int)DepthEnum.ANSISplineMod375PAFullFillet] = "ANSI Spline mod 37.5 PA Full Fillet";
            dep_title[(int)DepthEnum.ANSISplineMod45PAFullFillet] = "ANSI Spline mod 45 PA Full Fillet";

        }

        /// <summary>
        /// Resets the value arrays, the shaper data, the staged r2 values, base_tooth and tip_rad,
        /// and sets dep_sys back to NoSelection. It then picks fine from the current metric flag;
        /// metric and combo_cp are kept.
        /// </summary>
        public void InitializeGear()
        {

            dep_sys = 0;
            // Slot 0 is the ZeroItem placeholder and holds no value, so the loop starts at 1.
            for (int i = 1; i < r.Length - 1; i++)
            {
                d[i] = 0;
                r[i] = 0;
                r1[i] = 0;
                r2[i] = 0;
            }
            r1[(int)ItemsEnum.SpanMeasure] = 0;
            r1[(int)ItemsEnum.SpanTeeth] = 0;
            for (int i = 1; i < shap_dat.Length; i++)
            {
                shap_dat[i] = 0;
            }
            shaperData = new ShaperData();
            whole3 = 0;
            minor3 = 0;
            ded3 = 0;
            base_tooth = 0;
            tip_rad = 0;
            // The fine clearance follows the unit mode so the same physical clearance is used in
            // either system.
            if (metric)
            {
                fine = 0.0508;
            }
            else
            {
                fine = 0.002;
            }
        }
        
        /// <summary>
        /// Reconciles the normal plane with the transverse plane and the helix. It finds the helix
        /// angle from any pair that fixes it, fills the normal circular pitch, derives the lead,
        /// and then fills the normal items 20 to 25. Finally it copies the normal items, helix
        /// angle and lead into r. entrcalc calls it before its main loop when only a normal pitch
        /// was entered, and again at the end of each pass.
        /// </summary>
        private void chk_norm()
        {
            int ct1 = 0;
            // Lead and pitch diameter together fix the helix angle through tan(HA) = π·PD / lead.
            // With PD 4 and lead 40 this gives atan(0.31416) ≈ 17.44 degrees.
            if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.Lead] > 0)
            {
                d[(int)ItemsEnum.HelixAngle] = Math.Atan(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
            }
            // Runs at most two passes, and the second only while the helix angle is still zero. A
            // normal pitch filled late in the first pass can then supply the helix angle in the
            // second.
            do
            {
                // Each fallback links a transverse value to a normal one through the helix angle:
                // tan(NPA) = cos(HA)·tan(PA), NCP = CP·cos(HA), NDP = DP / cos(HA), and normal
                // module = module·cos(HA). The last uses sin(HA) = N·NCP / lead, which follows
                // from lead = N·CP / tan(HA).
                if (d[(int)ItemsEnum.HelixAngle] <= 0)
                {
                    if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) /
                            GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.Lead] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Atan(Math.PI * d[(int)ItemsEnum.PitchDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.DiametralPitch] * d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.DiametralPitch] / d[(int)ItemsEnum.NormalDiametralPitch]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.ModulePitch] * d[(int)ItemsEnum.NormalModulePitch] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Acos(d[(int)ItemsEnum.NormalModulePitch] / d[(int)ItemsEnum.ModulePitch]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.Lead] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        d[(int)ItemsEnum.HelixAngle] = Math.Asin(d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
                    }
                }
                // Normal pitches and the normal pitch diameter are derived from transverse values
                // only while the lead is still zero. CP 0.31416 at 20 degrees gives NCP 0.31416 ×
                // 0.93969 = 0.29521.
                if ((d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] + d[(int)ItemsEnum.PitchDiameter] > 0) &&
                 d[(int)ItemsEnum.HelixAngle] > 0 && d[(int)ItemsEnum.Lead] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    if (d[(int)ItemsEnum.DiametralPitch] > 0)
                    {
                        d[(int)ItemsEnum.NormalDiametralPitch] = d[(int)ItemsEnum.DiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    if (d[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        d[(int)ItemsEnum.NormalModulePitch] = d[(int)ItemsEnum.ModulePitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    if (d[(int)ItemsEnum.PitchDiameter] > 0)
                    {
                        d[(int)ItemsEnum.NormalPitchDiameter] = d[(int)ItemsEnum.PitchDiameter] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                }

                // The normal circular pitch is the hub for all later normal values. Diametral
                // pitch is per inch and module is in millimetres in both unit modes, so the 25.4
                // factor depends on metric: NDP 10 gives 0.31416 inch, or 7.9796 mm in metric
                // mode.
                if (d[(int)ItemsEnum.NormalCircularPitch] == 0)
                {
                    if (d[(int)ItemsEnum.NormalDiametralPitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch];
                    }
                    else if (d[(int)ItemsEnum.NormalModulePitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalModulePitch] * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NormalModulePitch] > 0)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalModulePitch] / 25.4 * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NormalBaseDiameter] * d[(int)ItemsEnum.NormalPressureAngle] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        // From the normal base diameter: NCP = π·NBD / N / cos(NPA).
                        d[(int)ItemsEnum.NormalCircularPitch] = (d[(int)ItemsEnum.NormalBaseDiameter] * Math.PI) / d[(int)ItemsEnum.NumberOfTeeth] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                    }
                    else if (d[(int)ItemsEnum.Lead] * d[(int)ItemsEnum.HelixAngle] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = GearMath.Sine(d[(int)ItemsEnum.HelixAngle]) * d[(int)ItemsEnum.Lead] / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    else if (d[(int)ItemsEnum.NormalBasePitch] > 0)
                    {
                        if (d[(int)ItemsEnum.NormalPressureAngle] == 0 && d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.HelixAngle] > 0)
                        {
                            d[(int)ItemsEnum.NormalPressureAngle] = Math.Atan(GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) * GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
                        }
                        if (d[(int)ItemsEnum.NormalPressureAngle] > 0)
                        {
                            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalBasePitch] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                        }
                    }
                    else if (d[(int)ItemsEnum.NormalPitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    }

                }

                ct1++;
            } while ((ct1 < 2) && (d[(int)ItemsEnum.HelixAngle] == 0));
            // Lead = π·PD / tan(HA), or N·NCP / sin(HA) when PD is missing. PD 4 at 17.44 degrees
            // gives about 40.
            if (d[(int)ItemsEnum.Lead] == 0)
            {
                if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.HelixAngle] > 0)
                {
                    d[(int)ItemsEnum.Lead] = Math.PI * d[(int)ItemsEnum.PitchDiameter] / GearMath.Tangent(d[(int)ItemsEnum.HelixAngle]);
                }
                else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.HelixAngle] > 0)
                {
                    d[(int)ItemsEnum.Lead] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Sine(d[(int)ItemsEnum.HelixAngle]);
                }
            }
            // Slots 19 to 25 are handled by number here: 20 is the normal diametral pitch from 19,
            // 22 the normal pressure angle from 4 and 15, then 23 the normal pitch diameter, 24
            // the normal base pitch and 25 the normal base diameter.
            if (d[19] > 0)
            {
                d[20] = Math.PI / d[19];
            }
            if (metric && d[19] > 0)
            {
                d[20] = d[20] * 25.4;
            }
            if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
            {
                // Normal module is 25.4 / NDP in both modes, because NDP is per inch either way.
                d[(int)ItemsEnum.NormalModulePitch] = 25.4 / d[(int)ItemsEnum.NormalDiametralPitch];
            }
            if (d[4] * d[15] > 0)
            {
                d[22] = Math.Atan(GearMath.Cosine(d[15]) * GearMath.Tangent(d[4])) * 180 / Math.PI;
            }
            // The normal pitch diameter is N·NCP / π and is overwritten here even when it was
            // entered.
            d[23] = d[19] * d[9] / Math.PI;
            // An entered normal base pitch below NCP fixes the normal pressure angle instead.
            // Otherwise NBP = NCP·cos(NPA), for example 0.29521 × cos(17.5) ≈ 0.28155.
            if (d[22] > 0 && d[24] == 0)
            {
                d[24] = d[19] * GearMath.Cosine(d[22]);
            }
            else if (d[24] < d[19] && d[24] > 0)
            {
                d[22] = Math.Acos(d[24] / d[19]) * 180 / Math.PI;
            }
            d[25] = d[9] * d[24] / Math.PI;
            // The 37.5 and 45 degree spline systems set their own standard tooth thickness in
            // entrcalc, so the half-pitch default is skipped for them.
            if (dep_sys != (int)DepthEnum.Invspline37PA && dep_sys != (int)DepthEnum.Invspline45PA)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }
            r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
            // When no tooth thickness was given in either plane, the normal one defaults to half
            // the normal pitch. A given transverse thickness is instead converted with cos(HA).
            if (d[(int)ItemsEnum.NormalCircularTooth] + d[(int)ItemsEnum.CircularTooth] == 0)
            {
                d[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.NormalCircularTooth];
            }
            if (d[(int)ItemsEnum.CircularTooth] > 0 && d[(int)ItemsEnum.NormalCircularTooth] == 0)
            {
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            // The pitch diameter is recovered from the normal one only once the helix angle is
            // known.
            if (d[(int)ItemsEnum.PitchDiameter] == 0 && d[(int)ItemsEnum.HelixAngle] > 0)
            {
                d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NormalPitchDiameter] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            if (d[(int)ItemsEnum.PressureAngle] == 0 && d[(int)ItemsEnum.HelixAngle] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
            {
                d[(int)ItemsEnum.PressureAngle] = Math.Atan(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle])) * 180 / Math.PI;
            }
            // Copies the normal items, helix angle and lead into r, so the Standard column shows
            // the same normal values as the given one.
            for (int i = (int)ItemsEnum.NormalCircularPitch; i <= (int)ItemsEnum.NormalBaseDiameter; i++)
            {
                r[i] = d[i];
            }
            r[(int)ItemsEnum.HelixAngle] = d[(int)ItemsEnum.HelixAngle];
            r[(int)ItemsEnum.Lead] = d[(int)ItemsEnum.Lead];
        }

        /// <summary>
        /// Switches every stored length to the other unit system and then flips metric. The factor
        /// is 1/25.4 when leaving millimetres and 25.4 when leaving inches, so 50.8 mm becomes 2.0
        /// inches. Angles, the tooth count, diametral pitch and module are left alone, since they
        /// hold the same value in both modes.
        /// </summary>
        public void Convert()
        {
            double conversion;
            if (metric)
            {
                conversion = 1.0 / 25.4;
            }
            else
            {
                conversion = 25.4;
            }
            // Covers pitch diameter through normal circular pitch (5 to 19), which includes minor,
            // major, depths, lead, measurement and wire size. Tooth count and helix angle are
            // skipped, and pressure angle at 4 lies outside the range.
            for (int i = (int)ItemsEnum.PitchDiameter; i <= (int)ItemsEnum.NormalCircularPitch; i++)
            {
                if (i == (int)ItemsEnum.NumberOfTeeth || i == (int)ItemsEnum.HelixAngle)
                {
                    continue;
                }
                d[i] = d[i] * conversion;
                r[i] = r[i] * conversion;
                r1[i] = r1[i] * conversion;
                r2[i] = r2[i] * conversion;
            }
            // Span measure and pin-to-tooth measure exist only as entries in r1.
            r1[(int)ItemsEnum.SpanMeasure] = r1[(int)ItemsEnum.SpanMeasure] * conversion;
            r1[(int)ItemsEnum.MeasurePinToTooth] = r1[(int)ItemsEnum.MeasurePinToTooth] * conversion;
            // Normal pitch diameter, base pitch, base diameter and tooth thickness. Normal
            // diametral pitch, module and pressure angle (20 to 22) lie between the two loops and
            // are not scaled.
            for (int i = (int)ItemsEnum.NormalPitchDiameter; i <= (int)ItemsEnum.NormalCircularTooth; i++)
            {
                d[i] = d[i] * conversion;
                r[i] = r[i] * conversion;
                r1[i] = r1[i] * conversion;
            }
            // Circular pitch lies outside both loops, so it is scaled here, along with combo_cp,
            // the base tooth thickness, the staged depths and the tip radius.
            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * conversion;
            r1[(int)ItemsEnum.CircularPitch] = r1[(int)ItemsEnum.CircularPitch] * conversion;
            r[(int)ItemsEnum.CircularPitch] = r[(int)ItemsEnum.CircularPitch] * conversion;
            combo_cp = combo_cp * conversion;
            base_tooth = base_tooth * conversion;
            whole3 = whole3 * conversion;
            minor3 = minor3 * conversion;
            ded3 = ded3 * conversion;
            tip_rad = tip_rad * conversion;
            // Shaper data is scaled only when a shaper has been described, meaning its tooth count
            // is positive.
            if (shaperData.Teeth > 0)
            {
                shaperData.Convert(conversion);
            }
            metric = !metric;
            if (metric)
            {
                fine = 0.0508;
            }
            else
            {
                fine = 0.002;
            }
            // shap_dat is rebuilt from the converted ShaperData in the new unit.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                ChangeDepth();
            }
        }

        /// <summary>
        /// Full solve from the user's entries. It copies r1 into d, drops pitch entries that
        /// conflict with the unit's preferred one, and loops to derive the pitches, pressure angle,
        /// pitch diameter and tooth count. All of items 1 to 7 must then be positive, or it returns
        /// without depths. Otherwise it fills the minor, major, whole depth, addendum and dedendum
        /// in d and r, the staged r2 differences, wire size, measurement over wires, tooth
        /// thickness and base tooth thickness.
        /// </summary>
        public void entrcalc()
        {
            int ct;
            double temp;

            // Only slots 1 to 26 are copied; the span and pin-to-tooth entries stay in r1.
            for (int i = 1; i <= 26; i++)
            {
                d[i] = r1[i];
            }
            // Module wins in metric mode and diametral pitch wins in inch mode. Circular pitch and
            // the other pitch are cleared in both r1 and d, so the loop derives them from the kept
            // entry.
            if ((metric) && (d[3] > 0))
            {
                r1[(int)ItemsEnum.CircularPitch] = 0;
                d[(int)ItemsEnum.CircularPitch] = 0;
                r1[(int)ItemsEnum.DiametralPitch] = 0;
                d[(int)ItemsEnum.DiametralPitch] = 0;
            }
            if ((!metric) && (d[2] > 0))
            {
                r1[(int)ItemsEnum.CircularPitch] = 0;
                d[(int)ItemsEnum.CircularPitch] = 0;
                r1[(int)ItemsEnum.ModulePitch] = 0;
                d[(int)ItemsEnum.ModulePitch] = 0;
            }
            // With no transverse pitch but a normal one and a helix angle or lead, the normal
            // plane is solved first. The loop can then reach the transverse pitch through cos(HA).
            if ((d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0) &&
                    (d[(int)ItemsEnum.NormalCircularPitch] + d[(int)ItemsEnum.NormalDiametralPitch] + d[(int)ItemsEnum.NormalModulePitch] > 0) && (d[(int)ItemsEnum.HelixAngle] + d[(int)ItemsEnum.Lead] > 0))
            {
                chk_norm();
            }
            // A pitch or pitch diameter together with a base pitch already fixes the pressure
            // angle. The entered angle is dropped and later recomputed as acos(BP / CP).
            if ((d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] +
                    d[(int)ItemsEnum.PitchDiameter] > 0) && (d[(int)ItemsEnum.BasePitch] > 0))
            {
                d[(int)ItemsEnum.PressureAngle] = 0;
            }
            // Repeats a pass while no transverse pitch exists but the tooth count and one of pitch
            // diameter, base pitch or base diameter are positive. Values found late in a pass,
            // such as the tooth count from base diameter and base pitch, then reach the pitch
            // derivation on the next pass.
            do
            {

                //start with tran. circ pitch
                if (d[(int)ItemsEnum.CircularPitch] == 0)
                {
                    // DP 10 gives CP = π / 10 = 0.31416 inch, or × 25.4 = 7.9796 mm in metric
                    // mode. Module 2 gives 2π = 6.2832 mm, or / 25.4 = 0.24737 inch.
                    if (d[(int)ItemsEnum.DiametralPitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.DiametralPitch] > 0)
                    {
                        d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                    }
                    else if (d[(int)ItemsEnum.ModulePitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] / 25.4 * Math.PI;
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.BasePitch] > 0)
                    {
                        // Base pitch with pressure angle gives CP = BP / cos(PA). This route also
                        // stores the result in r1 as the circular pitch entry and clears the
                        // diametral pitch and module slots, so both are recomputed from it.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                        r1[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch];
                        r1[(int)ItemsEnum.DiametralPitch] = 0;
                        d[(int)ItemsEnum.DiametralPitch] = 0;
                        r1[(int)ItemsEnum.ModulePitch] = 0;
                        d[(int)ItemsEnum.ModulePitch] = 0;
                    }
                    else if (d[(int)ItemsEnum.PitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    else if (d[(int)ItemsEnum.HelixAngle] > 0)
                    {
                        // Without a transverse source, a normal value and the helix angle give CP
                        // = NCP / cos(HA). A normal diametral pitch or module is turned into NCP
                        // on the way, using the same unit rules.
                        if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                        else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0 && metric)
                        {
                            d[(int)ItemsEnum.CircularPitch] = (25.4 * Math.PI) / d[(int)ItemsEnum.NormalDiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                        else if (d[(int)ItemsEnum.NormalDiametralPitch] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                        else if (d[(int)ItemsEnum.NormalModulePitch] > 0 && metric)
                        {
                            d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                        else if (d[(int)ItemsEnum.NormalModulePitch] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalModulePitch] / 25.4 * Math.PI / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                        else if (d[(int)ItemsEnum.NormalBaseDiameter] * d[(int)ItemsEnum.NormalPressureAngle] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalBaseDiameter] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]) * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                        }
                        else if (d[(int)ItemsEnum.NormalPitchDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                        }
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.PressureAngle] > 0)
                    {
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                }
                // Diametral pitch and module follow from CP with the same unit rules. CP 0.31416
                // inch gives DP 10 and module 25.4 × 0.31416 / π = 2.54 mm.
                if (d[(int)ItemsEnum.DiametralPitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                    }
                }
                if (d[(int)ItemsEnum.ModulePitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)
                    {
                        d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI;

                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.ModulePitch] = 25.4 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                }
                // With tooth count, normal base pitch, circular pitch and normal circular pitch
                // all present, the pressure angle is cleared in d and r1 so that it is recomputed.
                if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalBasePitch] * d[(int)ItemsEnum.CircularPitch] * d[19] > 0)
                {
                    d[(int)ItemsEnum.PressureAngle] = 0;
                    r1[(int)ItemsEnum.PressureAngle] = 0;
                }
                // The arccos fallbacks need a ratio below 1, so acos(BP / CP) runs only when CP
                // exceeds BP, and acos(BD / PD) only when PD exceeds BD. The first fallback,
                // tan(PA) = tan(NPA) / cos(HA), turns 17.5 degrees at HA 30 back into about 20.
                if (d[(int)ItemsEnum.PressureAngle] == 0)
                {
                    if (d[(int)ItemsEnum.NormalPressureAngle] * d[(int)ItemsEnum.HelixAngle] > 0)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Calculations.GearMath.arctand(Calculations.GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / Calculations.GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]));
                    }
                    else if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch])
                    {
                        d[(int)ItemsEnum.PressureAngle] = Calculations.GearMath.arccos(d[6] / d[(int)ItemsEnum.CircularPitch]);
                    }
                    else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                    {
                        d[(int)ItemsEnum.PressureAngle] = Calculations.GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]);
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Calculations.GearMath.arccos(d[(int)ItemsEnum.BaseDiameter] /
                            (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI));
                    }
                }
                // Whenever CP and the tooth count are both positive, the pitch diameter is
                // recalculated as N·CP / π, overriding an entered one. For example, 20 teeth at CP
                // 0.31416 give 2.0.
                if (d[(int)ItemsEnum.PitchDiameter] == 0 || d[(int)ItemsEnum.CircularPitch] > 0)
                {
                    if (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.BaseDiameter] / Calculations.GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                    }
                }
                // Estimates the tooth count and rounds it to the nearest integer. The major
                // diameter route uses major = (N + 2)·CP / π for a one-unit addendum: major 2.2 at
                // CP 0.31416 gives 22 - 2 = 20. A non-positive estimate leaves the count at zero.
                if (d[9] == 0)
                {
                    ct = 0;
                    if (d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.PitchDiameter] > 0)
                    {
                        ct = (int)Math.Round(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch]);
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        ct = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] / Calculations.GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]));
                    }
                    else if (d[(int)ItemsEnum.MajorDiameter] * d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        ct = (int)Math.Round(d[(int)ItemsEnum.MajorDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] - 2);
                    }
                    else if (d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        ct = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.BasePitch]);
                    }
                    if (ct > 0)
                    {
                        d[(int)ItemsEnum.NumberOfTeeth] = ct;
                    }
                }
                r[(int)ItemsEnum.NumberOfTeeth] = d[(int)ItemsEnum.NumberOfTeeth];
                // Any transverse pitch, lead or normal value is enough to run chk_norm at the end
                // of each pass, keeping the normal values in step with the transverse ones just
                // derived.
                if ((d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.Lead] + d[(int)ItemsEnum.NormalCircularPitch] + d[(int)ItemsEnum.NormalDiametralPitch] +
                    d[(int)ItemsEnum.NormalModulePitch] + d[(int)ItemsEnum.NormalPressureAngle] + d[(int)ItemsEnum.NormalPitchDiameter] +
                    d[(int)ItemsEnum.NormalBasePitch] + d[(int)ItemsEnum.NormalBaseDiameter]) > 0)
                {
                    chk_norm();
                }

            } while ((d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0) &&
                     d[(int)ItemsEnum.NumberOfTeeth] * (d[(int)ItemsEnum.PitchDiameter] + d[(int)ItemsEnum.BasePitch] + d[(int)ItemsEnum.BaseDiameter]) > 0);
            // Base pitch = CP·cos(PA), so 0.31416 × 0.93969 = 0.29521. Without an angle it is BD·π
            // / N.
            if (d[(int)ItemsEnum.BasePitch] == 0)
            {
                if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.CircularPitch] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                }
                else if (d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                }
            }
            if (d[(int)ItemsEnum.BaseDiameter] == 0 || d[(int)ItemsEnum.BasePitch] > 0)
            {
                if (d[(int)ItemsEnum.BaseDiameter] * d[(int)ItemsEnum.NumberOfTeeth] > 0)
                {
                    d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                }
                else if (d[(int)ItemsEnum.PressureAngle] * d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    // Base diameter = PD·cos(PA), so 2.0 × cos(20) = 1.87939.
                    d[(int)ItemsEnum.BaseDiameter] = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * d[(int)ItemsEnum.PitchDiameter];
                }
            }
            // Copies items 1 to 7 into the standard column, but stops and leaves the method at the
            // first non-positive one. Every later step assumes all seven exist, and r keeps its
            // previous depth values when this return happens.
            for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.BaseDiameter; i++)
            {
                if (d[i] > 0)
                {
                    r[i] = d[i];
                }
                else
                {
                    return;
                }
            }

            // The staged differences restart at zero. They are set again below only when the given
            // dimensions differ from the standard.
            whole3 = 0;
            minor3 = 0;
            ded3 = 0;
            // A minor diameter that was not entered is derived in order of preference: from the
            // dedendum, then from whole depth and major, then from whole depth and addendum, then
            // from whole depth alone.
            if (r1[(int)ItemsEnum.MinorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Dedendum];
                }
                else if (d[(int)ItemsEnum.WholeDepth] * d[(int)ItemsEnum.MajorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] * d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                }
            }

            // Standard minor diameter for each depth system. The plain standards use the normal
            // circular pitch: NCP 0.31416 with the Hob factor gives dedendum 0.11571, so PD 2.0
            // gives minor 1.76858. The spline cases also set the standard addendum, dedendum,
            // major and whole depth here.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;

                case (int)DepthEnum.FinePitch:
                    // Fine Pitch dedendum is 1.2·NCP / π plus fine: 0.12 + 0.002 = 0.122 at NCP
                    // 0.31416, so PD 2.0 gives minor 1.756.
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                    break;

                case (int)DepthEnum.AGMAStub:
                    // AGMA stub dedendum is one pitch unit, NCP / π, which is 0.1 at NCP 0.31416.
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;

                case (int)DepthEnum.ComboStub:
                    // Combo stub applies its 2.25 factor to combo_cp instead of the normal pitch.
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                    break;

                case (int)DepthEnum.CustomStandard:
                    // A standard dedendum already set in r is kept. Otherwise the CustomStandard
                    // factor 2.1571 applies.
                    if (r[(int)ItemsEnum.Dedendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) *
                            d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    }
                    break;
                case (int)DepthEnum.InvSpline30FF:
                    // Spline addendum is one unit of combo_cp / π. The dedendum is 2.0 units below
                    // the limit returned by SplineFullFilletPitchLimit for the unit mode, and 1.8
                    // units at or above it. With combo_cp 0.31416 the addendum is 0.1 and the
                    // dedendum 0.2 or 0.18.
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    if (combo_cp < Constant.SplineFullFilletPitchLimit(metric))
                    {
                        r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    break;
                case (int)DepthEnum.Invspline30Flat1950:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // 1950 flat root dedendum is 1.2 units plus 0.002 inch, or plus 0.0508 mm in
                    // metric mode.
                    r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                    if (metric)
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    break;
                case (int)DepthEnum.Invspline30Flat1970:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // 1970 flat root dedendum is 1.35 units. The tip radius that fits is then
                    // taken from ExternalSpurMath.get_max_tiprad using transverse values.
                    r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.PressureAngle]);
                    // Subtracting 0.000005 before rounding to five places keeps the result no
                    // larger than the computed radius. For example, 0.123459 becomes 0.12345
                    // rather than 0.12346.
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;
                case (int)DepthEnum.Invspline37PA:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // The 37.5 degree spline dedendum is 1.4 units. Its standard normal tooth
                    // thickness is half the normal pitch plus 0.1·NCP / π, so NCP 0.31416 gives
                    // 0.15708 + 0.01 = 0.16708. Its tip radius uses normal-plane values.
                    r[(int)ItemsEnum.Dedendum] = 1.4 * combo_cp / Math.PI;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * d[(int)ItemsEnum.NormalCircularPitch] + 0.1 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * d[(int)ItemsEnum.NormalCircularPitch] + .1 * r[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], r[(int)ItemsEnum.NormalPitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.Invspline45PA:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    // The 45 degree spline dedendum is 1.1 units. Its tip radius is computed in
                    // the normal plane and rounded down like the others.
                    r[(int)ItemsEnum.Dedendum] = 1.1 * combo_cp / Math.PI;
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * r[(int)ItemsEnum.NormalCircularTooth] + 0.2 * r[(int)ItemsEnum.NormalCircularTooth] / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * r[(int)ItemsEnum.NormalCircularTooth] + .2 * r[(int)ItemsEnum.NormalCircularTooth] / Math.PI;
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], r[(int)ItemsEnum.NormalPitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.ANSISplineMod30PAFlatRoot:
                    // ANSI spline depths are fractions of the normal module in metric mode and of
                    // 1 / NDP otherwise. Here they are 0.5 for addendum, 0.75 for dedendum and
                    // 1.25 for whole depth, so NDP 10 gives 0.05, 0.075 and 0.125. They are set
                    // only when a standard normal tooth thickness already exists.
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.75 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.75 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        r[(int)ItemsEnum.WireSize] = 1.92;
                        d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    // The standard measurement over wires uses the standard transverse thickness
                    // together with the given pitch, angle, tooth count, wire and helix.
                    r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                    break;

                case (int)DepthEnum.ANSISplineMod30PAFullFillet:
                    // The full-fillet 30 degree ANSI spline uses 0.5, 0.9 and 1.4 of the normal
                    // module or of 1 / NDP.
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.9 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.9 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        r[(int)ItemsEnum.WireSize] = 1.92;
                        d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                    break;

                case (int)DepthEnum.ANSISplineMod375PAFullFillet:
                    DebugHelpPrint();
                    // The 37.5 degree ANSI spline uses 0.45, 0.7 and 1.15 of the normal module or
                    // of 1 / NDP.
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.45 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.7 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.45 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.7 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        r[(int)ItemsEnum.WireSize] = 1.728;
                        d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                    break;

                case (int)DepthEnum.ANSISplineMod45PAFullFillet:
                    DebugHelpPrint();
                    // The 45 degree ANSI spline uses 0.4, 0.6 and 1.0 of the normal module or of 1
                    // / NDP.
                    if (r[(int)ItemsEnum.NormalCircularTooth] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.NormalModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.NormalModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.NormalDiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.NormalDiametralPitch];
                        }
                    }
                    if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                    {
                        r[(int)ItemsEnum.WireSize] = 1.92;
                        d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                    break;

            }
            // A given minor that is still zero takes the standard one.
            if (d[(int)ItemsEnum.MinorDiameter] == 0)
            {
                d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
            }
            // A major diameter that was not entered comes from the addendum, then from whole depth
            // with an entered minor, then from whole depth and dedendum.
            if (r1[(int)ItemsEnum.MajorDiameter] == 0)
            {
                if (d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.Addendum];
                }
                else if (d[(int)ItemsEnum.WholeDepth] * r1[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] * d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum]);
                }
            }
            // Standard major diameter. The plain standards add one normal pitch unit of addendum,
            // so PD 2.0 and NCP 0.31416 give 2.2. AGMA stub adds 0.8 units, giving 2.16. Combo
            // stub adds one combo_cp unit, and CustomStandard keeps an addendum already set.
            // Spline systems set their major in the first switch.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;

                case (int)DepthEnum.AGMAStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 1.6 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    break;

                case (int)DepthEnum.ComboStub:
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * combo_cp / Math.PI;
                    break;

                case (int)DepthEnum.CustomStandard:
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    }
                    break;
            }
            if (d[(int)ItemsEnum.MajorDiameter] == 0)
            {
                d[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter];
            }

            // Entered minor and major together fix all depths, so entered dedendum, whole depth
            // and addendum are discarded. An entered major likewise overrides the addendum, an
            // entered minor overrides the dedendum, and dedendum with addendum override whole
            // depth.
            if (r1[(int)ItemsEnum.MinorDiameter] * r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                r1[(int)ItemsEnum.Dedendum] = 0;
                r1[(int)ItemsEnum.WholeDepth] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
                d[(int)ItemsEnum.Dedendum] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.Addendum] = 0;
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
            if (r1[(int)ItemsEnum.Dedendum] * r1[(int)ItemsEnum.Addendum] > 0)
            {
                r1[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
            }
            // Whole depth is half the difference of the diameters, (2.2 - 1.76858) / 2 = 0.21571,
            // or the sum of addendum and dedendum.
            if (r1[(int)ItemsEnum.WholeDepth] == 0)
            {
                if (d[(int)ItemsEnum.MajorDiameter] * d[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.Dedendum] * d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.Dedendum];
                }
            }
            // The standard whole depth is always recomputed here from the standard major and
            // minor.
            r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
            if (d[(int)ItemsEnum.WholeDepth] == 0)
            {
                d[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth];
            }
            // The addendum is (major - PD) / 2, for example (2.2 - 2.0) / 2 = 0.1, or whole depth
            // minus dedendum.
            if (r1[(int)ItemsEnum.Addendum] == 0)
            {
                if (d[(int)ItemsEnum.MajorDiameter] * d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.WholeDepth] * d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum];
                }
            }
            // A standard addendum is computed only when none was set earlier, so the spline
            // addenda survive.
            if (r[(int)ItemsEnum.Addendum] == 0)
            {
                r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.PitchDiameter]) / 2;
            }
            if (d[(int)ItemsEnum.Addendum] == 0)
            {
                d[(int)ItemsEnum.Addendum] = r[(int)ItemsEnum.Addendum];
            }
            if (r1[(int)ItemsEnum.Dedendum] == 0)
            {
                if (d[(int)ItemsEnum.MinorDiameter] * d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.Addendum] * d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum];
                }
            }
            // The standard dedendum is always recomputed from the pitch and minor diameters: (2.0
            // - 1.76858) / 2 = 0.11571.
            r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
            if (d[(int)ItemsEnum.Dedendum] == 0)
            {
                d[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];
            }
            // When any depth or diameter was entered, the given result is compared with the
            // standard. whole3 takes the depth from given major to standard minor if it differs
            // from either whole depth by more than tolerance, unless it matches the given depth
            // but is shallower than standard. minor3 and ded3 take the standard values when they
            // differ from the given ones.
            if (r1[(int)ItemsEnum.Dedendum] + r1[(int)ItemsEnum.MinorDiameter] +
                r1[(int)ItemsEnum.MajorDiameter] + r1[(int)ItemsEnum.WholeDepth] +
                r1[(int)ItemsEnum.Addendum] > 0)
            {
                ded3 = 0;
                minor3 = 0;
                temp = 0;
                whole3 = 0;
                //****** if any of the dimensions are input then look for true whole depth ******************
                temp = (d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                if (((Math.Abs(temp - r[(int)ItemsEnum.WholeDepth]) > tolerance)) || (Math.Abs(temp - d[(int)ItemsEnum.WholeDepth]) > tolerance))
                {
                    whole3 = temp;
                }
                if (((Math.Abs(temp - d[(int)ItemsEnum.WholeDepth]) <= tolerance)) && (temp < r[(int)ItemsEnum.WholeDepth]))
                {
                    whole3 = 0;
                }
                if ((Math.Abs(r[(int)ItemsEnum.MinorDiameter] - d[(int)ItemsEnum.MinorDiameter]) > tolerance)) //'compare output for minor with input
                {
                    minor3 = r[(int)ItemsEnum.MinorDiameter];
                }
                //********** if any dimensions are input then look for true dedendum *************
                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance)
                {
                    ded3 = r[(int)ItemsEnum.Dedendum];
                }
            }

            // A dedendum is not reported when the major lies below the pitch diameter, or when the
            // dedendum would exceed the whole depth.
            if ((d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter]) || (ded3 > whole3))
            {
                ded3 = 0;
            }
            // Staged values that are zero or negative appear as zero in r2.
            r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
            r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
            r2[(int)ItemsEnum.MinorDiameter] = minor3 > 0 ? minor3 : 0;
            //if no values were input during entry calc the wire size like  the regular program
            if (r1[(int)ItemsEnum.WireSize] == 0)
            {
                // The default wire is 1.728·NCP / π, or 1.92·NCP / π for spline systems other than
                // ANSI 37.5 and 45. NCP 0.31416 gives 0.1728 or 0.192.
                d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                if (dep_sys >= (int)DepthEnum.InvSpline30FF && dep_sys != (int)DepthEnum.ANSISplineMod375PAFullFillet && dep_sys != (int)DepthEnum.ANSISplineMod45PAFullFillet)
                {
                    d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                }
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            if (r1[(int)ItemsEnum.WireSize] > 0)
            {
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }
            // A wire entry of -1 asks for an optimum pin, and any entered measurement over wires
            // is dropped. The space passed to opt_pin is half the normal pitch, or NCP minus the
            // normal thickness when a transverse thickness exists. The result replaces -1 in r1, d
            // and r.
            if (r1[(int)ItemsEnum.WireSize] == -1)
            {
                d[(int)ItemsEnum.MeasureOverWires] = 0;
                r1[(int)ItemsEnum.MeasureOverWires] = 0;
                if (d[(int)ItemsEnum.CircularTooth] == 0)
                {
                    temp = d[(int)ItemsEnum.NormalCircularPitch] / 2; //ref_cir
                }
                else
                {
                    temp = d[(int)ItemsEnum.NormalCircularPitch] - d[(int)ItemsEnum.NormalCircularTooth]; //ref_cir
                }
                r1[(int)ItemsEnum.WireSize] = ExternalHelicalMath.opt_pin(temp, d[(int)ItemsEnum.NormalCircularPitch], d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            //*********************** calculate circ tt from mw or mw from circ tt ***********
            if (d[(int)ItemsEnum.MeasureOverWires] > 0)
            {
                // A given measurement over wires wins: the transverse thickness comes from
                // mow2circ and the normal one from multiplying by cos(HA).
                d[(int)ItemsEnum.CircularTooth] = ExternalHelicalMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            else
            {
                // When either thickness is zero, the transverse one is set to half the circular
                // pitch before the plane conversion below.
                if (d[(int)ItemsEnum.CircularTooth] * d[(int)ItemsEnum.NormalCircularTooth] == 0)
                {
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                }
                // The 37.5 degree spline standard thickness is CP / 2 + 0.1·CP / π, which is
                // 0.16708 at CP 0.31416. The given thickness takes an entered value, or else the
                // standard.
                if (dep_sys == (int)DepthEnum.Invspline37PA)
                {
                    if (metric)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + .1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.CircularTooth] = r1[(int)ItemsEnum.CircularTooth] > 0 ? r1[(int)ItemsEnum.CircularTooth] : r[(int)ItemsEnum.CircularTooth];
                    d[(int)ItemsEnum.NormalCircularTooth] = r1[(int)ItemsEnum.NormalCircularTooth] > 0 ? r1[(int)ItemsEnum.NormalCircularTooth] : r[(int)ItemsEnum.NormalCircularTooth];
                }
                // The 45 degree spline uses 0.2·CP / π instead, giving 0.17708 at CP 0.31416.
                if (dep_sys == (int)DepthEnum.Invspline45PA)
                {
                    if (metric)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + .2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    d[(int)ItemsEnum.CircularTooth] = r1[(int)ItemsEnum.CircularTooth] > 0 ? r1[(int)ItemsEnum.CircularTooth] : r[(int)ItemsEnum.CircularTooth];
                    d[(int)ItemsEnum.NormalCircularTooth] = r1[(int)ItemsEnum.NormalCircularTooth] > 0 ? r1[(int)ItemsEnum.NormalCircularTooth] : r[(int)ItemsEnum.NormalCircularTooth];
                }
                // A normal thickness present at this point decides the transverse one, by dividing
                // by cos(HA). Only when it is still zero is it derived the other way.
                if (d[(int)ItemsEnum.NormalCircularTooth] > 0)
                {
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                }
                if (d[(int)ItemsEnum.NormalCircularTooth] == 0)
                {
                    d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                }
            }

            if (r[(int)ItemsEnum.CircularTooth] == 0)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }
            if (r[(int)ItemsEnum.NormalCircularTooth] == 0 && r[(int)ItemsEnum.CircularTooth] > 0 || dep_sys != (int)DepthEnum.CustomStandard)
            {
                r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            // The standard measurement uses the standard thickness. The given measurement is
            // filled only when none was entered.
            r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
            if (d[(int)ItemsEnum.MeasureOverWires] == 0)
            {
                d[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
            }
            //****** calculate the base tooth thickness if the base diameter and circular tooth thick are  known *******

            if (d[(int)ItemsEnum.Lead] * d[(int)ItemsEnum.PitchDiameter] > 0)
            {
                // Normal base tooth thickness. The base helix angle has tan = π·BD / lead, the
                // transverse base thickness is BD·(CT / PD + inv(PA)), and their product with cos
                // of the base helix angle gives the normal value.
                base_tooth = GearMath.Cosine(Math.Atan(Math.PI * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI) * d[(int)ItemsEnum.BaseDiameter] *
                    (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }
            // A given thickness that differs from the standard shifts the root depth by half the
            // difference over tan(PA). For standard 0.15708 and given 0.15 at 20 degrees the shift
            // is 0.009726, so dedendum 0.11571 becomes 0.125436, minor3 = 2.0 - 0.250872 =
            // 1.749128 and whole3 = (2.2 - 1.749128) / 2 = 0.225436.
            if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance)
            {
                temp = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                ded3 = r[(int)ItemsEnum.Dedendum] + temp;
                minor3 = r[(int)ItemsEnum.PitchDiameter] - 2.0 * ded3;
                whole3 = (d[(int)ItemsEnum.MajorDiameter] - minor3) / 2;
            }
            r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
            r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
            r2[(int)ItemsEnum.MinorDiameter] = minor3 > 0 ? minor3 : 0;
            InitialCalculation = true;
        }

        private void DebugHelpPrint()
        {
            var initial = "User Entries..." + Environment.NewLine + " r1[";
            StringBuilder sb = new StringBuilder();
            sb.Append(initial);
            var moreInfo = string.Empty;
            foreach (double val in r1)
            {
                moreInfo += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sb.Append(moreInfo.Substring(0, moreInfo.Length - 2) + "]");
            sb = new StringBuilder();
            initial = "1st Column..." + Environment.NewLine + " d[";
            sb.Append(initial);
            moreInfo = string.Empty;
            foreach (double val in d)
            {
                moreInfo += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sb.Append(moreInfo.Substring(0, moreInfo.Length - 2) + "]");
            sb = new StringBuilder();
            initial = "2nd Column..." + Environment.NewLine + " r[";
            sb.Append(initial);
            moreInfo = string.Empty;
            foreach (double val in r)
            {
                moreInfo += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sb.Append(moreInfo.Substring(0, moreInfo.Length - 2) + "]");
            sb = new StringBuilder();
            initial = "3rd Column..." + Environment.NewLine + " r2[";
            sb.Append(initial);
            moreInfo = string.Empty;
            foreach (double val in r2)
            {
                moreInfo += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sb.Append(moreInfo.Substring(0, moreInfo.Length - 2) + "]");
        }

        /// <summary>
        /// Recomputes the helix angle and the normal pitch, diametral pitch, module, pressure angle
        /// and pitch diameter after a transverse change, holding the lead and normal base pitch
        /// fixed; the normal pressure angle is acos(NBP / NCP). Items 19 to 23 and the helix angle
        /// are copied into r, the standard normal thickness becomes NCP / 2, and the given one
        /// becomes CT·cos(HA).
        /// </summary>
        private void getnorms()
        {
            d[(int)ItemsEnum.HelixAngle] = Math.Atan(Math.PI * d[(int)ItemsEnum.PitchDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            d[(int)ItemsEnum.NormalDiametralPitch] = Math.PI / d[(int)ItemsEnum.NormalCircularPitch];
            if (metric)
            {
                d[(int)ItemsEnum.NormalDiametralPitch] = d[(int)ItemsEnum.NormalDiametralPitch] * 25.4;
            }
            d[(int)ItemsEnum.NormalModulePitch] = 25.4 / d[(int)ItemsEnum.NormalDiametralPitch];
            d[(int)ItemsEnum.NormalPressureAngle] = Math.Acos(d[(int)ItemsEnum.NormalBasePitch] / d[(int)ItemsEnum.NormalCircularPitch]) * 180 / Math.PI;
            d[(int)ItemsEnum.NormalPitchDiameter] = d[(int)ItemsEnum.NormalCircularPitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
            for (int i = (int)ItemsEnum.NormalCircularPitch; i <= (int)ItemsEnum.NormalPitchDiameter; i++)
            {
                r[i] = d[i];
            }
            r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
            r[(int)ItemsEnum.HelixAngle] = d[(int)ItemsEnum.HelixAngle];
            d[(int)ItemsEnum.NormalCircularTooth] = GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) * d[(int)ItemsEnum.CircularTooth];
        }

        /// <summary>
        /// Re-propagates one edited item, given by its ItemsEnum slot, through the values that
        /// depend on it. Normal-plane, helix angle, pressure angle and pitch diameter edits are
        /// first turned into a new circular pitch. A pitch change then sets PA from the held base
        /// pitch and PD from the tooth count. Base edits adjust the pressure angles instead.
        /// Invalid edits put -1 in, or zero, the edited slot and return early; a large helix change
        /// throws.
        /// </summary>
        public void chg_calc(int item_chg)
        {
            double temp2 = 0;
            bool d234 = false;
            bool dep = false;
            // Items 19 to 23 first give a new normal circular pitch. The helix angle then follows
            // from sin(HA) = N·NCP / lead with the lead held, and the change continues as a
            // transverse circular pitch edit. For 20 teeth at NCP 0.31416 and lead 40,
            // asin(0.15708) ≈ 9.04 degrees.
            if (item_chg > (int)ItemsEnum.WireSize && item_chg < (int)ItemsEnum.NormalBasePitch)
            {
                switch (item_chg)
                {
                    case (int)ItemsEnum.NormalDiametralPitch:
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI / d[(int)ItemsEnum.NormalDiametralPitch];
                        if (metric)
                        {
                            d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] * 25.4;
                        }
                        break;
                    case (int)ItemsEnum.NormalModulePitch:
                        d[(int)ItemsEnum.NormalCircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch] / 25.4;
                        if (metric)
                        {
                            d[(int)ItemsEnum.NormalCircularPitch] = Math.PI * d[(int)ItemsEnum.NormalModulePitch];
                        }
                        break;
                    case (int)ItemsEnum.NormalPressureAngle:
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalBasePitch] / GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                        break;
                    case (int)ItemsEnum.NormalPitchDiameter:
                        d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                        break;
                }
                d[(int)ItemsEnum.HelixAngle] = Math.Asin(d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.NormalCircularPitch] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI;
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                item_chg = (int)ItemsEnum.CircularPitch;
                d234 = true;
            }
            // The new CP is lead·tan(HA) / N with the lead held, accepted only within 15 percent
            // of the current CP measured against the new value. Lead 40, 20 teeth and 10 degrees
            // give 0.35265, about 10.9 percent from 0.31416, so it passes and the lead entry is
            // cleared. Otherwise the previous angle is restored from r before the exception.
            if (item_chg == (int)ItemsEnum.HelixAngle)
            {
                temp2 = d[(int)ItemsEnum.Lead] * GearMath.Tangent(d[(int)ItemsEnum.HelixAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                if (Math.Abs(d[(int)ItemsEnum.CircularPitch] - temp2) / temp2 < 0.15)
                {
                    d[(int)ItemsEnum.CircularPitch] = temp2;
                    item_chg = (int)ItemsEnum.CircularPitch;
                    d234 = true;
                    r1[(int)ItemsEnum.Lead] = 0;
                }
                else
                {
                    d[(int)ItemsEnum.HelixAngle] = r[(int)ItemsEnum.HelixAngle];
                    throw new Exception("Large Helix Angle change will cause problems.");
                }
            }
            // A pressure angle of 90 or more is flagged with -1 and nothing else changes.
            // Otherwise the base pitch is held and CP = BP / cos(PA).
            if (item_chg == (int)ItemsEnum.PressureAngle)
            {
                if (d[(int)ItemsEnum.PressureAngle] >= 90)
                {
                    d[(int)ItemsEnum.PressureAngle] = -1;
                    return;
                }
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                item_chg = (int)ItemsEnum.CircularPitch;
            }
            // A pitch diameter at or below the base diameter is flagged with -1 and its entry
            // cleared. Otherwise CP = PD·π / N.
            if (item_chg == (int)ItemsEnum.PitchDiameter)
            {
                if (d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                {
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    item_chg = (int)ItemsEnum.CircularPitch;
                }
                else
                {
                    d[(int)ItemsEnum.PitchDiameter] = -1;
                    r1[(int)ItemsEnum.PitchDiameter] = 0;
                    return;
                }
            }
            // Circular, diametral and module pitch are brought into step with whichever one is now
            // the edited item, using the same unit rules as entrcalc.
            if (item_chg == (int)ItemsEnum.CircularPitch)
            {
                d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                if (metric)
                {
                    d[(int)ItemsEnum.DiametralPitch] = d[(int)ItemsEnum.DiametralPitch] * 25.4;
                }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }
            if (item_chg == (int)ItemsEnum.DiametralPitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                if (metric)
                {
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * 25.4;
                }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }
            if (item_chg == (int)ItemsEnum.ModulePitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch] / 25.4;
                if (metric)
                {
                    d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch];
                }
                d[(int)ItemsEnum.DiametralPitch] = 25.4 / d[(int)ItemsEnum.ModulePitch];
            }

            // Items below BasePitch are now all expressed as a circular pitch. A CP below the held
            // base pitch has no pressure angle, so the edited slot gets -1, its entry is cleared,
            // the other pitch slots 1 to 3 are restored from r, and the method returns.
            if (item_chg < (int)ItemsEnum.BasePitch)
            {
                if (d[(int)ItemsEnum.CircularPitch] < d[(int)ItemsEnum.BasePitch])
                {
                    d[item_chg] = -1;
                    r1[item_chg] = 0;
                    for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.ModulePitch; i++)
                    {
                        if (i != item_chg)
                        {
                            d[i] = r[i];
                        }
                    }
                    return;
                }
                else
                {
                    // Otherwise PA = acos(BP / CP), so BP 0.29521 over CP 0.31416 gives 20
                    // degrees. PD then follows from the tooth count, and getnorms updates the
                    // normal plane.
                    if (item_chg != (int)ItemsEnum.PressureAngle)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    }
                    d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    getnorms();
                    d234 = true;
                }
            }
            // def_fix picks the value the base item must not exceed. Slots 6 and 24 are divisible
            // by 6 and compare with 1 and 19, the circular pitches. Slots 7 and 25 compare with 5
            // and 23, the pitch diameters. A larger base value is rejected by zeroing it and its
            // entry.
            if ((item_chg == (int)ItemsEnum.BasePitch) || (item_chg == (int)ItemsEnum.BaseDiameter)
                 || (item_chg == (int)ItemsEnum.NormalBasePitch) || (item_chg == (int)ItemsEnum.NormalBaseDiameter))
            {
                int def_fix;
                if ((item_chg % 6) == 0)
                {
                    def_fix = 5;
                }
                else
                {
                    def_fix = 2;
                }
                if (d[item_chg] > d[item_chg - def_fix])
                {
                    r1[item_chg] = 0;
                    d[item_chg] = 0;
                    return;
                }
                else
                {
                    // The partner base value follows from the tooth count: BD = BP·N / π and BP =
                    // BD·π / N.
                    switch (item_chg)
                    {
                        case (int)ItemsEnum.BasePitch:
                            d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                            break;
                        case (int)ItemsEnum.BaseDiameter:
                            d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                            break;
                        case (int)ItemsEnum.NormalBasePitch:
                            d[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalBasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                            break;
                        case (int)ItemsEnum.NormalBaseDiameter:
                            d[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalBaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                            break;

                    }

                    // Transverse base edits set PA = acos(BD / PD) and carry it to the normal
                    // plane with tan(NPA) = cos(HA)·tan(PA), so 20 degrees at HA 30 gives 17.50.
                    // Normal base edits work the other way. Pitches and pitch diameters are held.
                    if (item_chg < (int)ItemsEnum.NormalCircularPitch)
                    {
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]) * 180 / Math.PI;
                        d[(int)ItemsEnum.NormalPressureAngle] = Math.Atan(GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]) *
                            GearMath.Tangent(d[(int)ItemsEnum.PressureAngle])) * 180 / Math.PI;
                        d[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalPitchDiameter] * GearMath.Cosine(d[(int)ItemsEnum.NormalPressureAngle]);
                        d[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalBaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    else
                    {
                        d[(int)ItemsEnum.NormalPressureAngle] = Math.Acos(d[(int)ItemsEnum.NormalBaseDiameter] / d[(int)ItemsEnum.NormalPitchDiameter]) * 180 / Math.PI;

                        d[(int)ItemsEnum.PressureAngle] = Math.Atan(GearMath.Tangent(d[(int)ItemsEnum.NormalPressureAngle]) / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle])) * 180 / Math.PI;
                        d[(int)ItemsEnum.BaseDiameter] = GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) * d[(int)ItemsEnum.PitchDiameter];
                        d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                    }
                    // The new base values and angles become standard too, and dep asks for spline
                    // standards and measurements to be refreshed below.
                    r[(int)ItemsEnum.NormalPressureAngle] = d[(int)ItemsEnum.NormalPressureAngle];
                    r[(int)ItemsEnum.NormalBasePitch] = d[(int)ItemsEnum.NormalBasePitch];
                    r[(int)ItemsEnum.NormalBaseDiameter] = d[(int)ItemsEnum.NormalBaseDiameter];
                    r[(int)ItemsEnum.PressureAngle] = d[(int)ItemsEnum.PressureAngle];
                    r[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BaseDiameter];
                    r[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BasePitch];
                    base_tooth = GearMath.Cosine(Math.Atan(Math.PI * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI) * d[(int)ItemsEnum.BaseDiameter] *
                    (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));

                    dep = true;
                }
            }
            // After a pitch change, items 1 to 7 and their normal counterparts become the new
            // standard. All their entries except the edited one are cleared, along with the helix
            // entry, so later solves treat them as derived.
            if (d234)
            {
                for (int i = (int)ItemsEnum.CircularPitch; i <= (int)ItemsEnum.BaseDiameter; i++)
                {
                    r[i] = d[i];
                    if (i != item_chg)
                    {
                        r1[i] = 0;
                    }
                }
                for (int i = (int)ItemsEnum.NormalCircularPitch; i <= (int)ItemsEnum.NormalBaseDiameter; i++)
                {
                    r[i] = d[i];
                    if (i != item_chg)
                    {
                        r1[i] = 0;
                    }
                }
                r1[(int)ItemsEnum.HelixAngle] = 0;
            }
            if (dep || d234)
            {
                // Spline systems recompute the standard addendum and dedendum from combo_cp as in
                // entrcalc. The 37.5 and 45 degree systems also reset the standard transverse
                // thickness.
                switch (dep_sys)
                {
                    case (int)DepthEnum.InvSpline30FF:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        if (combo_cp < Constant.SplineFullFilletPitchLimit(metric))
                        {
                            r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                        }
                        break;
                    case (int)DepthEnum.Invspline30Flat1950:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                        if (metric)
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                        }
                        break;
                    case (int)DepthEnum.Invspline30Flat1970:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.Invspline37PA:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.4 * combo_cp / Math.PI;
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric)
                            {
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + .1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                    case (int)DepthEnum.Invspline45PA:
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.1 * combo_cp / Math.PI;
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric)
                            {
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + .2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                }
            }
            //dep_calc
            if (d234)
            {
                // Standard minor and major for the new pitch, with the same factors as entrcalc.
                // Shaper Exact uses the shaper data: minor = PD - (shaper major - shaper teeth·CP
                // / π) and major = PD + (shaper teeth·CP / π - shaper minor). Systems outside
                // these cases keep their earlier r values.
                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.FinePitch:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                        break;
                    case (int)DepthEnum.AGMAStub:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.ComboStub:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.ShaperExact:
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[2] - shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        break;
                }
                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                    case (int)DepthEnum.FinePitch:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.AGMAStub:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 1.6 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        break;
                    case (int)DepthEnum.ComboStub:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * combo_cp / Math.PI;
                        break;
                    case (int)DepthEnum.ShaperExact:
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI - shap_dat[3]);
                        break;
                }
                if (d234)
                {
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                }
            }
            // Editing a diameter or depth keeps the pitch diameter fixed and updates the related
            // depths. For example, addendum 0.1 at PD 2.0 gives major 2.2, and a whole depth edit
            // holds the major while moving the minor.
            if ((item_chg == (int)ItemsEnum.MinorDiameter) || d234)
            {
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if ((item_chg == (int)ItemsEnum.MajorDiameter) || d234)
            {
                d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if (item_chg == (int)ItemsEnum.WholeDepth)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if (item_chg == (int)ItemsEnum.Addendum)
            {
                d[(int)ItemsEnum.MajorDiameter] = 2 * d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.PitchDiameter];
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if (item_chg == (int)ItemsEnum.Dedendum)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Dedendum];
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            if (item_chg == (int)ItemsEnum.NormalCircularTooth)
            {
                // The normal thickness edit sets the transverse thickness as NCT / cos(HA) and
                // then the measurement over wires. A transverse thickness edit runs forward the
                // same way, and a measurement edit runs back through mow2circ.
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
            }
            if (item_chg == (int)ItemsEnum.CircularTooth)
            {
                d[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth],
                    d[(int)ItemsEnum.CircularTooth],
                    d[(int)ItemsEnum.WireSize],
                    d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            if (item_chg == (int)ItemsEnum.MeasureOverWires)
            {
                d[(int)ItemsEnum.CircularTooth] = ExternalHelicalMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth],
                    d[(int)ItemsEnum.MeasureOverWires],
                    d[(int)ItemsEnum.WireSize],
                    d[(int)ItemsEnum.HelixAngle]);
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }

            if ((item_chg == (int)ItemsEnum.CircularTooth) || (item_chg == (int)ItemsEnum.MeasureOverWires) || (item_chg == (int)ItemsEnum.NormalCircularTooth))
            {
                // Base tooth thickness depends on the tooth thickness, so any thickness or
                // measurement edit refreshes it.
                base_tooth = GearMath.Cosine(Math.Atan(Math.PI * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI) * d[(int)ItemsEnum.BaseDiameter] *
                    (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }
            // Outside Shaper Exact, the staged depths are re-evaluated with the same rules as in
            // entrcalc.
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                whole3 = 0;
                double temp = (d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                if ((Math.Abs(temp - r[(int)ItemsEnum.WholeDepth]) > tolerance) || (Math.Abs(temp - d[(int)ItemsEnum.WholeDepth]) > tolerance))
                {
                    whole3 = temp;
                }
                if (temp == d[(int)ItemsEnum.WholeDepth] && temp < r[(int)ItemsEnum.WholeDepth])
                {
                    whole3 = 0;
                }
                ded3 = 0;
                minor3 = 0;
                if ((Math.Abs(r[(int)ItemsEnum.MinorDiameter] - d[(int)ItemsEnum.MinorDiameter]) > tolerance))
                {
                    minor3 = r[(int)ItemsEnum.MinorDiameter];
                }
                if ((Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance))
                {
                    ded3 = r[(int)ItemsEnum.Dedendum];
                }
            }
            // After a pitch change the standard transverse thickness resets to CP / 2, except for
            // the 37.5 and 45 degree splines, and to CP minus the shaper tooth for Shaper Exact.
            // The given thickness is re-derived from an existing measurement over wires, so the
            // measurement is held rather than the thickness.
            if (d234)
            {
                if ((dep_sys != (int)DepthEnum.Invspline37PA) && (dep_sys != (int)DepthEnum.Invspline45PA))
                {
                    r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                }
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] - shap_dat[7];
                }
                r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                if (d[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    d[(int)ItemsEnum.CircularTooth] = ExternalHelicalMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                        d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
                }
                d[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            if (dep_sys == (int)DepthEnum.ShaperExact && d[(int)ItemsEnum.PressureAngle] > 0)
            {
                // fig_shap recomputes the shaper data and a generated minor diameter, which
                // becomes minor3 unless a pitch changed. The dedendum and whole depth then follow
                // from minor3 with the given PD and major.
                fig_shap(ref temp2);
                if (!d234)
                {
                    minor3 = temp2;
                }
                ded3 = (d[(int)ItemsEnum.PitchDiameter] - minor3) / 2;
                whole3 = (d[(int)ItemsEnum.MajorDiameter] - minor3) / 2;
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] - shap_dat[7];
                r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
            }
            if (ded3 > whole3)
            {
                ded3 = 0;
            }
            double disc = 0;
            // A given thickness that differs from the standard moves the root as in entrcalc, by
            // half the difference over tan(PA). Shaper Exact keeps its own values.
            if ((Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance) && (dep_sys != (int)DepthEnum.ShaperExact))
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                {
                    disc = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                }
                ded3 = r[(int)ItemsEnum.Dedendum] + disc;
                minor3 = r[(int)ItemsEnum.PitchDiameter] - 2 * ded3;
                whole3 = (d[(int)ItemsEnum.MajorDiameter] - minor3) / 2;
            }

            r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
            r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
            r2[(int)ItemsEnum.MinorDiameter] = minor3 > 0 ? minor3 : 0;
            // A wire size edit defaults to 1.728·NCP / π for non-spline systems and 1.92·CP / π
            // for spline systems. An entry of -1 asks opt_pin for the optimum, and a positive
            // entry is used as is. The entry is cleared afterwards.
            if (item_chg == (int)ItemsEnum.WireSize)
            {
                if (dep_sys < (int)DepthEnum.InvSpline30FF)
                {
                    d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                }
                else
                {
                    d[(int)ItemsEnum.WireSize] = 1.92 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                if (r1[(int)ItemsEnum.WireSize] == -1)
                {
                    d[(int)ItemsEnum.WireSize] = ExternalHelicalMath.opt_pin((d[(int)ItemsEnum.NormalCircularPitch]) - (d[(int)ItemsEnum.NormalCircularTooth]), d[(int)ItemsEnum.NormalCircularPitch],
                        d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.NumberOfTeeth]);
                }
                if (r1[(int)ItemsEnum.WireSize] > 0)
                {
                    d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                }
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
                r1[(int)ItemsEnum.WireSize] = 0;
            }

            // Base edits and wire edits change the measurement over wires, so both the given and
            // standard measurements are recomputed.
            if (dep || (item_chg == (int)ItemsEnum.WireSize))
            {
                d[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth],
                    d[(int)ItemsEnum.CircularTooth],
                    d[(int)ItemsEnum.WireSize],
                    d[(int)ItemsEnum.HelixAngle]);
                r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                    d[(int)ItemsEnum.NumberOfTeeth],
                    r[(int)ItemsEnum.CircularTooth],
                    r[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.HelixAngle]);
            }

            if (d[(int)ItemsEnum.Lead] * d[(int)ItemsEnum.PitchDiameter] > 0)
            {
                base_tooth = GearMath.Cosine(Math.Atan(Math.PI * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.Lead]) * 180 / Math.PI) * d[(int)ItemsEnum.BaseDiameter] *
                    (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }

        }
        /// <summary>
        /// Rebuilds the standard depths in r, and for some systems the standard thickness and tip
        /// radius, for the current dep_sys without touching given values. It then restages the r2
        /// differences and the standard measurement over wires. combo_cp, tip_rad and shap_dat are
        /// cleared for systems that don't use them, so dep_sys, combo_cp and any shaper data must
        /// be set before calling it.
        /// </summary>
        public void ChangeDepth()
        {
            double temp2 = 0;
            whole3 = 0;
            minor3 = 0;
            ded3 = 0;
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;

                case (int)DepthEnum.FinePitch:
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (1.2 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI + fine);
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    break;

                case (int)DepthEnum.AGMAStub:
                    // AGMA stub uses a whole depth of 1.8 units, an addendum of 0.8 and a dedendum
                    // of 1.0 units of NCP / π: 0.18, 0.08 and 0.1 at NCP 0.31416.
                    r[(int)ItemsEnum.WholeDepth] = 1.8 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Addendum] = 0.8 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    break;

                case (int)DepthEnum.ComboStub:
                    // Combo stub depths are rebuilt only when combo_cp is positive; otherwise the
                    // previous standard values remain.
                    if (combo_cp > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * (depth[dep_sys] - 1.0) * combo_cp / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * combo_cp / Math.PI;
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    }
                    break;
                case (int)DepthEnum.CustomStandard:
                    // Keeps any standard addendum and dedendum already in r and fills missing ones
                    // with one pitch unit and the 2.1571 factor, which gives 0.1 and 0.11571 at
                    // NCP 0.31416. The standard thickness comes from a set normal thickness, or
                    // from half pitch.
                    ded3 = 0;
                    whole3 = 0;
                    minor3 = 0;
                    if (r[(int)ItemsEnum.Addendum] > 0)
                    {
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    }
                    if (r[(int)ItemsEnum.Dedendum] > 0)
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1) * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    }
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    if (r[(int)ItemsEnum.NormalCircularTooth] == 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                        r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalCircularPitch] / 2;
                    }
                    else
                    {
                        r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.NormalCircularTooth] / GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    break;
                case (int)DepthEnum.ShaperExact:
                    // fig_shap fills shap_dat and returns the generated minor in minor3. big_tooth
                    // is the shaper's pitch diameter at this gear's pitch. For 30 shaper teeth, CP
                    // 0.31416, shaper major 3.25 and minor 2.75, it is 3.0, the addendum is (3.0 -
                    // 2.75) / 2 = 0.125, and the minor is PD - 0.25.
                    fig_shap(ref minor3);
                    if (shap_dat[2] > 0 && shap_dat[1] > 0)
                    {
                        double big_tooth = shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.Addendum] = (big_tooth - shaperData.Minor) / 2;
                        r[(int)ItemsEnum.MajorDiameter] = 2 * r[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.PitchDiameter];

                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[2] - shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        if (minor3 > 0)
                        {
                            ded3 = (d[(int)ItemsEnum.PitchDiameter] - minor3) / 2;
                            whole3 = d[(int)ItemsEnum.Addendum] + ded3;
                        }
                        r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
                    }
                    r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.Addendum] + r[(int)ItemsEnum.Dedendum];
                    break;

                case (int)DepthEnum.InvSpline30FF:
                    // The spline cases repeat the entrcalc formulas, since switching system must
                    // give the same standard values as a full solve.
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    if (combo_cp < Constant.SplineFullFilletPitchLimit(metric))
                    {
                        r[(int)ItemsEnum.Dedendum] = 2.0 * combo_cp / Math.PI;
                    }
                    else
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    break;

                case (int)DepthEnum.Invspline30Flat1950:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                    if (metric)
                    {
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    break;

                case (int)DepthEnum.Invspline30Flat1970:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.PressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.Invspline37PA:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.4 * combo_cp / Math.PI;
                    if (d[(int)ItemsEnum.NormalCircularPitch] > 0)
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * d[(int)ItemsEnum.NormalCircularPitch] + 0.1 * d[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.NormalCircularTooth] = 0.5 * d[(int)ItemsEnum.NormalCircularPitch] + .1 * r[(int)ItemsEnum.NormalCircularPitch] / Math.PI;
                        }
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.PressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.Invspline45PA:
                    r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                    r[(int)ItemsEnum.Dedendum] = 1.1 * combo_cp / Math.PI;
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2.0;
                    tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter],
                        d[(int)ItemsEnum.PressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.ANSISplineMod30PAFlatRoot:
                    // ANSI splines also set the standard transverse thickness to half the circular
                    // pitch and take the tip radius from ExternalHelicalMath.get_max_tiprad in the
                    // normal plane.
                    if (metric)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 * r[(int)ItemsEnum.NormalModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.75 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.25 / r[(int)ItemsEnum.NormalDiametralPitch];
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                    }
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.Sin(r[(int)ItemsEnum.NormalCircularTooth] / d[(int)ItemsEnum.NormalPitchDiameter]);
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    tip_rad = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalPitchDiameter],
                        r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.ANSISplineMod30PAFullFillet:
                    if (metric)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.9 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.4 * r[(int)ItemsEnum.NormalModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.5 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.9 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                    }
                    r[(int)ItemsEnum.NormalCircularTooth] = d[(int)ItemsEnum.NormalPitchDiameter] * Math.Sin(r[(int)ItemsEnum.NormalCircularTooth] / d[(int)ItemsEnum.NormalPitchDiameter]);
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    tip_rad = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalPitchDiameter],
                        r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.ANSISplineMod375PAFullFillet:
                    if (metric)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.45 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.7 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.15 * r[(int)ItemsEnum.NormalModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.45 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.7 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.15 / r[(int)ItemsEnum.NormalDiametralPitch];
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    tip_rad = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalPitchDiameter],
                        r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;

                case (int)DepthEnum.ANSISplineMod45PAFullFillet:
                    if (metric)
                    {
                        r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.NormalModulePitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.0 * r[(int)ItemsEnum.NormalModulePitch];
                    }
                    else
                    {
                        r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.NormalDiametralPitch];
                        r[(int)ItemsEnum.WholeDepth] = 1.0 / r[(int)ItemsEnum.NormalDiametralPitch];
                    }
                    if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                    }
                    r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2.0 * r[(int)ItemsEnum.Dedendum];
                    r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2.0 * r[(int)ItemsEnum.Addendum];
                    tip_rad = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.NormalPitchDiameter],
                        r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
                    tip_rad = Math.Round(tip_rad - .000005, 5);
                    break;
            }
            // Values belonging to other depth systems are cleared so that they cannot leak into
            // the new system's results.
            if (!comboStubDepths.Contains(dep_sys))
            {
                combo_cp = 0;
            }
            if (dep_sys != (int)DepthEnum.CustomStandard)
            {
                tip_rad = 0;
            }
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                for (int i = 0; i < shap_dat.Length; i++)
                {
                    shap_dat[i] = 0;
                }
            }
            // The plain standard systems use a half-pitch tooth in both planes.
            if (dep_sys < (int)DepthEnum.CustomStandard)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                r[(int)ItemsEnum.NormalCircularTooth] = r[(int)ItemsEnum.CircularTooth] * GearMath.Cosine(d[(int)ItemsEnum.HelixAngle]);
            }
            // If the standard minor now differs from the given one, r2 shows the depth from given
            // major to standard minor, along with the standard minor and dedendum. A thickness
            // difference then overrides these with the thickness-driven values, as in the worked
            // example in entrcalc.
            if ((Math.Abs(r[(int)ItemsEnum.MinorDiameter] - d[(int)ItemsEnum.MinorDiameter]) > tolerance) && dep_sys != (int)DepthEnum.ShaperExact)
            {
                whole3 = (d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                minor3 = r[(int)ItemsEnum.MinorDiameter];
                ded3 = r[(int)ItemsEnum.Dedendum];
            }
            temp2 = 0;
            if ((Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance))
            {
                temp2 = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                ded3 = r[(int)ItemsEnum.Dedendum] + temp2;
                minor3 = d[(int)ItemsEnum.PitchDiameter] - 2 * ded3;
                whole3 = (d[(int)ItemsEnum.MajorDiameter] - minor3) / 2;
            }
            r2[(int)ItemsEnum.WholeDepth] = whole3 > 0 ? whole3 : 0;
            r2[(int)ItemsEnum.Dedendum] = ded3 > 0 ? ded3 : 0;
            r2[(int)ItemsEnum.MinorDiameter] = minor3 > 0 ? minor3 : 0;
            r[(int)ItemsEnum.MeasureOverWires] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                d[(int)ItemsEnum.NumberOfTeeth],
                r[(int)ItemsEnum.CircularTooth],
                d[(int)ItemsEnum.WireSize],
                d[(int)ItemsEnum.HelixAngle]);
        }

        /// <summary>
        /// Copies ShaperData into slots 1 to 6. Slot 6 records 2 for a span measurement and 1 for
        /// wires, which undercut_tif and getMoreList test.
        /// </summary>
        private void setShaperArrayFromShaperData(ShaperData shaper)
        {
            shap_dat[1] = shaper.Teeth;
            shap_dat[2] = shaper.Major;
            shap_dat[3] = shaper.Minor;
            shap_dat[4] = shaper.Wires;
            shap_dat[5] = shaper.Measure;
            if (shaper.Span)
            {
                shap_dat[6] = 2;
            }
            else
            {
                shap_dat[6] = 1;
            }
        }
        /// <summary>
        /// Finds the form diameter when the root fillet undercuts the flank. It adjusts a radius
        /// until the fillet and involute angles plus an offset add up to pi_overn, and returns
        /// twice the contact radius on convergence. It returns -4 when the root flat cannot hold
        /// the tip radius, and -2 or -3 when the loop ends without converging. Each call writes its
        /// inputs and every iteration to ExternalHelical.out in the current directory through
        /// DebugLogging.
        /// </summary>
        public double ucut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
        {
            double tolerance;
            double inv_a;
            double lambda;
            double psi;
            double phi;
            double thistry;
            double thstry;
            double rad;
            double temp;
            double temp3;
            double bottom;
            double top;
            double chkd;
            double temp2 = 0;
            double temp4;
            double mang;
            double diff;

            double dist_sh;
            double dist_phi;
            double save_pe;
            double was = 0;
            double use_mang = 0;
            double bigmang = 0;

            DebugLogging log = new DebugLogging();
            double[] msg_vals = new double[6] { major, minor, tip_r, pd, pa, pi_overn };
            string[] names = new string[6] { "major", "minor", "tip_r", "pd", "pa", "pi_overn" };
            string debugFile = Environment.CurrentDirectory + "\\ExternalHelical.out";
            log.DebugLogFile("Entering ucut_tif", names, msg_vals, debugFile);
            // Convergence limits on the angle mismatch are 0.00000005 in inch mode and 0.00000001
            // in metric mode.
            tolerance = 0.00000005;
            dist_sh = pd / 2;
            dist_phi = dist_sh * GearMath.Cosine(pa);
            save_pe = minor / 2;
            if (metric)
            {
                tolerance = 0.00000001;
            }
            int cnt3 = 0;
            // For Shaper Exact, the shaper's generated pitch radius (half of slot 8) and generated
            // pressure angle (slot 10) replace the gear's. The generating tooth thickness is
            // recovered from the shaper's wire measurement, and pi_overn is reset to π / N.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                use_mang = shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                dist_sh = shap_dat[8] / 2;
                dist_phi = dist_sh * GearMath.Cosine(shap_dat[10]);
                bigmang = GearMath.arccos(use_mang * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / shap_dat[2]);
                //  gen tooth is always mow need to calc for it
                temp4 = Math.PI / shap_dat[9];
                if (metric)
                {
                    temp4 = temp4 * 25.4;
                }
                temp2 = ExternalHelicalMath.mow2circ(temp4, shap_dat[10], shap_dat[1], shap_dat[5], shap_dat[4], d[(int)ItemsEnum.HelixAngle]);
                use_mang = temp4 * shap_dat[1] / Math.PI;
                pi_overn = Math.PI / d[9];
            }
            // top is the space width at the standard minor: CP minus the standard thickness minus
            // (PD - minor)·tan(PA). When it is negative, the given minor is used instead.
            top = d[1] - r[(int)ItemsEnum.CircularTooth] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);
            if (top < 0)
            {
                top = d[1] - r[(int)ItemsEnum.CircularTooth] - (pd - d[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);
            }
            // bottom is half of top less the tip radius allowance tip_r·tan((90 - PA) / 2). With
            // top 0.08429, tip_r 0.05 and PA 20 it is 0.042145 - 0.035011 = 0.007134, and a
            // negative result means the radius cannot fit.
            bottom = top / 2 - tip_r * GearMath.Tangent((90 - pa) / 2);

            if (bottom < 0)
            {
                return -4;
            }
            // lambda turns that flat into an angle at the pitch radius, bottom / (PD / 2); Shaper
            // Exact uses the shaper's generating geometry instead.
            lambda = bottom / dist_sh;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                lambda = shap_dat[1] / d[9] * (temp2 / use_mang + GearMath.Involute(shap_dat[10]) - GearMath.Involute(bigmang));
            }
            // CT / PD + inv(PA) is the half tooth angle at the base circle, because half the
            // thickness over the pitch radius equals CT / PD.
            inv_a = d[(int)ItemsEnum.CircularTooth] / pd + GearMath.Involute(pa);
            cnt3 = 1;
            // The search starts at the major radius, and mang is the base radius: PD / 2·cos(PA),
            // or half the base diameter for Shaper Exact.
            rad = d[11] / 2;
            mang = dist_phi;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                mang = d[7] / 2;
            }
            // Each pass measures the contact point at radius rad against the fillet circle of
            // radius minor / 2 + tip_r. It sums the fillet angle, lambda and the involute angle
            // (was is zero inside the base circle), and compares the sum with pi_overn. rad then
            // moves by rad·diff / 2. The loop stops after 10000 passes or once rad falls to the
            // fillet circle.
            do
            {
                temp = Math.Pow(Math.Abs(GearMath.Sqr(rad) - GearMath.Sqr(save_pe + tip_r)), 0.5);
                psi = Math.Atan(temp / (save_pe + tip_r)) - temp / dist_sh;
                chkd = Calculations.GearMath.arctand((dist_sh * (save_pe + tip_r) - GearMath.Sqr(rad)) / (dist_sh * temp));
                if ((save_pe + tip_r) > mang)
                {
                    psi = -psi;
                    chkd = -chkd;
                }
                temp3 = Math.Pow(GearMath.Sqr(rad) + GearMath.Sqr(tip_r) - 2 * rad * tip_r * GearMath.Sine(chkd), 0.5);
                thistry = psi + Calculations.GearMath.arcsin((tip_r * GearMath.Cosine(chkd) / temp3)) * Math.PI / 180;
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    temp = GearMath.arccos((GearMath.Sqr(shap_dat[2] / 2) + GearMath.Sqr(shap_dat[11]) - GearMath.Sqr(rad)) / (shap_dat[2] * shap_dat[11]));
                    thistry = GearMath.arcsin(shap_dat[2] / 2 * GearMath.Sine(temp) / rad) * Math.PI / 180 - (shap_dat[1] / d[(int)ItemsEnum.NumberOfTeeth] * (temp * Math.PI / 180));
                }
                thstry = lambda + thistry;
                if (mang > temp3)
                {
                    was = 0;
                }
                else
                {
                    was = GearMath.arccos(mang / temp3);
                }
                phi = inv_a - GearMath.Involute(was);
                diff = thstry + phi - pi_overn;
                if (Math.Abs(diff) < tolerance)
                {
                    return (2 * temp3);
                }
                else
                {
                    rad += rad * diff / 2;
                    cnt3++;
                    msg_vals = new double[6] { phi, inv_a, was, diff, rad, tip_r };
                    names = new string[6] { "lambda", "invphi_p", "phi", "thistry", "rad", "tip_r" };
                    log.DebugLogFile("End of DoWhile ", names, msg_vals, debugFile);
                }
            } while (cnt3 < 10000 && rad > (save_pe + tip_r));

            if (cnt3 > 10000)
            {
                return -2;
            }
            else
            {
                return -3;
            }
        }

        private void DebugFileLog(string[] argName, double[] argValue, string fullOutFileName)
        {
            System.Text.StringBuilder sb1 = new System.Text.StringBuilder();
            for (int i = 0; i < argName.Length; i++)
            {
                sb1.Append(argName[i]);
                sb1.Append(" = ");
                sb1.Append(argValue[i].ToString("0.#####"));
                sb1.Append(" , ");
            }
            System.IO.File.WriteAllText(fullOutFileName, sb1.ToString());
        }

        /// <summary>
        /// Runs the same iteration as ucut_tif without logging and without the -4 check on the root
        /// flat. The search starts from the given minor radius, and degrees are converted inline.
        /// Its Shaper Exact setup reads the shaper's tooth thickness from either the wire
        /// measurement or the span, as slot 6 selects.
        /// </summary>
        public double undercut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
        {
            double tolerance;
            double inv_a;
            double lambda;
            double psi;
            double phi;
            double thistry;
            double thstry;
            double rad;
            double temp;
            double temp3;
            double bottom;
            double top;
            double chkd;
            double temp2 = 0;
            double mang;
            double diff;

            double dist_sh;
            double dist_phi;
            double save_pe;
            double was = 0;
            double use_mang = 0; double bigmang = 0;

            tolerance = 0.00000005;
            dist_sh = pd / 2;
            dist_phi = dist_sh * GearMath.Cosine(pa);
            save_pe = minor / 2;
            if (metric)
            {
                tolerance = 0.00000001;
            }
            int cnt3 = 0;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                temp = Math.PI / shap_dat[9];
                if (metric)
                {
                    temp *= 25.4;
                }
                use_mang = d[1] * shap_dat[1] / Math.PI;
                dist_sh = shap_dat[8] / 2;
                dist_phi = dist_sh * Math.Cos(shap_dat[10] * Math.PI / 180);
                bigmang = GearMath.arccos(use_mang * GearMath.Cosine(d[4]) / shap_dat[2]);
                //  gen tooth is always mow need to calc for it

                if (shap_dat[6] == 1)
                {
                    temp2 = ExternalSpurMath.mow2circ(temp, shap_dat[10], (int)shap_dat[1], shap_dat[5], shap_dat[4]);
                }
                else
                {
                    temp2 = ExternalSpurMath.span2circ(temp, shap_dat[10], (int)shap_dat[1], shap_dat[5], (int)shap_dat[4]);
                }
                use_mang = temp * shap_dat[1] / Math.PI;
                pi_overn = Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
            }
            top = d[1] - r[(int)ItemsEnum.CircularTooth] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);
            bottom = top / 2 - tip_r * Math.Tan((90 - pa) / 2 * Math.PI / 180);
            lambda = bottom / dist_sh;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                lambda = shap_dat[1] / d[(int)ItemsEnum.NumberOfTeeth] * (temp2 / use_mang + GearMath.Involute(shap_dat[10]) - GearMath.Involute(bigmang));
            }
            inv_a = d[(int)ItemsEnum.CircularTooth] / pd + GearMath.Involute(pa);
            cnt3 = 1;
            rad = d[(int)ItemsEnum.MinorDiameter] / 2;
            mang = dist_phi;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                rad = d[(int)ItemsEnum.MinorDiameter] / 2;
                mang = d[(int)ItemsEnum.CircularTooth] / 2;
            }
            do
            {
                temp = Math.Sqrt(Math.Abs(rad * rad - GearMath.Sqr(save_pe + tip_r)));
                psi = Math.Atan(temp / (save_pe + tip_r)) - temp / dist_sh;
                chkd = Math.Atan((dist_sh * (save_pe + tip_r) - rad * rad) / (dist_sh * temp)) * 180 / Math.PI;
                if ((save_pe + tip_r) > mang)
                {
                    psi = -psi;
                    chkd = -chkd;
                }
                temp3 = Math.Sqrt(rad * rad + tip_r * tip_r - 2 * rad * tip_r * GearMath.Sine(chkd));
                thistry = psi + Math.Asin((tip_r * GearMath.Cosine(chkd) / temp3));
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    temp = GearMath.arccos((GearMath.Sqr(shap_dat[2] / 2) + GearMath.Sqr(shap_dat[11]) - GearMath.Sqr(rad)) / (shap_dat[2] * shap_dat[11]));
                    thistry = GearMath.arcsin(shap_dat[2] / 2 * GearMath.Sine(temp) / rad) * Math.PI / 180 - shap_dat[1] / d[(int)ItemsEnum.NumberOfTeeth] * (temp * Math.PI / 180);
                }
                thstry = lambda + thistry;
                if (mang > temp3)
                {
                    was = 0;
                }
                else
                {
                    was = Math.Acos(mang / temp3) * 180 / Math.PI;
                }
                phi = inv_a - GearMath.Involute(was);
                diff = thstry + phi - pi_overn;
                if (Math.Abs(diff) < tolerance)
                {
                    return (2 * temp3);
                }
                else
                {
                    rad += rad * diff / 2;
                    cnt3++;
                }
            } while (cnt3 < 10000 && rad > (save_pe + tip_r));

            if (cnt3 > 10000)
            {
                return -2;
            }
            return -3;
        }

        /// <summary>
        /// Works out how the shaper described by shaperData generates this gear. The shaper's tooth
        /// thickness comes from its wire measurement, and the sum of both thicknesses fixes the
        /// operating pressure angle through the involute function. That angle gives the running
        /// center distance, the generated diametral pitch and the shaper pitch diameter. Results go
        /// into shap_dat 7 to 12 and minor3; minor is -1 when no operating angle exists and 0 when
        /// the minor or form diameter exceeds the given major.
        /// </summary>
        public void fig_shap(ref double minor)
        {
            setShaperArrayFromShaperData(shaperData);
            // Standard center distance is 0.5·(N + Ns)·CP / π. For 20 and 30 teeth at CP 0.31416
            // it is 2.5.
            double temp = 0.5 * (d[9] + shaperData.Teeth) * (d[1] / Math.PI);
            double temp2, temp3, temp4, temp5, mang;
            double measure_pinc;
            measure_pinc = ExternalHelicalMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle],
                shaperData.Teeth,
                shaperData.Measure,
                shaperData.Wires,
                d[15]);
            //measure_pinc is circ for ss system now
            temp2 = (d[8] + measure_pinc) * Math.PI / d[1];

            // inv(PA') = (temp2 + (N + Ns)·inv(PA) - π) / (N + Ns), where temp2 is the summed
            // thickness in units of CP / π. When the thicknesses sum to exactly CP, temp2 is π and
            // the operating angle equals PA. A negative value has no angle.
            temp3 = (temp2 + (GearMath.Involute(d[4]) * (d[9] + shaperData.Teeth) - Math.PI)) / (d[9] + shaperData.Teeth);
            if (temp3 < 0)
            {
                minor = -1;
                return;
            }
            shap_dat[7] = measure_pinc;
            shap_dat[10] = GearMath.InverseInvolute(temp3);
            // Running center distance = C·cos(PA) / cos(PA'), with generated DP = 0.5·(Ns + N) /
            // C' and shaper pitch diameter Ns / DP. With C' 2.5 these are 10 and 3.0, and metric
            // mode scales them by 25.4.
            temp4 = temp * GearMath.Cosine(d[4]) / GearMath.Cosine(shap_dat[10]);
            shap_dat[9] = 0.5 * (shap_dat[1] + d[9]) / temp4;
            if (metric)
            {
                shap_dat[9] = shap_dat[9] * 25.4;
            }
            shap_dat[8] = shaperData.Teeth / shap_dat[9];
            if (metric)
            {
                shap_dat[8] = shap_dat[8] * 25.4;
            }
            shap_dat[11] = temp4;
            mang = shap_dat[10];
            temp = shap_dat[1] / shap_dat[9];
            if (metric)
            {
                temp *= 25.4;
            }
            // temp5 is the shaper base diameter, and temp2 is the distance along the line of
            // action from the shaper's base circle out to its tip, sqrt((major / 2)² - (base /
            // 2)²).
            temp5 = temp * GearMath.Cosine(mang);
            double maj = 0;
            bool under_cut = false;
            temp2 = Math.Pow(GearMath.Sqr(shap_dat[2] / 2) - GearMath.Sqr(temp5 / 2), 0.5);
            // The generated minor is twice the running center distance less the shaper tip radius:
            // 2·(2.5 - 1.625) = 1.75 for a 3.25 shaper major.
            minor = (temp4 - shap_dat[2] * 0.5) * 2;
            minor3 = minor;
            tif_diam(d[5], d[4], minor, ref maj, ref shap_dat[12], ref under_cut);

            if (under_cut == false)
            {
                // Without undercut, the shaper tip reaches C'·sin(PA') - temp2 along the line of
                // action from the gear's base tangent point. The form diameter is twice sqrt(rb² +
                // that²), with rb = d[7] / 2.
                shap_dat[12] = 2 * Math.Pow(GearMath.Sqr(d[7] / 2) + GearMath.Sqr(shap_dat[11] * GearMath.Sine(mang) - temp2), 0.5);
            }
            if (minor > d[11] || shap_dat[12] > d[11])
            {
                minor = 0;
            }

        }

        /// <summary>
        /// Returns the largest root tip radius for the given values. The space at the minor is CP -
        /// CT - (PD - minor)·tan(PA), and it is divided by 2·tan((90 - PA) / 2). For CP 0.31416, CT
        /// 0.15708, PD - minor 0.2 and PA 20: 0.08429 / 1.40042 = 0.06019. A negative space gives a
        /// negative result.
        /// </summary>
        public double GetMaxTiprad(double circularPitch, double circularTooth, double pitchDiameter, double minorDiameter, double pressureAngle)
        {
            double toothThickAtMinor = circularPitch - circularTooth 
                                        - (pitchDiameter - minorDiameter) * GearMath.Tangent(pressureAngle);

            double s = toothThickAtMinor / (2 * GearMath.Tangent((90 - pressureAngle) / 2));
            return s;
        }

        /// <summary>
        /// Computes the maximum tip radius and the true involute form diameter for a pitch
        /// diameter, pressure angle and dedendum, and reports through u_cut whether the root
        /// undercuts. It sets tip_rad for full-fillet systems, so calling it changes state used by
        /// later calls.
        /// </summary>
        public void tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
        {
            double s;
            double nob_by_sin;
            const double two = 2.0;

            if (dep_sys == (int)DepthEnum.Invspline30Flat1970)
            {
                tip_rad = 0;
            }
            // Avoiding undercut needs the rack's effective tip line, PD / 2 - dedendum raised by
            // tip_rad·(1 - sin PA), to stay at or above PD / 2·cos²(PA). For PD 2 and PA 20 that
            // limit is 0.88302, and dedendum 0.11571 puts the line at 0.88429, so there is no
            // undercut.
            double temp = pd / two * GearMath.Sqr(GearMath.Cosine(pa)) - tip_rad * (1 - GearMath.Sine(pa));
            // The tip radius limit uses the standard normal-plane values in the same space-width
            // formula as GetMaxTiprad, and clamps to zero when the space is negative.
            nob_by_sin = r[(int)ItemsEnum.NormalCircularPitch] - r[(int)ItemsEnum.NormalCircularTooth] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(r[(int)ItemsEnum.NormalPressureAngle]);
            if (nob_by_sin < 0)
            {
                tiprmax = 0;
            }
            else
            {
                tiprmax = nob_by_sin / (two * GearMath.Tangent((90 - r[(int)ItemsEnum.NormalPressureAngle]) / two));
            }
            // Full-fillet systems adopt the largest radius that fits as their tip radius. The
            // other systems report their current tip_rad as tiprmax.
            if (dep_sys == (int)DepthEnum.InvSpline30FF || dep_sys == (int)DepthEnum.Invspline37PA || dep_sys == (int)DepthEnum.Invspline45PA || 
                dep_sys == (int)DepthEnum.FullFillet || dep_sys == (int)DepthEnum.ANSISplineMod30PAFullFillet ||
                dep_sys == (int)DepthEnum.ANSISplineMod375PAFullFillet || dep_sys == (int)DepthEnum.ANSISplineMod45PAFullFillet)
            {
                tip_rad = tiprmax;
            }
            else
            {
                tiprmax = tip_rad;
            }
            // Shaper Exact decides undercut from the shaper major, base diameters and the minor
            // (minor3 if set). It then solves with ucut_tif or reuses the stored slot 12, and
            // returns either way.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                double half_base = shap_dat[1] / shap_dat[9] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / two;
                double temp3 = Math.Sqrt(GearMath.Sqr(shap_dat[2] / 2) - GearMath.Sqr(d[(int)ItemsEnum.BaseDiameter] / 2) +
                    d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.BaseDiameter] / 2 + half_base));
                s = minor3 > 0 ? minor3 : d[(int)ItemsEnum.MinorDiameter];

                if (temp3 - shap_dat[2] / 2 > s / 2)
                {
                    u_cut = true;
                    tif = ucut_tif(r2[(int)ItemsEnum.MajorDiameter], s, tip_rad, pd, pa, Math.PI / d[(int)ItemsEnum.NumberOfTeeth]);
                    shap_dat[12] = tif;
                    return;
                }
                else
                {
                    tif = shap_dat[12];
                    u_cut = false;
                    return;
                }
            }
            if (temp > pd / 2 - dedendum)
            {
                u_cut = true;
                tif = ucut_tif(d[(int)ItemsEnum.MajorDiameter], minor3 > 0 ? minor3 : d[(int)ItemsEnum.MinorDiameter], tip_rad, pd, pa, Math.PI / d[(int)ItemsEnum.NumberOfTeeth]);
                return;
            }
            u_cut = false;
            // Form diameter without undercut: PD 2, PA 20, dedendum 0.1 and tip radius 0 give
            // 2·sqrt(0.27475² + 0.9²) = 1.88202.
            tif = two * Math.Pow(GearMath.Sqr((dedendum - tip_rad * (1.0 - GearMath.Sine(pa))) / GearMath.Tangent(pa)) +
                                    GearMath.Sqr(pd / 2.0 - dedendum + tip_rad * (1 - GearMath.Sine(pa))), 0.5);
        }

        /// <summary>
        /// Checks the given column and returns messages keyed by the ItemsEnum slot they concern;
        /// an empty list means every check passed. The checks run in order without stopping, so one
        /// problem can add several messages.
        /// </summary>
        public List<KeyValuePair<int, string>> Validate()
        {
            List<KeyValuePair<int, string>> errors = new List<KeyValuePair<int, string>>();
            double temp = 0;
            double toler = 0;
            double diame_d = 0;
            double torad;

            if (d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter])
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major below P.D."));
            }
            //Pin Contact Validation
            temp = ExternalHelicalMath.pin_cont(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.HelixAngle],
                d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            // temp is the diameter where the wire touches the flank. Contact above the major means
            // the wire is too large, and contact below the base circle means it is too small.
            if (d[(int)ItemsEnum.MajorDiameter] < temp)
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact above major."));
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too large."));
            }
            if (temp < d[(int)ItemsEnum.BaseDiameter])
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact below base."));
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too small."));
            }
            //measure over pins
            toler = 0;
            diame_d = 0;
            // For an odd tooth count the wires are not quite opposite, and the measurement shrinks
            // by cos(90 / N), which is 0.99720 for 21 teeth. torad is the wire-center diameter
            // less one wire, that is, the diameter of the wires' inner points.
            double temp1a = 1;
            if ((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1)
            {
                temp1a = GearMath.Cosine(90 / d[(int)ItemsEnum.NumberOfTeeth]);
            }
            torad = (d[(int)ItemsEnum.MeasureOverWires] - d[(int)ItemsEnum.WireSize]) / temp1a - d[(int)ItemsEnum.WireSize];
            // If those inner points fall below the minor diameter while the contact is above it,
            // the wire would hit the root, so flattening bounds are reported. toler starts at
            // 0.001, is capped at a quarter of the gap between contact and minor, or is raised to
            // clear the root. diame_d is the largest amount allowed.
            if (torad < d[(int)ItemsEnum.MinorDiameter])
            {
                if (temp > d[(int)ItemsEnum.MinorDiameter])
                {
                    errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Must flatten the pin"));
                    string moreError = string.Empty;
                    toler = 1.0 * 0.001;
                    if (d[(int)ItemsEnum.MinorDiameter] + 2 * toler > ((temp - d[(int)ItemsEnum.MinorDiameter]) / 4 + d[(int)ItemsEnum.MinorDiameter]))
                    {
                        toler = (temp - d[(int)ItemsEnum.MinorDiameter]) / 4;
                    }
                    else if (d[(int)ItemsEnum.MinorDiameter] + 2 * toler > torad)
                    {
                        toler = (d[(int)ItemsEnum.MinorDiameter] - torad) / 2 + toler;
                    }
                    diame_d = d[(int)ItemsEnum.WireSize] - (d[(int)ItemsEnum.MeasureOverWires] - temp) / 2 * 1.01;
                    if (toler < diame_d && toler > 0)
                    {
                        moreError = "*Min " + toler.ToString("0.#####");
                        moreError += " Max " + diame_d.ToString("0.#####");
                    }
                    else if (toler > 0)
                    {
                        moreError = "Exactly " + toler.ToString("0.#####");
                    }
                    errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, moreError));
                }
            }
            //diameter at apex
            temp = ExternalHelicalMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]);
            // A major above the theoretical apex diameter needs a tooth that would come to a point
            // before reaching it.
            if (d[(int)ItemsEnum.MajorDiameter] > temp)
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major above Apex"));
            }

            // A minor above the pitch diameter leaves no dedendum; this message is keyed to the
            // addendum slot.
            if (r2[(int)ItemsEnum.MinorDiameter] > d[(int)ItemsEnum.PitchDiameter])
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.Addendum, "Minor above P.D."));
            }
            if (d[(int)ItemsEnum.HelixAngle] <= 0)
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.HelixAngle, "Unable to calculate HA"));
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.Lead, "Enter a Lead or Helix Angle"));
            }
            // The major check is skipped when flattening bounds were reported, since toler is then
            // non-zero.
            if ((d[(int)ItemsEnum.MeasureOverWires] < d[(int)ItemsEnum.MajorDiameter]) && (toler== 0))
            {
                errors.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "MOW below Major"));
            }
            return errors;
        }

        /// <summary>
        /// Builds label and value pairs for an info grid from the given column: wire contact, apex
        /// diameter, normal base tooth thickness, form diameter and its roll angle, normal land,
        /// tip radius, true outside diameter and roll angle at the major. Shaper Exact adds the
        /// shaper slots. It returns an empty list while the pressure angle is zero.
        /// </summary>
        public List<KeyValuePair<string, string>> getMoreList()
        {
            double temp = 0;
            double temp3 = 0;
            bool temp4 = false;
            KeyValuePair < string, string > kvp = new KeyValuePair<string, string>();
            List<KeyValuePair<string, string>> MoreInfoList = new List<KeyValuePair<string, string>>();
            if (d[(int)ItemsEnum.PressureAngle] == 0)
            {
                return new List<KeyValuePair<string, string>>();
            }
            kvp = new KeyValuePair<string, string>("Wire Contact",
                ExternalHelicalMath.pin_cont(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.HelixAngle], d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]).ToString("0.#####"));
            MoreInfoList.Add(kvp);
            kvp = new KeyValuePair<string, string>("Apex Diameter",
                ExternalHelicalMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]).ToString("0.#####"));
            MoreInfoList.Add(kvp);
            kvp = new KeyValuePair<string, string>("Norm Base TT", base_tooth.ToString("0.#####"));
            MoreInfoList.Add(kvp);
            double dplus = 0;
            // Passes the staged dedendum when it is positive, and the standard one otherwise.
            // tif_diam may also change tip_rad.
            tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], 
                r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref temp, ref dplus, ref temp4);
            // The form diameter entries are skipped for Shaper Exact, which lists slot 12 in its
            // own section.
            if (dplus > 0 && Dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (r2[(int)ItemsEnum.MinorDiameter] > d[(int)ItemsEnum.PitchDiameter])
                {
                    kvp = new KeyValuePair<string, string>("TIF *Error*", "Minor > PD");
                }
                else if (temp4)
                {
                    kvp = new KeyValuePair<string, string>("TIF Undercut", dplus.ToString("0.#####"));
                }
                else
                {
                    kvp = new KeyValuePair<string, string>("TIF Diameter", dplus.ToString("0.#####"));
                }
                MoreInfoList.Add(kvp);
                temp3 = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], dplus);
                kvp = new KeyValuePair<string, string>("Roll Angle TIF", temp3.ToString("0.#####"));
                MoreInfoList.Add(kvp);
            }
            //'tk1:7  'land in normal plane
            kvp = new KeyValuePair<string, string>("Normal Land",
                ExternalHelicalMath.NormalLand(d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.Lead], base_tooth, d[(int)ItemsEnum.NormalBaseDiameter], d[(int)ItemsEnum.BaseDiameter]).ToString("0.#####"));
            MoreInfoList.Add(kvp);

            // Tip radius for Full Fillet and every ANSI spline system, from the normal-plane
            // maximum.
            if (Dep_sys == (int)DepthEnum.FullFillet || Dep_sys >= (int)DepthEnum.ANSISplineMod30PAFlatRoot)
            {
                temp = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth], d[(int)ItemsEnum.PitchDiameter],
                    r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
                kvp = new KeyValuePair<string, string>("Tip Radius", temp.ToString("0.#####"));
                MoreInfoList.Add(kvp);
            }

            if (Dep_sys == (int)DepthEnum.CustomStandard)
            {
                // CustomStandard shows its own tip_rad when set, and otherwise the tiprmax value
                // tif_diam left in temp.
                temp = Tip_rad > 0 ? Tip_rad : temp;
                kvp = new KeyValuePair<string, string>("Tip Radius", temp.ToString("0.#####"));
                MoreInfoList.Add(kvp);
            }
            // The true outside diameter is computed only for an odd tooth count with a
            // pin-to-tooth measurement entered.
            if (((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1) && (r1[(int)ItemsEnum.MeasurePinToTooth] > 0))
            {
                //calc for circles over odd pins measurement
                double trueOD = ExternalSpurMath.TrueOD(d[(int)ItemsEnum.MeasureOverWires], r1[(int)ItemsEnum.MeasurePinToTooth], d[(int)ItemsEnum.WireSize],
                    (int)d[(int)ItemsEnum.NumberOfTeeth]);

                kvp = new KeyValuePair<string, string>("True O.D.", trueOD.ToString("0.#####"));
                MoreInfoList.Add(kvp);
            }

            temp = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter]);
            kvp = new KeyValuePair<string, string>("Roll Angle Major", temp.ToString("0.#####"));
            MoreInfoList.Add(kvp);

            if (Dep_sys != (int)DepthEnum.ShaperExact)
            {
                return MoreInfoList;
            }
            else
            {
                // cnt follows the ShaperTitles order. Slot 0 becomes a section heading with an
                // empty value, slot 4 is labelled wire size or span from slot 6, slot 6 itself is
                // skipped, slot 12 is labelled undercut or plain form diameter, and the rest print
                // under their enum names.
                int cnt = 0;
                foreach(ShaperTitles item in Enum.GetValues(typeof(ShaperTitles)))
                {
                    shap_dat[12] = dplus;
                    ShaperData.UnderCut = temp4;
                    if (cnt == 0)
                    {
                        kvp = new KeyValuePair<string, string>("Shaper Exact Data...", string.Empty);
                    }
                    if (cnt == 4)
                    {
                        if (shap_dat[6] == 1)
                        {
                            kvp = new KeyValuePair<string, string>("Wire Size", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####"));
                        }
                        else
                        {
                            kvp = new KeyValuePair<string, string>("Span", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####"));
                        }
                    }
                    else if (cnt != 6)
                    {
                        if (cnt == 12)
                        {
                            if (ShaperData.UnderCut)
                            {
                                kvp = new KeyValuePair<string, string>("TIF Undercut", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                            }
                            else
                            {
                                kvp = new KeyValuePair<string, string>("TIF Diameter", shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####"));
                            }
                        }
                        else if (cnt > 0)
                        {
                            kvp = new KeyValuePair<string, string>(item.ToString("G"), shap_dat[cnt].ToString("0.#####"));
                        }
                    }
                    if (cnt != 6)
                    {
                        MoreInfoList.Add(kvp);
                    }
                    cnt++;
                }

                return MoreInfoList;
            }
        }

        /// <summary>
        /// Formats the given and standard columns as text lines: selection 1 pads fixed-width
        /// columns and selection 2 separates with '|'. Rows 1 to 8 pair each transverse item with
        /// its normal counterpart i + 18, and rows 9 to 18 show the item alone. Other selections
        /// add no headings and leave the item rows blank.
        /// </summary>
        public List<string> Export(int exportSelection)
        {
            char delim = '|';
            List<string> ExportData = new List<string>();
            string isMetric = metric ? "*Metric*" : "*English*";
            if (exportSelection == 1)
            {
                ExportData.Add(string.Format($"{isMetric}          External Helical Gears Screen     {dep_title[dep_sys]}"));
                ExportData.Add("Transverse           Given       Standard    Normal                Given       Standard");
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"{isMetric}   |       External Helical |Gears Screen    | {dep_title[dep_sys]}"));
                ExportData.Add("Trans.| Given    |  Standard   |  Normal | Given   |   Standard");
            }
            for (int i = 1; i < 19; i++)
            {
                StringBuilder sb = new StringBuilder();
                if (i < 9)
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(21));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                        sb.Append(item[i + 18].PadRight(21));
                        sb.Append(d[i + 18].ToString("0.#####").PadRight(12));
                        sb.Append(r[i + 18].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                        sb.Append(item[i + 18] + delim);
                        sb.Append(d[i + 18].ToString("0.#####") + delim);
                        sb.Append(r[i + 18].ToString("0.#####") + delim);
                    }
                }
                else
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(21));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                    }
                }
                ExportData.Add(sb.ToString());
            }
            ExportData.Add(" ");
            int t_o_t = 0;
            double spanMin = 0;
            double diam = 0;
            double dia_var = 0;
            // SpanSuggestions fills the teeth to span, the span measurement and the contact
            // diameter through its ref arguments.
            ExternalHelicalMath.SpanSuggestions(d[(int)ItemsEnum.NormalPressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.NormalBasePitch],
                d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.HelixAngle], base_tooth, d[(int)ItemsEnum.BaseDiameter],
                ref t_o_t, ref spanMin, ref diam, ref dia_var);
            if (exportSelection == 1)
            {
                ExportData.Add(string.Format($"Span of {t_o_t} teeth measures {spanMin:0.#####} Contact Diam. {diam:0.#####}"));
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"Span of |{t_o_t} teeth measures |{spanMin:0.#####}| Contact Diam. |{diam:0.#####}"));
            }

            ExportData.Add(" ");
            StringBuilder moreheader = new StringBuilder();
            StringBuilder moredata = new StringBuilder();
            moreheader.Append("Pin Contact".PadRight(15));
            // Bare indices here are 4 pressure angle, 9 teeth, 15 helix, 1 circular pitch, 8 tooth
            // thickness and 18 wire, then 5 pitch diameter, 11 major, 16 lead, 25 normal base
            // diameter and 7 base diameter.
            moredata.Append(ExternalHelicalMath.pin_cont(d[4], d[9], d[15], d[1], d[8], d[18]).ToString("0.#####").PadRight(15));
            moreheader.Append("Apex Diameter".PadRight(15));
            moredata.Append(ExternalHelicalMath.theo_apex(d[4], d[5], d[8]).ToString("0.#####").PadRight(15));
            moreheader.Append("Base Tooth".PadRight(15));
            moredata.Append(base_tooth.ToString("0.#####").PadRight(15));
            moreheader.Append("Normal Land".PadRight(15));
            moredata.Append(ExternalHelicalMath.NormalLand(d[11], d[16], base_tooth, d[25], d[7]).ToString("0.#####").PadRight(15));
            ExportData.Add(moreheader.ToString());
            ExportData.Add(moredata.ToString());
            return ExportData;
        }

        /// <summary>
        /// Same lines as Export(int), followed by the supplied info grid text as one final line.
        /// </summary>
        public List<string> Export(int exportSelection, StringBuilder moreInfoGrid)
        {
            char delim = '|';
            List<string> ExportData = new List<string>();
            string isMetric = metric ? "*Metric*" : "*English*";
            if (exportSelection == 1)
            {
                ExportData.Add($"{isMetric}          External Helical Gears Screen     {dep_title[dep_sys]}");
                ExportData.Add("Transverse           Given       Standard    Normal                Given       Standard");
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"{isMetric}   |       External Helical |Gears Screen    | {dep_title[dep_sys]}"));
                ExportData.Add("Trans.| Given    |  Standard   |  Normal | Given   |   Standard");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder sb = new StringBuilder();
                if (i < 9)
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(21));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                        sb.Append(item[i + 18].PadRight(21));
                        sb.Append(d[i + 18].ToString("0.#####").PadRight(12));
                        sb.Append(r[i + 18].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                        sb.Append(item[i + 18] + delim);
                        sb.Append(d[i + 18].ToString("0.#####") + delim);
                        sb.Append(r[i + 18].ToString("0.#####") + delim);
                    }
                }
                else
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(21));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                    }
                }
                ExportData.Add(sb.ToString());
            }
            ExportData.Add(" ");
            int t_o_t = 0;
            double spanMin = 0;
            double diam = 0;
            double dia_var = 0;
            ExternalHelicalMath.SpanSuggestions(d[(int)ItemsEnum.NormalPressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.NormalBasePitch],
                d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.HelixAngle], base_tooth, d[(int)ItemsEnum.BaseDiameter],
                ref t_o_t, ref spanMin, ref diam, ref dia_var);
            if (exportSelection == 1)
            {
                ExportData.Add(string.Format($"Span of {t_o_t} teeth measures {spanMin:0.#####} Contact Diam. {diam:0.#####}"));
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"Span of |{t_o_t} teeth measures |{spanMin:0.#####}| Contact Diam. |{diam:0.#####}"));
            }

            ExportData.Add(" ");
            StringBuilder moreheader = new StringBuilder();
            StringBuilder moredata = new StringBuilder();
            moreheader.Append("Pin Contact".PadRight(15));
            moredata.Append(ExternalHelicalMath.pin_cont(d[4], d[9], d[15], d[1], d[8], d[18]).ToString("0.#####").PadRight(15));
            moreheader.Append("Apex Diameter".PadRight(15));
            moredata.Append(ExternalHelicalMath.theo_apex(d[4], d[5], d[8]).ToString("0.#####").PadRight(15));
            moreheader.Append("Base Tooth".PadRight(15));
            moredata.Append(base_tooth.ToString("0.#####").PadRight(15));
            moreheader.Append("Normal Land".PadRight(15));
            moredata.Append(ExternalHelicalMath.NormalLand(d[11], d[16], base_tooth, d[25], d[7]).ToString("0.#####").PadRight(15));
            ExportData.Add(moreheader.ToString());
            ExportData.Add(moredata.ToString());
            ExportData.Add(moreInfoGrid.ToString());
            return ExportData;
        }

        /// <summary>
        /// Fuller report. In selection 1, rows 10 to 18 also show non-zero r2 values, with row 9
        /// carrying their column heading. Span values come from spanCalculation instead of
        /// SpanSuggestions, and moreInfoGrid is laid out as header and data lines of five entries.
        /// </summary>
        public List<string> Export(int exportSelection, List<KeyValuePair<string, string>> moreInfoGrid, List<KeyValuePair<string,string>> spanCalculation)
        {
            char delim = '|';
            List<string> ExportData = new List<string>();
            string isMetric = metric ? "*Metric*" : "*English*";
            StringBuilder moreheader = new StringBuilder();
            StringBuilder moredata = new StringBuilder();
            int t_o_t = 0;
            double spanMin = 0;
            double diam = 0;
            double dia_var = 0;
            int moreInfoCount = 0;

            string startStr = string.Empty;
            if (exportSelection == 1)
            {
                ExportData.Add($"{isMetric}          External Helical Gears Screen     {dep_title[dep_sys]}");
                ExportData.Add("Transverse             Given       Standard    Normal                  Given       Standard");
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"{isMetric}   |       External Helical |Gears Screen    | {dep_title[dep_sys]}"));
                ExportData.Add("Trans.| Given    |  Standard   |  Normal | Given   |   Standard");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder sb = new StringBuilder();
                if (i < 9)
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(23));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                        sb.Append(item[i + 18].PadRight(23));
                        sb.Append(d[i + 18].ToString("0.#####").PadRight(12));
                        sb.Append(r[i + 18].ToString("0.#####").PadRight(12));
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                        sb.Append(item[i + 18] + delim);
                        sb.Append(d[i + 18].ToString("0.#####") + delim);
                        sb.Append(r[i + 18].ToString("0.#####") + delim);
                    }
                }
                else
                {
                    if (exportSelection == 1)
                    {
                        sb.Append(item[i].PadRight(23));
                        sb.Append(d[i].ToString("0.#####").PadRight(12));
                        sb.Append(r[i].ToString("0.#####").PadRight(12));
                        if (i == 9)
                        {
                            sb.Append("Diff.Produced Using Std.");
                        }
                        else if (r2[i] > 0)
                        {
                            sb.Append(r2[i].ToString("0.#####").PadRight(12));
                        }
                    }
                    if (exportSelection == 2)
                    {
                        sb.Append(item[i] + delim);
                        sb.Append(d[i].ToString("0.#####") + delim);
                        sb.Append(r[i].ToString("0.#####") + delim);
                    }
                }
                ExportData.Add(sb.ToString());
            }
            ExportData.Add(" ");
            // Unknown keys are ignored and missing keys leave zeros. Values go through int.Parse
            // or double.Parse, which use the current culture and throw on text they cannot parse.
            foreach (KeyValuePair<string, string> vParameter in spanCalculation)
            {
                switch (vParameter.Key)
                {
                    case "TeethSpan":
                        t_o_t = int.Parse(vParameter.Value);
                        break;

                    case "SpanMeasure":
                        spanMin = double.Parse(vParameter.Value);
                        break;

                    case "SpanContact":
                        diam = double.Parse(vParameter.Value);
                        break;

                    case "MinimumFace":
                        dia_var = double.Parse(vParameter.Value);
                        break;
                }
            }
            if (exportSelection == 1)
            {
                ExportData.Add(string.Format($"Span of {t_o_t} teeth measures  {spanMin:0.#####}  Contact Diam. {diam:0.#####}"));
            }
            if (exportSelection == 2)
            {
                ExportData.Add(string.Format($"Span of |{t_o_t} teeth measures  |{spanMin:0.#####}|  Contact Diam. |{diam:0.#####}"));
            }
            ExportData.Add(" ");
            foreach (KeyValuePair<string, string> vCalculation in moreInfoGrid)
            {
                // An entry with an empty value is a section heading. Its key plus "..." and two
                // line breaks prefixes the next header text.
                if (vCalculation.Value.Length == 0)
                {
                    startStr = vCalculation.Key + "..." + Environment.NewLine + Environment.NewLine;
                }
                else if (vCalculation.Key == "PinOrSpanMeasure")
                {
                    // The header for this entry contains the key text, so the later PinOrSpan
                    // entry can replace it with "Wire Size" when its value is "M.O.W." and with
                    // "Span" otherwise.
                    moreheader.Append(startStr + vCalculation.ToString().PadRight(18));
                    moredata.Append(vCalculation.Value.ToString().PadRight(18));
                }
                else if (vCalculation.Key == "PinOrSpan")
                {
                    if (vCalculation.Value == "M.O.W.")
                    {
                        moreheader.Replace("PinOrSpanMeasure", "Wire Size");
                    }
                    else
                    {
                        moreheader.Replace("PinOrSpanMeasure", "Span");
                    }
                }
                else
                {
                    moreheader.Append(startStr + vCalculation.Key.PadRight(18));
                    moredata.Append(vCalculation.Value.ToString().PadRight(18));
                    moreInfoCount++;
                    startStr = string.Empty;
                }
                // Flushes the collected header and data lines whenever the count of ordinary
                // entries is a multiple of five and no heading is pending; whatever remains is
                // added after the loop.
                if (moreInfoCount % 5 == 0 && startStr.Length == 0)
                {
                    ExportData.Add(moreheader.ToString() + Environment.NewLine + moredata.ToString() + Environment.NewLine);
                    moreheader.Clear();
                    moredata.Clear();
                }
            }
            ExportData.Add(moreheader.ToString());
            ExportData.Add(moredata.ToString());
            return ExportData;
        }
        /// <summary>
        /// Largest tip radius in the normal plane, from the normal pitch, standard normal
        /// thickness, pitch diameter, standard minor and normal pressure angle.
        /// </summary>
        public double GetMaxTipRad()
        {
            double temp = ExternalHelicalMath.get_max_tiprad(d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.NormalCircularTooth],
                            d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.NormalPressureAngle]);
            return temp;
        }
    }
}
