/*
 * Provides the internal-gear versions of the helical pin and tooth equations, which measure
 * between balls or pins, so the pin is subtracted or added where the external class does the
 * reverse; angles are in degrees. circ2mow turns a space width into a between-pin measurement and
 * muw2circ reverses it, while pin_cont calls circ2mow to get the pin-centre diameter. The land,
 * shaper land, roll angle and optimum pin helpers share the diameters a = teeth·c_p/π and b =
 * a·cos(p_a). A result of -1 marks inputs the equations cannot solve.
 */
using System;
using System.Linq;

namespace NorreTro.Calculations
{
    public static class InternalHelicalMath
    {
		public static double circ2mow(double c_p, double p_a, double teeth, double space, double pin, double h_a)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);
			GearMath.Cosine(p_a);
			// d converts h_a with atan(tan(h_a)·cos(p_a)), and g is the pin enlarged by 1/cos(d).
			double d = GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a));
			double e, f;

			double g = pin / GearMath.Cosine(d);
			// The pin term is subtracted because the pin sits in a space; e is the involute at the
			// pin centre.
			e = space / a + GearMath.Involute(p_a) - g / b;

			if (e > 0)
			{
				f = b / GearMath.Cosine(GearMath.InverseInvolute(e));
			}
			else
			{
				// When e ≤ 0 there is no positive involute angle, so f comes from a triangle
				// formula in g, b and tan(p_a); a negative p_a gives -1.
				if (p_a<0)
				{
                    return -1;
				}
				f = (g - b * GearMath.Tangent(p_a)) / GearMath.Sine(GearMath.arctand(g / b - GearMath.Tangent(p_a)));
			}

			//check for half teeth on odd # teeth gears
			if (Math.Truncate(teeth) % 2 == 1)
			{
				// Truncating the double count before % 2 makes 25.0 odd, while the factor itself
				// uses the untruncated teeth.
				c = GearMath.Cosine(90.0 / teeth);
			}

			// The measurement is between pins, so the pin is subtracted.
			return f * c - pin;


		}

		public static double muw2circ(double c_p, double p_a, double teeth, double mob, double ball, double h_a)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			double d, e;

			double f = ball / GearMath.Cosine(GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a)));
			// 'Check for half teeth on odd # teeth gears
			if (Math.Truncate(teeth) % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / teeth);
			}
			// Adding the ball back and removing the odd factor gives the ball-centre diameter e;
			// if b/e exceeds 1, arccos returns -1, but e ≤ b then, and -1 is returned.
			e = (mob + ball) / c;
			d = GearMath.Involute(GearMath.arccos(b / e));
			if (e > b)
			{
				return a * (d - GearMath.Involute(p_a) + f / b);
			}
			else
			{
				return -1;
			}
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

		public static double mow2circ(double c_p, double p_a, double teeth, double mow, double pin, double h_a)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			double d, e;

			double f = pin / GearMath.Cosine(GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a)));
			// 'Check for half teeth on odd # teeth gears
			if (Math.Truncate(teeth) % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / teeth);
			}
			// Uses the over-pin form, subtracting pin and adding π/teeth, the same equation as
			// ExternalHelicalMath.mow2circ.
			e = (mow - pin) / c;
			d = GearMath.Involute(GearMath.arccos(b / e));
			if (e > b)
			{
				return a * (Math.PI / teeth + d - GearMath.Involute(p_a) - f / b);
			}
			else
			{
				return -1;
			}
		}

		public static double span2circ(double c_p, double p_a, double teeth, double measure, double over)
		{

			// 'Get circ. from span Measurement
			double a;
			double b = c_p * teeth / Math.PI;

			a = b * GearMath.Cosine(p_a);
			double c = c_p * GearMath.Cosine(p_a);

			// Span minus (over − 1) base pitches is the base tooth thickness, which is solved here
			// for circ.
			return ((measure - (over - 1) * c) / a - GearMath.Involute(p_a)) * b;
		}

		public static double opt_pin(double space, double c_p, double p_a, double h_a, double teeth)
		{
			double a, b;
			// Virtual count teeth/cos³(h_a), as in the external opt_pin.
			double c = teeth / Math.Pow(GearMath.Cosine(h_a), 3);
			// 'revise circ p
			b = c * c_p / Math.PI;

			// 'revise radius
			double d = c_p * c / Math.PI * GearMath.Cosine(p_a);
			// 'space in degrees
			a = space * 180.0 / b / Math.PI;

			// Works inward: the space angle a is subtracted from p_a, and d times the drop in
			// tangent gives the pin.
			double e = (p_a - a) * Math.PI / 180.0;
			return d * (GearMath.Tangent(p_a) - Math.Tan(e));
		}

		public static double get_land(double minor, double lead, double b_d, double p_d, double tooth)
		{
			// 'Calculate Land from Measured Tooth
			double a = GearMath.arctand(minor * Math.PI / lead);
			// a is the helix angle at minor from π·minor/lead; b carries the thickness from p_d to
			// minor, and cos(a) scales the result.
			double b = GearMath.Involute(GearMath.arccos(b_d / minor)) - GearMath.Involute(GearMath.arccos(b_d / p_d));
			return minor * GearMath.Cosine(a) * (tooth / p_d + b);
		}

		public static double shap_land(double p_d, double tooth, double p_a, double major)
		{
			double a, b;
			// c is p_d·cos(p_a); the thickness at major is major·(b/c − inv of the angle at
			// major).
			double c = p_d * GearMath.Cosine(p_a);
			b = c * (tooth / p_d + GearMath.Involute(p_a));
			a = GearMath.arccos(c / major);
			return major * (b / c - GearMath.Involute(a));
		}

		public static double rollAngleAtTif(double b_d, double tif)
		{
			// Converts the tangent of the angle at tif from radians to degrees.
			return GearMath.Tangent(GearMath.arccos(b_d / tif)) * 180.0 / Math.PI;
		}

		public static double pin_cont(double p_a, double teeth, double h_a, double c_p, double tooth, double ball)
		{
			double a, b;
			double c = c_p * teeth / Math.PI * GearMath.Cosine(p_a);

			GearMath.Cosine(p_a);
			b = c / GearMath.Cosine(p_a); //'base pitch rad

			double d = GearMath.arctand(GearMath.Tangent(h_a) * GearMath.Cosine(p_a));

			// 'Solve for circ where pin is tangent to above diameter.
			a = tooth / b - ball / GearMath.Cosine(d) / c + GearMath.Involute(p_a);
			double e = 1;
			if ((int)teeth % 2 == 1)
			{
				e = GearMath.Cosine(90.0 / teeth);
			}
			double f, g, h;
			// Passes the helix angle h_a, which circ2mow converts to the base helix angle itself.
			double i = (circ2mow(c_p, p_a, teeth, tooth, ball, h_a) + ball) / e;


			// If a > 0, the contact angle g comes from the roll angle plus ball·cos(d)/c, and
			// c/cos(g) gives the diameter. Otherwise h = arccos(c/i), where i is the ball-centre
			// diameter from circ2mow; since (c/2)²(tan²h + 1) = (i/2)², f is sqrt(ball² −
			// c·ball·tan h + (i/2)²).
			if (a > 0)
			{
				g = GearMath.arctand(GearMath.Tangent(GearMath.InverseInvolute(a)) + ball * GearMath.Cosine(d) / c);

				// 'knowing above angle can solve for tangent dia.
				f = c / GearMath.Cosine(g);
			}
			else
			{
				h = GearMath.arccos(c / i);
				f = Math.Sqrt(GearMath.Sqr(ball) - c * ball * GearMath.Tangent(h) + GearMath.Sqr(c / 2.0) * (GearMath.Sqr(GearMath.Tangent(h)) + 1));

			}
			return f;

		}



    }
}
