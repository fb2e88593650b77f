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
			// A zero TempGivenWhole means no whole depth has been captured yet. It is seeded here
			// because the whole depth is restored from TempGivenWhole near the end of this method.
			if ( TempGivenWhole == 0 ) {
				TempGivenWhole = SubWholeDepthGiven;
			}
			// Custom depth (dep_sys 5) keeps its addendum, dedendum, whole depth and CTT in
			// tempCustom fields. They are written back to the live fields at the end of the
			// method, because the standard depth math below overwrites them.
			if ( dep_sys == 5 ) {
				//Custom Depth input (all or part) sets up system-generated sensible
				Dedendum = tempWholeDepth - Addendum;
				tempCustomWholeDepth = tempWholeDepth;
				WholeDepth = tempCustomWholeDepth;
				tempCustomAddendum = Addendum;
				tempCustomDedendum = Dedendum;
				tempCustomCTT = CTT;
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = CTTentry;
				}
				standardArray[11] = NoChangeThroatStd;
				standardArray[35] = Addendum;
				standardArray[26] = standardArray[35];
				// Dedendum comes from the standard dedendum slot (36), not from the subtraction
				// two lines earlier. WholeDepth is then rebuilt from Addendum plus that dedendum.
				Dedendum = standardArray[36];
				standardArray[27] = standardArray[36];
				WholeDepth = Addendum + Dedendum;
				standardArray[12] = WholeDepth;
			}
			// Custom depth takes its working whole depth from tempArray[12], which is set from
			// standardArray[12] in the worm pitch diameter branch.
			if ( dep_sys == 5 ) {
				WholeDepth = tempArray[12];
				tempWholeDepthTwo = tempArray[12];
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			//item_chg this relates to a fundamental math set and related input methods as follows
			switch ( item_chg ) {
			case 18:
			case 20:
				//Center Distance entry input method
				if ( givenArray[18] > 0.0 ) {
					alpha[18] = givenArray[18];
				}
				if ( alpha[18] > 0.0 ) {
					tempCenterDistanceRecovery = alpha[18];
				} else {
					alpha[18] = tempCenterDistanceRecovery;
				}
				StandardCenterDistance = alpha[18];
				UserEntryCenterDistance = alpha[18];
				UserStandardCenterDistance = alpha[18];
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
				if ( entered == "S" || entered == "s" ) {
					//Center Distance User Entry recover section
					tempCenterDistanceRecovery = UserEntryCenterDistance;
					tempCenterDistance = beta[18];
					UserEntryCenterDistance = beta[18];
					StandardCenterDistance = beta[18];
					AGMAStandardCenterDistance = beta[18];
				} else if ( UserStandardCenterDistance > 0.0 ) {
					alpha[18] = UserEntryCenterDistance;
					tempCenterDistance = UserEntryCenterDistance;
					StandardCenterDistance = UserEntryCenterDistance;
					AGMAStandardCenterDistance = UserStandardCenterDistance;
				} else {
					UserEntryCenterDistance = alpha[18];
					tempCenterDistance = alpha[18];
					StandardCenterDistance = alpha[18];
					AGMAStandardCenterDistance = alpha[18];
				}
				beta[18] = alpha[18];
			}
			if ( Item_chg == 16 || Item_chg == 20 ) {
				alpha[16] = givenArray[16];
				UserStandardPitchDiameter = givenArray[16];
				StandardPitchDiameter = givenArray[16];
				AGMAStandardPitchDiameter = givenArray[16];
				CenterDistance();
			}
			if ( item_chg == 18 || Item_chg == 20 ) {
				UserEntryCenterDistance = givenArray[18];
				tempCenterDistance = UserEntryCenterDistance;
				AGMAStandardCenterDistance = tempCenterDistance;
				CenterDistance();
			}
			if ( dep_sys == 3 || dep_sys == 2 || dep_sys == 4 ) {
				if ( dep_sys == 3 ) {
					tempFullFilletCTT = givenArray[20];
					tempCTTentry = givenArray[20];
					CTTentry = givenArray[20];
					alpha[20] = givenArray[20];
					beta[20] = givenArray[20];
				} else if ( dep_sys == 4 ) {
					CTTentry = givenArray[20];
					tempCTTentry = givenArray[20];
					alpha[20] = givenArray[20];
					beta[20] = givenArray[20];
				}
			}
			if ( dep_sysEntry == 0 ) {
				constThroatEntry = givenArray[11];
				ThroatDiameter = givenArray[11];
				NoChangeThroatDiameter = givenArray[11];
				alpha[11] = givenArray[11];
			}
			if ( dep_sys != 4 ) {
				// The standard throat is the gear pitch diameter plus one addendum of 1/DP on each
				// side. Example: DP 4 and gear pitch diameter 10 give 2/4 + 10 = 10.5.
				standardArray[11] = 1 / alpha[2] * 2 + alpha[9];
				NoChangeThroatStd = standardArray[11];
			}
			if ( dep_sys == 4 ) {
				// Depth system 4 uses an addendum of 0.8/DP. Example: DP 4 and gear pitch diameter
				// 10 give 1.6/4 + 10 = 10.4.
				standardArray[11] = 0.8 / alpha[2] * 2 + alpha[9];
				NoChangeThroatStd = standardArray[11];
				thirdcolArray[11] = standardArray[11];
			}
			// These checks force both throat fields back to the constant throat entry, so later
			// branches start from the user's throat rather than a computed one.
			if ( NoChangeThroatDiameter != constThroatEntry ) {
				NoChangeThroatDiameter = constThroatEntry;
			}
			if ( ThroatDiameter != constThroatEntry ) {
				ThroatDiameter = constThroatEntry;
			}
			if ( ThroatDiameter != constThroatEntry ) {
				ThroatRetentionary = constThroatEntry;
			}
			Item_chg = item_chg;
			CTTRetentionary = alpha[20];
			ChangeDepthThroat = standardArray[11];
			ThroatDiameter = alpha[11];
			beta[11] = alpha[11];
			beta[20] = alpha[20];
			boolClearGearScreen = false;
			if ( givenArray[20] <= 0 ) {
				givenArray[20] = alpha[20];
			}
			givenArray[21] = alpha[21];
			givenArray[22] = alpha[22];
			alpha[43] = givenArray[20];
			alpha[24] = givenArray[21];
			alpha[25] = givenArray[22];
			cd[11] = standardArray[11];
			if ( beta[11] > 0.0 ) {
				beta[11] = alpha[11];
			}
			// fine is 0.002 in inch units and 0.0508 in metric units; 0.002 × 25.4 = 0.0508, so
			// both stand for the same length.
			if ( metric ) {
				fine = 0.0508;
			} else {
				fine = 0.002;
			}
			// The edited entry is copied from the given column into the working column before the
			// per-item branches run, so each branch sees the new value in alpha as well as in
			// givenArray.
			alpha[item_chg] = givenArray[item_chg];
			switch ( item_chg ) {
			case 11:
				//Throat Diameter data change
				alpha[11] = givenArray[11];
				ThroatDiameter = givenArray[11];
				if ( dep_sys != 4 ) {
					standardArray[11] = 1 / alpha[2] * 2 + alpha[9];
					NoChangeThroatStd = standardArray[11];
				}
				if ( dep_sys == 4 ) {
					standardArray[11] = 0.8 / alpha[2] * 2 + alpha[9];
					NoChangeThroatStd = standardArray[11];
					thirdcolArray[11] = standardArray[11];
				}
				alpha[11] = givenArray[11];
				beta[11] = alpha[11];
				ThroatDiameter = alpha[11];
				ChangeDepthThroat = alpha[11];
				customThroatDiameter = alpha[11];
				NoChangeThroatDiameter = alpha[11];
				ThroatConvert = alpha[11];
				cd[11] = alpha[11];
				beta[43] = givenArray[11];
				ThroatRetentionary = alpha[11];
				constThroatEntry = givenArray[11];
				if ( givenArray[11] <= standardArray[11] ) {
					NonStdCD = standardArray[11] - SumDiffInAxialTT;
					thirdcolThroatDiameter = tempArray[11];
					// Values are rounded to 5 decimals before they are compared, so floating-point
					// noise from the CTT math does not count as a change away from the standard.
					if ( givenArray[11] == NoChangeThroatStd && ( Math.Round( givenArray[20], 5 ) == Math.Round( standardArray[20], 5 ) ) ) {
						tempArray[11] = standardArray[11];
						NonStdCD = standardArray[11];
						tempDisplayNonStdCD = standardArray[11];
						thirdcolThroatDiameter = standardArray[11];
						NoChangeThirdColThroat = standardArray[11];
						thirdcolArray[43] = standardArray[11];
					}
				} else if ( givenArray[11] == NoChangeThroatStd && ( Math.Round( givenArray[20], 5 ) <= Math.Round( standardArray[20], 5 ) ) ) {
					NonStdCD = standardArray[11] - SumDiffInAxialTT;
					thirdcolThroatDiameter = tempArray[11];
					tempDisplayNonStdCD = tempArray[11];
					NoChangeThirdColThroat = tempArray[11];
				}
				// The entered throat is written back to every throat holder. Later steps that
				// reset the throat, including the ChangeConstantThroatReset restore near the end,
				// then return to this value.
				givenArray[11] = alpha[11];
				constThroatEntry = alpha[11];
				changeDepthConstantThroat = alpha[11];
				RefreshThroatDiameterVariable = alpha[11];
				thirdcolThroatDiameter = alpha[11];
				ChangeConstantThroatReset = alpha[11];
				break;
			case 12:
				alpha[12] = givenArray[12];
				beta[12] = alpha[12];
				ChangeDepthWholeDepth = alpha[12];
				DisplayResultsWhole = alpha[12];
				FirstEntryWholeDepth = alpha[12];
				cd[12] = alpha[12];
				break;
			case 16:
				//Worm Pitch Diameter data change
				if ( !initialDataEntry && ChangeConstantThroatReset > 0 ) {
					NoChangeThroatDiameter = ChangeConstantThroatReset;
					alpha[11] = ChangeConstantThroatReset;
					beta[11] = ChangeConstantThroatReset;
					givenArray[11] = ChangeConstantThroatReset;
					ThroatDiameter = ChangeConstantThroatReset;
					ThroatRetentionary = ChangeConstantThroatReset;
					constThroatEntry = ChangeConstantThroatReset;
				}
				if ( dep_sysEntry == 0 ) {
					constThroatEntry = givenArray[11];
					ThroatDiameter = givenArray[11];
					NoChangeThroatDiameter = givenArray[11];
					alpha[11] = givenArray[11];
				}
				if ( CTTentry == 0 ) {
					CTTentry = givenArray[20];
				}
				DiffInAxialTT();
				RefreshThroatDiameter();
				MinorDiameterSecondScreen();
				comparePDworm = alpha[11];
				// The comparison center distance is the mean of the worm and gear pitch diameters.
				// Example: 2 and 10 give 6.
				compareCD = ( alpha[16] + alpha[9] ) / 2;
				// Standard normal diametral pitch is π over normal circular pitch, and slot 6 is
				// its module. Example: 0.5236 gives 6.0 and 25.4/6 = 4.233.
				standardArray[5] = Math.PI / alpha[4];
				standardArray[6] = 25.4 / standardArray[5];
				break;
			case 18:
				//Center Distance data change
				item_chg = 18;
				Item_chg = 18;
				compareCD = ( alpha[16] + alpha[9] ) / 2;
				CenterDistanceRetainingRR = standardArray[18];
				if ( !initialDataEntry && ChangeConstantThroatReset > 0.0 ) {
					NoChangeThroatDiameter = ChangeConstantThroatReset;
					alpha[11] = ChangeConstantThroatReset;
					beta[11] = ChangeConstantThroatReset;
					givenArray[11] = ChangeConstantThroatReset;
					ThroatDiameter = ChangeConstantThroatReset;
					ThroatRetentionary = ChangeConstantThroatReset;
					constThroatEntry = ChangeConstantThroatReset;
				}
				break;
			case 20:
				//Fundamental CTT (Circular Tooth Thickness) change section
				//CTT is a linear thickness measurement along the worm pitch
				//length which is a linear length and is varied according to the
				//spur gear mating it for purposes of backlash.
				if ( dep_sys == 3 || dep_sys == 4 ) {
					//The receptical for a worm CTT and MOW change
					//tempCTTentry saves the CTT with the change and loads CTTentry
					givenArray[20] = tempCTTentry;
					convertFilletd20 = givenArray[20];
					alpha[20] = givenArray[20];
					convertFilletr21 = standardArray[21];
					tempMOBstd = standardArray[21];
				}
				alpha[22] = givenArray[22];
				standardArray[22] = givenArray[22];
				// The wire size is held in tempBallLatch for the whole CTT branch and restored to
				// alpha, standard and beta near the end of the branch, because the steps in
				// between reassign alpha[22].
				double tempBallLatch = alpha[22];
				if ( dep_sys != 4 ) {
					standardArray[11] = 1 / alpha[2] * 2 + alpha[9];
					NoChangeThroatStd = standardArray[11];
				}
				if ( dep_sys == 4 ) {
					standardArray[11] = 0.8 / alpha[2] * 2 + alpha[9];
					NoChangeThroatStd = standardArray[11];
					thirdcolArray[11] = standardArray[11];
				}
				ThroatDiameter = givenArray[11];
				beta[11] = givenArray[11];
				if ( NoChangeThroatDiameter == 0 ) {
					NoChangeThroatDiameter = ThroatDiameter;
				}
				if ( dep_sys == 3 ) {
					givenArray[20] = tempCTTentry;
				}
				alpha[20] = givenArray[20];
				beta[20] = alpha[20];
				beta[22] = alpha[22];
				beta[11] = alpha[11];
				thirdcolArray[11] = standardArray[11];
				alpha[12] = givenArray[12];
				// Axial circular pitch is π/DP, multiplied by 25.4 in metric. Example: DP 4 gives
				// 0.7854 in, or 19.949 mm.
				alpha[1] = Math.PI / alpha[2];
				if ( metric ) {
					alpha[1] = Math.PI / alpha[2] * 25.4;
				}
				alpha[7] = GearMath.arccos( alpha[10] / alpha[4] );
				// The gear tooth count is the worm starts times the ratio, rounded to a whole
				// number of teeth.
				alpha[8] = Math.Round( alpha[15] * alpha[19], 0 );
				// The lead angle is arctan(lead / (π × worm pitch diameter)). Example: lead 0.7854
				// and pitch diameter 2 give arctan(0.125) = 7.125°.
				alpha[14] = GearMath.arctand( alpha[13] / Math.PI / alpha[16] );
				if ( !Metric ) {
					// The wire values computed from the normal DP are replaced by the standard
					// wire two lines later, so after this block alpha, beta and given all hold
					// standardArray[22].
					alpha[22] = 1.728 / alpha[5];
					givenArray[22] = 1.728 / alpha[5];
					alpha[22] = standardArray[22];
					beta[22] = alpha[22];
					givenArray[22] = standardArray[22];
				}
				if ( Metric ) {
					alpha[22] = 1.728 / alpha[5] * 25.4;
					givenArray[22] = 1.728 / alpha[5] * 25.4;
					alpha[22] = standardArray[22];
					beta[22] = alpha[22];
					givenArray[22] = standardArray[22];
				}
				// SubMath runs before circ2mow here; the working and standard MOW below both take
				// alpha[31] as an argument.
				SubMath();
				//MOW can only be calculated from this mathset
				alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], givenArray[20], givenArray[22], alpha[14] );
				givenArray[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], givenArray[20], givenArray[22], alpha[14] );
				tempMOWShaper = alpha[21];
				beta[21] = alpha[21];
				standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8],
					standardArray[20], standardArray[22], standardArray[14] );
				alpha[24] = givenArray[21];
				alpha[43] = alpha[20];
				// A CTT at or below the standard marks a thinner tooth (PositiveCTT). The
				// third-column throat then drops below the standard throat by SumDiffInAxialTT.
				if ( givenArray[20] <= standardArray[20] ) {
					if ( dep_sys != 4 ) {
						standardArray[11] = 1 / alpha[2] * 2 + alpha[9];
						NoChangeThroatStd = standardArray[11];
					}
					if ( dep_sys == 4 ) {
						standardArray[11] = 0.8 / alpha[2] * 2 + alpha[9];
						NoChangeThroatStd = standardArray[11];
						thirdcolArray[11] = standardArray[11];
					}
					standardArray[11] = NoChangeThroatStd;
					NonStdCD = standardArray[11] - SumDiffInAxialTT;
					if ( SumDiffInAxialTT == 0 && dep_sys == 4 ) {
						NonStdCD = NoChangeThroatStd;
					}
					thirdcolArray[11] = NonStdCD;
					thirdcolThroatDiameter = NonStdCD;
					PositiveCTT = true;
					EqualCTT = false;
					alpha[11] = ThroatDiameter;
				} else {
					alpha[20] = givenArray[20];
					beta[20] = givenArray[20];
					EqualCTT = false;
					PositiveCTT = false;
				}
				if ( dep_sys != 3 ) {
					CTTentry = beta[20];
					alpha[20] = beta[20];
					givenArray[20] = beta[20];
				}
				CTT = standardArray[20];
				beta[22] = alpha[22];
				// This applies only when a changed throat exists, the CTT entry does not exceed
				// the standard and the rounded CTT is off the standard. The reduced throat is then
				// based on that changed throat.
				if ( ( ChangeDepthThroat > 0 && CTTentry <= CTT ) && Math.Round( alpha[20], 5 ) != Math.Round( standardArray[20], 5 ) ) {
					tempArray[11] = ChangeDepthThroat - SumDiffInAxialTT;
					NonStdCD = tempArray[11];
					thirdcolArray[11] = NonStdCD;
				}
				if ( Math.Round( alpha[20], 5 ) == Math.Round( standardArray[20], 5 ) ) {
					//When CTT is at the standard and where change is made
					standardArray[11] = NoChangeThroatStd;
					tempArray[11] = standardArray[11] - SumDiffInAxialTT;
					NonStdCD = tempArray[11];
					thirdcolArray[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else if ( Math.Round( alpha[20], 5 ) >= Math.Round( standardArray[20], 5 ) ) {
					//When CTT is transcendent upon standard and where change is made
					tempArray[11] = standardArray[11] - SumDiffInAxialTT;
					NonStdCD = tempArray[11];
					thirdcolArray[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else if ( Math.Round( alpha[20], 5 ) <= Math.Round( standardArray[20], 5 ) ) {
					//When CTT is less-than standard and where change is made
					tempArray[11] = standardArray[11] - SumDiffInAxialTT;
					NonStdCD = tempArray[11];
					thirdcolArray[11] = NonStdCD;
					NoChangeThirdColThroat = NonStdCD;
				} else {
					NonStdCD = 0.0;
					tempArray[11] = 0.0;
					thirdcolArray[11] = 0.0;
					CDThroatGear = 0.0;
					PositiveCTT = false;
					EqualCTT = true;
					cd[11] = 0.0;
					thirdcolThroatDiameter = 0.0;
					DisplayResultsThroat = 0.0;
				}
				if ( dep_sys == 3 && !initialDataEntry ) {
					//Recall on CTT entries based upon fillet changes
					combotempFullFilletCTT = alpha[20];
					combotempFullFilletMOB = alpha[21];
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
				givenArray[20] = alpha[20];
				beta[30] = alpha[20];
				givenArray[12] = alpha[12];
				// The throat goes back to the unchanged entry, because the branch above wrote
				// third-column values but must not change the user's throat.
				ThroatDiameter = NoChangeThroatDiameter;
				alpha[11] = NoChangeThroatDiameter;
				givenArray[11] = alpha[11];
				alpha[22] = tempBallLatch;
				standardArray[22] = tempBallLatch;
				beta[22] = tempBallLatch;
				if ( dep_sys == 3 ) {
					convertFilletd20 = alpha[20];
				}
				if ( dep_sys == 3 ) {
					convertFilletd21 = alpha[21];
				}
				// In depth systems 3 and 4 the CTT saved in tempCTTentry, and the standard MOW
				// saved at the top of this branch, replace what the math above produced.
				if ( dep_sys == 3 || dep_sys == 4 ) {
					//The receptical for a worm CTT and MOW change
					//tempCTTentry saves the CTT with the change and loads CTTentry
					givenArray[20] = tempCTTentry;
					convertFilletd20 = givenArray[20];
					alpha[20] = givenArray[20];
					standardArray[21] = tempMOBstd;
					thirdcolArray[21] = tempMOBstd;
					CTTentry = alpha[20];
				}
				UserDataEntryCTTentry = givenArray[20];
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = UserDataEntryCTTentry;
				}
				break;
			case 21:
				//Worm MOW (Measurement Over Wires) change
				if ( dep_sys == 3 || dep_sys == 4 ) {
					givenArray[20] = tempCTTentry;
					convertFilletd20 = givenArray[20];
					alpha[20] = givenArray[20];
					convertFilletr21 = standardArray[21];
					tempMOBstd = standardArray[21];
				}
				alpha[1] = Math.PI / alpha[2];
				if ( metric ) {
					alpha[1] = Math.PI / alpha[2] * 25.4;
				}
				alpha[7] = GearMath.arccos( alpha[10] / alpha[4] );
				alpha[8] = Math.Round( alpha[15] * alpha[19], 0 );
				alpha[14] = GearMath.arctand( alpha[13] / Math.PI / alpha[16] );
				givenArray[22] = standardArray[22];
				alpha[22] = standardArray[22];
				beta[22] = alpha[22];
				SubMath();
				//CTT can only be calculated from this mathset
				if ( alpha[20] > 0 ) {
					alpha[20] = ExternalHelicalMath.mow2circ( alpha[1], alpha[31], alpha[8], givenArray[21], givenArray[22], alpha[14] );
					beta[20] = alpha[20];
					alpha[43] = alpha[20];
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = alpha[20];
					}
				} else {
					givenArray[20] = ExternalHelicalMath.mow2circ( alpha[1], alpha[7], alpha[8], givenArray[21], givenArray[22], alpha[14] );
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = givenArray[20];
					}
				}
				// When MOW and wire both equal the standard and no CTT has been recorded, the CTT
				// is set to the standard.
				if ( alpha[21] == standardArray[21] && alpha[22] == standardArray[22] && alpha[43] == 0 ) {
					alpha[20] = standardArray[20];
					beta[20] = alpha[20];
					givenArray[20] = alpha[20];
					alpha[43] = alpha[20];
				}
				// When a negative CTT came back, it is recomputed. After a tooth-count change
				// (TeethCalc) the standard tooth set is also rebuilt below.
				if ( alpha[20] < 0 ) {
					alpha[20] = ExternalHelicalMath.mow2circ( alpha[1], alpha[7], alpha[8], givenArray[21], givenArray[22], alpha[14] );
					beta[20] = alpha[20];
					if ( TeethCalc ) {
						standardArray[20] = alpha[20];
						standardArray[21] = alpha[21];
						alpha[24] = alpha[21];
						alpha[9] = ( alpha[18] - ( alpha[16] / 2 ) ) * 2;
						standardArray[9] = ( standardArray[18] - ( standardArray[16] / 2 ) ) * 2;
						alpha[8] = Math.Round( alpha[15] * alpha[19], 0 );
						standardArray[8] = alpha[8];
						// The standard CTT is half the circular pitch, and the whole depth is
						// 0.6866 × pitch. Example: pitch 0.7854 gives CTT 0.3927 and whole depth
						// 0.5393.
						alpha[20] = alpha[1] / 2;
						standardArray[20] = standardArray[1] / 2;
						alpha[43] = alpha[20];
						alpha[12] = alpha[1] * 0.6866;
						standardArray[12] = standardArray[1] * 0.6866;
						alpha[19] = alpha[8] / alpha[15];
						standardArray[19] = standardArray[8] / standardArray[15];
					}
					if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
						tempCTTentry = alpha[20];
					}
				}
				if ( dep_sys == 3 || dep_sys == 4 ) {
					convertFilletd20 = alpha[20];
					givenArray[20] = alpha[20];
					CTTentry = alpha[20];
				}
				if ( dep_sys == 3 || dep_sys == 4 ) {
					convertFilletd21 = alpha[21];
					givenArray[21] = alpha[21];
				}
				alpha[43] = givenArray[20];
				CTTentry = alpha[20];
				beta[30] = alpha[20];
				alpha[30] = alpha[20];
				thirdcolArray[20] = standardArray[20];
				thirdcolArray[21] = standardArray[21];
				// Depth systems 3, 4 and 5 keep the CTT entry and the standard MOW captured before
				// the conversion, so a MOW edit does not overwrite them.
				if ( dep_sys == 3 || dep_sys == 4 || dep_sys == 5 ) {
					givenArray[20] = tempCTTentry;
					convertFilletd20 = givenArray[20];
					alpha[20] = givenArray[20];
					standardArray[21] = tempMOBstd;
					thirdcolArray[21] = tempMOBstd;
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
				thirdcolArray[20] = standardArray[20];
				thirdcolArray[25] = standardArray[20];
				beta[18] = alpha[18];
				alpha[20] = givenArray[20];
				beta[20] = alpha[20];
				// The entered CTT is saved in alpha[41] before the wire math replaces alpha[20]
				// with half pitch. It is restored after the MOW calculation.
				alpha[41] = givenArray[20];
				alpha[21] = givenArray[21];
				alpha[22] = givenArray[22];
				beta[22] = alpha[22];
				BallStandard = alpha[22];
				if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" ) {
					alpha[18] = tempCenterDistance;
				}
				if ( dep_sys == 4 ) {
					tempCTTentry = alpha[20];
					tempCTT = standardArray[20];
				}
				standardArray[22] = alpha[22];
				alpha[1] = Math.PI / alpha[2];
				if ( metric ) {
					alpha[1] = Math.PI / alpha[2] * 25.4;
				}
				alpha[7] = GearMath.arccos( alpha[10] / alpha[4] );
				alpha[8] = Math.Round( alpha[15] * alpha[19], 0 );
				alpha[14] = GearMath.arctand( alpha[13] / Math.PI / alpha[16] );
				alpha[5] = standardArray[5];
				givenArray[5] = standardArray[5];
				// When CTT or MOW is zero, the standard pair is used so that the wire math has a
				// tooth thickness to work from.
				if ( alpha[20] == 0 || alpha[21] == 0 ) {
					alpha[20] = standardArray[20];
					alpha[21] = standardArray[21];
				}
				SubMath();
				alpha[20] = alpha[1] / 2;
				if ( alpha[20] != standardArray[20] ) {
					alpha[26] = givenArray[20];
				}
				alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], alpha[20], givenArray[22], alpha[14] );
				beta[21] = alpha[21];
				alpha[20] = alpha[1] / 2;
				SubMath();
				standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], alpha[20], standardArray[22], standardArray[14] );
				// When a standard CTT was captured, the standard MOW is recomputed from that
				// thickness instead of half pitch.
				if ( thirdcolArray[25] > 0 ) {
					SubMath();
					standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], thirdcolArray[25], standardArray[22], standardArray[14] );
				}
				alpha[24] = givenArray[21];
				alpha[20] = alpha[41];
				givenArray[20] = alpha[41];
				alpha[20] = alpha[41];
				beta[30] = alpha[20];
				givenArray[20] = alpha[41];
				alpha[22] = beta[22];
				standardArray[20] = thirdcolArray[20];
				CDBallDiameter = alpha[22];
				// Depth system 4 restores the CTT entry and standard saved before the wire math.
				if ( dep_sys == 4 ) {
					alpha[20] = tempCTTentry;
					CTTentry = tempCTTentry;
					beta[20] = tempCTTentry;
					alpha[30] = tempCTTentry;
					givenArray[20] = tempCTTentry;
					alpha[46] = tempCTTentry;
					AGMACTTentry = tempCTTentry;
					standardArray[20] = tempCTT;
					thirdcolArray[20] = tempCTT;
					AGMActt = tempCTT;
					CTT = tempCTT;
				}
				CTTentry = alpha[20];
				break;
			}
			alpha[43] = givenArray[20];
			alpha[24] = givenArray[21];
			alpha[25] = givenArray[22];
			//Start of the second set of worm math
			//Consideration is given here to lead and helix angle as well as pitch, module dp and lead
			//as separate starting points
			if ( item_chg == 9 ) {
				//Pitch from the gear pitch diameter
				alpha[1] = alpha[9] * Math.PI / alpha[8];
				standardArray[1] = alpha[9] * Math.PI / alpha[8];
				// Gear pitch diameter and lead edits are turned into a pitch change (item 1), so
				// the pitch sections below run for them.
				item_chg = 1;
			}
			if ( item_chg == 13 ) {
				//Lead user-input sensitivity
				alpha[1] = alpha[13] / alpha[15];
				standardArray[1] = alpha[1];
				item_chg = 1;
			}
			if ( item_chg == 14 ) {
				//Helix Angle user-input sensitivity
				alpha[16] = alpha[13] / GearMath.Tangent( alpha[14] ) / Math.PI;
				standardArray[16] = alpha[16];
			}
			if ( item_chg == 1 ) {
				//Pitch user-input sensitivity
				alpha[2] = Math.PI / alpha[1];
				if ( metric ) {
					alpha[2] = alpha[2] * 25.4;
				}
				alpha[3] = 25.4 / alpha[2];
				if ( metric ) {
					alpha[3] = alpha[1] / Math.PI;
				}
			}
			if ( item_chg == 2 ) {
				//User-input Module (dp) sensitivity
				alpha[1] = Math.PI / alpha[2];
				if ( metric ) {
					alpha[1] = alpha[1] * 25.4;
				}
				alpha[3] = 25.4 / alpha[2];
				// When the worm pitch diameter or center distance is off the standard, the shaper
				// cutter pressure angle is recomputed. Otherwise the whole shaper set (1 to 22) is
				// cleared.
				if ( alpha[16] != standardArray[16] || alpha[18] != standardArray[18] ) {
					tempArray[7] = GearMath.arccos( alpha[10] / tempArray[4] );
				} else {
					for ( int i = 1; i < 23; i++ ) {
						tempArray[i] = 0.0;
					}
				}
				beta[7] = tempArray[7];
			}
			if ( item_chg == 3 ) {
				//Pitch (p) user-input section
				alpha[1] = Math.PI * alpha[3] / 25.4;
				if ( metric ) {
					alpha[1] = Math.PI * alpha[3];
				}
				alpha[2] = 25.4 / alpha[3];
			}
			// The pitch, DP and module just derived become the standard for the equations below.
			for ( int i = 1; i <= 3; i++ ) {
				standardArray[i] = alpha[i];
			}
			//Below are the main equations with change promulgation
			if ( item_chg < 4 ) {
				standardArray[13] = alpha[1] * alpha[15];
				alpha[13] = standardArray[13];
				// The standard throat is (N + 2)·p/π. Example: 40 teeth and pitch 0.7854 give
				// 10.5, and the gear pitch diameter N·p/π is 10.
				standardArray[11] = ( alpha[8] + 2 ) * alpha[1] / Math.PI;
				standardArray[12] = 0.6866 * alpha[1];
				alpha[9] = alpha[8] * alpha[1] / Math.PI;
				standardArray[9] = alpha[9];
				beta[9] = alpha[9];
				standardArray[14] = GearMath.arctand( alpha[13] / Math.PI / alpha[16] );
				standardArray[14] = alpha[14];
				beta[14] = alpha[14];
			}
			if ( item_chg == 16 ) {
				//Worm Pitch Diameter data change
				if ( dep_sysEntry == 0 ) {
					constThroatEntry = givenArray[11];
					ThroatDiameter = givenArray[11];
					NoChangeThroatDiameter = givenArray[11];
					alpha[11] = givenArray[11];
				}
				// The throat and whole depth are held in locals, because SubMath and the standard
				// rebuild below can change alpha[11] and alpha[12]. They are restored after the
				// center distance checks.
				double TATtransfer1 = alpha[11];
				double TDtransfer1 = alpha[12];
				beta[18] = standardArray[18];
				beta[16] = alpha[16];
				// The pitch diameter matches the saved shaper value, so the offset state is
				// dropped: tempArray is cleared and the standard center distance is rebuilt from
				// the pitch diameters.
				if ( alpha[16] == Math.Round( tempArray[16], 5 ) ) {
					// The worm outside diameter is the pitch diameter plus two addenda of 1/DP.
					// Example: DP 4 and pitch diameter 2 give 2.5.
					alpha[17] = 2 / alpha[2] + alpha[16];
					if ( Metric ) {
						alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
					}
					beta[17] = alpha[17];
					standardArray[17] = 2 / standardArray[2] + standardArray[16];
					for ( int i = 1; i < 23; i++ ) {
						tempArray[i] = 0.0;
					}
					standardArray[16] = alpha[16];
					standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
					SubMath();
					standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], standardArray[20], standardArray[22], standardArray[14] );
					thirdcolArray[21] = standardArray[21];
					standardArray[14] = GearMath.arctand( standardArray[13] / Math.PI / standardArray[16] );
					thirdcolArray[14] = standardArray[14];
					if ( dep_sys == 5 ) {
						standardArray[12] = Addendum + Dedendum;
					}
					OperatingMessaging = false;
				} else if ( alpha[16] != standardArray[16] || tempArray[16] > 0.0 ) {
					if ( dep_sysEntry == 0 ) {
						constThroatEntry = givenArray[11];
						ThroatDiameter = givenArray[11];
						NoChangeThroatDiameter = givenArray[11];
						alpha[11] = givenArray[11];
					}
					if ( Metric == false ) {
						tempArray[4] = GearMath.Cosine( standardArray[14] ) * alpha[1];
					} else {
						tempArray[4] = GearMath.Cosine( standardArray[14] ) * alpha[1] * 25.4;
					}
					beta[16] = standardArray[16];
					beta[22] = alpha[22];
					beta[14] = alpha[14];
					alpha[22] = beta[22];
					alpha[17] = 2 / alpha[2] + alpha[16];
					if ( Metric ) {
						alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
					}
					beta[17] = alpha[17];
					standardArray[17] = 2 / standardArray[2] + standardArray[16];
					if ( Metric ) {
						standardArray[17] = 2 / standardArray[2] * 25.4 + standardArray[16];
					}
					tempArray[16] = beta[16];
					if ( tempArray[18] > 0 ) {
						beta[18] = tempArray[18];
					}
					standardArray[18] = alpha[18];
					tempArray[7] = GearMath.arccos( alpha[10] / tempArray[4] );
					SubMath();
					standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], standardArray[20], standardArray[22], standardArray[14] );
					CenterDistanceRetaining = tempArray[18];
					thirdcolArray[18] = alpha[18];
					NormalPA = tempArray[7];
					OperatingMessaging = true;
					boolMathErrorCorr = true;
				}
				if ( alpha[16] == Math.Round( standardArray[16], 5 ) ) {
					if ( alpha[2] == standardArray[2] ) {
						alpha[17] = 2 / alpha[2] + alpha[16];
						if ( Metric ) {
							alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
						}
						standardArray[17] = alpha[17];
						beta[17] = alpha[17];
						standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
					} else {
						alpha[17] = 2 / alpha[2] + alpha[16];
						if ( Metric ) {
							alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
						}
						standardArray[17] = 2 / standardArray[2] + standardArray[16];
						if ( Metric ) {
							standardArray[17] = 2 / standardArray[2] * 25.4 + standardArray[16];
						}
						beta[17] = alpha[17];
						standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
						beta[18] = tempArray[18];
					}
					CenterDistanceRetaining = 0.0;
					OperatingMessaging = false;
				}
				if ( alpha[18] == tempArray[18] && alpha[18] != standardArray[18] ) {
					standardArray[18] = tempArray[18];
				}
				if ( alpha[16] != tempArray[16] && tempArray[16] > 0.0 ) {
					standardArray[18] = alpha[18];
				}
				alpha[11] = TATtransfer1;
				alpha[12] = TDtransfer1;
				if ( alpha[18] != tempArray[18] || CenterDistanceRetaining > 0 ) {
					if ( tempArray[1] < 0.0 && tempArray[2] < 0.0 && tempArray[3] < 0.0 ) {
						SubMath();
						alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], alpha[20], alpha[22], alpha[14] );
						standardArray[9] = standardArray[8] * standardArray[1] / Math.PI;
						thirdcolArray[9] = standardArray[9];
						standardArray[10] = standardArray[4] * GearMath.Cosine( standardArray[7] );
						thirdcolArray[10] = standardArray[10];
					}
				}
				if ( alpha[16] == standardArray[16] ) {
					alpha[5] = alpha[2] / GearMath.Cosine( alpha[14] );
					standardArray[5] = standardArray[2] / GearMath.Cosine( standardArray[14] );
				}
				// The third-column throat is the standard throat reduced by the axial tooth
				// thickness difference.
				NonStdCD = standardArray[11] - SumDiffInAxialTT;
				thirdcolArray[11] = NonStdCD;
				NoChangeThirdColThroat = NonStdCD;
				thirdcolThroatDiameter = NonStdCD;
				if ( dep_sys == 5 ) {
					standardArray[12] = Addendum + Dedendum;
				}
				NoChangeThroatDiameter = alpha[11];
				ThroatDiameter = alpha[11];
				givenArray[11] = alpha[11];
				tempArray[12] = standardArray[12];
				standardArray[9] = standardArray[8] * standardArray[1] / Math.PI;
				thirdcolArray[9] = standardArray[9];
				thirdcol();
				RefreshThroatDiameter();
			}
			// The edited item number is formatted as two digits and searched in a space-separated
			// list. Because the list starts with a space, every listed code is found at an index
			// above zero, so items 1 to 7, 9, 13, 14 and 16 enter this block. Any other item gives
			// -1 and is skipped.
			if ( " 01 02 03 04 05 06 07 09 13 14 16".IndexOf( item_chg.ToString( "00" ) ) > 0 ) {
				standardArray[item_chg] = alpha[item_chg];
				if ( item_chg == 14 ) {
					alpha[16] = alpha[13] / GearMath.Tangent( alpha[14] ) / Math.PI;
					standardArray[16] = alpha[16];
				}
				if ( item_chg != 4 ) {
					// Each derived value is skipped when it is the one the user edited, so the
					// entered value is not overwritten by its own inverse.
					alpha[4] = GearMath.Cosine( alpha[14] ) * alpha[1];
				}
				if ( item_chg != 5 ) {
					alpha[5] = Math.PI / alpha[4];
					if ( metric ) {
						alpha[5] = alpha[5] * 25.4;
					}
				}
				if ( item_chg != 6 ) {
					alpha[6] = 25.4 / alpha[5];
				}
				if ( item_chg != 13 && item_chg != 14 ) {
					// A pressure angle of 90° or more has no valid base pitch, so -1 is stored as
					// a marker instead.
					if ( alpha[7] >= 90 ) {
						alpha[7] = -1;
					} else {
						alpha[10] = alpha[4] * GearMath.Cosine( alpha[7] );
					}
					standardArray[10] = alpha[10];
					chgd_p_a( alpha[16], alpha[4], alpha[15], ref alpha[14], ref alpha[1] );
					new_axcp();
				}
				if ( item_chg > 3 && item_chg < 8 ) {
					switch ( item_chg ) {
					case 04:
						alpha[5] = Math.PI / alpha[4];
						if ( metric ) {
							alpha[5] = 25.4 * alpha[5];
						}
						alpha[6] = 25.4 / alpha[5];
						break;
					case 05:
						alpha[4] = Math.PI / alpha[5];
						if ( metric ) {
							alpha[4] = 25.4 * alpha[4];
						}
						alpha[6] = 25.4 / alpha[5];
						break;
					case 06:
						alpha[5] = 25.4 / alpha[6];
						alpha[4] = Math.PI / alpha[5];
						if ( metric ) {
							alpha[4] = alpha[4] * 25.4;
						}
						break;
					case 07:
						if ( Metric ) {
							alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], beta[20], alpha[22], alpha[14] ) * 25.4;
						} else {
							alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], beta[20], alpha[22], alpha[14] );
						}
						break;
					}
					// The normal pitch must exceed the base pitch for the pressure angle to exist.
					// Otherwise the edited item is set to -1.
					if ( alpha[4] > alpha[10] ) {
						chgd_p_a( alpha[16], alpha[4], alpha[15], ref alpha[14], ref alpha[1] );
						new_axcp();
						standardArray[14] = alpha[14];
					} else {
						alpha[item_chg] = -1;
					}
				}
				alpha[10] = alpha[4] * GearMath.Cosine( alpha[7] );
				standardArray[10] = alpha[10];
				// The worm outside diameter is the pitch diameter plus 2·p/π, which equals two
				// addenda of 1/DP in inch units.
				alpha[17] = alpha[16] + 2 * alpha[1] / Math.PI;
				standardArray[17] = alpha[17];
				if ( Metric ) {
					alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
				}
				standardArray[17] = alpha[17];
				standardArray[18] = ( alpha[16] + alpha[9] ) / 2;
			}
			if ( item_chg == 10 && alpha[4] > alpha[10] ) {
				alpha[7] = GearMath.arccos( alpha[10] / alpha[4] );
				standardArray[7] = alpha[7];
				standardArray[10] = alpha[10];
			}
			if ( item_chg == 11 ) {
				//Here the Throat Diameter to mathematically define the driver Whole Depth
				standardArray[11] = ( alpha[8] + 2 ) * alpha[1] / Math.PI;
				// A throat within tolerance of the standard gives the standard whole depth.
				// Otherwise the throat change is added to the current whole depth.
				if ( Math.Abs( alpha[11] - standardArray[11] ) < tolerance ) {
					alpha[12] = 0.6866 * alpha[1];
				} else {
					alpha[12] = alpha[11] - standardArray[11] + alpha[12];
				}
				alpha[17] = alpha[16] + ( alpha[11] - alpha[9] );
				if ( Metric ) {
					alpha[17] = 2 / alpha[2] * 25.4 + alpha[16];
				}
				boolThroatDiameterGear = true;
				// With a thinner CTT and a nonzero axial difference smaller than the throat, a
				// reduced center-distance throat is shown. A CTT at the standard clears the
				// difference.
				if ( PositiveCTT ) {
					if ( Math.Round( alpha[20], 5 ) != Math.Round( standardArray[20], 5 ) ) {
						if ( SumDiffInAxialTT > 0 ) {
							//First mention of the fundamental SumDiffInAxialTT variable concept
							if ( SumDiffInAxialTT < alpha[11] ) {
								NonStdCD = alpha[11] - SumDiffInAxialTT;
								thirdcolArray[11] = NonStdCD;
								thirdcolThroatDiameter = NonStdCD;
								CDThroatGear = NonStdCD;
								boolThroatDiameterGear = true;
							}
						}
						EqualCTT = false;
					} else {
						if ( Math.Round( alpha[20], 5 ) == Math.Round( standardArray[20], 5 ) ) {
							SumDiffInAxialTT = 0.0;
							NonStdCD = 0.0;
							tempArray[11] = 0.0;
							alpha[20] = standardArray[20];
							beta[30] = alpha[20];
							alpha[11] = standardArray[11];
							alpha[17] = standardArray[17];
							EqualCTT = true;
						}
					}
				} else {
					//Throat diameter changes normally
					SumDiffInAxialTT = 0.0;
					NonStdCD = 0;
					tempArray[11] = 0;
					alpha[20] = standardArray[20];
					beta[30] = alpha[20];
					alpha[11] = standardArray[11];
					alpha[17] = standardArray[17];
					EqualCTT = false;
					if ( Math.Round( alpha[20], 5 ) != Math.Round( standardArray[20], 5 ) ) {
						if ( SumDiffInAxialTT > 0 && SumDiffInAxialTT < alpha[11] ) {
							NonStdCD = alpha[11] - SumDiffInAxialTT;
							thirdcolArray[11] = NonStdCD;
							thirdcolThroatDiameter = NonStdCD;
							CDThroatGear = NonStdCD;
							boolThroatDiameterGear = true;
						}
						EqualCTT = false;
					} else if ( Math.Round( alpha[20], 5 ) == Math.Round( standardArray[20], 5 ) ) {
						SumDiffInAxialTT = 0.0;
						NonStdCD = 0.0;
						tempArray[11] = 0.0;
						alpha[20] = standardArray[20];
						beta[30] = alpha[20];
						alpha[11] = standardArray[11];
						alpha[17] = standardArray[17];
						EqualCTT = true;
					}
				}
				// The throat the user entered is put back after the branches above may have set it
				// to the standard.
				alpha[11] = ThroatDiameter;
				if ( Math.Round( alpha[20], 5 ) == Math.Round( standardArray[20], 5 ) ) {
					EqualCTT = true;
				}
				cd[11] = alpha[11];
			}
			if ( item_chg == 15 ) {
				//Starting position for the worm thread starts changes
				if ( StandardPitchDiameter > 0.0 ) {
					alpha[16] = StandardPitchDiameter;
				}
				// The ratio is gear teeth over the rounded number of starts. Example: 40 teeth and
				// 2 starts give 20.
				alpha[19] = alpha[8] / Math.Round( alpha[15], 0 );
				alpha[13] = Math.Round( alpha[15], 0 ) * alpha[1];
				if ( alpha[16] > 0.0 ) {
					alpha[14] = GearMath.arctand( alpha[13] / Math.PI / alpha[16] );
				}
				alpha[4] = alpha[1] * GearMath.Cosine( alpha[14] );
				if ( metric ) {
					alpha[5] = Math.PI / alpha[4] * 25.4;
				} else {
					alpha[5] = Math.PI / alpha[4];
				}
				alpha[6] = 25.4 / alpha[5];
				alpha[10] = alpha[4] * GearMath.Cosine( alpha[7] );
				alpha[11] = ( alpha[8] + 2 ) * alpha[1] / Math.PI;
				// A saved shaper gear pitch diameter takes precedence over the working one when
				// the center distance is rebuilt.
				if ( tempArray[9] > 0.0 ) {
					alpha[18] = ( alpha[16] + tempArray[9] ) / 2;
				} else {
					alpha[18] = ( alpha[16] + alpha[9] ) / 2;
				}
				standardArray[19] = alpha[19];
				standardArray[13] = alpha[13];
				standardArray[14] = alpha[14];
				standardArray[10] = alpha[10];
				standardArray[11] = alpha[11];
				standardArray[18] = alpha[18];
				standardArray[15] = alpha[15];
			}
			if ( item_chg == 19 || item_chg == 08 ) {
				if ( item_chg == 19 ) {
					alpha[08] = Math.Round( alpha[15], 0 ) * alpha[19];
				}
				if ( item_chg == 08 ) {
					if ( StandardPitchDiameter > 0.0 ) {
						alpha[16] = StandardPitchDiameter;
					}
					alpha[19] = alpha[8] / Math.Round( alpha[15], 0 );
					standardArray[19] = alpha[19];
					SubMath();
					alpha[20] = alpha[1] / 2;
					// A CTT entry that differs from the standard is kept rather than reset to half
					// pitch.
					if ( alpha[20] != standardArray[20] ) {
						alpha[20] = givenArray[20];
					}
					alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], alpha[20], alpha[22], alpha[14] );
					if ( givenArray[20] != standardArray[20] ) {
						alpha[26] = standardArray[20];
					}
					standardArray[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], alpha[26], alpha[22], alpha[14] );
					TeethCalc = true;
				}
				standardArray[19] = alpha[19];
				standardArray[8] = alpha[8];
				alpha[9] = alpha[8] * alpha[1] / Math.PI;
				alpha[11] = ( alpha[8] + 2 ) * alpha[1] / Math.PI;
				alpha[12] = 0.6866 * alpha[1];
				if ( tempArray[9] > 0.0 ) {
					alpha[18] = ( alpha[16] + tempArray[9] ) / 2;
				} else {
					alpha[18] = ( alpha[16] + alpha[9] ) / 2;
				}
				standardArray[9] = alpha[9];
				standardArray[11] = alpha[11];
				standardArray[18] = alpha[18];
				standardArray[21] = alpha[21];
			}
			//Worm outside diameter user-input sensitivity
			if ( item_chg == 17 ) {
				beta[17] = givenArray[17];
				tempMajorDiameterWorm = givenArray[17];
				standardArray[17] = alpha[16] + 2 * alpha[1] / Math.PI;
				// The gear throat follows the worm outside diameter: the gear pitch diameter plus
				// the worm addendum on both sides.
				alpha[11] = alpha[9] + ( alpha[17] - alpha[16] );
				tempThroatDiameterGear = alpha[11];
				if ( Math.Abs( alpha[11] - standardArray[11] ) < tolerance ) {
					alpha[12] = 0.6866 * alpha[1];
				} else {
					alpha[12] = alpha[11] - standardArray[11] + alpha[12];
				}
				tempWholeDepth = alpha[12];
			}
			switch ( dep_sys ) {
			//Current work space WholeDepth follows
			case 1:
				// Depth system 1 uses a whole depth of 2.1571/DP, and depth system 4 uses 1.8/DP.
				// Example: DP 4 gives 0.5393 and 0.45. In metric the values are scaled by 25.4.
				alpha[12] = 2.1571 / alpha[2];
				tempArray[1] = standardArray[1];
				if ( metric ) {
					alpha[12] = alpha[12] * 25.4;
					givenArray[12] = givenArray[12] * 25.4;
				}
				break;
			case 2:
				if ( metric ) {
					alpha[12] = alpha[12] * 25.4;
					givenArray[12] = givenArray[12] * 25.4;
					standardArray[12] = standardArray[12] * 25.4;
				}
				break;
			case 3:
				if ( metric ) {
					alpha[12] = alpha[12] * 25.4;
					givenArray[12] = givenArray[12] * 25.4;
					standardArray[12] = standardArray[12] * 25.4;
				}
				break;
			case 4:
				alpha[12] = 1.8 / alpha[2];
				givenArray[12] = 1.8 / alpha[2];
				standardArray[12] = 1.8 / alpha[2];
				if ( metric ) {
					alpha[12] = alpha[12] * 25.4;
					givenArray[12] = givenArray[12] * 25.4;
					standardArray[12] = standardArray[12] * 25.4;
				}
				break;
			case 5:
				standardArray[9] = alpha[6] - 2 * standardArray[13];
				standardArray[10] = alpha[6] + 2 * standardArray[12];
				standardArray[11] = ( standardArray[10] - standardArray[9] ) / 2;
				if ( setToMaxTipRadius ) {
					// The maximum tip radius is computed once per request and reduced by the
					// tolerance before rounding to 5 decimals, so it stays below the limit.
					tip_rad = WormMath.get_max_tiprad( alpha[1], standardArray[16], alpha[6], standardArray[9], alpha[4] );
					tip_rad = Math.Round( tip_rad - tolerance, 5 );
					setToMaxTipRadius = false;
				}
				if ( metric ) {
					alpha[12] = alpha[12] * 25.4;
					givenArray[12] = givenArray[12] * 25.4;
					standardArray[12] = standardArray[12] * 25.4;
				}
				// When the center distance or the worm pitch diameter is off the standard, the
				// standard set is copied into tempArray as the shaper cutter set. The count,
				// ratio, lead, outside diameter and center distance slots are cleared.
				if ( alpha[18] != standardArray[18] ) {
					for ( int i = 1; i < 23; i++ ) {
						tempArray[i] = standardArray[i];
					}
					tempArray[8] = 0.0;
					tempArray[10] = 0.0;
					tempArray[13] = 0.0;
					tempArray[15] = 0.0;
					tempArray[17] = 0.0;
					tempArray[18] = 0.0;
					tempArray[19] = 0.0;
				} else if ( alpha[16] != standardArray[16] ) {
					for ( int i = 1; i < 23; i++ ) {
						tempArray[i] = standardArray[i];
					}
					tempArray[8] = 0.0;
					tempArray[10] = 0.0;
					tempArray[13] = 0.0;
					tempArray[15] = 0.0;
					tempArray[17] = 0.0;
					tempArray[18] = 0.0;
					tempArray[19] = 0.0;
				}
				break;
			}
			if ( item_chg == 18 ) {
				//Simply...this is worm-gear styled Gear Profile Index used to track initial
				//Item_chg
				Item_chg = 18;
				thirdcolArray[20] = standardArray[20];
				beta[18] = givenArray[18];
				if ( alpha[18] != standardArray[18] ) {
					OperatingMessaging = true;
					standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
				}
				if ( entered == "S" ) {
					alpha[11] = givenArray[11];
					ThroatDiameter = givenArray[11];
				} else if ( entered == "O" ) {
					alpha[11] = givenArray[11];
					ThroatDiameter = givenArray[11];
				}
				BallStandard = alpha[22];
				if ( alpha[18] == tempArray[24] ) {
					boolCenterDistance = true;
				}
				if ( !OperatingMessaging ) {
					beta[21] = alpha[21];
					beta[22] = alpha[22];
					if ( entered == "S" ) {
						if ( StandardPitchDiameter > 0 ) {
							alpha[16] = StandardPitchDiameter;
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						} else if ( alpha[18] <= 0 ) {
							alpha[18] = UserEntryCenterDistance;
							beta[18] = alpha[18];
						}
						if ( alpha[18] == 0 ) {
							alpha[18] = UserEntryCenterDistance;
							beta[18] = alpha[18];
						}
						// The standard wire is 1.6458·p/π. Example: pitch 0.7854 gives 0.41145.
						BallStandard = 1.6458 * alpha[1] / Math.PI;
						alpha[22] = BallStandard;
						standardArray[22] = BallStandard;
						tempArray[22] = BallStandard;
						beta[22] = BallStandard;
						tempCenterDistanceRecovery = alpha[18];
					} else if ( entered == "O" && alpha[1] / 2 == givenArray[20] ) {
						transverseCTT = alpha[20] * GearMath.Cosine( alpha[14] );
						var modCtt = alpha[4] - transverseCTT;
						alpha[22] = ExternalHelicalMath.opt_pin( modCtt, alpha[4], alpha[7], alpha[14], alpha[8] );
						beta[22] = alpha[22];
						CDBallDiameter = alpha[22];
						standardArray[22] = alpha[22];
					} else if ( entered == "O" ) {
						if ( StandardPitchDiameter > 0 ) {
							alpha[16] = StandardPitchDiameter;
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						} else if ( alpha[18] <= 0 ) {
							alpha[18] = UserEntryCenterDistance;
							beta[18] = alpha[18];
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						}
						transverseCTT = alpha[20] * GearMath.Cosine( alpha[14] );
						TransversePressureAngle = GearMath.arctand( GearMath.Tangent( alpha[7] ) / GearMath.Cosine( alpha[14] ) );
						CDBallDiameter = givenArray[32];
						var modCtt = alpha[4] - transverseCTT;
						alpha[22] = ExternalHelicalMath.opt_pin( modCtt, alpha[4], alpha[7], alpha[14], alpha[8] );
						beta[22] = alpha[22];
						standardArray[22] = alpha[22];
					} else {
						if ( StandardPitchDiameter > 0 ) {
							alpha[16] = StandardPitchDiameter;
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						} else if ( alpha[18] <= 0 ) {
							alpha[18] = UserEntryCenterDistance;
							beta[18] = alpha[18];
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						}
						transverseCTT = alpha[20] * GearMath.Cosine( alpha[14] );
						var modCtt = alpha[4] - alpha[20] * GearMath.Cosine( alpha[14] );
						if ( alpha[20] > 0 ) {
							modCtt = alpha[1] - alpha[20];
						}
						alpha[32] = ExternalHelicalMath.opt_pin( modCtt, alpha[4], alpha[7], alpha[14], alpha[8] );
						standardArray[22] = alpha[22];
					}
					if ( entered == "" ) {
						alpha[22] = beta[22];
					}
				}
				// A center distance that matches the standard or the saved one to 5 decimals
				// counts as standard, and the operating message is cleared.
				if ( alpha[18] == Math.Round( standardArray[18], 5 ) ||
					alpha[18] == Math.Round( tempArray[18], 5 ) || ( ( alpha[16] == standardArray[16] ) && ( alpha[18] == standardArray[18] ) ) ) {
					OperatingMessaging = false;
					boolCenterDistance = false;
					standardArray[18] = alpha[18];
					thirdcolArray[18] = alpha[18];
				} else if ( alpha[18] != Math.Round( standardArray[18], 5 ) ) {
					//Coordiates condition for addendum modification equation
					//under these necessary circumstances
					beta[18] = standardArray[18];
					standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
					beta[22] = alpha[22];
					beta[14] = alpha[14];
					alpha[22] = beta[22];
					beta[16] = 0;
					DepthChange = false;
					OperatingMessaging = true;
				}
				// A negative or zero center distance is replaced by the user's entered center
				// distance, with the standard worm pitch diameter when one exists.
				if ( alpha[18] < 0 || ( givenArray[18] < 0 && givenArray[18] != alpha[18] ) ) {
					if ( StandardPitchDiameter > 0 ) {
						alpha[16] = StandardPitchDiameter;
					}
					alpha[18] = UserEntryCenterDistance;
				}
				if ( alpha[18] == 0 ) {
					if ( StandardPitchDiameter > 0 ) {
						alpha[16] = StandardPitchDiameter;
					}
					alpha[18] = UserEntryCenterDistance;
					beta[18] = alpha[18];
				}
				alpha[22] = BallStandard;
				standardArray[22] = BallStandard;
				if ( entered == "S" || entered == "O" ) {
					if ( entered == "S" ) {
						BallStandard = 1.6458 * alpha[1] / Math.PI;
						alpha[22] = BallStandard;
						standardArray[22] = BallStandard;
						tempArray[22] = BallStandard;
						beta[22] = BallStandard;
						beta[22] = alpha[22];
						standardArray[22] = alpha[22];
						thirdcolArray[22] = standardArray[22];
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						}
						SubMath();
						alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], alpha[20], alpha[22], alpha[14] );
						beta[21] = alpha[21];
						CTT = alpha[21];
						standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], standardArray[20], standardArray[22], standardArray[14] );
					} else if ( entered == "O" ) {
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						} else if ( alpha[18] <= 0 ) {
							if ( StandardPitchDiameter > 0 ) {
								alpha[16] = StandardPitchDiameter;
							}
							alpha[18] = UserEntryCenterDistance;
							beta[18] = alpha[18];
						}
						if ( beta[18] > 0 ) {
							alpha[18] = beta[18];
						}
						transverseCTT = alpha[20] * GearMath.Cosine( alpha[14] );
						var modCtt = alpha[4] - transverseCTT;
						alpha[32] = ExternalHelicalMath.opt_pin( modCtt, alpha[4], alpha[7], alpha[14], alpha[8] );
						beta[22] = alpha[22];
						standardArray[22] = alpha[22];
						SubMath();
						alpha[21] = ExternalHelicalMath.circ2mow( alpha[1], alpha[31], alpha[8], givenArray[20], beta[22], alpha[14] );
						standardArray[21] = ExternalHelicalMath.circ2mow( standardArray[1], alpha[31], standardArray[8], standardArray[20], standardArray[22], standardArray[14] );
						modCtt = alpha[4] - transverseCTT;
						alpha[32] = ExternalHelicalMath.opt_pin( modCtt, alpha[4], alpha[7], alpha[14], alpha[8] );
						beta[22] = alpha[22];
						standardArray[22] = alpha[22];
						beta[22] = givenArray[32];
						CDBallDiameter = givenArray[32];
					}
				}
				if ( alpha[18] != tempArray[18] ) {
					standardArray[18] = alpha[18];
					CenterDistanceRetainingR = alpha[18];
				}
				if ( alpha[18] == tempArray[18] ) {
					OperatingMessaging = false;
				}
				if ( dep_sys == 5 ) {
					standardArray[12] = Addendum + Dedendum;
				}
				if ( BallStandard == 0 ) {
					BallStandard = 1.6458 * alpha[1] / Math.PI;
				}
				NoChangeThroatDiameter = alpha[11];
				thirdcol();
			}
			// For any CTT entry of zero or above, the working CTT is reset to CTTentry.
			if ( UserDataEntryCTTentry == 0 ) {
				UserDataEntryCTTentry = CTTentry;
				alpha[20] = CTTentry;
			} else if ( UserDataEntryCTTentry > 0 ) {
				UserDataEntryCTTentry = CTTentry;
				alpha[20] = CTTentry;
			}
			//Shaper Cutter data set
			if ( tempArray[4] > 0.0 ) {
				if ( !Metric ) {
					tempArray[4] = Math.PI / tempArray[5];
				} else if ( Metric ) {
					tempArray[4] = Math.PI / tempArray[5] * 25.4;
				}
			}
			if ( tempArray[7] > 0.0 ) {
				tempArray[7] = GearMath.arccos( alpha[10] / tempArray[4] );
			}
			if ( alpha[18] != standardArray[18] && tempArray[18] > 0 ) {
				standardArray[18] = ( standardArray[16] + standardArray[9] ) / 2;
			}
			//Transfer for recovery
			if ( alpha[20] < standardArray[20] ) {
				ThroatRetentionary = tempArray[11];
			} else if ( alpha[20] >= standardArray[20] ) {
				ThroatRetentionary = 0.0;
				tempArray[11] = 0.0;
			}
			standardArray[9] = standardArray[8] * standardArray[1] / Math.PI;
			thirdcolArray[9] = standardArray[9];
			thirdcol();
			ThroatDiameter = alpha[11];
			WholeDepth = alpha[12];
			InitialCustomDepthClosure = true;
			boolchg_calc = true;

			// After a throat or CTT edit, the throat is reset to the constant reset value. For
			// every edit other than the throat, it is also refreshed.
			if ( item_chg == 11 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				alpha[11] = ThroatDiameter;
			} else if ( item_chg == 20 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				alpha[11] = ThroatDiameter;
			}
			if ( item_chg != 11 ) {
				ThroatDiameter = ChangeConstantThroatReset;
				RefreshThroatDiameter();
			}
			// The third column is rebuilt whenever the pitch diameter, center distance or CTT
			// differs from the standard. boolThirdcol records whether it applies.
			if ( alpha[16] != standardArray[16] || alpha[18] != standardArray[18] || alpha[20] != standardArray[20] || CTTentry != CTT ) {
				thirdcol();
				boolThirdcol = true;
			} else {
				boolThirdcol = false;
			}
			if ( dep_sys == 3 ) {
				tempFullFilletCTT = standardArray[20];
			}
			AGMActt = standardArray[20];
			AGMACTTentry = alpha[20];
			alpha[46] = alpha[20];
			beta[20] = alpha[20];
			beta[46] = alpha[20];
			alpha[47] = alpha[21];
			standardArray[46] = standardArray[20];
			thirdcolArray[46] = standardArray[20];
			standardArray[47] = standardArray[21];
			standardArray[31] = standardArray[21];
			alpha[30] = alpha[20];
			alpha[31] = alpha[21];
			beta[30] = alpha[20];
			beta[31] = alpha[21];
			if ( dep_sys == 3 ) {
				convertFilletd20 = alpha[20];
			}
			if ( dep_sys == 3 ) {
				convertFilletd21 = alpha[21];
			}
			// Depth system 4 keeps the CTT entry after the first data entry, overriding the values
			// derived above.
			if ( dep_sys == 4 && !initialDataEntry ) {
				CTTentry = givenArray[20];
				alpha[20] = givenArray[20];
				alpha[46] = givenArray[20];
				alpha[30] = givenArray[20];
				beta[20] = givenArray[20];
			}
			if ( item_chg == 17 ) {
				alpha[17] = beta[17];
				givenArray[17] = beta[17];
			}
			alpha[20] = givenArray[20];
			beta[20] = alpha[20];
			CTTentry = alpha[20];
			if ( dep_sys == 3 || dep_sys == 2 || dep_sys == 1 ) {
				combotempFullFilletCTT = alpha[20];
				tempFullFilletCTT = alpha[20];
				beta[30] = alpha[20];
			}
			if ( !initialDataEntry && ChangeConstantThroatReset > 0 ) {
				NoChangeThroatDiameter = ChangeConstantThroatReset;
				alpha[11] = ChangeConstantThroatReset;
				beta[11] = ChangeConstantThroatReset;
				givenArray[11] = ChangeConstantThroatReset;
				ThroatDiameter = ChangeConstantThroatReset;
				ThroatRetentionary = ChangeConstantThroatReset;
				constThroatEntry = ChangeConstantThroatReset;
			}
			if ( dep_sys == 3 ) {
				alpha[30] = alpha[20];
				alpha[31] = alpha[21];
				thirdcolArray[30] = standardArray[20];
				thirdcolArray[31] = standardArray[21];
				combotempFullFilletCTT = alpha[20];
				combotempFullFilletMOB = alpha[21];
				combotempFullFilletCTTStd = standardArray[20];
				combotempFullFilletMOBStd = standardArray[21];
				convertFilletd20 = alpha[20];
				convertFilletd21 = alpha[21];
			}
			//Converting and unit conversion
			if ( !Metric ) {
				InchFullFilletCTTentry = alpha[20];
				InchFullFilletMOWentry = alpha[21];
				// The inch and metric CTT and MOW copies are kept in step with a factor of 25.4.
				// Example: 0.25 in gives 6.35 mm.
				if ( InchFullFilletCTTentry != MetricFullFilletCTTentry ) {
					MetricFullFilletCTTentry = InchFullFilletCTTentry * 25.4;
					MetricFullFilletMOWentry = InchFullFilletMOWentry * 25.4;
				}
			} else if ( Metric ) {
				MetricFullFilletCTTentry = alpha[20];
				MetricFullFilletMOWentry = alpha[21];
				if ( InchFullFilletCTTentry != MetricFullFilletCTTentry ) {
					InchFullFilletCTTentry = MetricFullFilletCTTentry / 25.4;
					InchFullFilletMOWentry = MetricFullFilletMOWentry / 25.4;
				}
			}
			standardArray[46] = standardArray[20];
			//Position for Ball-operational traits and data
			BallDiameter = alpha[22];
			StandardCenterDistance = standardArray[18];
			StandardPitchDiameter = standardArray[16];
			ThroatDiameter = alpha[11];
			RestoreWholeDepthEntryCol = alpha[12];
			// Depth system 4 with entry mode "O" recomputes the normal DP from the normal pitch,
			// in the active units.
			if ( entered == "O" && dep_sys == 4 && metric || entered == "o" && dep_sys == 4 && metric ) {
				alpha[5] = Math.PI / alpha[4] * 25.4;
				standardArray[5] = Math.PI / standardArray[4] * 25.4;
			} else if ( entered == "O" && dep_sys == 4 && !metric || entered == "o" && dep_sys == 4 && !metric ) {
				alpha[5] = Math.PI / alpha[4];
				standardArray[5] = Math.PI / standardArray[4];
			}
			tempDisplayResultsCTTentry = alpha[20];
			tempDisplayResultsCTT = standardArray[20];
			tempDisplayResultsMOBentry = alpha[21];
			tempDisplayResultsMOB = standardArray[21];
			tempDisplayResultsWire = alpha[22];
			//It is important to transfer these values at this point in calculations because they
			//are different entries and they may be changed by lesser/greater than input parameters
			//before exit
			standardArray[18] = ( alpha[16] + alpha[9] ) / 2;
			UserStandardPitchDiameter = alpha[16];
			UserEntryCenterDistance = alpha[18];
			if ( dep_sys == 5 ) {
				WholeDepth = tempArray[12];
				tempWholeDepthTwo = tempArray[12];
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			// CenterDistance runs before the entered center distance is restored, so the user's
			// value replaces whatever it computes.
			CenterDistance();
			if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" || Item_chg == 16 ||
				Item_chg == 20 || Item_chg == 18 ) {
				//Designed to preserve the original Center Distance entry present in 'Advanced' worm
				//entry data
				UserEntryCenterDistance = tempCenterDistance;
				UserStandardCenterDistance = tempCenterDistance;
				StandardCenterDistance = tempCenterDistance;
				beta[18] = tempCenterDistance;
				alpha[18] = tempCenterDistance;
			}
			// A kept recovery value takes precedence. Otherwise the current entry becomes the
			// recovery value for the next call.
			if ( entered == "S" || entered == "s" || entered == "O" || entered == "o" ) {
				if ( tempCenterDistanceRecovery > 0.0 ) {
					tempCenterDistance = tempCenterDistanceRecovery;
				} else {
					tempCenterDistanceRecovery = UserEntryCenterDistance;
				}
				alpha[18] = tempCenterDistanceRecovery;
				beta[18] = tempCenterDistanceRecovery;
				UserEntryCenterDistance = tempCenterDistanceRecovery;
				UserStandardCenterDistance = tempCenterDistanceRecovery;
				AGMAStandardCenterDistance = tempCenterDistanceRecovery;
			}
			if ( dep_sys == 5 && initialDataEntry ) {
				tempWholeDepth = WholeDepth;
				tempWholeDepthTwo = WholeDepth;
			}
			if ( tempArray[11] <= 0 ) {
				tempArray[11] = standardArray[11];
			}
			TransversePressureAngle = GearMath.arctand( GearMath.Tangent( alpha[7] ) / GearMath.Cosine( alpha[14] ) );
			//Transfer for standardized values
			standardArray[23] = standardArray[11] - ( standardArray[12] * 2 );
			Addendum = standardArray[26];
			standardArray[27] = ( standardArray[9] - standardArray[23] ) / 2;
			Dedendum = standardArray[27];
			tempWholeDepthTwo = Addendum + Dedendum;
			standardArray[12] = tempWholeDepthTwo;
			standardArray[35] = standardArray[26];
			standardArray[36] = standardArray[27];
			if ( dep_sys == 5 ) {
				WholeDepth = tempArray[12];
				tempWholeDepthTwo = tempArray[12];
			}
			if ( Math.Round( alpha[18], 5 ) != Math.Round( standardArray[18], 5 ) ) {
				alpha[4] = GearMath.Cosine( alpha[14] ) * alpha[1];
				standardArray[4] = alpha[4];
				if ( !Metric ) {
					tempArray[4] = Math.PI / tempArray[5];
				} else if ( Metric ) {
					tempArray[4] = Math.PI / tempArray[5] * 25.4;
				}
				alpha[10] = alpha[4] * GearMath.Cosine( alpha[7] );
				standardArray[10] = standardArray[4] * GearMath.Cosine( standardArray[7] );
				tempArray[7] = GearMath.arccos( standardArray[10] / tempArray[4] );
				// The shaper pitch diameter is moved by twice the center distance offset. Example:
				// worm pitch diameter 2, center distance 6.1 and standard 6 give 2.2.
				tempArray[16] = alpha[16] + ( alpha[18] - standardArray[18] ) * 2;
			}
			if ( Math.Round( alpha[18], 5 ) != Math.Round( standardArray[18], 5 ) ) {
				alpha[4] = GearMath.Cosine( alpha[14] ) * alpha[1];
				standardArray[4] = GearMath.Cosine( alpha[14] ) * alpha[1];
				standardArray[5] = Math.PI / standardArray[4];
				alpha[5] = Math.PI / alpha[4];
				TransversePressureAngle = GearMath.arctand( GearMath.Tangent( alpha[7] ) / GearMath.Cosine( alpha[14] ) );
				if ( !Metric ) {
					tempArray[4] = Math.PI / tempArray[5];
				} else if ( Metric ) {
					tempArray[4] = Math.PI / tempArray[5] * 25.4;
				}
				tempArray[7] = GearMath.arccos( tempArray[10] / tempArray[4] );
				tempArray[7] = GearMath.arccos( alpha[10] / tempArray[4] );
				tempArray[16] = alpha[16] + ( alpha[18] - standardArray[18] ) * 2;
			}
			if ( Math.Round( alpha[18], 5 ) != Math.Round( standardArray[18], 5 ) ) {
				tempArray[16] = alpha[16] + ( alpha[18] - standardArray[18] ) * 2;
			}
			// Custom depth values saved at the top are restored, because the standard depth math
			// above overwrote them.
			if ( dep_sys == 5 ) {
				tempWholeDepth = tempCustomWholeDepth;
				tempWholeDepthTwo = tempCustomWholeDepth;
				Addendum = tempCustomAddendum;
				Dedendum = tempCustomDedendum;
				CTT = tempCustomCTT;
				if ( dep_sysEntry == 5 ) {
					tempCustomCTTentry = CTTentry;
				}
				standardArray[11] = NoChangeThroatStd;
				standardArray[35] = Addendum;
				standardArray[26] = standardArray[35];
				Dedendum = standardArray[36];
				standardArray[27] = standardArray[36];
				standardArray[12] = WholeDepth;
			}
			SubCTTGiven = alpha[20];
			SubCTTStandard = standardArray[20];
			// The whole depth always ends as the first captured whole depth, whatever the branches
			// above computed.
			FirstEntryWholeDepth = TempGivenWhole;
			WholeDepth = FirstEntryWholeDepth;
			alpha[12] = FirstEntryWholeDepth;
			beta[12] = FirstEntryWholeDepth;
			if ( dep_sys == 5 ) {
				tempWholeDepth = tempCustomWholeDepth;
				tempWholeDepthTwo = tempCustomWholeDepth;
			}
			//Recalling on a prior entry or exit condition
			if ( Item_chg == 22 || Item_chg == 18 ) {
				if ( dep_sysEntry == 5 || dep_sys == 5 ) {
					//We need to preserve the whole depth entry
					WholeDepth = alpha[12];
					DisplayResultsThroat = alpha[12];
					TempGivenWhole = alpha[12];
					SubWholeDepthGiven = alpha[12];
					tempThroatDiameterGearEntry = alpha[12];
				}
			}
			CustomThroatAtStart = alpha[11];
			if ( Item_chg >= 20 && dep_sys == 3 ) {
				alpha[12] = WholeDepth;
			}
			boolClearCustomCrash = false;
		}
	}
}
