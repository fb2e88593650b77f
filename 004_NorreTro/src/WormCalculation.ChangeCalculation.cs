/*
 * Recomputes the worm and mating gear data set after one entry changes, with item_chg naming the
 * slot that was edited. The values sit in parallel arrays indexed by slot: r1 holds the given
 * entries, d the working values, r the standard set and r2 the shaper cutter set, with d2, r3 and
 * cd as further copies, plus many scalar fields that carry entries from call to call. chg_calc
 * first settles the custom depth and center distance entries and the standard throat, then copies
 * the edited entry from r1 into d. It then runs a branch for the edited slot, followed by pitch
 * math, whole depth for the depth system and center distance follow-up. It leans on SubMath,
 * circ2mow, mow2circ, opt_pin, thirdcol, CenterDistance and RefreshThroatDiameter, and ends by
 * putting back the given whole depth, center distance entries and custom depth values.
 */
using System;
using NorreTro.Calculations;

namespace NorreTro
{

    public partial class WormCalculation
    {

		//Certain sections use this file which are linked to other data entry methods
		//Ergo the need for centraling on worm data entry methods

		//Current Data Methods are: Full Cycle Help Mode (Complete Data), Easy Mode (Complete Data)
		//Easy Mode (Incomplete Data) and Custom Depth

		//Full Cycle Help Mode (Complete Data) is all variables which can be within worm-set are complete

		//Easy Mode (Complete Data) is all variables which can be within worm-set are complete
		//But the variables originally had to yield a dependable worm-set

		//Easy Mode (Incomplete Data) is a standard depth data set where not all variables
		//which create worm-set are complete

		//Custom Depth is incomplete in terms of some of the variables which are normally
		//necessary to create dependable worm-set but are provided, system-generated, sensible
		//to the worm-set being generated and gives calculations options to generate worm-set
		//through secondary calculations

