/*
 * Provides the internal spur gear equations: a measurement between pins from a space width and
 * back, an over-pin inverse, land and tooth conversions at minor, pin contact, span, optimum pin,
 * tip radius and roll angles; angles are in degrees and the math goes through GearMath. circ2muw
 * and muw2circ undo each other and apply cos(90/teeth) for odd counts, and pin_cont reuses
 * circ2muw. Unsolvable geometry returns -1.
 */
using System;
using System.Linq;

namespace NorreTro.Calculations
{
    public static class InternalSpurMath
    {
		public static double circ2muw(double c_p, double p_a, int teeth, double circ, double pin)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;

			b = a * GearMath.Cosine(p_a);
			GearMath.Cosine(p_a);
			// The pin term is subtracted because the pin sits in a space; d is the involute at the
			// pin centre.
			double d = circ / a + GearMath.Involute(p_a) - pin / b;
			double e;


			if (d > 0)
			{
				e = b / GearMath.Cosine(GearMath.InverseInvolute(d));
			}
			else
			{
				if (p_a < 0)
				{
                    return -1;
				}
				// A non-positive d has no involute angle, so a triangle formula in pin, b and
				// tan(p_a) replaces it; a negative p_a gives -1.
				e = (pin - b * GearMath.Tangent(p_a)) / GearMath.Sine(GearMath.arctand(pin / b - GearMath.Tangent(p_a)));
			}


