/*
 * Models a straight-sided spline as eight numbered items (splines, major and minor diameter,
 * spline width, tool point width, space width at major, whole depth, included space angle) held in
 * parallel arrays indexed by ItemsEnum, and derives dependent items from the ones entered. Entries
 * sit in r1; entrcalc copies them into the working array d, fills zero items from the others,
 * reconciles them and copies d into r, while chg_calc recomputes only the dependents of one
 * changed item and writes them back into r1. The widths come from get_minor, get_point,
 * get_SpaceWidth and get_spline, which treat widths as chords of a diameter and deliver their
 * result only by storing it in d. A tool point width below the arc pitch on the minor circle
 * (minor × π / splines) opens a modal dialog that picks which item to recompute. Convert rescales
 * the length items by 25.4 and flips Metric, and Export renders the titles with the d and r
 * columns as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace NorreTro
{
	public class SplinesCalculation
	{
		/// <summary>
		/// Entered values per item, indexed by ItemsEnum. entrcalc starts from them, and chg_calc
		/// both reads the changed entry from here and writes derived items back, so after a change
		/// it also holds the derived values.
		/// </summary>
		public double[] r1 = new double[23];
		/// <summary>
		/// Copy of d taken at the end of entrcalc and exported as the Original column; chg_calc
		/// does not touch it, so it keeps the values of the last full entry calculation while d
		/// moves on.
		/// </summary>
		public double[] r = new double[23];
		/// <summary>
		/// Optional third column for Export, printed for an item only when its value is positive;
		/// InitializeGear zeroes slots 1 to 8.
		/// </summary>
		public double[] r2 = new double[23];
		/// <summary>
		/// Working values per item. All four get_ helpers store their result here instead of
		/// returning it, and Export prints this array as the Given column.
		/// </summary>
		public double[] d = new double[23];
		/// <summary>
		/// chg_calc copies the tool point width into it after a spline width change or a cancelled
		/// tool point dialog, and the space width at major after a tool point width that needs no
		/// dialog.
		/// </summary>
		public double[] d2 = new double[23];
		const double tolerance = 0.000005;
		private bool need_info = false;
		private bool metric = false;
		/// <summary>
		/// Item titles for Export, set at slots 1 to 8 by InitializeTitleArrays; slot 0 stays null.
		/// </summary>
		public string[] item = new string[23];
		private double base_tuth;
		/// <summary>
		/// goodin and Messaging are both set to true by chg_spline.
		/// </summary>
		public bool goodin = false;
		public bool setToMaxTipRadius = false;
		public bool Messaging = false;
		public bool boolNumberOfSplineChange = false;
		public bool boolInclSpaceAngle = false;
		public bool ClearBottomMessage = true;
		public double NoChangeNoTeeth;
		public double NoChangeInclSpaceAngle;
		/// <summary>
		/// Set by chg_calc to the tool point width derived after a spline width change.
		/// </summary>
		public double NoChangeToolPointWidth;
		/// <summary>
		/// Copied into space width at major (d[6]) when the tool point dialog choice recomputes the
		/// minor diameter.
		/// </summary>
		public double NoChangeSplineWidthMajor;
		public double NoChangeSplineWidth;
		public double UserData;
		/// <summary>
		/// Tool point width restored into r1, d and d2 when the tool point dialog is cancelled;
		/// this class reads it but never sets it, so it has to hold the previous width before
		/// chg_calc runs.
		/// </summary>
		public double ReverseToolPointWidth;
		public int item_chg { get; internal set; }
		public readonly int selected;
		/// <summary>
		/// Last dialog choice passed to toolPointWidthCalc.
		/// </summary>
		public int Selected;
		public int counterMessageSent;
		public bool MessageSent;
		// If message not sent then repress OK
		public double NumberOfSplines;	//NoOfSplinesAdded
		public double tempNumberOfSplines;

		public bool initialDataEntry { get; private set; }

		/// <summary>
		/// Units of the values currently held. Setting it only relabels them; Convert rescales the
		/// length items and then flips it.
		/// </summary>
		public bool Metric
		{
			get
			{
				return metric;
			}
			set
			{
				metric = value;
			}
		}

		/// <summary>
		/// Array slot of each item; the numbers match the leading digits of the titles in item, and
		/// ZeroItem is the slot no item uses.
		/// </summary>
		public enum ItemsEnum : int
		{
			ZeroItem = 0,
			NumberOfSplines,
			MajorDiameter,
			MinorDiameter,
			SplineWidth,
			ToolPointWidth,
			SpaceWidthatMajor,
			WholeDepth,
			InclSpaceAngle
		}

		public SplinesCalculation()
		{
			InitializeTitleArrays();
			InitializeGear();
		}

		public void InitializeTitleArrays()
		{
			item[1] = @"1 Number of Splines";
			item[2] = @"2 Major Diameter";
			item[3] = @"3 Minor Diameter";
			item[4] = @"4 Spline Width";
			item[5] = @"5 Tool Point Width";
			item[6] = @"6 Space Width at Major";
			item[7] = @"7 Whole Depth";
			item[8] = @"8 Incl. Space Angle";
		}

		public void InitializeGear()
		{
			// Only slots 1 to 8 are zeroed; the other slots keep the zeros from array creation,
			// and d2 is not touched.
			for (int i = 1; i < 9; ++i)
			{
				d[i] = 0.0;
				r[i] = 0.0;
				r1[i] = 0.0;
				r2[i] = 0.0;
			}
		}

		/// <summary>
		/// Applies the choice made in the tool point width dialog. Choice 1 keeps the spline width
		/// and derives the minor diameter from the entered tool point width r1[5], then the whole
		/// depth; choice 2 keeps the minor diameter and derives spline width and then space width
		/// at major. Any other value changes no item but is still stored in Selected.
		/// </summary>
		public void toolPointWidthCalc(int selected)
		{
			if (selected == 1)
			{
				// get_minor stores its result in d[3]; the fourth argument does not carry anything
				// back.
				get_minor(d[1], d[4], r1[5], d[3]);
				d[7] = (d[2] - d[3]) / 2.0;
				r1[3] = d[3];
				// Space width at major is set from NoChangeSplineWidthMajor instead of being
				// recomputed.
				d[6] = NoChangeSplineWidthMajor;
				// Math.Round(r[5], 5) rounds to five decimals, e.g. 0.1234567 becomes 0.12346, the
				// same precision Export prints.
				if (d[5] == Math.Round(r[5], 5))
				{
					d[3] = d[2] - 2.0 * d[7];
					r1[3] = d[3];
				}
			}
			if (selected == 2)
			{
				// Order matters: get_SpaceWidth is handed d[4] after get_spline has updated it.
				get_spline(d[1], d[3], d[5], d[4]);
				get_SpaceWidth(d[1], d[2], d[4], d[6]);
			}
			Selected = selected;
		}

		/// <summary>
		/// Full recalculation from the entries in r1. Zero means not entered throughout, so an
		/// entry of exactly 0 counts as missing. It copies slots 0 to 8 into d, fills missing items
		/// in a fixed order, re-derives spline width, tool point width, minor, depth, angle and
		/// space width so they agree, and copies d into r. It always returns true.
		/// </summary>
		public bool entrcalc()
		{
			int i;
			for (i = 0; i < 9; i++)
			{
				d[i] = r1[i];

			}
			// Splines from the included angle, rounded with Math.Round's default to-even rule: 45
			// gives 8, 50 gives 7.2 and so 7, and 80 gives 4.5 and so 4.
			if ((d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] == 0.0) && (d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] > 0.0))
			{      // number of splines is zero and a number is in space angle
				d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] = Math.Round(360.0 / d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle]);
			}
			// Major from minor plus two depths, e.g. minor 1.8 and depth 0.1 give 2.0; with
			// neither minor nor depth entered it stays 0.
			if ((d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] == 0.0) || ((r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] == 0.0) && (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0)))
			{
				d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] + 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			}
			// Minor comes either from major less two depths or, when depth is not known, from
			// splines, spline width and tool point width through get_minor, which writes d[3]
			// itself.
			if ((d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] == 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0) || (d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] == 0.0 && d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.SplineWidth] > 0.0))
			{
				if (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
				}
				else if (d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] == 0.0 && d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.SplineWidth] > 0.0)
				{
					get_minor(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.SplineWidth],
						d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]);
				}
			}
			// Repeated because minor may only now exist from get_minor; with depth 0 this sets
			// major equal to minor.
			if (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] == 0.0 || (r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] == 0.0 &&  d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0))
			{
				d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] + 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			}
			// With spline width missing it is derived at the minor diameter from the tool point
			// width. If tool point width is also missing, get_point returns at once while spline
			// width is still 0, so neither is filled here.
			if (d[(int)SplinesCalculation.ItemsEnum.SplineWidth] == 0.0)
			{
				if (d[(int)SplinesCalculation.ItemsEnum.SplineWidth] == 0.0 || (r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] == 0.0
					&& d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0))
				{
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
				}
				if (d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] == 0.0)
				{
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					if (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0
						&& d[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0 && r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0)
					{
						// Whole depth from the diameters, only when neither a working nor an
						// entered depth exists.
						d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 
							d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
						r[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					}
				}
			}

			// Included space angle from splines, e.g. 6 splines give 60.
			if (d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] == 0.0)
			{ // no tooth angle
				d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] = 360.0 / d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines];
			}
			// When any item ended negative although its entry was positive, positive entries are
			// put back into slots that are 0, and an entered whole depth is always put back.
			if ((d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0) || (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.SplineWidth] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.WholeDepth] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0)
				|| (d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] < 0.0 && r1[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] > 0.0))
			{
				if (r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] = r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = r1[(int)SplinesCalculation.ItemsEnum.MinorDiameter];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.SplineWidth] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.SplineWidth] = r1[(int)SplinesCalculation.ItemsEnum.SplineWidth];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
				}
				if (r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = r1[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					r[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
				}
			}
			// Whole depth is reset to the entered value, dropping any depth derived above, so an
			// entered depth wins over an entered minor: major 2.0 with depth 0.1 forces minor to
			// 1.8.
			d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = r1[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			r[(int)SplinesCalculation.ItemsEnum.WholeDepth] = r1[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			if (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] > 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
				r[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter];
			}

			// Second attempt at spline width, now at the major diameter from the tool point width;
			// get_spline uses whatever diameter it is given as its second argument.
			if (d[(int)SplinesCalculation.ItemsEnum.SplineWidth] == 0.0)
			{
				if (d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] > 0.0)
				{
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
				}
				if (d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] == 0.0)
				{
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter], d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					if (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0 && r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0)
					{
						d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
					}
				}
			}
			// Tool point width at the minor diameter from the spline width if still missing, and
			// depth from the diameters when nothing else set it.
			if (d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] == 0.0)
			{
				get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter], d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
				if (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0 && r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0)
				{
					d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
					r[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
				}
			}
			// Space width at major from the spline width, mirrored into r1 so the entry matches
			// the result.
			if (d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.SplineWidth] > 0.0)
			{
				get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
					d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
				r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
			}
			// Depth from the diameters when still 0, e.g. major 2.0 and minor 1.8 give 0.1; the
			// steps below need it, since with depth 0 they would set minor equal to major.
			if (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] > 0.0 && d[(int)SplinesCalculation.ItemsEnum.WholeDepth] == 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
				r[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			}
			// Spline width is recomputed twice at the major diameter, first from the tool point
			// width and then from the space width at major; get_spline stores only a positive
			// result, so when both succeed the width from the space width is the one kept.
			get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
			r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
			get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
			r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
			// Tool point width is re-derived at the minor diameter from the final spline width.
			get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter], d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
			r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
			// Minor and depth are alternated twice from the major; in exact arithmetic the first
			// pair already agrees, and with depth 0 the minor becomes the major.
			d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0; // Sooner later we match the input
			d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
			d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;   //Sooner later we match the input
			// Included space angle is always recomputed here; with 0 splines the double division
			// gives positive infinity rather than throwing.
			d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle] = 360.0 / d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines];
			// Final space width at major from the final spline width, just before d is copied into
			// r.
			get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter], 
				d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
			//Space width 6
			for (i = 0; i <= 8; i++)
			{
				r[i] = d[i];
			}
			return true;
		}

		/// <summary>
		/// Derives the minor diameter from splines, spline width and tool point width and stores it
		/// in d[3] when positive; minor is a by-value parameter, so nothing returns through it.
		/// Zero inputs leave d unchanged. Example with 6 splines and both widths 0.5: the angle is
		/// 30, fac = 0.5 × (0.5/0.5 + 0.5/0.57735) ≈ 0.93301, the arctand argument is 0.26795
		/// giving 15, and minor = 0.5 / sin 15 ≈ 1.93185.
		/// </summary>
		public void get_minor(double splines, double spl_wid, double pt_wid, double minor)
		{
			double i = 0.0;
			double fac = 0.0;
			double aa = 0.0;
			if (splines == 0.0 || spl_wid == 0.0 || pt_wid == 0.0)
			{
				return;
			}
			// Negative inputs skip the formula; the minor passed in is then stored only if it is
			// positive.
			if (splines > 0.0 && spl_wid > 0.0 && pt_wid > 0.0)
			{
				i = 180.0 / splines;
				fac = 0.5 * (spl_wid / Calculations.GearMath.Sine(i) + pt_wid / Calculations.GearMath.Tangent(i));
				aa = Calculations.GearMath.arctand((pt_wid / fac) / 2.0);
				minor = pt_wid / Calculations.GearMath.Sine(aa);
			}
			if (minor > 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = minor;
			}
		}

		/// <summary>
		/// Tool point width at the minor diameter from the spline width. Both widths are treated as
		/// chords of that diameter whose half-angles add up to 180/splines: the spline width takes
		/// arcsin(spl_wid/minor), and the tool point width is minor × sin of the remainder. The
		/// result goes into d[5] only if positive; zero inputs return at once.
		/// </summary>
		private void get_point(double splines, double minor, double spl_wid, double pt_wid)
		{
			double a = 0.0;
			double aa = 0.0;
			if (splines == 0.0 || minor == 0.00 || spl_wid == 0.0)
			{
				return;
			}
			// A width larger than the diameter has no arcsin; forcing 180 makes the remaining
			// angle 0 for one spline and negative otherwise, so the sine is not positive and d is
			// left alone.
			if (spl_wid > minor)
			{
				a = 180.0;
			}
			else
			{
				a = Calculations.GearMath.arcsin(spl_wid / minor);
			}
			// When the spline width alone spans more than 180/splines, aa is negative and nothing
			// is stored.
			aa = 180.0 / splines - a;
			pt_wid = minor * Calculations.GearMath.Sine(aa);
			if (pt_wid > 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = pt_wid;
			}
		}

		/// <summary>
		/// Space width at the major diameter from the spline width, by the same chord rule as
		/// get_point, stored in d[6] when positive. Example: 6 splines, major 2.5 and spline width
		/// 0.5 give arcsin 0.2 ≈ 11.537, 30 − 11.537 = 18.463, and 2.5 × sin 18.463 ≈ 0.7917.
		/// </summary>
		public void get_SpaceWidth(double splines, double major, double spl_wid, double sp_wid)
		{
			double a = 0.0;
			double aa = 0.0;
			if (splines == 0.00 || major == 0.00 || spl_wid == 0.0)
			{
				return;
			}
			if (spl_wid > major)
			{
				a = 180.0;
			}
			else
			{
				a = Calculations.GearMath.arcsin(spl_wid / major);
			}
			aa = 180.0 / splines - a;
			sp_wid = major * Calculations.GearMath.Sine(aa);
			if (sp_wid > 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = sp_wid;
			}
		}

		/// <summary>
		/// Spline width from the other width at the given diameter, stored in d[4] when positive.
		/// The chord rule is symmetric, so feeding a result back returns the input: with 6 splines
		/// and diameter 2.5, a space width of 0.7917 gives back 0.5. At the minor, 6 splines, minor
		/// 2.0 and tool point 0.5 give 2.0 × sin(30 − 14.4775) ≈ 0.535.
		/// </summary>
		public void get_spline(double splines, double minor, double pt_wid, double spl_wid)
		{
			//Code ends with spl_wid.
			spl_wid = 0.0;
			if (splines == 0.0 || minor == 0.0 || pt_wid == 0.0)
			{
				return;
			}
			double a;
			if (pt_wid > minor)
			{
				a = 180.0;
			}
			else
			{
				a = Calculations.GearMath.arcsin(pt_wid / minor);
			}
			double aa = 180.0 / splines - a;
			spl_wid = minor * Calculations.GearMath.Sine(aa);
			if (spl_wid > 0.0)
			{
				d[(int)SplinesCalculation.ItemsEnum.SplineWidth] = spl_wid;
			}
		}

		/// <summary>
		/// Recomputes the items that depend on one changed item. The entered r1[item_chg] is copied
		/// into d first, then each case derives dependents from d and mirrors them into r1; r is
		/// left as entrcalc last set it. A number outside the cases copies only that slot, and one
		/// below 0 or above 22 throws IndexOutOfRangeException.
		/// </summary>
		public void chg_calc(int item_chg)
		{
			d[item_chg] = r1[item_chg];
			switch (item_chg)
			{
				// Keeps minor and spline width: tool point width is re-derived first, then spline
				// width from it, which by the symmetric chord rule returns the same width up to
				// rounding, then space width at major.
				case (int)SplinesCalculation.ItemsEnum.NumberOfSplines:	//Number of Splines
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					break;
				// Keeps minor: depth absorbs the change, e.g. minor 1.8 and a new major 2.1 give
				// depth 0.15, and minor is recomputed from it, the same value up to rounding.
				case (int)SplinesCalculation.ItemsEnum.MajorDiameter:    //Major Diameter
					d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] = r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines];
					d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
					r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					r1[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
					d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					break;
				// Keeps major: tool point width follows the new minor, depth becomes half the
				// diameter difference, and spline and space widths are re-derived.
				case (int)SplinesCalculation.ItemsEnum.MinorDiameter:    //Minor Diameter
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
					d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					d[(int)SplinesCalculation.ItemsEnum.WholeDepth] = (d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - d[(int)SplinesCalculation.ItemsEnum.MinorDiameter]) / 2.0;
					r1[(int)SplinesCalculation.ItemsEnum.WholeDepth] = d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] + 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter];
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
					d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					break;
				// Keeps both diameters: tool point width at the minor and space width at the major
				// follow the new spline width, and the tool point width is also kept in d2 and
				// NoChangeToolPointWidth.
				case (int)SplinesCalculation.ItemsEnum.SplineWidth:    //Spline Width
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					d2[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
					NoChangeToolPointWidth = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					break;
				// A width below minor × π / splines, the arc pitch on the minor circle (2.0 × π /
				// 6 ≈ 1.047), opens the modal dialog; OK applies its choice through
				// toolPointWidthCalc, any other result restores ReverseToolPointWidth. With 0
				// splines and a positive minor the limit is infinite, so every finite width opens
				// the dialog; with both 0 the limit is NaN and the dialog is skipped.
				case (int)SplinesCalculation.ItemsEnum.ToolPointWidth:    //Tool Point Width
					d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					if (d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] < (d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] * Math.PI / d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines]))
					{
						formToolPointWidthSplines calc = new formToolPointWidthSplines();
						if (calc.ShowDialog() == DialogResult.OK)
						{
							toolPointWidthCalc(calc.UserSelection);
						}
						else
						{
							r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = ReverseToolPointWidth;
							d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = ReverseToolPointWidth;
							d2[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = ReverseToolPointWidth;
						}
					}
					else
					{
						// Only the flags are set through chg_spline and the current space width at
						// major is copied to d2; no other item is recomputed in this branch.
						d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
						chg_spline();
						d2[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					}
					break;
				// Keeps both diameters: spline width is the chord-rule inverse of the new space
				// width at major, then tool point width follows at the minor.
				case (int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor:    //Space Width at Major
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					break;
				// Keeps minor: major grows by twice the depth, e.g. minor 1.8 and depth 0.15 give
				// major 2.1, and space width at major follows the new major.
				case (int)SplinesCalculation.ItemsEnum.WholeDepth:    //Whole Depth
					d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] + 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					r1[(int)SplinesCalculation.ItemsEnum.MajorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter];
					d[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MajorDiameter] - 2.0 * d[(int)SplinesCalculation.ItemsEnum.WholeDepth];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.MinorDiameter] = d[(int)SplinesCalculation.ItemsEnum.MinorDiameter];
					break;
				// Splines become the rounded count for the new angle, e.g. 40 gives 9, then spline
				// width, tool point width and space width follow; the entered angle itself stays
				// in d even when it does not divide 360 evenly.
				case (int)SplinesCalculation.ItemsEnum.InclSpaceAngle:   //Included angle
					d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] = Math.Round(360.0 / d[(int)SplinesCalculation.ItemsEnum.InclSpaceAngle]);
					r1[(int)SplinesCalculation.ItemsEnum.NumberOfSplines] = d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines];
					get_spline(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth], d[(int)SplinesCalculation.ItemsEnum.SplineWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.SplineWidth] = d[(int)SplinesCalculation.ItemsEnum.SplineWidth];
					get_point(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MinorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth]);
					r1[(int)SplinesCalculation.ItemsEnum.ToolPointWidth] = d[(int)SplinesCalculation.ItemsEnum.ToolPointWidth];
					get_SpaceWidth(d[(int)SplinesCalculation.ItemsEnum.NumberOfSplines], d[(int)SplinesCalculation.ItemsEnum.MajorDiameter],
						d[(int)SplinesCalculation.ItemsEnum.SplineWidth], d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor]);
					r1[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor] = d[(int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor];
					break;
			}
		}

		private void chg_spline()
		{
			goodin = true;
			Messaging = true;
		}

		private void thirdcol()
		{
		}

		private void thirdcolsav()
		{
		}

		private void chgd_p_a(double worm_pd, double norm_cp, double thread, ref double lead_ang, ref double axial_cp)
		{
		}

		/// <summary>
		/// Swaps the units of the length items, slots 2 to 7, in d, r1 and r by the factor 25.4:
		/// millimetres to inches when Metric is true, inches to millimetres otherwise, then flips
		/// Metric. Splines, included angle, r2 and d2 are not scaled. Example: a major of 1.0 in
		/// inch mode becomes 25.4 and Metric becomes true; a second call brings it back to 1.0.
		/// </summary>
		public void Convert()
		{
			double divby;
			if (metric)
			{
				divby = 1.0 / 25.4;
			}
			else
			{
				divby = 25.4 / 1.0;
			}
			for (int i = 1; i < 9; ++i)
			{
				if (i == (int)SplinesCalculation.ItemsEnum.MajorDiameter || i == (int)SplinesCalculation.ItemsEnum.MinorDiameter ||
					i == (int)SplinesCalculation.ItemsEnum.SplineWidth || i == (int)SplinesCalculation.ItemsEnum.ToolPointWidth ||
					i == (int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor || i == (int)SplinesCalculation.ItemsEnum.WholeDepth)
				{
					d[i] = d[i] * divby;
					r1[i] = r1[i] * divby;
				}
			}
			if (initialDataEntry)
			{
				for (int i = 1; i < 9; ++i)
				{
					if (i == (int)SplinesCalculation.ItemsEnum.MajorDiameter || i == (int)SplinesCalculation.ItemsEnum.MinorDiameter ||
						i == (int)SplinesCalculation.ItemsEnum.SplineWidth || i == (int)SplinesCalculation.ItemsEnum.ToolPointWidth ||
						i == (int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor || i == (int)SplinesCalculation.ItemsEnum.WholeDepth)
					{
						r[i] = r[i] * divby;
					}
				}
			}
			else
			{
				for (int i = 1; i < 9; ++i)
				{
					if (i == (int)SplinesCalculation.ItemsEnum.MajorDiameter || i == (int)SplinesCalculation.ItemsEnum.MinorDiameter ||
						i == (int)SplinesCalculation.ItemsEnum.SplineWidth || i == (int)SplinesCalculation.ItemsEnum.ToolPointWidth ||
						i == (int)SplinesCalculation.ItemsEnum.SpaceWidthatMajor || i == (int)SplinesCalculation.ItemsEnum.WholeDepth)
					{
						r[i] = r[i] * divby;
					}
				}
			}
			metric = !metric;
		}

		/// <summary>
		/// Sanity checks return list of error messages with associated control tag
		/// </summary>
		public List<KeyValuePair<int, string>> Validate()
		{
			List<KeyValuePair<int, string>> errorList = new List<KeyValuePair<int, string>>();
			return errorList;
		}

		/// <summary>
		/// Produce text list of items for export
		/// </summary>
		public List<string> Export(int exportSelection)
		{
			// Builds the printable table. With 1, each label is padded to 25 characters and each
			// number right-aligned in a 14-character column; with 2, the label and numbers are
			// separated by bars; with any other value each line holds the label only. Numbers use
			// 0.#####, so 1.50000 prints as 1.5 and 0.123456 as 0.12346.
			const int col_wid = 14;
			// Padding is cut from this run of spaces with Substring(1, n), so n must stay between
			// 0 and its length less one; a number text longer than 14 characters makes n negative
			// and Substring throws ArgumentOutOfRangeException.
			string tabs = @"                   ";
			char bar = '|';
			List<string> result = new List<string>();
			if (exportSelection == 1)
			{
				result.Add(@"                             Given          Original");
			}
			if (exportSelection == 2)
			{
				result.Add(@"                    |         Given    |      Original");
			}
			for (int i = 1; i < 9; ++i)
			{
				StringBuilder line = new StringBuilder();
				line.Append(item[i]);
				if (exportSelection == 1)
				{
					// Pads the label to 25 columns, e.g. 7 Whole Depth, 13 characters long, gets
					// 12 spaces.
					line.Append(tabs.Substring(1, 25 - item[i].Length));
				}
				if (exportSelection == 2)
				{
					line.Append(bar);
				}

				// first column
				string stringD = d[i].ToString(@"0.#####");
				if (exportSelection == 1)
				{
					// Right-aligns within 14 columns: 12.5 gets 10 leading spaces.
					line.Append(tabs.Substring(1, col_wid - stringD.Length));
					line.Append(stringD);
				}
				if (exportSelection == 2)
				{
					line.Append(stringD); line.Append(bar);
				}
				// second column
				stringD = r[i].ToString(@"0.#####");
				if (exportSelection == 1)
				{
					line.Append(tabs.Substring(1, col_wid - stringD.Length));
					line.Append(stringD);
				}
				if (exportSelection == 2)
				{
					line.Append(stringD); line.Append(bar);
				}
				// The third column appears only for items whose r2 value is positive, so lines can
				// differ in width.
				if (r2[i] > 0.0)
				{
					// Third column
					stringD = r2[i].ToString(@"0.#####");
					if (exportSelection == 1)
					{
						line.Append(tabs.Substring(1, col_wid - stringD.Length));
						line.Append(stringD);
						if (i == 11 && r2[11] > r[11])
						{
							line.Append(@" **");
						}
					}
					if (exportSelection == 2)
					{
						line.Append(stringD);
						if (i == 11 && r2[11] > r[11])
						{
							line.Append(@" **");
						}
						line.Append(bar);
					}
				}
				result.Add(line.ToString());
			}

			result.Add(@" ");

			// Span measurement
			int suggestionTeeth = 0;
			double suggestedSpan = 0.0;
			double suggestedTip = 0.0;
			if (Metric)
			{
				Calculations.ExternalSpurMath.SpanSuggestions(
					(d[1] > 0.0)? d[1] : d[1] / 25.4 * Math.PI, r1[4], r1[5], d[16],
					ref suggestionTeeth, ref suggestedSpan, ref suggestedTip);
			}
			else
			{
				Calculations.ExternalSpurMath.SpanSuggestions(
					(d[1] > 0.0) ? d[1] : Math.PI / (d[2]), r1[4], r1[5], d[16],
					ref suggestionTeeth, ref suggestedSpan, ref suggestedTip);
			}

			result.Add(@" ");

			// Theoretical tip
			Calculations.ExternalSpurMath.theo_apex(d[(int)ItemsEnum.SplineWidth], d[(int)ItemsEnum.SpaceWidthatMajor], d[16]);

			// contact of pins
			Calculations.ExternalSpurMath.pin_cont(d[(int)ItemsEnum.SplineWidth], (int)d[5], d[8], d[7], d[16], d[18]);
			result.Add(@" ");
			Calculations.GearMath.Involute(d[(int)ItemsEnum.SplineWidth]);
			return result;
		}
	}
}
