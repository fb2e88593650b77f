/*
 * Supplies the shared degree-based trigonometry, the involute and its inverse, squaring, unit
 * constants and a string parser for the gear classes. Out-of-domain inputs give fixed values of 0,
 * 90 or -1 instead of exceptions, and several callers test for these values.
 */
using System;

namespace NorreTro.Calculations
{
    public static class GearMath
    {
        /// <summary>
        /// The bisection stops once the involute is within this distance of the target.
        /// </summary>
        const double epsilon = 0.00000001;

        /// <summary>
        /// 25.4 is millimetres per inch, and ImperialFactor is close to its reciprocal.
        /// </summary>
        public const double MetricFactor = 25.4;

        private const double ImperialFactor = 0.03937008;

        public const double HobWholeDepthFactor = 2.1571;


        //Inverse Involute Function using bisection between 0 and 90 degrees.
        public static double InverseInvolute(double value)
        {
            // A value at or below epsilon, such as 0, never enters the loop and returns 0; callers
            // treat a non-positive result as failure.
            double rightLimit = 90;
            double leftLimit = 0;

            double inversedVal = 0;
            double involutedVal = 0;
            double x = 0;
            int counter = 0;

            while (Math.Abs(value - involutedVal) > epsilon && counter < 50)
            {
                counter++;
                inversedVal = (rightLimit + leftLimit) / 2;
                x = inversedVal * Math.PI / 180.0;
                involutedVal = Math.Tan(x) - x;

                // tan(x) − x rises across 0–90 degrees, so raising the lower limit when below the
                // target keeps the root bracketed; each pass halves the interval.
                if (involutedVal < value)
                {
                    leftLimit = inversedVal;
                }
                else
                {
                    rightLimit = inversedVal;
                }

                // No convergence after 50 halvings, an interval of 90/2^50, returns -1; a value
                // below −epsilon always ends here because the involute is never negative in range.
                if (counter >= 50)
                {
                    return -1;
                }
            }

            return inversedVal;
        }

        public static double Involute(double arg)
        {
            // Outside the open range 0–90 returns 0; Involute(20) ≈ 0.363970 − 0.349066 =
            // 0.014904.
            if ((arg > 0) && (arg < 90))
            {
                return Math.Tan(arg * Math.PI / 180.0) - arg * Math.PI / 180.0;
            }
            else
            {
                return 0;
            }
        }

        public static double Cosine(double degrees)
        {
            return Math.Cos(degrees * Math.PI / 180.0);
        }

        public static double Sine(double degrees)
        {
            return Math.Sin(degrees * Math.PI / 180.0);
        }

        public static double Tangent(double degrees)
        {
            return Math.Tan(degrees * Math.PI / 180.0);
        }

        /// <summary>
        /// Square a number
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static double Sqr(double arg)
        {
            return arg * arg;
        }

        public static double arcsin(double arg)
        {
            // ±1 and anything beyond return -1; otherwise the result is in degrees.
            if (arg >= 1 || arg <= -1)
            {
                return -1;
            }
            else
            {
                return Math.Asin(arg) * 180.0 / Math.PI;
            }

        }


        public static double arccos(double arg)
        {
            // Zero short-circuits to 90 and |arg| > 1 gives -1, which some callers compare
            // against.
            if (arg == 0)
            {
                return 90;
            }
            if (Math.Abs(arg) > 1)
            {
                return -1;

            }
            else
            {
                return Math.Acos(arg) * 180.0 / Math.PI;
            }

        }

        public static double arctand(double arg)
        {
            //tan^-1 x

            return Math.Atan(arg) * 180.0 / Math.PI;
        }

        public static double toDegrees(double arg)
        {
            return arg * 180.0 / Math.PI;
        }

        public static bool ParseDoubleFromString(string correctCalculatedValue, out double parsedValue)
        {
            var returnValue = false;
            parsedValue = 0;

            try
            {
                if (correctCalculatedValue.Length > 0)
                {
                    parsedValue = Convert.ToDouble(correctCalculatedValue);
                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }

            return returnValue;
        }
    }
}
