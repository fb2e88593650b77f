using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NorreTro.Calculations;
using NorreTro.ClassLib;

namespace NorreTro
{
    /// <summary>
    /// Class declaration for the External Spur Calculations 
    /// </summary>
    public class ExtSpurCalculation
    {
        /// <summary>
        /// Shared comparison band for deciding that two lengths or tooth thicknesses differ. It is
        /// also subtracted before rounding tip radii to 5 places, so a rounded radius never comes
        /// out above the computed maximum.
        /// </summary>
        public const double tolerance = 5e-06;

        /// <summary>
        /// Values are used as plain integers through dep_sys. They index depth[] (slots 1 to 9) and
        /// dep_title[] (slots 0 to 17), so the order must stay in step with both arrays.
        /// Comparisons such as dep_sys &gt;= InvSpline30FF treat every member from InvSpline30FF
        /// onward as a spline system.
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
        /// Row numbers shared by d, r, r1 and r2. CircularPitch through WireSize (1 to 18) fit
        /// every array. SpanTeeth, SpanMeasure and MeasurePinToTooth (19 to 21) exist only in the
        /// 22-slot r1. Index 0 is never a real item.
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
            LandAtMajor,
            ChordalTooth,
            CircularTooth,
            MeasureOverWires,
            WireSize,
            SpanTeeth,
            SpanMeasure,
            MeasurePinToTooth
        }
        /// <summary>
        /// Slot numbers in shap_dat. Export and getMoreList walk this enum in order and use the
        /// position as the shap_dat index, so members must keep their numeric order.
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
        #region Private variables
        private bool metric;
        private int dep_sys;
        /// <summary>
        /// Depth factors indexed by dep_sys for the first nine systems. Each is whole depth in
        /// units of 1/diametral pitch, so dedendum = (factor - 1) / P when the addendum is 1 / P.
        /// </summary>
        private double[] depth = new double[10];
        private double base_tuth;
        /// <summary>
        /// Circular pitch used by the stub and spline depth rules. It is kept apart from
        /// d[CircularPitch] so addendum and dedendum can follow a different pitch than the one that
        /// sets the diameters.
        /// </summary>
        private double combo_cp;
        /// <summary>
        /// Extra dedendum clearance for the fine pitch rule: 0.002 in or 0.0508 mm (0.002 x 25.4).
        /// It is reset from metric at the start of entrcalc, chg_calc and the FinePitch branch of
        /// ChangeDepth.
        /// </summary>
        private double fine;
        private double tip_rad;
        /// <summary>
        /// When true, entrcalc and ChangeDepth replace tip_rad with the geometric maximum.
        /// ChangeDepth clears it in the CustomStandard branch after rounding, except on the English
        /// path, where it stays set.
        /// </summary>
        public bool setToMaxTipRadius;
        private ShaperData shaperData = new ShaperData();
        /// <summary>
        /// Wire size factor for the spline systems. It is multiplied by circular pitch / pi, so at
        /// 10 diametral pitch (English) the wire is 1.92 / 10 = 0.192.
        /// </summary>
        public const double AnsiWireSize = 1.92;
        #endregion

        #region type declarations

        /// <summary>
        /// User entries
        /// </summary>
        public double[] r1 = new double[22];

        /// <summary>
        /// Standard values (2nd column)
        /// </summary>
        public double[] r = new double[19];

        /// <summary>
        /// Values produced using the standard (3rd column)
        /// </summary>
        public double[] r2 = new double[19];

        /// <summary>
        /// Given values (1st column)
        /// </summary>
        public double[] d = new double[19];

        /// <summary>
        /// Item titles
        /// </summary>
        public string[] item = new string[19];

        /// <summary>
        /// Name of selection for depth system
        /// </summary>
        public string[] dep_title = new string[18];

        /// <summary>
        /// Shaper cutter data and results, indexed by ShaperTitles (slot 0 unused). Slot 6 is 1 for
        /// a measurement over wires and 2 for a span. Slot 7 holds the shaper circular tooth, 8 the
        /// shaper pitch diameter, 9 the generated diametral pitch, 10 the generated pressure angle
        /// in degrees, 11 the meshed center distance, and 12 the TIF diameter.
        /// </summary>
        public double[] shap_dat = new double[13];

