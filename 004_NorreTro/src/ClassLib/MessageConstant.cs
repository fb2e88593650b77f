/*
 * Holds three error texts, as compile-time constant strings, for a calculation missing its depth
 * system, its measurement system or enough pitch input.
 */
namespace NorreTro.ClassLib
{
    /// <summary>Message Constants</summary>
    public static class MessageConstant
    {
        public const string ErrorDepthSystemNotSet = "Depth System is required for calculation.";
        public const string ErrorMeasurementSystemNotSet = "Measurement System is required for calculation.";
        /// <summary>
        /// The joined literals fold into one constant, so the text shows on separate lines, with
        /// the '- or -' line indented between the two choices.
        /// </summary>
        public const string ErrorPitchRequirement = "Please provide at least one 'pitch'" +
                                                    "\n                    - or -" +
                                                    "\n'Number Of Teeth' & 'Pitch Diameter Gear'" +
                                                    "\n" +
                                                    "\n to complete calculation.";
    }
}
