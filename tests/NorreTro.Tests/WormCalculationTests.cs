/*
 * Checks WormCalculation directly, without its window: entries go into r1 by WormElement index,
 * and results are read from d, from r (the standard column in the test names) and from r2 (the
 * third column). Calculate sets the flags that entrcalc needs for a first calculation, and Change
 * follows the window's edit path: store the value, record Item_chg, call UserDataEntries, then
 * chg_calc. Other tests run Convert, or set Dep_sys and call ChangeDepth, on an already calculated
 * set. The expected values trace the textbook set: axial DP 4, 2 threads, 40 teeth and a 2.0 in
 * worm.
 */
using System;
using System.Linq;
using Xunit;
using E = NorreTro.Constant.WormElement;

namespace NorreTro.Tests
{
    /// <summary>
    /// Textbook worm set: axial DP 4, normal PA 20, 2 threads, 40 gear teeth, worm pitch
    /// diameter 2.0 in, entered as the worm window enters them and calculated once.
    /// </summary>
    public class WormCalculationTests
    {
        /// <summary>
        /// When a prepared worm is passed in, the depth and metric arguments are not used for it,
        /// so that worm's own settings apply.
        /// </summary>
        private static WormCalculation Calculate(Constant.WormDepth depth, bool metric = false, WormCalculation worm = null)
        {
            worm = worm ?? new WormCalculation { Metric = metric, Dep_sys = (int)depth };
            // The axial DP stays an inch pitch even in metric mode; only the worm pitch diameter
            // is given as 50.8 mm, which is 2.0 x 25.4.
            worm.r1[(int)E.AxialDP] = 4;
            worm.r1[(int)E.NormalPA] = 20;
            worm.r1[(int)E.NumberOfThreads] = 2;
            worm.r1[(int)E.NumberOfTeeth] = 40;
            worm.r1[(int)E.PitchDiameterWorm] = metric ? 50.8 : 2.0;
            // initialDataEntry is true only during entrcalc; clearing it afterwards makes later
            // Change calls count as edits to a calculated set.
            worm.initialDataEntry = true;
            worm.boolButtonCalc = true;
            Assert.True(worm.entrcalc());
            worm.initialDataEntry = false;
            return worm;
        }

        /// <summary>Custom Standard with addendum 0.3, whole depth 0.65, tooth 0.38 and throat 10.5.</summary>
        private static WormCalculation CalculatedCustomStandard()
        {
            // The custom throat, 10.5, is placed in r1 before Calculate adds the common entries.
            var worm = new WormCalculation { Dep_sys = 5, dep_sysEntry = 5, CustomDepth = true, tempCustomAddendum = 0.3, tempCustomWholeDepth = 0.65, tempCustomCTT = 0.38 };
            worm.r1[(int)E.ThroatDiameterGear] = 10.5;
            return Calculate(Constant.WormDepth.CustomStandard, worm: worm);
        }

        /// <summary>A changed entry, as the worm window passes it on.</summary>
        private static void Change(WormCalculation worm, E item, double value)
        {
            worm.r1[(int)item] = value;
            worm.Item_chg = (int)item;
            worm.UserDataEntries();
            // UserDataEntries runs before chg_calc, with Item_chg already naming the edited item.
            worm.chg_calc((int)item);
        }

        [Fact]
        public void HobDerivesGearLeadRatioAndCentreDistance()
        {
            // Worked values: gear PD = 40/4 = 10; lead = 2 x pi/4; ratio = 40/2; centre = (2 +
            // 10)/2 = 6; lead angle = atan((pi/2)/(2 pi)) = atan 0.25 = 14.03624; throat = 10 + 2
            // x 0.25 = 10.5; worm major = 2 + 2 x 0.25 = 2.5.
            var d = Calculate(Constant.WormDepth.Hob).d;
            Assert.Equal(10.0, d[(int)E.PitchDiameterGear], 5);
            Assert.Equal(Math.PI / 2, d[(int)E.Lead], 5);
            Assert.Equal(20.0, d[(int)E.Ratio], 5);
            Assert.Equal(6.0, d[(int)E.CenterDistance], 5);
            Assert.Equal(14.03624, d[(int)E.LeadAngle], 5);
            Assert.Equal(10.5, d[(int)E.ThroatDiameterGear], 5);
            Assert.Equal(2.5, d[(int)E.MajorDiameterWorm], 5);
            Assert.Equal(2.1571 / 4, d[(int)E.WholeDepth], 5);
        }

