/*
 * Holds the state for a worm-gear calculation and fills in two of its derived values. Parallel
 * numeric arrays store values by item number: d and r are read as two columns, and r1, r2, r3, d2
 * and cd sit alongside them. A large set of public fields holds intermediate, saved and flag
 * values for other callers. The constructor loads the item labels, the depth-system titles and the
 * factors, then clears the columns and depth-system selections. AGMAStubMajorDia runs only after a
 * calculate request and outside initial data entry. It derives the worm pitch diameter from the
 * lead and lead angle, then the worm major diameter, with separate depth-system selections for the
 * d and r columns.
 */
using System;
using NorreTro.Calculations;

namespace NorreTro
{
    public partial class WormCalculation
    {
        #region Variables
        /// <summary>
        /// Created at construction, so ShaperData is never null unless a caller assigns null
        /// through the setter.
        /// </summary>
        ShaperData shaperData = new ShaperData();
        public ShaperData ShaperData
        {
            get { return shaperData; }
            set { shaperData = value; }
        }
        const double tolerance = 0.000005;

        /// <summary>
        /// These arrays are indexed by the item numbers written into item (1 through 22). Index 0
        /// is not given a label, so the arrays are sized past the highest item used here.
        /// </summary>
        public double[] r1 = new double[48];
        public double[] r = new double[48];
        public double[] r2 = new double[48];
        public double[] r3 = new double[48];
        public double[] d2 = new double[48];
        public double[] d = new double[52];
        public double[] cd = new double[50];

        /// <summary>
        /// These are sized to 52 like d, so they can hold a copy of every d slot. They are not
        /// touched in this code.
        /// </summary>
        public double[] RestoreD = new double[52];
        public double[] RestoreR = new double[52];

        public double[] FirstColumnStores = new double[23];

        /// <summary>
        /// Holds 40 slots, but only indexes 1 to 22 are filled. Each label starts with its own
        /// index, so item[n] names what d[n] and r[n] hold.
        /// </summary>
        public string[] item = new string[40];
        /// <summary>
        /// Index 0 is the prompt text, and indexes 1 to 5 line up with the factors in depth. A
        /// selection value of 4 (AGMA Stub) is the case that AGMAStubMajorDia tests for.
        /// </summary>
        public string[] dep_title = new string[6];

        public double[] metricD = new double[23];
        public double[] metricR = new double[23];

        // entry cancel limiter
        public bool boolCTTentry = true;
        /// <summary>
        /// Holds one factor per depth-system title at the same index, so depth[k] goes with
        /// dep_title[k]. Slot 0 and slots 6 to 9 are left at zero.
        /// </summary>
        private double[] depth = new double[10];
        public double[] shap_dat = new double[13];

        bool need_info;

        bool metric;
        public bool Metric
        {
            get { return metric; }
            set { metric = value; }
        }

        public int dep_sys;  // depth system variable
        /// <summary>
        /// Holds the depth-system selection for the d column. dep_sys holds the selection for the r
        /// column, and AGMAStubMajorDia checks each one on its own.
        /// </summary>
        public int dep_sysEntry;
        public int Dep_sys
        {
            get { return dep_sys; }
            set { dep_sys = value; }
        }

        public int OnePass = 1;  // custom screen boolean

        public bool InitialCustomDepthClosure = true;

        double base_tuth;
        double true_maj;

        public bool setToMaxTipRadius;
        public bool errorDepthSystemSelection;
        public bool boolCustomCancelButton;

        double tempa;
        double combo_cp;
        double fine;
        double tip_rad;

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

        public string entered = "";

        public bool TeethCalc;
        public bool DepthTrip;
        public double NormalPA;
        public double combotempFullFilletMOB;

        public double combotempFullFilletCTT;
        public double combotempFullFilletMOBStd;
        public double combotempFullFilletCTTStd;

        public double TheoricalNormalPitchDiameter;
        public double SubMathVariable;

        //stores user entered data for second pass
        public double ResetDedendum;

        public bool boolCenterDistance;
        public bool boolCustom;
        public bool boolMetricAGMA;

