/*
 * Calculates rack tooth geometry from whatever subset of fifteen numbered quantities the user
 * supplies: circular, diametral and module pitch, pressure angle, the depths, thicknesses and
 * widths, the wire data and the base pitch. Values sit in parallel arrays indexed by item number:
 * r1 receives the typed entries, d is the given column and r the standard column, while d2, r2 and
 * r3 hold working copies. entrcalc completes a fresh entry and applies the chosen depth system.
 * chg_calc re-derives dependent items after a single edit, ChangeDepth rebuilds the standard
 * column for a new system, and Convert moves every length between inches and millimetres. Results
 * reach the screen through the text10..text13 strings and their ConvertText flags. fig_shap,
 * tif_diam, Validate and Export read the same arrays, so they see whatever the last of those
 * methods left there.
 */
using NorreTro.Calculations;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorreTro
{
	/// <summary>
	/// All state lives in public fields and arrays that callers read and write directly, and every
	/// calculation method changes them in place rather than returning results. Call order therefore
	/// matters: a method run before entrcalc sees zeros or earlier values.
	/// </summary>
	public class RackCalculation
	{
		/// <summary>
		/// Values run from 1 to 15 and match the array index and the title number in item[], so
		/// BasePitch is 15, which is the slot holding item[15] = "15 Base Pitch".
		/// </summary>
		public enum UserInputValues
		{
			CircularPitch = 1,
			DiametralPitch,
			ModulePitch,
			PressureAngle,
			WholeDepth,
			Addendum,
			Dedendum,
			CircToothThick,
			SpaceWidth,
			SpaceAtTop,
			ToothLand,
			ToolPointWidth,
			WireOverAddendum,
			WireSize,
			BasePitch
		}
		/// <summary>
		/// ZeroItem takes 0, so CircularPitch through CircularTooth (1 to 8) share the item[]
		/// numbering. From ToothLand on the values no longer match the titles: ToothLand is 9 and
		/// BasePitch is 13, while item[] puts Tooth Land at 11 and Base Pitch at 15. Check before
		/// using a member of this enum to index d or r.
		/// </summary>
		public enum ItemsEnum
		{
			ZeroItem,
			CircularPitch,
			DiametralPitch,
			ModulePitch,
			PressureAngle,
			WholeDepth,
			Addendum,
			Dedendum,
			CircularTooth,
			ToothLand,
			ToolPointWidth,
			WireSizeAddendum,
			WireSize,
			BasePitch,
			SpanMeasure,
			SpanTeeth,
			MeasurePinToTooth,
			PitchDiameter,
			MajorDiameter,
			MeasureOverWires,
			BaseDiameter,
			LandAtMajor,
			MinorDiameter,
			NumberOfTeeth,
			FinePitch
		}
		/// <summary>
		/// Values 1 to 12 name the slots of shap_dat in the order they are filled. Slots 1 to 6
		/// come from setShaperArrayFromShaperData, and 7 to 12 come from fig_shap. For example,
		/// shap_dat[10] (GeneratedPA) receives the inverse-involute angle and shap_dat[12]
		/// (TIFDiam) receives the tif_diam result.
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
		private const double tolerance = 5E-06;
		/// <summary>
		/// Last selection passed to toolPointWidthCalc: 1 or 2 from the tool point width dialog.
		/// </summary>
		public int Selected;
		private bool need_info;
		private bool metric;
		/// <summary>
		/// Depth system code, matching DepthEnum: 1 hob, 2 shaper, 3 fine pitch, 4 AGMA stub, 5
		/// combo stub, 6 custom. 0 means none is chosen, and dep_title[0] holds the "Please select"
		/// prompt for it. Every depth switch in the class keys on these numbers.
		/// </summary>
		public int dep_sys;
		/// <summary>
		/// Copy of dep_sys taken as the last step of entrcalc.
		/// </summary>
		public int dep_sysEntry;
		public int UserData;
		private double base_tuth;
		public double true_maj;
		public double tempa;
		/// <summary>
		/// Circular pitch used by the combo stub system (5). Its branches derive d[24] = pi /
		/// combo_cp, addendum combo_cp / pi and dedendum 1.25 / d[24]. Convert and
		/// MetricToEnglishCalcdepSysFive rescale this field itself.
		/// </summary>
		public double combo_cp;
		/// <summary>
		/// Shared scratch value. It is first preset to 0.002 in inch mode or 0.0508 in metric
		/// (0.002 × 25.4), then usually overwritten with space / tan(pressure angle) just before
		/// the wire-over-addendum formula reads it.
		/// </summary>
		public double fine;
		/// <summary>
		/// Tip radius. ChangeDepth resets it to 0 for every system except custom. When
		/// setToMaxTipRadius is set it is rounded down by 5E-06 to five places. tif_diam reads it.
		/// </summary>
		public double tip_rad;
		/// <summary>
		/// Scratch half-gap between the wire's reach and the tooth space; each use recomputes it
		/// just before fine is derived from it.
		/// </summary>
		public double space;
		public double OverWriteOne;
		public double OverWriteTwo;
		/// <summary>
		/// Tool point width saved at the end of chg_calc. Item 12 writes it back into r1, d and d2
		/// when the tool point width dialog is cancelled.
		/// </summary>
		public double ReverseToolPointWidth;
		public double userinfoToolPointWidth;
		public double ToolPointWidthMetric;
		/// <summary>
		/// chg_ptwd sets this true when the entered and standard tool point widths differ. chg_calc
		/// clears it for items 7, 8 and 14, and toolPointWidthCalc selection 1 clears it on a wire
		/// size mismatch.
		/// </summary>
		public bool goodin;
		/// <summary>
		/// While true, chg_ptwd reports goodin as false. chg_calc items 7 and 8 clear this flag and
		/// ErrorBottomMessage.
		/// </summary>
		public bool ClearBottomMessage;
		/// <summary>
		/// One-shot flag. entrcalc applies the combo stub proportions and clears it. ChangeDepth
		/// also clears it from its second call onward.
		/// </summary>
		public bool comboStub;
		/// <summary>
		/// Request flag that is cleared once acted on. ChangeDepth's custom case computes the
		/// largest tip radius and SwitchDepthSystem's custom path rounds it.
		/// </summary>
		public bool setToMaxTipRadius;
		/// <summary>
		/// Only the custom-system (6) branches set this true; every standard-system branch sets it
		/// false.
		/// </summary>
		public bool CustomDepth;
		public bool OnePassFive;
		/// <summary>
		/// Scratch value. It holds base pitch / circular pitch, fed to arccos in chg_calc items 1
		/// and 15, and the width difference added to thickness in toolPointWidthCalc.
		/// </summary>
		public double SubMathOne;
		public bool ErrorBottomMessage;
		/// <summary>
		/// Scratch terms of the wire-based tool point width: diff1 = wire / 2 × (1 + sin PA), and
		/// temp1 = wire-over-addendum + whole depth − diff1.
		/// </summary>
		public double diff1;
		public double temp1;
		public int item_chg { get; internal set; }
		public bool initialDataEntry { get; private set; }
		/// <summary>
		/// Item number of the last chg_calc call. The chg_calc parameter shadows the item_chg
		/// property above, so inside that method item_chg means the argument.
		/// </summary>
		public int Item_chg;
		/// <summary>
		/// Given-column and standard-column wire-over-addendum (item 13), captured near the end of
		/// entrcalc and chg_calc.
		/// </summary>
		public double CustomWireOverAddendumD;
		public double CustomWireOverAddendumR;
		/// <summary>
		/// Each flag is set true whenever its text10..text13 or B string is rewritten, and no code
		/// here sets one back to false. Convert reads ConvertText11, 12 and 13 to decide which
		/// strings to rebuild after a unit change.
		/// </summary>
		public bool ConvertText10;
		public bool ConvertText11;
		public bool ConvertText12;
		public bool ConvertText13;
		public bool RackwormLoad;
		public bool boolBasePitchChange;
		public bool boolOneThruFour;
		/// <summary>
		/// Counts ChangeDepth calls; from the second call on, a pending comboStub is dropped.
		/// </summary>
		public int counting;
		public double Addendum;
		public double Dedendum;
		public double WholeDepth;
		public double CircTooth;
		public double CustomCTTentry;
		/// <summary>
		/// Custom-system (6) addendum, dedendum and thickness. They are saved by entrcalc's custom
		/// case, chg_calc item 8 and ChangeDepth, and entrcalc writes them back into d[6], d[8] and
		/// d2.
		/// </summary>
		public double CustomAddendum;
		public double CustomDedendum;
		public double NoChgBasePitch;
		public double NoChgLocOne;
		public double NoChgLocTwo;
		public double NoChgLocThree;
		public double NoChgLocFour;
		public double NoChgLocNine;
		public double NoChgLocEleven;
		public double NoChgLocThirdteen;
		public double NoChgLocThirdteenStd;
		public double NoChgLocFive;
		public double NoChgAddendum;
		public double NoChgDedendum;
		public double NoChgCTT;
		public double NoChgLocTen;
		/// <summary>
		/// ChangeDepth copies this into d[12], d2[12] and r1[12] as its last step, so the value
		/// stored here becomes the given tool point width after every depth change.
		/// </summary>
		public double NoChgLocTwelve;
		/// <summary>
		/// When positive, these override the addendum and dedendum at the end of entrcalc, and
		/// whole depth becomes their sum. chg_calc stores d[7] in tempDedendum on every call.
		/// </summary>
		public double tempAddendum;
		public double tempDedendum;
		/// <summary>
		/// Standard-column snapshot of items 5 to 11 taken at the end of entrcalc. SpecialDPCalc
		/// restores r[5]..r[10] from it after recomputing.
		/// </summary>
		public double tempRwhole;
		public double tempRaddendum;
		public double tempRdedendum;
		public double tempRCTT;
		public double tempRSpaceAtTop;
		public double tempRToothLand;
		public double tempRSpaceWidth;
		/// <summary>
		/// The DP, pressure angle and dedendum that SpecialDPCalc forces into items 2, 4 and 7;
		/// chg_calc stores d[7] in tempDD.
		/// </summary>
		private double tempDP;
		private double tempPA;
		private double tempDD;
		/// <summary>
		/// Gate for SpecialDPCalc, which does nothing while this is false. It also lets
		/// RecalToolPointWidthCalc run during initial entry.
		/// </summary>
		public bool boolSpecialCalcOne;
		private WormCalculation wormCalc = new WormCalculation();
		private ShaperData shaperData = new ShaperData();
		/// <summary>
		/// Values as entered; the debug dump labels this array the user entries. entrcalc and
		/// chg_calc read the new inputs from it and write derived values back, so after a call it
		/// mixes typed and computed numbers.
		/// </summary>
		public double[] r1 = new double[40];
		/// <summary>
		/// Standard column, printed beside the given column by Export and compared index by index
		/// with r1 to detect whether an entry differs from the standard.
		/// </summary>
		public double[] r = new double[40];
		/// <summary>
		/// Copy of r, refreshed at the end of entrcalc and chg_calc and cleared by ChangeDepth.
		/// Export prints a third column wherever it is positive, and fig_shap and Validate prefer
		/// r2[13] when it is positive.
		/// </summary>
		public double[] r2 = new double[40];
		/// <summary>
		/// Only twenty slots. It holds copies of r[1..15], and the combo stub metric paths use it
		/// to carry r across a unit change.
		/// </summary>
		public double[] r3 = new double[20];
		/// <summary>
		/// Given column, printed first by Export. Slots above 15 carry extra values such as d[16],
		/// d[17], d[18] and d[22], read by fig_shap and Validate, and d[24] = pi / combo_cp.
		/// </summary>
		public double[] d = new double[40];
		/// <summary>
		/// Secondary given copy. It holds pending thickness and space-width overrides (d2[8],
		/// d2[9]) that chg_calc applies once and then zeroes, and the custom addendum, dedendum and
		/// thickness read by the custom cases.
		/// </summary>
		public double[] d2 = new double[40];
		/// <summary>
		/// Titles for items 1 to 15; index 0 is never assigned, so loops over it start at 1.
		/// </summary>
		public string[] item = new string[16];
		/// <summary>
		/// Display names for dep_sys 0 to 5, used by Export's heading.
		/// </summary>
		public string[] dep_title = new string[6];
		/// <summary>
		/// Whole-depth factors per depth system, filled by InitializeTitleArrays.
		/// </summary>
		private double[] depth = new double[10];
		/// <summary>
		/// Shaper data indexed by ShaperTitles: slots 1 to 6 are inputs and 7 to 12 are fig_shap
		/// results. Convert rescales only the length slots.
		/// </summary>
		public double[] shap_dat = new double[13];
		public bool OnePass = true;
		public string text10 = "";
		public string text11 = "";
		public string text12 = "";
		public string text13 = "";
		public string text10B = "";
		public string text11B = "";
		public string text12B = "";
		public string text13B = "";
		public int Dep_sys
		{
			get { return dep_sys; }
			set { dep_sys = value; }
		}
		public bool Metric
		{
			get { return metric; }
			set { metric = value; }
		}
		public double Combo_CP
		{
			get { return combo_cp; }
			set { combo_cp = value; }
		}
		public double Tip_rad
		{
			get { return tip_rad; }
			set { tip_rad = value; }
		}
		public ShaperData ShaperData
		{
			get { return shaperData; }
			set { shaperData = value; }
		}
		// implemented for debugging logs at runtime.
		public int ItemToTrack { get { return _itemToTrack; } set { _itemToTrack = value; } }
		public string ItemToTrackName { get { return _itemToTrackName; } set { _itemToTrackName = value; } }
		public double ItemToTrackCurrentValue { get { return _itemToTrackCurrentValue; } set { _itemToTrackCurrentValue = value; } }
		public double ItemToTrackPreviousValue { get { return _itemToTrackPreviousValue; } set { _itemToTrackPreviousValue = value; } }

		/// <summary>
		/// Watch state for ItemValueDebugPrint: the watched item index, its display name, and its
		/// last two values. A dump is built only while the current value differs from the previous
		/// one.
		/// </summary>
		private int _itemToTrack = 0;
		private double _itemToTrackCurrentValue = 0.0;
		private double _itemToTrackPreviousValue = 0.0;
		private string _itemToTrackName = string.Empty;

		/// <summary>
		/// Member values 0 to 6 are the dep_sys codes every switch uses: Hob 1, Shaper 2, FinePitch
		/// 3, AGMAStub 4, ComboStub 5, CustomStandard 6.
		/// </summary>
		public enum DepthEnum
		{
			NoSelection,
			Hob,
			Shaper,
			FinePitch,
			AGMAStub,
			ComboStub,
			CustomStandard
		}
		/// <summary>
		/// Fills the title and depth tables, then zeroes the working arrays and leaves no depth
		/// system selected.
		/// </summary>
		public RackCalculation()
		{
			InitializeTitleArrays();
			InitializeGear();
		}
		/// <summary>
		/// Fills item titles 1 to 15, depth factors 1 to 6 and the depth system names 0 to 5. Items
		/// 10 and 11 are assigned out of order, but each index still gets its own title.
		/// </summary>
		public void InitializeTitleArrays()
		{
			item[1] = "1 Circular Pitch";
			item[2] = "2 Diametral Pitch";
			item[3] = "3 Module Pitch";
			item[4] = "4 Pressure Angle";
			item[5] = "5 Whole Depth";
			item[6] = "6 Addendum";
			item[7] = "7 Dedendum";
			item[8] = "8 Tooth Thickness";
			item[9] = "9 Space Width";
			item[11] = "11 Tooth Land";
			item[10] = "10 Space At Top";
			item[12] = "12 Tool Point Width";
			item[13] = "13 Wire over Add.";
			item[14] = "14 Wire Size";
			item[15] = "15 Base Pitch";
			depth[1] = 2.1571;
			depth[2] = 2.25;
			depth[3] = 2.2;
			depth[4] = 1.8;
			depth[5] = 0.0;
			depth[6] = 0.0;
			dep_title[0] = "Please select";
			dep_title[1] = "Hob 2.1571";
			dep_title[2] = "Shaper 2.25";
			dep_title[3] = "Fine Pitch";
			dep_title[4] = "AGMA Stub";
			dep_title[5] = "Combo Stub";
		}
		/// <summary>
		/// Zeroes indices 1 to 15 of d, r, r1 and r2, plus r1[16] and shap_dat from index 1. Index
		/// 0 and the higher slots such as d[16], d[17] and d[24] keep their values.
		/// </summary>
		public void InitializeGear()
		{
			dep_sys = 0;
			Dep_sys = 0;
			dep_title[0] = "Please select";
			for (int i = 1; i < 16; i++)
			{
				d[i] = 0.0;
				r[i] = 0.0;
				r1[i] = 0.0;
				r2[i] = 0.0;
			}
			// r1[14] and r1[15] are already zero from the loop; r1[16] is the one extra slot this
			// step clears.
			r1[14] = 0.0;
			r1[15] = 0.0;
			r1[16] = 0.0;
			for (int i = 1; i < shap_dat.Length; i++)
			{
				shap_dat[i] = 0.0;
			}
		}
		/// <summary>
		/// Half of what remains when the space left by the standard thickness is taken from the
		/// wire's projected width: (cos PA × wire size − (CP − r[8])) / 2. It mixes d's pitch,
		/// angle and wire with r's thickness. Example: DP 1, 20°, wire 1.728 and thickness 1.5708
		/// give (1.62378 − 1.5708) / 2 = 0.02649. FineR and FineD divide this by tan(PA), so SpaceD
		/// must run first.
		/// </summary>
		public void SpaceD()
		{
			space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - r[8])) / 2.0;
		}
		/// <summary>
		/// Converts space into fine using the standard column's pressure angle. Continuing the
		/// SpaceD example, 0.02649 / tan 20° = 0.07278. A zero angle makes tan 0 = 0, so the double
		/// division yields infinity or NaN instead of throwing.
		/// </summary>
		public void FineR()
		{
			fine = space / GearMath.Tangent(r[4]);
		}
		/// <summary>
		/// Same as FineR but with the given column's pressure angle.
		/// </summary>
		public void FineD()
		{
			fine = space / GearMath.Tangent(d[4]);
		}
		/// <summary>
		/// Applies the selected system's proportions to whole depth, addendum and dedendum, using
		/// the diametral pitch in r1[2] (d[2] for AGMA stub). Example for hob with DP 4: whole
		/// depth 2.1571 / 4 = 0.539275, addendum 0.25, dedendum 0.289275. Systems 0, 5 and any
		/// unknown value return unchanged. Only case 6 breaks out of the switch into the
		/// custom-standard block below it.
		/// </summary>
		private void SwitchDepthSystem()
		{
			switch (dep_sys)
			{
				default:
					return;
				case 1:
					d[5] = 2.1571 / r1[2];
					r1[5] = 2.1571 / r1[2];
					d[6] = 1.0 / r1[2];
					r1[6] = 1.0 / r1[2];
					d[7] = 1.1571 / r1[2];
					r1[7] = 1.1571 / r1[2];
					// d[22] is recomputed as d[17] − 2 × d[12] in each branch, so it always
					// follows the current tool point width.
					d[22] = d[17] - 2.0 * d[12];
					// In metric, only whole depth and addendum (items 5 and 6) are multiplied by
					// 25.4 here, in d, r1 and r. r[5] and r[6] are scaled in place, whatever they
					// held before.
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					CustomDepth = false;
					return;
				case 2:
					d[5] = 2.25 / r1[2];
					r1[5] = 2.25 / r1[2];
					d[6] = 1.0 / r1[2];
					r1[6] = 1.0 / r1[2];
					d[7] = 1.25 / r1[2];
					r1[7] = 1.25 / r1[2];
					d[22] = d[17] - 2.0 * d[12];
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					CustomDepth = false;
					return;
				// Fine pitch adds 0.002 to whole depth and dedendum on top of 2.2/DP and 1.2/DP.
				// With DP 20 this gives whole depth 0.112, addendum 0.05 and dedendum 0.062,
				// written to d, r1 and r alike.
				case 3:
					if (metric)
					{
						fine = 0.0508;
					}
					else
					{
						fine = 0.002;
					}
					d[5] = 2.2 / r1[2] + 0.002;
					r1[5] = d[5];
					d[6] = 1.0 / r1[2];
					r1[6] = d[6];
					d[7] = 1.2 / r1[2] + 0.002;
					r1[7] = d[7];
					r[5] = 2.2 / r1[2] + 0.002;
					r[6] = 1.0 / r1[2];
					r[7] = 1.2 / r1[2] + 0.002;
					// SpaceD must come before FineR because FineR divides the space it leaves.
					// r[13] then uses that fine value: wire / 2 × (1 + sin PA) + fine − addendum.
					SpaceD();
					FineR();
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					r[10] = r[1] - r[11];
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					// Tool point width from the wire geometry: cos PA × wire size, minus 2 tan PA
					// times how far wire-over-addendum plus whole depth exceeds the wire's own
					// reach of wire / 2 × (1 + sin PA).
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					d[22] = d[17] - 2.0 * d[12];
					// Metric replaces the standard depths with 2.202/DP, 1/DP and 1.202/DP, each
					// times 25.4. Tool point width is then taken as pitch − thickness − 2 tan PA ×
					// dedendum instead of the wire formula.
					if (Metric)
					{
						r[5] = 2.202 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.202 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					// When no circular pitch was entered, the standard depths are zeroed rather
					// than left at values computed from a zero pitch.
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					CustomDepth = false;
					return;
				// AGMA stub divides by d[2] rather than r1[2]: whole depth 1.8/DP, addendum
				// 0.8/DP, dedendum 1/DP. DP 10 gives 0.18, 0.08 and 0.1.
				case 4:
					d[5] = 1.8 / d[2];
					r1[5] = 1.8 / d[2];
					r[5] = 1.8 / d[2];
					d[6] = 0.8 / d[2];
					r1[6] = 0.8 / d[2];
					d[7] = 1.0 / d[2];
					r1[7] = 1.0 / d[2];
					d[22] = d[17] - 2.0 * d[12];
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					CustomDepth = false;
					return;
				case 6:
					break;
				case 5:
					return;
			}
			// Reached only for dep_sys 6. It saves the current depths and thickness into d2 before
			// later steps overwrite d.
			CustomDepth = true;
			double last = 0.0;
			double num = 0.0;
			double eff_cp = 0.0;
			double fine1 = 0.0;
			d2[5] = d[5];
			d2[6] = d[6];
			d2[7] = d[7];
			d2[8] = d[8];
			// Show does not wait for the form to close, so the lines after it run at once. They
			// copy the four locals, which are passed by value, into the Addendum, Dedendum and
			// CircTooth fields and into d and d2 slots 6 to 8.
			if (OnePass)
			{
				CustomDepth = true;
				FormCustomStandard formCustomStandard = new FormCustomStandard(last, num, eff_cp, fine1);
				formCustomStandard.StartPosition = FormStartPosition.CenterParent;
				formCustomStandard.Show();
				formCustomStandard.BringToFront();
				Addendum = last;
				Dedendum = num;
				CircTooth = eff_cp;
				d2[6] = last;
				d2[7] = num;
				d2[8] = eff_cp;
				d[6] = last;
				d[7] = num;
				d[8] = eff_cp;
			}
			// Reloads d[0..14] from r1, replacing the d[6], d[7] and d[8] values just assigned;
			// the copies made above survive only in d2 and the three fields.
			for (int i = 0; i < 15; i++)
			{
				d[i] = r1[i];
			}
			// Rounds the tip radius down to five places after subtracting 5E-06, then clears the
			// request. For example, 0.0312549 becomes round(0.0312499, 5) = 0.03125.
			if (setToMaxTipRadius)
			{
				tip_rad = Math.Round(tip_rad - 5E-06, 5);
				setToMaxTipRadius = false;
			}
			// Custom geometry from thickness and depths: space width = CP − thickness; tool point
			// width = thickness − 2 tan PA × dedendum; land = thickness − 2 tan PA × addendum;
			// space at top = 2 tan PA × addendum + space width. Example (CP 0.31416, thickness
			// 0.15708, 20°, addendum 0.1, dedendum 0.125): 0.15708, 0.06609, 0.08429 and 0.22987.
			d[9] = d[1] - d[8];
			r[9] = r[1] - r[8];
			d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
			r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
			text12 = d[12].ToString("0.#####");
			text12B = r[12].ToString("0.#####");
			ConvertText12 = true;
			d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
			r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
			text11 = d[11].ToString("0.#####");
			text11B = r[11].ToString("0.#####");
			ConvertText11 = true;
			d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
			r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
			text10 = d[10].ToString("0.#####");
			text10B = r[10].ToString("0.#####");
			ConvertText10 = true;
			d[22] = d[17] - 2.0 * d[12];
			// A negative given thickness is replaced by half the circular pitch in d, r1 and r.
			if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
			{
				d[8] = d[1] / 2.0;
				r1[8] = d[1] / 2.0;
				r[8] = d[1] / 2.0;
			}
		}
		/// <summary>
		/// Recomputes the given tool point width as thickness − 2 tan PA × dedendum and republishes
		/// text12. It runs when metric is on outside initial entry, or when boolSpecialCalcOne is
		/// set during initial entry in either unit; the inch case returns straight after.
		/// </summary>
		public void RecalToolPointWidthCalc()
		{
			if (Metric || initialDataEntry)
			{
				if (Metric && !initialDataEntry)
				{
					d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					text12 = d[12].ToString("0.#####");
					ConvertText12 = true;
				}
			}
			if (boolSpecialCalcOne)
			{
				if (!Metric && initialDataEntry)
				{
					d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					text12 = d[12].ToString("0.#####");
					ConvertText12 = true;
					return;
				}
				if (Metric && initialDataEntry)
				{
					d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					text12 = d[12].ToString("0.#####");
					ConvertText12 = true;
				}
			}
		}
		/// <summary>
		/// Copies each positive given value d[1..15] into r. Where d is zero or negative, r keeps
		/// its entry.
		/// </summary>
		private void MirroringArrayDR()
		{
			for (int i = 1; i <= 15; i++)
			{
				if (d[i] > 0.0)
				{
					r[i] = d[i];
				}
			}
		}
		/// <summary>
		/// Completes a freshly entered set of values. It loads d[0..24] from r1, clears the pitch
		/// fields that compete with the one the unit system prefers, and runs five passes of
		/// fill-in rules so a value found late in one pass can feed an earlier rule in the next. It
		/// then copies d into r, applies the depth system, rebuilds pitch from module, fills items
		/// that are still non-positive, applies tempAddendum and tempDedendum, and saves copies
		/// into d2, r2, r3 and the tempR fields. It always returns true.
		/// </summary>
		public bool entrcalc()
		{
			double num3 = 0.0;
			double num2 = 0.0;
			int num;
			// Copies indices 0 to 24, wider than the 1 to 15 item range, so the extra slots
			// d[16]..d[24] also come from r1.
			for (num = 0; num < 25; num++)
			{
				d[num] = r1[num];
			}
			if (metric)
			{
				fine = 0.0508;
			}
			else
			{
				fine = 0.002;
			}
			// In metric, a positive module wins: circular and diametral pitch are cleared, and the
			// circular pitch is rebuilt from the module after the switch below. In inch mode, a
			// positive DP wins, and circular pitch and module are cleared.
			if (metric && d[3] > 0.0)
			{
				r1[1] = 0; d[1] = 0; r1[2] = 0; d[2] = 0;
			}
			if (!metric && d[2] > 0.0)
			{
				r1[1] = 0; d[1] = 0; r1[3] = 0; d[3] = 0;
			}
			// Five passes of the same rules (num2 counts 1 to 5). Most rules fire only when their
			// target is still zero, so typed values are kept. A rule that needs an item filled
			// later in the pass gets it on the next pass.
			do
			{
				// Circular pitch comes from base pitch / cos PA when both are known, and otherwise
				// from pi / DP. For example, DP 8 gives 0.392699 in inches, or ×25.4 = 9.97456 in
				// metric.
				if (d[1] == 0.0)
				{
					if (d[4] > 0.0 && d[15] > 0.0 && !metric)
					{
						d[1] = d[15] / GearMath.Cosine(d[4]);
						r1[1] = d[1];
					}
					else if (d[4] > 0.0 && d[15] > 0.0 && metric)
					{
						d[1] = d[15] / GearMath.Cosine(d[4]) * 25.4;
						r1[1] = d[1];
					}
					else if (d[2] > 0.0 && !metric)
					{
						d[1] = Math.PI / d[2];
						r1[1] = d[1];
					}
					else if (d[2] > 0.0 && metric)
					{
						d[1] = Math.PI / d[2] * 25.4;
						r1[1] = d[1];
					}
				}
				// DP back from circular pitch. In metric the 25.4 factor turns a pitch in
				// millimetres into a per-inch DP, so 9.97456 gives pi / 9.97456 × 25.4 = 8.
				if (d[2] == 0.0)
				{
					if (d[1] > 0.0 && metric)
					{
						d[2] = Math.PI / d[1] * 25.4;
					}
					else if (d[1] > 0.0)
					{
						d[2] = Math.PI / d[1];
					}
				}
				// A missing addendum defaults to circular pitch / pi, which equals 1/DP in inch
				// mode.
				if (d[6] == 0.0)
				{
					d[6] = d[1] / Math.PI;
					r1[6] = d[6];
				}
				if (d[7] == 0.0 && d[2] > 0.0)
				{
					d[7] = d[5] - d[6];
					r1[7] = d[7];
				}
				if (d[6] > 0.0 && d[7] > 0.0)
				{
					d[5] = d[6] + d[7];
				}
				// Module from circular pitch: CP / pi × 25.4 in inch mode, so 0.392699 gives
				// 3.175, or CP / pi when CP is already in millimetres.
				if (d[3] == 0.0)
				{
					if (!metric)
					{
						d[3] = d[1] / Math.PI * 25.4;
					}
					else if (metric)
					{
						d[3] = d[1] / Math.PI;
					}
				}
				// Pressure angle is derived from base pitch only in inch mode, and only when base
				// pitch is smaller than circular pitch, which keeps the arccos argument below 1.
				if (d[4] == 0.0)
				{
					if (d[15] > 0.0 && d[1] > d[15] && !metric)
					{
						d[4] = GearMath.arccos(d[15] / d[1]);
					}
				}
				// Combo stub proportions, applied once: d[24] = pi / combo_cp, thickness half the
				// circular pitch, addendum combo_cp / pi, dedendum 1.25 / d[24]. For combo_cp 0.5:
				// d[24] = 6.28319, addendum 0.15915, dedendum 0.19894, whole depth 0.35810.
				if (comboStub)
				{
					comboStub = false;
					d[24] = Math.PI / combo_cp;
					d[8] = d[1] / 2.0;
					r1[8] = d[8];
					r[8] = d[1] / 2.0;
					d[6] = combo_cp / Math.PI;
					r1[6] = d[6];
					r[6] = d[6];
					d[7] = 1.25 / d[24];
					r1[7] = d[7];
					r[7] = d[7];
					d[5] = d[6] + d[7];
					r1[5] = d[5];
					r[5] = d[5];
				}
				// Addendum = whole depth − dedendum when missing; the metric form multiplies the
				// difference by 25.4.
				if (d[5] > 0.0 && d[7] > 0.0 && d[6] == 0.0 && metric)
				{
					d[6] = (d[5] - d[7]) * 25.4;
					r1[6] = d[6];
					r[6] = d[6];
				}
				if (d[5] > 0.0 && d[7] > 0.0 && d[6] == 0.0 && !metric)
				{
					d[6] = d[5] - d[7];
					r[6] = d[6];
				}
				// In metric this rule runs even when an addendum already exists, so d[6] is
				// overwritten on every pass while whole depth and dedendum are positive.
				if (d[5] > 0.0 && d[7] > 0.0 && metric)
				{
					d[6] = (d[5] - d[7]) * 25.4;
				}
				if (d[5] > 0.0 && d[6] > 0.0 && d[7] == 0.0)
				{
					d[7] = d[5] - d[6];
					r1[7] = d[7];
				}
				// A missing wire size defaults to 1.728 × CP / pi, which is 1.728/DP in inch mode.
				// DP 8 gives 0.216.
				if (d[14] == 0.0)
				{
					d[14] = 1.728 * d[1] / Math.PI;
				}
				// Thickness from space at top: 2 tan PA × dedendum + space at top. The standard
				// thickness is reset to half the circular pitch.
				if (d[10] > 0.0 && d[8] == 0.0)
				{
					d[8] = 2.0 * GearMath.Tangent(d[4]) * d[7] + d[10];
					r[8] = d[1] / 2.0;
				}
				if (d[8] == 0.0)
				{
					if (d[9] > 0.0 && d[6] > 0.0 && d[4] > 0.0)
					{
						d[8] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
						r[8] = d[1] / 2.0;
					}
				}
				// Tool point width = CP − thickness − 2 tan PA × dedendum, multiplied by 25.4 in
				// metric. It is computed even if thickness is still zero in an early pass.
				if (d[12] == 0.0 && metric)
				{
					d[12] = (d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7]) * 25.4;
					r1[12] = d[12];
				}
				else if (d[12] == 0.0 && !metric)
				{
					d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					r1[12] = d[12];
				}
				// Base pitch = cos PA × CP. For CP 0.392699 at 20° that is 0.369016.
				if (d[15] == 0.0)
				{
					d[15] = GearMath.Cosine(d[4]) * d[1];
					r1[15] = d[15];
				}
				if (d[5] > 0.0 && d[6] > 0.0)
				{
					d[7] = d[5] - d[6];
					r1[7] = d[7];
				}
				if (d[14] == 0.0)
				{
					d[14] = 1.728 * d[1] / Math.PI;
				}
				// A second chance for thickness: from space width and addendum, or else from tool
				// point width as CP − 2 tan PA × dedendum − tool point width.
				if (d[8] == 0.0)
				{
					if (d[9] > 0.0 && d[6] > 0.0 && d[4] > 0.0)
					{
						d[8] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
						r[8] = d[1] / 2.0;
					}
					else if (d[12] > 0.0 && d[7] > 0.0 && d[4] > 0.0)
					{
						d[8] = d[1] - GearMath.Tangent(d[4]) * d[7] * 2.0 - d[12];
						r[8] = d[1] / 2.0;
					}
				}
				if (d[6] > 0.0 && d[7] > 0.0)
				{
					d[5] = d[6] + d[7];
				}
				if (d[15] == 0.0 && d[4] > 0.0 && d[1] > 0.0)
				{
					d[15] = GearMath.Cosine(d[4]) * d[1];
				}
				// Last resort: thickness is set to half the circular pitch in d, r1 and r.
				if (d[8] == 0.0)
				{
					d[8] = d[1] / 2.0;
					r1[8] = r1[1] / 2.0;
					r[8] = d[1] / 2.0;
				}
				num2 += 1.0;
			} while (num2 < 5.0);
			// The standard column takes the completed given values 1 to 15 before the depth system
			// rewrites d.
			for (num = 1; num <= 15; num++)
			{
				r[num] = d[num];
			}
			// Applies the depth system again, now also computing the standard wire-over-addendum
			// r[13]. There is no case 5 here; combo stub is handled after the switch.
			switch (dep_sys)
			{
				case 1:
					CustomDepth = false;
					d[5] = 2.1571 / r1[2];
					r1[5] = 2.1571 / r1[2];
					d[9] = d[1] - d[8];
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					d[7] = 1.1571 / r1[2];
					r1[7] = 1.1571 / r1[2];
					if (metric)
					{
						d[7] = 1.1571 / r1[2];
						r1[7] = 1.1571 / r1[2];
					}
					// Standard wire-over-addendum: half-gap num3, fine = num3 / tan PA, and r[13]
					// = wire / 2 × (1 + sin PA) + fine − addendum. With DP 1, 20°, wire 1.728 and
					// thickness pi/2 this gives about 0.2323.
					num3 = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = num3 / GearMath.Tangent(r[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.######");
					d[22] = d[17] - 2.0 * d[12];
					CustomDepth = false;
					break;
				case 2:
					d[5] = 2.25 / r1[2];
					r1[5] = 2.25 / r1[2];
					d[6] = 1.0 / r1[2];
					r1[6] = 1.0 / r1[2];
					d[7] = 1.25 / r1[2];
					r1[7] = 1.25 / r1[2];
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					num3 = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = num3 / GearMath.Tangent(r[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.######");
					ConvertText13 = true;
					d[22] = d[17] - 2.0 * d[12];
					CustomDepth = false;
					break;
				case 3:
					if (metric)
					{
						fine = 0.0508;
					}
					else
					{
						fine = 0.002;
					}
					r[5] = 2.2 / r1[2] + 0.002;
					r[6] = 1.0 / r1[2];
					r[7] = 1.2 / r1[2] + 0.002;
					num3 = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = num3 / GearMath.Tangent(r[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.######");
					ConvertText13 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.######");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.######");
					ConvertText12 = true;
					if (Metric)
					{
						r[5] = 2.202 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.202 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
					}
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					d[22] = d[17] - 2.0 * d[12];
					CustomDepth = false;
					break;
				case 4:
					CustomDepth = false;
					d[5] = 1.8 / d[2];
					r1[5] = 1.8 / d[2];
					d[6] = 0.8 / r1[2];
					r1[6] = 0.8 / r1[2];
					d[7] = r[5] - r[6];
					r1[7] = r[5] - r[6];
					if (metric)
					{
						d[5] *= 25.4;
						r1[5] *= 25.4;
						r[5] *= 25.4;
						d[6] *= 25.4;
						r1[6] *= 25.4;
						r[6] *= 25.4;
					}
					num3 = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = num3 / GearMath.Tangent(r[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.######");
					ConvertText13 = true;
					CustomDepth = false;
					d[22] = d[17] - 2.0 * d[12];
					break;
				// Custom system: restores addendum and dedendum from d2, derives space width, tool
				// point width, land and space at top, applies a saved positive thickness, and
				// records the custom values for the blocks below.
				case 6:
					CustomDepth = true;
					d[6] = d2[6];
					r1[6] = d2[6];
					r[7] = d2[7];
					d[7] = d2[7];
					d[9] = d[1] - d[8];
					r1[9] = d[9];
					r[9] = r[1] - r[8];
					d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					r1[12] = d[12];
					r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12 = d[12].ToString("0.######");
					text12B = r[12].ToString("0.######");
					ConvertText12 = true;
					d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[11] = d[11];
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
					r1[10] = d[10];
					r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
					text10 = d[10].ToString("0.######");
					text12B = r[12].ToString("0.######");
					ConvertText12 = true;
					num3 = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = num3 / GearMath.Tangent(r[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.######");
					ConvertText13 = true;
					if (d2[8] > 0.0)
					{
						d[8] = d2[8];
						r1[8] = d2[8];
					}
					if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
					{
						d[8] = d[1] / 2.0;
						r1[8] = d[1] / 2.0;
						r[8] = d[1] / 2.0;
					}
					d[22] = d[17] - 2.0 * d[12];
					CustomAddendum = d[6];
					CustomDedendum = d[7];
					CustomCTTentry = d[8];
					break;
			}
			// For every system, circular pitch and DP are rebuilt from the module: CP = module /
			// 25.4 × pi and DP = pi / CP, so module 3.175 gives 0.392699 and 8. Whole depth is
			// first set with the hob factor, from the DP as it stood before this step; the
			// per-system blocks below replace it for systems 1 to 5.
			d[5] = 2.1571 / d[2];
			r1[5] = 2.1571 / d[2];
			d[1] = d[3] / 25.4 * Math.PI;
			r[1] = d[1];
			d[2] = Math.PI / d[1];
			r[2] = d[2];
			if (dep_sys == 1)
			{
				d[5] = 2.1571 / d[2];
				r1[5] = 2.1571 / d[2];
				if (dep_sys == 1 && d[2] > 0.0)
				{
					d[6] = 1.0 / d[2];
					r1[6] = 1.0 / d[2];
				}
				if (metric)
				{
					d[5] = 2.1571 / r1[2] * 25.4;
					r1[5] = d[5];
					r[5] = 2.1571 / r1[2] * 25.4;
				}
			}
			if (dep_sys == 2)
			{
				d[5] = 2.25 / r1[2];
				r1[5] = 2.25 / r1[2];
				r[5] = 2.25 / r1[2];
				if (metric)
				{
					d[5] = 2.25 / r1[2] * 25.4;
					r1[5] = d[5];
					r[5] = 2.25 / r1[2] * 25.4;
				}
			}
			if (dep_sys == 3)
			{
				d[5] = 2.2 / r1[2] + 0.002;
				r1[5] = d[5];
				r[5] = 2.2 / r1[2] + 0.002;
				if (metric)
				{
					d[5] = (2.2 / r1[2] + 0.002) * 25.4;
					r1[5] = d[5];
					r[5] = (2.2 / r1[2] + 0.002) * 25.4;
				}
			}
			if (dep_sys == 4)
			{
				d[5] = 1.8 / d[2];
				r1[5] = 1.8 / d[2];
				r[5] = 1.8 / d[2];
				if (metric)
				{
					d[5] = 1.8 / r1[2] * 25.4;
					r1[5] = 1.8 / r1[2] * 25.4;
					r[5] = 1.8 / r1[2] * 25.4;
				}
			}
			// Combo stub repeats the proportions from the comboStub block, but only d[5] is
			// mirrored into r.
			if (dep_sys == 5)
			{
				d[24] = Math.PI / combo_cp;
				d[8] = d[1] / 2.0;
				d[6] = combo_cp / Math.PI;
				d[7] = 1.25 / d[24];
				d[5] = d[6] + d[7];
				r[5] = d[5];
			}
			// The standard wire-over-addendum takes the given value before the stub-specific
			// recalculation.
			r[13] = d[13];
			// AGMA stub recomputes dedendum, tool point width, space at top, land and
			// wire-over-addendum from the stub depths and mirrors them into r1 and r.
			if (dep_sys == 4)
			{
				d[7] = d[5] - d[6];
				r1[7] = d[7];
				r[7] = d[7];
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
				text12 = d[12].ToString("0.######");
				text12B = r[12].ToString("0.######");
				ConvertText12 = true;
				d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
				r1[10] = d[10];
				r[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				// Math.Abs keeps the pitch-minus-thickness term positive even when thickness
				// exceeds the circular pitch.
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				r[13] = d[13];
				d2[13] = d[13];
				ConvertText13 = true;
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
			}
			// Custom system puts the saved addendum and thickness back into d and d2. The next
			// block uses the Dedendum field for dedendum and for slot 17 of d and r.
			if (dep_sys == 6)
			{
				d[6] = CustomAddendum;
				d2[6] = CustomAddendum;
				d[8] = CustomCTTentry;
				d2[8] = CustomCTTentry;
			}
			if (dep_sys == 6)
			{
				d[17] = Dedendum;
				r[17] = Dedendum;
				d[7] = Dedendum;
				r[7] = Dedendum;
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
			}
			// In metric, a circular pitch below 1 is treated as still in inches and scaled to
			// millimetres, so 0.392699 becomes 9.97456.
			if (d[1] < 1.0 && Metric)
			{
				d[1] = d[1] * 25.4;
				r[1] = r[1] * 25.4;
			}
			// Same rule for whole depth in metric; the result also goes into r1[5] and the
			// WholeDepth field.
			if (Metric)
			{
				if (d[5] < 1.0)
				{
					d[5] = d[5] * 25.4;
				}
				r1[5] = d[5];
				WholeDepth = d[5];
			}
			// Addendum is reset to 1/DP for every system except stub (4), combo stub (5) and custom (6).
			if (dep_sys != 5 && d[2] > 0.0 && dep_sys != 4 && dep_sys != 6)
			{
				d[6] = 1.0 / d[2];
				r1[6] = 1.0 / d[2];
				if (metric)
				{
					d[6] = 1.0 / d[2] * 25.4;
					r1[6] = 1.0 / d[2] * 25.4;
				}
			}
			else if (dep_sys == 5)
			{
				d[24] = Math.PI / combo_cp;
				d[8] = d[1] / 2.0;
				d[6] = combo_cp / Math.PI;
			}
			// Each item that is still zero, negative or NaN is filled from the standard relations.
			// The !(x > 0) test is true for NaN as well.
			if (!(d[8] > 0.0))
			{
				d[8] = d[1] / 2.0;
				r1[8] = r1[1] / 2.0;
				r[8] = d[1] / 2.0;
			}
			if (!(d[9] > 0.0))
			{
				d[9] = d[1] - d[8];
				r1[9] = d[9];
				r[9] = r[1] - r[8];
			}
			if (!(d[10] > 0.0))
			{
				d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
				r1[10] = d[10];
				r[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
			}
			if (!(d[11] > 0.0))
			{
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
			}
			if (!(d[12] > 0.0))
			{
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
				text12 = d[12].ToString("0.######");
				text12B = r[12].ToString("0.######");
				ConvertText12 = true;
			}
			if (!(d[14] > 0.0))
			{
				d[14] = 1.728 * d[1] / Math.PI;
				r1[14] = d[14];
				r[14] = d[14];
			}
			if (!(d[13] > 0.0))
			{
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				r[13] = d[13];
				d2[13] = d[13];
				ConvertText13 = true;
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
			}
			// Base pitch is always recomputed from the final circular pitch and pressure angle
			// when both are positive.
			if (d[1] > 0.0 && d[4] > 0.0)
			{
				d[15] = GearMath.Cosine(d[4]) * d[1];
				r[15] = d[15];
			}
			CustomWireOverAddendumD = d[13];
			CustomWireOverAddendumR = r[13];
			// Tooth land is finally set to pitch − space at top, replacing the thickness-based
			// value computed above.
			d[11] = d[1] - d[10];
			r[11] = d[11];
			// Dedendum becomes whole depth − addendum for every system except fine pitch, which
			// keeps its extra 0.002.
			if (dep_sys != 3)
			{
				d[7] = d[5] - d[6];
				r1[7] = d[7];
				r[7] = d[7];
			}
			if (dep_sys == 4 && metric)
			{
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r[12] = d[12];
				d2[12] = d[12];
			}
			if (dep_sys == 5)
			{
				r[8] = d[1] / 2.0;
				r[9] = d[9];
				r[12] = d[12];
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				r[13] = d[13];
				d2[13] = d[13];
				ConvertText13 = true;
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
			}
			if (dep_sys == 4 && !metric)
			{
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				text13 = d[13].ToString("0.#####");
				r[13] = d[13];
				text13B = r[13].ToString("0.#####");
			}
			else if (dep_sys == 4 && metric)
			{
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				text13 = d[13].ToString("0.#####");
				r[13] = d[13];
				text13B = r[13].ToString("0.#####");
			}
			if (dep_sys == 4 && !metric)
			{
				d[6] = 0.8 / d[2];
				r1[6] = 0.8 / d[2];
				r[6] = 0.8 / d[2];
				d[7] = d[5] - d[6];
				r1[7] = d[5] - d[6];
				r[7] = r[5] - r[6];
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
				d[10] = d[1] - d[11];
				r[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r[12] = d[12];
				d2[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				text13 = d[13].ToString("0.#####");
				r[13] = d[13];
				text13B = r[13].ToString("0.#####");
			}
			else if (dep_sys == 4 && metric)
			{
				d[5] = 45.72 / d[2];
				r1[5] = 45.72 / d[2];
				d[6] = 20.32 / d[2];
				r1[6] = 20.32 / d[2];
				r[6] = 20.32 / r[2];
				d[7] = d[5] - d[6];
				r1[7] = d[5] - d[6];
				r[7] = r[5] - r[6];
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
				d[10] = d[1] - d[11];
				r[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r[12] = d[12];
				d2[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				num3 = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = num3 / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				text13 = d[13].ToString("0.#####");
				r[13] = d[13];
				text13B = r[13].ToString("0.#####");
			}
			// A positive tempAddendum or tempDedendum overrides the computed value. Whole depth
			// becomes their sum, taking the missing one from d; for example, tempAddendum 0.1 with
			// d[7] 0.125 gives whole depth 0.225.
			if (tempAddendum > 0.0)
			{
				Addendum = tempAddendum;
				d[6] = tempAddendum;
				r1[6] = tempAddendum;
				r[6] = tempAddendum;
				r[9] = d[9];
				r[10] = d[10];
			}
			if (tempDedendum > 0.0)
			{
				Dedendum = tempDedendum;
				d[7] = tempDedendum;
				r1[7] = tempDedendum;
				r[7] = tempDedendum;
				r[9] = d[9];
				r[10] = d[10];
			}
			if (tempAddendum > 0.0 && tempDedendum > 0.0)
			{
				WholeDepth = tempAddendum + tempDedendum;
				d[5] = WholeDepth;
				r[9] = d[9];
				r[10] = d[10];
			}
			else if (tempAddendum > 0.0 && tempDedendum <= 0.0)
			{
				WholeDepth = tempAddendum + d[7];
				d[5] = WholeDepth;
				r[9] = d[9];
				r[10] = d[10];
			}
			else if (tempAddendum <= 0.0 && tempDedendum > 0.0)
			{
				WholeDepth = d[6] + tempDedendum;
				d[5] = WholeDepth;
				r[9] = d[9];
				r[10] = d[10];
			}
			// Finishes the standard column. Thickness is half the pitch, and space width and land
			// are recomputed. r2, r3 and d2 receive copies so later methods can compare r1 with r.
			r[9] = d[9];
			r[10] = d[10];
			r[8] = r[1] / 2.0;
			r2[8] = r[1] / 2.0;
			r3[8] = r[1] / 2.0;
			ToolPointWidthMetric = r1[12];
			for (int i = 1; i < 16; i++)
			{
				d2[i] = r1[i];
				r2[i] = r[i];
				r3[i] = r[i];
			}
			if (dep_sys != 3)
			{
				r[7] = r[5] - r[6];
			}
			r[9] = r[1] - r[8];
			// Space at top is taken from the r[11] of the earlier steps, because tooth land is
			// recomputed only on the next line.
			r[10] = r[1] - r[11];
			r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
			if (metric)
			{
				// Tool point width on the standard column; the metric form multiplies by 25.4.
				r[12] = (r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7]) * 25.4;
			}
			else if (!metric)
			{
				r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
			}
			// Snapshot of standard items 5 to 11, which SpecialDPCalc later restores.
			tempRwhole = r[5];
			tempRaddendum = r[6];
			tempRdedendum = r[7];
			tempRCTT = r[8];
			tempRSpaceWidth = r[9];
			tempRSpaceAtTop = r[10];
			tempRToothLand = r[11];
			dep_sysEntry = dep_sys;
			return true;
		}
		/// <summary>
		/// With boolSpecialCalcOne set, forces DP, pressure angle and dedendum to tempDP, tempPA
		/// and tempDD. It rebuilds circular pitch, addendum, whole depth, thickness and tool point
		/// width, recomputes the standard column for the depth system, then puts r[5]..r[10] back
		/// from entrcalc's snapshot. The forced values are reapplied at three points through the
		/// method.
		/// </summary>
		public void SpecialDPCalc()
		{
			if (boolSpecialCalcOne)
			{
				d[2] = tempDP;
				r[2] = tempDP;
				d[4] = tempPA;
				r[4] = tempPA;
				d[7] = tempDD;
				r[7] = tempDD;
				d[8] = d[1] / 2.0;
				if (d[4] > 0.0 && d[15] > 0.0 && !metric)
				{
					d[1] = d[15] / GearMath.Cosine(d[4]);
				}
				else if (d[4] > 0.0 && d[15] > 0.0 && metric)
				{
					d[1] = d[15] / GearMath.Cosine(d[4]) * 25.4;
				}
				// When DP is positive, the DP-based circular pitch replaces the base-pitch one
				// computed just before.
				if (d[2] > 0.0 && !metric)
				{
					d[1] = Math.PI / d[2];
					r1[1] = d[1];
				}
				else if (d[2] > 0.0 && metric)
				{
					d[1] = Math.PI / d[2] * 25.4;
					r1[1] = d[1];
				}
				if (d[5] > 0.0 && d[7] > 0.0 && d[6] == 0.0 && metric)
				{
					d[6] = (d[5] - d[7]) * 25.4;
					r1[6] = d[6];
					r[6] = d[6];
				}
				else if (d[5] > 0.0 && d[7] > 0.0 && d[6] == 0.0 && !metric)
				{
					d[6] = d[5] - d[7];
					r[6] = d[6];
				}
				d[2] = tempDP;
				r[2] = tempDP;
				d[4] = tempPA;
				r[4] = tempPA;
				d[7] = tempDD;
				r[7] = tempDD;
				// Whole depth = addendum + dedendum, thickness is half the circular pitch, and
				// space width is pitch − thickness.
				d[5] = d[6] + d[7];
				d[8] = d[1] / 2.0;
				d[9] = d[1] - d[8];
				if (d[8] > 0.0)
				{
					// Space at top is computed here with the land formula, thickness − 2 tan PA ×
					// addendum.
					d[10] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[10] = d[10];
					text10 = d[10].ToString("0.######");
					ConvertText10 = true;
				}
				if (metric)
				{
					d[12] = (d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7]) * 25.4;
					r1[12] = d[12];
				}
				else
				{
					d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					r1[12] = d[12];
				}
				d[2] = tempDP;
				r[2] = tempDP;
				d[4] = tempPA;
				r[4] = tempPA;
				d[7] = tempDD;
				r[7] = tempDD;
				r1[1] = d[1];
				r1[5] = d[5];
				r1[6] = d[6];
				r1[8] = d[8];
				r1[9] = d[9];
				r1[10] = d[10];
				r1[11] = d[11];
				switch (dep_sys)
				{
					case 1:
						r[5] = 2.1571 / d[2];
						r[6] = 1.0 / r[2];
						if (Metric)
						{
							r[6] = 1.0 / d[2] * 25.4;
						}
						r[7] = 1.1571 / d[2];
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						if (metric)
						{
							r[5] *= 25.4;
						}
						r[22] = r[17] - 2.0 * r[12];
						CustomDepth = false;
						break;
					case 2:
						r[5] = 2.25 / d[2];
						r[6] = 1.0 / d[2];
						if (Metric)
						{
							r[6] = 1.0 / d[2] * 25.4;
						}
						r[7] = 1.25 / d[2];
						if (metric)
						{
							r[5] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						r[22] = r[17] - 2.0 * r[12];
						CustomDepth = false;
						break;
					case 3:
						if (metric)
						{
							fine = 0.0508;
						}
						else
						{
							fine = 0.002;
						}
						r[5] = 2.2 / r1[2] + 0.002;
						r[6] = 1.0 / r1[2];
						r[7] = 1.2 / r1[2] + 0.002;
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						r[10] = r[1] - r[11];
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						if (Metric)
						{
							r[5] = 2.202 / r1[2] * 25.4;
							r[6] = 1.0 / r1[2] * 25.4;
							r[7] = 1.202 / r1[2] * 25.4;
							r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						}
						if (r1[1] == 0.0)
						{
							r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 4:
						r[5] = 1.8 / d[2];
						r[6] = 0.8 / d[2];
						r[7] = r[5] - r[6];
						if (Metric)
						{
							r[6] = 0.8 / d[2] * 25.4;
						}
						if (metric)
						{
							r[5] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						r[22] = r[17] - 2.0 * r[12];
						CustomDepth = false;
						break;
					case 6:
						CustomDepth = true;
						r[6] = d2[6];
						r[7] = d2[7];
						r[9] = r[1] - r[8];
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text10B = r[10].ToString("0.######");
						ConvertText10 = true;
						r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
						text10B = r[10].ToString("0.######");
						ConvertText10 = true;
						if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
						{
							r[8] = d[1] / 2.0;
						}
						r[22] = r[17] - 2.0 * r[12];
						break;
				}
				// Given land, space at top, wire-over-addendum and tool point width are rebuilt
				// after the switch, mirrored into d2 and r1.
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				d2[11] = d[11];
				r1[11] = d[11];
				text11 = d[11].ToString("0.######");
				ConvertText11 = true;
				d[10] = d[1] - d[11];
				d2[10] = d[10];
				r1[10] = d[10];
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				d2[13] = d[13];
				if (metric)
				{
					d[12] = (d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7]) * 25.4;
					r1[12] = d[12];
				}
				else
				{
					d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					r1[12] = d[12];
				}
				// RecalToolPointWidthCalc may then replace d[12] with the thickness-based formula.
				// After that, r[5]..r[10] return to entrcalc's snapshot, so only r[12] and r[13]
				// keep this method's standard values.
				RecalToolPointWidthCalc();
				r[5] = tempRwhole;
				r[6] = tempRaddendum;
				r[7] = tempRdedendum;
				r[8] = tempRCTT;
				r[9] = tempRSpaceWidth;
				r[10] = tempRSpaceAtTop;
			}
		}
		/// <summary>
		/// Reacts to one edited item (item_chg 1 to 15). Each branch reads the new value from r1,
		/// re-derives dependent given values in d and r1, and refreshes the affected text strings.
		/// When every compared r1 entry equals r, d and r1[0..15] are reset to the standard column.
		/// After the branches, pending d2[8] and d2[9] overrides are applied and zeroed, dedendum,
		/// land and tool point width are recomputed, and d2, r2 and r3 are resynced.
		/// </summary>
		public void chg_calc(int item_chg)
		{
			Item_chg = item_chg;
			if (metric)
			{
				fine = 0.0508;
			}
			else
			{
				fine = 0.002;
			}
			if (item_chg == 14)
			{
				goodin = false;
			}
			// A new circular pitch re-derives DP, module and pressure angle. The angle is
			// arccos(base pitch / CP), so base 0.369016 with CP 0.392699 gives 20°. Space at top
			// is first reset to CP − land.
			if (item_chg == 1)
			{
				d[1] = r1[1];
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				d[2] = Math.PI / d[1];
				r1[2] = d[2];
				if (Metric)
				{
					d[2] = Math.PI / d[1] * 25.4;
				}
				// Module = CP / pi in metric, or CP / pi × 25.4 when CP is in inches.
				d[3] = Metric ? d[1] / Math.PI : d[1] / Math.PI * 25.4;
				r1[3] = d[3];
				SubMathOne = d[15] / d[1];
				d[4] = GearMath.arccos(SubMathOne);
				r1[4] = d[4];
				switch (dep_sys)
				{
					case 1:
						CustomDepth = false;
						d[5] = 2.1571 / r1[2];
						r1[5] = 2.1571 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							r[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
							r[6] *= 25.4;
						}
						d[7] = 1.1571 / r1[2];
						r1[7] = 1.1571 / r1[2];
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 2:
						d[5] = 2.25 / r1[2];
						r1[5] = 2.25 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						d[7] = 1.25 / r1[2];
						r1[7] = 1.25 / r1[2];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							r[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
							r[6] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 3:
						if (metric)
						{
							fine = 0.0508;
						}
						else
						{
							fine = 0.002;
						}
						r[5] = 2.2 / r1[2] + 0.002;
						r[6] = 1.0 / r1[2];
						r[7] = 1.2 / r1[2] + 0.002;
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						r[10] = r[1] - r[11];
						text10B = r[10].ToString("0.######");
						ConvertText10 = true;
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						if (Metric)
						{
							r[5] = 2.202 / r1[2] * 25.4;
							r[6] = 1.0 / r1[2] * 25.4;
							r[7] = 1.202 / r1[2] * 25.4;
							r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
							text12B = r[12].ToString("0.######");
							ConvertText12 = true;
						}
						if (r1[1] == 0.0)
						{
							r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 4:
						CustomDepth = false;
						d[5] = 1.8 / d[2];
						r1[5] = 1.8 / d[2];
						d[6] = 0.8 / r1[2];
						r1[6] = 0.8 / r1[2];
						d[7] = r[5] - r[6];
						r1[7] = r[5] - r[6];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							r[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
							r[6] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						CustomDepth = false;
						d[22] = d[17] - 2.0 * d[12];
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						if (Metric)
						{
							r[5] = 2.202 / r1[2] * 25.4;
							r[6] = 1.0 / r1[2] * 25.4;
							r[7] = 1.202 / r1[2] * 25.4;
							r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
							text12B = r[12].ToString("0.######");
							ConvertText12 = true;
						}
						break;
					case 6:
						CustomDepth = true;
						d[6] = d2[6];
						r1[6] = d2[6];
						r[7] = d2[7];
						d[7] = d2[7];
						d[9] = d[1] - d[8];
						r1[9] = d[9];
						r[9] = r[1] - r[8];
						d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
						r1[12] = d[12];
						r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12 = d[12].ToString("0.######");
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						r1[11] = d[11];
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
						r1[10] = d[10];
						r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
						text10 = d[10].ToString("0.######");
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						if (d2[8] > 0.0)
						{
							d[8] = d2[8];
							r1[8] = d2[8];
						}
						if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
						{
							d[8] = d[1] / 2.0;
							r1[8] = d[1] / 2.0;
							r[8] = d[1] / 2.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						break;
					case 5:
						r[6] = r[5] - r[7];
						r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
						break;
				}
				// Wire size, base pitch and thickness follow the new pitch. Thickness ends as 2
				// tan PA × addendum + tool point width, and tool point width is then recomputed
				// from it.
				d[14] = 1.728 * d[1] / Math.PI;
				r1[14] = d[14];
				d[15] = GearMath.Cosine(d[4]) * d[1];
				r1[15] = d[15];
				d[8] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
				d[8] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[12];
				r1[8] = d[8];
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.######");
				ConvertText12 = true;
				// d and r1[0..15] are reset to r only when items 1 to 7 and 10 to 15 match
				// exactly; thickness and space width are not compared.
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new DP gives CP = pi / DP (×25.4 in metric) and module = CP / pi × 25.4 (or CP /
			// pi in metric). For example, DP 10 gives 0.314159 and 2.54.
			if (item_chg == 2)
			{
				d[1] = Math.PI / d[2];
				r1[1] = d[1];
				if (Metric)
				{
					d[1] = Math.PI / d[2] * 25.4;
					r1[1] = d[1];
				}
				d[3] = d[1] / Math.PI * 25.4;
				r1[3] = d[3];
				if (Metric)
				{
					d[3] = d[1] / Math.PI;
					r1[3] = d[3];
				}
				switch (dep_sys)
				{
					case 1:
						d[5] = 2.1571 / r1[2];
						r1[5] = 2.1571 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						if (Metric)
						{
							d[6] = 1.0 / r1[2] * 25.4;
							r1[6] = 1.0 / r1[2] * 25.4;
						}
						d[7] = 1.1571 / r1[2];
						r1[7] = 1.1571 / r1[2];
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
						}
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 2:
						d[5] = 2.25 / r1[2];
						r1[5] = 2.25 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						if (Metric)
						{
							d[6] = 1.0 / r1[2] * 25.4;
							r1[6] = 1.0 / r1[2] * 25.4;
						}
						d[7] = 1.25 / r1[2];
						r1[7] = 1.25 / r1[2];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 3:
						if (metric)
						{
							fine = 0.0508;
						}
						else
						{
							fine = 0.002;
						}
						r[5] = 2.2 / r1[2] + 0.002;
						r[6] = 1.0 / r1[2];
						r[7] = 1.2 / r1[2] + 0.002;
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						r[10] = r[1] - r[11];
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						if (Metric)
						{
							r[5] = 2.202 / r1[2] * 25.4;
							r[6] = 1.0 / r1[2] * 25.4;
							r[7] = 1.202 / r1[2] * 25.4;
							r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						}
						if (r1[1] == 0.0)
						{
							r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 4:
						d[5] = 1.8 / d[2];
						r1[5] = 1.8 / d[2];
						d[6] = 0.8 / r1[2];
						r1[6] = 0.8 / r1[2];
						d[7] = r[5] - r[6];
						r1[7] = r[5] - r[6];
						if (Metric)
						{
							d[6] = 0.8 / r1[2] * 25.4;
							r1[6] = 0.8 / r1[2] * 25.4;
						}
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.######");
						ConvertText13 = true;
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 6:
						CustomDepth = true;
						d[6] = d2[6];
						r1[6] = d2[6];
						r[7] = d2[7];
						d[7] = d2[7];
						r1[7] = d[7];
						d[9] = d[1] - d[8];
						r1[9] = d[9];
						r[9] = r[1] - r[8];
						d[12] = d[1] - d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
						r1[12] = d[12];
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12 = d[12].ToString("0.######");
						text12B = r[12].ToString("0.######");
						ConvertText12 = true;
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						r1[11] = d[11];
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text10 = d[10].ToString("0.######");
						text10B = r[10].ToString("0.######");
						ConvertText10 = true;
						d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
						r1[10] = d[10];
						r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
						text10 = d[10].ToString("0.######");
						text10B = r[10].ToString("0.######");
						ConvertText10 = true;
						if (d2[8] > 0.0)
						{
							d[8] = d2[8];
							r1[8] = d2[8];
						}
						if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
						{
							d[8] = d[1] / 2.0;
							r1[8] = d[1] / 2.0;
							r[8] = d[1] / 2.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						break;
				}
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new pressure angle keeps circular pitch and space width. Base pitch = cos PA × CP
			// and thickness = CP − space width. Wire-over-addendum, tool point width, land and
			// space at top then follow in that order, each using the value set before it.
			if (item_chg == 4)
			{
				d[15] = GearMath.Cosine(d[4]) * d[1];
				r1[15] = d[15];
				d[8] = d[1] - d[9];
				r1[8] = d[8];
				d[9] = d[1] - d[8];
				r1[9] = d[9];
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.######");
				ConvertText13 = true;
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.######");
				text12B = r[12].ToString("0.######");
				ConvertText12 = true;
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.######");
				text11B = r[11].ToString("0.######");
				ConvertText11 = true;
				d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
				r1[10] = d[10];
				text10 = d[10].ToString("0.######");
				text10B = r[10].ToString("0.######");
				ConvertText10 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new whole depth keeps the addendum, so dedendum = whole depth − addendum. The
			// wire-based tool point width uses the old d[13] before wire-over-addendum is itself
			// recomputed.
			if (item_chg == 5)
			{
				d[7] = d[5] - d[6];
				r1[7] = d[7];
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = d[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				ConvertText13 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new addendum keeps dedendum, so whole depth grows with it. Thickness is held at CP
			// − space width, and land, space at top, wire-over-addendum and a wire-based tool
			// point width are rebuilt from it.
			if (item_chg == 6)
			{
				d[6] = r1[6];
				d[5] = d[7] + d[6];
				r1[5] = d[5];
				d[7] = d[5] - d[6];
				r1[7] = d[7];
				d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
				r1[10] = d[10];
				d2[10] = d[1] - d[11];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				double num = 2.0 * GearMath.Tangent(d[4]) * d[6];
				double num2 = d2[10] - num;
				d2[8] = num2;
				d[8] = d[1] - d[9];
				r1[8] = d[8];
				d2[8] = d[8];
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[9] = d[1] - d[8];
				r1[9] = d[9];
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = r1[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				d[9] = d[1] - d[8];
				r1[9] = d[9];
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				if (r1[6] == r[6] && r1[4] == r[4] && r1[14] == r[14] && r1[1] == r[1])
				{
					d[13] = r[13];
				}
				r1[13] = r[13];
				if (r[8] == r1[9] && r1[9] == r[9] && r1[6] == r[6])
				{
					d[8] = d2[8];
				}
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new dedendum changes whole depth and tool point width only; the goodin and message
			// flags are cleared.
			if (item_chg == 7)
			{
				d[5] = d[6] + d[7];
				r1[5] = d[5];
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
				goodin = false;
				ClearBottomMessage = false;
				ErrorBottomMessage = false;
			}
			// Takes the entered thickness and records it as the custom thickness. Space width,
			// land, space at top, tool point width and wire-over-addendum are derived from d2[8].
			if (item_chg == 8)
			{
				CustomCTTentry = r1[8];
				d2[8] = r1[8];
				d[8] = r1[8];
				d[9] = d[1] - d2[8];
				r1[9] = d[9];
				d2[9] = d[9];
				d[11] = d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[12] = d[1] - d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d2[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
				goodin = false;
				ClearBottomMessage = false;
				ErrorBottomMessage = false;
				// In inch mode a thickness above 1 is treated as millimetres and divided by 25.4
				// before tool point width is recomputed, so 3.99 becomes 0.15709.
				if (d2[8] > 1.0 && !Metric)
				{
					d2[8] = d2[8] / 25.4;
				}
				d[12] = d[1] - d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				d2[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				d[8] = d2[8];
				r1[8] = d2[8];
				CustomAddendum = d[6];
			}
			// A new space width gives thickness = CP − space width, followed by land, space at
			// top, tool point width and wire-over-addendum.
			if (item_chg == 9)
			{
				d2[9] = r1[9];
				d[8] = d[1] - r1[9];
				d2[8] = d[8];
				r1[8] = d[8];
				d[11] = d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				d2[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				d[10] = d[1] - r1[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[12] = d[1] - d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				d2[12] = d[12];
				text12 = d2[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d2[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
			}
			// A new space at top gives thickness = space at top − 2 tan PA × addendum. For 0.22987
			// at 20° with addendum 0.1 that is 0.15708.
			if (item_chg == 10)
			{
				d2[10] = r1[10];
				d[10] = r1[10];
				double num = 2.0 * GearMath.Tangent(d[4]) * d[6];
				double num2 = d[10] - num;
				d[8] = num2;
				r1[8] = d[8];
				d2[8] = d[8];
				d[11] = r1[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				d[9] = d[1] - r1[8];
				r1[9] = d[9];
				d[12] = d[1] - d2[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d2[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				d[11] = r1[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				// Math.Abs keeps the pitch-minus-thickness term positive when thickness is larger
				// than the pitch.
				d[12] = Math.Abs(d[1] - r1[8]) - 2.0 * GearMath.Tangent(d[4]) * d[7];
				r1[12] = d[12];
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
			}
			// A new land gives space at top = CP − land, then space width = space at top − 2 tan
			// PA × addendum and thickness = CP − space width. Land 0.08429 with CP 0.31416 gives
			// 0.22987, 0.15708 and 0.15708.
			if (item_chg == 11)
			{
				d2[11] = r1[11];
				d[1] = r1[1];
				d[8] = r1[8];
				d[4] = r1[4];
				d[7] = r1[7];
				d[10] = d[1] - d2[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				double num = 2.0 * GearMath.Tangent(d[4]) * d[6];
				double num2 = d[10] - num;
				d[9] = num2;
				r1[9] = d[9];
				d[8] = d[1] - d[9];
				r1[8] = d[8];
				d2[8] = d[8];
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = r1[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
				// The entered land goes back into r1[11] after the reset check, and d2[11] is
				// zeroed.
				r1[11] = d2[11];
				d2[11] = 0.0;
			}
			// A width below the current thickness opens the modal dialog. OK passes the user's
			// choice to toolPointWidthCalc, and cancel restores ReverseToolPointWidth. Otherwise
			// thickness is rebuilt as width + 2 tan PA × dedendum and the dependent items follow.
			if (item_chg == 12)
			{
				d2[12] = r1[12];
				ToolPointWidthMetric = r1[12];
				OverWriteTwo = r1[12];
				if (r1[12] < d[8])
				{
					formToolPointWidthRack formToolPointWidthRack = new formToolPointWidthRack();
					if (formToolPointWidthRack.ShowDialog() == DialogResult.OK)
					{
						toolPointWidthCalc(formToolPointWidthRack.UserSelection);
					}
					else
					{
						r1[12] = ReverseToolPointWidth;
						d[12] = ReverseToolPointWidth;
						d2[12] = ReverseToolPointWidth;
					}
				}
				else
				{
					d[8] = GearMath.Tangent(d[4]) * d[7] * 2.0 + d[12];
					r1[8] = d[8];
					if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
					{
						for (int i = 0; i < 16; i++)
						{
							d[i] = r[i];
							r1[i] = r[i];
						}
					}
					d[10] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[10] = d[10];
					text10 = d[10].ToString("0.#####");
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[11] = d[11];
					text11 = d[11].ToString("0.#####");
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
					fine = space / GearMath.Tangent(d[4]);
					d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
					r1[13] = d[13];
					d2[13] = d[13];
					text13 = d2[13].ToString("0.#####");
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r1[12] = d[12];
					// Both widths are rounded to five places before comparing, so a width that
					// matches the standard one to display precision triggers a second rebuild from
					// r1[12].
					if (Math.Round(d[12], 5) == Math.Round(r[12], 5))
					{
						d[8] = GearMath.Tangent(d[4]) * d[7] * 2.0 + r1[12];
						r1[8] = d[8];
						d[9] = d[1] - d[8];
						r1[9] = d[9];
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						d[10] = d[1] - d[11];
						text10 = d[10].ToString("0.#####");
						text10B = r[10].ToString("0.#####");
						ConvertText10 = true;
						space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - r1[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - r1[6];
						r1[13] = d[13];
						text13 = d[13].ToString("0.#####");
						text13B = r[13].ToString("0.#####");
						ConvertText13 = true;
					}
				}
			}
			// Takes the entered wire-over-addendum and reapplies the depth system's depths. Tool
			// point width is then derived from the wire geometry, and thickness from pitch −
			// (width + 2 tan PA × dedendum).
			if (item_chg == 13)
			{
				d[13] = r1[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				switch (dep_sys)
				{
					case 1:
						d[5] = 2.1571 / r1[2];
						r1[5] = 2.1571 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
						}
						d[7] = 1.1571 / r1[2];
						r1[7] = 1.1571 / r1[2];
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 2:
						d[5] = 2.25 / r1[2];
						r1[5] = 2.25 / r1[2];
						d[6] = 1.0 / r1[2];
						r1[6] = 1.0 / r1[2];
						d[7] = 1.25 / r1[2];
						r1[7] = 1.25 / r1[2];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 3:
						if (metric)
						{
							fine = 0.0508;
						}
						else
						{
							fine = 0.002;
						}
						r[5] = 2.2 / r1[2] + 0.002;
						r[6] = 1.0 / r1[2];
						r[7] = 1.2 / r1[2] + 0.002;
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.#####");
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
						r[10] = r[1] - r[11];
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
						text12B = r[12].ToString("0.#####");
						text12 = d[12].ToString("0.#####");
						ConvertText12 = true;
						if (Metric)
						{
							r[5] = 2.202 / r1[2] * 25.4;
							r[6] = 1.0 / r1[2] * 25.4;
							r[7] = 1.202 / r1[2] * 25.4;
							r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
							text12 = d[12].ToString("0.#####");
							text12B = r[12].ToString("0.#####");
							ConvertText12 = true;
						}
						if (r1[1] == 0.0)
						{
							r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 4:
						d[5] = 1.8 / d[2];
						r1[5] = 1.8 / d[2];
						d[6] = 0.8 / r1[2];
						r1[6] = 0.8 / r1[2];
						d[7] = r[5] - r[6];
						r1[7] = r[5] - r[6];
						if (metric)
						{
							d[5] *= 25.4;
							r1[5] *= 25.4;
							d[6] *= 25.4;
							r1[6] *= 25.4;
						}
						space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(r[4]);
						d[22] = d[17] - 2.0 * d[12];
						CustomDepth = false;
						break;
					case 6:
						CustomDepth = true;
						d[6] = d2[6];
						r1[6] = d2[6];
						d[7] = d2[7];
						r1[7] = d[7];
						d[9] = d[1] - d[8];
						r1[9] = d[9];
						r[9] = r[1] - r[8];
						d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
						r1[12] = d[12];
						r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12 = d[12].ToString("0.#####");
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						r1[11] = d[11];
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text11 = d[11].ToString("0.#####");
						text11B = r[11].ToString("0.#####");
						ConvertText11 = true;
						d[10] = GearMath.Tangent(d[4]) * d[6] * 2.0 + d[9];
						r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
						text10 = d[10].ToString("0.#####");
						text10B = r[10].ToString("0.#####");
						ConvertText10 = true;
						if (d2[8] > 0.0)
						{
							d[8] = d2[8];
							r1[8] = d2[8];
						}
						if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
						{
							d[8] = d[1] / 2.0;
							r1[8] = d[1] / 2.0;
							r[8] = d[1] / 2.0;
						}
						d[22] = d[17] - 2.0 * d[12];
						break;
				}
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = d[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				// Addendum is reset to CP / pi (1/DP in inches) and dedendum to whole depth minus
				// it, before the width is computed again.
				d[6] = d[1] / Math.PI;
				r1[6] = d[6];
				d[7] = d[5] - d[6];
				r1[7] = d[7];
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = d[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				d[8] = d[1] - (d[12] + 2.0 * GearMath.Tangent(d[4]) * d[7]);
				r1[8] = d[8];
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				text10 = d[10].ToString("0.#####");
				ConvertText10 = true;
				d[9] = d[1] - d[8];
				if (d[8] < 0.0)
				{
					d[8] = d[1] - d[9];
					r1[8] = d[8];
				}
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				ConvertText11 = true;
				// Exact comparisons against standard values rounded to five places; if all six
				// match, thickness takes the standard value.
				if (d[13] == Math.Round(r[13], 5) && d[14] == Math.Round(r[14], 5) && d[12] == Math.Round(r[12], 5) && d[9] == Math.Round(r[9], 5) && d[10] == Math.Round(r[10], 5) && d[8] == Math.Round(r[8], 5))
				{
					d[8] = r[8];
				}
				d[10] = d[1] - d[11];
				r1[10] = d[10];
				r[10] = r[1] - r[11];
				text10 = d[10].ToString("0.#####");
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				d[8] = d[1] - (d[12] + 2.0 * GearMath.Tangent(d[4]) * d[7]);
				r1[8] = d[8];
				d2[8] = d[8];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
			}
			// Recomputes wire-over-addendum for both columns with the new wire size. If the given
			// and standard wire sizes differ, r[14] is reset from r1[14] and tool point width
			// comes from the wire geometry; otherwise it comes from pitch, thickness and dedendum.
			if (item_chg == 14)
			{
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				if (d[14] == r[14])
				{
					d[13] = r[13];
					r1[13] = r[13];
					text13 = d[13].ToString("0.#####");
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
				}
				if (d[14] != r[14])
				{
					r[14] = r1[14];
					space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
					fine = space / GearMath.Tangent(d[4]);
					d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
					r1[13] = d[13];
					d2[13] = d[13];
					text13 = d2[13].ToString("0.#####");
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					space = (GearMath.Cosine(r[4]) * d[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
					temp1 = d[13] + d[5] - diff1;
					d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
					text12 = d2[12].ToString("0.#####");
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(d[4]);
					r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[11] = d[11];
					text11 = d2[11].ToString("0.#####");
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
				}
				else
				{
					d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
					r1[12] = d[12];
					text12 = d[12].ToString("0.#####");
					text12B = r[12].ToString("0.######");
					ConvertText12 = true;
				}
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				text11 = d[11].ToString("0.#####");
				ConvertText12 = true;
				space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = d[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				ConvertText12 = true;
				if (d[14] == r[14] && d[11] == r[11] && d[8] == r[8] && d[9] == r[9])
				{
					d[11] = r[11];
				}
				if (d[14] == r[14] && d[12] == r[12])
				{
					d[11] = r[11];
					d[13] = r[13];
				}
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
				// d[32] keeps a copy of the standard wire-over-addendum.
				d[32] = r[13];
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
			}
			// A new base pitch gives CP = base / cos PA, after which arccos(base / CP) returns the
			// same angle. Base 0.369016 at 20° gives 0.392699. Wire size follows as 1.728 × CP /
			// pi.
			if (item_chg == 15)
			{
				d[1] = d[15] / GearMath.Cosine(d[4]);
				r1[1] = d[1];
				SubMathOne = d[15] / d[1];
				d[4] = GearMath.arccos(SubMathOne);
				r1[4] = d[4];
				d[14] = 1.728 * d[1] / Math.PI;
				r1[14] = d[14];
				d[10] = d[1] - d[11];
				d[9] = d[1] - d[8];
				d[8] = d[1] - d[9];
				r1[8] = d[8];
				space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
				temp1 = d[13] + d[5] - diff1;
				d[12] = GearMath.Cosine(d[4]) * d[14] - 2.0 * GearMath.Tangent(d[4]) * temp1;
				text12 = d[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				if (r1[1] == r[1] && r1[2] == r[2] && r1[3] == r[3] && r1[4] == r[4] && r1[5] == r[5] && r1[6] == r[6] && r1[7] == r[7] && r1[10] == r[10] && r1[11] == r[11] && r1[12] == r[12] && r1[13] == r[13] && r1[14] == r[14] && r1[15] == r[15])
				{
					for (int i = 0; i < 16; i++)
					{
						d[i] = r[i];
						r1[i] = r[i];
					}
				}
				if (item_chg == 13)
				{
					d[8] = d2[8];
					r1[8] = d2[8];
				}
			}
			// Whatever the item, dedendum is reset to whole depth − addendum.
			d[7] = d[5] - d[6];
			r1[7] = d[7];
			if (r[8] == d[9] && d[9] == r[9] && r1[12] == r[12])
			{
				r1[8] = r[8];
				d[8] = d2[8];
			}
			// A pending thickness or space width held in d2 is applied and then zeroed, so it is
			// used only once.
			if (d2[8] > 0.0)
			{
				d[8] = d2[8];
				r1[8] = d2[8];
				d2[8] = 0.0;
			}
			if (d2[9] > 0.0)
			{
				d[9] = d2[9];
				d2[9] = 0.0;
			}
			// For the custom system OnePass is cleared, which keeps SwitchDepthSystem from opening
			// the custom form; ChangeDepth sets it again.
			if (dep_sys == 6)
			{
				OnePass = false;
			}
			// Land = CP − space at top. text11 is written with the default ToString, not the
			// five-place format.
			d[11] = d[1] - d[10];
			r1[11] = d[11];
			text11 = d[11].ToString();
			// Tool point width from the entered thickness and dedendum in r1, ×25.4 in metric.
			if (metric)
			{
				d[12] = (d[1] - r1[8] - 2.0 * GearMath.Tangent(d[4]) * r1[7]) * 25.4;
				r1[12] = d[12];
			}
			else if (!metric)
			{
				d[12] = d[1] - r1[8] - 2.0 * GearMath.Tangent(d[4]) * r1[7];
				r1[12] = d[12];
			}
			if (item_chg == 2)
			{
				r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
			}
			if (dep_sys == 4 && !metric)
			{
				space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
			}
			else if (dep_sys == 4 && metric)
			{
				space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
			}
			CustomWireOverAddendumD = d[13];
			CustomWireOverAddendumR = r[13];
			if (item_chg == 8)
			{
				d[12] = d[1] - d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				d2[12] = d[12];
				r1[12] = d[12];
				text12 = d[12].ToString("0.#####");
				ConvertText12 = true;
			}
			// Resyncs r3, r2 and d2 with the final r and r1 so the next edit compares against
			// current values.
			for (int i = 1; i < 16; i++)
			{
				r3[i] = r[i];
			}
			for (int i = 1; i < 16; i++)
			{
				d2[i] = r1[i];
				r2[i] = r[i];
			}
			// Saves this width for the cancel path of item 12, and the dedendum for entrcalc and
			// SpecialDPCalc.
			ReverseToolPointWidth = d[12];
			tempDedendum = d[7];
			tempDD = d[7];
		}
		/// <summary>
		/// Recomputes the standard column r for the depth system now in dep_sys. Each system starts
		/// from thickness = CP / 2 and its own factors, and the B strings are republished. First it
		/// counts the call, saves the custom values, clears r2 and, except for custom, the tip
		/// radius. It ends by loading d[12] from NoChgLocTwelve and setting OnePass.
		/// </summary>
		public void ChangeDepth()
		{
			counting++;
			if (dep_sys == 6 && !initialDataEntry)
			{
				CustomAddendum = d[6];
				CustomDedendum = d[7];
				CustomCTTentry = d[8];
			}
			for (int i = 0; i < 16; i++)
			{
				r2[i] = 0.0;
			}
			if (dep_sys != 6)
			{
				tip_rad = 0.0;
			}
			// A comboStub left pending is dropped from the second call on, and OnePass is cleared
			// with it.
			if (comboStub && counting>1)
			{
				comboStub = false;
				OnePass = false;
			}
			switch (dep_sys)
			{
				// Hob: thickness CP / 2, whole depth 2.1571/DP, addendum 1/DP, dedendum 1.1571/DP.
				// The metric blocks below repeat the factors multiplied by 25.4.
				case 1:
					r[8] = r[1] / 2.0;
					r[9] = r[1] - r[8];
					r[5] = 2.1571 / r1[2];
					r[6] = 1.0 / r1[2];
					r[7] = 1.1571 / r1[2];
					space = (GearMath.Cosine(r[4]) * d[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					if (Metric)
					{
						r[5] = 2.1571 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.1571 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					CustomDepth = false;
					text11 = d[11].ToString("0.#####");
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12 = d[12].ToString("0.#####");
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					if (Metric)
					{
						r[5] = 2.1571 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.1571 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
						space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.#####");
					}
					if (metric)
					{
						r[5] = 2.1571 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.1571 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.#####");
					}
					else if (!metric)
					{
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
					}
					// In inch mode outside initial entry, a dedendum below 0.1 is recomputed as
					// 1.1571/DP.
					if (r[7] < 0.1 && !initialDataEntry && !metric)
					{
						r[7] = 1.1571 / r1[2];
					}
					else if (!initialDataEntry && metric)
					{
						r[5] = 2.1571 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.1571 / r1[2] * 25.4;
						space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.#####");
					}
					break;
				case 2:
					r[8] = r[1] / 2.0;
					r[9] = r[1] - r[8];
					r[5] = 2.25 / r1[2];
					r[6] = 1.0 / r1[2];
					r[7] = 1.25 / r1[2];
					space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					text13B = r[13].ToString("0.######");
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (Metric)
					{
						r[5] = 2.25 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.25 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					CustomDepth = false;
					text11 = d[11].ToString("0.#####");
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12 = d[12].ToString("0.#####");
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					if (metric)
					{
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					else if (!metric)
					{
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					break;
				case 3:
					if (metric)
					{
						fine = 0.0508;
					}
					else
					{
						fine = 0.002;
					}
					r[8] = r[1] / 2.0;
					r[9] = r[1] - r[8];
					r[5] = 2.2 / r1[2] + 0.002;
					r[6] = 1.0 / r1[2];
					r[7] = 1.2 / r1[2] + 0.002;
					space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (Metric && initialDataEntry)
					{
						r[5] = 2.202 / r1[2] * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						r[7] = 1.202 / r1[2] * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					else if (Metric && !initialDataEntry)
					{
						// Metric fine pitch outside initial entry uses 2.24/DP and 1.24/DP, taking
						// DP from d[2], for whole depth and dedendum.
						double num = 2.24 / d[2];
						r[5] = num * 25.4;
						r[6] = 1.0 / r1[2] * 25.4;
						double num2 = 1.24 / d[2];
						r[7] = num2 * 25.4;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					CustomDepth = false;
					text11 = d[11].ToString("0.#####");
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12 = d[12].ToString("0.#####");
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					if (metric)
					{
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					else if (!metric)
					{
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					break;
				// AGMA stub: whole depth 1.8/DP and addendum 0.8/DP from r[2], with dedendum the
				// difference. Land, space at top and tool point width follow, and metric repeats
				// them ×25.4.
				case 4:
					r[8] = r[1] / 2.0;
					r[9] = r[1] - r[8];
					r[5] = 1.8 / r[2];
					r[6] = 0.8 / r[2];
					r[7] = r[5] - r[6];
					r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (Metric)
					{
						r[5] = 1.8 / d[2] * 25.4;
						r[6] = 0.8 / r[2] * 25.4;
						r[7] = r[5] - r[6];
						r[6] = 0.8 / d[2] * 25.4;
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text11B = r[11].ToString("0.#####");
						ConvertText11 = true;
						r[10] = r[1] - r[11];
						text10B = r[10].ToString("0.#####");
						ConvertText10 = true;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
						space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
						text13B = r[13].ToString("0.#####");
					}
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					CustomDepth = false;
					if (initialDataEntry)
					{
						text11 = d[11].ToString("0.#####");
					}
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					if (metric)
					{
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					else if (!metric)
					{
						diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
						temp1 = r[13] + r[5] - diff1;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					}
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (Metric)
					{
						r[5] = 1.8 / d[2] * 25.4;
						r[6] = 0.8 / r[2] * 25.4;
						r[7] = r[5] - r[6];
						r[6] = 0.8 / d[2] * 25.4;
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text11B = r[11].ToString("0.#####");
						ConvertText11 = true;
						r[10] = r[1] - r[11];
						text10B = r[10].ToString("0.#####");
						ConvertText10 = true;
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					if (!Metric)
					{
						r[5] = 1.8 / d[2];
						r[6] = 0.8 / r[2];
						r[7] = r[5] - r[6];
						r[6] = 0.8 / d[2];
						r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
						text11B = r[11].ToString("0.#####");
						r[10] = r[1] - r[11];
						text10B = r[10].ToString("0.#####");
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
					}
					if (Metric)
					{
						r[7] = r[5] - r[6];
						r[6] = 0.8 / d[2] * 25.4;
					}
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(r[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					text12B = r[12].ToString("0.#####");
					// At the end, space at top comes from space width and land from pitch − space
					// at top, the reverse of the order used earlier in this case.
					r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					r[11] = r[1] - r[10];
					text11B = r[11].ToString("0.#####");
					break;
				// Combo stub: addendum combo_cp / pi, dedendum 1.25 / (pi / combo_cp), and whole
				// depth their sum. Metric instead uses d[24] = combo_cp / pi with the 2.8125 and
				// 2.54 factors multiplied by 25.4.
				case 5:
					r[8] = r[1] / 2.0;
					r[9] = r[1] - r[8];
					d[24] = Math.PI / combo_cp;
					r[8] = r[1] / 2.0;
					r[6] = combo_cp / Math.PI;
					r[7] = 1.25 / d[24];
					r[5] = r[6] + r[7];
					space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
					fine = space / GearMath.Tangent(r[4]);
					text13B = r[13].ToString("0.#####");
					ConvertText13 = true;
					r[10] = r[1] - r[11];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
					temp1 = r[13] + r[5] - diff1;
					r[12] = GearMath.Cosine(d[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (Metric)
					{
						d[24] = combo_cp / Math.PI;
						r[8] = d[1] / 2.0;
						r[6] = 2.8125 / d[24] * 25.4;
						r[7] = 2.54 / d[24] * 25.4;
						r[5] = r[6] + r[7];
						r[12] = r[1] - r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
						text12B = r[12].ToString("0.#####");
						ConvertText12 = true;
					}
					CustomDepth = false;
					r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
					r[11] = r[1] - r[10];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					break;
				// Custom: copies the given addendum, dedendum, thickness, space at top and land
				// into d2. When requested, it takes the largest tip radius from
				// ExternalSpurMath.get_max_tiprad and rounds it down.
				case 6:
					d2[6] = d[6];
					d2[7] = d[7];
					d2[8] = d[8];
					d2[10] = d[10];
					d2[11] = d[11];
					text11 = d[11].ToString("0.#####");
					ConvertText11 = true;
					CustomDepth = true;
					if (setToMaxTipRadius)
					{
						tip_rad = ExternalSpurMath.get_max_tiprad(d[1], r[16], d[6], r[9], d[4]);
						tip_rad = Math.Round(tip_rad - 5E-06, 5);
						setToMaxTipRadius = false;
					}
					if (r1[1] == 0.0)
					{
						r[5] = 0.0; r[6] = 0.0; r[7] = 0.0;
					}
					r[9] = r[1] - r[8];
					r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
					text10B = r[10].ToString("0.#####");
					ConvertText10 = true;
					d[22] = d[17] - 2.0 * d[12];
					if (d[8] < 0.0 || (r[8] < 0.0 && initialDataEntry))
					{
						d[8] = d[1] / 2.0;
						r1[8] = d[1] / 2.0;
						r[8] = d[1] / 2.0;
					}
					text11B = r[11].ToString("0.#####");
					ConvertText11 = true;
					text12B = r[12].ToString("0.#####");
					ConvertText12 = true;
					break;
			}
			// d[12] is restored from NoChgLocTwelve and mirrored into d2 and r1, whatever the
			// switch computed.
			diff1 = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0);
			temp1 = d[13] + d[5] - diff1;
			d[12] = NoChgLocTwelve;
			d2[12] = d[12];
			r1[12] = d2[12];
			d[12] = d2[12];
			text12 = d2[12].ToString("0.#####");
			OnePass = true;
		}
		/// <summary>
		/// Combo stub unit change. Outside initial entry it restores r from r3, divides combo_cp by
		/// 25.4 and recomputes the combo standard values. In metric it then multiplies items other
		/// than 2, 3 and 4 by 25.4 into r3 and r.
		/// </summary>
		public void MetricToEnglishCalcdepSysFive()
		{
			if (!initialDataEntry)
			{
				for (int i = 1; i < 16; i++)
				{
					r[i] = r3[i];
				}
				r[8] = r[1] / 2.0;
				r[9] = r[1] - r[8];
				// This changes combo_cp itself, so each call scales it again; 12.7 becomes 0.5.
				combo_cp /= 25.4;
				d[24] = Math.PI / combo_cp;
				r[8] = r[1] / 2.0;
				r[6] = combo_cp / Math.PI;
				r[7] = 1.25 / d[24];
				r[5] = r[6] + r[7];
				space = (GearMath.Cosine(r[4]) * r[14] - (r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(r[4]);
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
				r[10] = r[1] - r[11];
				text10B = r[10].ToString("0.#####");
				ConvertText10 = true;
				diff1 = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0);
				temp1 = r[13] + r[5] - diff1;
				r[12] = GearMath.Cosine(d[4]) * r[14] - 2.0 * GearMath.Tangent(r[4]) * temp1;
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				d[22] = d[17] - 2.0 * d[12];
				CustomDepth = false;
				r[10] = GearMath.Tangent(r[4]) * r[6] * 2.0 + r[9];
				r[11] = r[1] - r[10];
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
				if (Metric)
				{
					for (int i = 1; i < 16; i++)
					{
						r3[i] = r[i];
						// Items 2, 3 and 4 are left unscaled.
						if (i != 2 && i != 3 && i != 4)
						{
							r3[i] *= 25.4;
							if (r3[1] > 50.0 && Metric && !initialDataEntry)
							{
								r3[1] = r3[1] / 25.4;
							}
							r[i] = r3[i];
						}
					}
					// Any r3 value above 50 is divided back by 25.4, so 254 becomes 10.
					for (int i = 1; i < 16; i++)
					{
						if (r3[i] > 50.0)
						{
							r3[i] = r3[i] / 25.4;
						}
					}
					// Only items 10 to 15 are copied back from r3 into r here.
					for (int i = 10; i < 16; i++)
					{
						r[i] = r3[i];
					}
				}
			}
			d2[8] = d[8];
			if (dep_sys == 5 && !initialDataEntry && Metric)
			{
				r[11] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[6];
				text11 = d[11].ToString("0.#####");
				ConvertText11 = true;
				r[10] = r[1] - r[11];
			}
		}
		/// <summary>
		/// Uses pitch diameter pd, pressure angle pa, dedendum and the current tip_rad. If pd/2 ×
		/// cos²pa − tip_rad(1 − sin pa) exceeds pd/2 − dedendum, u_cut is set and tif keeps its
		/// incoming value. Otherwise tif = 2√(((dedendum − k)/tan pa)² + (pd/2 − dedendum + k)²),
		/// with k = tip_rad(1 − sin pa). Example: pd 10, 20°, dedendum 0.125 and tip 0 give about
		/// 9.77416. The result is returned and also written through tif.
		/// </summary>
		public double tif_diam(double pd, double pa, double dedendum, ref double tiprmax, ref double tif, ref bool u_cut)
		{
			// tiprmax is overwritten with tip_rad on the next line, so the caller receives the
			// current tip radius.
			tiprmax = ExternalSpurMath.get_max_tiprad(d[1], r[16], pd, r[9], pa);
			tiprmax = tip_rad;
			// For pd 1, 20° and dedendum 0.125, 0.5 × 0.883022 = 0.44151 exceeds 0.375, so u_cut
			// is set.
			double num = pd / 2.0 * GearMath.Sqr(GearMath.Cosine(pa)) - tip_rad * (1.0 - GearMath.Sine(pa));
			if (num > pd / 2.0 - dedendum)
			{
				u_cut = true;
			}
			else
			{
				u_cut = false;
				double num4 = dedendum - tip_rad * (1.0 - GearMath.Sine(pa));
				double num5 = pd / 2.0 - dedendum + tip_rad * (1.0 - GearMath.Sine(pa));
				tif = 2.0 * Math.Sqrt(GearMath.Sqr(num4 / GearMath.Tangent(pa)) + GearMath.Sqr(num5));
			}
			// When num7 / 2 falls short of tip_rad × tan((90 − pa) / 2) by more than 5E-06, tif is
			// set to −4 regardless of the branch above.
			double num7 = d[1] - r[16] - (pd - r[9]) * GearMath.Tangent(pa);
			if (num7 / 2.0 < tip_rad * GearMath.Tangent((90.0 - pa) / 2.0) && Math.Abs(num7 / 2.0 - tip_rad * GearMath.Tangent((90.0 - pa) / 2.0)) > 5E-06)
			{
				tif = -4.0;
			}
			return tif;
		}
		/// <summary>
		/// Applies the choice from the tool point width dialog. Selection 2 keeps dedendum and
		/// moves thickness by the change in width, re-derives land, space at top, space width and
		/// wire-over-addendum, and copies d[8..13] into d2. Selection 1 keeps thickness and solves
		/// dedendum = |CP − r[8] − width| / 2 / tan PA, then updates whole depth. For CP 0.31416,
		/// r[8] 0.15708 and width 0.06609 at 20°, dedendum is 0.125.
		/// </summary>
		public void toolPointWidthCalc(int selected)
		{
			if (selected == 2)
			{
				if (!initialDataEntry || ((r1[1] < 0.0 && r1[2] < 0.0) && r1[3] < 0.0))
				{
					if (r1[12] != r[12])
					{
						// Thickness grows by the absolute difference between the given and
						// standard widths.
						d[8] = d[8] + Math.Abs(d[12] - r[12]);
						r1[8] = d[8];
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						r1[11] = d[11];
						text11 = d[11].ToString("0.#####");
						ConvertText11 = true;
						d[10] = d[1] - r1[11];
						text10 = d[10].ToString("0.#####");
						ConvertText10 = true;
						d[12] = r1[12];
						d2[12] = r1[12];
						userinfoToolPointWidth = r1[12];
						text12 = d[12].ToString("0.#####");
						ConvertText12 = true;
						space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - r1[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
					}
					else if (r1[8] != d[8] || Math.Round(d[12], 5) == Math.Round(r[12], 5))
					{
						d2[8] = r1[8];
						d[8] = d[8] + (d[12] - r1[12]);
						d[10] = d[1] - d[11];
						text10 = d[10].ToString("0.#####");
						ConvertText10 = true;
						double num = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1]) - r1[8]) / 2.0 / GearMath.Tangent(d[4]);
						d[13] = num + (GearMath.Sine(d[4]) + 1.0) * d[14] / 2.0 - d[6];
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
						d[12] = r1[12];
						text12 = d[12].ToString("0.#####");
						ConvertText12 = true;
						d[8] = d2[8];
						r1[8] = d[8];
					}
					if (Math.Round(d[12], 5) == Math.Round(r[12], 5))
					{
						d[8] = GearMath.Tangent(d[4]) * d[7] * 2.0 + r1[12];
						r1[8] = d[8];
					}
					// When the entered thickness equals the standard one, thickness and space at
					// top both grow by the width difference and r1[8..13] take the results.
					if (r1[8] == r[8])
					{
						SubMathOne = Math.Abs(r1[12] - r[12]);
						d[8] = d[8] + SubMathOne;
						d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
						text11 = d[11].ToString("0.#####");
						ConvertText10 = true;
						d[10] = d[10] + SubMathOne;
						text10 = d[10].ToString("0.#####");
						ConvertText10 = true;
						r1[4] = d[4];
						double num = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - r[8])) / 2.0 / GearMath.Tangent(d[4]);
						d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + num - d[6];
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
						r1[8] = d[8];
						r1[9] = d[9];
						r1[10] = d[10];
						r1[11] = d[11];
						r1[12] = d[12];
						r1[13] = d[13];
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
					}
					if (Math.Round(d[12], 5) != Math.Round(r[12], 5))
					{
						space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - r1[8])) / 2.0;
						fine = space / GearMath.Tangent(d[4]);
						d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
						text13 = d[13].ToString("0.#####");
						ConvertText13 = true;
					}
					d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
					r1[11] = d[11];
					text11 = d[11].ToString("0.#####");
					ConvertText10 = true;
					d[9] = d[1] - d[8];
					r1[9] = d[9];
					d[10] = d[1] - r1[11];
					r1[10] = d[10];
					text10 = d[10].ToString("0.#####");
					ConvertText10 = true;
					space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - r1[8])) / 2.0;
					fine = space / GearMath.Tangent(d[4]);
					d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
					r1[13] = d[13];
					text13 = d[13].ToString("0.#####");
					ConvertText13 = true;
				}
				d2[8] = d[8];
				d2[9] = d[9];
				d2[10] = d[10];
				d2[11] = d[11];
				d2[12] = d[12];
				d2[13] = d[13];
			}
			// With equal wire sizes the dedendum is solved from the given thickness first; the
			// lines after the if solve it again from the standard thickness r[8].
			if (selected == 1)
			{
				d[13] = r1[13];
				text13 = d[13].ToString("0.#####");
				if (d[14] == r[14])
				{
					double num2 = Math.Abs(d[1] - d[8] - r1[12]) / 2.0;
					d[7] = num2 / GearMath.Tangent(d[4]);
					d[5] = d[6] + d[7];
					r1[5] = d[5];
					d[12] = r1[12];
					space = (GearMath.Cosine(d[4]) * d[14] - (d[1] - d[8])) / 2.0;
					fine = space / GearMath.Tangent(d[4]);
					d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
					text13 = d[13].ToString("0.#####");
				}
				else if (d[14] != r[14])
				{
					r[14] = d[14];
					goodin = false;
				}
				double num = Math.Abs(d[1] - r[8] - r1[12]) / 2.0;
				d[7] = num / GearMath.Tangent(d[4]);
				d[11] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[6];
				r1[11] = d[11];
				d[10] = d[1] - r1[11];
				r1[10] = d[10];
				d[5] = d[6] + d[7];
				r1[5] = d[5];
				d[12] = r1[12];
				r1[7] = d[7];
				r1[5] = d[5];
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - r1[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				text13 = d[13].ToString("0.#####");
				d2[5] = d[5];
				d2[7] = d[7];
			}
			Selected = selected;
		}
		/// <summary>
		/// Switches lengths between inches and millimetres. It multiplies items 1 and 5 to 16 of d,
		/// r, r2 and r1 by 25.4 when going to metric, or by 1/25.4 when leaving it. It also scales
		/// the length slots of shap_dat, tip_rad and combo_cp, flips metric, and rebuilds the
		/// wire-over-addendum, land and tool point width strings. Items 2, 3 and 4 are never
		/// scaled.
		/// </summary>
		public void Convert()
		{
			// Combo stub in metric saves r into r3 before scaling, for every item except 2, 3 and
			// 4.
			if (dep_sys == 5 && Metric)
			{
				for (int i = 1; i < 16; i++)
				{
					if (i != 2 && i != 3 && i != 4)
					{
						r3[i] = r[i];
					}
				}
			}
			double num2;
			// Factor for the current unit: 1/25.4 when leaving metric and 25.4 when entering it.
			// For example, 0.314159 in becomes 7.97964 mm.
			if (metric)
			{
				num2 = 0.03937007874015748;
			}
			else
			{
				num2 = 25.4;
			}
			// The loop runs to 16, one past the items, so slot 16 of each array is scaled too.
			for (int i = 5; i <= 16; i++)
			{
				d[i] = d[i] * num2;
				r[i] = r[i] * num2;
				r2[i] = r2[i] * num2;
				r1[i] = r1[i] * num2;
			}
			d[1] = d[1] * num2;
			r[1] = r[1] * num2;
			r2[1] = r2[1] * num2;
			r1[1] = r1[1] * num2;
			// Scales shap_dat slots 2, 3, 4, 5, 7, 8, 11 and 12. The teeth count (1), span flag
			// (6) and slots 9 and 10 are left as they are.
			for (int i = 1; i <= 12; i++)
			{
				switch (i)
				{
					case 2:
					case 5:
					case 12:
					case 11:
					case 3:
					case 4:
					case 7:
					case 8:
						shap_dat[i] = shap_dat[i] * num2;
						break;
				}
			}
			tip_rad *= num2;
			combo_cp *= num2;
			metric = !metric;
			if (d[13] == r[13])
			{
				d[13] = r[13];
				text13 = d[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
			}
			// Wire-over-addendum is recomputed in the new unit for both columns rather than left
			// as scaled.
			if (ConvertText13)
			{
				space = (GearMath.Cosine(d[4]) * d[14] - Math.Abs(d[1] - d[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				d[13] = d[14] / 2.0 * (GearMath.Sine(d[4]) + 1.0) + fine - d[6];
				r1[13] = d[13];
				d2[13] = d[13];
				text13 = d[13].ToString("0.#####");
				space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
				if (metric)
				{
					r1[13] = d[13];
					d2[13] = r1[13];
					text13 = d[13].ToString("0.#####");
				}
				text13 = d2[13].ToString("0.#####");
				text13B = r[13].ToString("0.#####");
				ConvertText13 = true;
			}
			if (ConvertText11)
			{
				if (!metric)
				{
					r1[11] = d[11];
					d2[11] = r1[11];
					text11 = d[11].ToString("0.#####");
					ConvertText11 = true;
				}
				if (metric)
				{
					r1[11] = d[11];
					d2[11] = r1[11];
					text11 = d[11].ToString("0.#####");
					ConvertText11 = true;
				}
				text11 = d2[11].ToString("0.#####");
				text11B = r[11].ToString("0.#####");
				ConvertText11 = true;
			}
			if (ConvertText12)
			{
				if (!metric)
				{
					r1[12] = d[12];
					d2[12] = r1[12];
					text12 = d[12].ToString("0.#####");
					ConvertText12 = true;
				}
				if (metric)
				{
					r1[12] = d[12];
					d2[12] = r1[12];
					text12 = d[12].ToString("0.#####");
					ConvertText12 = true;
				}
				text12 = d2[12].ToString("0.#####");
				text12B = r[12].ToString("0.#####");
				ConvertText12 = true;
			}
			if (dep_sys == 4 && !metric)
			{
				space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
				r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
				text12B = r[12].ToString("0.#####");
			}
			else if (dep_sys == 4 && metric)
			{
				space = (GearMath.Cosine(r[4]) * r[14] - Math.Abs(r[1] - r[8])) / 2.0;
				fine = space / GearMath.Tangent(d[4]);
				r[13] = r[14] / 2.0 * (GearMath.Sine(r[4]) + 1.0) + fine - r[6];
				text13B = r[13].ToString("0.#####");
				r[12] = r[8] - 2.0 * GearMath.Tangent(r[4]) * r[7];
				text12B = r[12].ToString("0.#####");
			}
			// Checked after the flip: when combo stub is now metric, r is reloaded from r3 for
			// every item except 2, 3 and 4.
			if (dep_sys == 5 && Metric)
			{
				for (int i = 1; i < 16; i++)
				{
					if (i != 2 && i != 3 && i != 4)
					{
						r[i] = r3[i];
					}
				}
			}
			// Outside initial entry, tool point width is rebuilt in the new unit as thickness − 2
			// tan PA × dedendum.
			if (!Metric && !initialDataEntry)
			{
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				d2[12] = d[12];
				text12 = d[12].ToString("0.#####");
				ConvertText12 = true;
				return;
			}
			if (Metric && !initialDataEntry)
			{
				d[12] = d[8] - 2.0 * GearMath.Tangent(d[4]) * d[7];
				d2[12] = d[12];
				text12 = d[12].ToString("0.#####");
				ConvertText12 = true;
			}
		}
		/// <summary>
		/// Copies the shaper inputs into shap_dat slots 1 to 5, and stores 2.0 in slot 6 for span
		/// measurement or 1.0 otherwise.
		/// </summary>
		private void setShaperArrayFromShaperData(ShaperData shaper)
		{
			shap_dat[1] = (double)shaper.Teeth;
			shap_dat[2] = shaper.Major;
			shap_dat[3] = shaper.Minor;
			shap_dat[4] = shaper.Wires;
			shap_dat[5] = shaper.Measure;
			if (shaper.Span)
				shap_dat[6] = 2.0;
			else
				shap_dat[6] = 1.0;
		}
		/// <summary>
		/// Works out shaper results against this rack. The measurement goes to mow2circ for pins or
		/// span2circ for span, and the pressure angle is solved by inverse involute. From these it
		/// derives the two generated values, the centre value and a diameter from tif_diam, or a
		/// root-based formula without undercut. minor returns −1 when the involute term is negative
		/// and 0 when a result exceeds d[10]. Results land in shap_dat 7 to 12 and shaper.UnderCut.
		/// </summary>
		public void fig_shap(ShaperData shaper, ref double minor)
		{
			double num6 = 0.0;
			bool cutting = false;

			setShaperArrayFromShaperData(shaper);

			// Half of (d[5] + shaper teeth) times CP / pi.
			double num = 0.5 * (d[5] + (double)shaper.Teeth) * (d[1] / Math.PI);
			if (!shaper.Span)
			{
				num6 = ExternalSpurMath.mow2circ(d[1], d[4], shaper.Teeth, shaper.Measure, shaper.Wires);
			}
			else
			{
				num6 = ExternalSpurMath.span2circ(d[1], d[4], shaper.Teeth, shaper.Measure, (int)shaper.Wires);
			}
			shap_dat[7] = num6;

			double num8 = (d[16] + num6) * Math.PI / d[1];
			minor = -1.0;
			// Involute term (num8 + inv(PA) × (d[5] + teeth) − pi) / (d[5] + teeth). A negative
			// value returns early with minor at −1 and slots 8 to 12 untouched.
			double num12 = (num8 + (GearMath.Involute(d[4]) * (d[5] + (double)shaper.Teeth) - Math.PI)) / (d[5] + (double)shaper.Teeth);
			if (num12 < 0.0)
			{
				return;
			}

			shap_dat[10] = GearMath.InverseInvolute(num12);
			double num10 = num * GearMath.Cosine(d[4]) / GearMath.Cosine(shap_dat[10]);
			shap_dat[9] = (double)((double)shaper.Teeth + d[5]) / 2.0 / num10;
			// In metric the result is multiplied by 25.4; slot 8 and num5 get the same treatment
			// below.
			if (metric)
			{
				shap_dat[9] *= 25.4;
			}
			shap_dat[8] = (double)shaper.Teeth / shap_dat[9];
			if (metric)
			{
				shap_dat[8] *= 25.4;
			}
			shap_dat[11] = num10;
			double num15 = shap_dat[10];
			double num5 = (double)shaper.Teeth / shap_dat[9];
			if (metric)
			{
				num5 *= 25.4;
			}
			double num14 = num5 * GearMath.Cosine(num15);
			num8 = Math.Sqrt(GearMath.Sqr(shaper.Major / 2.0) - GearMath.Sqr(num14 / 2.0));
			double num11 = ExternalSpurMath.get_max_tiprad(d[1], r[16], num5, r[9], num15);

			// r2[13] is preferred when positive, with r[13] as the fallback; it goes in as
			// tif_diam's dedendum argument.
			if (r2[13] > 0.0)
				shap_dat[12] = tif_diam(d[6], d[4], r2[13], ref num11, ref shap_dat[12], ref cutting);
			else
				shap_dat[12] = tif_diam(d[6], d[4], r[13], ref num11, ref shap_dat[12], ref cutting);

			shaper.UnderCut = cutting;
			// Without undercut, shap_dat[12] is replaced by 2√((d[8]/2)² + (shap_dat[11] sin angle
			// − num8)²).
			if (!shaper.UnderCut)
			{
				shap_dat[12] = 2.0 * Math.Sqrt(GearMath.Sqr(d[8] / 2.0) + GearMath.Sqr(shap_dat[11] * GearMath.Sine(num15) - num8));
			}
			// minor = 2 × (num10 − half the shaper major). It is zeroed when it, or shap_dat[12],
			// exceeds d[10].
			minor = (num10 - shaper.Major * 0.5) * 2.0;
			if (minor > d[10] || shap_dat[12] > d[10])
			{
				minor = 0.0;
			}
		}
		/// <summary>
		/// Returns (field number, message) pairs for conflicts among d[9], d[10], d[16], d[17],
		/// d[18] and d[22]. The checks are: major below d[17], a pin that must be flattened (with
		/// min/max or exact size), measurement below major, major above the theoretical apex, and
		/// minor above d[17]. The flatten case returns at once, skipping later checks. An empty
		/// list means none fired.
		/// </summary>
		public List<KeyValuePair<int, string>> Validate()
		{
			List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
			double num = 0.0;
			double num2 = 0.0;
			bool flag = false;
			double d2r8 = 0.0;

			// Calls tif_diam with the same r2/r preference for item 13 as fig_shap.
			tif_diam(d[6], d[4], r2[13] > 0.0 ? r2[13] : r[13], ref d2r8, ref num2, ref flag);
			if (d[18] < d[17])
			{
				list.Add(new KeyValuePair<int, string>(18, "Major below P.D."));
			}
			num = ExternalSpurMath.pin_cont(d[4], (int)d[5], d[8], d[7], d[16], d[18]);
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 1.0;
			// For an odd whole-number count in d[5], widths are scaled by cos(90 / count); 25
			// gives cos 3.6° ≈ 0.998027.
			if ((int)d[5] % 2 == 1)
			{
				num6 = GearMath.Cosine(90.0 / d[5]);
			}
			if (d[17] - 2.0 * d[18] < d[9] * num6 && num > d[9] * num6)
			{
				list.Add(new KeyValuePair<int, string>(19, "Must flatten the pin"));
				string item = string.Empty;
				num4 = 0.001;
				// The flat starts at 0.001. It is capped at a quarter of how far the contact value
				// exceeds the scaled width, or otherwise set to half the shortfall plus 0.001.
				if ((d[9] * num6 + 2.0 * num4) > ((num - d[9] * num6) / 4.0 + d[9] * num6))
				{
					num4 = (num - d[9] * num6) / 4.0;
				}
				else
				{
					num4 = (d[9] * num6 - (d[17] - 2.0 * d[18])) / 2.0 + num4;
				}
				// A flat below the computed maximum produces a "*Min ... Max ..." range; otherwise
				// a single exact value is reported.
				if (num4 < d[18] - (d[17] - num) / 2.0 * 1.01)
				{
					item = "*Min " + num4.ToString("0.#####");
					num5 = d[18] - (d[17] - num) / 2.0 * 1.01;
					item = item + " Max " + num5.ToString("0.#####");
				}
				else
				{
					item = "Exactly " + num4.ToString("0.#####");
				}
				list.Add(new KeyValuePair<int, string>(12, item));
				return list;
			}
			else if (d[17] < d[10] * num6)
			{
				list.Add(new KeyValuePair<int, string>(19, "M.O.W. below Major"));
			}
			num = ExternalSpurMath.theo_apex(d[4], d[6], d[16]);
			if (d[10] > num)
			{
				list.Add(new KeyValuePair<int, string>(21, "Major above Apex"));
			}
			if (d[22] > d[17])
			{
				list.Add(new KeyValuePair<int, string>(22, "Minor above P.D."));
			}
			return list;
		}
		/// <summary>
		/// goodin is true only when the entered and standard tool point widths differ and
		/// ClearBottomMessage is not set.
		/// </summary>
		private void chg_ptwd()
		{
			if (r1[12] != r[12])
			{
				goodin = true;
			}
			else
			{
				goodin = false;
			}
			if (ClearBottomMessage)
			{
				goodin = false;
			}
		}
		/// <summary>
		/// Builds text lines of the screen: a heading with unit and depth system, then one line per
		/// item 1 to 15 with title, given value d, standard value r and, when positive, r2.
		/// Selection 1 pads into fixed columns and selection 2 separates fields with '|'. " **"
		/// follows r2[11] when it exceeds r[11]. Any other selection yields fifteen title-only
		/// lines.
		/// </summary>
		public List<string> Export(int exportSelection)
		{
			int num = 14;
			string text = "                   ";
			char c = '|';
			List<string> list = new List<string>();
			string metricSubtitle = (metric) ? "*Metric*" : "*English*";
			if (exportSelection == 1)
			{
				list.Add($"{metricSubtitle}          Rackworm Gears Screen     {dep_title[dep_sys]}");
				list.Add("                             Given          Standard");
			}
			if (exportSelection == 2)
			{
				list.Add($"{metricSubtitle}   |       Rackworm Gears Screen    | {dep_title[dep_sys]}");
				list.Add("                    |         Given    |      Standard");
			}
			for (int i = 1; i < 16; i++)
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				stringBuilder.Append(item[i]);
				if (exportSelection == 1)
				{
					// Padding takes Substring(1, n) of a 19-space string, so n must be 0 to 18.
					// Titles therefore need 7 to 25 characters and values at most 14; "1 Circular
					// Pitch" (16 characters) gets 9 spaces.
					stringBuilder.Append(text.Substring(1, 25 - item[i].Length));
				}
				if (exportSelection == 2)
				{
					stringBuilder.Append(c);
				}
				// Values are formatted to at most five decimals, so 0.3926991 prints as 0.3927.
				string text2 = d[i].ToString("0.#####");
				if (exportSelection == 1)
				{
					stringBuilder.Append(text.Substring(1, num - text2.Length));
					stringBuilder.Append(text2);
				}
				if (exportSelection == 2)
				{
					stringBuilder.Append(text2);
					stringBuilder.Append(c);
				}
				text2 = r[i].ToString("0.#####");
				if (exportSelection == 1)
				{
					stringBuilder.Append(text.Substring(1, num - text2.Length));
					stringBuilder.Append(text2);
				}
				if (exportSelection == 2)
				{
					stringBuilder.Append(text2);
					stringBuilder.Append(c);
				}
				if (r2[i] > 0.0)
				{
					text2 = r2[i].ToString("0.#####");
					if (exportSelection == 1)
					{
						stringBuilder.Append(text.Substring(1, num - text2.Length));
						stringBuilder.Append(text2);
						if (i == 11 && r2[11] > r[11])
						{
							stringBuilder.Append(" **");
						}
					}
					if (exportSelection == 2)
					{
						stringBuilder.Append(text2);
						if (i == 11 && r2[11] > r[11])
						{
							stringBuilder.Append(" **");
						}
						stringBuilder.Append(c);
					}
				}
				list.Add(stringBuilder.ToString());
			}
			return list;
		}
		/// <summary>
		/// For the watched index, when its current value differs from the previous one, appends
		/// template copies with placeholders filled from r1, r, r3, d and d2. It then records the
		/// current value as previous. Any exception is swallowed, and the return value is always
		/// false.
		/// </summary>
		private bool ItemValueDebugPrint(string processSignature)
		{
			var retval = false;
			string debugLoggingText = Environment.NewLine + Environment.NewLine
						  + "Process Signature: $PROCESS_SIGNATURE$..." + Environment.NewLine
						  + "userEntries[$ITEM_TO_TRACK$] = '$USER_ENTRY$'" + Environment.NewLine
						  + "secondColumn[$ITEM_TO_TRACK$] = '$SECOND_COLUMN$'" + Environment.NewLine
						  + "metricConversion[$ITEM_TO_TRACK$] = '$METRIC_CONVERSION$'" + Environment.NewLine
						  + "firstColumnD[$ITEM_TO_TRACK$] = '$FIRST_COLUMN_D$'" + Environment.NewLine
						  + "firstColumnDD[$ITEM_TO_TRACK$] = '$FIRST_COLUMN_DD$'";
			try
			{
				for (int i = 1; i < 16; i++)
				{
					if (i == _itemToTrack && _itemToTrackCurrentValue != _itemToTrackPreviousValue)
					{
						debugLoggingText += debugLoggingText.Replace("$PROCESS_SIGNATURE$", processSignature);
						debugLoggingText += debugLoggingText.Replace("$ITEM_TO_TRACK$", _itemToTrackName);
						debugLoggingText += debugLoggingText.Replace("$USER_ENTRY$", r1[i].ToString());
						debugLoggingText += debugLoggingText.Replace("$SECOND_COLUMN$", r[i].ToString());
						debugLoggingText += debugLoggingText.Replace("$METRIC_CONVERSION$", r3[i].ToString());
						debugLoggingText += debugLoggingText.Replace("$FIRST_COLUMN_D$", d[i].ToString());
						debugLoggingText += debugLoggingText.Replace("$FIRST_COLUMN_DD$", d2[i].ToString());
						_itemToTrackPreviousValue = _itemToTrackCurrentValue;
					}
				}
			}
			catch (Exception)
			{
			}
			return retval;
		}
	}
}