			if (teeth % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / (1.0 * teeth));
			}
			// The measurement is between pins, so the pin is subtracted.
			return e * c - pin;
		}

		public static double muw2circ(double c_p, double p_a, int teeth, double muw, double pin)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			if (teeth % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / (1.0 * teeth));
			}

			double d;
			// e adds the pin back and removes the odd factor; when e < b, Math.Acos gives NaN,
			// Involute turns it into 0, and -1 is returned.
			double e = (muw + pin) / c;

			d = GearMath.Involute(Math.Acos(b / e) * 180.0 / Math.PI);

			if (e > b)
			{
				return a * (d - GearMath.Involute(p_a) + pin / b);
			}
			else
			{
				return -1;
			}

		}

		public static double mow2circ(double c_p, double p_a, int teeth, double mow, double pin)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			if (teeth % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / (1.0 * teeth));
			}

			double d;
			// Same over-pin formula as ExternalSpurMath.mow2circ; arccos in place of Math.Acos
			// matters only when -1 is returned.
			double e = (mow - pin) / c;
			d = GearMath.Involute(GearMath.arccos(b / e));

			if (e > b)
			{
				return a * (Math.PI / teeth + d - GearMath.Involute(p_a) - pin / b);
			}
			else
			{
				return -1;
			}
		}

		public static double land2tuth(double land, double minor, int teeth, double b_d, double p_d)
		{
			double a = Math.PI * minor / teeth;
			// π·b_d/teeth/a reduces to b_d/minor, the cosine of the angle at minor; -1 from arccos
			// means b_d exceeds minor.
			double b = GearMath.arccos(Math.PI * b_d / teeth / a);

			if (b == -1)
			{
				return -1;
			}

			// arcsin's degrees are turned back into radians and multiplied by minor, so c/minor is
			// asin(land/minor), the half-angle of the chord land.
			double c = minor * Math.PI / 180.0 * GearMath.arcsin(land / minor);

			// The thickness at minor is carried to p_d by subtracting inv at minor and adding inv
			// at p_d.
			return p_d * (c / minor - GearMath.Involute(b) + GearMath.Involute(GearMath.arccos(b_d / p_d)));
		}

		public static double get_land(double p_d, double b_d, double minor, double tooth)
		{
			//'Calculate Land from Measured Tooth
			double a = GearMath.arccos(b_d / p_d);
			double b = GearMath.arccos(b_d / minor);

			// If either diameter is smaller than b_d, arccos returns -1 and so does the method.
			if (b == -1 || a == -1)
				return -1;

			double c = minor * (tooth / p_d + GearMath.Involute(b) - GearMath.Involute(a));

			// c is the arc thickness at minor, and minor·sin(c/minor) gives its chord, which
			// reverses land2tuth.
			return minor * Math.Sin(c / minor);
		}

		public static double shap_land(double p_d, double tooth, double p_a, double major)
		{
			double a, b;
			double c = p_d * GearMath.Cosine(p_a);
			b = c * (tooth / p_d + GearMath.Involute(p_a));
			a = GearMath.arccos(c / major);
			// Thickness at major by the same formula as InternalHelicalMath.shap_land.
			return major * (b / c - GearMath.Involute(a));
		}

		public static double theo_apex(double p_a, double p_d, double tooth)
		{
			double a = GearMath.InverseInvolute(tooth / p_d + GearMath.Involute(p_a));
			if (a > 0)
			{
				return p_d * GearMath.Cosine(p_a) / GearMath.Cosine(a);
			}
			else
			{
				return -1;
			}
		}

		public static double pin_cont(double p_a, int teeth, double b_d, double b_p, double space, double pin)
		{
			double a, b;

			double c = b_d / GearMath.Cosine(p_a);

			//'Solve for circ where pin is tangent to above diameter.
			b = space / c - pin / b_d + GearMath.Involute(p_a);

			double d;

			double e = 1;
			if (teeth % 2 == 1)
			{
				e = GearMath.Cosine(90.0 / (1.0 * teeth));
			}
			// circ2muw receives b_p/cos(p_a) as c_p; its result plus pin, divided by e, is the
			// pin-centre diameter f, which is used only when b ≤ 0.
			double f = (circ2muw(b_p / GearMath.Cosine(p_a), p_a, teeth, space, pin) + pin) / e;

			if (b > 0)
			{

				// Adding pin/b_d to the tangent of the roll angle gives the contact angle a, and
				// b_d/cos(a) is the contact diameter.
				a = GearMath.arctand(GearMath.Tangent(GearMath.InverseInvolute(b)) + pin / b_d);
				//'knowing above angle can solve for tangent dia.
				return b_d / GearMath.Cosine(a);
			}
			else
			{
				d = GearMath.arccos(b_d / f);
				// With cos(d) = b_d/f, (b_d/2)²(tan²d + 1) equals (f/2)², so this is sqrt(pin² −
				// b_d·pin·tan d + (f/2)²).
				return Math.Sqrt(GearMath.Sqr(pin) - b_d * pin * GearMath.Tangent(d) + GearMath.Sqr(b_d / 2) * (GearMath.Sqr(GearMath.Tangent(d)) + 1));
			}


		}

		public static double span2circ(double c_p, double p_a, int teeth, double measure, int over)
		{
			double a;
			double b = c_p * teeth / Math.PI;
			a = b * GearMath.Cosine(p_a);
			double c = c_p * GearMath.Cosine(p_a);

			// Same span relation as the other classes, solved for circ.
			return ((measure - (over - 1) * c) / a - GearMath.Involute(p_a)) * b;
		}

		public static double opt_pin(double space, double p_d, double b_d)
		{
			double a;
			double b = GearMath.arccos(b_d / p_d);
			a = space * 180.0 / p_d / Math.PI;
			// b is the angle at p_d; moving it down by the space angle a, b_d times the drop in
			// tangent gives the pin.
			return b_d * (GearMath.Tangent(b) - GearMath.Tangent(b - a));
		}

		public static double get_max_tiprad(double cp, double std_tooth, double pd, double std_minor, double pa)
		{
			// Same tip-radius rule as the external classes: a negative flat gives 0.
			double a = cp - std_tooth - (pd - std_minor) * GearMath.Tangent(pa);
			if (a < 0)
			{
				return 0;
			}
			else
			{
				return a / (2 * GearMath.Tangent(((90 - pa) / 2)));
			}


		}

		public static double rollAngleAtTif(double b_d, double tif)
		{
			return GearMath.Tangent(GearMath.arccos(b_d / tif)) * 180.0 / Math.PI;
		}

		/// <summary>
        /// RollAngleAtMinor
        /// </summary>
        /// <param name="b_d">Base Diameter</param>
        /// <param name="minor">Minor Diamter</param>
        /// <returns>Roll angle at the delivered minor diameter</returns>
		public static double RollAngleAtMinor(double b_d, double minor)
		{
			// A minor below b_d makes arccos return -1, so the result is tan(−1°) in degrees,
			// about −1.0001.
			return GearMath.Tangent(GearMath.arccos(b_d / minor)) * 180.0 / Math.PI;
		}
			
    }
}
