/*
 * Provides the spur-gear form of the external involute pin equations with no helix correction,
 * plus land, span, tip radius, roll angle and center distance helpers; angles are in degrees and
 * the math goes through GearMath. circ2mow and mow2circ undo each other, as do land2mow and
 * get_land, and both pairs apply cos(90/teeth) for odd counts. The span methods rest on span =
 * (over − 1)·base pitch + base tooth thickness. Impossible geometry returns -1 or 0 instead of
 * throwing.
 */
using System;
using System.Linq;

namespace NorreTro.Calculations
{
    public static class ExternalSpurMath
    {
		public static double circ2mow(double c_p, double p_a, int teeth, double circ, double pin)
		{
			double a, b, c, d, e, f;

			// g = inv(p_a), about 0.014904 at 20 degrees.
			double g = GearMath.Involute(p_a);
			c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			double i = c_p * GearMath.Cosine(p_a);

			e = b * (circ / a + g);

			// Returns -1 when i − e exceeds pin; the d test below then rejects a non-positive
			// pin-centre involute.
			if (i - e > pin)
			{
                return -1;
			}

			d = circ / a + pin / b + g - Math.PI / teeth;

			if (d > 0)
			{
				f = b / GearMath.Cosine(GearMath.InverseInvolute(d));
			}
			else
			{
                return -1;
			}

			//  'Check for half teeth on odd # teeth gears
			if (teeth % 2 == 1)
			{
				// The factor is applied to the pin-centre diameter before the pin is added, so
				// mow2circ divides by it after removing the pin.
				c = GearMath.Cosine(90.0 / teeth);
			}
			return f * c + pin;
		}

		public static double mow2circ(double c_p, double p_a, int teeth, double mow, double pin)
		{
			double a, b;
			double c = 1;

			a = teeth * c_p / Math.PI;
			b = a * GearMath.Cosine(p_a);

			if (teeth % 2 == 1)
			{
				c = GearMath.Cosine(90.0 / teeth);
			}

			double d;
			double e = (mow - pin) / c;
			// Math.Acos of a ratio above 1 gives NaN, which Involute turns into 0; that happens
			// only when e ≤ b, and -1 is returned then.
			d = GearMath.Involute(Math.Acos(b / e) * 180.0 / Math.PI);

			if (e > b)
			{
				return a * (Math.PI / teeth + d - GearMath.Involute(p_a) - pin / b);
			}
			else
			{
				return -1;
			}
		}

		public static double land2mow(double land, double major, int teeth, double b_p, double pin, double b_d)
		{
			// a is the pitch at major, so b_p/a is the cosine of the angle at major.
			double a = Math.PI * major / teeth;
			double b = Math.Acos(b_p / a) * 180.0 / Math.PI;

			if (b == -1)
			{
				return -1;
			}

			double c = GearMath.Involute(b);
			// major·asin(land/major)/major is asin(land/major), the half-angle of the chord land,
			// which takes the place of circ/a in circ2mow.
			double d = major * Math.Asin(land / major) / major + pin / b_d + c - Math.PI / teeth;
			double e;


			if (teeth % 2 == 1)
			{
				e = GearMath.Cosine(90.0 / teeth);
			}
			else
			{
				e = 1;
			}

			return b_d * e / GearMath.Cosine(GearMath.InverseInvolute(d)) + pin;
		}

		public static double get_land(int teeth, double b_p, double b_d, double major, double mow, double pin)
		{
			double a = Math.PI * major / teeth;
			double b = Math.Acos(b_p / a) * 180.0 / Math.PI;

			double c, d, e;
			if (teeth % 2 == 1)
			{
				e = GearMath.Cosine(90.0 / teeth);
			}
			else
			{
				e = 1;
			}

			// Reverses land2mow: the pin-centre diameter gives angle c, f is the arc thickness at
			// major, and major·sin(f/major) turns it back into the chord.
			d = (mow - pin) / e;
			c = Math.Acos(b_d / d) * 180 / Math.PI;

			if (c == -1)
			{
				return -1;
			}

			double f = major * (Math.PI / teeth + GearMath.Involute(c) - GearMath.Involute(b) - pin / b_d);

			return major * Math.Sin(f / major);
		}

		public static double opt_pin(double space, double p_d, double b_d)
		{
			double a;
			double b = GearMath.arccos(b_d / p_d);
			a = space * 180.0 / p_d / Math.PI;
			// a is space/p_d in degrees; the pin size is b_d times the growth in tangent from the
			// angle at p_d to that angle plus a.
			return b_d * (GearMath.Tangent(a + b) - GearMath.Tangent(b));
		}

