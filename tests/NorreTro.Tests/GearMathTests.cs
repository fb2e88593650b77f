/*
 * Checks the shared gear formulas without any window: involute and its inverse in degrees, the
 * inverse trig helpers that answer −1 out of range, number parsing, and measurement over or
 * between wires for textbook external spur, external helical and internal spur gears.
 */
using NorreTro.Calculations;
using Xunit;

namespace NorreTro.Tests
{
    public class GearMathTests
    {
        [Fact]
        public void InverseInvoluteUndoesInvoluteInDegrees()
        {
            // inv(20°) = tan 20° − 20π / 180 ≈ 0.014904, and the inverse must give back 20.
            Assert.Equal(20.0, GearMath.InverseInvolute(GearMath.Involute(20.0)), 5);
            // A value beyond the involute near 90 degrees never converges.
            Assert.Equal(-1, GearMath.InverseInvolute(1e9));
        }

        [Fact]
        public void InverseTrigFlagsOutOfRangeWithMinusOne()
        {
            // An out-of-range cosine gives −1; angles come back in degrees, so arccos(0) is 90.
            Assert.Equal(-1, GearMath.arccos(1.5));
            Assert.Equal(90, GearMath.arccos(0));
            Assert.Equal(-1, GearMath.arcsin(1));
            // arcsin(0.5) is 30 degrees to nine places.
            Assert.Equal(30.0, GearMath.arcsin(0.5), 9);
        }

        [Fact]
        public void ParseDoubleFromStringRefusesEmptyAndBadText()
        {
            Assert.False(GearMath.ParseDoubleFromString("", out _));
            Assert.False(GearMath.ParseDoubleFromString("abc", out _));
            Assert.True(GearMath.ParseDoubleFromString("2.5", out double value));
            Assert.Equal(2.5, value);
        }

        [Fact]
        public void ExternalSpurMeasurementOverWiresOnTextbookGear()
        {
            // 30 teeth, 10 DP, 20 degrees, tooth 0.15708, wire 0.1728: 3.2410 over wires.
            Assert.Equal(3.2410, ExternalSpurMath.circ2mow(System.Math.PI / 10, 20, 30, System.Math.PI / 20, 0.1728), 4);
        }

        [Fact]
        public void ExternalHelicalMeasurementOverWiresOnTextbookGear()
        {
            // 30 teeth, normal 10 DP and 20 degrees, 15 degree helix: transverse PA 20.6469.
            double cp = System.Math.PI / (10 * System.Math.Cos(15 * System.Math.PI / 180));
            // The tooth thickness is half the transverse circular pitch, and tan 20° / cos 15° =
            // 0.37681 gives the 20.6469° transverse angle passed in.
            Assert.Equal(3.3473, ExternalHelicalMath.circ2mow(cp, 20.64690, 30, cp / 2, 0.1728, 15), 4);
        }

        [Fact]
        public void InternalSpurMeasurementBetweenPinsOnTextbookGear()
        {
            // The 30-tooth, 10 DP, 20° internal gear with a half-pitch thickness and 0.168 pins
            // measures 2.7665 between them.
            Assert.Equal(2.7665, InternalSpurMath.circ2muw(System.Math.PI / 10, 20, 30, System.Math.PI / 20, 0.168), 4);
        }
    }
}
