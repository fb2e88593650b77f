/*
 * Switches a worm gear calculation between inch and metric units in place, works out the geometry
 * a shaper cutter would generate, and formats the results as text lines for export. Convert picks
 * a factor of 1/25.4 or 25.4 from the metric flag before flipping it. It scales the arrays d, r,
 * r1, r2, r3, d2 and cd slot by slot through the enum indexes, then moves single fields with size
 * guards that read Metric. fig_shap copies a ShaperData into shap_dat through
 * setShaperArrayFromShaperData and derives angle, pitch, center distance, TIF diameter and minor
 * diameter from the same arrays, so it sees them in whatever unit Convert last left. Export reads
 * those arrays and writes each row either as fixed-width columns or as pipe-separated fields.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Management;
using System.Text;
using System.Windows.Forms;
using NorreTro.Calculations;
using NorreTro.CustomControls;
using NorreTro.ExcelExport;

namespace NorreTro
{
	public partial class WormCalculation
	{
		/// <summary>
		/// Members are numbered by position from 0. Convert compares the integer field dep_sys
		/// against 1 to 5 directly, not against these members; by position those numbers fall on
		/// Hob through CustomStandard.
		/// </summary>
		public enum DepthEnum
		{
			NoSelection,
			Hob,
			Shaper,
			FullFillet,
			AGMAStub,
			CustomStandard
		}

		/// <summary>
		/// Each value is an index into the double arrays used below, from AxialCircularPitch at 1
		/// to LeadofGear at 42. Convert also writes index 43, one past the last member, so those
		/// arrays need at least 44 slots. The loops scale and export whole ranges such as
		/// PitchDiameterGear (9) through MeasurementOverBalls (22), so inserting a member shifts
		/// every index after it and changes what those loops touch.
		/// </summary>
		public enum ItemsEnum
		{
			ZeroItem,
			AxialCircularPitch,
			AxialDiametralPitch,
			AxialModulePitch,
			NormalCircularPitch,
			NormalDiametralPitch,
			NormalModulePitch,
			NormalPressureAngle,
			NumberOfTeeth,
			PitchDiameterGear,
			BasePitch,
			ThroatDiameterGear,
			WholeDepth,
			Lead,
			LeadAngle,
			NumberOfThreads,
			PitchDiameterWorm,
			MajorDiameterWorm,
			CenterDistance,
			Ratio,
			AxialToothThick,
			MeasureOverBalls,
			MeasurementOverBalls,
			MinorDiameter,
			PitchDiameter,
			PressureAngle,
			Addendum,
			Dedendum,
			ChordalTooth,
			CircularPitch,
			CircularTooth,
			TipRadius,
			BallDiam,
			TIFDiam,
			LandAtThroat,
			MajorDiameter,
			NormalBaseDiameter,
			BaseDiameter,
			MeasurePinToTooth,
			MeasureOverWires,
			TransBaseDiameter,
			NormalCircularToothThickness,
			LeadofGear
		}

		/// <summary>
		/// Indexes 0 to 12 into shap_dat, filled by setShaperArrayFromShaperData and fig_shap and
		/// rescaled by Convert.
		/// </summary>
		public enum ShaperTitles
		{
			ZeroItem,
			NumberTeeth,
			Major,
			Minor,
			PinOrSpanMeasure,
			Measure,
			PinOrSpan,
			ShaperTooth,
			ShaperPitchDiam,
			GeneratedDP,
			GeneratedPA,
			MeshedCenterDist,
			TIFDiam
		}

		/// <summary>
		/// Converts the stored values to the other unit system in place. Both outer branches end
		/// with metric = !metric, so each call flips metric exactly once. The factor is chosen
		/// before the flip: with metric true it is 1/25.4, so 50.8 becomes 2.0; with metric false
		/// it is 25.4, so 2.0 becomes 50.8. Later steps compare sizes against 1.0 or 10.0 under
		/// Metric, so that a value that already looks like the target unit is left as it is.
		/// </summary>
		public void Convert()
		{
			// The third column's worm pitch diameter as it stands now, restored in the new unit below.
			tempPitchDiameterThirdCol = r2[(int)ItemsEnum.PitchDiameterWorm];
			// Every depth system except 4 takes this long path. The dep_sys 4 path below also
			// scales d2 and r3 over the range and scales SubThroatGiven, but it does not touch
			// shap_dat, tip_rad or most single fields handled here.
			if (dep_sys != 4)
			{
				// These copies are taken before any rescaling, so cd, CTTentry and the
				// convertFillet fields hold the thickness and measurement in the old unit.
				cd[(int)ItemsEnum.AxialToothThick] = d[(int)ItemsEnum.AxialToothThick];
				CTTentry = cd[(int)ItemsEnum.AxialToothThick];
				convertFilletd20 = d[(int)ItemsEnum.AxialToothThick];
				convertFilletr20 = r[(int)ItemsEnum.AxialToothThick];
				convertFilletd21 = d[(int)ItemsEnum.MeasureOverBalls];
				convertFilletr21 = r[(int)ItemsEnum.MeasureOverBalls];
				r1[(int)ItemsEnum.AxialToothThick] = d[(int)ItemsEnum.AxialToothThick];
				// Slot 43 lies past LeadofGear and holds a spare copy of the axial tooth
				// thickness. It is scaled with the others and copied back into AxialToothThick
				// after the flip unless dep_sys is 3.
				d[43] = d[(int)ItemsEnum.AxialToothThick];
				d2[43] = d[(int)ItemsEnum.AxialToothThick];
				// The thickness goes into d2's CircularTooth slot only while that slot is still
				// zero, so an earlier value is kept.
				if (d2[(int)ItemsEnum.CircularTooth] == 0.0)
					d2[(int)ItemsEnum.CircularTooth] = d[(int)ItemsEnum.AxialToothThick];
				// Recomputes the axial thickness from the two measurement values in r1 before any
				// scaling. The result is also stored in r1's slot, where the loop below scales it.
				d[(int)ItemsEnum.AxialToothThick] = ExternalHelicalMath.mow2circ(d[(int)ItemsEnum.AxialCircularPitch], d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.NumberOfTeeth], r1[(int)ItemsEnum.MeasureOverBalls], r1[(int)ItemsEnum.MeasurementOverBalls], d[(int)ItemsEnum.LeadAngle]);
				r1[(int)ItemsEnum.AxialToothThick] = d[(int)ItemsEnum.AxialToothThick];
				d[(int)ItemsEnum.MeasureOverBalls] = r1[(int)ItemsEnum.MeasureOverBalls];
				double mult;
				if (metric)
					mult = 1.0 / 25.4;
				else
					mult = 25.4;
				// CDBallDiameter is scaled only when its size still matches the old unit: below
				// 1.0 while not Metric, or above 10.0 while Metric. A value between 1.0 and 10.0
				// is left unchanged.
				if (CDBallDiameter < 1.0 && !Metric)
					CDBallDiameter *= mult;
				else if (CDBallDiameter > 10.0 && Metric)
					CDBallDiameter *= mult;
				tempMinorDiameter *= mult;
				CTTentry *= mult;
				DisplayResultsThroat *= mult;
				tempThroatDiameterGearEntry *= mult;
				constThroatEntry *= mult;
				// Scales indexes 9 to 22 in d, r, r2 and r1. LeadAngle, NumberOfThreads and Ratio
				// are skipped and keep their values. Indexes below 9 lie outside the loop, so the
				// two circular pitches are scaled one by one after it.
				for (int i = (int)ItemsEnum.PitchDiameterGear; i <= (int)ItemsEnum.MeasurementOverBalls; i++)
				{
					if (i != (int)ItemsEnum.LeadAngle && i != (int)ItemsEnum.NumberOfThreads && i != (int)ItemsEnum.Ratio)
					{
						d[i] = d[i] * mult;
						r[i] = r[i] * mult;
						r2[i] = r2[i] * mult;
						r1[i] = r1[i] * mult;
					}
				}
				d[(int)ItemsEnum.AxialCircularPitch] = d[(int)ItemsEnum.AxialCircularPitch] * mult;
				r1[(int)ItemsEnum.AxialCircularPitch] = r1[(int)ItemsEnum.AxialCircularPitch] * mult;
				r[(int)ItemsEnum.AxialCircularPitch] = r[(int)ItemsEnum.AxialCircularPitch] * mult;
				r2[(int)ItemsEnum.AxialCircularPitch] = r2[(int)ItemsEnum.AxialCircularPitch] * mult;
				d[(int)ItemsEnum.NormalCircularPitch] = d[(int)ItemsEnum.NormalCircularPitch] * mult;
				r1[(int)ItemsEnum.NormalCircularPitch] = r1[(int)ItemsEnum.NormalCircularPitch] * mult;
				r[(int)ItemsEnum.NormalCircularPitch] = r[(int)ItemsEnum.NormalCircularPitch] * mult;
				r2[(int)ItemsEnum.NormalCircularPitch] = r2[(int)ItemsEnum.NormalCircularPitch] * mult;
				// d's PitchDiameter (24) and PressureAngle (25) slots are scaled here. After the
				// flip they are copied into MeasureOverBalls and MeasurementOverBalls, so those
				// slots end up holding these scaled values.
				d[43] = d[43] * mult;
				d[(int)ItemsEnum.PitchDiameter] = d[(int)ItemsEnum.PitchDiameter] * mult;
				d[(int)ItemsEnum.PressureAngle] = d[(int)ItemsEnum.PressureAngle] * mult;
				// In this branch r3 is scaled only at these three slots.
				r3[(int)ItemsEnum.ThroatDiameterGear] = r3[(int)ItemsEnum.ThroatDiameterGear] * mult;
				r3[(int)ItemsEnum.WholeDepth] = r3[(int)ItemsEnum.WholeDepth] * mult;
				r3[(int)ItemsEnum.PressureAngle] = r3[(int)ItemsEnum.PressureAngle] * mult;
				// A break leaves only the switch and reaches the scaling statement, while continue
				// skips it. The result: Major, Minor, PinOrSpanMeasure, Measure, ShaperTooth,
				// ShaperPitchDiam, MeshedCenterDist and TIFDiam are scaled, and NumberTeeth,
				// PinOrSpan, GeneratedDP and GeneratedPA keep their values.
				for (int i = (int)ShaperTitles.NumberTeeth; i <= (int)ShaperTitles.TIFDiam; i++)
				{
					switch (i)
					{
						case (int)ShaperTitles.Major:
							{
								break;
							}

						case (int)ShaperTitles.Measure:
							{
								break;
							}

						case (int)ShaperTitles.TIFDiam:
							{
								break;
							}

						default:
							{
								if (i == (int)ShaperTitles.MeshedCenterDist || i == (int)ShaperTitles.Minor || i == (int)ShaperTitles.PinOrSpanMeasure || i == (int)ShaperTitles.ShaperPitchDiam || i == (int)ShaperTitles.ShaperTooth)
									break;
								continue;
							}
					}

					shap_dat[i] = shap_dat[i] * mult;
				}

				tip_rad = tip_rad * mult;
				combo_cp = combo_cp * mult;
				// From here on, metric holds the new unit system.
				metric = !metric;
				// The copy back from slot 43 is skipped for dep_sys 3. That system's thickness is
				// set from the stored full-fillet values further down.
				if (dep_sys != 3)
					d[(int)ItemsEnum.AxialToothThick] = d[43];
				d[(int)ItemsEnum.MeasureOverBalls] = d[(int)ItemsEnum.PitchDiameter];
				d[(int)ItemsEnum.MeasurementOverBalls] = d[(int)ItemsEnum.PressureAngle];
				// WholeDepth is scaled once and written to the same slot in d, r1 and d2,
				// replacing what the loop produced in d and r1.
				WholeDepth = WholeDepth * mult;
				d[(int)ItemsEnum.WholeDepth] = WholeDepth;
				r1[(int)ItemsEnum.WholeDepth] = WholeDepth;
				d2[(int)ItemsEnum.WholeDepth] = WholeDepth;
				if (d[(int)ItemsEnum.PitchDiameterWorm] == r[(int)ItemsEnum.PitchDiameterWorm] && d[(int)ItemsEnum.PitchDiameterWorm] != r2[(int)ItemsEnum.PitchDiameterWorm])
					r2[(int)ItemsEnum.PitchDiameterWorm] *= mult;
				if (d[(int)ItemsEnum.CenterDistance] > 20.0 && r[(int)ItemsEnum.CenterDistance] < 0.0 && r2[(int)ItemsEnum.CenterDistance] > 20.0)
					r[(int)ItemsEnum.CenterDistance] *= mult;
				if (r2[(int)ItemsEnum.PitchDiameterWorm] < 10.0 && Metric)
					r2[(int)ItemsEnum.PitchDiameterWorm] *= mult;
				if (customThroatDiameter < 10.0 && Metric || customThroatDiameter > 10.0 && !Metric)
					customThroatDiameter *= mult;
				d2[(int)ItemsEnum.ThroatDiameterGear] = d2[(int)ItemsEnum.ThroatDiameterGear] * mult;
				// d2's throat diameter replaces d's whenever it is positive and differs. A zero in
				// d2 leaves d alone, and the same rule follows for whole depth.
				if (d2[(int)ItemsEnum.ThroatDiameterGear] != d[(int)ItemsEnum.ThroatDiameterGear] && d2[(int)ItemsEnum.ThroatDiameterGear] > 0)
					d[(int)ItemsEnum.ThroatDiameterGear] = d2[(int)ItemsEnum.ThroatDiameterGear];
				if (d2[(int)ItemsEnum.WholeDepth] != d[(int)ItemsEnum.WholeDepth] && d2[(int)ItemsEnum.WholeDepth] > 0)
					d[(int)ItemsEnum.WholeDepth] = d2[(int)ItemsEnum.WholeDepth];
				// Under Metric, a depth above 100 is divided back by 25.4, e.g. 254 becomes 10,
				// and d2 takes the same value.
				if (d[(int)ItemsEnum.WholeDepth] > 100.0 && Metric)
				{
					d[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.WholeDepth] / 25.4;
					d2[(int)ItemsEnum.WholeDepth] = d[(int)ItemsEnum.WholeDepth];
				}

				if (r2[(int)ItemsEnum.ThroatDiameterGear] > 0.0 && dep_sys == 4 && Metric && d[(int)ItemsEnum.AxialToothThick] < r[(int)ItemsEnum.AxialToothThick] && NonStdCD > 0.0)
					NonStdCD = NonStdCD * mult;
				// Under Metric, an r1 thickness below 1.0 is taken as still in inches and
				// multiplied, e.g. 0.25 becomes 6.35. The result then goes to d, CTTentry, d2 and
				// slot 43.
				if (Metric && r1[(int)ItemsEnum.AxialToothThick] < 1.0)
				{
					r1[(int)ItemsEnum.AxialToothThick] = r1[(int)ItemsEnum.AxialToothThick] * 25.4;
					d[(int)ItemsEnum.AxialToothThick] = r1[(int)ItemsEnum.AxialToothThick];
					CTTentry = d[(int)ItemsEnum.AxialToothThick];
					d2[(int)ItemsEnum.AxialToothThick] = d[(int)ItemsEnum.AxialToothThick];
					d[43] = d[(int)ItemsEnum.AxialToothThick];
				}

				if (BallStandard < 1.0 && Metric)
					BallStandard *= 25.4;
				// These guards use the size as the unit test. Under Metric a value below 10.0 is
				// multiplied by 25.4, so 2.0 becomes 50.8. Otherwise a value above 10.0 is
				// divided, so 50.8 becomes 2.0. Applying the same guard to either result changes
				// nothing, since 50.8 stays above 10 and 2.0 stays below it.
				if (ThroatDiameter < 10.0 && Metric)
					ThroatDiameter *= 25.4;
				if (ThroatDiameter > 10.0 && !Metric)
					ThroatDiameter /= 25.4;
				// A zero throat diameter in r is filled from ThroatDiameter. Then r3 takes r's
				// throat value, d takes d2's, and cd takes d's whenever the pair differs.
				if (r[(int)ItemsEnum.ThroatDiameterGear] == 0.0)
					r[(int)ItemsEnum.ThroatDiameterGear] = ThroatDiameter;
				if (r[(int)ItemsEnum.ThroatDiameterGear] != r3[(int)ItemsEnum.ThroatDiameterGear])
					r3[(int)ItemsEnum.ThroatDiameterGear] = r[(int)ItemsEnum.ThroatDiameterGear];
				if (d[(int)ItemsEnum.ThroatDiameterGear] != d2[(int)ItemsEnum.ThroatDiameterGear])
					d[(int)ItemsEnum.ThroatDiameterGear] = d2[(int)ItemsEnum.ThroatDiameterGear];
				if (cd[(int)ItemsEnum.ThroatDiameterGear] != d[(int)ItemsEnum.ThroatDiameterGear])
					cd[(int)ItemsEnum.ThroatDiameterGear] = d[(int)ItemsEnum.ThroatDiameterGear];
				if (r1[(int)ItemsEnum.ThroatDiameterGear] < 10.0 && Metric)
					r1[(int)ItemsEnum.ThroatDiameterGear] *= 25.4;
				// ThroatConvert is filled only once, while it is still zero.
				if (ThroatConvert == 0.0)
					ThroatConvert = r3[(int)ItemsEnum.ThroatDiameterGear];
				if (ThroatDiameter < 10.0 && Metric)
					ThroatDiameter *= 25.4;
				else if (ThroatDiameter > 10.0 && !Metric)
					ThroatDiameter /= 25.4;
				if (r1[(int)ItemsEnum.ThroatDiameterGear] < 10.0 && Metric)
					r1[(int)ItemsEnum.ThroatDiameterGear] *= 25.4;
				else if (r1[(int)ItemsEnum.ThroatDiameterGear] > 10.0 && !Metric)
					r1[(int)ItemsEnum.ThroatDiameterGear] /= 25.4;
				if (NoChangeThroatDiameter < 10.0 && Metric)
					NoChangeThroatDiameter *= 25.4;
				else if (NoChangeThroatDiameter > 10.0 && !Metric)
					NoChangeThroatDiameter /= 25.4;
				if (WholeDepth < 1.0 && Metric)
					WholeDepth *= 25.4;
				else if (WholeDepth > 10.0 && !Metric)
					WholeDepth /= 25.4;
				if (ChangeConstantThroatReset < 10.0 && Metric)
					ChangeConstantThroatReset *= 25.4;
				else if (ChangeConstantThroatReset > 10.0 && !Metric)
					ChangeConstantThroatReset /= 25.4;
				if (StandardCenterDistance < 10.0 && Metric)
					StandardCenterDistance *= 25.4;
				else if (StandardCenterDistance > 10.0 && !Metric)
					StandardCenterDistance /= 25.4;
				if (StandardPitchDiameter < 10.0 && Metric)
					StandardPitchDiameter *= 25.4;
				else if (StandardPitchDiameter > 10.0 && !Metric)
					StandardPitchDiameter /= 25.4;
				if (FirstBallDiameter < 1.0 && Metric)
					FirstBallDiameter *= 25.4;
				else if (FirstBallDiameter > 1.0 && !Metric)
					FirstBallDiameter /= 25.4;
				if (UserEntryCenterDistance < 10.0 && Metric)
					UserEntryCenterDistance *= 25.4;
				else if (UserEntryCenterDistance > 10.0 && !Metric)
					UserEntryCenterDistance /= 25.4;
				if (UserStandardCenterDistance < 10.0 && Metric)
					UserStandardCenterDistance *= 25.4;
				else if (UserStandardCenterDistance > 10.0 && !Metric)
					UserStandardCenterDistance /= 25.4;
				if (UserStandardPitchDiameter < 10.0 && Metric)
					UserStandardPitchDiameter *= 25.4;
				else if (UserStandardPitchDiameter > 10.0 && !Metric)
					UserStandardPitchDiameter /= 25.4;
				if (CustomThroatAtStart < 10.0 && Metric)
					CustomThroatAtStart *= 25.4;
				else if (CustomThroatAtStart > 10.0 && !Metric)
					CustomThroatAtStart /= 25.4;
				if (FirstEntryWholeDepth < 1.0 && Metric)
					FirstEntryWholeDepth *= 25.4;
				else if (FirstEntryWholeDepth > 1.0 && !Metric)
					FirstEntryWholeDepth /= 25.4;
				if (FirstEntryWholeDepth < 1.0 && Metric)
					FirstEntryWholeDepth *= 25.4;
				else if (FirstEntryWholeDepth > 1.0 && !Metric)
					FirstEntryWholeDepth /= 25.4;
				tempWholeDepthTwo = tempWholeDepthTwo * mult;
				// Under Metric, r3's CircularTooth slot takes r2's throat diameter, and tempCTT
				// and d2's thickness are multiplied by 25.4 when below 1.0.
				if (Metric)
				{
					r3[(int)ItemsEnum.CircularTooth] = r2[(int)ItemsEnum.ThroatDiameterGear];
					if (tempCTT < 1.0)
						tempCTT *= 25.4;
					if (d2[(int)ItemsEnum.AxialToothThick] < 1.0)
						d2[(int)ItemsEnum.AxialToothThick] *= 25.4;
				}

				// After initial data entry, dep_sys 3 resets every tooth-thickness copy to d2's
				// CircularTooth value.
				if ((!initialDataEntry && dep_sys == 3))
				{
					d[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
					r1[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
					CTTentry = d2[(int)ItemsEnum.CircularTooth];
					d2[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
				}

				// For dep_sys 1, d2's CircularTooth value is first brought into the current unit
				// by the 1.0 threshold (6.35 under inch becomes 0.25). It is then copied to the
				// other thickness fields, and values still above 1.0 under inch are divided.
				if ((!initialDataEntry && dep_sys == 1))
				{
					if (d2[(int)ItemsEnum.CircularTooth] > 1.0 && !Metric)
						d2[(int)ItemsEnum.CircularTooth] = d2[(int)ItemsEnum.CircularTooth] / 25.4;
					else if (d2[(int)ItemsEnum.CircularTooth] < 1.0 && Metric)
						d2[(int)ItemsEnum.CircularTooth] *= 25.4;
					if (d2[(int)ItemsEnum.AxialToothThick] > 1.0 && !Metric)
						d2[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.AxialToothThick] / 25.4;
					d[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
					d[(int)ItemsEnum.CircularTooth] = d2[(int)ItemsEnum.CircularTooth];
					d2[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
					CTTentry = d2[(int)ItemsEnum.CircularTooth];
					r1[(int)ItemsEnum.AxialToothThick] = d2[(int)ItemsEnum.CircularTooth];
					if (!Metric)
					{
						if (d[(int)ItemsEnum.AxialToothThick] > 1.0 && !Metric)
							d[(int)ItemsEnum.AxialToothThick] = d[(int)ItemsEnum.AxialToothThick] / 25.4;
						if (r[(int)ItemsEnum.AxialToothThick] > 1.0 && !Metric)
							r[(int)ItemsEnum.AxialToothThick] = r[(int)ItemsEnum.AxialToothThick] / 25.4;
						if (CTT > 1.0 && !Metric)
							CTT = CTT / 25.4;
					}
				}

				// BallDiameter is scaled every time this branch runs. For dep_sys 3 it is then
				// written into the MeasurementOverBalls slot of d and r.
				BallDiameter = BallDiameter * mult;
				// dep_sys 3 overwrites the thickness and measurement slots with the stored
				// full-fillet values for the new unit, replacing what the scaling above produced.
				if (Metric && dep_sys == 3)
				{
					d[(int)ItemsEnum.AxialToothThick] = MetricFullFilletCTTentry;
					d[(int)ItemsEnum.MeasureOverBalls] = MetricFullFilletMOWentry;
					r[(int)ItemsEnum.AxialToothThick] = MetricFullFilletCTT;
					r[(int)ItemsEnum.MeasureOverBalls] = MetricFullFilletMOW;
					d[(int)ItemsEnum.MeasurementOverBalls] = BallDiameter;
					r[(int)ItemsEnum.MeasurementOverBalls] = BallDiameter;
				}

				if (!Metric && dep_sys == 3)
				{
					d[(int)ItemsEnum.AxialToothThick] = InchFullFilletCTTentry;
					d[(int)ItemsEnum.MeasureOverBalls] = InchFullFilletMOWentry;
					r[(int)ItemsEnum.AxialToothThick] = InchFullFilletCTT;
					r[(int)ItemsEnum.MeasureOverBalls] = InchFullFilletMOW;
					d[(int)ItemsEnum.MeasurementOverBalls] = BallDiameter;
					r[(int)ItemsEnum.MeasurementOverBalls] = BallDiameter;
				}

				if (Metric && dep_sys == 4)
					tempRE = NonStdCD;
			}
			else if (dep_sys == 4)
			{
				double mult;
				if (metric)
					mult = 1.0 / 25.4;
				else
					mult = 25.4;
				if (CDBallDiameter < 1.0 && !Metric)
					CDBallDiameter *= mult;
				else if (CDBallDiameter > 10.0 && Metric)
					CDBallDiameter *= mult;
				tempMinorDiameter *= mult;
				CTTentry *= mult;
				SubThroatGiven *= mult;
				// Unlike the other branch, this loop also scales d2 and r3 across the same range.
				for (int i = (int)ItemsEnum.PitchDiameterGear; i <= (int)ItemsEnum.MeasurementOverBalls; i++)
				{
					if (i != (int)ItemsEnum.LeadAngle && i != (int)ItemsEnum.NumberOfThreads && i != (int)ItemsEnum.Ratio)
					{
						d[i] = d[i] * mult;
						d2[i] = d2[i] * mult;
						r[i] = r[i] * mult;
						r2[i] = r2[i] * mult;
						r1[i] = r1[i] * mult;
						r3[i] = r3[i] * mult;
					}
				}
				// The circular pitches sit below the loop range, as in the branch above.
				foreach (int i in new[] { (int)ItemsEnum.AxialCircularPitch, (int)ItemsEnum.NormalCircularPitch })
				{
					d[i] = d[i] * mult;
					r1[i] = r1[i] * mult;
					r[i] = r[i] * mult;
					r2[i] = r2[i] * mult;
				}

				metric = !metric;
			}

			// For dep_sys 4, the converted CTTentry becomes both the display entry and the AGMA
			// entry.
			if (dep_sys == 4)
			{
				tempDisplayResultsCTTentry = CTTentry;
				AGMACTTentry = CTTentry;
			}

			// Records the thickness as it stands after the branch conversions, before the dep_sys
			// 5 handling below can replace d's slot.
			CTTRetentionary = d[(int)ItemsEnum.AxialToothThick];
			// metric has been flipped by now, so metric false means the new unit is inch and the
			// factor is 1/25.4; a 12.7 entry becomes 0.5. UserDataEntryCTTentry is multiplied
			// without a size check, and only afterwards passes the guarded conversion with the
			// others.
			double mult2;
			if (metric == false)
				mult2 = 1.0 / 25.4;
			else
				mult2 = 25.4;
			UserDataEntryCTTentry *= mult2;
			if (tempDisplayResultsCTTentry < 1.0 && Metric)
				tempDisplayResultsCTTentry *= 25.4;
			else if (tempDisplayResultsCTTentry > 1.0 && !Metric)
				tempDisplayResultsCTTentry /= 25.4;
			if (tempDisplayResultsCTT < 1.0 && Metric)
				tempDisplayResultsCTT *= 25.4;
			else if (tempDisplayResultsCTT > 1.0 && !Metric)
				tempDisplayResultsCTT /= 25.4;
			if (tempDisplayResultsMOBentry < 1.0 && Metric)
				tempDisplayResultsMOBentry *= 25.4;
			else if (tempDisplayResultsMOBentry > 1.0 && !Metric)
				tempDisplayResultsMOBentry /= 25.4;
			if (tempDisplayResultsMOB < 1.0 && Metric)
				tempDisplayResultsMOB *= 25.4;
			else if (tempDisplayResultsMOB > 1.0 && !Metric)
				tempDisplayResultsMOB /= 25.4;
			if (AGMAStandardCenterDistance < 1 && Metric)
				AGMAStandardCenterDistance *= 25.4;
			else if (AGMAStandardCenterDistance > 10.0 && !Metric)
				AGMAStandardCenterDistance /= 25.4;
			if (AGMAStandardPitchDiameter < 1 && Metric)
				AGMAStandardPitchDiameter *= 25.4;
			else if (AGMAStandardPitchDiameter > 10.0 && !Metric)
				AGMAStandardPitchDiameter /= 25.4;
			if (combotempFullFilletCTT < 1 && Metric)
				combotempFullFilletCTT *= 25.4;
			else if (combotempFullFilletCTT > 1.0 && !Metric)
				combotempFullFilletCTT /= 25.4;
			if (combotempFullFilletCTTStd < 1 && Metric)
				combotempFullFilletCTTStd *= 25.4;
			else if (combotempFullFilletCTTStd > 1.0 && !Metric)
				combotempFullFilletCTTStd /= 25.4;
			if (combotempFullFilletMOB < 1 && Metric)
				combotempFullFilletMOB *= 25.4;
			else if (combotempFullFilletMOB > 1.0 && !Metric)
				combotempFullFilletMOB /= 25.4;
			if (combotempFullFilletMOBStd < 1 && Metric)
				combotempFullFilletMOBStd *= 25.4;
			else if (combotempFullFilletMOBStd > 1.0 && !Metric)
				combotempFullFilletMOBStd /= 25.4;
			if (UserDataEntryCTTentry < 1 && Metric)
				UserDataEntryCTTentry *= 25.4;
			else if (UserDataEntryCTTentry > 1.0 && !Metric)
				UserDataEntryCTTentry /= 25.4;
			// The third column's worm pitch diameter saved at the start replaces r2's slot only if
			// it is positive, converted by the 10.0 guard; 50.8 under inch becomes 2.0. This
			// overrides the scaling that slot received above.
			if (tempPitchDiameterThirdCol > 0)
			{
				if (tempPitchDiameterThirdCol > 10.0 && !Metric)
					tempPitchDiameterThirdCol /= 25.4;
				else if (tempPitchDiameterThirdCol < 10.0 && Metric)
					tempPitchDiameterThirdCol *= 25.4;
			    r2[(int)ItemsEnum.PitchDiameterWorm] = tempPitchDiameterThirdCol;
			}

			// Whole depth and circular tooth in r use a 1.0 threshold; under inch, 6.35 becomes
			// 0.25.
			if (r[(int)ItemsEnum.WholeDepth] > 1.0 && !Metric)
				r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth] / 25.4;
			else if (r[(int)ItemsEnum.WholeDepth] < 1.0 && Metric)
				r[(int)ItemsEnum.WholeDepth] = r[(int)ItemsEnum.WholeDepth] * 25.4;
			if ((r[(int)ItemsEnum.CircularTooth] > 1.0 && !Metric))
				r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.CircularTooth] / 25.4;
			else if ((r[(int)ItemsEnum.CircularTooth] < 1.0 && Metric))
				r[(int)ItemsEnum.CircularTooth] = r[(int)ItemsEnum.CircularTooth] * 25.4;
			// dep_sys 5 takes its axial thickness from the circular tooth value just converted.
			if ((dep_sys == 5))
				r[(int)ItemsEnum.AxialToothThick] = r[(int)ItemsEnum.CircularTooth];
			// All three whole-depth temps take r's depth; dep_sys 5 replaces them below.
			tempCustomWholeDepth = r[(int)ItemsEnum.WholeDepth];
			tempWholeDepth = r[(int)ItemsEnum.WholeDepth];
			tempWholeDepthTwo = r[(int)ItemsEnum.WholeDepth];

			if (dep_sys == 3 && Metric && !initialDataEntry)
			{
				if (combotempFullFilletMOBStd < 10.0 && Metric && !initialDataEntry)
					combotempFullFilletMOBStd *= 25.4;
			}
			else if (dep_sys == 3 && !Metric && !initialDataEntry)
			{
				if (combotempFullFilletMOBStd > 10.0 && !Metric && !initialDataEntry)
					combotempFullFilletMOBStd = combotempFullFilletMOBStd / 25.4;
			}

			// For dep_sys 5, the addendum and dedendum standards are converted first because the
			// whole depth is their sum, e.g. 0.1 + 0.125 = 0.225. The depth, throat and thickness
			// values are then written into r and r2 before SubMath runs.
			if ((dep_sys == 5))
			{
				if ((Metric && SubAddendumStandard < 1.0))
					SubAddendumStandard *= 25.4;
				if ((Metric && SubDedendumStandard < 1.0))
					SubDedendumStandard *= 25.4;
				if ((!Metric && SubAddendumStandard > 1.0))
					SubAddendumStandard = SubAddendumStandard / 25.4;
				if ((!Metric && SubDedendumStandard > 1.0))
					SubDedendumStandard = SubDedendumStandard / 25.4;
				if ((!Metric && tempCustomCTT > 1.0))
					tempCustomCTT = tempCustomCTT / 25.4;
				if ((Metric && tempCustomCTT < 1.0))
					tempCustomCTT *= 25.4;
				if ((!Metric && tempCustomCTT > 1.0))
					tempCustomCTT = tempCustomCTT / 25.4;
				if ((Metric && tempCustomCTT < 1.0))
					tempCustomCTT *= 25.4;
				if ((!Metric && tempCustomCTT > 1.0))
					tempCustomCTT = tempCustomCTT / 25.4;
				if ((Metric && tempCustomCTT < 1.0))
					tempCustomCTT *= 25.4;
				if ((!Metric && tempCustomCTT > 1.0))
					tempCustomCTT = tempCustomCTT / 25.4;
				if ((Metric && tempCustomCTT < 1.0))
					tempCustomCTT *= 25.4;
				tempCustomWholeDepth = SubAddendumStandard + SubDedendumStandard;
				tempWholeDepth = tempCustomWholeDepth;
				tempWholeDepthTwo = tempCustomWholeDepth;
				NoChangeThroatDiameter = customThroatDiameter;
				NoChangeThroatStd = customThroatDiameter;
				r[(int)ItemsEnum.WholeDepth] = tempCustomWholeDepth;
				r2[(int)ItemsEnum.WholeDepth] = tempCustomWholeDepth;
				r[(int)ItemsEnum.ThroatDiameterGear] = customThroatDiameter;
				if ((SubCTTGiven < 1.0 && Metric))
					SubCTTGiven *= 25.4;
				if ((SubCTTGiven > 1.0 && !Metric))
					SubCTTGiven = SubCTTGiven / 25.4;
				CTTentry = SubCTTGiven;
				d[(int)ItemsEnum.AxialToothThick] = SubCTTGiven;
				tempCustomCTTentry = SubCTTGiven;
				tempCTTentry = SubCTTGiven;
				CTT = tempCustomCTT;
				r[(int)ItemsEnum.AxialToothThick] = tempCustomCTT;
				// SubMath runs only after the thickness and depth fields are set. The ball
				// measurement is then computed by circ2mow from r's thickness, with d's pitch,
				// TipRadius, tooth count, MeasurementOverBalls and lead angle.
				SubMath();
				r[(int)ItemsEnum.MeasureOverBalls] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.AxialCircularPitch], d[(int)ItemsEnum.TipRadius], d[(int)ItemsEnum.NumberOfTeeth], r[(int)ItemsEnum.AxialToothThick], d[(int)ItemsEnum.MeasurementOverBalls], d[(int)ItemsEnum.LeadAngle]);
			}

			// This is keyed on dep_sysEntry rather than dep_sys, so the given thickness is
			// converted and copied whenever the entry system was 5, even if the current one is
			// not.
			if ((dep_sysEntry == 5))
			{
				if ((SubCTTGiven < 1.0 && Metric))
					SubCTTGiven *= 25.4;
				if ((SubCTTGiven > 1.0 && !Metric))
					SubCTTGiven = SubCTTGiven / 25.4;
				CTTentry = SubCTTGiven;
				d[(int)ItemsEnum.AxialToothThick] = SubCTTGiven;
				tempCustomCTTentry = SubCTTGiven;
				tempCTTentry = SubCTTGiven;
			}

			// For dep_sys 3 under Metric after initial entry, DiffInAxialTT and SubMath run first.
			// The ball measurement computed from d's thickness is then copied into
			// combotempFullFilletMOBStd, tempMOBstd and r3.
			if (dep_sys == 3 && Metric && !initialDataEntry)
			{
				DiffInAxialTT();
				tempFullFilletNonCDStd = NonStdCD;
				SubMath();
				r[(int)ItemsEnum.MeasureOverBalls] = ExternalHelicalMath.circ2mow(d[(int)ItemsEnum.AxialCircularPitch], d[(int)ItemsEnum.TipRadius], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.AxialToothThick], d[(int)ItemsEnum.MeasurementOverBalls], d[(int)ItemsEnum.LeadAngle]);
				combotempFullFilletMOBStd = r[(int)ItemsEnum.MeasureOverBalls];
				tempMOBstd = r[(int)ItemsEnum.MeasureOverBalls];
				r3[(int)ItemsEnum.MeasureOverBalls] = r[(int)ItemsEnum.MeasureOverBalls];
			}

			// The cancel values use the 1.0 threshold, so each one ends in the current unit.
			if ((!Metric && tempCancelAddendem > 1.0))
				tempCancelAddendem = tempCancelAddendem / 25.4;
			else if ((Metric && tempCancelAddendem < 1.0))
				tempCancelAddendem *= 25.4;
			if ((!Metric && tempCancelDedendum > 1.0))
				tempCancelDedendum = tempCancelDedendum / 25.4;
			else if ((Metric && tempCancelDedendum < 1.0))
				tempCancelDedendum *= 25.4;
			if ((!Metric && tempCancelCTT > 1.0))
				tempCancelCTT = tempCancelCTT / 25.4;
			else if ((Metric && tempCancelCTT < 1.0))
				tempCancelCTT *= 25.4;
			// dep_sys 2 takes its thickness in r, CTT and tempCTT from the display value converted
			// above.
			if (dep_sys == 2)
			{
				r[(int)ItemsEnum.AxialToothThick] = tempDisplayResultsCTT;
				CTT = r[(int)ItemsEnum.AxialToothThick];
				tempCTT = CTT;
			}

			// dep_sys 5 restores d's throat and depth from the given throat and the converted
			// first-entry depth.
			if (dep_sys == 5)
			{
				d[(int)ItemsEnum.ThroatDiameterGear] = SubThroatGiven;
				d[(int)ItemsEnum.WholeDepth] = FirstEntryWholeDepth;
			}
		}

		/// <summary>
		/// Copies the ShaperData fields into shap_dat; PinOrSpan is stored as 2.0 for a span
		/// measure and 1.0 otherwise.
		/// </summary>
		private void setShaperArrayFromShaperData(ShaperData shaper)
		{
			shap_dat[(int)ShaperTitles.NumberTeeth] = shaper.Teeth;
			shap_dat[(int)ShaperTitles.Major] = shaper.Major;
			shap_dat[(int)ShaperTitles.Minor] = shaper.Minor;
			shap_dat[(int)ShaperTitles.PinOrSpanMeasure] = shaper.Wires;
			shap_dat[(int)ShaperTitles.Measure] = shaper.Measure;
			if (shaper.Span)
			{
				shap_dat[(int)ShaperTitles.PinOrSpan] = 2.0;
			}
			else
			{
				shap_dat[(int)ShaperTitles.PinOrSpan] = 1.0;
			}
		}

		/// <summary>
		/// Works out the shaper's generated geometry and reports the minor diameter through ref
		/// minor. It gives -1.0 when the involute value comes out negative, and 0.0 when the minor
		/// or the TIF diameter exceeds d's BasePitch slot. Otherwise it gives the computed
		/// diameter. shap_dat is filled as the method runs, so an early return leaves ShaperTooth
		/// set and the later slots holding their old values.
		/// </summary>
		public void fig_shap(ShaperData shaper, ref double minor)
		{
			double local_param1;
			double local_param;

			double temp = 0.0;
			bool under = false;
			setShaperArrayFromShaperData(shaper);
			// Half the sum of d's NormalDiametralPitch slot and the shaper tooth count, times the
			// axial pitch over π. For example, 40 and 30 teeth with a pitch of π/10 give 0.5 × 70
			// × 0.1 = 3.5.
			local_param1 = 0.5 * (d[(int)ItemsEnum.NormalDiametralPitch] + shaper.Teeth) * (d[(int)ItemsEnum.AxialCircularPitch] / Math.PI);

			// A pin measure goes through mow2circ and a span through span2circ, with Wires cast to
			// int for the span.
			if (shaper.Span == false)
			{
				temp = ExternalSpurMath.mow2circ(d[(int)ItemsEnum.AxialCircularPitch], d[(int)ItemsEnum.NormalCircularPitch], shaper.Teeth, shaper.Measure, shaper.Wires);
			}
			else
			{
				temp = ExternalSpurMath.span2circ(d[(int)ItemsEnum.AxialCircularPitch], d[(int)ItemsEnum.NormalCircularPitch], shaper.Teeth, shaper.Measure, (int)shaper.Wires);
			}

			shap_dat[(int)ShaperTitles.ShaperTooth] = temp;
			local_param = (d[(int)ItemsEnum.PitchDiameterWorm] + temp) * Math.PI / d[(int)ItemsEnum.AxialCircularPitch];

			// -1.0 is what the caller gets if the early return below fires.
			minor = -1.0;
			// The involute sum is divided by the same tooth sum as above. A negative result ends
			// the method with GeneratedPA and the later slots unchanged.
			var inv_par = local_param + (GearMath.Involute(d[(int)ItemsEnum.NormalCircularPitch]) * (d[(int)ItemsEnum.NormalDiametralPitch] + shaper.Teeth) - Math.PI);
			inv_par = inv_par / (d[(int)ItemsEnum.NormalDiametralPitch] + shaper.Teeth);
			if (inv_par < 0.0)
			{
				return;
			}
			shap_dat[(int)ShaperTitles.GeneratedPA] = GearMath.InverseInvolute(inv_par);
			// local_param1 is scaled by the cosine of d's NormalCircularPitch slot over the cosine
			// of the generated angle; when the two angles are equal, the 3.5 above stays 3.5.
			var meshedCenterDistance = local_param1 * GearMath.Cosine(d[(int)ItemsEnum.NormalCircularPitch]) / GearMath.Cosine(shap_dat[(int)ShaperTitles.GeneratedPA]);
			// With a meshed distance of 3.5, (30 + 40) / 2 / 3.5 = 10. Under metric that becomes
			// 254, and the pitch diameter 30 / 254 × 25.4 returns to 3.0, so the diameter comes
			// out the same either way.
			shap_dat[(int)ShaperTitles.GeneratedDP] = (shaper.Teeth + d[(int)ItemsEnum.NormalDiametralPitch]) / 2.0 / meshedCenterDistance;
			if ((metric))
			{
				shap_dat[(int)ShaperTitles.GeneratedDP] = shap_dat[(int)ShaperTitles.GeneratedDP] * 25.4;
			}
			shap_dat[(int)ShaperTitles.ShaperPitchDiam] = shaper.Teeth / shap_dat[(int)ShaperTitles.GeneratedDP];
			if ((metric))
				shap_dat[(int)ShaperTitles.ShaperPitchDiam] = shap_dat[(int)ShaperTitles.ShaperPitchDiam] * 25.4;

			shap_dat[(int)ShaperTitles.MeshedCenterDist] = meshedCenterDistance;
			var currentAngle = shap_dat[(int)ShaperTitles.GeneratedPA];
			// Same expression as the shaper pitch diameter above, 3.0 in the example.
			var TeethOnShapperAtTip = shaper.Teeth / shap_dat[(int)ShaperTitles.GeneratedDP];
			if ((metric))
				TeethOnShapperAtTip *= 25.4;
			var shapOD = TeethOnShapperAtTip * GearMath.Cosine(currentAngle);
			// Half-chord from the shaper's major radius down to half of shapOD. Math.Sqrt returns
			// NaN if the major radius is the smaller of the two.
			var local_param5 = Math.Sqrt(GearMath.Sqr(shaper.Major / 2.0) - GearMath.Sqr(shapOD / 2.0));
			var max_pres_ang_tip = ExternalSpurMath.get_max_tiprad(d[(int)ItemsEnum.AxialCircularPitch], r[(int)ItemsEnum.PitchDiameterWorm], TeethOnShapperAtTip, r[(int)ItemsEnum.PitchDiameterGear], currentAngle);

			// A positive lead in r2 takes precedence over r's lead. tif_diam writes the TIF slot
			// through ref, may update max_pres_ang_tip, and its return value also lands in that
			// slot.
			if ((r2[(int)ItemsEnum.Lead] > 0.0))
			{
				shap_dat[(int)ShaperTitles.TIFDiam] = this.tif_diam(d[(int)ItemsEnum.NormalModulePitch], d[(int)ItemsEnum.NormalCircularPitch], r2[(int)ItemsEnum.Lead], ref max_pres_ang_tip, ref shap_dat[(int)ShaperTitles.TIFDiam], ref under);
			}
			else
			{
				shap_dat[(int)ShaperTitles.TIFDiam] = this.tif_diam(d[(int)ItemsEnum.NormalModulePitch], d[(int)ItemsEnum.NormalCircularPitch], r[(int)ItemsEnum.Lead], ref max_pres_ang_tip, ref shap_dat[(int)ShaperTitles.TIFDiam], ref under);
			}

			// When there is no undercut, the TIF diameter from tif_diam is replaced by the form
			// computed from the meshed distance, the generated angle and the half-chord.
			shaper.UnderCut = under;
			if (!shaper.UnderCut)
			{
				shap_dat[(int)ShaperTitles.TIFDiam] = 2.0 * Math.Sqrt(GearMath.Sqr(d[(int)ItemsEnum.NumberOfTeeth] / 2.0) + GearMath.Sqr(shap_dat[(int)ShaperTitles.MeshedCenterDist] * GearMath.Sine(currentAngle) - local_param5));
			}
			// Twice the meshed distance less the major radius; meshed 3.5 and Major 3.2 give (3.5
			// − 1.6) × 2 = 3.8.
			minor = (meshedCenterDistance - (shaper.Major * 0.5)) * 2.0;
			if (minor > d[(int)ItemsEnum.BasePitch] || shap_dat[(int)ShaperTitles.TIFDiam] > d[(int)ItemsEnum.BasePitch])
			{
				minor = 0.0;
			}
		}

		/// <summary>
		/// Builds and returns a new empty list on each call.
		/// </summary>
		public List<KeyValuePair<int, string>> Validate()
		{
			List<KeyValuePair<int, string>> tmpErrorList = new List<KeyValuePair<int, string>>();
			return tmpErrorList;
		}

		public void ChangeDepthWholeDepthRecal()
		{
		}

		/// <summary>
		/// Returns the text lines for an export. exportSelection 1 pads into fixed-width columns
		/// and 2 separates fields with '|'. Any other value gives no header lines, rows holding
		/// only their labels, and no span or pin values.
		/// </summary>
		public List<string> Export(int exportSelection)
		{
			int sizeOfPrintableValue;
			var ff = new string(' ', 19);
			char localSplitter = '|';
			var output = new List<string>();
			string localUnit;
			localUnit = metric ? "*Metric*" : "*English*";
			if (exportSelection == 1)
			{
				// dep_title is indexed by dep_sys, so dep_sys must lie within its bounds.
				output.Add(string.Format("{0}          Worm Gears Screen     {1}", localUnit, dep_title[dep_sys]));
				output.Add("                             Given          Standard        Diff.Produced Using Std. ");
			}

			if (exportSelection == 2)
			{
				output.Add(string.Format("{0}   |       Worm |Gears Screen    | {1}", localUnit, dep_title[dep_sys]));
				output.Add("                    |         Given    |      Standard    |    Diff.Produced Using Std. ");
			}

			sizeOfPrintableValue = 14;
			var lineData = new StringBuilder();
			// One row for each index 1 to 22: the label, d's value under Given, r's under
			// Standard, and r2's only when positive, so a row may hold two or three values.
			for (var i = (int)ItemsEnum.AxialCircularPitch; i <= (int)ItemsEnum.MeasurementOverBalls; i++)
			{
				lineData.Clear();
				lineData.Append(item[i]);
				if (exportSelection == 1)
				{
					// Pads the label to 25 characters. Substring(1, n) on the 19-space string
					// needs n from 0 to 18, so a label must be 7 to 25 characters long or an
					// ArgumentOutOfRangeException is thrown; a 20-character label gets 5 spaces.
					lineData.Append(ff.Substring(1, 25 - item[i].Length));
				}

				if (exportSelection == 2)
				{
					lineData.Append(localSplitter);
				}

				string tempString;
				// "0.#####" keeps up to five decimals and drops trailing zeros, using the current
				// culture's separator: 3.14159265 gives "3.14159" and 2.50 gives "2.5".
				tempString = d[i].ToString("0.#####");
				if (exportSelection == 1)
				{
					// Right-aligns each value in 14 characters, so "2.5" gets 11 spaces; value
					// text longer than 14 characters throws.
					lineData.Append(ff.Substring(1, sizeOfPrintableValue - tempString.Length));
					lineData.Append(tempString);
				}

				if (exportSelection == 2)
				{
					lineData.Append(tempString);
					lineData.Append(localSplitter);
				}

				tempString = r[i].ToString("0.#####");
				if (exportSelection == 1)
				{
					lineData.Append(ff.Substring(1, sizeOfPrintableValue - tempString.Length));
					lineData.Append(tempString);
				}

				if (exportSelection == 2)
				{
					lineData.Append(tempString);
					lineData.Append(localSplitter);
				}

				if ((r2[i] > 0.0))
				{
					tempString = r2[i].ToString("0.#####");
					if (exportSelection == 1)
					{
						lineData.Append(ff.Substring(1, sizeOfPrintableValue - tempString.Length));
						lineData.Append(tempString);
					}

					if (exportSelection == 2)
					{
						lineData.Append(tempString);
						lineData.Append(localSplitter);
					}
				}

				output.Add(lineData.ToString());
			}

			output.Add(" ");
			var throat_int = 0.0;
			var under = false;
			var maxP = 0.0;
			tif_diam(d[(int)ItemsEnum.PitchDiameter], d[(int)ItemsEnum.PressureAngle], r2[(int)ItemsEnum.Dedendum] > 0.0 ? r2[(int)ItemsEnum.Dedendum] : r[(int)ItemsEnum.Dedendum], ref maxP, ref throat_int, ref under);
			output.Add(" ");
			var num_teath = 0;
			var chord = 0.0;
			var contact_diam = 0.0;
			// A zero or negative axial pitch is replaced by a fallback: π ÷ the diametral pitch,
			// × 25.4 in metric. For example, a diametral pitch of 10 gives 0.314159 in inch.
			if ((Metric))
				ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.AxialCircularPitch] > 0.0 ? d[(int)ItemsEnum.AxialCircularPitch] : Math.PI / d[(int)ItemsEnum.AxialDiametralPitch] * 25.4, r1[(int)ItemsEnum.NormalPressureAngle], r1[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.AxialToothThick], ref num_teath, ref chord, ref contact_diam);
			else
				ExternalSpurMath.SpanSuggestions(d[(int)ItemsEnum.AxialCircularPitch] > 0.0 ? d[(int)ItemsEnum.AxialCircularPitch] : Math.PI / d[(int)ItemsEnum.AxialDiametralPitch], r1[(int)ItemsEnum.NormalPressureAngle], r1[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.AxialToothThick], ref num_teath, ref chord, ref contact_diam);
			if ((exportSelection == 1))
			{
				output.Add(string.Format("Span of {0} teeth measures {1:0.#####} Contact Diam. {2:0.#####}", num_teath, chord, contact_diam));
			}
			if ((exportSelection == 2))
			{
				// Same span result as the fixed-width form, with '|' between the fields.
				output.Add(string.Format("Span of |{0} teeth measures |{1:0.#####}| Contact Diam. |{2:0.#####}", num_teath, chord, contact_diam));
			}
			output.Add(" ");
			var apex_diameter = ExternalSpurMath.theo_apex(d[(int)ItemsEnum.NormalCircularPitch], d[(int)ItemsEnum.NormalModulePitch], d[(int)ItemsEnum.PitchDiameterWorm]);
			// The cast truncates d's NormalDiametralPitch slot, so 10.7 is passed as 10.
			var q_val = ExternalSpurMath.pin_cont(d[(int)ItemsEnum.NormalCircularPitch], (int)d[(int)ItemsEnum.NormalDiametralPitch], d[(int)ItemsEnum.NumberOfTeeth], d[(int)ItemsEnum.NormalPressureAngle], d[(int)ItemsEnum.PitchDiameterWorm], d[(int)ItemsEnum.CenterDistance]);
			if ((exportSelection == 1))
			{
				output.Add(" Pin Contact   Apex Diam.  Base Tooth");
				// Right-aligns pin contact, apex diameter and the base_tuth field in 12 characters
				// each, so "1.25" gets 8 spaces.
				output.Add(string.Format("{3}{0:0.#####}{4}{1:0.#####}{5}{2:0.#####}", q_val, apex_diameter, base_tuth, ff.Substring(1, 12 - q_val.ToString("0.#####").Length), ff.Substring(1, 12 - apex_diameter.ToString("0.#####").Length), ff.Substring(1, 12 - base_tuth.ToString("0.#####").Length)));
			}
			if ((exportSelection == 2))
			{
				output.Add(" Pin Contact |  Apex Diam. | Base Tooth");
				output.Add(string.Format("{0:0.#####}|{1:0.#####}|{2:0.#####}", q_val, apex_diameter, base_tuth));
			}
			output.Add(" ");
			GearMath.Involute(d[(int)ItemsEnum.NormalCircularPitch]);
			return output;
		}
	}
}
