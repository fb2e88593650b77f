/*
 * Converts between a tooth dimension and a measurement over pins for helical teeth measured from
 * outside, and derives related sizes; angles are in degrees and all trigonometry and involute work
 * goes through GearMath. The helix input h_a is first turned into an angle with
 * atan(tan(h_a)·cos(p_a)), and the pin is enlarged by 1/cos of that angle before the involute
 * equations are solved. circ2mow and mow2circ undo each other and use the same odd-tooth factor.
 * Unsolvable inputs give -1, or 0 from pin_cont and get_max_tiprad, rather than an exception, so
 * callers must test the result.
 */
using System;

namespace NorreTro.Calculations
{
    public static class ExternalHelicalMath
    {
		public static double circ2mow(double c_p, double p_a, double teeth, double circ, double pin, double h_a)
		{
			double a, b;
			double c = 1;

			// a = teeth·c_p/π and b = a·cos(p_a); dividing arc lengths by these diameters turns
			// them into the angles the involute equation works in.
			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			double i = c_p * GearMath.Cosine(p_a);

			double d = Math.Atan(GearMath.Tangent(h_a) * GearMath.Cosine(p_a)) * 180.0 / Math.PI;
			double e, f;
			double g = pin / GearMath.Cosine(d);
			// h is b·(circ/a + inv(p_a)); when i minus h exceeds the enlarged pin g, the method
			// returns -1 instead of a measurement.
			double h = b * (circ / a + GearMath.Involute(p_a));

			if ((i - h) > g)
			{
                return -1;
			}


			// e is the involute of the angle at the pin centre; it must be positive because
			// InverseInvolute only searches from 0 to 90 degrees.
			e = circ / a + g / b + GearMath.Involute(p_a) - Math.PI / teeth;

			if (e > 0)
			{
				f = b / GearMath.Cosine(GearMath.InverseInvolute(e));
			}
			else
			{
                return -1;
			}

			//Check for half teeth on odd # teeth gears
			if ((int)teeth % 2 == 1)
			{
				// With an odd count the pins are not opposite each other, so the pin-centre
				// diameter is scaled by cos(90/teeth); 25 teeth gives cos(3.6°) ≈ 0.99803.
				c = GearMath.Cosine(90.0 / teeth);
			}


			return f * c + pin;
		}

		public static double mow2circ(double c_p, double p_a, double teeth, double mow, double pin, double h_a)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			double d, e;

			double f = pin / GearMath.Cosine(Math.Atan(GearMath.Tangent(h_a) * GearMath.Cosine(p_a)) * 180.0 / Math.PI);

			// Check for half teeth on odd # teeth gears
			if ((int)teeth % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / teeth);
			}
			// Removing the pin and the odd-tooth factor recovers the pin-centre diameter e, whose
			// involute d is fed back through the circ2mow equation to give circ.
			e = (mow - pin) / c;
			d = GearMath.Involute(Math.Acos(b / e) * 180.0 / Math.PI);