        [Fact]
        public void AgmaStubUsesStubAddendumAndDepth()
        {
            var d = Calculate(Constant.WormDepth.AGMAStub).d;
            // 10.4 = 10 + 2 x 0.2, so the stub addendum is 0.8/4.
            Assert.Equal(10.4, d[(int)E.ThroatDiameterGear], 5);
            Assert.Equal(1.8 / 4, d[(int)E.WholeDepth], 5);
        }

        [Fact]
        public void MetricEntryGivesMillimetres()
        {
            var d = Calculate(Constant.WormDepth.Shaper, metric: true).d;
            // 254 = 10 x 25.4 and 152.4 = 6 x 25.4.
            Assert.Equal(254.0, d[(int)E.PitchDiameterGear], 4);
            Assert.Equal(152.4, d[(int)E.CenterDistance], 4);
            Assert.Equal(2.25 / 4 * 25.4, d[(int)E.WholeDepth], 4);
        }

        [Fact]
        public void InchDiametralPitchRecomputesALeftoverModule()
        {
            var worm = new WormCalculation { Dep_sys = (int)Constant.WormDepth.Hob };
            worm.r1[(int)E.AxialMod] = 5;
            var d = Calculate(Constant.WormDepth.Hob, worm: worm).d;
            // The module 5 entered first is replaced by 25.4/4 = 6.35, taken from the inch DP.
            Assert.Equal(6.35, d[(int)E.AxialMod], 5);
        }

        [Fact]
        public void OverBallsAndBallEditsAreTakenAndCustomKeepsItsStandardOverBalls()
        {
            var hob = Calculate(Constant.WormDepth.Hob);
            Change(hob, E.MeasureOverBalls, 10.57813);
            Assert.Equal(10.57813, hob.d[(int)E.MeasureOverBalls], 5);
            // The given over-balls value yields an axial tooth thickness of 0.38854, against the
            // standard pi/8 = 0.39270.
            Assert.Equal(0.38854, hob.d[(int)E.AxialToothThickness], 5);
            Change(hob, E.BallDiameter, 0.45);
            Assert.Equal(0.45, hob.d[(int)E.BallDiameter], 5);

            var custom = CalculatedCustomStandard();
            double standard = custom.r[(int)E.MeasureOverBalls];
            Change(custom, E.MeasureOverBalls, standard - 0.01);
            // The standard column keeps its own over-balls value after the edit changes the given
            // one.
            Assert.Equal(standard, custom.r[(int)E.MeasureOverBalls], 5);
        }

        [Fact]
        public void NoPitchOfAnyFormIsRefused()
        {
            var worm = new WormCalculation { Dep_sys = (int)Constant.WormDepth.Hob, initialDataEntry = true, boolButtonCalc = true };
            worm.r1[(int)E.NormalPA] = 20;
            worm.r1[(int)E.NumberOfTeeth] = 40;
            // Only the pressure angle and tooth count are entered, with no DP, module or pitch, so
            // entrcalc must return false.
            Assert.False(worm.entrcalc());
        }

        [Fact]
        public void ChangedCentreDistanceGivesThirdColumnGearAndStandardClearsIt()
        {
            var worm = Calculate(Constant.WormDepth.Hob);
            Change(worm, E.CenterDistance, 6.1);
            Assert.Equal(6.1, worm.d[(int)E.CenterDistance], 5);
            Assert.Equal(6.0, worm.r[(int)E.CenterDistance], 5);
            // 10.2 = 2 x 6.1 - 2.0, and the third column's axial DP becomes 40 / 10.2.
            Assert.Equal(10.2, worm.r2[(int)E.PitchDiameterGear], 5);
            Assert.Equal(40 / 10.2, worm.r2[(int)E.AxialDP], 5);
            Change(worm, E.CenterDistance, 6.0);
            // Entering the standard centre distance again resets the third column entries to zero.
            Assert.Equal(0.0, worm.r2[(int)E.PitchDiameterGear]);
            Assert.Equal(0.0, worm.r2[(int)E.AxialDP]);
        }

