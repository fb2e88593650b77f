/*
 * Computes worm dimensions on the shared arrays and fields of this partial class: ball diameter,
 * pitch values, minor diameter and dedendum, throat diameter and center distance. The d array
 * holds working values and r holds reference copies. r1 and r2 are other stored sets that are only
 * read here, apart from r2[16]. The methods pass results only through these arrays and fields such
 * as Metric, dep_sys, entered and Item_chg, so call order decides what each one sees. For example,
 * new_axcp writes the d[2] and d[9] values that ThroatAGMA reads. Several steps convert a value
 * between inches and millimetres based on its size alone.
 */
using System;
using System.Windows.Forms;
using NorreTro.CustomControls;
using NorreTro.Calculations;

namespace NorreTro
{
    public partial class WormCalculation
    {
        /// <summary>
        /// Saves the values at the index of the changed item (Item_chg) into RestoreD and RestoreR.
        /// RestoreD takes the r1 value, not the d value.
        /// </summary>
        public void UserDataEntries()
        {

            RestoreD[Item_chg] = r1[Item_chg];
            RestoreR[Item_chg] = r[Item_chg];

        }
        /// <summary>
        /// Writes to d[31] the same angle that MinorDiameterSecondScreen stores in
        /// TransversePressureAngle: arctan(tan d[7] / cos d[14]), computed in degrees through
        /// GearMath.
        /// </summary>
        private void SubMath()
        {
            SubMathVariable = GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]);
            d[31] = GearMath.arctand(SubMathVariable);
        }



        /// <summary>
        /// Chooses d[22] according to entered. "O" or "o" asks opt_pin for a size that fits the
        /// space e. "S" or "s" uses the fixed ratio 1.6458·d[1]/π. Any other value keeps the
        /// BallDiameter already set, converts its units and writes it to both d[22] and r[22]. Only
        /// that last case updates r[22].
        /// </summary>
        public void ModuleBallDiameter()
        {

            // The axial CTT is turned to normal by cos(d[14]) before it is taken from the normal CP
            // d[4] to give the space used by the pin routine.
            normalCTT = d[20] * GearMath.Cosine(d[14]);
            double e = d[4] - normalCTT;
            if (entered == "O" || entered == "o")
            {
                d[22] = ExternalHelicalMath.opt_pin(e, d[4], d[7], d[14], d[8]);
                BallDiameter = d[22];
            }
            if (entered == "S" || entered == "s")
            {
                d[22] = 1.6458 * d[1] / Math.PI;
                BallDiameter = d[22];
            }
            if (!(entered == "S") && !(entered == "s") && !(entered == "O") && !(entered == "o"))
            {
                // In metric mode, an entry below 1 is taken as inches, so 0.1 becomes 2.54.
                if (Metric)
                {
                    if (BallDiameter < 1) { BallDiameter = BallDiameter * 25.4; }
                }
                // In inch mode, an entry above 1 is taken as millimetres, so 3.175 becomes 0.125.
                if (!Metric)
                {
                    if (BallDiameter > 1) { BallDiameter = BallDiameter / 25.4; }
                }
                d[22] = BallDiameter;
                r[22] = BallDiameter;
            }
        }
        /// <summary>
        /// Derives d[2], d[3], d[13] and d[9] from d[1] and mirrors them into r. With d[1] = 0.5 in
        /// inch mode, d[2] = 6.2832 and d[3] = 25.4/6.2832 = 4.0425. In metric mode, d[2] is first
        /// scaled by 25.4, which makes d[3] much smaller.
        /// </summary>
        private void new_axcp()
        {
            d[2] = Math.PI / d[1];
            if (metric) { d[2] = d[2] * 25.4; }
            d[3] = 25.4 / d[2];
            // Math.Round rounds halves to even by default, so d[15] = 2.5 gives a factor of 2, not
            // 3.
            d[13] = d[1] * Math.Round(d[15]);
            d[9] = d[8] * d[1] / Math.PI;
            r[9] = d[9];
            r[1] = d[1];
            r[2] = d[2];
            r[3] = d[3];
            r[13] = d[13];
        }
        /// <summary>
        /// Sets r[23], d[27], r[27], Dedendum, ded3 and tempMinorDiameter. For a given Metric
        /// setting, exactly one inner block runs in each dep_sys branch, because &amp;&amp; binds
        /// tighter than ||. CTTentry is compared with CTT at 5 decimals in inches and at 4 in
        /// metric.
        /// </summary>
        public void MinorDiameterSecondScreen()
        {
            double diff = 0;

            if (dep_sys != 5)
            {
                // When the thickness has changed, r[23] comes from WormMath.MinorDiameter and the
                // dedendum is (r[9] − r[23])/2.
                if ((Math.Round(CTTentry, 5) != Math.Round(CTT, 5)) && !Metric || (Math.Round(CTTentry, 4) != Math.Round(CTT, 4)) && Metric)
                {

                    TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]));
                    r[23] = WormMath.MinorDiameter(r[12], d[13], d[24], d[17], r[11], r[27]);


                    d[27] = (r[9] - r[23]) / 2.0f;
                    Dedendum = d[27];
                    r[27] = d[27];
                    // For dep_sys 3 after the first entry, r[30] replaces r[20] before the
                    // thickness change is measured.
                    if (dep_sys == 3 && initialDataEntry == false) { r[20] = r[30]; }
                    // Converts half the change in thickness into extra depth along the flank. With
                    // r[20] − r1[20] = 0.01 and a 20° angle, diff = 0.005/0.36397 ≈ 0.01374, so
                    // minor3 shrinks by about 0.0275.
                    diff = (r[20] - r1[20]) * 0.5 / GearMath.Tangent(TransversePressureAngle);
                    ded3 = r[27] + diff;
                    minor3 = r[9] - (2 * ded3);
                    tempMinorDiameter = minor3;
                }

                if ((Math.Round(CTTentry, 5) == Math.Round(CTT, 5)) && !Metric || (Math.Round(CTTentry, 4) == Math.Round(CTT, 4)) && Metric)
                {

                    TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]));
                    // When the thickness is unchanged, the minor diameter is r2[11] less twice
                    // r[12], and minor3 keeps it without the diff correction.
                    r[23] = r2[11] - r[12] * 2;
                    d[27] = (r[9] - r[23]) / 2.0f;
                    Dedendum = d[27];
                    r[27] = d[27];
                    if (dep_sys == 3 && initialDataEntry == false) { r[20] = r[30]; }
                    diff = (r[20] - r1[20]) * 0.5 / GearMath.Tangent(TransversePressureAngle);
                    ded3 = r[27] + diff;
                    minor3 = r[23];
                    tempMinorDiameter = minor3;
                }
            }
            else if (dep_sys == 5)
            {
                if ((Math.Round(CTTentry, 5) != Math.Round(CTT, 5)) && !Metric || (Math.Round(CTTentry, 4) != Math.Round(CTT, 4)) && Metric)
                {

                    TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]));
                    // WholeDepth uses the Dedendum left by an earlier call, because Dedendum is
                    // only reassigned a few lines later.
                    WholeDepth = Addendum + Dedendum;
                    r[23] = WormMath.MinorDiameter(WholeDepth, r[13], r[24], r[17], r[11], r[27]);


                    d[27] = (r[9] - r[23]) / 2.0f;
                    Dedendum = d[27];
                    r[27] = d[27];
                    diff = (r[20] - r1[20]) * 0.5 / GearMath.Tangent(TransversePressureAngle);
                    ded3 = r[27] + diff;
                    minor3 = r[9] - (2 * ded3);
                    tempMinorDiameter = minor3;
                }

                if ((Math.Round(CTTentry, 5) == Math.Round(CTT, 5)) && !Metric || (Math.Round(CTTentry, 4) == Math.Round(CTT, 4)) && Metric)
                {

                    TransversePressureAngle = GearMath.arctand(GearMath.Tangent(d[7]) / GearMath.Cosine(d[14]));
                    WholeDepth = Addendum + Dedendum;
                    // This first r[23] serves only to derive d[27] and r[27]. MinorDiameter then
                    // overwrites r[23] using that new r[27].
                    r[23] = r2[11] - r[12] * 2;
                    d[27] = (r[9] - r[23]) / 2.0f;
                    Dedendum = d[27];
                    r[27] = d[27];
                    r[23] = WormMath.MinorDiameter(WholeDepth, r[13], r[24], r[17], r[11], r[27]);
                    diff = (r[20] - r1[20]) * 0.5 / GearMath.Tangent(TransversePressureAngle);
                    ded3 = r[27] + diff;
                    minor3 = r[23];
                    tempMinorDiameter = minor3;
                }

            }
        }


        /// <summary>
        /// Both throat diameters equal twice a depth term plus the pitch diameter, using 1/d[2] or
        /// 0.8/d[2] for the depth. With d[2] = 8 and d[9] = 1.0, the throat is 1.25, or 1.2 for
        /// fine. d[11] is selected by dep_sysEntry, while r[11] is selected by dep_sys.
        /// </summary>
        public void ThroatAGMA()
        {
            if (dep_sysEntry != 4) //Not fine
            {
                ChangeDepthThroat = 1 / d[2] * 2 + d[9];
                // In metric mode, the same depth term is scaled by 25.4.
                if (Metric)
                {
                    ChangeDepthThroat = 1 / d[2] * 25.4 * 2 + d[9];
                }
                d[11] = ChangeDepthThroat;

            }
            if (dep_sysEntry == 4) //Fine
            {
                ChangeDepthThroat = 0.8 / d[2] * 2 + d[9];
                if (Metric)
                {
                    ChangeDepthThroat = 0.8 / d[2] * 25.4 * 2 + d[9];
                }
                d[11] = ChangeDepthThroat;
            }
            if (dep_sys != 4)
            {
                NoChangeThroatStd = 1 / r[2] * 2 + r[9];
                if (Metric)
                {
                    NoChangeThroatStd = 1 / r[2] * 25.4 * 2 + r[9];
                }
                r[11] = NoChangeThroatStd;
            }

            if (dep_sys == 4)
            {
                NoChangeThroatStd = 0.8 / r[2] * 2 + r[9];
                if (Metric)
                {
                    NoChangeThroatStd = 0.8 / r[2] * 25.4 * 2 + r[9];
                }
                r[11] = NoChangeThroatStd;
            }
            // NonStdCD takes r[11] only when d[20] matches r[20] at the unit's precision, the
            // calculate flag is set, and d[16] and d[18] exactly equal their r counterparts.
            if (dep_sys == 4)
            {
                if (Math.Round(d[20], 5) == Math.Round(r[20], 5) && !Metric && boolButtonCalc || Math.Round(d[20], 4) == Math.Round(r[20], 4) && Metric && boolButtonCalc)
                {
                    if (d[16] == r[16] && d[18] == r[18]) { NonStdCD = r[11]; }
                }
            }

        }
        /// <summary>
        /// Settles d[18] through a sequence of overrides, so later steps may replace the value set
        /// by earlier ones. Each conversion treats a metric value below 10 as inches and an inch
        /// value above 10 as millimetres. For example, 5 in metric becomes 127. Converted values
        /// land outside those limits, so repeating a conversion leaves them unchanged.
        /// </summary>
        private void CenterDistance()
        {
            // This test reads UserEntryCenterDistance before the unit conversion below.
            if (UserEntryCenterDistance != d[16] && Item_chg == 18 && UserEntryCenterDistance > 0)
            {
                StandardCenterDistance = UserEntryCenterDistance;
                AGMAStandardCenterDistance = UserEntryCenterDistance;
                d[18] = StandardCenterDistance;
            }
            if (Metric && UserEntryCenterDistance < 10) { UserEntryCenterDistance = UserEntryCenterDistance * 25.4; }
            else if (!Metric && UserEntryCenterDistance > 10) { UserEntryCenterDistance = UserEntryCenterDistance / 25.4; }
            if (AGMAStandardCenterDistance < 10 && Metric) { AGMAStandardCenterDistance = AGMAStandardCenterDistance * 25.4; }
            else if (AGMAStandardCenterDistance > 10 && !Metric) { AGMAStandardCenterDistance = AGMAStandardCenterDistance / 25.4; }
            StandardCenterDistance = AGMAStandardCenterDistance;
            StandardPitchDiameter = AGMAStandardPitchDiameter;
            if (StandardCenterDistance < 10 && Metric) { StandardCenterDistance = StandardCenterDistance * 25.4; }
            else if (StandardCenterDistance > 10 && !Metric) { StandardCenterDistance = StandardCenterDistance / 25.4; }
            // StandardPitchDiameter is compared here before its own unit conversion two lines
            // further down.
            if (StandardPitchDiameter != d[16] && boolButtonCalc == true && initialDataEntry == false)
            {
                d[18] = AGMAStandardCenterDistance;
                StandardCenterDistance = AGMAStandardCenterDistance;
            }
            if (StandardPitchDiameter > 10 && !Metric) { StandardPitchDiameter = StandardPitchDiameter / 25.4; }
            else if (StandardPitchDiameter < 10 && Metric) { StandardPitchDiameter = StandardPitchDiameter * 25.4; }
            if (StandardCenterDistance > 10 && !Metric) { StandardCenterDistance = StandardCenterDistance / 25.4; }
            else if (StandardCenterDistance < 10 && Metric) { StandardCenterDistance = StandardCenterDistance * 25.4; }
            if (d[16] != StandardPitchDiameter && boolButtonCalc == true)
            {
                if (StandardCenterDistance < 10 && Metric) { StandardCenterDistance = StandardCenterDistance * 25.4; }
                else if (StandardCenterDistance > 10 && !Metric) { StandardCenterDistance = StandardCenterDistance / 25.4; }
                d[18] = StandardCenterDistance;
            }
            // For the "S" or "O" ball modes, a stored recovery distance takes priority over the
            // user's entry.
            if ((entered == "S" || entered == "s" || entered == "O" || entered == "o")) { if (tempCenterDistanceRecovery > 0) { d[18] = tempCenterDistanceRecovery; } else { d[18] = UserEntryCenterDistance; } }

            // The chains below run at most one branch. For dep_sys 2, 3 or 4, a new user entry for
            // item 18 takes priority over the value derived from pitch diameter.
            if (UserEntryCenterDistance != d[18] && dep_sys == 3 && UserEntryCenterDistance > 0 && Item_chg == 18)
            {
                if (Metric && UserEntryCenterDistance < 10) { UserEntryCenterDistance = UserEntryCenterDistance * 25.4; }
                else if (!Metric && UserEntryCenterDistance > 10) { UserEntryCenterDistance = UserEntryCenterDistance / 25.4; }
                d[18] = UserEntryCenterDistance;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (UserEntryCenterDistance != d[18] && dep_sys == 4 && UserEntryCenterDistance > 0 && Item_chg == 18)
            {
                if (Metric && UserEntryCenterDistance < 10) { UserEntryCenterDistance = UserEntryCenterDistance * 25.4; }
                else if (!Metric && UserEntryCenterDistance > 10) { UserEntryCenterDistance = UserEntryCenterDistance / 25.4; }
                d[18] = UserEntryCenterDistance;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (UserEntryCenterDistance != d[18] && dep_sys == 2 && UserEntryCenterDistance > 0 && Item_chg == 18)
            {
                if (Metric && UserEntryCenterDistance < 10) { UserEntryCenterDistance = UserEntryCenterDistance * 25.4; }
                else if (!Metric && UserEntryCenterDistance > 10) { UserEntryCenterDistance = UserEntryCenterDistance / 25.4; }
                d[18] = UserEntryCenterDistance;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (dep_sys == 1 && d[16] != StandardPitchDiameter)
            {
                // r2[16] keeps the pitch diameter before its unit conversion.
                r2[16] = StandardPitchDiameter;
                if (StandardPitchDiameter < 10 && Metric) { StandardPitchDiameter *= 25.4; }
                else if (StandardPitchDiameter > 10 && !Metric) { StandardPitchDiameter /= 25.4; }
                // The center distance is the mean of the two pitch diameters. With 4.0 and 1.0 it
                // is 2.5. No branch runs for dep_sys 5.
                d[18] = (StandardPitchDiameter + r[9]) / 2.0f;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (dep_sys == 2 && d[16] != StandardPitchDiameter)
            {
                r2[16] = StandardPitchDiameter;
                if (StandardPitchDiameter < 10 && Metric) { StandardPitchDiameter *= 25.4; }
                else if (StandardPitchDiameter > 10 && !Metric) { StandardPitchDiameter /= 25.4; }
                d[18] = (StandardPitchDiameter + r[9]) / 2.0f;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (dep_sys == 3 && d[16] != StandardPitchDiameter)
            {
                r2[16] = StandardPitchDiameter;
                if (StandardPitchDiameter < 10 && Metric) { StandardPitchDiameter *= 25.4; }
                else if (StandardPitchDiameter > 10 && !Metric) { StandardPitchDiameter /= 25.4; }
                d[18] = (StandardPitchDiameter + r[9]) / 2.0f;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
            else if (dep_sys == 4 && d[16] != StandardPitchDiameter)
            {
                r2[16] = StandardPitchDiameter;
                if (StandardPitchDiameter < 10 && Metric) { StandardPitchDiameter *= 25.4; }
                else if (StandardPitchDiameter > 10 && !Metric) { StandardPitchDiameter /= 25.4; }
                d[18] = (StandardPitchDiameter + r[9]) / 2.0f;
                if (Metric && d[18] < 10) { d[18] *= 25.4; }
                if (!Metric && d[18] > 10) { d[18] /= 25.4; }
            }
        }
    }
}