        public double CustomDepthAtStart;
        public bool boolCustomDataComplete;
        public bool boolWireSize;
        public bool boolButtonCalc;
        public bool boolThirdcol;
        public bool boolDisplay = true;
        public bool boolLandatThroat;
        public bool boolThroatDiameterGear;
        public bool boolClearGear;

        private int iterationCount = 1;
        private int third_Coumn_Count = 1;
        public bool boolThirdColumnStore;
        public bool boolchg_calc;
        public bool CustomScreenTrip;
        public bool boolCombineThirdCol;
        public bool boolCustomDataCompleteSecondPassMore;

        public bool boolMathErrorCorr;
        public double ShaperThroatDia;

        public double convertFilletd20;
        public double convertFilletr20;
        public double convertFilletd21;
        public double convertFilletr21;
        public double tempCancelAddendem;
        public double tempCancelDedendum;
        public double tempCancelCTT;
        public double CustomThroatAtStart;
        public bool PositiveCTT;

        public bool EqualCTT;
        public double SumDiffInAxialTT;
        public double NonStdCD;
        public double NoChangeThroatDiameter;
        public double NoChangeThirdColThroat;
        public double constThroatEntry;
        public double TransversePressureAngle;
        public double CTTRetentionary;
        public double ThroatRetentionary;
        public double ThroatConvert;
        public double thirdcolThroatDiameter;
        public double DisplayResultsThroat;
        public double DisplayResultsWhole;
        public double SumCenterDistance;
        public double RefreshThroatDiameterVariable;
        public double CustomWholeDepthAtStart;
        public double counter;

        public bool CustomDepth;
        public bool boolbuttonClear;
        public double tempAGMA;
        public double SubMathOne;
        public double TempGivenWhole;

        public bool Depth;
        public bool initialDataEntry;
        public double base_tooth;
        public double MetricNonStdCD;
        public double Addendum;
        public double Dedendum;
        public double PitchDiameterGear;
        public double WholeDepthAGMA;
        public double MinorDiameter;
        public double RestoreWholeDepthEntryCol;
        public double AGMAStandardCenterDistance;
        public double AGMAStandardPitchDiameter;
        public double WormPitchDiameter;
        public double tempCustomWholeDepth;
        public double tempCustomAddendum;
        public double tempCustomDedendum;
        public double CenterDistanceRetaining;
        public double CenterDistanceRetainingR;
        public double CenterDistanceRetainingRR;
        public double CDBallDiameter;
        public double NoChangeThroatStd;
        public double tempDisplayNonStdCD;
        public double SumThroat;
        public double tempDisplayNonStdCDRefresh;
        public double tempFullFilletNonCDStd;
        public double BallDiameter;
        public bool DepthSystemCustom;
        public double NonStdCDFillet;
        public double tempMajorDiameterWorm;
        public double tempThroatDiameterGear;
        public double tempWholeDepth;
        public double SubAddendumStandard;
        public double SubDedendumStandard;
        public double SubCTTStandard;
        public double SubWholeDepthGiven;
        public double SubCTTGiven;
        public double SubThroatGiven;
        public double EE;
        public double EF;
        public double FF;
        public double CTT;
        public double CTTentry;
        public double tempCTT;
        public double tempMOB;
        public double tempMOBstd;
        public double diff;
        public double FirstEntryWholeDepth;
        public double UserEntryCenterDistance;
        public double whole3;
        public double minor3;
        public double ded3;

