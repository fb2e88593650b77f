using NorreTro.Calculations;
using System;
using NorreTro.ExcelExport;
using NorreTro.CustomControls;
using System.Windows.Forms;

namespace NorreTro
{
    public class ExternalHelicalCalculations
    {

        #region getUcut

        public double ucut_tif(double major, double minor, double tip_r, double pd, double pa, double pi_overn)
        {
            //***************************************************************** 
            //
            // PURPOSE - Calculate either the length or tip angle of a gear 
            //           undercut
            //
            // RETURNS - real number 
            //           Posititve number = undercut length in inch or mm 
            //           Negative number = error (1 = bore too small, 2 =
            //                             code error, 3 =tooth bearing on 
            //                             the nongenerated side, 4 = invalid
            //                             undercut due to too small a fillet
            // 
            // INPUTS -  Real variables and arrays - the global variables 
            //           c,hd,s,tpi,dp,cp,dia are currently used as input 
            //           constants and represent the root circle clearance 
            //           (min tooth bottom spacing), hub diameter, bore 
            //           diameter, teeth per inch, diametral pitch, 
            //           circular pitch, and depth in tenths respectively 
            //           used in computing the undercutting data.  Note 
            //           also that r1 and r2 are used to represent the gear 
            //           and pinion major  diameters; d1 and d2 represent the
            //           gear and pinion pitch diameter; f1 and f2 represent 
            //           the gear and pinion dedendums; h1 and h2 represent 
            //           the gear and pinion addendums; t1 and t2 
            //           represent the gear and pinion tip relief data. 
            //           r[] has the following entries:  1-cm, 2-id dia, 
            //           3-od dia,4-length of hub, 5-web thickness, and 
            //           6-length of web in inches.  d[] has the following
            //           entries: 1-hd, 2-s, 3-hr, 4-ho, 5, 6, 7-height
            //           of root fillet, 8-diameter, 9,10-teeth, 11-lead, 
            //           12-major diameter, 13-minor diameter, 14-wire, 
            //           15-m o wires over wires.
            //******************************************************************
            //
            const double pi = Math.PI;
            double e, g, s, x, y, am, an, ap, aq, ar, r_pitch, r_base, r_bore, af1, af2, af3, af4, af5, at, af7, af8, af9, af10;
            double afi;
            double t = 0;
            double th = 0;
            double zetainv = 0;
            double mow = 0;
            double shap_zeta = 0;
            double af;
            int i;
            //
            e = .00000005;
            r_pitch = pd / 2;
            r_base = r_pitch * GearMath.Cosine(pa);
            r_bore = minor / 2;
            if (metric)
            {
                e = .00000001;
            }

            // ShaperExact replaces the pitch and base radii and pi_overn with shaper data, and g
            // and ar are later taken from shaper geometry instead.
            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                th = shap_dat[1] * d[1] / pi;
                r_pitch = shap_dat[8] / 2;
                r_base = r_pitch * GearMath.Cosine(shap_dat[10]);
                zetainv = GearMath.arccos(th * GearMath.Cosine(d[4]) / shap_dat[2]);
                shap_zeta = pi / shap_dat[9];
                // shap_zeta is scaled by 25.4 when metric so it matches the units of the other
                // shaper inputs.
                if (metric) shap_zeta *= 25.4;
                mow = ExternalHelicalMath.mow2circ(shap_zeta, shap_dat[10], shap_dat[1], shap_dat[5], shap_dat[4], d[15]);
                th = shap_zeta * shap_dat[1] / pi;
                pi_overn = pi / d[9];
            } //if (dep_sys == (int)DepthEnum.ShaperExact)



            // If the span using r[10] goes negative the same expression is retried with d[10]
            // before giving up.
            an = (d[1] - r[8] - (pd - r[10]) * GearMath.Tangent(pa));
            if (an < 0)
            {
                an = (d[1] - r[8] - (pd - d[10]) * GearMath.Tangent(pa));
            }
            // The tip radius is removed along the bisector of the pressure angle complement, e.g.
            // pa = 20 gives tan(35).
            an = an / 2 - tip_r * GearMath.Tangent((90 - pa) / 2);
            // A negative value here means the tip radius fillet eats the whole available flank, so
            // the undercut is rejected with -4.
            if (an < 0) // reject Undercut
                return -4;
            g = an / r_pitch;

            if (dep_sys == (int)DepthEnum.ShaperExact)
            {
                g = shap_dat[1] / d[9] * (mow / th + GearMath.Involute(shap_dat[10]) - GearMath.Involute(zetainv));
            }
            // y is the involute reference of the tooth at the pitch circle that each iteration
            // subtracts from.
            y = d[8] / pd + GearMath.Involute(pa);
            // recalc the lenght