			// e must exceed b for acos(b/e) to be a real angle; otherwise d is ignored and -1 is
			// returned.
			if (e > b)
			{
				return a * (Math.PI / teeth + d - GearMath.Involute(p_a) - f / b);
			}
			else
			{
				return -1;
			}
		}

		public static double theo_apex(double p_a, double p_d, double tooth)
		{
			// Finds the angle whose involute equals tooth/p_d + inv(p_a); at p_d·cos(p_a)/cos(a)
			// the involute thickness formula reaches zero. A 0 or -1 from InverseInvolute gives
			// -1.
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

		public static double pin_cont(double p_a, double teeth, double h_a, double c_p, double tooth, double pin)
		{
			double a;
			double b = teeth * c_p / Math.PI;

			double c = b * GearMath.Cosine(p_a);

			GearMath.Cosine(p_a);
			double d;

			// ' Get Helix angle at pitch diameter. instead of pitch reference diameter
			double e = GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a));

			//'Solve for circ where pin is tangent to above diameter.
			a = tooth / b + pin / GearMath.Cosine(e) / c + GearMath.Involute(p_a) - Math.PI / teeth;

			if (a <= 0)
			{
				return -1;
			}

			// d is the angle at the pin centre; taking pin·cos(e)/c off its tangent gives the
			// angle at the contact point, and c divided by that angle's cosine is the contact
			// diameter.
			d = GearMath.InverseInvolute(a);

			if (GearMath.Tangent(d) > pin / c) //' knowing above angle can solve for tangent dia.
			{
				return c / GearMath.Cosine(GearMath.arctand(GearMath.Tangent(d) - pin * GearMath.Cosine(e) / c));
			}
			else
			{
                // This 0 is separate from the -1 for a non-positive involute and is returned when
                // tan(d) does not exceed pin/c.
                return 0;
			}

		}

		public static double opt_pin(double space, double c_p, double p_a, double h_a, double teeth)
		{
			double a, b;
			// teeth/cos³(h_a) is the virtual tooth count; 20 teeth at h_a = 30 gives 20/0.6495 ≈
			// 30.79.
			double c = teeth / (GearMath.Cosine(h_a) * GearMath.Cosine(h_a) * GearMath.Cosine(h_a));

			// The result adds the space angle a to p_a and multiplies the growth in tangent by d.
			b = c * c_p / Math.PI;

			//'revise radius
			double d = c_p * c / Math.PI * GearMath.Cosine(p_a);
			//'space in degrees
			a = space * 180.0 / b / Math.PI;

			//' (ACT) the angle we are moving the involute to is = tool_a+degs
			//'radius is where the chordal tooth thickness is at which is no longer 'pitch thickness

			return d*(GearMath.Tangent(a + p_a) - GearMath.Tangent(p_a));
		}

		public static void SpanSuggestions(double p_a, int teeth, double b_p, double tooth, double h_a, double base_tooth, double trans_bd, ref int overTeeth, ref double suggestedMeas, ref double contact, ref double min_face)
		{
			// pa_w and width feed only the overTeeth estimate.
			double pa_w = GearMath.arctand(GearMath.Tangent(p_a) / GearMath.Cosine(h_a));
			double width = GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(pa_w));

			// A zero in overTeeth or suggestedMeas asks for a computed value; any other caller
			// value is kept. Truncate(x + 0.5) rounds positive x to nearest: 30 teeth, p_a 20, h_a
			// 0 gives trunc(3.333 + 0.5) = 3.
			if (overTeeth == 0)
			{
				overTeeth = (int)Math.Truncate(teeth / Math.PI * (pa_w * Math.PI / 180 + GearMath.Tangent(pa_w) * GearMath.Sqr(GearMath.Tangent(width))) + 0.5);

				if (overTeeth > 99)
				{
					overTeeth = 99;
				}
				// The count is capped at 99, lowered by one at h_a ≥ 30 and by one more above 44,
				// then raised to at least 2.
				if (h_a >= 30)
				{
					overTeeth = overTeeth - 1;
				}
				if (h_a > 44)
				{
					overTeeth = overTeeth - 1;
				}
				if (overTeeth < 2)
				{
					overTeeth = 2;
				}
			}

			if (suggestedMeas == 0)
			{
				suggestedMeas = (overTeeth - 1) * b_p + base_tooth;
			}

			// contact equals sqrt(suggestedMeas² + trans_bd²), and min_face at h_a = 30 is half
			// the span; both outputs are recomputed on every call.
			contact = Math.Sqrt(GearMath.Sqr(suggestedMeas / 2) + GearMath.Sqr(trans_bd / 2)) * 2;
			min_face = GearMath.Sine(h_a) * suggestedMeas;
		}

		public static double NormalLand(double major, double lead, double baseTooth, double normalBaseDiam, double transBaseDiam)
		{
			// a is the helix angle at major from π·major/lead; the thickness at major is
			// multiplied by cos(a).
			double a = GearMath.arctand(Math.PI * major / lead);
			return major * GearMath.Cosine(a) * (baseTooth / normalBaseDiam - GearMath.Involute(GearMath.arccos(transBaseDiam / major)));
		}

		public static double get_max_tiprad(double cp, double std_tooth, double pd, double std_minor, double pa)
		{
			// a is the flat left after cp, std_tooth and the flank rise over pd − std_minor. At pa
			// = 20 the divisor is 2·tan(35°) ≈ 1.4004.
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
    }
}