        public bool DepthChange;
        public bool OperatingMessaging;
        public double BallStandard;
        public double AGMActt;
        public double AGMACTTentry;
        public double AGMAMOBentry;
        public double tempThroatDiameterGearEntry;
        public double tempMOWShaper;
        public double ChangeConstantThroatReset;
        public bool RackwormLoad;
        public double ThroatDiameter;
        public double customThroatDiameter;
        public double WholeDepth;
        public double ChangeMajorDiameter;
        public double tempPitchDiameterThirdCol;
        public string EEE;
        public string EEF;
        public double ChangeDepthThroat;
        public double ChangeDepthWholeDepth;
        public double RecoverMoB;
        public double tempR20;
        public double tempDisplayResultsCTTentry;
        public double tempDisplayResultsCTT;
        public double tempDisplayResultsMOBentry;
        public double tempDisplayResultsMOB;
        public double tempDisplayResultsWire;
        public double StandardCenterDistance;
        public double StandardPitchDiameter;
        public double UserStandardCenterDistance;
        public double UserStandardPitchDiameter;
        public double tempCenterDistanceRecovery;
        public int OnePassing;
        public bool boolClearGearScreen;
        public bool boolCTTReset;
        public double tempMinorDiameter;
        public int IntCount;
        public int Item_chg;
        public int counterMessageSent;
        public double changeDepthConstantThroat;
        public double changeDepthConstantWhole;
        public double BallStandardcontact;
        public double normalCTT;
        public double CDThroatGear;
        public double tempFullFilletCTT;
        public double UserDataEntryCTTentry;
        public double tempWholeDepthTwo;
        internal readonly int item_chg;
        public double NoChangeNoTeeth;
        public double tempCenterDistance;
        public bool MessageSent;
        public bool boolClearCustomCrash;
        public double error2;
        public double compareCD;
        public double comparePDworm;
        public double MetricFullFilletCTTentry;
        public double MetricFullFilletMOWentry;
        public double MetricFullFilletCTT;
        public double MetricFullFilletMOW;
        public double InchFullFilletCTTentry;
        public double InchFullFilletMOWentry;
        public double InchFullFilletCTT;
        public double InchFullFilletMOW;
        public double tempDA;
        public double tempRA;
        public double tempDB;
        public double tempDC;
        public double tempDD;
        public double tempDE;
        public double tempRE;
        public double tempRB;
        public double tempEA;
        public double tempEB;
        public double tempEC;
        public double tempED;
        public double tempEE;
        public double tempCTTentry;
        public double depthIndex;
        public double tempThroatFullFilletStd;
        public double FirstBallDiameter;
        public double tempREA;
        public double GivenWholeDepth;
        public double tempCustomCTT;
        public double tempCustomCTTentry;
        public double CustomCrashDetechAddendum;
        public double CustomCrashDetechDedendum;
        public double CustomCrashDetechCTT;
        public bool boolCustomReset;
        public int _entrcalCallCount;
        public bool _bEntrCalc;
        private int _interation;
        #endregion

        /// <summary>
        /// The titles and factors are loaded first, and then InitializeGear zeroes the column
        /// values and both depth-system selections, so a new instance starts with nothing selected
        /// (index 0, "Please select").
        /// </summary>
        public WormCalculation()
        {
            InitializeTitleArrays();
            InitializeGear();
        }

        //InitializeTitleArrays
        public void InitializeTitleArrays()
        {
            item[1] ="1 Axial C.P.";
            item[2] ="2 Axial D.P.";
            item[3] ="3 Axial Mod";
            item[4] ="4 Normal C.P.";
            item[5] ="5 Normal D.P.";
            item[6] ="6 Normal Mod.";
            item[7] ="7 Normal P.A.";
            item[8] ="8 # of Teeth";
            item[9] ="9 Pitch Diam. - Gear";
            item[10] ="10 Base Pitch";
            item[11] ="11 Throat Diam.-Gear";
            item[12] ="12 Whole Depth";
            item[13] ="13 Lead";
            item[14] ="14 Lead Angle";
            item[15] ="15 # of Threads";
            item[16] ="16 Pitch Diam.-Worm";
            item[17] ="17 Major Diam.-Worm";
            item[18] ="18 Center Distance";
            item[19] ="19 Ratio";
            item[20] ="20 Axial Tooth Thick.";
            item[21] ="21 Measure over Balls";
            item[22] ="22 Ball Diam.";

            // The numbers in titles 1 to 3 match the factors stored in depth below, so a title
            // change here needs the same change there.
            dep_title[0] = "Please select";
            dep_title[1] = "Hob 2.1571";
            dep_title[2] = "Shaper 2.25";
            dep_title[3] = "Full Fillet 2.335";
            dep_title[4] = "AGMA Stub";
            dep_title[5] = "Custom Standard";

            depth[1] = 2.1571;
            depth[2] = 2.25;
            depth[3] = 2.335;
            depth[4] = 1.8;
            // Custom Standard has no fixed factor, so its slot stays zero.
            depth[5] = 0;
        }