		public static double theo_apex(double p_a, double p_d, double tooth)
		{
			// Same zero-thickness diameter search as the helical class; a 0 or -1 from
			// InverseInvolute gives -1.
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

		public static double pin_cont(double p_a, int teeth, double b_d, double b_p, double tooth, double pin)
		{
			double a;
			// b = b_d/cos(p_a), so tooth/b is the half-thickness angle at that diameter.
			double b = b_d / GearMath.Cosine(p_a);
			a = tooth / b + pin / b_d + GearMath.Involute(p_a) - Math.PI / teeth;

			if (a <= 0)
			{
				return -1;
			}

			double d = GearMath.InverseInvolute(a);

			if (GearMath.Tangent(d) > pin / b_d)
			{
				// b_p·teeth/π rebuilds a base diameter from b_p; dividing by the cosine of the
				// contact angle gives the contact diameter.
				return b_p * teeth / Math.Cos(Math.Atan(GearMath.Tangent(d) - pin / b_d)) / Math.PI;
			}
			else
			{
                return 0;
			}

		}

		public static double span2circ(double c_p, double p_a, int teeth, double measure, int over)
		{
			// 'Get circ. from span Measurement
			double a;
			double b = c_p * teeth / Math.PI;

			a = b * GearMath.Cosine(p_a);
			double c = c_p * GearMath.Cosine(p_a);

			// Solves measure = (over − 1)·c + a·(circ/b + inv(p_a)) for circ.
			return ((measure - (over - 1) * c) / a - GearMath.Involute(p_a)) * b;
		}

		public static double get_max_tiprad(double cp, double std_tooth, double pd, double std_minor, double pa)
		{
			double a, b;

			b = cp - std_tooth - (pd - std_minor) * GearMath.Tangent(pa);
			a = b / (2 * GearMath.Tangent(((90 - pa) / 2)));

			// A negative flat means no tip radius fits, so 0 is returned.
			if (b < 0)
			{
				return 0;
			}
			else
			{
				return a;
			}
		}

		public static void SpanSuggestions(double cp, double pa, double teeth, double circTooth, ref int teethSuggested, ref double measureSuggested, ref double contact)
		{
			// a is the base diameter; a circTooth of zero or less falls back to cp/2.
			double a = cp * teeth / Math.PI * GearMath.Cosine(pa);

			double b;
			double c = cp * GearMath.Cosine(pa);

			b = a * ((circTooth > 0 ? circTooth : cp / 2) * GearMath.Cosine(pa) / a + GearMath.Involute(pa));

			if (teethSuggested == 0)
			{
				// Math.Round with 0 digits sends .5 to the even integer; 30 teeth at pa 20 gives
				// round(4.333) = 4. measureSuggested is always overwritten, unlike teethSuggested.
				teethSuggested = (int)Math.Round(teeth * pa / 180.0 + 1, 0);
			}

			measureSuggested = (teethSuggested - 1) * c + b;

			contact = Math.Sqrt(GearMath.Sqr(measureSuggested / 2) + GearMath.Sqr(a / 2)) * 2;
		}

		public static double TrueOD(double Mow, double MeasureToOnePin, double WireSize, int Teeth)
		{
			// cos(90/Teeth) is applied whatever the parity; the result reduces to
			// 2·MeasureToOnePin − b − WireSize.
			double a = GearMath.Cosine(90.0d / Teeth);
			double b = (Mow - WireSize) / a;
			return 2.0d * (MeasureToOnePin - (b + WireSize) / 2);
		}

		public static double RollAngleAtMajor(double baseDiam, double majorDiam)
		{
			// Converts the tangent of the angle at major from radians to degrees: base/major = cos
			// 30° gives 0.5774 → 33.08.
			return GearMath.Tangent(GearMath.arccos(baseDiam / majorDiam)) * 180.0 / Math.PI;
		}

		public static double MinCenterDistance(double shaperOD, double gearBaseD, double shaperBaseD, double shaperMinor)
		{
            //'you must not use com. distances that are smaller than this 
            //'otherwise the tool and gear will interfere. 
            var c = shaperOD / 2.0;
            var a = gearBaseD / 2.0;
            var b = shaperBaseD / 2.0;
            
            // c² − a² + 2a(a + b) simplifies to c² + a² + 2ab; half of shaperMinor is subtracted
            // from its root.
            return Math.Sqrt(GearMath.Sqr(c) - GearMath.Sqr(a) + a * 2.0 * (a + b)) - (shaperMinor / 2.0);
		}
    }
}