		public void chg_calc( int item_chg ) {
			// TempGivenWhole holds the given whole depth for the whole call and is written back
			// into d[12], d2[12] and WholeDepth near the end, so it is seeded from
			// SubWholeDepthGiven only while it is still zero.
			if ( TempGivenWhole == 0 ) {
				TempGivenWhole = SubWholeDepthGiven;
			}
			// For custom depth (dep_sys 5) the addendum, dedendum, whole depth and CTT are saved
			// into the tempCustom fields here and restored at the end of the call, after the
			// standard rebuilding in between.
			if ( dep_sys == 5 ) {
				//Custom Depth input (all or part) sets up system-generated sensible
				Dedendum = tempWholeDepth - Addendum;
				tempCustomWholeDepth = tempWholeDepth;
				WholeDepth = tempCustomWholeDepth;
				tempCustomAddendum = Addendum;
				tempCustomDedendum = Dedendum;
				tempCustomCTT = CTT;
				// Only a custom depth entry (dep_sysEntry 5) keeps its own copy of the CTT entry.
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = CTTentry;
				}
				// NoChangeThroatStd holds the last stored standard throat at this point; it is
				// recomputed further down in this call.
				r[11] = NoChangeThroatStd;
				r[35] = Addendum;
				r[26] = r[35];
				// The dedendum computed from tempWholeDepth has already been saved in
				// tempCustomDedendum, and is now replaced by the standard slot r[36], so
				// WholeDepth becomes Addendum plus r[36].
				Dedendum = r[36];
				r[27] = r[36];
				WholeDepth = Addendum + Dedendum;
				r[12] = WholeDepth;
			}
			// Custom depth takes its working whole depth from r2[12], which is set from
			// r[12] in the worm pitch diameter branch.
			if ( dep_sys == 5 ) {
				WholeDepth = r2[12];
				tempWholeDepthTwo = r2[12];
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			//item_chg this relates to a fundamental math set and related input methods as follows
			switch ( item_chg ) {
			// Both a center distance edit (18) and a CTT edit (20) refresh the center distance
			// entry before anything else runs.
			case 18:
			case 20:
				//Center Distance entry input method
				if ( r1[18] > 0.0 ) {
					d[18] = r1[18];
				}
				if ( d[18] > 0.0 ) {
					tempCenterDistanceRecovery = d[18];
				} else {
					d[18] = tempCenterDistanceRecovery;
				}
				StandardCenterDistance = d[18];
				UserEntryCenterDistance = d[18];
				UserStandardCenterDistance = d[18];
				break;
			}
			//'entered' variable equality relates to 'Advanced Depth' data entry input methods
			//When a center distance is entered, the following section keeps the entered
			//and the standard center distance available for the calculations below
			//Keeping it simple, there are two major starting points in a equations which have a
			//direction:
			//1.	Worm Pitch Diameter
			//2.	Center Distance
			if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" ) {
				// With S the center distance fields come from d2[18], and the previous user entry
				// moves into tempCenterDistanceRecovery; d[18] itself is not touched here.
				if ( entered == "S" || entered == "s" ) {
					//Center Distance User Entry recover section
					tempCenterDistanceRecovery = UserEntryCenterDistance;
					tempCenterDistance = d2[18];
					UserEntryCenterDistance = d2[18];
					StandardCenterDistance = d2[18];
					AGMAStandardCenterDistance = d2[18];
				} else if ( UserStandardCenterDistance > 0.0 ) {
					// With O, the user entry wins when a user standard center distance is on
					// record; otherwise the working d[18] becomes the user entry.
					d[18] = UserEntryCenterDistance;
					tempCenterDistance = UserEntryCenterDistance;
					StandardCenterDistance = UserEntryCenterDistance;
					AGMAStandardCenterDistance = UserStandardCenterDistance;
				} else {
					UserEntryCenterDistance = d[18];
					tempCenterDistance = d[18];
					StandardCenterDistance = d[18];
					AGMAStandardCenterDistance = d[18];
				}
				// d2[18] ends matching d[18] on every path through this block.
				d2[18] = d[18];
			}
			// This tests the field Item_chg, which is only set from the item_chg argument further
			// down, so it still holds its value from before this call. A pitch diameter entry then
			// goes from r1[16] into all the pitch diameter fields before CenterDistance runs.
			if ( Item_chg == 16 || Item_chg == 20 ) {
				d[16] = r1[16];
				UserStandardPitchDiameter = r1[16];
				StandardPitchDiameter = r1[16];
				AGMAStandardPitchDiameter = r1[16];
				CenterDistance();
			}
			// Mixes the argument (18) and the field (20). The entered center distance is pushed
			// through the center distance fields and CenterDistance runs again.
			if ( item_chg == 18 || Item_chg == 20 ) {
				UserEntryCenterDistance = d[18];
				tempCenterDistance = UserEntryCenterDistance;
				AGMAStandardCenterDistance = tempCenterDistance;
				CenterDistance();
			}
			// A given CTT of zero or less falls back to the working CTT, so the copies below take
			// the working value instead.
			if ( r1[20] <= 0 ) {
				r1[20] = d[20];
			}
			// dep_sys 3 and 4 copy the given CTT into the entry fields and both working columns,
			// and dep_sys 3 also records it as tempFullFilletCTT. dep_sys 2 passes the outer test
			// but matches neither inner branch, so it changes nothing here.
			if ( dep_sys == 3 || dep_sys == 2 || dep_sys == 4 ) {
				if ( dep_sys == 3 ) {
					tempFullFilletCTT = r1[20];
					tempCTTentry = r1[20];
					CTTentry = r1[20];
					d[20] = r1[20];
					d2[20] = r1[20];
				} else if ( dep_sys == 4 ) {
					CTTentry = r1[20];
					tempCTTentry = r1[20];
					d[20] = r1[20];
					d2[20] = r1[20];
				}
			}
			// With dep_sysEntry 0 the given throat r1[11] becomes constThroatEntry, the value the
			// checks below pull the throat fields back to.
			if ( dep_sysEntry == 0 ) {
				constThroatEntry = r1[11];
				ThroatDiameter = r1[11];
				NoChangeThroatDiameter = r1[11];
				d[11] = r1[11];
			}
			// The standard throat is d[9] plus 2/d[2] (1.6/d[2] for dep_sys 4), times 25.4 for the
			// added part in metric. Example: d[2] 10 and d[9] 4.0 give r[11] 4.2, or 4.16 for
			// dep_sys 4.
			if ( dep_sys != 4 ) {
				r[11] = 1 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
				NoChangeThroatStd = r[11];
			}
			if ( dep_sys == 4 ) {
				r[11] = 0.8 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
				NoChangeThroatStd = r[11];
				r3[11] = r[11];
			}
			// Both throat fields are pulled back to constThroatEntry, so the entered throat is not
			// replaced by the standard just computed.
			if ( NoChangeThroatDiameter != constThroatEntry ) {
				NoChangeThroatDiameter = constThroatEntry;
			}
			if ( ThroatDiameter != constThroatEntry ) {
				ThroatDiameter = constThroatEntry;
			}
			if ( ThroatDiameter != constThroatEntry ) {
				ThroatRetentionary = constThroatEntry;
			}
			// The field Item_chg takes the edited slot here, and later tests on Item_chg see this
			// value. item_chg itself can later be rewritten to 1 for items 9 and 13.
			Item_chg = item_chg;
			CTTRetentionary = d[20];
			ChangeDepthThroat = r[11];
			ThroatDiameter = d[11];
			d2[11] = d[11];
			d2[20] = d[20];
			boolClearGearScreen = false;
			// The given MOW and wire slots take the working values unless that slot is the one
			// being edited, so an edit to 21 or 22 keeps its new entry.
			if ( item_chg != 21 ) {
				r1[21] = d[21];
			}
			if ( item_chg != 22 ) {
				r1[22] = d[22];
			}
			// d[43], d[24] and d[25] mirror the given CTT, MOW and wire. The same three copies are
			// made again after the per-item switch, because the branches change r1.
			d[43] = r1[20];
			d[24] = r1[21];
			d[25] = r1[22];
			cd[11] = r[11];
			// A positive d2 throat is kept in step with d[11]; a zero or negative one is left
			// alone.
			if ( d2[11] > 0.0 ) {
				d2[11] = d[11];
			}
			// fine is 0.002 inch, which is the same length as 0.0508 mm (0.002 x 25.4).
			if ( metric ) {
				fine = 0.0508;
			} else {
				fine = 0.002;
			}
			// The edited entry is copied from the given column into the working column before the
			// per-item branches run, so each branch sees the new value in d as well as in
			// r1.
			d[item_chg] = r1[item_chg];
			// Each case handles one edited slot: 11 throat, 12 whole depth, 16 worm pitch
			// diameter, 18 center distance, 20 CTT, 21 MOW and 22 wire. Any other slot goes
			// straight to the pitch math below.
			switch ( item_chg ) {
			case 11:
				//Throat Diameter data change
				d[11] = r1[11];
				// The standard throat is rebuilt with the same formula as above before the entered
				// throat is compared against it.
				ThroatDiameter = r1[11];
				if ( dep_sys != 4 ) {
					r[11] = 1 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
					NoChangeThroatStd = r[11];
				}
				if ( dep_sys == 4 ) {
					r[11] = 0.8 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
					NoChangeThroatStd = r[11];
					r3[11] = r[11];
				}
				d[11] = r1[11];
				d2[11] = d[11];
				ThroatDiameter = d[11];
				ChangeDepthThroat = d[11];
				customThroatDiameter = d[11];
				NoChangeThroatDiameter = d[11];
				ThroatConvert = d[11];
				cd[11] = d[11];
				d2[43] = r1[11];
				ThroatRetentionary = d[11];
				constThroatEntry = r1[11];
				// An entry at or below the standard gives NonStdCD as r[11] less SumDiffInAxialTT.
				// When the entry equals the standard and the given CTT matches the standard to
				// five decimals, the third column takes the standard throat unchanged.
				if ( r1[11] <= r[11] ) {
					NonStdCD = r[11] - SumDiffInAxialTT;
					thirdcolThroatDiameter = r2[11];
					// Rounding to five decimals makes CTT values such as 0.1570796 and 0.1570801
					// count as equal, since both round to 0.15708.
					if ( r1[11] == NoChangeThroatStd && ( Math.Round( r1[20], 5 ) == Math.Round( r[20], 5 ) ) ) {
						r2[11] = r[11];
						NonStdCD = r[11];
						tempDisplayNonStdCD = r[11];
						thirdcolThroatDiameter = r[11];
						NoChangeThirdColThroat = r[11];
						r3[43] = r[11];
					}
				} else if ( r1[11] == NoChangeThroatStd && ( Math.Round( r1[20], 5 ) <= Math.Round( r[20], 5 ) ) ) {
					NonStdCD = r[11] - SumDiffInAxialTT;
					thirdcolThroatDiameter = r2[11];
					tempDisplayNonStdCD = r2[11];
					NoChangeThirdColThroat = r2[11];
				}
				// Whichever branch ran, the entered throat is written back to every throat holder.
				// This includes ChangeConstantThroatReset, which later steps use to restore the
				// throat.
				r1[11] = d[11];
				constThroatEntry = d[11];
				changeDepthConstantThroat = d[11];
				RefreshThroatDiameterVariable = d[11];
				thirdcolThroatDiameter = d[11];
				ChangeConstantThroatReset = d[11];
				break;
			case 12:
				// A whole depth edit only copies the given value to the working, side and display
				// holders. The depth system switch below can still rewrite d[12], and it is reset
				// from TempGivenWhole at the end.
				d[12] = r1[12];
				d2[12] = d[12];
				ChangeDepthWholeDepth = d[12];
				DisplayResultsWhole = d[12];
				FirstEntryWholeDepth = d[12];
				cd[12] = d[12];
				break;
			case 16:
				//Worm Pitch Diameter data change
				if ( !initialDataEntry && ChangeConstantThroatReset > 0 ) {
					// After the first data entry, a stored constant throat overrides the throat
					// slots, so a pitch diameter change does not move the entered throat.
					NoChangeThroatDiameter = ChangeConstantThroatReset;
					d[11] = ChangeConstantThroatReset;
					d2[11] = ChangeConstantThroatReset;
					r1[11] = ChangeConstantThroatReset;
					ThroatDiameter = ChangeConstantThroatReset;
					ThroatRetentionary = ChangeConstantThroatReset;
					constThroatEntry = ChangeConstantThroatReset;
				}
				// dep_sysEntry 0 then overrides that with the given throat r1[11].
				if ( dep_sysEntry == 0 ) {
					constThroatEntry = r1[11];
					ThroatDiameter = r1[11];
					NoChangeThroatDiameter = r1[11];
					d[11] = r1[11];
				}
				// An unset CTT entry takes the given CTT.
				if ( CTTentry == 0 ) {
					CTTentry = r1[20];
				}
				DiffInAxialTT();
				RefreshThroatDiameter();
				MinorDiameterSecondScreen();
				comparePDworm = d[11];
				// compareCD is half the sum of the worm and gear pitch diameters; for example,
				// (1.0 + 4.0) / 2 = 2.5.
				compareCD = ( d[16] + d[9] ) / 2;
				// r[5] is pi over d[4], and r[6] is 25.4 over r[5]. Example: d[4] 0.3 gives r[5]
				// about 10.472 and r[6] about 2.4255.
				r[5] = Math.PI / d[4];
				r[6] = 25.4 / r[5];
				break;
			case 18:
				//Center Distance data change
				item_chg = 18;
				// The argument and the field are both pinned to 18. CenterDistanceRetainingRR
				// keeps the standard center distance r[18] as it stood on entry.
				Item_chg = 18;
				compareCD = ( d[16] + d[9] ) / 2;
				CenterDistanceRetainingRR = r[18];
				// This is the same constant throat restore as in the pitch diameter branch.
				if ( !initialDataEntry && ChangeConstantThroatReset > 0.0 ) {
					NoChangeThroatDiameter = ChangeConstantThroatReset;
					d[11] = ChangeConstantThroatReset;
					d2[11] = ChangeConstantThroatReset;
					r1[11] = ChangeConstantThroatReset;
					ThroatDiameter = ChangeConstantThroatReset;
					ThroatRetentionary = ChangeConstantThroatReset;
					constThroatEntry = ChangeConstantThroatReset;
				}
				break;
			// For dep_sys 3 and 4 the given CTT is replaced by tempCTTentry, and the standard MOW
			// is saved in tempMOBstd, which goes back into r[21] near the end of this branch.
			case 20:
				//Fundamental CTT (Circular Tooth Thickness) change section
				//CTT is a linear thickness measurement along the worm pitch
				//length which is a linear length and is varied according to the
				//spur gear mating it for purposes of backlash.
				if ( dep_sys == 3 || dep_sys == 4 ) {
					//The receptical for a worm CTT and MOW change
					//tempCTTentry saves the CTT with the change and loads CTTentry
					r1[20] = tempCTTentry;
					convertFilletd20 = r1[20];
					d[20] = r1[20];
					convertFilletr21 = r[21];
					tempMOBstd = r[21];
				}
				d[22] = r1[22];
				r[22] = r1[22];
				// The wire size is held in tempBallLatch for the whole CTT branch and restored to
				// d, standard and d2 near the end of the branch, because the steps in
				// between reassign d[22].
				double tempBallLatch = d[22];
				// The standard throat is rebuilt first, because the CTT comparisons below measure
				// NonStdCD from r[11].
				if ( dep_sys != 4 ) {
					r[11] = 1 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
					NoChangeThroatStd = r[11];
				}
				if ( dep_sys == 4 ) {
					r[11] = 0.8 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
					NoChangeThroatStd = r[11];
					r3[11] = r[11];
				}
				ThroatDiameter = r1[11];
				d2[11] = r1[11];
				// A zero NoChangeThroatDiameter takes the given throat, since the branch ends by
				// writing NoChangeThroatDiameter back into d[11] and r1[11].
				if ( NoChangeThroatDiameter == 0 ) {
					NoChangeThroatDiameter = ThroatDiameter;
				}
				if ( dep_sys == 3 ) {
					r1[20] = tempCTTentry;
				}
				d[20] = r1[20];
				d2[20] = d[20];
				d2[22] = d[22];
				d2[11] = d[11];
				r3[11] = r[11];
				d[12] = r1[12];
				// d[1] is pi over d[2], times 25.4 in metric; d[2] 10 gives 0.31416.
				d[1] = Math.PI / d[2];
				if ( metric ) {
					d[1] = Math.PI / d[2] * 25.4;
				}
				// d[7] is the arccos of d[10]/d[4], and d[8] is the rounded product of d[15] and
				// d[19]: 2 and 20 give 40. d[14] is the arctangent of d[13]/(pi x d[16]). Both
				// d[8] and d[14] feed circ2mow below.
				d[7] = GearMath.arccos( d[10] / d[4] );
				d[8] = Math.Round( d[15] * d[19], 0 );
				d[14] = GearMath.arctand( d[13] / Math.PI / d[16] );
				if ( !Metric ) {
					// The wire values computed from the normal DP are replaced by the standard
					// wire two lines later, so after this block d, d2 and given all hold
					// r[22].
					d[22] = 1.728 / d[5];
					r1[22] = 1.728 / d[5];
					d[22] = r[22];
					d2[22] = d[22];
					r1[22] = r[22];
				}
				if ( Metric ) {
					d[22] = 1.728 / d[5] * 25.4;
					r1[22] = 1.728 / d[5] * 25.4;
					d[22] = r[22];
					d2[22] = d[22];
					r1[22] = r[22];
				}
				// SubMath runs before circ2mow here; the working and standard MOW below both take
				// d[31] as an argument.
				SubMath();
				//MOW can only be calculated from this mathset
				d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], r1[20], r1[22], d[14] );
				// The working and given MOW use the given CTT and wire, while the standard MOW
				// uses the r column values with the same d[31] argument.
				r1[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], r1[20], r1[22], d[14] );
				tempMOWShaper = d[21];
				d2[21] = d[21];
				r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8],
					r[20], r[22], r[14] );
				d[24] = r1[21];
				d[43] = d[20];
				// A given CTT at or below the standard sets PositiveCTT. A thicker one clears the
				// flag and copies the given CTT into d and d2.
				if ( r1[20] <= r[20] ) {
					if ( dep_sys != 4 ) {
						r[11] = 1 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
						NoChangeThroatStd = r[11];
					}
					if ( dep_sys == 4 ) {
						r[11] = 0.8 / d[2] * 2 * ( metric ? 25.4 : 1 ) + d[9];
						NoChangeThroatStd = r[11];
						r3[11] = r[11];
					}
					r[11] = NoChangeThroatStd;
					NonStdCD = r[11] - SumDiffInAxialTT;
					// With dep_sys 4 and no axial difference, NonStdCD is the plain standard
					// throat.
					if ( SumDiffInAxialTT == 0 && dep_sys == 4 ) {
						NonStdCD = NoChangeThroatStd;
					}
					r3[11] = NonStdCD;
					thirdcolThroatDiameter = NonStdCD;
					PositiveCTT = true;
					EqualCTT = false;
					d[11] = ThroatDiameter;
				} else {
					d[20] = r1[20];
					d2[20] = r1[20];
					EqualCTT = false;
					PositiveCTT = false;
				}
				// Under every depth system except 3, the d2 CTT becomes the entry, the working CTT
				// and the given CTT.
				if ( dep_sys != 3 ) {
					CTTentry = d2[20];
					d[20] = d2[20];
					r1[20] = d2[20];
				}
				CTT = r[20];
				d2[22] = d[22];
				// A throat from a depth change is offset by SumDiffInAxialTT only when the CTT
				// entry is not above CTT and the working CTT differs from the standard at five
				// decimals.
				if ( ( ChangeDepthThroat > 0 && CTTentry <= CTT ) && Math.Round( d[20], 5 ) != Math.Round( r[20], 5 ) ) {
					r2[11] = ChangeDepthThroat - SumDiffInAxialTT;
					NonStdCD = r2[11];
					r3[11] = NonStdCD;
				}
				// The three rounded comparisons cover every ordered pair. The final else, which
				// zeroes the non-standard values, therefore runs only when a compared value is
				// NaN.
				if ( Math.Round( d[20], 5 ) == Math.Round( r[20], 5 ) ) {
					//When CTT is at the standard and where change is made
					r[11] = NoChangeThroatStd;
					r2[11] = r[11] - SumDiffInAxialTT;
					NonStdCD = r2[11];
					r3[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else if ( Math.Round( d[20], 5 ) >= Math.Round( r[20], 5 ) ) {
					//When CTT is transcendent upon standard and where change is made
					r2[11] = r[11] - SumDiffInAxialTT;
					NonStdCD = r2[11];
					r3[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else if ( Math.Round( d[20], 5 ) <= Math.Round( r[20], 5 ) ) {
					//When CTT is less-than standard and where change is made
					r2[11] = r[11] - SumDiffInAxialTT;
					NonStdCD = r2[11];
					r3[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else {
					NonStdCD = 0.0;
					r2[11] = 0.0;
					r3[11] = 0.0;
					CDThroatGear = 0.0;
					PositiveCTT = false;
					EqualCTT = true;
					cd[11] = 0.0;
					thirdcolThroatDiameter = 0.0;
					DisplayResultsThroat = 0.0;
				}
				// After the initial entry, dep_sys 3 records the CTT and MOW for later fillet
				// recalls.
				if ( dep_sys == 3 && !initialDataEntry ) {
					//Recall on CTT entries based upon fillet changes
					combotempFullFilletCTT = d[20];
					combotempFullFilletMOB = d[21];
				}
				boolCTTentry = true;
				tempDisplayNonStdCD = NonStdCD;
				if ( dep_sys == 3 ) {
					NonStdCDFillet = NonStdCD;
					tempDisplayNonStdCD = NonStdCD;
					tempDisplayNonStdCDRefresh = NonStdCD;
					if ( Metric ) {
						MetricNonStdCD = NonStdCD;
					}
				}
				// The branch ends by writing the final CTT and whole depth back to the given
				// column and restoring the throat from NoChangeThroatDiameter.
				r1[20] = d[20];
				d2[30] = d[20];
				r1[12] = d[12];
				ThroatDiameter = NoChangeThroatDiameter;
				d[11] = NoChangeThroatDiameter;
				r1[11] = d[11];
				d[22] = tempBallLatch;
				r[22] = tempBallLatch;
				d2[22] = tempBallLatch;
				if ( dep_sys == 3 ) {
					convertFilletd20 = d[20];
				}
				if ( dep_sys == 3 ) {
					convertFilletd21 = d[21];
				}
				// For dep_sys 3 and 4, tempCTTentry and tempMOBstd are put back last. The entry
				// CTT and standard MOW then leave this branch as they were set at its start.
				if ( dep_sys == 3 || dep_sys == 4 ) {
					//The receptical for a worm CTT and MOW change
					//tempCTTentry saves the CTT with the change and loads CTTentry
					r1[20] = tempCTTentry;
					convertFilletd20 = r1[20];
					d[20] = r1[20];
					r[21] = tempMOBstd;
					r3[21] = tempMOBstd;
					CTTentry = d[20];
				}
				UserDataEntryCTTentry = r1[20];
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = UserDataEntryCTTentry;
				}
				break;
			// Under custom depth only the standard MOW is saved. dep_sys 3 and 4 also reload the
			// CTT entry from tempCTTentry, as the CTT branch does.
			case 21:
				//Worm MOW (Measurement Over Wires) change
				if ( dep_sys == 5 ) {
					tempMOBstd = r[21];
				}
				if ( dep_sys == 3 || dep_sys == 4 ) {
					r1[20] = tempCTTentry;
					convertFilletd20 = r1[20];
					d[20] = r1[20];
					convertFilletr21 = r[21];
					tempMOBstd = r[21];
				}
				d[1] = Math.PI / d[2];
				if ( metric ) {
					d[1] = Math.PI / d[2] * 25.4;
				}
				d[7] = GearMath.arccos( d[10] / d[4] );
				d[8] = Math.Round( d[15] * d[19], 0 );
				d[14] = GearMath.arctand( d[13] / Math.PI / d[16] );
				// The wire is reset to the standard r[22] in all three columns before the CTT is
				// solved from the given MOW.
				r1[22] = r[22];
				d[22] = r[22];
				d2[22] = d[22];
				SubMath();
				//CTT can only be calculated from this mathset
				if ( d[20] > 0 ) {
					// With a positive working CTT, mow2circ gets d[31] as its second argument and
					// the result fills every CTT holder. Otherwise only the given CTT is solved,
					// with d[7] as the second argument.
					d[20] = ExternalHelicalMath.mow2circ( d[1], d[31], d[8], r1[21], r1[22], d[14] );
					d2[20] = d[20];
					d[43] = d[20];
					r1[20] = d[20];
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = d[20];
					}
				} else {
					r1[20] = ExternalHelicalMath.mow2circ( d[1], d[7], d[8], r1[21], r1[22], d[14] );
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = r1[20];
					}
				}
				// When MOW and wire both equal the standard and d[43] is still zero, the standard
				// CTT is taken as it is.
				if ( d[21] == r[21] && d[22] == r[22] && d[43] == 0 ) {
					d[20] = r[20];
					d2[20] = d[20];
					r1[20] = d[20];
					d[43] = d[20];
				}
				// A negative working CTT is solved again with d[7] as the second argument.
				if ( d[20] < 0 ) {
					d[20] = ExternalHelicalMath.mow2circ( d[1], d[7], d[8], r1[21], r1[22], d[14] );
					d2[20] = d[20];
					// With TeethCalc the CTT is reset to half pitch and d[12] to 0.6866 times
					// pitch. The gear pitch diameter becomes twice the center distance less the
					// worm pitch diameter: d[18] 2.5 and d[16] 1.0 give d[9] 4.0.
					if ( TeethCalc ) {
						r[20] = d[20];
						r[21] = d[21];
						d[24] = d[21];
						d[9] = ( d[18] - ( d[16] / 2 ) ) * 2;
						r[9] = ( r[18] - ( r[16] / 2 ) ) * 2;
						d[8] = Math.Round( d[15] * d[19], 0 );
						r[8] = d[8];
						d[20] = d[1] / 2;
						r[20] = r[1] / 2;
						d[43] = d[20];
						d[12] = d[1] * 0.6866;
						r[12] = r[1] * 0.6866;
						d[19] = d[8] / d[15];
						r[19] = r[8] / r[15];
					}
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = d[20];
					}
				}
				if ( dep_sys == 3 || dep_sys == 4 ) {
					convertFilletd20 = d[20];
					r1[20] = d[20];
					CTTentry = d[20];
				}
				if ( dep_sys == 3 || dep_sys == 4 ) {
					convertFilletd21 = d[21];
					r1[21] = d[21];
				}
				d[43] = r1[20];
				CTTentry = d[20];
				d2[30] = d[20];
				d[30] = d[20];
				r3[20] = r[20];
				r3[21] = r[21];
				// For dep_sys 3, 4 and 5, tempCTTentry and tempMOBstd are restored last, so the
				// CTT entry leaves this branch with the value mow2circ produced earlier.
				if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
					r1[20] = tempCTTentry;
					convertFilletd20 = r1[20];
					d[20] = r1[20];
					r[21] = tempMOBstd;
					r3[21] = tempMOBstd;
				}
				if ( dep_sysEntry == 5 ) {
					UserDataEntryCTTentry = CTTentry;
					tempCustomCTTentry = UserDataEntryCTTentry;
				}
				break;
			//Ball or Measurment Wire Value
			case 22:
				//This section is where the ball math takes place
				boolWireSize = true;
				// r3[20] and r3[25] keep the standard CTT while the wire math works at half pitch.
				// r[20] is put back from r3[20] once the MOW is found.
				r3[20] = r[20];
				r3[25] = r[20];
				d2[18] = d[18];
				d[20] = r1[20];
				d2[20] = d[20];
				// The entered CTT is saved in d[41] before the wire math replaces d[20]
				// with half pitch. It is restored after the MOW calculation.
				d[41] = r1[20];
				d[21] = r1[21];
				d[22] = r1[22];
				d2[22] = d[22];
				BallStandard = d[22];
				// For S and O entries the center distance comes from tempCenterDistance.
				if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" ) {
					d[18] = tempCenterDistance;
				}
				if ( dep_sys == 4 ) {
					tempCTTentry = d[20];
					tempCTT = r[20];
				}
				r[22] = d[22];
				d[1] = Math.PI / d[2];
				if ( metric ) {
					d[1] = Math.PI / d[2] * 25.4;
				}
				d[7] = GearMath.arccos( d[10] / d[4] );
				d[8] = Math.Round( d[15] * d[19], 0 );
				d[14] = GearMath.arctand( d[13] / Math.PI / d[16] );
				d[5] = r[5];
				r1[5] = r[5];
				// A missing CTT or MOW takes the standard pair before SubMath runs.
				if ( d[20] == 0 || d[21] == 0 ) {
					d[20] = r[20];
					d[21] = r[21];
				}
				SubMath();
				// The working MOW is found at half pitch rather than at the entered CTT; d[1]
				// 0.31416 gives d[20] 0.15708. When half pitch differs from the standard CTT, the
				// given CTT is noted in d[26].
				d[20] = d[1] / 2;
				if ( d[20] != r[20] ) {
					d[26] = r1[20];
				}
				d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d[20], r1[22], d[14] );
				d2[21] = d[21];
				d[20] = d[1] / 2;
				SubMath();
				r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], d[20], r[22], r[14] );
				// When a standard CTT was saved in r3[25], the standard MOW is computed again from
				// it, replacing the half pitch result.
				if ( r3[25] > 0 ) {
					SubMath();
					r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r3[25], r[22], r[14] );
				}
				d[24] = r1[21];
				d[20] = d[41];
				r1[20] = d[41];
				d[20] = d[41];
				d2[30] = d[20];
				r1[20] = d[41];
				d[22] = d2[22];
				r[20] = r3[20];
				CDBallDiameter = d[22];
				// For dep_sys 4, the CTT entry and standard saved before the wire math are
				// restored into every CTT holder.
				if ( dep_sys == 4 ) {
					d[20] = tempCTTentry;
					CTTentry = tempCTTentry;
					d2[20] = tempCTTentry;
					d[30] = tempCTTentry;
					r1[20] = tempCTTentry;
					d[46] = tempCTTentry;
					AGMACTTentry = tempCTTentry;
					r[20] = tempCTT;
					r3[20] = tempCTT;
					AGMActt = tempCTT;
					CTT = tempCTT;
				}
				CTTentry = d[20];
				break;
			}
			d[43] = r1[20];
			d[24] = r1[21];
			d[25] = r1[22];
			//Start of the second set of worm math
			//Consideration is given here to lead and helix angle as well as pitch, module dp and lead
			//as separate starting points
			if ( item_chg == 9 ) {
				//Pitch from the gear pitch diameter
				d[1] = d[9] * Math.PI / d[8];
				r[1] = d[9] * Math.PI / d[8];
				// From d[9] 4.0 and d[8] 40 the pitch is 0.31416. The item then continues as a
				// pitch edit (1).
				item_chg = 1;
			}
			// Item 13 takes pitch as lead over starts, 0.62832 / 2 = 0.31416, and likewise
			// continues as item 1.
			if ( item_chg == 13 ) {
				//Lead user-input sensitivity
				d[1] = d[13] / d[15];
				r[1] = d[1];
				item_chg = 1;
			}
			// Item 14 solves the worm pitch diameter from lead and helix angle: a lead of 0.31416
			// with a tangent of 0.1 gives d[16] 1.0.
			if ( item_chg == 14 ) {
				//Helix Angle user-input sensitivity
				d[16] = d[13] / GearMath.Tangent( d[14] ) / Math.PI;
				r[16] = d[16];
			}
			// d[1] 0.31416 gives d[2] 10 and d[3] 2.54. In metric, d[1] 7.854 gives d[2] 10.16 and
			// d[3] 2.5.
			if ( item_chg == 1 ) {
				//Pitch user-input sensitivity
				d[2] = Math.PI / d[1];
				if ( metric ) {
					d[2] = d[2] * 25.4;
				}
				d[3] = 25.4 / d[2];
				if ( metric ) {
					d[3] = d[1] / Math.PI;
				}
			}
			if ( item_chg == 2 ) {
				//User-input Module (dp) sensitivity
				d[1] = Math.PI / d[2];
				if ( metric ) {
					d[1] = d[1] * 25.4;
				}
				d[3] = 25.4 / d[2];
				// When the pitch diameter or center distance is off standard, the shaper angle
				// r2[7] is recomputed. Otherwise the shaper slots r2[1] to r2[22] are cleared.
				if ( d[16] != r[16] || d[18] != r[18] ) {
					r2[7] = GearMath.arccos( d[10] / r2[4] );
				} else {
					for ( int i = 1; i < 23; i++ ) {
						r2[i] = 0.0;
					}
				}
				d2[7] = r2[7];
			}
			// Item 3 reverses the item 1 relations: d[3] 2.54 gives d[1] 0.31416 and d[2] 10.
			if ( item_chg == 3 ) {
				//Pitch (p) user-input section
				d[1] = Math.PI * d[3] / 25.4;
				if ( metric ) {
					d[1] = Math.PI * d[3];
				}
				d[2] = 25.4 / d[3];
			}
			// The first three standard slots always follow the working ones.
			for ( int i = 1; i <= 3; i++ ) {
				r[i] = d[i];
			}
			//Below are the main equations with change promulgation
			if ( item_chg < 4 ) {
				// Runs for items 1 to 3, for 9 and 13 after their rewrite to 1, and for any value
				// below 1. With d[8] 40 and d[1] 0.31416: r[11] = 42 x 0.1 = 4.2, d[9] = 4.0 and
				// r[12] = 0.2157.
				r[13] = d[1] * d[15];
				d[13] = r[13];
				r[11] = ( d[8] + 2 ) * d[1] / Math.PI;
				r[12] = 0.6866 * d[1];
				d[9] = d[8] * d[1] / Math.PI;
				r[9] = d[9];
				d2[9] = d[9];
				r[14] = GearMath.arctand( d[13] / Math.PI / d[16] );
				r[14] = d[14];
				d2[14] = d[14];
			}
			if ( item_chg == 16 ) {
				//Worm Pitch Diameter data change
				if ( dep_sysEntry == 0 ) {
					constThroatEntry = r1[11];
					ThroatDiameter = r1[11];
					NoChangeThroatDiameter = r1[11];
					d[11] = r1[11];
				}
				// The throat and whole depth are held in locals, because SubMath and the standard
				// rebuild below can change d[11] and d[12]. They are restored after the
				// center distance checks.
				double TATtransfer1 = d[11];
				double TDtransfer1 = d[12];
				// d2 keeps the standard center distance and the new pitch diameter for the
				// comparisons below.
				d2[18] = r[18];
				d2[16] = d[16];
				// The pitch diameter matches the saved shaper value, so the offset state is
				// dropped: r2 is cleared and the standard center distance is rebuilt from
				// the pitch diameters.
				if ( d[16] == Math.Round( r2[16], 5 ) ) {
					// The outside diameter is the pitch diameter plus 2/d[2], times 25.4 in
					// metric: 1.0 + 0.2 = 1.2.
					d[17] = 2 / d[2] + d[16];
					if ( Metric ) {
						d[17] = 2 / d[2] * 25.4 + d[16];
					}
					d2[17] = d[17];
					r[17] = 2 / r[2] + r[16];
					for ( int i = 1; i < 23; i++ ) {
						r2[i] = 0.0;
					}
					r[16] = d[16];
					r[18] = ( r[16] + r[9] ) / 2;
					SubMath();
					r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r[20], r[22], r[14] );
					r3[21] = r[21];
					r[14] = GearMath.arctand( r[13] / Math.PI / r[16] );
					r3[14] = r[14];
					if ( dep_sys == 5 ) {
						r[12] = Addendum + Dedendum;
					}
					OperatingMessaging = false;
				} else if ( d[16] != r[16] || r2[16] > 0.0 ) {
					// When the pitch diameter is off standard or a shaper pitch diameter exists,
					// r2[4] comes from the cosine of r[14] times d[1] and r2[7] from it.
					// OperatingMessaging then marks the off-standard state.
					if ( dep_sysEntry == 0 ) {
						constThroatEntry = r1[11];
						ThroatDiameter = r1[11];
						NoChangeThroatDiameter = r1[11];
						d[11] = r1[11];
					}
					if ( Metric == false ) {
						r2[4] = GearMath.Cosine( r[14] ) * d[1];
					} else {
						r2[4] = GearMath.Cosine( r[14] ) * d[1] * 25.4;
					}
					d2[16] = r[16];
					d2[22] = d[22];
					d2[14] = d[14];
					d[22] = d2[22];
					d[17] = 2 / d[2] + d[16];
					if ( Metric ) {
						d[17] = 2 / d[2] * 25.4 + d[16];
					}
					d2[17] = d[17];
					r[17] = 2 / r[2] + r[16];
					if ( Metric ) {
						r[17] = 2 / r[2] * 25.4 + r[16];
					}
					r2[16] = d2[16];
					if ( r2[18] > 0 ) {
						d2[18] = r2[18];
					}
					r[18] = d[18];
					r2[7] = GearMath.arccos( d[10] / r2[4] );
					SubMath();
					r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r[20], r[22], r[14] );
					CenterDistanceRetaining = r2[18];
					r3[18] = d[18];
					NormalPA = r2[7];
					OperatingMessaging = true;
					boolMathErrorCorr = true;
				}
				// A pitch diameter at the standard clears CenterDistanceRetaining and rebuilds the
				// standard outside diameter and center distance. r[17] copies d[17] only when d[2]
				// also matches.
				if ( d[16] == Math.Round( r[16], 5 ) ) {
					if ( d[2] == r[2] ) {
						d[17] = 2 / d[2] + d[16];
						if ( Metric ) {
							d[17] = 2 / d[2] * 25.4 + d[16];
						}
						r[17] = d[17];
						d2[17] = d[17];
						r[18] = ( r[16] + r[9] ) / 2;
					} else {
						d[17] = 2 / d[2] + d[16];
						if ( Metric ) {
							d[17] = 2 / d[2] * 25.4 + d[16];
						}
						r[17] = 2 / r[2] + r[16];
						if ( Metric ) {
							r[17] = 2 / r[2] * 25.4 + r[16];
						}
						d2[17] = d[17];
						r[18] = ( r[16] + r[9] ) / 2;
						d2[18] = r2[18];
					}
					CenterDistanceRetaining = 0.0;
					OperatingMessaging = false;
				}
				// An entered center distance equal to the shaper one becomes the standard. A pitch
				// diameter other than the shaper one makes the entered center distance the
				// standard.
				if ( d[18] == r2[18] && d[18] != r[18] ) {
					r[18] = r2[18];
				}
				if ( d[16] != r2[16] && r2[16] > 0.0 ) {
					r[18] = d[18];
				}
				d[11] = TATtransfer1;
				d[12] = TDtransfer1;
				// The extra MOW and gear diameter refresh runs only when r2[1], r2[2] and r2[3]
				// are all negative.
				if ( d[18] != r2[18] || CenterDistanceRetaining > 0 ) {
					if ( r2[1] < 0.0 && r2[2] < 0.0 && r2[3] < 0.0 ) {
						SubMath();
						d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d[20], d[22], d[14] );
						r[9] = r[8] * r[1] / Math.PI;
						r3[9] = r[9];
						r[10] = r[4] * GearMath.Cosine( r[7] );
						r3[10] = r[10];
					}
				}
				// d[5] is d[2] over the cosine of d[14]; 10 over a cosine of 0.995 gives about
				// 10.05.
				if ( d[16] == r[16] ) {
					d[5] = d[2] / GearMath.Cosine( d[14] );
					r[5] = r[2] / GearMath.Cosine( r[14] );
				}
				NonStdCD = r[11] - SumDiffInAxialTT;
				r3[11] = NonStdCD;
				NoChangeThirdColThroat = NonStdCD;
				thirdcolThroatDiameter = NonStdCD;
				if ( dep_sys == 5 ) {
					r[12] = Addendum + Dedendum;
				}
				NoChangeThroatDiameter = d[11];
				ThroatDiameter = d[11];
				r1[11] = d[11];
				r2[12] = r[12];
				r[9] = r[8] * r[1] / Math.PI;
				r3[9] = r[9];
				thirdcol();
				RefreshThroatDiameter();
			}
			// The two-digit form of item_chg is looked up in the padded list. The leading space
			// makes every hit an index of 1 or more, so > 0 means found and -1 means not. Example:
			// 9 becomes 09 and is found, while 10 and 08 are not.
			if ( " 01 02 03 04 05 06 07 09 13 14 16".IndexOf( item_chg.ToString( "00" ) ) > 0 ) {
				r[item_chg] = d[item_chg];
				if ( item_chg == 14 ) {
					d[16] = d[13] / GearMath.Tangent( d[14] ) / Math.PI;
					r[16] = d[16];
				}
				// Each derived value is rebuilt except the one just entered. d[4] is the cosine of
				// d[14] times d[1], d[5] is pi over d[4], and d[6] is 25.4 over d[5].
				if ( item_chg != 4 ) {
					d[4] = GearMath.Cosine( d[14] ) * d[1];
				}
				if ( item_chg != 5 ) {
					d[5] = Math.PI / d[4];
					if ( metric ) {
						d[5] = d[5] * 25.4;
					}
				}
				if ( item_chg != 6 ) {
					d[6] = 25.4 / d[5];
				}
				if ( item_chg != 13 && item_chg != 14 ) {
					// A d[7] of 90 or more is flagged as -1 instead of feeding the cosine.
					if ( d[7] >= 90 ) {
						d[7] = -1;
					} else {
						d[10] = d[4] * GearMath.Cosine( d[7] );
					}
					r[10] = d[10];
					// chgd_p_a takes d[14] and d[1] by ref, so it can rewrite both before new_axcp
					// runs.
					chgd_p_a( d[16], d[4], d[15], ref d[14], ref d[1] );
					new_axcp();
				}
				// Items 4 to 7 rebuild the partner values of the edited one. The result is kept
				// only while d[4] stays above d[10]; otherwise the entered slot is flagged -1.
				if ( item_chg > 3 && item_chg < 8 ) {
					switch ( item_chg ) {
					case 04:
						d[5] = Math.PI / d[4];
						if ( metric ) {
							d[5] = 25.4 * d[5];
						}
						d[6] = 25.4 / d[5];
						break;
					case 05:
						d[4] = Math.PI / d[5];
						if ( metric ) {
							d[4] = 25.4 * d[4];
						}
						d[6] = 25.4 / d[5];
						break;
					case 06:
						d[5] = 25.4 / d[6];
						d[4] = Math.PI / d[5];
						if ( metric ) {
							d[4] = d[4] * 25.4;
						}
						break;
					case 07:
						if ( Metric ) {
							// Item 7 recomputes the working MOW from the d2 CTT, scaled by 25.4 in
							// metric.
							d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d2[20], d[22], d[14] ) * 25.4;
						} else {
							d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d2[20], d[22], d[14] );
						}
						break;
					}
					if ( d[4] > d[10] ) {
						chgd_p_a( d[16], d[4], d[15], ref d[14], ref d[1] );
						new_axcp();
						r[14] = d[14];
					} else {
						d[item_chg] = -1;
					}
				}
				d[10] = d[4] * GearMath.Cosine( d[7] );
				r[10] = d[10];
				// The outside diameter is the pitch diameter plus 2 x d[1]/pi (2/d[2] x 25.4 in
				// metric), and the standard center distance is half the sum of the pitch
				// diameters.
				d[17] = d[16] + 2 * d[1] / Math.PI;
				r[17] = d[17];
				if ( Metric ) {
					d[17] = 2 / d[2] * 25.4 + d[16];
				}
				r[17] = d[17];
				r[18] = ( d[16] + d[9] ) / 2;
			}
			// The arccos only runs when d[10] is below d[4], which keeps the ratio under 1.
			if ( item_chg == 10 && d[4] > d[10] ) {
				d[7] = GearMath.arccos( d[10] / d[4] );
				r[7] = d[7];
				r[10] = d[10];
			}
			if ( item_chg == 11 ) {
				//Here the Throat Diameter to mathematically define the driver Whole Depth
				r[11] = ( d[8] + 2 ) * d[1] / Math.PI;
				// A throat within tolerance of the standard resets whole depth to 0.6866 x d[1].
				// Otherwise whole depth moves by the throat difference: d[11] 4.25 against 4.2
				// turns 0.2157 into 0.2657.
				if ( Math.Abs( d[11] - r[11] ) < tolerance ) {
					d[12] = 0.6866 * d[1];
				} else {
					d[12] = d[11] - r[11] + d[12];
				}
				// The outside diameter grows by the excess of throat over gear pitch diameter.
				d[17] = d[16] + ( d[11] - d[9] );
				if ( Metric ) {
					d[17] = 2 / d[2] * 25.4 + d[16];
				}
				boolThroatDiameterGear = true;
				// With PositiveCTT and a CTT off standard, NonStdCD is the throat less
				// SumDiffInAxialTT, when that sum is positive and smaller than the throat. A CTT
				// equal to the standard clears the offset and restores the standard throat and
				// outside diameter.
				if ( PositiveCTT ) {
					if ( Math.Round( d[20], 5 ) != Math.Round( r[20], 5 ) ) {
						if ( SumDiffInAxialTT > 0 ) {
							//First mention of the fundamental SumDiffInAxialTT variable concept
							if ( SumDiffInAxialTT < d[11] ) {
								NonStdCD = d[11] - SumDiffInAxialTT;
								r3[11] = NonStdCD;
								thirdcolThroatDiameter = NonStdCD;
								CDThroatGear = NonStdCD;
								boolThroatDiameterGear = true;
							}
						}
						EqualCTT = false;
					} else {
						if ( Math.Round( d[20], 5 ) == Math.Round( r[20], 5 ) ) {
							SumDiffInAxialTT = 0.0;
							NonStdCD = 0.0;
							r2[11] = 0.0;
							d[20] = r[20];
							d2[30] = d[20];
							d[11] = r[11];
							d[17] = r[17];
							EqualCTT = true;
						}
					}
				} else {
					//Throat diameter changes normally
					SumDiffInAxialTT = 0.0;
					// Without PositiveCTT the offset is cleared first, and the standard CTT,
					// throat and outside diameter are taken.
					NonStdCD = 0;
					r2[11] = 0;
					d[20] = r[20];
					d2[30] = d[20];
					d[11] = r[11];
					d[17] = r[17];
					EqualCTT = false;
					if ( Math.Round( d[20], 5 ) != Math.Round( r[20], 5 ) ) {
						if ( SumDiffInAxialTT > 0 && SumDiffInAxialTT < d[11] ) {
							NonStdCD = d[11] - SumDiffInAxialTT;
							r3[11] = NonStdCD;
							thirdcolThroatDiameter = NonStdCD;
							CDThroatGear = NonStdCD;
							boolThroatDiameterGear = true;
						}
						EqualCTT = false;
					} else if ( Math.Round( d[20], 5 ) == Math.Round( r[20], 5 ) ) {
						SumDiffInAxialTT = 0.0;
						NonStdCD = 0.0;
						r2[11] = 0.0;
						d[20] = r[20];
						d2[30] = d[20];
						d[11] = r[11];
						d[17] = r[17];
						EqualCTT = true;
					}
				}
				// The throat slot then returns to ThroatDiameter, whatever the branches above set.
				d[11] = ThroatDiameter;
				if ( Math.Round( d[20], 5 ) == Math.Round( r[20], 5 ) ) {
					EqualCTT = true;
				}
				cd[11] = d[11];
			}
			// Item 15 rebuilds ratio, lead, helix angle and the pitch relations from the rounded
			// start count, so 2.4 starts count as 2.
			if ( item_chg == 15 ) {
				//Starting position for the worm thread starts changes
				if ( StandardPitchDiameter > 0.0 ) {
					d[16] = StandardPitchDiameter;
				}
				d[19] = d[8] / Math.Round( d[15], 0 );
				d[13] = Math.Round( d[15], 0 ) * d[1];
				if ( d[16] > 0.0 ) {
					d[14] = GearMath.arctand( d[13] / Math.PI / d[16] );
				}
				d[4] = d[1] * GearMath.Cosine( d[14] );
				if ( metric ) {
					d[5] = Math.PI / d[4] * 25.4;
				} else {
					d[5] = Math.PI / d[4];
				}
				d[6] = 25.4 / d[5];
				d[10] = d[4] * GearMath.Cosine( d[7] );
				d[11] = ( d[8] + 2 ) * d[1] / Math.PI;
				// A shaper gear pitch diameter in r2[9] takes the place of d[9] in the center
				// distance.
				if ( r2[9] > 0.0 ) {
					d[18] = ( d[16] + r2[9] ) / 2;
				} else {
					d[18] = ( d[16] + d[9] ) / 2;
				}
				r[19] = d[19];
				r[13] = d[13];
				r[14] = d[14];
				r[10] = d[10];
				r[11] = d[11];
				r[18] = d[18];
				r[15] = d[15];
			}
			// Item 19 sets teeth as rounded starts times ratio (2 x 20 = 40). Item 8 sets the
			// ratio from teeth, solves the MOW at the kept CTT and sets TeethCalc.
			if ( item_chg == 19 || item_chg == 08 ) {
				if ( item_chg == 19 ) {
					d[08] = Math.Round( d[15], 0 ) * d[19];
				}
				if ( item_chg == 08 ) {
					if ( StandardPitchDiameter > 0.0 ) {
						d[16] = StandardPitchDiameter;
					}
					d[19] = d[8] / Math.Round( d[15], 0 );
					r[19] = d[19];
					SubMath();
					d[20] = d[1] / 2;
					// A CTT entry that differs from half pitch is kept rather than reset to half
					// pitch.
					if ( d[20] != r1[20] ) {
						d[20] = r1[20];
					}
					d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d[20], d[22], d[14] );
					TeethCalc = true;
				}
				r[19] = d[19];
				r[8] = d[8];
				d[9] = d[8] * d[1] / Math.PI;
				d[11] = ( d[8] + 2 ) * d[1] / Math.PI;
				d[12] = 0.6866 * d[1];
				if ( r2[9] > 0.0 ) {
					d[18] = ( d[16] + r2[9] ) / 2;
				} else {
					d[18] = ( d[16] + d[9] ) / 2;
				}
				r[9] = d[9];
				r[11] = d[11];
				r[18] = d[18];
				SubMath();
				r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r[20], r[22], r[14] );
			}
			//Worm outside diameter user-input sensitivity
			if ( item_chg == 17 ) {
				// The entered outside diameter is kept in d2[17] and written back to d[17] and
				// r1[17] near the end. The throat moves by the same excess: d[9] 4.0, d[17] 1.25
				// and d[16] 1.0 give d[11] 4.25.
				d2[17] = r1[17];
				tempMajorDiameterWorm = r1[17];
				r[17] = d[16] + 2 * d[1] / Math.PI;
				d[11] = d[9] + ( d[17] - d[16] );
				tempThroatDiameterGear = d[11];
				if ( Math.Abs( d[11] - r[11] ) < tolerance ) {
					d[12] = 0.6866 * d[1];
				} else {
					d[12] = d[11] - r[11] + d[12];
				}
				tempWholeDepth = d[12];
			}
			// dep_sys 1 sets whole depth to 2.1571/d[2] (0.21571 at d[2] 10), and dep_sys 4 to
			// 1.8/d[2]. Cases 2, 3 and 5 keep the stored values but scale them in place by 25.4
			// when metric, as cases 1 and 4 do after their formula.
			switch ( dep_sys ) {
			//Current work space WholeDepth follows
			case 1:
				d[12] = 2.1571 / d[2];
				r2[1] = r[1];
				if ( metric ) {
					d[12] = d[12] * 25.4;
					r1[12] = r1[12] * 25.4;
				}
				break;
			case 2:
				if ( metric ) {
					d[12] = d[12] * 25.4;
					r1[12] = r1[12] * 25.4;
					r[12] = r[12] * 25.4;
				}
				break;
			case 3:
				if ( metric ) {
					d[12] = d[12] * 25.4;
					r1[12] = r1[12] * 25.4;
					r[12] = r[12] * 25.4;
				}
				break;
			case 4:
				d[12] = 1.8 / d[2];
				r1[12] = 1.8 / d[2];
				r[12] = 1.8 / d[2];
				if ( metric ) {
					d[12] = d[12] * 25.4;
					r1[12] = r1[12] * 25.4;
					r[12] = r[12] * 25.4;
				}
				break;
			case 5:
				// r[11] works out to r[12] + r[13], since d[6] cancels: (d[6] + 2r[12] - d[6] +
				// 2r[13]) / 2.
				r[9] = d[6] - 2 * r[13];
				r[10] = d[6] + 2 * r[12];
				r[11] = ( r[10] - r[9] ) / 2;
				// The maximum tip radius is fetched once, rounded to five decimals after tolerance
				// is subtracted, and the flag is cleared.
				if ( setToMaxTipRadius ) {
					tip_rad = WormMath.get_max_tiprad( d[1], r[16], d[6], r[9], d[4] );
					tip_rad = Math.Round( tip_rad - tolerance, 5 );
					setToMaxTipRadius = false;
				}
				if ( metric ) {
					d[12] = d[12] * 25.4;
					r1[12] = r1[12] * 25.4;
					r[12] = r[12] * 25.4;
				}
				// When the center distance or the worm pitch diameter is off the standard, the
				// standard set is copied into r2 as the shaper cutter set. The count,
				// ratio, lead, outside diameter and center distance slots are cleared.
				if ( d[18] != r[18] ) {
					for ( int i = 1; i < 23; i++ ) {
						r2[i] = r[i];
					}
					r2[8] = 0.0;
					r2[10] = 0.0;
					r2[13] = 0.0;
					r2[15] = 0.0;
					r2[17] = 0.0;
					r2[18] = 0.0;
					r2[19] = 0.0;
				} else if ( d[16] != r[16] ) {
					for ( int i = 1; i < 23; i++ ) {
						r2[i] = r[i];
					}
					r2[8] = 0.0;
					r2[10] = 0.0;
					r2[13] = 0.0;
					r2[15] = 0.0;
					r2[17] = 0.0;
					r2[18] = 0.0;
					r2[19] = 0.0;
				}
				break;
			}
			// When the entered center distance is off standard, OperatingMessaging is set and the
			// standard is rebuilt from the pitch diameters.
			if ( item_chg == 18 ) {
				//Simply...this is worm-gear styled Gear Profile Index used to track initial
				//Item_chg
				Item_chg = 18;
				r3[20] = r[20];
				d2[18] = r1[18];
				if ( d[18] != r[18] ) {
					OperatingMessaging = true;
					r[18] = ( r[16] + r[9] ) / 2;
				}
				if ( entered == "S" ) {
					d[11] = r1[11];
					ThroatDiameter = r1[11];
				} else if ( entered == "O" ) {
					d[11] = r1[11];
					ThroatDiameter = r1[11];
				}
				BallStandard = d[22];
				if ( d[18] == r2[24] ) {
					boolCenterDistance = true;
				}
				// The wire is rebuilt only while OperatingMessaging is false. S takes 1.6458 x
				// d[1]/pi (0.16458 at d[1] 0.31416), O uses opt_pin, and other entries store an
				// opt_pin result in d[32].
				if ( !OperatingMessaging ) {
					d2[21] = d[21];
					d2[22] = d[22];
					if ( entered == "S" ) {
						if ( StandardPitchDiameter > 0 ) {
							d[16] = StandardPitchDiameter;
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						} else if ( d[18] <= 0 ) {
							d[18] = UserEntryCenterDistance;
							d2[18] = d[18];
						}
						if ( d[18] == 0 ) {
							d[18] = UserEntryCenterDistance;
							d2[18] = d[18];
						}
						BallStandard = 1.6458 * d[1] / Math.PI;
						d[22] = BallStandard;
						r[22] = BallStandard;
						r2[22] = BallStandard;
						d2[22] = BallStandard;
						tempCenterDistanceRecovery = d[18];
					} else if ( entered == "O" && d[1] / 2 == r1[20] ) {
						// When entered is O and the given CTT is exactly half pitch, opt_pin sizes
						// the wire directly. modCtt is d[4] less the CTT scaled by the cosine of
						// d[14].
						normalCTT = d[20] * GearMath.Cosine( d[14] );
						var modCtt = d[4] - normalCTT;
						d[22] = ExternalHelicalMath.opt_pin( modCtt, d[4], d[7], d[14], d[8] );
						d2[22] = d[22];
						CDBallDiameter = d[22];
						r[22] = d[22];
					} else if ( entered == "O" ) {
						if ( StandardPitchDiameter > 0 ) {
							d[16] = StandardPitchDiameter;
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						} else if ( d[18] <= 0 ) {
							d[18] = UserEntryCenterDistance;
							d2[18] = d[18];
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						}
						normalCTT = d[20] * GearMath.Cosine( d[14] );
						TransversePressureAngle = GearMath.arctand( GearMath.Tangent( d[7] ) / GearMath.Cosine( d[14] ) );
						CDBallDiameter = r1[32];
						var modCtt = d[4] - normalCTT;
						d[22] = ExternalHelicalMath.opt_pin( modCtt, d[4], d[7], d[14], d[8] );
						d2[22] = d[22];
						r[22] = d[22];
					} else {
						if ( StandardPitchDiameter > 0 ) {
							d[16] = StandardPitchDiameter;
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						} else if ( d[18] <= 0 ) {
							d[18] = UserEntryCenterDistance;
							d2[18] = d[18];
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						}
						normalCTT = d[20] * GearMath.Cosine( d[14] );
						var modCtt = d[4] - d[20] * GearMath.Cosine( d[14] );
						// With a positive CTT, modCtt is instead pitch less CTT, with no cosine.
						if ( d[20] > 0 ) {
							modCtt = d[1] - d[20];
						}
						d[32] = ExternalHelicalMath.opt_pin( modCtt, d[4], d[7], d[14], d[8] );
						r[22] = d[22];
					}
					if ( entered == "" ) {
						d[22] = d2[22];
					}
				}
				// A center distance equal to the standard or the shaper one, or a fully standard
				// pair, clears the off-standard flags. Any other value keeps the old standard in
				// d2[18], rebuilds r[18] and sets OperatingMessaging.
				if ( d[18] == Math.Round( r[18], 5 ) ||
					d[18] == Math.Round( r2[18], 5 ) || ( ( d[16] == r[16] ) && ( d[18] == r[18] ) ) ) {
					OperatingMessaging = false;
					boolCenterDistance = false;
					r[18] = d[18];
					r3[18] = d[18];
				} else if ( d[18] != Math.Round( r[18], 5 ) ) {
					//Coordiates condition for addendum modification equation
					//under these necessary circumstances
					d2[18] = r[18];
					r[18] = ( r[16] + r[9] ) / 2;
					d2[22] = d[22];
					d2[14] = d[14];
					d[22] = d2[22];
					d2[16] = 0;
					DepthChange = false;
					OperatingMessaging = true;
				}
				// A negative or zero center distance falls back to the user entry, with the
				// standard pitch diameter restored first when one is known.
				if ( d[18] < 0 || ( r1[18] < 0 && r1[18] != d[18] ) ) {
					if ( StandardPitchDiameter > 0 ) {
						d[16] = StandardPitchDiameter;
					}
					d[18] = UserEntryCenterDistance;
				}
				if ( d[18] == 0 ) {
					if ( StandardPitchDiameter > 0 ) {
						d[16] = StandardPitchDiameter;
					}
					d[18] = UserEntryCenterDistance;
					d2[18] = d[18];
				}
				d[22] = BallStandard;
				r[22] = BallStandard;
				// For S and O the MOW values are recomputed with the chosen wire, and SubMath runs
				// before each circ2mow.
				if ( entered == "S" || entered == "O" ) {
					if ( entered == "S" ) {
						BallStandard = 1.6458 * d[1] / Math.PI;
						d[22] = BallStandard;
						r[22] = BallStandard;
						r2[22] = BallStandard;
						d2[22] = BallStandard;
						d2[22] = d[22];
						r[22] = d[22];
						r3[22] = r[22];
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						}
						SubMath();
						d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], d[20], d[22], d[14] );
						d2[21] = d[21];
						CTT = r[20];
						r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r[20], r[22], r[14] );
					} else if ( entered == "O" ) {
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						} else if ( d[18] <= 0 ) {
							if ( StandardPitchDiameter > 0 ) {
								d[16] = StandardPitchDiameter;
							}
							d[18] = UserEntryCenterDistance;
							d2[18] = d[18];
						}
						if ( d2[18] > 0 ) {
							d[18] = d2[18];
						}
						normalCTT = d[20] * GearMath.Cosine( d[14] );
						var modCtt = d[4] - normalCTT;
						d[32] = ExternalHelicalMath.opt_pin( modCtt, d[4], d[7], d[14], d[8] );
						d2[22] = d[22];
						r[22] = d[22];
						SubMath();
						d[21] = ExternalHelicalMath.circ2mow( d[1], d[31], d[8], r1[20], d2[22], d[14] );
						r[21] = ExternalHelicalMath.circ2mow( r[1], d[31], r[8], r[20], r[22], r[14] );
						modCtt = d[4] - normalCTT;
						d[32] = ExternalHelicalMath.opt_pin( modCtt, d[4], d[7], d[14], d[8] );
						d2[22] = d[22];
						r[22] = d[22];
						d2[22] = r1[32];
						CDBallDiameter = r1[32];
					}
				}
				if ( d[18] != r2[18] ) {
					r[18] = d[18];
					CenterDistanceRetainingR = d[18];
				}
				if ( d[18] == r2[18] ) {
					OperatingMessaging = false;
				}
				if ( dep_sys == 5 ) {
					r[12] = Addendum + Dedendum;
				}
				if ( BallStandard == 0 ) {
					BallStandard = 1.6458 * d[1] / Math.PI;
				}
				NoChangeThroatDiameter = d[11];
				thirdcol();
			}
			// When UserDataEntryCTTentry is zero or positive, it and d[20] take CTTentry; a
			// negative value leaves both as they are.
			if ( UserDataEntryCTTentry == 0 ) {
				UserDataEntryCTTentry = CTTentry;
				d[20] = CTTentry;
			} else if ( UserDataEntryCTTentry > 0 ) {
				UserDataEntryCTTentry = CTTentry;
				d[20] = CTTentry;
			}
			//Shaper Cutter data set
			if ( r2[4] > 0.0 ) {
				if ( !Metric ) {
					r2[4] = Math.PI / r2[5];
				} else if ( Metric ) {
					r2[4] = Math.PI / r2[5] * 25.4;
				}
			}
			if ( r2[7] > 0.0 ) {
				r2[7] = GearMath.arccos( d[10] / r2[4] );
			}
			if ( d[18] != r[18] && r2[18] > 0 ) {
				r[18] = ( r[16] + r[9] ) / 2;
			}
			//Transfer for recovery
			if ( d[20] < r[20] ) {
				// A CTT below the standard keeps the shaper throat in ThroatRetentionary;
				// otherwise both are cleared.
				ThroatRetentionary = r2[11];
			} else if ( d[20] >= r[20] ) {
				ThroatRetentionary = 0.0;
				r2[11] = 0.0;
			}
			r[9] = r[8] * r[1] / Math.PI;
			r3[9] = r[9];
			thirdcol();
			ThroatDiameter = d[11];
			WholeDepth = d[12];
			InitialCustomDepthClosure = true;
			boolchg_calc = true;

			// Throat (11) and CTT (20) edits set the throat slot back to the stored constant
			// throat, and every edit except 11 also refreshes it.
			if ( item_chg == 11 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				d[11] = ThroatDiameter;
			} else if ( item_chg == 20 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				d[11] = ThroatDiameter;
			}
			if ( item_chg != 11 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				RefreshThroatDiameter();
			}
			// The third column is recomputed again only when pitch diameter, center distance, CTT
			// or the CTT entry is off standard.
			if ( d[16] != r[16] || d[18] != r[18] || d[20] != r[20] || CTTentry != CTT ) {
				thirdcol();
				boolThirdcol = true;
			} else {
				boolThirdcol = false;
			}
			if ( dep_sys == 3 ) {
				tempFullFilletCTT = r[20];
			}
			// The copies in slots 30, 31, 46 and 47 mirror the final d and r CTT and MOW values.
			AGMActt = r[20];
			AGMACTTentry = d[20];
			d[46] = d[20];
			d2[20] = d[20];
			d2[46] = d[20];
			d[47] = d[21];
			r[46] = r[20];
			r3[46] = r[20];
			r[47] = r[21];
			r[31] = r[21];
			d[30] = d[20];
			d[31] = d[21];
			d2[30] = d[20];
			d2[31] = d[21];
			if ( dep_sys == 3 ) {
				convertFilletd20 = d[20];
			}
			if ( dep_sys == 3 ) {
				convertFilletd21 = d[21];
			}
			// After the initial entry, dep_sys 4 keeps the given CTT.
			if ( dep_sys == 4 && !initialDataEntry ) {
				CTTentry = r1[20];
				d[20] = r1[20];
				d[46] = r1[20];
				d[30] = r1[20];
				d2[20] = r1[20];
			}
			if ( item_chg == 17 ) {
				d[17] = d2[17];
				r1[17] = d2[17];
			}
			// The given CTT becomes the final working CTT under every depth system.
			d[20] = r1[20];
			d2[20] = d[20];
			CTTentry = d[20];
			if ( dep_sys == 3 || dep_sys == 2 || dep_sys == 1 ) {
				combotempFullFilletCTT = d[20];
				tempFullFilletCTT = d[20];
				d2[30] = d[20];
			}
			// This is the same constant throat restore as in cases 16 and 18, applied after all
			// the math.
			if ( !initialDataEntry && ChangeConstantThroatReset > 0 ) {
				NoChangeThroatDiameter = ChangeConstantThroatReset;
				d[11] = ChangeConstantThroatReset;
				d2[11] = ChangeConstantThroatReset;
				r1[11] = ChangeConstantThroatReset;
				ThroatDiameter = ChangeConstantThroatReset;
				ThroatRetentionary = ChangeConstantThroatReset;
				constThroatEntry = ChangeConstantThroatReset;
			}
			if ( dep_sys == 3 ) {
				d[30] = d[20];
				d[31] = d[21];
				r3[30] = r[20];
				r3[31] = r[21];
				combotempFullFilletCTT = d[20];
				combotempFullFilletMOB = d[21];
				combotempFullFilletCTTStd = r[20];
				combotempFullFilletMOBStd = r[21];
				convertFilletd20 = d[20];
				convertFilletd21 = d[21];
			}
			//Converting and unit conversion
			if ( !Metric ) {
				InchFullFilletCTTentry = d[20];
				InchFullFilletMOWentry = d[21];
				if ( InchFullFilletCTTentry != MetricFullFilletCTTentry ) {
					MetricFullFilletCTTentry = InchFullFilletCTTentry * 25.4;
					MetricFullFilletMOWentry = InchFullFilletMOWentry * 25.4;
				}
			} else if ( Metric ) {
				MetricFullFilletCTTentry = d[20];
				MetricFullFilletMOWentry = d[21];
				if ( InchFullFilletCTTentry != MetricFullFilletCTTentry ) {
					InchFullFilletCTTentry = MetricFullFilletCTTentry / 25.4;
					InchFullFilletMOWentry = MetricFullFilletMOWentry / 25.4;
				}
			}
			r[46] = r[20];
			//Position for Ball-operational traits and data
			BallDiameter = d[22];
			StandardCenterDistance = r[18];
			StandardPitchDiameter = r[16];
			ThroatDiameter = d[11];
			RestoreWholeDepthEntryCol = d[12];
			// && binds tighter than ||, so this reads as entered O or o, with dep_sys 4 and
			// metric; the else-if covers the same letters in inch.
			if ( entered == "O" && dep_sys == 4 && metric || entered == "o" && dep_sys == 4 && metric ) {
				d[5] = Math.PI / d[4] * 25.4;
				r[5] = Math.PI / r[4] * 25.4;
			} else if ( entered == "O" && dep_sys == 4 && !metric || entered == "o" && dep_sys == 4 && !metric ) {
				d[5] = Math.PI / d[4];
				r[5] = Math.PI / r[4];
			}
			tempDisplayResultsCTTentry = d[20];
			tempDisplayResultsCTT = r[20];
			tempDisplayResultsMOBentry = d[21];
			tempDisplayResultsMOB = r[21];
			tempDisplayResultsWire = d[22];
			//It is important to transfer these values at this point in calculations because they
			//are different entries and they may be changed by lesser/greater than input parameters
			//before exit
			r[18] = ( d[16] + d[9] ) / 2;
			UserStandardPitchDiameter = d[16];
			UserEntryCenterDistance = d[18];
			if ( dep_sys == 5 ) {
				WholeDepth = r2[12];
				tempWholeDepthTwo = r2[12];
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			CenterDistance();
			if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" || Item_chg == 16 ||
				Item_chg == 20 || Item_chg == 18 ) {
				//Designed to preserve the original Center Distance entry present in 'Advanced' worm
				//entry data
				UserEntryCenterDistance = tempCenterDistance;
				UserStandardCenterDistance = tempCenterDistance;
				StandardCenterDistance = tempCenterDistance;
				d2[18] = tempCenterDistance;
				d[18] = tempCenterDistance;
			}
			// For S and O the remembered center distance is applied last; if none was remembered,
			// the current entry is recorded as it.
			if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" ) {
				if ( tempCenterDistanceRecovery > 0.0 ) {
					tempCenterDistance = tempCenterDistanceRecovery;
				} else {
					tempCenterDistanceRecovery = UserEntryCenterDistance;
				}
				d[18] = tempCenterDistanceRecovery;
				d2[18] = tempCenterDistanceRecovery;
				UserEntryCenterDistance = tempCenterDistanceRecovery;
				UserStandardCenterDistance = tempCenterDistanceRecovery;
				AGMAStandardCenterDistance = tempCenterDistanceRecovery;
			}
			if ( dep_sys == 5 && initialDataEntry ) {
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			// An empty or negative shaper throat takes the standard throat.
			if ( r2[11] <= 0 ) {
				r2[11] = r[11];
			}
			TransversePressureAngle = GearMath.arctand( GearMath.Tangent( d[7] ) / GearMath.Cosine( d[14] ) );
			//Transfer for standardized values
			r[23] = r[11] - ( r[12] * 2 );
			Addendum = r[26];
			r[27] = ( r[9] - r[23] ) / 2;
			Dedendum = r[27];
			tempWholeDepthTwo = Addendum + Dedendum;
			r[12] = tempWholeDepthTwo;
			r[35] = r[26];
			r[36] = r[27];
			if ( dep_sys == 5 ) {
				WholeDepth = r2[12];
				tempWholeDepthTwo = r2[12];
			}
			// An off-standard center distance, compared to five decimals, sets the shaper pitch
			// diameter to the working one plus twice the offset: d[16] 1.0, d[18] 2.55 and r[18]
			// 2.5 give r2[16] 1.1.
			if ( Math.Round( d[18], 5 ) != Math.Round( r[18], 5 ) ) {
				d[4] = GearMath.Cosine( d[14] ) * d[1];
				r[4] = d[4];
				if ( !Metric ) {
					r2[4] = Math.PI / r2[5];
				} else if ( Metric ) {
					r2[4] = Math.PI / r2[5] * 25.4;
				}
				d[10] = d[4] * GearMath.Cosine( d[7] );
				r[10] = r[4] * GearMath.Cosine( r[7] );
				r2[7] = GearMath.arccos( r[10] / r2[4] );
				r2[16] = d[16] + ( d[18] - r[18] ) * 2;
			}
			if ( Math.Round( d[18], 5 ) != Math.Round( r[18], 5 ) ) {
				d[4] = GearMath.Cosine( d[14] ) * d[1];
				r[4] = GearMath.Cosine( d[14] ) * d[1];
				r[5] = Math.PI / r[4];
				d[5] = Math.PI / d[4];
				if ( Metric ) { r[5] *= 25.4; d[5] *= 25.4; }
				TransversePressureAngle = GearMath.arctand( GearMath.Tangent( d[7] ) / GearMath.Cosine( d[14] ) );
				if ( !Metric ) {
					r2[4] = Math.PI / r2[5];
				} else if ( Metric ) {
					r2[4] = Math.PI / r2[5] * 25.4;
				}
				r2[7] = GearMath.arccos( r2[10] / r2[4] );
				r2[7] = GearMath.arccos( d[10] / r2[4] );
				r2[16] = d[16] + ( d[18] - r[18] ) * 2;
			}
			if ( Math.Round( d[18], 5 ) != Math.Round( r[18], 5 ) ) {
				r2[16] = d[16] + ( d[18] - r[18] ) * 2;
			}
			// The custom depth values saved at the start are restored here, after every standard
			// rebuild.
			if ( dep_sys == 5 ) {
				tempWholeDepth = tempCustomWholeDepth;
				tempWholeDepthTwo = tempCustomWholeDepth;
				Addendum = tempCustomAddendum;
				Dedendum = tempCustomDedendum;
				CTT = tempCustomCTT;
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = CTTentry;
				}
				r[11] = NoChangeThroatStd;
				r[35] = Addendum;
				r[26] = r[35];
				Dedendum = r[36];
				r[27] = r[36];
				r[12] = WholeDepth;
			}
			SubCTTGiven = d[20];
			SubCTTStandard = r[20];
			// The given whole depth from the start of the call overrides whatever d[12] was set to
			// above.
			FirstEntryWholeDepth = TempGivenWhole;
			WholeDepth = FirstEntryWholeDepth;
			d[12] = FirstEntryWholeDepth;
			d2[12] = FirstEntryWholeDepth;
			if ( dep_sys == 5 ) {
				tempWholeDepth = tempCustomWholeDepth;
				tempWholeDepthTwo = tempCustomWholeDepth;
			}
			//Recalling on a prior entry or exit condition
			if ( Item_chg == 22 || Item_chg == 18 ) {
				if ( dep_sysEntry == 5 || dep_sys == 5 ) {
					//We need to preserve the whole depth entry
					WholeDepth = d[12];
					DisplayResultsThroat = d[12];
					TempGivenWhole = d[12];
					SubWholeDepthGiven = d[12];
					tempThroatDiameterGearEntry = d[12];
				}
			}
			CustomThroatAtStart = d[11];
			if ( Item_chg >= 20 && dep_sys == 3 ) {
				d[12] = WholeDepth;
			}
			boolClearCustomCrash = false;
		}
	}
}