        [Fact]
        public void FullFilletCentreDistanceChangeThroatStandsOnThisGear()
        {
            var worm = Calculate(Constant.WormDepth.FullFillet);
            Change(worm, E.CenterDistance, 6.1);
            Assert.InRange(worm.r2[(int)E.ThroatDiameterGear], 10.5, 10.7);
        }

        [Fact]
        public void CustomStandardCentreDistanceChangeKeepsTheStandardThroat()
        {
            var worm = CalculatedCustomStandard();
            Change(worm, E.CenterDistance, 6.1);
            Assert.Equal(10.5, worm.r[(int)E.ThroatDiameterGear], 5);
        }

        [Fact]
        public void MetricCentreDistanceChangeKeepsInchPitchesAndMillimetres()
        {
            var worm = Calculate(Constant.WormDepth.Hob, metric: true);
            Change(worm, E.CenterDistance, 6.1 * 25.4);
            // sqrt 17 = 4 / cos(atan 0.25), because cos(atan 0.25) = 4 / sqrt 17.
            Assert.Equal(Math.Sqrt(17), worm.d[(int)E.NormalDP], 5);
            Assert.Equal(2.5 * 25.4, worm.d[(int)E.MajorDiameterWorm], 4);
            Assert.Equal(25.4 * 10.2 / 40, worm.r2[(int)E.AxialMod], 4);
            // 19.717 = 25.4 x pi / 4.04706, the third column normal DP traced in the convert test
            // below.
            Assert.Equal(19.717, worm.r2[(int)E.NormalCP], 3);
            Assert.Equal(10.5 * 25.4, worm.r2[(int)E.ThroatDiameterGear], 4);
        }

        [Fact]
        public void ConvertAgmaStubScalesCircularPitches()
        {
            var worm = Calculate(Constant.WormDepth.AGMAStub);
            worm.Convert();
            Assert.Equal(Math.PI / 4 * 25.4, worm.d[(int)E.AxialCP], 4);
            // pi / sqrt 17 is the inch normal circular pitch, scaled here to millimetres.
            Assert.Equal(Math.PI / Math.Sqrt(17) * 25.4, worm.r[(int)E.NormalCP], 4);
        }

        [Fact]
        public void DepthChangeThirdColumnThroatStandsOnGearPitchDiameter()
        {
            var worm = Calculate(Constant.WormDepth.Hob);
            Change(worm, E.ThroatDiameterGear, 10.4);
            worm.Dep_sys = (int)Constant.WormDepth.Shaper;
            worm.ChangeDepth();
            // 10.5 = 10 + 2 x 0.25 for Shaper and 10.4 = 10 + 2 x 0.2 for AGMA stub, both built on
            // the gear PD 10 and not on the entered 10.4.
            Assert.Equal(10.5, worm.r2[(int)E.ThroatDiameterGear], 5);
            worm.Dep_sys = (int)Constant.WormDepth.AGMAStub;
            worm.ChangeDepth();
            Assert.Equal(10.4, worm.r2[(int)E.ThroatDiameterGear], 5);
            Assert.Equal(0.0, worm.r2[(int)E.Lead]);
        }

        [Fact]
        public void MetricDepthChangesKeepThroatAndMillimetreDepth()
        {
            var worm = Calculate(Constant.WormDepth.Hob, metric: true);
            worm.Dep_sys = (int)Constant.WormDepth.Shaper;
            worm.ChangeDepth();
            Assert.Equal(2.25 / 4 * 25.4, worm.r[(int)E.WholeDepth], 4);
            worm.Dep_sys = (int)Constant.WormDepth.Hob;
            worm.ChangeDepth();
            Assert.Equal(10.5 * 25.4, worm.d[(int)E.ThroatDiameterGear], 4);
            Assert.Equal(2.1571 / 4 * 25.4, worm.r[(int)E.WholeDepth], 4);
        }

