/*
 * Gear and worm measurement conversions, all static and stateless, built on GearMath trig and
 * involute helpers that take angles in degrees, as the explicit radian-to-degree conversions
 * before each call show. Most methods start from the same base quantities: teeth * circular pitch
 * / π, scaled by the cosine of the pressure angle. Many then solve an involute equation for an
 * angle through GearMath.InverseInvolute. Several return -1, or 0, when the geometry has no
 * solution, so callers must test for these values before using a result.
 */
using System;
using System.Security;

namespace NorreTro.Calculations
{
    public static class WormMath
    {
        #region Worm
        /// <summary>Converts Circular measure to Measure Over wire
        /// </summary> 
        public static double circ2mow(double c_p, double p_a, double teeth, double circ, double pin, double h_a)
        {
            // Example: teeth = 20 and c_p = 0.5 give pitchRadius = 10 / π ≈ 3.183.
            double pitchRadius;
            double baseRad;
            double factor = 1;
            double P;
            pitchRadius = (teeth * c_p) / Math.PI;
            baseRad = pitchRadius * GearMath.Cosine(p_a);
            double ppa = c_p * GearMath.Cosine(p_a);
            double xpa = (Math.Atan(GearMath.Tangent(h_a) * GearMath.Cosine(p_a)) * 180.0) / Math.PI;
            // The pin size is enlarged by 1 / cos(xpa), where xpa (in degrees) comes from the h_a
            // angle, before it enters the involute sum.
            double pceix = pin / GearMath.Cosine(xpa);
            double pp1 = baseRad * ((circ / pitchRadius) + GearMath.Involute(p_a));
            // If the base pitch minus the position of the tooth flank on the base circle exceeds
            // the adjusted pin, no valid measurement exists and -1 is returned.
            if ((ppa - pp1) > pceix)
            {
                return -1;
            }
            // P is the involute of the pressure angle at the pin centre; it must be positive for
            // InverseInvolute to give a usable angle.
            P = (circ / pitchRadius) + pceix / baseRad + GearMath.Involute(p_a) - Math.PI / teeth;
            double cosXX;
            if (P > 0)
            {
                cosXX = baseRad / GearMath.Cosine(GearMath.InverseInvolute(P));
            }
            else
            {
                return -1;
            }
            double dTeeth = (int)teeth;
            // With an odd tooth count the two wires do not lie opposite each other, so the centre
            // distance is scaled by cos(90° / teeth); for 25 teeth this is cos(3.6°) ≈ 0.998. With
            // an even count the factor stays 1.
            if (((int)dTeeth % 2) == 1)
            {
                factor = GearMath.Cosine(90 / teeth);
            }
            return cosXX * factor + pin;
        }

        /// <summary>Converts Measure Over Pin to Circular Tooth
        /// </summary>
        public static double mow2circ(double c_p, double p_a, int teeth, double mow, double pin)
        {
            double pitchRadius;
            double baseRad;
            double factor = 1;
            pitchRadius = (teeth * c_p) / Math.PI;
            baseRad = pitchRadius * GearMath.Cosine(p_a);
            double dTeeth;
            dTeeth = (int)teeth;
            if ((int)dTeeth % 2 == 1)
            {
                factor = GearMath.Cosine(90.0 / teeth);
            }
            double ff;
            // Reverses the last step of circ2mow: the pin is removed and the odd-tooth factor
            // divided out to recover the pin-centre distance.
            double global_P = (mow - pin) / factor;
            ff = GearMath.Involute(Math.Acos(baseRad / global_P) * 180.0 / Math.PI);
            // The Acos above only has a real result when global_P exceeds baseRad; otherwise -1 is
            // returned and ff is discarded.
            if (global_P > baseRad)
            {
                return pitchRadius * (Math.PI / teeth + ff - GearMath.Involute(p_a) - pin / baseRad);
            }
            return -1;
        }

        /// <summary>
        /// Builds a measurement over wires from a land width at the major diameter: the land's
        /// chord is turned into an angle with Asin and added to the involute roll angle and the pin
        /// term. The sum is then solved with InverseInvolute, as in circ2mow.
        /// </summary>
        public static double land2mow(double land, double major, int teeth, double b_p, double pin, double b_d)
        {
            double rollRadius;
            double roll;
            rollRadius = Math.PI * major / teeth;
            roll = Math.Acos(b_p / rollRadius) * 180.0 / Math.PI;
            if (roll == -1)
            {
                return -1;
            }
            double g1 = GearMath.Involute(roll);
            double Z2 = (major * Math.Asin(land / major) / major) + (pin / b_d) + g1 - (Math.PI / teeth);
            double factor = 1;
            double dTeeth;
            dTeeth = (int)teeth;
            if ((int)dTeeth % 2 == 1)
            {
                factor = GearMath.Cosine(90.0 / teeth);
            }
            return b_d * factor / GearMath.Cosine(GearMath.InverseInvolute(Z2)) + pin;
        }

