using NorreTro.Calculations;
using Xunit;

namespace NorreTro.Tests
{
    public class GearMathTests
    {
        [Fact]
        public void InverseInvoluteUndoesInvoluteInDegrees()
        {
            Assert.Equal(20.0, GearMath.InverseInvolute(GearMath.Involute(20.0)), 5);
        }
    }
}