        public int Dep_sys
        {
            get { return dep_sys; }
            set { dep_sys = value; }    
        }
        /// <summary>
        /// Metric or English flag, false = English.
        /// </summary>
        public bool Metric
        {
            get { return metric; }
            set { metric = value; }
        }
        /// <summary>
        /// Combinational circular pitch
        /// </summary>
        public double Combo_CP
        {
            get { return combo_cp; }
            set { combo_cp = value; }
        }
        /// <summary>
        /// Tip Radius for Fillet <para/>
        /// Fillet and hobbed.
        /// </summary>
        public double Tip_rad
        {
            get { return tip_rad; }
            set { tip_rad = value; }
        }
        /// <summary>
        /// Cutter used in calculation <para/>
        /// If shaper, this is an active real time field.
        /// </summary>
        public ShaperData ShaperData 
        {
            get { return shaperData; }
            set { shaperData = value; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor to initialize the title arrays and the gear values.
        /// </summary>
        public ExtSpurCalculation()
        {
            // Titles and depth factors must be filled before InitializeGear or any calculation
            // reads depth[].
            InitializeTitleArrays();
            
            InitializeGear();
        }
        public void InitializeTitleArrays()
        {
            item[(int)ItemsEnum.CircularPitch]      = "1 Circular Pitch";
            item[(int)ItemsEnum.DiametralPitch]     = "2 Diametral Pitch";
            item[(int)ItemsEnum.ModulePitch]        = "3 Module Pitch";
            item[(int)ItemsEnum.PressureAngle]      = "4 Pressure Angle";
            item[(int)ItemsEnum.NumberOfTeeth]      = "5 Number of teeth";
            item[(int)ItemsEnum.PitchDiameter]      = "6 Pitch Diameter";
            item[(int)ItemsEnum.BasePitch]          = "7 Base Pitch";
            item[(int)ItemsEnum.BaseDiameter]       = "8 Base Diameter";
            item[(int)ItemsEnum.MinorDiameter]      = "9 Minor Diameter";
            item[(int)ItemsEnum.MajorDiameter]      = "10 Major Diameter";
            item[(int)ItemsEnum.WholeDepth]         = "11 Whole Depth";
            item[(int)ItemsEnum.Addendum]           = "12 Addendum";
            item[(int)ItemsEnum.Dedendum]           = "13 Dedendum";
            item[(int)ItemsEnum.LandAtMajor]        = "14 Land at Major";
            item[(int)ItemsEnum.ChordalTooth]       = "15 Chordal Tooth Thick";
            item[(int)ItemsEnum.CircularTooth]      = "16 Circ.Tooth Thick";
            item[(int)ItemsEnum.MeasureOverWires]   = "17 Measure over Wire";
            item[(int)ItemsEnum.WireSize]           = "18 Wire Size";

            // These factors are all-depth multipliers of 1/P. For example, Hob 2.1571 gives a
            // dedendum of 1.1571 / P, which is 0.11571 at P = 10.
            depth[1] = 2.1571;   // Hob
            depth[2] = 2.25;     // Shaper
            depth[3] = 2.335;    // Full fillet
            // Zero here means the system does not use this table. FinePitch and the spline systems
            // build their depths from their own formulas.
            depth[4] = 0;        // Fine pitch
            depth[5] = 2.25;     // AGMA Stub
            depth[6] = 2.25;     // Combo Stub
            depth[7] = 2.1571;   // Custom standard
            depth[8] = 0;        // Shaper Exact
            depth[9] = 0;        // Spline

      
            dep_title[0] = "Please select";
            dep_title[1] = "Hob 2.1571";
            dep_title[2] = "Shaper 2.25";
            dep_title[3] = "Full Fillet 2.335";
            dep_title[4] = "Fine Pitch 2.2+.002";
            dep_title[5] = "AGMA Stub";
            dep_title[6] = "Combo Stub";
            dep_title[7] = "Custom Standard";
            dep_title[8] = "Shaper Exact";
            dep_title[9] = "Involute Spline 30 Full Fillet";
            dep_title[10] = "Involute Spline 30 Flat 1950";
            dep_title[11] = "Involute Spline 30 Flat 1970";
            dep_title[12] = "Involute Spline 37.5 PA Full Fillet";
            dep_title[13] = "Involute Spline 45 PA Full Fillet";
            dep_title[14] = "ANSI Spline mod 30 PA Flat Root";
            dep_title[15] = "ANSI Spline mod 30 PA Full Fillet";
            dep_title[16] = "ANSI Spline mod 37.5 PA Full Fillet";
            dep_title[17] = "ANSI Spline mod 45 PA Full Fillet";
        }
        #endregion

        /// <summary>
        /// Clears the four columns and the shaper data so a new entrcalc starts from "nothing
        /// entered". Zero is the "unknown" marker throughout.
        /// </summary>
        public void InitializeGear()
        {
            // Private variables
            this.dep_sys = 0;

            // Stops before SpanTeeth because r, d and r2 hold only 19 slots. The three r1-only
            // extras are cleared separately below.
            for (int i = (int)ItemsEnum.CircularPitch; i < (int)ItemsEnum.SpanTeeth; i++)
            {
                d[i] = 0.0;
                r[i] = 0.0;
                r1[i] = 0.0;
                r2[i] = 0.0;
            }

            r1[(int)ItemsEnum.SpanMeasure] = 0.0;
            r1[(int)ItemsEnum.SpanTeeth] = 0.0;
            r1[(int)ItemsEnum.MeasurePinToTooth] = 0.0;

            tip_rad = 0.0; 	//tip radius

            // Starts at 1 because shaper slot 0 is not used.
            for (int i = 1; i < shap_dat.Length; i++)
            {
                shap_dat[i] = 0.0;
            }

        }

        /// <summary>
        /// Derives all values from whatever the user entered in r1. Pitch, pressure angle, teeth
        /// and pitch diameter are resolved first, then base values, then depths per dep_sys, then
        /// wire and tooth thickness. It returns false only when no form of pitch can be found.
        /// Order matters: each block reads values only earlier blocks can fill.
        /// </summary>
        public bool entrcalc()
        {
            int cycle;
            double mowdiam;

            //Begin external calculations
            for (int i = 0; i < (int)ItemsEnum.WireSize; i++)
            {
                d[i] = r1[i];
            }

            // Fine pitch clearance in the current units, used by the FinePitch minor diameter.
            if (metric) { fine = 0.0508; } else { fine = .002; }
            cycle = 0;

            // In metric, a module entry wins. Circular and diametral pitch are cleared so the
            // chain below recomputes them from the module instead of mixing conflicting entries.
            if (metric && d[(int)ItemsEnum.ModulePitch] > 0)
            {
                r1[1] = 0;
                d[1] = 0;
                r1[2] = 0;
                d[2] = 0;
            }
            // In English, a diametral pitch entry wins for the same reason, clearing circular
            // pitch and module.
            if (!metric && d[(int)ItemsEnum.DiametralPitch] > 0)
            {
                r1[1] = 0;
                d[1] = 0;
                r1[(int)ItemsEnum.ModulePitch] = 0;
                d[(int)ItemsEnum.ModulePitch] = 0;
            }

            DebugHelpPrint();

            // Runs up to three passes (cycle 0, 1 and 2). A later pass can only help when pitch is
            // still unknown but teeth, pressure angle and some diameter are already known.
            do
            {
                // Circular Pitch
                if (d[(int)ItemsEnum.CircularPitch] == 0)
                {
                    // PA & BasePitch known
                    if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[2] + d[(int)ItemsEnum.ModulePitch] + d[(int)ItemsEnum.PitchDiameter] == 0)
                    {
                        // From base pitch = circular pitch x cos(PA). For example, 0.29521 / cos
                        // 20° = 0.31416, which is 10 diametral pitch.
                        d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                        r1[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch];
                        r1[(int)ItemsEnum.DiametralPitch] = 0;
                        d[(int)ItemsEnum.DiametralPitch] = 0;
                        r1[(int)ItemsEnum.ModulePitch] = 0;
                        d[(int)ItemsEnum.ModulePitch] = 0;
                    }
                    else
                    {
                        // Diametral, Module or PD/NOT
                        if (d[(int)ItemsEnum.DiametralPitch] > 0 && metric)
                        {
                            // A metric circular pitch is in millimetres while diametral pitch
                            // stays per inch. For example, P = 10 gives 3.14159 / 10 x 25.4 =
                            // 7.97965 mm.
                            d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch] * 25.4;
                        }
                        else if (d[(int)ItemsEnum.DiametralPitch] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                        }
                        else if (d[(int)ItemsEnum.ModulePitch] > 0 && metric)
                        {
                            // For example, module 2 gives a metric circular pitch of 6.28319 mm.
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] * Math.PI;
                        }
                        else if (d[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            // A module in an English setup is converted from millimetres to
                            // inches. For example, module 2.54 gives 0.31416 in.
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.ModulePitch] / 25.4 * Math.PI;
                        }
                        else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                        }
                        else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PressureAngle] > 0)
                        {
                            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / d[(int)ItemsEnum.NumberOfTeeth];
                        }
                        else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0 && dep_sys == 5)
                        {
                            // AGMA STUB
                            d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.MajorDiameter] / (d[(int)ItemsEnum.NumberOfTeeth] + 1.8);
                        }
                        else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0)
                        {
                            // This assumes a full-depth addendum of 1 / P, giving major = (N + 2)
                            // / P. For example, a 2.2 major with 20 teeth gives a circular pitch
                            // of 0.31416.
                            d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.MajorDiameter] / (d[(int)ItemsEnum.NumberOfTeeth] + 2);  // 2 is a safe assumption.
                        }

                    }
                }
                //End Of Circular Pitch

                // Diametral Pitch

                if (d[(int)ItemsEnum.DiametralPitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)
                    {
                        // Metric diametral pitch stays per inch. For example, 6.28319 mm gives
                        // 12.7.
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch] * 25.4;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                    }
                }

                // End Of Diametral Pitch

                // Module Pitch

                if (d[(int)ItemsEnum.ModulePitch] == 0)
                {
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && metric)
                    {
                        // Metric module = circular pitch / pi. For example, 6.28319 mm gives 2.
                        d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        // English circular pitch is converted to a millimetre module. For example,
                        // 0.31416 in gives 2.54.
                        d[(int)ItemsEnum.ModulePitch] = 25.4 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                }
                // End Of Module Pitch

                // Set Pressure Angle if Circular Pitch > Base Pitch

                if (d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch] && d[(int)ItemsEnum.BasePitch] > 0)
                {
                    d[(int)ItemsEnum.PressureAngle] = 0;
                    r1[(int)ItemsEnum.PressureAngle] = 0;
                }

                // End Of Set Pressure Angle if Circular Pitch > Base Pitch

                // Calculate Pressure angle

                if (d[(int)ItemsEnum.PressureAngle] == 0)
                {
                    if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.CircularPitch] > d[(int)ItemsEnum.BasePitch])
                    {
                        // cos(PA) = base pitch / circular pitch. For example, 0.29521 / 0.31416
                        // gives 20°. Acos returns radians, hence the 180 / pi.
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                    {
                        // The guard keeps the ratio below 1, so Acos cannot return NaN.
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]) * 180 / Math.PI;
                    }
                    else if (d[(int)ItemsEnum.NumberOfTeeth] > 0 && d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        // Pitch diameter is rebuilt as N x CP / pi when it was not entered. If
                        // base diameter is larger than that, Acos yields NaN.
                        d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / (d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI)) * 180 / Math.PI;
                    }
                }

                // End Of Calculate Pressure angle	

                // Calculate number Of teeth


                if (d[(int)ItemsEnum.NumberOfTeeth] == 0)
                {
                    // Tooth counts are rounded to the nearest whole number. A result of 0 leaves
                    // the teeth unknown instead of storing zero.
                    int j = 0;
                    if (d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)

                    {
                        j = (int)Math.Round(d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch], 0);
                    }
                    else if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        j = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]), 0);
                    }
                    else if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                    {
                        // The 2 assumes a full-depth addendum of 1 / P on each side.
                        j = (int)Math.Round(d[(int)ItemsEnum.MajorDiameter] * Math.PI / d[(int)ItemsEnum.CircularPitch] - 2, 0);
                    }
                    else if (d[(int)ItemsEnum.BasePitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0)
                    {
                        j = (int)Math.Round(d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.BasePitch], 0);
                    }
                    if (j > 0)
                    {
                        d[(int)ItemsEnum.NumberOfTeeth] = j;
                    }
                }

                // End Of Calculate number Of teeth

                // Calculate Pitch Diameter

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

                // End Of Calculate Pitch Diameter

                if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] != 0 || !(d[(int)ItemsEnum.NumberOfTeeth] > 0) || !(d[(int)ItemsEnum.PressureAngle] > 0) || !(d[(int)ItemsEnum.PitchDiameter] + d[(int)ItemsEnum.BasePitch] + d[(int)ItemsEnum.BaseDiameter] > 0))
                {
                    break;
                }

            } while (cycle++ <= 1); // End of first DO loop

            DebugHelpPrint(r1, "r1", "User Entries");
            DebugHelpPrint(d, "d", "1st Column");
            DebugHelpPrint(r, "r", "2nd Column");
            DebugHelpPrint(r2, "r2", "3rd Column");


            // Nothing further can be derived without a pitch. Callers take false as "not enough
            // data".
            if (d[(int)ItemsEnum.CircularPitch] + d[(int)ItemsEnum.DiametralPitch] + d[(int)ItemsEnum.ModulePitch] == 0)
            {
                return false;
            }

            if (d[(int)ItemsEnum.BasePitch] == 0)
            { // CP && Pressure known
                if (d[(int)ItemsEnum.PressureAngle] > 0 && d[(int)ItemsEnum.CircularPitch] > 0)
                {
                    // For example, 0.31416 x cos 20° = 0.29521.
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]);
                }
                // PD & BD known, PA missing
                else if (d[(int)ItemsEnum.CircularPitch] > 0 && d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    // Base pitch / circular pitch = base diameter / pitch diameter, which avoids
                    // needing the pressure angle.
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.CircularPitch] * d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter];
                }
                else if (d[(int)ItemsEnum.BaseDiameter] > 0 && d[(int)ItemsEnum.NumberOfTeeth] > 0)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                }
            }

            // Calculate base diameter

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
            // End of Calculate Base Diameter

            // Copy the known values up to the base diameter into the 2nd column
            for (int i = 1; i <= (int)ItemsEnum.BaseDiameter; i++)
            {
                if (d[i] > 0)
                {
                    r[i] = d[i];
                }
            }

            // Base Tooth calculate
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularPitch] * 0.5 / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            // End Of Base Tooth calculate

            // MinorDiameter
            if (r1[(int)ItemsEnum.MinorDiameter] == 0)
            {
                // Dedendum			
                if (d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Dedendum];
                }
                // Whole Depth & Major
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.MajorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum]);
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    // With no major diameter, a full-depth major of (N + 2) / P is assumed.
                    d[(int)ItemsEnum.MinorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] + 2) * d[(int)ItemsEnum.CircularPitch] / Math.PI - 2 * d[(int)ItemsEnum.WholeDepth];
                }
            }
            //End Of MinorDiameter

            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    {
                        // These systems always report the largest tip radius that fits the tooth
                        // space.
                        setToMaxTipRadius = true;
                        // For example, hob at P = 10 with a 2.0 pitch diameter gives 2 - 2 x
                        // 1.1571 x 0.1 = 1.76858.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    }
                case (int)DepthEnum.FinePitch:
                    {
                        // Dedendum is 1.2 / P plus the fine clearance. For example, at P = 20 that
                        // is 0.06 + 0.002 = 0.062.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                        break;
                    }
                case (int)DepthEnum.AGMAStub:
                    {
                        // AGMA stub dedendum is 1 / P.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        break;
                    }
                case (int)DepthEnum.ComboStub:
                    {
                        // Uses combo_cp, not the gear's own pitch, so stub depth can follow a
                        // second pitch.
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                        break;
                    }
                case (int)DepthEnum.InvSpline30FF:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        // The fixed threshold switches the dedendum factor from 2.0 to 1.8 for
                        // coarser combo pitches. It is scaled to millimetres when metric.
                        if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                        }
                        break;
                    }
                case (int)DepthEnum.Invspline30Flat1950:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        // The English 0.002 clearance is written first, then replaced by 0.0508 mm
                        // when metric.
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                        if (metric)
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                        }
                        break;
                    }
                case (int)DepthEnum.Invspline30Flat1970:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                        break;
                    }
                case (int)DepthEnum.Invspline37PA:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.4 * combo_cp / Math.PI;
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            if (metric)
                            {
                                // The tooth is half a circular pitch plus 0.1 times CP / pi, the
                                // same in both units.
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                    }
                case (int)DepthEnum.Invspline45PA:
                    {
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
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        break;
                    }
                case (int)DepthEnum.CustomStandard:
                    {
                        // Uses a dedendum already stored in the standard column when there is one.
                        // Otherwise the depth factor from depth[7] applies.
                        if (r[(int)ItemsEnum.Dedendum] > 0)
                        {
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        }
                        else
                        {
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                    {
                        DebugHelpPrint();
                        // These values are set only when a module is known. The English branch
                        // divides by r[DiametralPitch], which must be non-zero here.
                        if (r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            if (metric)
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
                        }
                        // The wire defaults to the plain AnsiWireSize when none is stored. Unlike
                        // the general default below, this value is not scaled by CP / pi.
                        if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            r[(int)ItemsEnum.WireSize] = AnsiWireSize;
                            d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                        }
                        // Chord length for a tooth arc: PD x sin(CT / PD). Here CT / PD is half
                        // the arc's subtended angle in radians.
                        r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
                        r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);

                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                    {
                        DebugHelpPrint();
                        if (r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            if (metric)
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
                        }
                        if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            r[(int)ItemsEnum.WireSize] = AnsiWireSize;
                            d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
                        r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);

                        break;

                    }
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                    {
                        DebugHelpPrint();
                        if (r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            if (metric)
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
                        }
                        if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            r[(int)ItemsEnum.WireSize] = AnsiWireSize;
                            d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
                        r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);

                        break;


                    }
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    {
                        DebugHelpPrint();
                        if (r[3] > 0)
                        {
                            if (metric)
                            {
                                r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.ModulePitch];
                                r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.ModulePitch];
                                r[(int)ItemsEnum.WholeDepth] = 1 * r[(int)ItemsEnum.ModulePitch];
                            }
                            else
                            {
                                r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.DiametralPitch];
                                r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.DiametralPitch];
                                r[(int)ItemsEnum.WholeDepth] = 1 / r[(int)ItemsEnum.DiametralPitch];
                            }
                        }
                        if (r[(int)ItemsEnum.WireSize] == 0 && r[(int)ItemsEnum.ModulePitch] > 0)
                        {
                            r[(int)ItemsEnum.WireSize] = AnsiWireSize;
                            d[(int)ItemsEnum.WireSize] = r[(int)ItemsEnum.WireSize];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
                        r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);

                        break;

                    }
            }

            // A derived or entered minor diameter takes precedence. The standard value fills in
            // only when the working column is still zero.
            if (d[(int)ItemsEnum.MinorDiameter] == 0) { d[(int)ItemsEnum.MinorDiameter] = r[9]; }

            // End of MinorDiameter	

            // Major Diameter	

            if (r1[(int)ItemsEnum.MajorDiameter] == 0)
            {
                if (r1[(int)ItemsEnum.Addendum] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r1[(int)ItemsEnum.Addendum];
                    // An entered addendum is used once to set the major diameter and is then
                    // treated as a major diameter entry, which the clearing steps below depend on.
                    r1[(int)ItemsEnum.Addendum] = 0;
                    r1[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MajorDiameter];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && r1[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.MinorDiameter] + 2 * d[(int)ItemsEnum.WholeDepth];
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * (d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum]);
                }
            }

            // Sets the standard major diameter for the chosen depth system.
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                case (int)DepthEnum.FinePitch:
                    {
                        // Full-depth major = (N + 2) / P. For example, 20 teeth at P = 10 gives
                        // 2.2.
                        r[10] = (d[(int)ItemsEnum.NumberOfTeeth] + 2) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        break;
                    }
                case (int)DepthEnum.AGMAStub:
                    {
                        // AGMA stub major = PD + 1.6 / P. For example, 2.0 + 0.16 = 2.16 at P =
                        // 10.
                        r[10] = d[(int)ItemsEnum.PitchDiameter] + 1.6 * (d[(int)ItemsEnum.CircularPitch] / Math.PI);
                        break;
                    }
                case (int)DepthEnum.ComboStub:
                    {
                        r[10] = d[(int)ItemsEnum.PitchDiameter] + 2 * combo_cp / Math.PI;
                        break;
                    }
                case (int)DepthEnum.InvSpline30FF:
                case (int)DepthEnum.Invspline30Flat1950:
                case (int)DepthEnum.Invspline30Flat1970:
                case (int)DepthEnum.Invspline37PA:
                case (int)DepthEnum.Invspline45PA:
                    {
                        // Spline diameters come from the addendum (12) and dedendum (13) set in
                        // the first switch: minor = PD - 2 x dedendum and major = PD + 2 x
                        // addendum.
                        r[9] = d[6] - 2 * r[13];
                        r[10] = d[6] + 2 * r[12];
                        if (d[(int)ItemsEnum.MinorDiameter] <= 0)
                        {
                            d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
                        }
                        break;
                    }
                case (int)DepthEnum.CustomStandard:
                    {
                        if (r[(int)ItemsEnum.Addendum] > 0)
                        {
                            // Reads the pitch diameter from the r column, which the copy loop
                            // above filled from d.
                            r[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        }
                        else
                        {
                            r[(int)ItemsEnum.MajorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] + 2) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        }
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    {
                        r[9] = d[6] - 2 * r[13];
                        r[10] = d[6] + 2 * r[12];
                        if (d[(int)ItemsEnum.MinorDiameter] <= 0)
                        {
                            d[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
                        }

                        break;
                    }
            }

            if (d[(int)ItemsEnum.MajorDiameter] == 0) { d[(int)ItemsEnum.MajorDiameter] = r[(int)ItemsEnum.MajorDiameter]; }

            // End of Major Diameter		

            if (r1[(int)ItemsEnum.MinorDiameter] > 0 && r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                r1[(int)ItemsEnum.WholeDepth] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
                r1[(int)ItemsEnum.Dedendum] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.Addendum] = 0;
                d[(int)ItemsEnum.Dedendum] = 0;
            }
            // An entered major diameter overrides an entered addendum.
            if (r1[(int)ItemsEnum.MajorDiameter] > 0)
            {
                d[(int)ItemsEnum.Addendum] = 0;
                r1[(int)ItemsEnum.Addendum] = 0;
            }

            // An entered minor diameter overrides an entered dedendum.
            if (r1[(int)ItemsEnum.MinorDiameter] > 0)
            {
                d[(int)ItemsEnum.Dedendum] = 0;
                r1[(int)ItemsEnum.Dedendum] = 0;
            }

            // Addendum plus dedendum fixes the whole depth, so an entered whole depth is dropped.
            if (r1[(int)ItemsEnum.Addendum] > 0 && r1[(int)ItemsEnum.Dedendum] > 0)
            {
                r1[(int)ItemsEnum.WholeDepth] = 0;
                d[(int)ItemsEnum.WholeDepth] = 0;
            }

            if (r1[(int)ItemsEnum.WholeDepth] == 0)
            {
                if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.MinorDiameter] > 0)
                {
                    // For example, (2.2 - 1.76858) / 2 = 0.21571 for a hob at P = 10.
                    d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.Dedendum];
                }
            }

            // Whole Depth
            r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
            // A standard value is used only when nothing could be derived from the entries.
            if (d[(int)ItemsEnum.WholeDepth] == 0) d[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth];

            //addendum
            if (r1[(int)ItemsEnum.Addendum] == 0)
            {
                if (d[(int)ItemsEnum.MajorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.WholeDepth] > 0 && d[(int)ItemsEnum.Dedendum] > 0)
                {
                    d[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Dedendum];
                }
            }

            r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.PitchDiameter]) / 2;
            if (d[(int)ItemsEnum.Addendum] == 0) d[(int)ItemsEnum.Addendum] = r[(int)ItemsEnum.Addendum];

            //Dedendum
            if (r1[(int)ItemsEnum.Dedendum] == 0)
            {
                if (d[(int)ItemsEnum.MinorDiameter] > 0 && d[(int)ItemsEnum.PitchDiameter] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                else if (d[(int)ItemsEnum.Addendum] > 0 && d[(int)ItemsEnum.WholeDepth] > 0)
                {
                    d[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.WholeDepth] - d[(int)ItemsEnum.Addendum];
                }
            }

            r[(int)ItemsEnum.Dedendum] = (r[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
            if (d[(int)ItemsEnum.Dedendum] == 0) d[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum];

            // Revised depths when the user entered depth values
            if (r1[(int)ItemsEnum.MinorDiameter] + r1[(int)ItemsEnum.MajorDiameter] + r1[(int)ItemsEnum.WholeDepth] + r1[(int)ItemsEnum.Addendum] + r1[(int)ItemsEnum.Dedendum] > 0)
            {
                r2[(int)ItemsEnum.WholeDepth] = 0; //Initialized
                // Reuses the mowdiam variable as a depth here, not as a measurement over wires.
                mowdiam = (d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                if ((Math.Abs(mowdiam - r[(int)ItemsEnum.WholeDepth])) > tolerance || (Math.Abs(mowdiam - d[(int)ItemsEnum.WholeDepth])) > tolerance)
                {
                    r2[(int)ItemsEnum.WholeDepth] = mowdiam; // New Whole Depth
                    r2[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * r2[(int)ItemsEnum.WholeDepth];
                    r2[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
                }
            }

            // Clears the third-column dedendum when the major diameter is below the pitch
            // diameter, or when dedendum exceeds whole depth, so no impossible value is shown.
            if (d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter] || r2[(int)ItemsEnum.Dedendum] > r2[(int)ItemsEnum.WholeDepth]) { r2[13] = 0; } //Bypass Mow issue
            if (r1[(int)ItemsEnum.WireSize] == 0)
            {
                // The default wire size scales with 1 / P: 1.92 / P for every system from
                // InvSpline30FF onward, and 1.728 / P otherwise. For example, 1.728 / 10 = 0.1728.
                if (dep_sys >= (int)DepthEnum.InvSpline30FF)
                {
                    d[(int)ItemsEnum.WireSize] = AnsiWireSize * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                else
                { d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI; }
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            if (r1[(int)ItemsEnum.WireSize] > 0)
            {
                // An entered wire size always replaces the default.
                d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];// 'User entered wire size - Units
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }
            // A wire size entry of -1 means "optimal". The resolved size is written back into r1,
            // so the next run treats it as an ordinary entry.
            if (r1[(int)ItemsEnum.WireSize] == -1) // 'Optimal 
            {
                if (d[(int)ItemsEnum.CircularTooth] == 0)
                {
                    // With no tooth thickness, the space width is taken as half the circular
                    // pitch.
                    mowdiam = d[(int)ItemsEnum.CircularPitch] / 2;
                }
                else
                {
                    mowdiam = d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularTooth];
                }
                r1[(int)ItemsEnum.WireSize] = ExternalSpurMath.opt_pin(mowdiam, d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter]);
                d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];
            }

            // A span measurement needs both the measurement and a tooth count. The resulting tooth
            // thickness becomes an entry.
            if (r1[(int)ItemsEnum.SpanMeasure] > 0 && r1[(int)ItemsEnum.SpanTeeth] > 0)
            {
                r1[(int)ItemsEnum.CircularTooth] = ExternalSpurMath.span2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r1[(int)ItemsEnum.SpanMeasure], (int)r1[(int)ItemsEnum.SpanTeeth]);
                d[(int)ItemsEnum.CircularTooth] = r1[(int)ItemsEnum.CircularTooth];
            }

            // Outside a custom standard, the standard tooth is always half the circular pitch.
            // Only a custom standard keeps its own stored tooth thickness.
            if (r[(int)ItemsEnum.CircularTooth] == 0 || dep_sys != (int)DepthEnum.CustomStandard)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }

            // A custom standard's tooth thickness is used as the working value.
            if (r[(int)ItemsEnum.CircularTooth] > 0 && dep_sys == (int)DepthEnum.CustomStandard)
            {
                d[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.CircularTooth];
            }

            // These spline systems have a thicker standard tooth. An entered thickness still wins
            // over it.
            if (dep_sys == (int)DepthEnum.Invspline37PA)
            {
                if (metric)
                {
                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                else
                {
                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                d[(int)ItemsEnum.CircularTooth] = r1[(int)ItemsEnum.CircularTooth] > 0 ? r1[(int)ItemsEnum.CircularTooth] : r[(int)ItemsEnum.CircularTooth];
            }
            if (dep_sys == (int)DepthEnum.Invspline45PA)
            {
                if (metric)
                {
                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                else
                {
                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                }
                d[(int)ItemsEnum.CircularTooth] = r1[(int)ItemsEnum.CircularTooth] > 0 ? r1[(int)ItemsEnum.CircularTooth] : r[(int)ItemsEnum.CircularTooth];
            }

            //particular conditions
            // Use land at major to calculate CT
            if (d[(int)ItemsEnum.ChordalTooth] + d[(int)ItemsEnum.CircularTooth] + d[(int)ItemsEnum.MeasureOverWires] == 0 && d[(int)ItemsEnum.LandAtMajor] > 0)
            {
                // Converts the land chord back to an arc on the major circle: major x asin(land /
                // major).
                mowdiam = d[(int)ItemsEnum.MajorDiameter] * Math.Asin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] * (mowdiam / d[(int)ItemsEnum.MajorDiameter] + GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) - GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }
            if (d[(int)ItemsEnum.ChordalTooth] > 0 && d[(int)ItemsEnum.MeasureOverWires] + d[(int)ItemsEnum.CircularTooth] == 0)
            {
                // Inverts chord = PD x sin(CT / PD).
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Asin(d[(int)ItemsEnum.ChordalTooth] / d[(int)ItemsEnum.PitchDiameter]);
            }
            //'Prepare Teeth
            if (d[(int)ItemsEnum.MeasureOverWires] > 0)
            {
                d[(int)ItemsEnum.CircularTooth] = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                d[(int)ItemsEnum.ChordalTooth] = Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                d[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
            }

            // With no wire measurement, tooth thickness defaults to half the circular pitch. Land,
            // chord and measurement over wires are then derived from it.
            if (d[(int)ItemsEnum.MeasureOverWires] == (double)0)
            {
                if (d[(int)ItemsEnum.CircularTooth] + d[(int)ItemsEnum.LandAtMajor] == 0)
                {
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                }
                if (d[(int)ItemsEnum.CircularTooth] > 0)
                {
                    // Arc thickness at the major circle comes from the involute: major x (CT / PD
                    // + inv(PA) - inv(major pressure angle)). The next line turns that arc into a
                    // chord.
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * (180 / Math.PI)) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                    d[(int)ItemsEnum.ChordalTooth] = Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                    d[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                }
            }

            //'Apply Prepared Teeth, add to 2nd
            r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
            if (d[(int)ItemsEnum.ChordalTooth] == 0)
            {
                d[(int)ItemsEnum.ChordalTooth] = r1[(int)ItemsEnum.ChordalTooth] > 0 ? r1[(int)ItemsEnum.ChordalTooth] : r[(int)ItemsEnum.ChordalTooth];
            }
            double circulartooth = 0;
            circulartooth = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            // When the wire contact lies above the base circle, the land comes from the wire
            // measurement. Otherwise it comes from the involute relation.
            if (circulartooth > d[(int)ItemsEnum.BaseDiameter])
            {
                r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
            }
            else
            {
                r[(int)ItemsEnum.LandAtMajor] = r[(int)ItemsEnum.MajorDiameter] * (r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / r[(int)ItemsEnum.MajorDiameter]) * (180 / Math.PI)) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                r[(int)ItemsEnum.LandAtMajor] = r[(int)ItemsEnum.MajorDiameter] * Math.Sin(r[(int)ItemsEnum.LandAtMajor] / r[(int)ItemsEnum.MajorDiameter]);
            }
            // Only the hob, shaper and full fillet systems set this flag in entrcalc.
            if (setToMaxTipRadius)
            {
                tip_rad = GetMaxTiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
            }
            base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            // A tooth thinner than standard needs a deeper cut. The extra dedendum is half the
            // thickness difference divided by tan(PA). For example, 0.002 thinner at 20° gives
            // 0.002 x 0.5 / 0.36397 = 0.00275.
            if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance)
            {
                mowdiam = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * 0.5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] + mowdiam;
                r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.PitchDiameter] - 2 * r2[13];
                r2[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;

            }
            return true;
        }

        private double AnsiDefaultWireSize(int ansiDepth)
        {
            double ansiWireSize = AnsiWireSize;
            switch (ansiDepth)
            {
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    ansiWireSize = AnsiWireSize;
                    break;
            }
            return ansiWireSize;
        }

        private void DebugHelpPrint()
        {
            string s = "User Entries..." + Environment.NewLine + " r1[";
            StringBuilder sbr1 = new StringBuilder();
            sbr1.Append(s);
            string sr1 = string.Empty;
            foreach (var val in r1)
            {
                sr1 += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sbr1.Append(sr1.Substring(0, sr1.Length - 2) + "]");

            sbr1 = new StringBuilder();
            s = "1st Column..." + Environment.NewLine + " d[";
            sbr1.Append(s);
            sr1 = string.Empty;
            foreach (var val in d)
            {
                sr1 += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sbr1.Append(sr1.Substring(0, sr1.Length - 2) + "]");

            sbr1 = new StringBuilder();
            s = "2nd Column..." + Environment.NewLine + " r[";
            sbr1.Append(s);
            sr1 = string.Empty;
            foreach (var val in r)
            {
                sr1 += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sbr1.Append(sr1.Substring(0, sr1.Length - 2) + "]");

            sbr1 = new StringBuilder();
            s = "3rd Column..." + Environment.NewLine + " r2[";
            sbr1.Append(s);
            sr1 = string.Empty;
            foreach (var val in r2)
            {
                sr1 += string.Join(" {0} ", val.ToString("0.######") + ", ");
            }
            sbr1.Append(sr1.Substring(0, sr1.Length - 2) + "]");
        }
        /// <summary>
        /// Formats one column into text. The result is held only in the local builder.
        /// </summary>
        private void DebugHelpPrint(double[] column, string variableName, string columnTitle)
        {
            string s = columnTitle + "..." + Environment.NewLine + "  " + variableName + "[";
            StringBuilder sbr1 = new StringBuilder();
            sbr1.Append(s);
            string sr1 = string.Empty;
            foreach (var val in column)
            {
                sr1 += string.Join(" {0} ", val.ToString() + ", ");
            }
            sbr1.Append(sr1.Substring(0, sr1.Length - 2) + "]");
        }

        /// <summary>
        /// change calculations
        /// </summary>
        /// <param name="item_chg">Which Item changed [see item array]</param>
        public void chg_calc(int item_chg)
        {

            double diffo;
            double contact;
            bool change = false;
            bool sh_change = false;
            if (metric) { fine = 0.0508; } else { fine = .002; } // Fine pitch

            if (item_chg == (int)ItemsEnum.PressureAngle)
            {
                // A pressure angle of 90° or more has no cosine to divide by. The -1 marks the
                // entry invalid.
                if (d[(int)ItemsEnum.PressureAngle] >= 90) { d[(int)ItemsEnum.PressureAngle] = -1; return; }
                // Base pitch is held fixed, so a new pressure angle changes the circular pitch.
                // The edit then continues as a circular pitch change.
                d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.BasePitch] / GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]); item_chg = (int)ItemsEnum.CircularPitch;
            }

            if (item_chg == (int)ItemsEnum.PitchDiameter)
            {
                // Pitch diameter must exceed base diameter, or no real pressure angle exists.
                if (d[(int)ItemsEnum.PitchDiameter] > d[(int)ItemsEnum.BaseDiameter])
                {
                    // Tooth count is held fixed, so a new pitch diameter becomes a new circular
                    // pitch.
                    d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.PitchDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth]; item_chg = (int)ItemsEnum.CircularPitch;
                }
                else
                {
                    d[(int)ItemsEnum.PitchDiameter] = -1; r1[(int)ItemsEnum.PitchDiameter] = 0; return;
                }
            }

            if (item_chg == (int)ItemsEnum.CircularPitch)
            {
                // Diametral pitch stays per inch in metric. The second line converts it from a
                // millimetre pitch.
                d[(int)ItemsEnum.DiametralPitch] = Math.PI / d[(int)ItemsEnum.CircularPitch];
                if (metric) { d[(int)ItemsEnum.DiametralPitch] = d[(int)ItemsEnum.DiametralPitch] * 25.4; }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
                // In metric, the module is recomputed directly from the pitch instead of through
                // 25.4 / P.
                if (metric) { d[(int)ItemsEnum.ModulePitch] = d[(int)ItemsEnum.CircularPitch] / Math.PI; }
            }

            if (item_chg == (int)ItemsEnum.DiametralPitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI / d[(int)ItemsEnum.DiametralPitch];
                if (metric) { d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * 25.4; }
                d[(int)ItemsEnum.ModulePitch] = 25.4 / d[(int)ItemsEnum.DiametralPitch];
            }
            if (item_chg == (int)ItemsEnum.ModulePitch)
            {
                d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch] / 25.4;
                if (metric) { d[(int)ItemsEnum.CircularPitch] = Math.PI * d[(int)ItemsEnum.ModulePitch]; }
                d[(int)ItemsEnum.DiametralPitch] = 25.4 / d[(int)ItemsEnum.ModulePitch];
            }

            // Applies to the three pitch items and pressure angle (items 1 to 4).
            if (item_chg < (int)ItemsEnum.NumberOfTeeth)
            {
                // Base pitch is fixed by the existing gear, so a circular pitch below it is
                // impossible. The edited item is marked -1 and the other pitch forms are restored
                // from the standard column.
                if (d[(int)ItemsEnum.CircularPitch] < d[(int)ItemsEnum.BasePitch])
                {
                    d[item_chg] = -1;
                    r1[item_chg] = 0;
                    for (int i = 1; i <= 3; i++)
                    {
                        if (i != item_chg)
                        {
                            d[i] = r[i];
                        }
                    }
                    return;
                }
                // Pressure angle follows from the fixed base pitch, unless the pressure angle
                // itself was edited.
                if (item_chg != (int)ItemsEnum.PressureAngle)
                {
                    d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BasePitch] / d[(int)ItemsEnum.CircularPitch]) * 180 / Math.PI;
                }
                d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.NumberOfTeeth] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                change = true;
            }
            // After a pitch, pressure angle or pitch diameter edit, the other entries in items 1
            // to 6 are cleared, except tooth count, so they cannot contradict the edited value.
            if (item_chg != (int)ItemsEnum.NumberOfTeeth && item_chg < (int)ItemsEnum.BasePitch)
            {
                for (int i = 1; i < 7; i++)
                {
                    if (i != item_chg && i != (int)ItemsEnum.NumberOfTeeth)
                    {
                        r1[i] = 0;
                    }
                }
            }

            if (item_chg == (int)ItemsEnum.BasePitch || item_chg == (int)ItemsEnum.BaseDiameter)
            {
                // Base pitch cannot exceed circular pitch. The entry is zeroed instead of marked
                // -1.
                if (item_chg == (int)ItemsEnum.BasePitch && d[(int)ItemsEnum.BasePitch] > d[(int)ItemsEnum.CircularPitch])
                {
                    r1[(int)ItemsEnum.BasePitch] = 0;
                    d[(int)ItemsEnum.BasePitch] = 0;
                    return;
                }
                // Base diameter cannot exceed pitch diameter.
                if (item_chg == (int)ItemsEnum.BaseDiameter && d[(int)ItemsEnum.BaseDiameter] > d[(int)ItemsEnum.PitchDiameter])
                {
                    d[(int)ItemsEnum.BaseDiameter] = 0;
                    r1[(int)ItemsEnum.BaseDiameter] = 0;
                    return;
                }
                if (item_chg == (int)ItemsEnum.BasePitch)
                {
                    d[(int)ItemsEnum.BaseDiameter] = d[(int)ItemsEnum.BasePitch] * d[(int)ItemsEnum.NumberOfTeeth] / Math.PI;
                }

                if (item_chg == (int)ItemsEnum.BaseDiameter)
                {
                    d[(int)ItemsEnum.BasePitch] = d[(int)ItemsEnum.BaseDiameter] * Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
                }

                // Pitch stays fixed, so a base change moves the pressure angle. It is stored as an
                // entry.
                d[(int)ItemsEnum.PressureAngle] = Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.PitchDiameter]) * 180 / Math.PI;
                r1[(int)ItemsEnum.PressureAngle] = d[(int)ItemsEnum.PressureAngle];
                sh_change = true;
            }
            // Update 2nd column
            if (item_chg < (int)ItemsEnum.MinorDiameter)
            {
                for (int i = 1; i <= 8; i++)
                {
                    r[i] = d[i];
                }
            }

            // Standard depths are rebuilt only when pitch or base geometry changed.
            if (change || sh_change)
            {
                switch (dep_sys)
                {
                    case (int)DepthEnum.InvSpline30FF:
                        {
                            r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                            if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                            {
                                r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                            }
                            else
                            {
                                r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                            }
                            break;
                        }
                    case (int)DepthEnum.Invspline30Flat1950:
                        {
                            r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                            r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                            if (metric)
                            {
                                r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                            }
                            break;
                        }
                    case (int)DepthEnum.Invspline30Flat1970:
                        {
                            r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                            r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                            break;
                        }
                    case (int)DepthEnum.Invspline37PA:
                        {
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
                                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                                }
                            }
                            break;
                        }
                    case (int)DepthEnum.Invspline45PA:
                        {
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
                                    r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                                }
                            }
                            break;
                        }
                }

                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                        {
                            r[9] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        }
                    case (int)DepthEnum.FinePitch:
                        {
                            r[9] = d[(int)ItemsEnum.PitchDiameter] - 2 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                            break;

                        }
                    case (int)DepthEnum.AGMAStub:
                        {
                            r[9] = d[(int)ItemsEnum.PitchDiameter] - 2 * (d[(int)ItemsEnum.CircularPitch] / Math.PI);
                            break;
                        }
                    case (int)DepthEnum.ComboStub:
                    case (int)DepthEnum.InvSpline30FF:
                    case (int)DepthEnum.Invspline30Flat1950:
                    case (int)DepthEnum.Invspline30Flat1970:
                    case (int)DepthEnum.Invspline37PA:
                    case (int)DepthEnum.Invspline45PA:
                        {
                            r[9] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                            break;
                        }
                    case (int)DepthEnum.ShaperExact:
                        {
                            // The shaper-exact minor comes from the shaper's major diameter (slot
                            // 2) and the center distance built from its tooth count (slot 1).
                            r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[2] - shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI);
                            break;
                        }
                }

                switch (dep_sys)
                {
                    case (int)DepthEnum.Hob:
                    case (int)DepthEnum.Shaper:
                    case (int)DepthEnum.FullFillet:
                    case (int)DepthEnum.FinePitch:
                        {
                            r[(int)ItemsEnum.MajorDiameter] = (d[(int)ItemsEnum.NumberOfTeeth] + 2) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        }
                    case (int)DepthEnum.AGMAStub:
                        {
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 1.6 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            break;
                        }
                    case (int)DepthEnum.ComboStub:
                    case (int)DepthEnum.InvSpline30FF:
                    case (int)DepthEnum.Invspline30Flat1950:
                    case (int)DepthEnum.Invspline30Flat1970:
                    case (int)DepthEnum.Invspline37PA:
                    case (int)DepthEnum.Invspline45PA:
                        {
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * combo_cp / Math.PI;
                            break;

                        }
                    case (int)DepthEnum.ShaperExact:
                        {
                            r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + (shap_dat[1] * d[(int)ItemsEnum.CircularPitch] / Math.PI - shap_dat[3]);
                            break;
                        }
                }

                // After a pitch change, standard depths are taken from the new standard diameters.
                if (change)
                {
                    r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                    r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                    r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                }
                if (sh_change)
                {
                    base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                }
            }

            // An edited minor diameter is kept, and dedendum and whole depth follow it.
            if (item_chg == (int)ItemsEnum.MinorDiameter || change)
            {
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
            }
            if (item_chg == (int)ItemsEnum.MajorDiameter || change)
            {
                d[(int)ItemsEnum.Addendum] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) * 0.5;
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                // The land is recomputed only for a direct major diameter edit. A pitch change
                // recomputes it later.
                if (!change)
                {
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                }
            }
            // Major diameter is kept, and the minor diameter moves with the whole depth.
            if (item_chg == (int)ItemsEnum.WholeDepth)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.MajorDiameter] - 2 * d[(int)ItemsEnum.WholeDepth];
                d[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
            }
            if (item_chg == (int)ItemsEnum.Addendum)
            {
                d[(int)ItemsEnum.MajorDiameter] = 2 * d[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.PitchDiameter];
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
                d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
            }
            if (item_chg == (int)ItemsEnum.Dedendum)
            {
                d[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * d[(int)ItemsEnum.Dedendum];
                d[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.MinorDiameter]) * 0.5;
            }
            // For depth edits (items 9 to 13), each standard value differing from the working one
            // is shown in the third column.
            if (item_chg > (int)ItemsEnum.BaseDiameter && item_chg < (int)ItemsEnum.LandAtMajor)
            {
                if (r[(int)ItemsEnum.MinorDiameter] != d[(int)ItemsEnum.MinorDiameter]) { r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter]; }
                if (r[(int)ItemsEnum.WholeDepth] != d[(int)ItemsEnum.WholeDepth]) { r2[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth]; }
                if (r[(int)ItemsEnum.Dedendum] != d[(int)ItemsEnum.Dedendum]) { r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum]; }
            }
            if (item_chg == (int)ItemsEnum.LandAtMajor)
            {
                // The land is turned into a measurement over wires. The wire route is used only
                // when its contact point lies above the base circle, otherwise the involute
                // inverse below is used.
                d[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.land2mow(d[(int)ItemsEnum.LandAtMajor], d[(int)ItemsEnum.MajorDiameter], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.WireSize], d[(int)ItemsEnum.BaseDiameter]);
                contact = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                if (d[(int)ItemsEnum.MeasureOverWires] > 0 && contact > d[(int)ItemsEnum.BaseDiameter])
                {
                    d[(int)ItemsEnum.CircularTooth] = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    contact = d[(int)ItemsEnum.MajorDiameter] * Math.Asin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] * (contact / d[(int)ItemsEnum.MajorDiameter] + GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) - GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                }
                d[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
            }
            if (item_chg == (int)ItemsEnum.ChordalTooth)
            {
                d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Asin(d[(int)ItemsEnum.ChordalTooth] / d[(int)ItemsEnum.PitchDiameter]);
                d[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                if (d[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    d[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[8] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                }
                // A chordal entry supersedes earlier circular tooth and wire entries.
                r1[(int)ItemsEnum.CircularTooth] = 0;
                r1[(int)ItemsEnum.MeasureOverWires] = 0;
            }
            if (item_chg == (int)ItemsEnum.CircularTooth)
            {
                d[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                d[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                if (d[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    d[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                }
                r1[(int)ItemsEnum.MeasureOverWires] = 0;
                r1[(int)ItemsEnum.ChordalTooth] = 0;
            }
            if (item_chg == (int)ItemsEnum.MeasureOverWires)
            {
                d[(int)ItemsEnum.CircularTooth] = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                d[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                d[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                r1[(int)ItemsEnum.CircularTooth] = 0;
                r1[(int)ItemsEnum.ChordalTooth] = 0;
            }

            // Covers items 14 to 17, the tooth thickness measures.
            if (item_chg > (int)ItemsEnum.Dedendum && item_chg < (int)ItemsEnum.WireSize && d[(int)ItemsEnum.CircularTooth] > 0)
            {
                base_tuth = d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
            }

            // Shaper exact fills the third column from the shaper solution instead.
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                r2[(int)ItemsEnum.WholeDepth] = 0;
                diffo = (d[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                if ((Math.Abs(diffo - r[(int)ItemsEnum.WholeDepth]) > tolerance) || (Math.Abs(diffo - d[(int)ItemsEnum.WholeDepth]) > tolerance))
                {
                    r2[(int)ItemsEnum.WholeDepth] = diffo;
                }
                // Clears the third-column whole depth when it equals the working value and is
                // below standard.
                if (diffo == d[(int)ItemsEnum.WholeDepth] && diffo < r[(int)ItemsEnum.WholeDepth]) { r2[(int)ItemsEnum.WholeDepth] = 0; } //Bypass Mow issue
                r2[(int)ItemsEnum.Dedendum] = 0;
                r2[(int)ItemsEnum.MinorDiameter] = 0;
                if (Math.Abs(r[(int)ItemsEnum.MinorDiameter] - d[(int)ItemsEnum.MinorDiameter]) > tolerance) { r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter]; }
                if (Math.Abs(r[(int)ItemsEnum.Dedendum] - d[(int)ItemsEnum.Dedendum]) > tolerance) { r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum]; }
            }

            if (change && d[(int)ItemsEnum.PressureAngle] > 0)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    // For shaper exact, the standard tooth is the circular pitch less the shaper's
                    // circular tooth (slot 7).
                    r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] - shap_dat[7];
                }
                r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
                r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                if (r[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    r[(int)ItemsEnum.LandAtMajor] = r[(int)ItemsEnum.MajorDiameter] * (r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / r[(int)ItemsEnum.MajorDiameter]) * 180 / Math.PI) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    r[(int)ItemsEnum.LandAtMajor] = r[(int)ItemsEnum.MajorDiameter] * Math.Sin(r[(int)ItemsEnum.LandAtMajor] / r[(int)ItemsEnum.MajorDiameter]);
                }
                if (d[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    d[(int)ItemsEnum.CircularTooth] = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    // Keeps the same base tooth thickness after a pitch change and converts it
                    // back to a tooth at the new pitch diameter.
                    d[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.PitchDiameter] * (base_tuth / d[(int)ItemsEnum.BaseDiameter] - GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                }
                d[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
            }
            if (dep_sys == (int)DepthEnum.ShaperExact && d[(int)ItemsEnum.PressureAngle] > 0)
            {
                if (!change)
                {
                    // Skipped after a pitch change, so the solution stored from the earlier shaper
                    // run is reused.
                    fig_shap(this.ShaperData, ref r2[(int)ItemsEnum.MinorDiameter]);
                }
                r2[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
                r2[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
            }

            // A dedendum (13) larger than whole depth (11) is dropped from the third column.
            if (r2[13] > r2[11])
            {
                r2[13] = 0;
            }

            diffo = 0;
            // The same deeper-cut rule as in entrcalc. The literal 8 is ShaperExact.
            if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance && dep_sys != 8)
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                {
                    diffo = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * .5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                }

                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] + diffo;
                r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.PitchDiameter] - 2 * r2[(int)ItemsEnum.Dedendum];
                r2[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
            }

            if (item_chg == (int)ItemsEnum.WireSize)
            {
                if (r1[(int)ItemsEnum.WireSize] == 0)
                {
                    if (dep_sys < (int)DepthEnum.InvSpline30FF)
                    {
                        d[(int)ItemsEnum.WireSize] = 1.728 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                    else
                    {
                        d[(int)ItemsEnum.WireSize] = AnsiWireSize * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                    }
                }

                // The -1 value requests the optimal wire for the current space width.
                if (r1[(int)ItemsEnum.WireSize] == -1)
                {
                    d[(int)ItemsEnum.WireSize] = ExternalSpurMath.opt_pin(d[(int)ItemsEnum.CircularPitch] - d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.BaseDiameter]);
                }
                if (r1[(int)ItemsEnum.WireSize] > 0)
                {
                    d[(int)ItemsEnum.WireSize] = r1[(int)ItemsEnum.WireSize];
                }

                r[(int)ItemsEnum.WireSize] = d[(int)ItemsEnum.WireSize];

                // The wire entry is consumed, and a stale wire measurement is cleared, because it
                // no longer matches the new wire.
                r1[(int)ItemsEnum.WireSize] = 0;
                r1[(int)ItemsEnum.MeasureOverWires] = 0;

                r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
                if (r[(int)ItemsEnum.LandAtMajor] <= 0 && r[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
            }

            if (item_chg == (int)ItemsEnum.WireSize || sh_change)
            {
                d[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
                if (d[(int)ItemsEnum.LandAtMajor] <= 0 && d[(int)ItemsEnum.MeasureOverWires] > 0)
                {
                    d[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
                }
                else
                {
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] - GearMath.Involute(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / d[(int)ItemsEnum.MajorDiameter]) * (180 / Math.PI)) + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]));
                    d[(int)ItemsEnum.LandAtMajor] = d[(int)ItemsEnum.MajorDiameter] * Math.Sin(d[(int)ItemsEnum.LandAtMajor] / d[(int)ItemsEnum.MajorDiameter]);
                }
            }
            return;
        }





        /// <summary>
        /// Rebuilds the standard column and tip radius after the depth system changes. It clears
        /// the third column first, so only differences found under the new system appear.
        /// </summary>
        public void ChangeDepth()
        {
            double diffo;
            int i;

            for (i = 0; i < 19; i++)
            {
                r2[i] = 0;
            }
            // Only a custom standard keeps a tip radius the user set.
            if (dep_sys != (int)DepthEnum.CustomStandard)
            {
                tip_rad = 0;
            }
            switch (dep_sys)
            {
                case (int)DepthEnum.Hob:
                case (int)DepthEnum.Shaper:
                case (int)DepthEnum.FullFillet:
                    {
                        // For example, hob at P = 10: whole depth 0.21571, addendum 0.1, dedendum
                        // 0.11571.
                        r[(int)ItemsEnum.WholeDepth] = depth[dep_sys] * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.Dedendum] = (depth[dep_sys] - 1) * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        if (dep_sys == (int)DepthEnum.FullFillet)
                        {
                            tip_rad = GetMaxTiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        }
                        break;
                    }
                case (int)DepthEnum.FinePitch:
                    {
                        if (metric)
                        {
                            fine = 0.0508;
                        }
                        else
                        {
                            fine = .002;
                        }
                        r[(int)ItemsEnum.Addendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (1.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI + fine);
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.MajorDiameter] = 2 * r[(int)ItemsEnum.Addendum] + d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        break;
                    }
                case (int)DepthEnum.AGMAStub:
                    {
                        r[(int)ItemsEnum.WholeDepth] = 1.8 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.Addendum] = 0.8 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        // Uses the standard-column pitch diameter, which must already be filled by
                        // a prior entrcalc or chg_calc.
                        r[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        break;
                    }
                case (int)DepthEnum.ComboStub:
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * (depth[dep_sys] - 1) * combo_cp / Math.PI;
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * combo_cp / Math.PI;
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        break;
                    }
                case (int)DepthEnum.ShaperExact:
                    {
                        // fig_shap writes the shaper-generated minor diameter into
                        // r2[MinorDiameter] and fills shap_dat.
                        fig_shap(shaperData, ref r2[9]);  //r2[MinorDiameter] receives the minor diameter
                        // Despite its name, this is the center distance term: shaper teeth x CP /
                        // pi.
                        double space = shaperData.Teeth * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - (shap_dat[2] - space);
                        r[(int)ItemsEnum.MajorDiameter] = space - this.ShaperData.Minor + d[(int)ItemsEnum.PitchDiameter];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        r[(int)ItemsEnum.Addendum] = (r[(int)ItemsEnum.MajorDiameter] - d[(int)ItemsEnum.PitchDiameter]) / 2;
                        r[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        // The third column shows the shaper depth only when it differs from the
                        // standard minor diameter.
                        if (Math.Abs(r2[(int)ItemsEnum.MinorDiameter] - r[(int)ItemsEnum.MinorDiameter]) > tolerance)
                        {
                            r2[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
                            r2[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
                        }
                        r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] - shap_dat[7];
                        break;
                    }
                case (int)DepthEnum.CustomStandard:
                    {
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        if (setToMaxTipRadius)
                        {
                            double circularPitch = d[(int)ItemsEnum.CircularPitch];
                            double circularTooth = r[(int)ItemsEnum.CircularTooth];
                            double pitchDiameter = d[(int)ItemsEnum.PitchDiameter];
                            double minorDiameter = r[(int)ItemsEnum.MinorDiameter];
                            double pressureAngle = d[(int)ItemsEnum.PressureAngle];
                            // The English path converts to millimetres, computes, and converts
                            // back. It does not round and does not clear setToMaxTipRadius.
                            if (!metric)
                            {
                                circularPitch *= 25.4;
                                circularTooth *= 25.4;
                                pitchDiameter *= 25.4;
                                minorDiameter *= 25.4;
                                tip_rad = GetMaxTiprad(circularPitch, circularTooth, pitchDiameter, minorDiameter, pressureAngle);
                                tip_rad /= 25.4;
                            }
                            else
                            {
                                tip_rad = GetMaxTiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                                // Rounds down slightly so the reported radius never exceeds the
                                // maximum that fits.
                                tip_rad = Math.Round(tip_rad - tolerance, 5);
                                setToMaxTipRadius = false;
                            }
                        }
                        else
                        {
                            tip_rad = Math.Round(tip_rad - tolerance, 5);
                            setToMaxTipRadius = false;
                        }
                        break;
                    }
                case (int)DepthEnum.InvSpline30FF:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        if (combo_cp >= Constant.SplineFullFilletPitchLimit(metric))
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.8 * combo_cp / Math.PI;
                        }
                        else
                        {
                            r[(int)ItemsEnum.Dedendum] = 2 * combo_cp / Math.PI;
                        }
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        break;
                    }
                case (int)DepthEnum.Invspline30Flat1950:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.002;
                        if (metric)
                        {
                            r[(int)ItemsEnum.Dedendum] = 1.2 * combo_cp / Math.PI + 0.0508;
                        }
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        break;
                    }
                case (int)DepthEnum.Invspline30Flat1970:
                    {
                        r[(int)ItemsEnum.Addendum] = combo_cp / Math.PI;
                        r[(int)ItemsEnum.Dedendum] = 1.35 * combo_cp / Math.PI;
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.Invspline37PA:
                    {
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
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.1 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.Invspline45PA:
                    {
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
                                r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch] + 0.2 * d[(int)ItemsEnum.CircularPitch] / Math.PI;
                            }
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        r[(int)ItemsEnum.WholeDepth] = (r[(int)ItemsEnum.MajorDiameter] - r[(int)ItemsEnum.MinorDiameter]) / 2;
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFlatRoot:
                    {
                        if (metric)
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
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        if (metric)
                        {
                            // Whole depth is restated as addendum plus dedendum, replacing the
                            // value set above.
                            r[(int)ItemsEnum.WholeDepth] = 0.5 * r[(int)ItemsEnum.ModulePitch] + 0.75 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.5 / r[(int)ItemsEnum.DiametralPitch] + 0.75 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod30PaFullFillet:
                    {
                        if (metric)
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
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        if (metric)
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.5 * r[(int)ItemsEnum.ModulePitch] + 0.9 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.5 / r[(int)ItemsEnum.DiametralPitch] + 0.9 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MajorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod375PaFullFillet:
                    {
                        if (metric)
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
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        if (metric)
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.45 * r[(int)ItemsEnum.ModulePitch] + 0.7 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.45 / r[(int)ItemsEnum.DiametralPitch] + 0.7 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
                case (int)DepthEnum.AnsiSplineMod45PaFullFillet:
                    {
                        if (metric)
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 * r[(int)ItemsEnum.ModulePitch];
                            r[(int)ItemsEnum.WholeDepth] = 1 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.Addendum] = 0.4 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.Dedendum] = 0.6 / r[(int)ItemsEnum.DiametralPitch];
                            r[(int)ItemsEnum.WholeDepth] = 1 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        if (d[(int)ItemsEnum.CircularPitch] > 0)
                        {
                            r[(int)ItemsEnum.CircularTooth] = 0.5 * d[(int)ItemsEnum.CircularPitch];
                        }
                        r[(int)ItemsEnum.ChordalTooth] = d[(int)ItemsEnum.PitchDiameter] * Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]);
                        r[(int)ItemsEnum.MinorDiameter] = d[(int)ItemsEnum.PitchDiameter] - 2 * r[(int)ItemsEnum.Dedendum];
                        r[(int)ItemsEnum.MajorDiameter] = d[(int)ItemsEnum.PitchDiameter] + 2 * r[(int)ItemsEnum.Addendum];
                        if (metric)
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.4 * r[(int)ItemsEnum.ModulePitch] + 0.6 * r[(int)ItemsEnum.ModulePitch];
                        }
                        else
                        {
                            r[(int)ItemsEnum.WholeDepth] = 0.4 / r[(int)ItemsEnum.DiametralPitch] + 0.6 / r[(int)ItemsEnum.DiametralPitch];
                        }
                        tip_rad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.PitchDiameter], r[(int)ItemsEnum.MinorDiameter], d[(int)ItemsEnum.PressureAngle]);
                        tip_rad = Math.Round(tip_rad - tolerance, 5);
                        break;
                    }
            }

            // Only custom standard, full fillet and spline 30 full fillet keep a tip radius. All
            // other systems report zero.
            if (Dep_sys != (int)DepthEnum.CustomStandard && Dep_sys != (int)DepthEnum.FullFillet && Dep_sys != (int)DepthEnum.InvSpline30FF)
            {
                tip_rad = 0;
            }
            // Systems before ComboStub (hob, shaper, full fillet, fine pitch and AGMA stub) use a
            // tooth of half the circular pitch.
            if (dep_sys < (int)DepthEnum.ComboStub)
            {
                r[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.CircularPitch] / 2;
            }
            // Product > 0 requires both minor diameters to be known before comparing them.
            if (dep_sys != (int)DepthEnum.ShaperExact
                && d[(int)ItemsEnum.MinorDiameter] * r[(int)ItemsEnum.MinorDiameter] > 0
                && Math.Abs(d[(int)ItemsEnum.MinorDiameter] - r[(int)ItemsEnum.MinorDiameter]) > tolerance) // minor diams differ
            {
                r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.MinorDiameter];
                // With an entered major diameter, the third-column depth is measured from it.
                // Otherwise the standard whole depth is shown.
                r2[(int)ItemsEnum.WholeDepth] = r1[(int)ItemsEnum.MajorDiameter] > 0 ? (r1[10] - r2[9]) / 2 : r[11]; // if r1[10] is not 0 use r1[10] & r2[9] to calc r2[11]; else r[11].
                r2[(int)ItemsEnum.Dedendum] = (d[(int)ItemsEnum.PitchDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;

            }

            diffo = 0;
            if (Math.Abs(d[(int)ItemsEnum.CircularTooth] - r[(int)ItemsEnum.CircularTooth]) > tolerance && dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (d[(int)ItemsEnum.PressureAngle] > 0)
                {
                    diffo = (r[(int)ItemsEnum.CircularTooth] - d[(int)ItemsEnum.CircularTooth]) * .5 / GearMath.Tangent(d[(int)ItemsEnum.PressureAngle]);
                }
                r2[(int)ItemsEnum.Dedendum] = r[(int)ItemsEnum.Dedendum] + diffo;
                r2[(int)ItemsEnum.MinorDiameter] = r[(int)ItemsEnum.PitchDiameter] - 2 * r2[(int)ItemsEnum.Dedendum];
                r2[(int)ItemsEnum.WholeDepth] = (d[(int)ItemsEnum.MajorDiameter] - r2[(int)ItemsEnum.MinorDiameter]) / 2;
            }
            r[(int)ItemsEnum.ChordalTooth] = Math.Sin(r[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter]) * d[(int)ItemsEnum.PitchDiameter];
            r[(int)ItemsEnum.MeasureOverWires] = ExternalSpurMath.circ2mow(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.CircularTooth], r[(int)ItemsEnum.WireSize]);
            r[(int)ItemsEnum.LandAtMajor] = ExternalSpurMath.get_land((int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.BaseDiameter], r[(int)ItemsEnum.MajorDiameter], r[(int)ItemsEnum.MeasureOverWires], d[(int)ItemsEnum.WireSize]);
           
        }

        /// <summary>
        /// Builds the extra name and value pairs shown beside the main columns. It returns an empty
        /// list when the pressure angle is zero, because every formula below needs it.
        /// </summary>
        public List<KeyValuePair<string, string>> getMoreList()
        {
            double[] tiprmax = new double[2];
            double rolltif = 0.0;
            bool ucuts = false;
            var list = new KeyValuePair<string, string>();
            List<KeyValuePair<string, string>> theList = new List<KeyValuePair<string, string>>();


            double cp = d[(int)ItemsEnum.CircularPitch];
            double ct = r[(int)ItemsEnum.CircularTooth];
            double pd = d[(int)ItemsEnum.PitchDiameter];
            double md = r[(int)ItemsEnum.MinorDiameter];
            double pa = d[(int)ItemsEnum.PressureAngle];

            if (d[(int)ItemsEnum.PressureAngle] == 0) { return new List<KeyValuePair<string, string>>(); }

            list = new KeyValuePair<string, string>("Wire Contact", PinContact(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]).ToString("0.#####"));
            theList.Add(list);
            list = new KeyValuePair<string, string>("Apex Diameter", ExternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]).ToString("0.#####"));
            theList.Add(list);
            list = new KeyValuePair<string, string>("Base Tooth", (d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.CircularTooth] / d[(int)ItemsEnum.PitchDiameter] + GearMath.Involute(d[(int)ItemsEnum.PressureAngle]))).ToString("0.#####"));
            theList.Add(list);

            // This condition is false only for ShaperExact, so every other system gets the
            // computed TIF here.
            if (Dep_sys != (int)DepthEnum.ShaperExact || Dep_sys >= (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
            {
                tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref tiprmax[0], ref tiprmax[1], ref ucuts);
                // A TIF of zero or a negative error code is not listed.
                if (tiprmax[1] > 0)
                {
                    if (r2[(int)ItemsEnum.MinorDiameter] > d[(int)ItemsEnum.PitchDiameter])
                    {
                        list = new KeyValuePair<string, string>("TIF *Error*", "Minor > PD");
                    }
                    else if (ucuts)
                    {
                        list = new KeyValuePair<string, string>("TIF Undercut", tiprmax[1].ToString("0.#####"));
                    }
                    else
                    {
                        list = new KeyValuePair<string, string>("TIF Diameter", tiprmax[1].ToString("0.#####"));
                    }

                    theList.Add(list);
                    rolltif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], tiprmax[1]);
                    list = new KeyValuePair<string, string>("Roll Angle TIF", rolltif.ToString("0.#####"));
                    theList.Add(list);
                }
            }

            if (Dep_sys == (int)DepthEnum.CustomStandard)
            {
                list = new KeyValuePair<string, string>("Tip Radius", (setToMaxTipRadius ? Tip_rad : tip_rad).ToString("0.#####"));
                theList.Add(list);
            }

            if (Dep_sys == (int)DepthEnum.FullFillet)
            {
                // The English path converts to millimetres, computes, and converts back.
                if (metric == false)
                {
                    cp = cp * 25.4;
                    ct = ct * 25.4;
                    pd = pd * 25.4;
                    md = md * 25.4;
                    tiprmax[0] = GetMaxTiprad(cp, ct, pd, md, pa);
                    tiprmax[0] = tiprmax[0] / 25.4;
                }
                else
                {
                    tiprmax[0] = GetMaxTiprad(cp, ct, pd, md, pa);
                }

                list = new KeyValuePair<string, string>("Tip Radius", tiprmax[0].ToString("0.#####"));
                theList.Add(list);
            }

            // True O.D. applies only to odd tooth counts with a pin-to-tooth measurement entered.
            if ((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1 && r1[(int)ItemsEnum.MeasurePinToTooth] > 0)
            {
                double truediam = ExternalSpurMath.TrueOD(d[(int)ItemsEnum.MeasureOverWires], r1[(int)ItemsEnum.MeasurePinToTooth], d[(int)ItemsEnum.WireSize], (int)d[(int)ItemsEnum.NumberOfTeeth]);
                list = new KeyValuePair<string, string>("True O.D.", truediam.ToString("0.#####"));
                theList.Add(list);
            }

            rolltif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter]);
            list = new KeyValuePair<string, string>("Roll Angle Major", rolltif.ToString("0.#####"));
            theList.Add(list);

            if (Dep_sys != (int)DepthEnum.ShaperExact) { return theList; }

            int cnt = 0;
            // Lists shaper slots in enum order. Slot 0 prints a heading, and slot 6 (the wire or
            // span flag) is not printed itself but chooses the label of slot 5.
            foreach (ShaperTitles mn in Enum.GetValues(typeof(ShaperTitles)))
            {
                if (cnt == 0)
                {
                    list = new KeyValuePair<string, string>("Shaper Exact Data", string.Empty);
                    theList.Add(list);
                }
                else if (cnt == (int)ShaperTitles.PinOrSpanMeasure)
                {
                    if (shap_dat[(int)ShaperTitles.PinOrSpan] == 1)
                    { list = new KeyValuePair<string, string>("Wire Size", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####")); }
                    else
                    { list = new KeyValuePair<string, string>("Span", shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####")); }
                    theList.Add(list);
                }
                else if (cnt != (int)ShaperTitles.PinOrSpan)
                {
                    if (cnt == (int)ShaperTitles.TIFDiam)
                    {
                        if (shaperData.UnderCut)
                        {
                            list = new KeyValuePair<string, string>("TIF Undercut", shap_dat[cnt].ToString("0.#####"));
                        }
                        else
                        {
                            list = new KeyValuePair<string, string>("TIF Diameter", shap_dat[cnt].ToString("0.#####"));
                        }
                        theList.Add(list);
                    }
                    else if (cnt > 0 && cnt != (int)ShaperTitles.PinOrSpan)
                    {
                        list = new KeyValuePair<string, string>(mn.ToString("G"), shap_dat[cnt].ToString("0.#####"));
                        theList.Add(list);
                    }
                }
                cnt++;
            }

            // Prefers the shaper TIF and falls back to the TIF from tif_diam.
            rolltif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], shap_dat[(int)ShaperTitles.TIFDiam] > 0 ? shap_dat[(int)ShaperTitles.TIFDiam] : tiprmax[1]);
            list = new KeyValuePair<string, string>("Roll Angle TIF", rolltif.ToString("0.#####"));
            theList.Add(list);

            return theList;
        }

        /// <summary>
        /// Calculates the pin contact diameter.
        /// </summary>
        /// <param name="p_a"></param>
        /// <param name="teeth"></param>
        /// <param name="b_d"></param>
        /// <param name="b_p"></param>
        /// <param name="tooth"></param>
        /// <param name="pin"></param>
        /// <returns></returns>
        public double PinContact(double p_a, int teeth, double b_d, double b_p, double tooth, double pin)
        {
            double invphi;
            double phi;
            double rad;

            rad = b_d / GearMath.Cosine(p_a);
            // The involute of the pressure angle at the wire centre, from tooth arc, wire size and
            // half the angular pitch. Here rad is the pitch diameter rebuilt from base diameter /
            // cos(PA).
            invphi = tooth / rad + pin / b_d + GearMath.Involute(p_a) - Math.PI / teeth;

            if (invphi <= 0) { return -1; }
            phi = GearMath.InverseInvolute(invphi);

            double tootharc = 0;
            if ((GearMath.Tangent(phi) > pin / b_d))
            {
                tootharc = b_p * teeth / Math.Cos(Math.Atan(GearMath.Tangent(phi) - pin / b_d)) / Math.PI;
            }
            else { tootharc = 0; }

            return tootharc;
        }


        /// <summary>
        /// Largest full radius that fits the space at the minor diameter. For example, CP 0.31416,
        /// CT 0.15708, PD - minor 0.23142 and PA 20°: space 0.15708 - 0.08423 = 0.07285, divided by
        /// 2 x tan 35° (1.40042), gives 0.05202. Inputs must share one length unit.
        /// </summary>
        public double GetMaxTiprad(double circularPitch, double circularTooth, double pitchDiameter, double minorDiameter, double pressureAngle)
        {
            // This is the space width at the minor diameter: circular pitch less the tooth,
            // narrowed by the flank slope over the dedendum.
            double CircularBase = circularPitch - circularTooth - ((pitchDiameter - minorDiameter) * GearMath.Tangent(pressureAngle));
            double TipR = CircularBase / (2 * GearMath.Tangent((90 - pressureAngle) / 2));
            return TipR;
        }


        /// <summary>
        /// Undercut TIF
        /// </summary>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <param name="tip_r"></param>
        /// <param name="pd"></param>
        /// <param name="pa"></param>
        /// <param name="pi_overn"></param>
        /// <returns></returns>
        public double ucut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
        {
            double alpha;
            double alpha1;
            double lambda;
            double lambda2;
            double phi;
            double psi;
            double thistry;
            double gamma;
            double rad;
            double w;
            double w2;
            double T2;
            double invphi;
            double invphi_p;
            double baser;
            double basecheck;
            double trypd;
            double v;
            double tithick;
            double cedestg;
            double shaperAngle;
            double shaperTooth;
            double epsil;
            int iter;
            string filePath = System.Environment.CurrentDirectory + "\\ExternalSpur.out";
            string[] entities = { "major", "minor", "tip_r", "pd", "pa", "pi_overn" };
            double[] value = { major, minor, tip_r, pd, pa, pi_overn };
            DebugLogging logging = new DebugLogging();
            logging.DebugLogFile("Entering ucut_tif ", entities, value, filePath);
            Array.Clear(entities, 0, entities.Length);
            Array.Clear(value, 0, value.Length);

            shaperAngle = 0;
            shaperTooth = 0;
            cedestg = 0;
            // The convergence limit is tighter in metric.
            epsil = 0.00000005;
            trypd = pd / 2;
            baser = trypd * GearMath.Cosine(pa);
            v = minor / 2;

            if (this.metric)
            {
                epsil = 0.00000001;
            }

            // For shaper exact, the fillet is generated by the shaper, so the pitch radius, base
            // radius and angle terms come from the shaper's generated diametral pitch (slot 9) and
            // pressure angle (slot 10).
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                tithick = Math.PI / shap_dat[9];
                if (metric)
                {
                    tithick = tithick * 25.4;
                }
                cedestg = d[(int)ItemsEnum.CircularPitch] * shap_dat[1] / Math.PI;
                trypd = shap_dat[8] / 2;
                baser = trypd * Math.Cos(shap_dat[10] * Math.PI / 180);
                shaperAngle = GearMath.arccos(cedestg * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / shap_dat[2]);
                if (shap_dat[6] == 1)
                {
                    shaperTooth = ExternalSpurMath.mow2circ(tithick, shap_dat[10], (int)shap_dat[1], shap_dat[5], shap_dat[4]);
                }
                else { shaperTooth = ExternalSpurMath.span2circ(tithick, shap_dat[10], (int)shap_dat[1], shap_dat[5], (int)shap_dat[4]); }
                cedestg = tithick * shap_dat[1] / Math.PI;
                // Overrides the passed pi_overn with pi / N.
                pi_overn = Math.PI / d[(int)ItemsEnum.NumberOfTeeth];
            }

            double budiam = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularTooth] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);
            alpha1 = budiam / 2 - tip_r * Math.Tan((90 - pa) / 2 * Math.PI / 180);
            alpha = alpha1 / trypd;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                alpha = shap_dat[1] / d[(int)ItemsEnum.NumberOfTeeth] * (shaperTooth / cedestg + GearMath.Involute(shap_dat[10]) - GearMath.Involute(shaperAngle));
            }

            invphi_p = d[(int)ItemsEnum.CircularTooth] / pd + GearMath.Involute(pa);
            iter = 1;
            rad = d[(int)ItemsEnum.MajorDiameter] / 2;
            basecheck = baser;
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                rad = d[(int)ItemsEnum.MajorDiameter] / 2;
                basecheck = d[(int)ItemsEnum.BaseDiameter] / 2;
            }

            // Each pass compares the fillet angle (lambda) with the involute angle at the trial
            // radius. When the difference falls below epsil, that radius is the form diameter.
            do
            {
                // Abs keeps the root real when the trial radius drops below the fillet centre
                // distance.
                T2 = Math.Sqrt(Math.Abs(rad * rad - GearMath.Sqr(v + tip_r)));
                psi = Math.Atan(T2 / (v + tip_r)) - T2 / trypd;
                w = Math.Atan((trypd * (v + tip_r) - rad * rad) / (trypd * T2)) * 180 / Math.PI;
                // Past the base circle the geometry flips side, so the angles change sign.
                if (v + tip_r > basecheck)
                {
                    psi = -psi;
                    w = -w;
                }
                w2 = Math.Sqrt(rad * rad + tip_r * tip_r - 2 * rad * tip_r * GearMath.Sine(w));
                lambda2 = psi + Math.Asin(tip_r * GearMath.Cosine(w) / w2);
                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    gamma = GearMath.arccos((GearMath.Sqr(shap_dat[2] / 2) + GearMath.Sqr(shap_dat[11]) - GearMath.Sqr(rad)) / (shap_dat[2] * shap_dat[11]));
                    lambda2 = GearMath.arcsin(shap_dat[2] / 2 * GearMath.Sine(gamma) / rad) * Math.PI / 180 - shap_dat[1] / d[(int)ItemsEnum.NumberOfTeeth] * (gamma * Math.PI / 180);
                }
                lambda = alpha + lambda2;
                // At or below the base circle, the involute angle is taken as zero.
                if (basecheck > w2)
                {
                    phi = 0;
                }
                else
                {
                    phi = Math.Acos(basecheck / w2) * 180 / Math.PI;
                }

                invphi = invphi_p - GearMath.Involute(phi);
                thistry = lambda + invphi - pi_overn;
                if (Math.Abs(thistry) < epsil)
                {
                    return 2 * w2;
                }
                // The radius is moved by half the relative error each pass. The loop ends if it
                // reaches the fillet centre.
                rad = rad + rad * thistry / 2;
                iter++;
                entities = new string[] { "lambda", "invphi_p", "phi", "thistry", "rad", "tip_r" };
                value = new double[] { invphi, invphi_p, phi, thistry, rad, tip_r };
                // Writes one log record per iteration, which can mean up to 10000 file writes.
                logging.DebugLogFile("End of DoWhile ", entities, value, filePath);
                Array.Clear(entities, 0, entities.Length);
                Array.Clear(value, 0, value.Length);
            }
            while (iter < 10000 && rad > v + tip_r);
            if (iter >= 10000)
            {
                return -2;
            }
            return -3;

        }

        /// <summary>
        /// Calculates the TIF Diameter
        /// </summary>
        /// <param name="pd"></param>
        /// <param name="pa"></param>
        /// <param name="dedendum"></param>
        /// <param name="tiprmax"></param>
        /// <param name="tif"></param>
        /// <param name="u_cut"></param>
        /// <returns></returns>
        public double tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
        {
            double budiam;
            double minor;
            double circularPitch = d[(int)ItemsEnum.CircularPitch];
            double circularTooth = r[(int)ItemsEnum.CircularTooth];
            double pitchDiameter = pd;
            double minorDiameter = r[(int)ItemsEnum.MinorDiameter];
            double pressureAngle = pa;
            //        'Maximum Tip Radius Calc
            if (!metric)
            {
                circularPitch = circularPitch * 25.4;
                circularTooth = circularTooth * 25.4;
                pitchDiameter = pitchDiameter * 25.4;
                minorDiameter = minorDiameter * 25.4;
                tiprmax = GetMaxTiprad(circularPitch, circularTooth, pitchDiameter, minorDiameter, pressureAngle);
                tiprmax = tiprmax / 25.4;
            }
            else
                tiprmax = GetMaxTiprad(circularPitch, circularTooth, pitchDiameter, minorDiameter, pressureAngle);

            // Full-fillet systems take the maximum radius, and flat-root systems take zero. Custom
            // standard keeps its own value.
            if (dep_sys == (int)DepthEnum.FullFillet || dep_sys == (int)DepthEnum.InvSpline30FF || dep_sys == (int)DepthEnum.Invspline37PA || dep_sys == (int)DepthEnum.Invspline45PA || dep_sys >= (int)DepthEnum.AnsiSplineMod30PaFullFillet)
            {
                tip_rad = tiprmax;
            }
            else if (dep_sys == (int)DepthEnum.Hob || dep_sys == (int)DepthEnum.Shaper || dep_sys == (int)DepthEnum.FinePitch || dep_sys == (int)DepthEnum.AGMAStub || dep_sys == (int)DepthEnum.ComboStub || dep_sys == (int)DepthEnum.Invspline30Flat1950 || dep_sys == (int)DepthEnum.Invspline30Flat1970 || dep_sys == (int)DepthEnum.AnsiSplineMod30PaFlatRoot)
            {
                tip_rad = 0;
            }
            // For shaper exact, undercut is judged from the shaper's major circle against the gear
            // minor diameter. Only undercut cases produce a TIF here, otherwise 0 is returned.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                double cedestg = shap_dat[(int)ShaperTitles.NumberTeeth] / shap_dat[(int)ShaperTitles.GeneratedDP] * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / 2;
                double fundiam = Math.Sqrt(GearMath.Sqr(shap_dat[(int)ShaperTitles.Major] / 2) - GearMath.Sqr(d[(int)ItemsEnum.BaseDiameter] / 2) + d[(int)ItemsEnum.BaseDiameter] * (d[(int)ItemsEnum.BaseDiameter] / 2 + cedestg));
                minor = r2[(int)ItemsEnum.MinorDiameter] > 0 ? r2[(int)ItemsEnum.MinorDiameter] : d[(int)ItemsEnum.MinorDiameter];
                if ((fundiam - shap_dat[(int)ShaperTitles.Major] / 2) > (minor / 2))
                {
                    u_cut = true;
                    tif = ucut_tif(d[(int)ItemsEnum.MajorDiameter], minor, tip_rad, pd, pa, Math.PI / d[(int)ItemsEnum.NumberOfTeeth]);
                    shap_dat[(int)ShaperTitles.TIFDiam] = tif;
                    return tif;
                }
                u_cut = false;
                return 0;
            }
            //'Test for Undercut
            if ((pd / 2 * GearMath.Sqr(GearMath.Cosine(pa)) - tip_rad * (1 - GearMath.Sine(pa)) > (pd / 2 - dedendum)))
            {
                u_cut = true;
                minor = r2[(int)ItemsEnum.MinorDiameter] > 0 ? r2[(int)ItemsEnum.MinorDiameter] : d[(int)ItemsEnum.MinorDiameter];
                tif = ucut_tif(d[(int)ItemsEnum.MajorDiameter], minor, tip_rad, pd, pa, Math.PI / d[(int)ItemsEnum.NumberOfTeeth]);
            }
            else
            {
                u_cut = false;
                tif = 2 * Math.Sqrt(GearMath.Sqr((dedendum - tip_rad * (1 - GearMath.Sine(pa))) / GearMath.Tangent(pa)) + GearMath.Sqr(pd / 2 - dedendum + tip_rad * (1 - GearMath.Sine(pa))));
            }
            //end test for undercut

            budiam = d[(int)ItemsEnum.CircularPitch] - r[(int)ItemsEnum.CircularTooth] - (pd - r[(int)ItemsEnum.MinorDiameter]) * GearMath.Tangent(pa);

            // The tip radius must fit in half the space at the minor diameter.
            if (budiam / 2 < tip_rad * GearMath.Tangent((90 - pa) / 2))
            {
                if (System.Math.Abs(budiam / 2 - tip_rad * GearMath.Tangent((90 - pa) / 2)) > tolerance)
                    tif = -4;
                return tif;

            }
            else
            {
                return tif;

            }



        }


        /// <summary>
        /// Switches between inches and millimetres and flips metric. The factor is chosen before
        /// the flip, so a call always converts away from the current units.
        /// </summary>
        public void Convert()
        {

            double convert;
            int i;

            if (metric) { convert = 1 / 25.4; } else { convert = 25.4; } //Linear dimensions only
            // Only lengths are scaled. Diametral pitch (2), module (3), pressure angle (4) and
            // tooth count (5) keep their values.
            for (i = (int)ItemsEnum.PitchDiameter; i <= (int)ItemsEnum.WireSize; i++)
            {
                d[i] = d[i] * convert;
                r[i] = r[i] * convert;
                r2[i] = r2[i] * convert;
                r1[i] = r1[i] * convert;
            }

            r1[(int)ItemsEnum.SpanMeasure] = r1[(int)ItemsEnum.SpanMeasure] * convert;
            r1[(int)ItemsEnum.MeasurePinToTooth] = r1[(int)ItemsEnum.MeasurePinToTooth] * convert;
            d[(int)ItemsEnum.CircularPitch] = d[(int)ItemsEnum.CircularPitch] * convert;
            r1[(int)ItemsEnum.CircularPitch] = r1[(int)ItemsEnum.CircularPitch] * convert;
            r[(int)ItemsEnum.CircularPitch] = r[(int)ItemsEnum.CircularPitch] * convert;
            r2[(int)ItemsEnum.CircularPitch] = r2[(int)ItemsEnum.CircularPitch] * convert;
            // Among shaper slots 1 to 12, only lengths (2, 3, 5, 7, 8, 11 and 12) are scaled.
            // Tooth count, wire count, the flag, generated diametral pitch and angle are skipped
            // by the continue.
            for (i = 1; i <= 12; i++)
            {
                switch (i)
                {
                    case 2:
                    case 5:
                    case 12:
                        break;
                    default:
                        {
                            if (i != 11 && i != 3 && i != 8 && i != 7)
                            {
                                continue;
                            }

                        }
                        break;
                }

                shap_dat[i] = shap_dat[i] * convert;
            }

            tip_rad = tip_rad * convert;
            combo_cp = combo_cp * convert;
            // The cutter is converted only once one has been set up.
            if (shaperData.Teeth > 0) { this.ShaperData.Convert(convert); }
            metric = !metric;
        }

        /// <summary>
        /// The cutter fields are copied into shap_dat so slot lookups by ShaperTitles see the
        /// current cutter. Slot 6 becomes 2 for a span and 1 for a wire measurement.
        /// </summary>
        private void setShaperArrayFromShaperData(ShaperData shaper)
        {
            shap_dat[1] = shaper.Teeth;
            shap_dat[2] = shaper.Major;
            shap_dat[3] = shaper.Minor;
            shap_dat[4] = shaper.Wires;
            shap_dat[5] = shaper.Measure;
            if (shaper.Span == true)
            {
                shap_dat[6] = 2;
            }
            else
            {
                shap_dat[6] = 1;
            }
        }

        /// <summary>
        /// Shaper exact calculation
        /// </summary>
        /// <param name="shaper">Shaper cutter data</param>
        /// <param name="minor">Resulting minor diameter</param>
        public void fig_shap(ShaperData shaper, ref double minor)
        {

            setShaperArrayFromShaperData(shaper);
            double crude;

            // Determine Z, the circle going thru center of pinion teeth
            crude = 0.5 * (d[(int)ItemsEnum.NumberOfTeeth] + shaper.Teeth) * (d[(int)ItemsEnum.CircularPitch] / Math.PI);

            // Shaper circular tooth
            var radius = 0.0;
            if (shaper.Span == false)
            {
                radius = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)shaper.Teeth, shaper.Measure, shaper.Wires);
            }
            else
            {
                radius = ExternalSpurMath.span2circ(d[(int)ItemsEnum.CircularPitch], d[(int)ItemsEnum.PressureAngle], (int)shaper.Teeth, shaper.Measure, (int)shaper.Wires);
            }
            shap_dat[7] = radius;

            // Sum of gear and shaper tooth arcs in radians at nominal pitch. This fixes the
            // tight-mesh operating angle.
            double Z2O = (d[(int)ItemsEnum.CircularTooth] + radius) * Math.PI / d[(int)ItemsEnum.CircularPitch];
            // A result of -1 tells callers the shaper cannot mesh when no real operating angle
            // exists.
            minor = -1;
            // Solve Roll Angle
            double invphi = (Z2O + (GearMath.Involute(d[(int)ItemsEnum.PressureAngle]) * (d[(int)ItemsEnum.NumberOfTeeth] + shaper.Teeth) - Math.PI)) / (d[(int)ItemsEnum.NumberOfTeeth] + shaper.Teeth);

            if (invphi < 0) { return; }

            shap_dat[10] = GearMath.InverseInvolute(invphi);


            // Operating center distance: nominal centre x cos(PA) / cos(operating PA).
            var selfn = crude * GearMath.Cosine(d[(int)ItemsEnum.PressureAngle]) / GearMath.Cosine(shap_dat[10]);


            shap_dat[9] = (shaper.Teeth + d[(int)ItemsEnum.NumberOfTeeth]) / 2.0 / selfn;
            if (metric == true)
            {
                shap_dat[9] = shap_dat[9] * 25.4;
            }
            shap_dat[8] = shaper.Teeth / shap_dat[9];
            if (metric == true)
            {
                shap_dat[8] = shap_dat[8] * 25.4;
            }
            shap_dat[11] = selfn;

            // Determine Shaper PA
            var phith1 = shap_dat[10];

            double Br = shaper.Teeth / shap_dat[9];
            if (metric == true)
            {
                Br *= 25.4;
            }

            double Bro = Br * GearMath.Cosine(phith1);

            double om1 = System.Math.Sqrt(GearMath.Sqr(shaper.Major / 2) - GearMath.Sqr(Bro / 2));

            // Minor diameter cut by the shaper: twice the operating centre less the shaper's major
            // radius.
            minor = (selfn - shaper.Major * 0.5) * 2;
            r2[9] = minor;

            var tmxrad = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.CircularPitch], r[(int)ItemsEnum.CircularTooth], Br, r[(int)ItemsEnum.MinorDiameter], phith1);

            //Determine TIF with ucut anticipated
            bool ucut = false;
            shap_dat[(int)ShaperTitles.TIFDiam] = tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], (d[(int)ItemsEnum.PitchDiameter] - minor) / 2, ref tmxrad, ref shap_dat[(int)ShaperTitles.TIFDiam], ref ucut);
            shaper.UnderCut = ucut;
            if (!shaper.UnderCut)
            {
                shap_dat[(int)ShaperTitles.TIFDiam] = 2 * Math.Sqrt(GearMath.Sqr(d[(int)ItemsEnum.BaseDiameter] / 2) + GearMath.Sqr(shap_dat[11] * GearMath.Sine(phith1) - om1));
            }

            // A minor or TIF above the gear major diameter is meaningless, so the minor is
            // returned as 0.
            if (minor > d[(int)ItemsEnum.MajorDiameter] || shap_dat[(int)ShaperTitles.TIFDiam] > d[(int)ItemsEnum.MajorDiameter]) { minor = 0; }
        }

        /// <summary>
        /// Returns warnings keyed by the item row they belong to, for display beside that row. An
        /// empty list means no check failed.
        /// </summary>
        public List<KeyValuePair<int, string>> Validate()
        {
            List<KeyValuePair<int, string>> msglist = new List<KeyValuePair<int, string>>();
            double tif = 0;

            double contact = 0;
            double tiprad = 0;
            bool ucut = false;
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref tiprad, ref tif, ref ucut);
            }
            else
            {
                tif = shap_dat[(int)ShaperTitles.TIFDiam];
            }
            if (d[(int)ItemsEnum.MajorDiameter] < d[(int)ItemsEnum.PitchDiameter]) { msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MajorDiameter, "Major below P.D.")); }
            contact = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            if (d[(int)ItemsEnum.MajorDiameter] < contact)
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact above major."));
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too large."));
            }
            if (contact < d[(int)ItemsEnum.BaseDiameter])
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact below base."));
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too small."));
            }
            if (contact < d[(int)ItemsEnum.MinorDiameter])
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact below minor."));
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too small."));
            }
            if (contact < tif)
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Contact below TIF."));
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, "Pin is too small."));
            }
            double maxpin = 0;
            double minpin = 0;
            double chktop = 1;
            // With an odd tooth count, the wires sit on opposite sides of a tooth instead of
            // directly across. The measurement is corrected by cos(90° / N), for example 0.99720
            // at 21 teeth.
            if ((int)d[(int)ItemsEnum.NumberOfTeeth] % 2 == 1)
            {
                chktop = GearMath.Cosine(90 / d[(int)ItemsEnum.NumberOfTeeth]);
            }
            double tmp1 = (d[(int)ItemsEnum.MeasureOverWires] - d[(int)ItemsEnum.WireSize]) / chktop - d[(int)ItemsEnum.WireSize];
            // The wire is judged too big to sit without flattening when the measurement minus two
            // wires falls below the minor diameter while the contact is above it. The pin range is
            // then reported.
            if (tmp1 < d[(int)ItemsEnum.MinorDiameter] && contact > d[(int)ItemsEnum.MinorDiameter])
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "Must flatten the pin"));
                string diamtext = string.Empty;
                minpin = .001;
                if (d[(int)ItemsEnum.MinorDiameter] + 2 * minpin > (contact - d[(int)ItemsEnum.MinorDiameter]) / 4 + d[(int)ItemsEnum.MinorDiameter]) { minpin = (contact - d[(int)ItemsEnum.MinorDiameter]) / 4; }
                else if (d[(int)ItemsEnum.MinorDiameter] + 2 * minpin > tmp1) { minpin = (d[(int)ItemsEnum.MinorDiameter] - tmp1) / 2 + minpin; }
                maxpin = d[(int)ItemsEnum.WireSize] - (d[(int)ItemsEnum.MeasureOverWires] - contact) / 2 * 1.01;
                if (minpin < maxpin && minpin > 0)
                {
                    diamtext = "*Min " + minpin.ToString("0.#####");
                    diamtext = diamtext + " Max " + maxpin.ToString("0.#####");
                }
                else if (minpin > 0) { diamtext = "Exactly " + minpin.ToString("0.#####"); }
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.WireSize, diamtext));
            }
            else if (d[(int)ItemsEnum.MeasureOverWires] < d[(int)ItemsEnum.MajorDiameter]) { msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.MeasureOverWires, "M.O.W. below Major")); }
            contact = ExternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[6], d[(int)ItemsEnum.CircularTooth]);
            if (d[(int)ItemsEnum.MajorDiameter] > contact) { msglist.Add((new KeyValuePair<int, string>(14, "Major above Apex"))); }
            if (r2[(int)ItemsEnum.MinorDiameter] > d[6])
            {
                msglist.Add(new KeyValuePair<int, string>((int)ItemsEnum.Addendum, "Minor above P.D."));
            }
            return msglist;
        }

        /// <summary>
        /// Builds the text report. Selection 1 gives fixed-width columns and 2 gives '|' separated
        /// columns. Any other value yields only the lower sections.
        /// </summary>
        public List<string> Export(int exportSelection)
        {
            const int fieldlen = 14;
            // The filler holds 19 spaces and Substring starts at 1, so padding is at most 18. Each
            // label or formatted value must fit its field (25 for labels, 14 or 12 for numbers),
            // or Substring throws.
            string filler = "                   ";
            char separator = '|';
            List<string> exportData = new List<string>();
            string unitsystem = metric ? "*Metric*" : "*English*";
            string theline = string.Empty;
            double ra__tif;     // Roll Angle Tif

            if (exportSelection == 1)
            {
                exportData.Add(string.Format("{0}          External Spur Gears Screen     {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                             Given          Standard        Diff.Produced Using Std. ");
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("{0}   |       External Spur |Gears Screen    | {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder dataline = new StringBuilder();
                dataline.Append(item[i]);
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, 25 - item[i].Length)); //1 is correct
                }
                if (exportSelection == 2)
                {
                    dataline.Append(separator);
                }
                // d[] values inserted first
                theline = d[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                    dataline.Append(theline);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(theline);
                    dataline.Append(separator);
                }
                // r[] values inserted second
                theline = r[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                    dataline.Append(theline);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(theline);
                    dataline.Append(separator);
                }
                // r2[] values inserted third
                if (r2[i] > 0)
                {
                    theline = r2[i].ToString("0.#####");
                    if (exportSelection == 1)
                    {
                        dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                        dataline.Append(theline);
                        // Marks a third-column whole depth deeper than standard.
                        if (i == 11 && r2[11] > r[11])
                        {
                            dataline.Append(" **");
                        }
                    }
                    if (exportSelection == 2)
                    {
                        dataline.Append(theline);
                        if (i == 11 && r2[11] > r[11]) { dataline.Append(" **"); }
                        dataline.Append(separator);
                    }
                }
                exportData.Add(dataline.ToString());
            }
            exportData.Add(" ");

            double tif = 0;
            bool ucut = false;
            double testrad = 0;
            tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref testrad, ref tif, ref ucut);
            exportData.Add(" ");
            int span = 0;
            double measure = 0;
            double contact = 0;
            if (Metric == true)
            {
                // The span table is fed the working pressure angle and teeth (r1 loses them after a
                // pitch change).
                ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.CircularPitch] > 0 ? d[(int)ItemsEnum.CircularPitch] : Math.PI / d[(int)ItemsEnum.DiametralPitch] * 25.4, d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], ref span, ref measure, ref contact);
            }
            else
            {
                ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.CircularPitch] > 0 ? d[(int)ItemsEnum.CircularPitch] : Math.PI / d[(int)ItemsEnum.DiametralPitch], d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], ref span, ref measure, ref contact);
            }
            if (exportSelection == 1)
            {
                exportData.Add(string.Format("Span of {0} teeth measures {1:0.#####} Contact Diam. {2:0.#####}", span, measure, contact));
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("Span of |{0} teeth measures |{1:0.#####}| Contact Diam. |{2:0.#####}", span, measure, contact));
            }
            exportData.Add(" ");
            double apex = ExternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]);
            double pict = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            if (exportSelection == 1)
            {
                exportData.Add(" Pin Contact   Apex Diam.   Base Space" + Environment.NewLine + string.Format(" {0}{1}{2}", pict.ToString("0.#####").PadRight(14), apex.ToString("0.#####").PadRight(13), base_tuth.ToString("0.#####")));
            }
            if (exportSelection == 2)
            {
                exportData.Add(" Pin Contact | " + " Apex Diam. | " + "Base Tooth");
                exportData.Add(string.Format("{0:0.#####}|{1:0.#####}|{2:0.#####}", pict, apex, base_tuth));
            }
            exportData.Add(" ");
            double invophi = GearMath.Involute(d[(int)ItemsEnum.PressureAngle]);
            double ra_mtip = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter]);
            ra__tif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], tif);
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (exportSelection == 1)
                {
                    theline = " TIF Diameter   Roll AngTIF   RollAngMaj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(15), ra__tif.ToString("0.#####").PadRight(14), ra_mtip.ToString("0.#####"));
                    exportData.Add(theline);
                }
                if (exportSelection == 2)
                {
                    exportData.Add(" T.I.F.Diam. |  Roll AngTIF |  PA at TIF  |  RollAngMaj");
                    // Pressure angle at the TIF circle: acos(base diameter / TIF). A TIF of 0 or
                    // below makes this NaN or undefined.
                    double primitive = GearMath.toDegrees(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / tif));
                    exportData.Add(string.Format("{2:0.#####}  |{3:0.#####}|{4:0.#####} |{5:0.#####}", invophi, "", tif, ra__tif, primitive, ra_mtip));
                }
            }
            else if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                string entity = string.Empty;
                string exportEntity = string.Empty;
                string writeText = Environment.NewLine + " Shaper Exact Data" + Environment.NewLine;
                int cnt = 0;
                foreach (ShaperTitles mn in Enum.GetValues(typeof(ShaperTitles)))
                {
                    if (cnt == (int)ShaperTitles.PinOrSpan)
                    {
                        entity += mn.ToString("G");
                        exportEntity += shap_dat[(int)ShaperTitles.PinOrSpan] == 1 ? "M.O.W" : "Span";
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                        writeText = writeText + entity + Environment.NewLine + exportEntity + Environment.NewLine + Environment.NewLine;
                        entity = string.Empty;
                        exportEntity = string.Empty;
                        cnt++;
                        continue;
                    }
                    if (cnt == (int)ShaperTitles.TIFDiam)
                    {
                        tif = shap_dat[(int)ShaperTitles.TIFDiam];
                        ra__tif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], tif);
                        if (shaperData.UnderCut)
                        {
                            theline = " TIF Undercut   Roll AngTIF   RollAngMaj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(15), ra__tif.ToString("0.#####").PadRight(14), ra_mtip.ToString("0.#####"));
                        }
                        else
                        {
                            theline = " TIF Diameter   Roll AngTIF   RollAngMaj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(15), ra__tif.ToString("0.#####").PadRight(14), ra_mtip.ToString("0.#####"));
                        }

                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                        continue;
                    }
                    if (cnt > 0 && cnt != (int)ShaperTitles.PinOrSpan)
                    {
                        if (mn.ToString("G").Length < 12)
                        {
                            entity = entity + filler.Substring(1, 12 - mn.ToString("G").Length) + mn.ToString("G") + "  ";
                            exportEntity = exportEntity + filler.Substring(1, 12 - shap_dat[cnt].ToString("0.#####").Length) + shap_dat[cnt].ToString("0.#####") + "  ";
                        }
                        else
                        {
                            entity = entity + mn.ToString("G") + "  ";
                            exportEntity = exportEntity + filler.Substring(1, mn.ToString("G").ToString().Length - shap_dat[cnt].ToString("0.#####").Length) + shap_dat[cnt].ToString("0.#####") + "  ";
                        }
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                    }
                    cnt++;
                }
                exportData.Add(theline);
                writeText = writeText + entity + Environment.NewLine + exportEntity + Environment.NewLine;
                exportData.Add(writeText);
            }
            return exportData;

        }

        /// <summary>
        /// Same report as the first overload, but the third column shows standard minus given,
        /// taken after both are rounded to 5 places. The list is also returned through export.
        /// </summary>
        public List<string> Export(int exportSelection, out List<string> export)
        {
            export = new List<string>();
            const int fieldlen = 14;
            string filler = "                   ";
            char separator = '|';
            List<string> exportData = new List<string>();
            string unitsystem = metric ? "*Metric*" : "*English*";

            StringBuilder dataline;
            double ra__tif;
            double ra_major;
            string dif = string.Empty;
            string dif1 = string.Empty;
            double diffo = 0;
            string diffo1 = string.Empty;

            if (exportSelection == 1)
            {
                exportData.Add(string.Format("{0}          External Spur Gears Screen     {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                             Given          Standard        Diff.Produced Using Std. ");
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("{0}   |       External Spur |Gears Screen    | {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
            }

            for (int i = 1; i < 19; i++)
            {
                dataline = new StringBuilder();
                dataline.Append(item[i]);
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, 25 - item[i].Length)); //1 is correct
                }
                if (exportSelection == 2)
                {
                    dataline.Append(separator);
                }
                // d[] values inserted first
                dif1 = d[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - dif1.Length)); //1 is correct
                    dataline.Append(dif1);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(dif1);
                    dataline.Append(separator);
                }
                // r[] values inserted second
                dif = r[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - dif.Length)); //1 is correct
                    dataline.Append(dif);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(dif);
                    dataline.Append(separator);
                }
                // Parsing the formatted strings makes the difference match the printed digits.
                // Parsing uses the current culture, the same one that formatted them.
                diffo = double.Parse(dif) - double.Parse(dif1);
                // difference inserted third
                if (diffo != 0)
                {
                    diffo1 = diffo.ToString("0.####");
                    if (exportSelection == 1)
                    {
                        dataline.Append(filler.Substring(1, fieldlen - diffo1.Length)); //1 is correct
                        dataline.Append(diffo1);
                        if (i == 11 && r2[11] > r[11])
                        {
                            dataline.Append(" **");
                        }
                    }
                    if (exportSelection == 2)
                    {
                        dataline.Append(diffo1);
                        if (i == 11 && r2[11] > r[11]) { dataline.Append(" **"); }
                        dataline.Append(separator);
                    }
                }
                exportData.Add(dataline.ToString());
            }
            exportData.Add(" " + Environment.NewLine);

            double tif = 0;
            bool ucut = false;
            double testrad = 0;
            tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref testrad, ref tif, ref ucut);

            int span = 0;
            double measure = 0;
            double contact = 0;
            if (Metric == true)
            {
                ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.CircularPitch] > 0 ? d[(int)ItemsEnum.CircularPitch] : Math.PI / d[(int)ItemsEnum.DiametralPitch] * 25.4, r1[(int)ItemsEnum.PressureAngle], r1[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], ref span, ref measure, ref contact);
            }
            else
            {
                ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.CircularPitch] > 0 ? d[(int)ItemsEnum.CircularPitch] : Math.PI / d[(int)ItemsEnum.DiametralPitch], r1[(int)ItemsEnum.PressureAngle], r1[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.CircularTooth], ref span, ref measure, ref contact);
            }
            if (exportSelection == 1)
            {
                exportData.Add(string.Format("Span of {0} teeth measures {1:0.#####} Contact Diam. {2:0.#####}" + Environment.NewLine, span, measure, contact));
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("Span of |{0} teeth measures |{1:0.#####}| Contact Diam. |{2:0.#####}" + Environment.NewLine, span, measure, contact));
            }
            double apex = ExternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]);
            double pict = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            if (exportSelection == 1)
            {
                exportData.Add(" Pin Contact   Apex Diam.  Base Tooth");
                exportData.Add(string.Format("{3}{0:0.#####}{4}{1:0.#####}{5}{2:0.#####}" + Environment.NewLine, pict, apex, base_tuth, filler.Substring(1, 12 - pict.ToString("0.#####").Length), filler.Substring(1, 12 - apex.ToString("0.#####").Length), filler.Substring(1, 12 - base_tuth.ToString("0.#####").Length)));
            }
            if (exportSelection == 2)
            {
                exportData.Add(" Pin Contact | " + " Apex Diam. | " + "Base Tooth");
                exportData.Add(string.Format("{0:0.#####}|{1:0.#####}|{2:0.#####}" + Environment.NewLine, pict, apex, base_tuth));
            }
            double invophi = GearMath.Involute(d[(int)ItemsEnum.PressureAngle]);
            ra_major = ExternalSpurMath.RollAngleAtMajor(d[8], d[10]);
            ra__tif = ExternalSpurMath.RollAngleAtMajor(d[8], tif);
            if (exportSelection == 1)
            {
                exportData.Add(" Involute PA   T.I.F.Diam.   Roll AngTIF   PA at TIF    RollAngMaj");
                exportData.Add(string.Format("{6}{0:0.#####} {7}{2:0.#####}   {8}{3:0.#####}{9}{4:0.#####}  {10}{5:0.#####}", invophi, "", tif, ra__tif, GearMath.toDegrees(Math.Acos(d[8] / tif)), ra_major, filler.Substring(1, 12 - invophi.ToString("0.#####").Length), filler.Substring(1, 12 - tif.ToString("0.#####").Length), filler.Substring(1, 12 - ra__tif.ToString("0.#####").Length), filler.Substring(1, 12 - GearMath.toDegrees(Math.Acos(d[8] / tif)).ToString("0.#####").Length), filler.Substring(1, 12 - ra_major.ToString("0.#####").Length)));
            }
            if (exportSelection == 2)
            {
                exportData.Add(" Involute PA | " + " T.I.F.Diam. | " + " Roll AngTIF | " + " PA at TIF  | " + " RollAngMaj");
                exportData.Add(string.Format("{0:0.#####} |{2:0.#####}  |{3:0.#####}|{4:0.#####} |{5:0.#####}", invophi, "", tif, ra__tif, GearMath.toDegrees(Math.Acos(d[8] / tif)), ra_major));
            }
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                string entity = string.Empty;
                string exportEntity = string.Empty;
                exportData.Add(" ");
                exportData.Add("Shaper Exact Data ");
                int cnt = 0;
                foreach (ShaperTitles mn in Enum.GetValues(typeof(ShaperTitles)))
                {
                    if (cnt == (int)ShaperTitles.PinOrSpan)
                    {
                        entity += mn.ToString("G");
                        exportEntity += shap_dat[(int)ShaperTitles.PinOrSpan] == 1 ? "M.O.W" : "Span";
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                        exportData.Add(entity);
                        exportData.Add(exportEntity);
                        exportData.Add(" ");
                        entity = string.Empty;
                        exportEntity = string.Empty;
                        cnt++;
                        continue;
                    }
                    if (cnt == (int)ShaperTitles.TIFDiam)
                    {
                        if (shaperData.UnderCut)
                        {
                            entity += "TIF Undercut";
                            exportEntity += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####");
                        }
                        else
                        {
                            entity += "TIF Diameter";
                            exportEntity += shap_dat[(int)ShaperTitles.TIFDiam].ToString("0.#####");
                        }
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                        continue;
                    }
                    if (cnt > 0 && cnt != (int)ShaperTitles.PinOrSpan)
                    {
                        if (mn.ToString("G").Length < 12)
                        {
                            entity = entity + filler.Substring(1, 12 - mn.ToString("G").Length) + mn.ToString("G") + "  ";
                            exportEntity = exportEntity + filler.Substring(1, 12 - shap_dat[cnt].ToString("0.#####").Length) + shap_dat[cnt].ToString("0.#####") + "  ";
                        }
                        else
                        {
                            entity = entity + mn.ToString("G") + "  ";
                            exportEntity = exportEntity + filler.Substring(1, mn.ToString("G").ToString().Length - shap_dat[cnt].ToString("0.#####").Length) + shap_dat[cnt].ToString("0.#####") + "  ";
                        }
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                    }
                    cnt++;
                }
                exportData.Add(entity);
                exportData.Add(exportEntity);
            }
            export = exportData;
            return exportData;

        }

        /// <summary>
        /// Same report as the first overload, but the span line uses suggestions supplied by the
        /// caller. They are read from the keys TeethSpan, SpanMeasure and SpanContact, and missing
        /// keys leave zeros.
        /// </summary>
        public List<string> Export(int exportSelection, List<KeyValuePair<string, string>> spanSuggestions)
        {
            const int fieldlen = 14;
            string filler = "                   ";
            char separator = '|';
            List<string> exportData = new List<string>();
            string unitsystem = metric ? "*Metric*" : "*English*";
            string theline = string.Empty;

            if (exportSelection == 1)
            {
                exportData.Add(string.Format("{0}          External Spur Gears Screen     {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                             Given          Standard        Diff.Produced Using Std. ");
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("{0}   |       External Spur |Gears Screen    | {1}", unitsystem, dep_title[dep_sys]));
                exportData.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
            }

            for (int i = 1; i < 19; i++)
            {
                StringBuilder dataline = new StringBuilder();
                dataline.Append(item[i]);
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, 25 - item[i].Length)); //1 is correct
                }
                if (exportSelection == 2)
                {
                    dataline.Append(separator);
                }
                // d[] values inserted first
                theline = d[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                    dataline.Append(theline);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(theline);
                    dataline.Append(separator);
                }
                // r[] values inserted second
                theline = r[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                    dataline.Append(theline);
                }
                if (exportSelection == 2)
                {
                    dataline.Append(theline);
                    dataline.Append(separator);
                }
                // r2[] values inserted third
                if (r2[i] > 0)
                {
                    theline = r2[i].ToString("0.#####");
                    if (exportSelection == 1)
                    {
                        dataline.Append(filler.Substring(1, fieldlen - theline.Length)); //1 is correct
                        dataline.Append(theline);
                        if (i == 11 && r2[11] > r[11])
                        {
                            dataline.Append(" **");
                        }
                    }
                    if (exportSelection == 2)
                    {
                        dataline.Append(theline);
                        if (i == 11 && r2[11] > r[11]) { dataline.Append(" **"); }
                        dataline.Append(separator);
                    }
                }
                exportData.Add(dataline.ToString());
            }
            exportData.Add(" ");

            double tif = 0;
            bool ucut = false;
            double testrad = 0;
            tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref testrad, ref tif, ref ucut);
            exportData.Add(" ");
            int span = 0;
            double measure = 0;
            double contact = 0;
            foreach (var kv in spanSuggestions)
            {
                switch (kv.Key)
                {
                    case "TeethSpan":
                        // The values must parse in the current culture, or the parse throws.
                        span = int.Parse(kv.Value);
                        break;
                    case "SpanMeasure":
                        measure = double.Parse(kv.Value);
                        break;
                    case "SpanContact":
                        contact = double.Parse(kv.Value);
                        break;
                }
            }
            if (exportSelection == 1)
            {
                exportData.Add(string.Format("Span of {0} teeth measures {1:0.#####} Contact Diam. {2:0.#####}", span, measure, contact));
            }
            if (exportSelection == 2)
            {
                exportData.Add(string.Format("Span of |{0} teeth measures |{1:0.#####}| Contact Diam. |{2:0.#####}", span, measure, contact));
            }
            exportData.Add(" ");
            double apex = ExternalSpurMath.theo_apex(d[(int)ItemsEnum.PressureAngle], d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.CircularTooth]);
            double pict = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.PressureAngle], (int)d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.BasePitch], d[(int)ItemsEnum.CircularTooth], d[(int)ItemsEnum.WireSize]);
            if (exportSelection == 1)
            {
                exportData.Add(" Wire Contact      Apex Diam.        Base Space" + Environment.NewLine + string.Format(" {0}{1}{2}", pict.ToString("0.#####").PadRight(18), apex.ToString("0.#####").PadRight(18), base_tuth.ToString("0.#####").PadRight(18)));
            }
            if (exportSelection == 2)
            {
                exportData.Add(" Pin Contact |  Apex Diam. | " + "Base Tooth");
                exportData.Add(string.Format("{0:0.#####}|{1:0.#####}|{2:0.#####}", pict, apex, base_tuth));
            }
            exportData.Add(" ");
            double invophi = GearMath.Involute(d[(int)ItemsEnum.PressureAngle]);
            double ra_major = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], d[(int)ItemsEnum.MajorDiameter]);
            double ra__tif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], tif);
            if (dep_sys != (int)DepthEnum.ShaperExact)
            {
                if (exportSelection == 1)
                {
                    theline = " TIF Diameter      Roll Ang TIF      Roll Ang Maj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(18), ra__tif.ToString("0.#####").PadRight(18), ra_major.ToString("0.#####").PadRight(18));
                    exportData.Add(theline);
                }
                if (exportSelection == 2)
                {
                    exportData.Add(" T.I.F.Diam. |  Roll AngTIF |  PA at TIF  |  RollAngMaj");
                    exportData.Add(string.Format("{2:0.#####}  |{3:0.#####}|{4:0.#####} |{5:0.#####}", invophi, "", tif, ra__tif, GearMath.toDegrees(Math.Acos(d[(int)ItemsEnum.BaseDiameter] / tif)), ra_major));
                }
            }
            else if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                string entity = " ";
                string exportEntity = " ";
                string writeText = Environment.NewLine + " Shaper Exact Data..." + Environment.NewLine + Environment.NewLine;
                int cnt = 0;
                foreach (ShaperTitles mn in Enum.GetValues(typeof(ShaperTitles)))
                {
                    if (cnt == (int)ShaperTitles.PinOrSpanMeasure)
                    {
                        if (shap_dat[(int)ShaperTitles.PinOrSpan] == 1)
                        {
                            entity += "Wire Size".PadRight(18);
                        }
                        else
                        {
                            entity += "Span".PadRight(18);
                        }
                        exportEntity += shap_dat[(int)ShaperTitles.PinOrSpanMeasure].ToString("0.#####").PadRight(18);
                    }
                    else if (cnt == (int)ShaperTitles.PinOrSpan)
                    {
                        writeText = writeText + entity + Environment.NewLine + exportEntity + Environment.NewLine + Environment.NewLine;
                        entity = " ";
                        exportEntity = " ";
                        cnt++;
                        continue;
                    }
                    else if (cnt == (int)ShaperTitles.TIFDiam)
                    {
                        tif = shap_dat[(int)ShaperTitles.TIFDiam];
                        ra__tif = ExternalSpurMath.RollAngleAtMajor(d[(int)ItemsEnum.BaseDiameter], tif);
                        if (shaperData.UnderCut)
                        {
                            theline = " TIF Undercut      Roll Ang TIF      Roll Ang Maj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(18), ra__tif.ToString("0.#####").PadRight(18), ra_major.ToString("0.#####").PadRight(18));
                        }
                        else
                        {
                            theline = " TIF Diameter      Roll Ang TIF      Roll Ang Maj" + Environment.NewLine + string.Format(" {0}{1}{2}", tif.ToString("0.#####").PadRight(18), ra__tif.ToString("0.#####").PadRight(18), ra_major.ToString("0.#####").PadRight(18));

                        }

                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                        continue;
                    }
                    if (cnt > 0 && cnt != (int)ShaperTitles.PinOrSpanMeasure)
                    {
                        entity += FormatExportTitle(mn.ToString("G"));
                        exportEntity += shap_dat[cnt].ToString("0.#####").PadRight(18);
                        if (exportSelection == 2)
                        {
                            entity += separator;
                            exportEntity += separator;
                        }
                    }
                    cnt++;
                }
                exportData.Add(theline);
                writeText = writeText + entity + Environment.NewLine + exportEntity + Environment.NewLine;
                exportData.Add(writeText);
            }
            return exportData;

        }

        /// <summary>
        /// Turns enum member names into report labels padded to 18 characters, to line up with the
        /// PadRight(18) values.
        /// </summary>
        private string FormatExportTitle(string title)
        {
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
                default:
                    break;
            }
            return newTitle.PadRight(18);
        }

    }
}