            i = 1;
            // The search starts from half of d[11] and walks inward toward the bore plus tip
            // radius.
            t = d[11] / 2;
            af = r_base;
            if (dep_sys == (int)DepthEnum.ShaperExact) af = d[7] / 2;
            // In ShaperExact mode the convergence test compares against half the value in d[7],
            // not the base radius, so am below is measured from that circle instead.
            do
            {
                af1 = GearMath.Sqr(t) - GearMath.Sqr(r_bore + tip_r);
                // Math.Abs keeps the square root defined when t is slightly inside r_bore + tip_r
                // during the last step.
                af2 = Math.Abs(af1);
                af3 = Math.Pow(af2, 0.5);
                af4 = Math.Atan(af3 / (r_bore + tip_r));
                x = af4 - af3 / r_pitch;



                af5 = (r_pitch * (r_bore + tip_r) - GearMath.Sqr(t)) / (r_pitch * af3);
                aq = GearMath.arctand(af5);
                af7 = r_bore + tip_r;
                // Past the circle af the generating point is on the other side of the tooth, so
                // both angle terms change sign.
                if (af7 > af)
                {
                    x = -x;
                    aq = -aq;
                }
                af8 = GearMath.Sqr(t) + GearMath.Sqr(tip_r) - 2 * t * tip_r * GearMath.Sine(aq);
                ap = Math.Pow(af8, .5);
                af9 = tip_r * GearMath.Cosine(aq) / ap;
                ar = x + GearMath.arcsin(af9) * pi / 180;

                if (dep_sys == (int)DepthEnum.ShaperExact)
                {
                    zetainv = (GearMath.Sqr(shap_dat[2]) / 4 + GearMath.Sqr(shap_dat[11]) - GearMath.Sqr(t)) / (2 * shap_dat[11] * shap_dat[2] / 2);
                    zetainv = GearMath.arccos(zetainv);
                    af10 = shap_dat[2] / 2 / t * GearMath.Sine(zetainv);
                    ar = GearMath.arcsin(af10) * pi / 180 - shap_dat[1] / d[9] * (zetainv * pi / 180);
                }

                at = g + ar;
                // When the point radius ap lies inside the circle af the involute angle is taken
                // as zero, which also keeps Math.Acos from getting an argument above 1.
                if (af > ap)
                {
                    am = 0;
                }
                else
                {
                    af7 = af / ap;
                    am = Math.Acos(af7);
                }
                s = y - GearMath.Involute(am * 180 / pi);
                // The residual is the angle mismatch in radians; it must fall under e (tighter
                // when metric) for the diameter 2*ap to be accepted.
                af1 = at + s - pi_overn;
                if (Math.Abs(af1) < e) // Angle converged, get out
                {
                    // The returned value is a diameter, twice the converged point radius.
                    return 2 * ap;
                }
                // Newton-free correction: the radius t moves by the residual times half of t, so a
                // residual of 0.001 at t = 2 shifts t by 0.001.
                afi = af1 * t / 2;
                t = t + afi;
                i += 1; // count number of iterations to break out
            } while (i < 10000 && t > r_bore + tip_r);
            // Reaching the iteration cap means the residual never shrank below e, which is
            // reported as code error -2 rather than a tooth condition.
            if (i >= 10000) // maximum number of iteration reached, program error occured"
            {
                return -2;
            }
            // Leaving the loop any other way means t fell to the bore plus tip radius, reported as
            // -3.
            return -3; // Tooth bearing on other side, try increasing tooth thickness or increasing pressure angle
        }
        #endregion
        bool need_info = true;
        double[] depth = new double[9];
        public double[] shap_dat = new double[13];
        public double[] r1 = new double[30];
        public double[] r = new double[30];
        public double[] r2 = new double[30];
        public double[] d = new double[30];

        private bool metric;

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
        };

        public enum ItemsEnum : int
        {
            ZeroItem,
            CircularPitch,
            DiametralPitch, ModulePitch, PressureAngle,
            PitchDiameter, BasePitch, BaseDiameter, CircularTooth,
            NumberOfTeeth, MinorDiameter, MajorDiameter,
            WholeDepth, Addendum, Dedendum,
            HelixAngle, Lead, MeasureOverWires, WireSize,
            NormalCircularPitch, NormalDiametralPitch, NormalModulePitch, NormalPressureAngle,
            NormalPitchDiameter, NormalBasePitch, NormalBaseDiameter, NormalCircularTooth,
            SpanTeeth, SpanMeasure, MeasurePinToTooth
        }

        public enum ShaperTitles : int
        {
            ZeroItem,
            NumberTeeth, Major, Minor,
            PinOrSpanMeasure, Measure, PinOrSpan,
            ShaperTooth, ShaperPitchDiam, GeneratedDP,
            GeneratedPA, MeshedCenterDist, TIFDiam
        }

        private int dep_sys;
    }
}