        [Fact]
        public void ToothThicknessAndCentreDistanceEditsKeepTheOther()
        {
            var hob = Calculate(Constant.WormDepth.Hob);
            Change(hob, E.AxialToothThickness, 0.38);
            Assert.Equal(6.0, hob.d[(int)E.CenterDistance], 5);
            var stub = Calculate(Constant.WormDepth.AGMAStub);
            Change(stub, E.CenterDistance, 6.1);
            // pi/8 is half the axial circular pitch pi/4, which stays unchanged after the centre
            // distance edit.
            Assert.Equal(Math.PI / 8, stub.d[(int)E.AxialToothThickness], 5);
        }

        [Fact]
        public void ToothCountEditKeepsTheToothEntryInTheOverBalls()
        {
            var hob = Calculate(Constant.WormDepth.Hob);
            Change(hob, E.AxialToothThickness, 0.36);
            Change(hob, E.NumberOfTeeth, 41);
            Assert.Equal(0.36, hob.d[(int)E.AxialToothThickness], 5);
            // The given over-balls value is derived from the 0.36 tooth entry, while the standard
            // one (10.83069) comes from the standard thickness.
            Assert.Equal(10.75035, hob.d[(int)E.MeasureOverBalls], 5);
            Assert.Equal(10.83069, hob.r[(int)E.MeasureOverBalls], 5);
        }

        [Fact]
        public void ConvertToMetricAndBack()
        {
            var worm = Calculate(Constant.WormDepth.Hob);
            double overBalls = worm.d[(int)E.MeasureOverBalls], ball = worm.d[(int)E.BallDiameter];
            worm.Convert();
            Assert.True(worm.Metric);
            Assert.Equal(254.0, worm.d[(int)E.PitchDiameterGear], 4);
            Assert.Equal(2.1571 / 4 * 25.4, worm.d[(int)E.WholeDepth], 4);
            Assert.Equal(Math.PI / 8 * 25.4, worm.d[(int)E.AxialToothThickness], 4);
            Assert.Equal(overBalls * 25.4, worm.d[(int)E.MeasureOverBalls], 4);
            Assert.Equal(ball * 25.4, worm.d[(int)E.BallDiameter], 4);
            // The third column stays zero after conversion when it was never filled.
            Assert.Equal(0.0, worm.r2[(int)E.PitchDiameterWorm]);
            worm.Convert();
            Assert.False(worm.Metric);
            Assert.Equal(2.1571 / 4, worm.d[(int)E.WholeDepth], 5);
            Assert.Equal(Math.PI / 8, worm.d[(int)E.AxialToothThickness], 5);
            Assert.Equal(overBalls, worm.d[(int)E.MeasureOverBalls], 5);
        }

        [Fact]
        public void ConvertKeepsTheThirdColumnPitchAndScalesItsWormDiameter()
        {
            var worm = Calculate(Constant.WormDepth.Hob);
            Change(worm, E.CenterDistance, 6.1);
            worm.Convert();
            // 4.04706 = (40 / 10.2) / cos(atan 0.255), where 0.255 = (2 pi / 3.92157) / (2 pi). It
            // is unchanged by conversion because it is an inch pitch.
            Assert.Equal(4.04706, worm.r2[(int)E.NormalDP], 5);
            Assert.Equal(2.2 * 25.4, worm.r2[(int)E.PitchDiameterWorm], 4);
            worm.Convert();
            Assert.Equal(4.04706, worm.r2[(int)E.NormalDP], 5);
            Assert.Equal(2.2, worm.r2[(int)E.PitchDiameterWorm], 5);
        }

        [Fact]
        public void ExportTextNamesTheWormScreen()
        {
            var lines = Calculate(Constant.WormDepth.Hob).Export(1);
            Assert.Equal("*English*          Worm Gears Screen     Hob 2.1571", lines[0]);
            var gear = lines.Single(l => l.StartsWith("9 Pitch Diam. - Gear"));
            // The text after column 25 holds the given and standard gear pitch diameters,
            // separated by spaces.
            Assert.Equal(new[] { "10", "10" }, gear.Substring(25).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Contains(lines, l => l.StartsWith("Span of 5 teeth measures 3.4612 "));
        }
    }
}