        /// <returns>Returns the span clearance away from the major diameter.</returns>
        public static double get_land(int teeth, double b_p, double b_d, double major, double mow, double pin)
        {
            double rollRadius;
            double roll;
            rollRadius = Math.PI * major / teeth;
            roll = Math.Acos(b_p / rollRadius) * 180.0 / Math.PI;

            double factor = 1;
            if ((int)teeth % 2 == 1)
            {
                factor = GearMath.Cosine(90.0 / teeth);
            }
            double global_P = (mow - pin) / factor;

            double xmN = Math.Acos(b_d / global_P) * 180.0 / Math.PI;
            if (xmN == -1)
            {
                return -1;
            }
            double x = major * ((Math.PI / teeth) + GearMath.Involute(xmN) - GearMath.Involute(roll) - (pin / b_d));
            return major * Math.Sin(x / major);
        }

        /// <summary>
        /// Adds the space, converted to an angle in degrees by dividing by p_d, to arccos(b_d /
        /// p_d). The pin size is the difference of the tangents at the two angles, scaled by b_d.
        /// </summary>
        public static double opt_pin(double space, double p_d, double b_d)
        {
            double temp2 = GearMath.arccos(b_d / p_d);
            double temp3;
            temp3 = space * 180.0 / p_d / Math.PI;
            return b_d * (GearMath.Tangent(temp3 + temp2) - GearMath.Tangent(temp2));
        }

        public static double theo_apex(double p_a, double p_d, double tooth)
        {
            double PZ;
            // PZ is the angle whose involute equals the tooth's angular half-width plus the
            // involute of the pressure angle; a non-positive result gives -1.
            PZ = GearMath.InverseInvolute(tooth / p_d + GearMath.Involute(p_a));
            if (PZ > 0)
            {
                return p_d * GearMath.Cosine(p_a) / GearMath.Cosine(PZ);
            }
            return -1;
        }

        /// <summary>
        /// This int-teeth overload is picked over the double-teeth one below whenever teeth is an
        /// int. It returns -1 when the involute sum is not positive, and 0 when the pin term is at
        /// least as large as the tangent.
        /// </summary>
        public static double pin_cont(double p_a, int teeth, double b_d, double b_p, double tooth, double pin)
        {
            double PZ;
            double pcircThou = b_d / GearMath.Cosine(p_a);

            PZ = (tooth / pcircThou) + (pin / b_d) + GearMath.Involute(p_a) - (Math.PI / teeth);
            if (PZ <= 0)
            {
                return -1;
            }
            double cosXX = GearMath.InverseInvolute(PZ);
            if (GearMath.Tangent(cosXX) > pin / b_d)
            {
                return b_p * teeth / Math.Cos(Math.Atan(GearMath.Tangent(cosXX) - pin / b_d)) / Math.PI;
            }
            return 0;
        }

        /// <returns>Returns the N gear's spur span in circular thickness.</returns>
        public static double span2circ(double c_p, double p_a, int teeth, double measure, int over)
        {
            double pitchCurve;
            pitchCurve = (c_p * teeth) / Math.PI;
            double baseDiam;
            baseDiam = pitchCurve * GearMath.Cosine(p_a);
            double PB = c_p * GearMath.Cosine(p_a);
            // Subtracts (over - 1) base pitches from the measured span; for example, over = 3
            // removes 2 * PB before the remainder is turned back into a thickness at pitchCurve.
            return ((measure - (over - 1) * PB) / baseDiam - GearMath.Involute(p_a)) * pitchCurve;
        }

        public static double get_max_tiprad(double cp, double std_tooth, double pd, double std_minor, double pa)
        {
            double temp1;
            // A negative temp1 means no room for a tip radius, and 0 is returned.
            temp1 = cp - std_tooth - (pd - std_minor) * GearMath.Tangent(pa);
            if (temp1 >= 0)
            {
                return temp1 / (2 * GearMath.Tangent((90 - pa) / 2));
            }
            return 0;
        }

