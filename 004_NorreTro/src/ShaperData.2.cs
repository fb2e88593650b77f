using System;
using System.Collections.Generic;

namespace NorreTro
{
	public class ShaperData
	{
		/// <summary>
		/// Number of Teeth
		/// </summary>
		private int teeth;
		/// <summary>
		/// Major Diameter
		/// </summary>
		private double major;
		/// <summary>
		/// Minor Diameter
		/// </summary>
		private double minor;
		/// <summary>
		/// Diameter of wires used to measure
		/// </summary>
		private double wires;
		/// <summary>
		/// Measured over wires or between the balls
		/// </summary>
		private double measure;
		private double circPitch;
		private double pressureAngle;
		private bool span = true;
		private bool underCut;
		// Calculated values
		// Base Pitch
		/// <summary>
		/// Base Pitch
		/// </summary>
		public double BasePitch { get; set; }
		public double CircularToothThickness { get; set; }
		public int GearTeeth { get; set; }

		public ShaperData()
		{
		}

		/// <summary>
		/// Returns every failed check rather than stopping at the first, each keyed by the control
		/// tag of the field it concerns. An empty list means no check failed.
		/// </summary>
		public List<KeyValuePair<int, string>> Validate()
		{
			List<KeyValuePair<int, string>> errorList = new List<KeyValuePair<int, string>>();
			// Base circle diameter from circular pitch: pitch times teeth over pi is the pitch
			// diameter, scaled by the cosine of the pressure angle. Example: pitch 0.3927, 24
			// teeth, 20 degrees gives 3.0 times 0.9397, about 2.819.
			double baseDiameter = circPitch * teeth * Calculations.GearMath.Cosine(pressureAngle) / Math.PI;
			if (major < minor)
			{
				errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MajorTag, @"Major below minor."));
			}
			if (major < baseDiameter)
			{
				errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MajorTag, @"Major below base diameter."));
			}
			if (span)
			{
				// The span line is tangent to the base circle, so the contact point lies at this
				// distance by Pythagoras from the span and base diameter and is compared against
				// the major and minor diameters.
				double tipRadius = Math.Sqrt(measure * measure + baseDiameter * baseDiameter);
				double toothAngle =
					Calculations.ExternalSpurMath.span2circ(circPitch,
						pressureAngle, teeth, measure, (int)wires);
				if (toothAngle < 0.0)
				{
					errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MeasureTag, string.Format(@"Resulting tooth {0} error.",
						toothAngle.ToString(@"0.#####"))));
				}
				if (tipRadius > major)
				{
					errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MeasureTag, @"Span contact above major."));
				}
				if (tipRadius < minor)
				{
					errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MeasureTag, @"Span contact below minor."));
				}
			}
			else
			{
				double bc = 1.0;
				// With an odd tooth count the two wires are not diametrically opposite, so the
				// measurement is scaled by the cosine of 90/teeth. Example: 9 teeth gives cos 10
				// degrees, about 0.985.
				if ((teeth % 2) == 1)
				{
					bc = Calculations.GearMath.Cosine(90.0 / teeth);
				}
				// Removes the wire diameter on both sides to estimate the diameter at which the
				// wires sit.
				double estimate = (measure - wires) / bc - wires;
				if (estimate > major || estimate < minor)
				{
					errorList.Add(new KeyValuePair<int, string>((int)AssocControlTag.MeasureTag, @"Check wire size, wires hitting minor."));
				}
				// The estimate returned here is not used, so it adds no entry to the error list.
				PinContact(PressureAngle, teeth, baseDiameter, BasePitch, CircularToothThickness, wires);
			}
			return errorList;
		}

		/// <summary>
		/// Convert from imperial to metric
		/// </summary>
		public void Convert(double factor)
		{
			circPitch *= factor;
			major *= factor;
			minor *= factor;
			// In span mode the wire value is a count and must not be scaled.
			if (!span)
			{
				wires *= factor;
			}
			measure *= factor;
		}

		/// <summary>
		/// Calculate measurement over pins
		/// </summary>
		/// <param name="p_a">Pressure Angle</param>
		/// <param name="teeth">Gear teeth</param>
		/// <param name="b_d">base diameter</param>
		/// <param name="b_p">base pitch</param>
		/// <param name="tooth">circular tooth thickness</param>
		/// <param name="pin">size of measuring pins</param>
		/// <returns>Estimate</returns>
		public double PinContact(double p_a, int teeth, double b_d, double b_p, double tooth, double pin)
		{
			// Estimates the diameter across pin centres from the involute function. Returns -1
			// when the involute angle at the pin centre is not positive, and 0 when the pin would
			// reach below the base circle.
			double innerAngle;
			double inv_p_m = b_d / Calculations.GearMath.Cosine(p_a);
			// Involute of the angle at the pin centre: half tooth angle at the pitch circle, plus
			// pin diameter over base diameter, plus involute of the pressure angle, less the half
			// pitch angle pi/teeth.
			innerAngle = tooth / inv_p_m + pin / b_d + Calculations.GearMath.Involute(p_a) - Math.PI / teeth;
			if (innerAngle <= 0.0)
			{
				return -1.0;
			}
			else
			{
				double _pressure_m = Calculations.GearMath.InverseInvolute(innerAngle);
				double est;
				// The tangent must exceed pin over base diameter, otherwise the arctangent below
				// would give a contact point at or inside the base circle.
				if (Calculations.GearMath.Tangent(_pressure_m) > pin / b_d)
				{
					est = b_p * teeth / Math.Cos(Math.Atan(Calculations.GearMath.Tangent(_pressure_m) - pin / b_d)) / Math.PI;
				}
				else
				{
					est = 0.0;
				}
				return est;
			}
		}

		/// <summary>
		/// Number of Teeth
		/// </summary>
		public int Teeth
		{
			get { return teeth; }
			set { teeth = value; }
		}

		/// <summary>
		/// Major Diameter
		/// </summary>
		public double Major
		{
			get { return major; }
			set { major = value; }
		}

		/// <summary>
		/// Minor Diameter
		/// </summary>
		public double Minor
		{
			get { return minor; }
			set { minor = value; }
		}

		/// <summary>
		/// Span Measurement
		/// </summary>
		public double Wires
		{
			get { return wires; }
			set { wires = value; }
		}

		/// <summary>
		/// Measured over wires or between the balls
		/// </summary>
		public double Measure
		{
			get { return measure; }
			set { measure = value; }
		}

		public double CircPitch
		{
			get { return circPitch; }
			set { circPitch = value; }
		}

		public double PressureAngle
		{
			get { return pressureAngle; }
			set { pressureAngle = value; }
		}

		public bool Span
		{
			get { return span; }
			set { span = value; }
		}

		public bool UnderCut
		{
			get { return underCut; }
			set { underCut = value; }
		}

		/// <summary>
		/// These values are control tags, returned with each validation message so the form can
		/// mark the field at fault.
		/// </summary>
		public enum AssocControlTag : int
		{
			TeethTag = 10,
			MajorTag = 20,
			MinorTag = 30,
			MeasureTag = 40
		}
	}
}