        public void InitializeGear()
        {
            // Resetting both selections to 0 points them at "Please select" rather than at any
            // depth system.
            dep_sys = 0;
            dep_sysEntry = 0; 
            // Only indexes 1 through 21 of d, r, r1 and r2 are cleared. Index 0, item 22 (ball
            // diameter), the higher slots and the r3, d2 and cd arrays keep whatever they held
            // before.
            for (int e = 1; e < 22; e++)
            {
                d[e] = 0;
                r[e] = 0;
                r1[e] = 0;
                r2[e] = 0;
            }
        }

        //AGMAStubMajordia
        public void AGMAStubMajorDia()
        {
            // This guard means nothing is recalculated while initialDataEntry is set or before a
            // calculate request (boolButtonCalc). In either of those cases every array keeps its
            // current values.
            if (boolButtonCalc && !initialDataEntry)
            {
                // Pitch diameter is recomputed only when both the lead (item 13) and the lead
                // angle (item 14) are positive. Otherwise d[16] and r[16] keep their earlier
                // values, and the major-diameter lines below use those.
                if ((d[13] > 0) && (d[14] > 0))
                {
                    // Pitch diameter is lead divided by pi times the tangent of the lead angle.
                    // For example, a lead of 1.0 with a tangent of 0.1 gives 1.0 / 0.1 / 3.14159,
                    // which is about 3.183.
                    d[16] = (d[13] / GearMath.Tangent(d[14])) / Math.PI;
                    // The r column is computed from the d-column lead and lead angle, so both
                    // columns get the same worm pitch diameter.
                    r[16] = (d[13] / GearMath.Tangent(d[14])) / Math.PI;
                }
                // For any d-column selection other than AGMA Stub (4), including 0, the major
                // diameter is the pitch diameter plus two addenda of 1/d[2]. For example, d[2] =
                // 10 and d[16] = 3.0 give 0.2 + 3.0 = 3.2.
                if (dep_sysEntry != 4)
                {
                    d[17] = ((1 / d[2]) * 2.0) + d[16];
                    // In metric mode the inch result just computed is overwritten. The 25.4 factor
                    // (millimetres per inch) gives 2 × 25.4 / 10 + 3.0 = 8.08 for the same inputs.
                    // A zero d[2] makes the result infinite, because double division does not
                    // throw.
                    if (Metric) d[17] = ((25.4 / d[2]) * 2) + d[16];

                    // Keeps a copy of the d-column major diameter, taken after any metric
                    // overwrite.
                    tempMajorDiameterWorm = d[17];
                }
                else
                {
                    // The AGMA Stub addendum is 0.8 / d[2] instead of 1 / d[2]. With d[2] = 10 and
                    // d[16] = 3.0, this gives 0.16 + 3.0 = 3.16.
                    d[17] = ((0.8 / d[2]) * 2.0) + d[16];
                    // 20.32 is 0.8 × 25.4, so this is the stub addendum converted to millimetres.
                    // With the same inputs it gives 4.064 + 3.0 = 7.064.
                    if (Metric) d[17] = ((20.32 / d[2]) * 2) + d[16];
                    tempMajorDiameterWorm = d[17];
                }
                // The r column follows dep_sys, not dep_sysEntry, so the two columns can use
                // different addendum factors within the same call.
                if (dep_sys != 4)
                {
                    // Uses r[2] and r[16] rather than the d values, so a different pitch entered
                    // in the r column changes only the r-column major diameter.
                    r[17] = ((1 / r[2]) * 2.0) + r[16];
                    if (Metric) r[17] = ((25.4 / r[2]) * 2) + r[16];
                }
                else
                {
                    r[17] = ((0.8 / r[2]) * 2.0) + r[16];
                    if (Metric) r[17] = ((20.32 / r[2]) * 2) + r[16];
                }
            }
        }
    }
}