        public static void SpanSuggestions(double cp, double pa, double teeth, double circTooth, ref int teethSuggested, ref double measureSuggested, ref double contact)
        {
            double pRad;
            pRad = cp * teeth / Math.PI * GearMath.Cosine(pa);
            double bRad;
            double pc;
            pc = cp * GearMath.Cosine(pa);
            // A circTooth of zero or less falls back to half the circular pitch.
            bRad = pRad * ((circTooth > 0 ? circTooth : cp / 2) * GearMath.Cosine(pa) / pRad + GearMath.Involute(pa));
            if (teethSuggested == 0)
            {
                // A teethSuggested of 0 asks for a default. For example, teeth = 30 and pa = 20
                // give 30·20/180 + 1 ≈ 4.33, which rounds to 4; Math.Round uses banker's rounding
                // on exact halves. A non-zero value passed in by the caller is kept.
                teethSuggested = (int)Math.Round(teeth * pa / 180 + 1);
            }
            measureSuggested = (teethSuggested - 1) * pc + bRad;
            contact = Math.Sqrt(GearMath.Sqr(measureSuggested / 2) + GearMath.Sqr(pRad / 2)) * 2;
        }

        #region 3rd Tab

        public static double TrueOD(double Mow, double MeasureToOnePin, double WireSize, int Teeth)
        {
            // Unlike the other methods, this always applies the cos(90° / Teeth) correction,
            // whatever the parity of Teeth.
            double AngleClose = GearMath.Cosine(90.0 / Teeth);
            double Close = (Mow - WireSize) / AngleClose;
            double SumOfClose = Close + WireSize;
            return (MeasureToOnePin - (SumOfClose / 2)) * 2;
        }

        public static double RollAngleAtMajor(double baseDiam, double majorDiam)
        {
            // The roll angle is the tangent of the pressure angle at the major diameter, expressed
            // in degrees.
            return GearMath.Tangent(GearMath.arccos(baseDiam / majorDiam)) * 180.0 / Math.PI;
        }

        /// <summary>
        /// Determines how wide the teeth would be at the major diameter if measured normal to the
        /// planar gear's tooth surface.
        /// </summary>
        public static double NormalLand(
            double major,
            double lead,
            double baseTooth,
            double normalBaseDiam,
            double transBaseDiam
        )
        {
            // phiOut is the lead angle at the major diameter; the transverse land found from the
            // involute difference is projected normal by cos(phiOut).
            double phiOut = GearMath.arctand(Math.PI * major / lead);
            return major * GearMath.Cosine(phiOut) * (
                   baseTooth / normalBaseDiam - GearMath.Involute(GearMath.arccos(transBaseDiam / major))
            );
        }

        public static double MinorDiameter(double whole, double leadAngle, double pitch, double major, double throat, double dedendum)
        {
            return throat - whole * 2;
        }

        public static double MinorDiameterThirdCol(double whole, double leadAngle, double pitch, double major, double nonStdCD, double throat, double dedendum)
        {
            // A nonStdCD of 0 falls back to throat.
            if (nonStdCD == 0)
            {
                nonStdCD = throat;
            }
            return (nonStdCD - whole) * 2;
        }
        #endregion

        /// <summary>
        /// Same calculation as the int overload, except that the pin is corrected by the
        /// h_a-derived angle xpa and the result is a distance computed with baseRad rather than the
        /// b_p expression.
        /// </summary>
        public static double pin_cont(double p_a, double teeth, double h_a,
                                        double c_p, double tooth, double pin)
        {
            double temp1;
            double pitchRadius = teeth * c_p / Math.PI;
            double baseRad = pitchRadius * GearMath.Cosine(p_a);
            double temp2;
            double xpa = GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a));
            temp1 = tooth / pitchRadius + pin / GearMath.Cosine(xpa) / baseRad + GearMath.Involute(p_a) - Math.PI / teeth;
            if (temp1 <= 0)
            {
                return -1;
            }
            temp2 = GearMath.InverseInvolute(temp1);
            if (GearMath.Tangent(temp2) > pin / baseRad)
            {
                return baseRad / GearMath.Cosine(GearMath.arctand(GearMath.Tangent(temp2) - pin * GearMath.Cosine(xpa) / baseRad));
            }
            return 0;
        }
        public static double Dedendum(double minor, double pitch, double addendum, double whole)
        {
            double rval = 0;
            // The minor and pitch values are used when their product is positive, for example
            // pitch 2.0 and minor 1.6 giving 0.2. Otherwise whole minus addendum is used, and if
            // neither product is positive the result is 0.
            if ((minor) * (pitch) > 0)
            {
                rval = (pitch - minor) / 2.0f;
            }
            else if ((addendum) * (whole) > 0)
            {
                rval = whole - addendum;
            }
            return rval;
        }
        #endregion

    }
}
