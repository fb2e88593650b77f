/*
 * Works out the tooth dimensions of a rack worm gear: pitch values, depths, thicknesses, the wire
 * measurement and base pitch. Each element has a private working field, and three 16-slot arrays
 * hold the given, standard and difference columns. Slot 0 of each array is unused and slots 1 to
 * 15 follow the element order of _gearElements. Calculate and EnterCalculate load inputs, then a
 * depth-system routine resolves the pitch trio through PitchCalculations, derives the rest and
 * snapshots the fields into a column through SetColumn. The Recalculate_ methods reload the fields
 * from the given column, override one element, rebuild the elements that depend on it and write
 * the given column back. ChangeDepthSystem rebuilds the standard column, and Export turns the
 * given and standard columns into report lines.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using NorreTro;
using NorreTro.Calculations;
using NorreTro.ExcelExport;

namespace NorreTro
{
    /// <summary>
    /// Instances are stateful: every public call reads and overwrites the same working fields and
    /// column arrays. Calls are meant to follow one another on one instance, with an enter
    /// calculation before any Recalculate_ or ChangeDepthSystem call. Most public methods catch
    /// their own exceptions and report failure as a false return plus ExceptionMessage.
    /// </summary>
    public class WormGear
    {
        #region Fields and Constants

        /// <summary>
        /// Working values in the current measurement system, inches or millimetres, except
        /// diametral pitch, which is always per inch. Each calculation overwrites them, and
        /// SetColumn copies them out by the fixed slot order.
        /// </summary>
        private double _circularPitch;
        private double _diametralPitch;
        private double _modulePitch;
        private double _pressureAngle;
        private double _wholeDepth;
        private double _adDendum;
        private double _deDendum;
        private double _toothThickness;
        private double _spaceWidth;
        private double _spaceAtTop;
        private double _toothLand;
        private double _toolPointWidth;
        private double _wireOverAddendum;
        private double _wireSize;
        private double _basePitch;
        private double _overPitch;
        /// <summary>
        /// Intermediate value in the wire measurement: half of the wire's chord, cos(pressure
        /// angle) times wire size, minus the space width.
        /// </summary>
        private double _space;
        /// <summary>
        /// _space divided by tan(pressure angle); added into the wire-over-addendum result.
        /// </summary>
        private double _fine;

        /// <summary>
        /// Raw values typed on the enter tab, one per slot. A zero or negative entry counts as not
        /// given and is skipped by ValidateForCalculate.
        /// </summary>
        private double[] _enterCalc = new double[16];
        /// <summary>
        /// Given column. EnterCalculate writes it, and every Recalculate_ method reads it first and
        /// writes it back.
        /// </summary>
        private double[] _givenColumn = new double[16];
        /// <summary>
        /// Standard column holding the depth-system values. ChangeDepthSystem reloads the fields
        /// from it and rewrites it.
        /// </summary>
        private double[] _standardColumn = new double[16];
        /// <summary>
        /// Difference column; only SetColumn cases 3 and 5 and ConvertMeasurementSystem replace it.
        /// </summary>
        private double[] _differenceColumn = new double[16];

        /// <summary>
        /// Set true by every depth-system routine just before SetColumn and never reset here. It
        /// steers WireSizeCalculation and SetColumn case 4.
        /// </summary>
        private bool _initialCalculation;
        /// <summary>
        /// Set true by ChangeDepthSystem and exposed through IsDepthChange.
        /// </summary>
        private bool _isDepthChange;

        /// <summary>
        /// Row labels; slot 0 is empty so a label's index matches its column slot.
        /// </summary>
        private static string[] _gearElements = { "", "Circular Pitch", "Diametral Pitch", "Module Pitch", "Pressure Angle", "Whole Depth", "Addendum", "Dedendum",
                                            "Tooth Thickness", "Space Width", "Space At Top", "Tooth Land", "Tool Point Width", "Wire Over Addendum", "Wire Size", "Base Pitch"};

        /// <summary>
        /// Cloned so that a caller editing item cannot alter the shared static label array.
        /// </summary>
        public string[] item = (string[])_gearElements.Clone();

        /// <summary>
        /// Depth and measurement system codes, compared against Constant.RackDepth and
        /// Constant.MeasurementSystem. The Previous values are only stored and read through their
        /// properties.
        /// </summary>
        private int _previousDepthSystem = 1;
        private int _depthSystem = 1;
        private int _previousMeasurementSystem = 1;
        private int _measurementSystem = 1;

        /// <summary>
        /// Message of the last failure. It is never cleared on success, so check the boolean result
        /// before reading it.
        /// </summary>
        private string _exceptionMessage = string.Empty;

        //Depth Whole factor values
        private const double HOB_WHOLE_DEPTH_FACTOR = 2.1571;
        /// <summary>
        /// Depth factors are per unit of diametral pitch: divided by DP they give inches, and
        /// multiplied by 25.4/DP they give millimetres. For Hob at DP 10: whole depth 0.21571,
        /// dedendum 0.11571, addendum 0.1.
        /// </summary>
        private const double HOB_DEDENDUM_FACTOR = 1.1571;
        /// <summary>
        /// Shaper at DP 10: whole depth 0.225, dedendum 0.125, addendum 0.1.
        /// </summary>
        private const double SHAPER_WHOLE_DEPTH_FACTOR = 2.25;
        private const double SHAPER_DEDENDUM_FACTOR = 1.25;
        /// <summary>
        /// Fine pitch adds a fixed allowance to whole depth and dedendum. The allowance is 0.002 in
        /// imperial or 0.0508 mm in metric, which is 0.002 × 25.4.
        /// </summary>
        private const double FINE_WHOLE_DEPTH_FACTOR = 2.2;
        private const int FINE_ADDENDUM_FACTOR = 1;
        private const double FINE_DEDENDUM_FACTOR = 1.2;
        private const double FINE_IMPERIAL_FACTOR = 0.002;
        private const double FINE_METRIC_FACTOR = 0.0508;
        /// <summary>
        /// Wire size = 1.728 × CP / π = 1.728 / DP; at DP 10 that is 0.1728.
        /// </summary>
        private const double WIRE_SIZE_FACTOR = 1.728;
        /// <summary>
        /// AGMA stub at DP 10: whole depth 0.18, addendum 0.08, dedendum 0.10.
        /// </summary>
        private const double AGMA_STUB_WHOLE_DEPTH_FACTOR = 1.8;
        private const double AGMA_STUB_ADDENDUM_FACTOR = 0.8;
        /// <summary>
        /// Combo stub factors scale OverPitch rather than diametral pitch; see CalculateComboStub.
        /// </summary>
        private const double COMBO_STUB_ADDENDUM_FACTOR = 1.0;
        private const double COMB0_STUB_DEDENDUM_FACTOR = 1.25;

        /// <summary>
        /// Millimetres per inch; lengths are multiplied by it going to metric and divided by it
        /// going to imperial.
        /// </summary>
        private const double METRIC_FACTOR = 25.4;
        private const double IMPERIAL_FACTOR = 0.03937008;
        /// <summary>
        /// Stored in ExceptionMessage when PitchCalculations cannot produce positive circular,
        /// diametral and module pitches.
        /// </summary>
        private const string ERROR_PITCH_CALCULATION = "With the elements given one or more invalid pitch values were produced.";
        private const string ERROR_WHOLE_CALCULATION = "";

        #endregion

        #region Public Properties

        public double CircularPitch
        {
            get { return _circularPitch; }
            set { _circularPitch = value; }
        }

        public double DiametralPitch
        {
            get { return _diametralPitch; }
            set { _diametralPitch = value; }
        }

        public double ModularPitch
        {
            get { return _modulePitch; }
            set { _modulePitch = value; }
        }

        public double PressureAngle
        {
            get { return _pressureAngle; }
            set { _pressureAngle = value; }
        }

        public double WholeDepth
        {
            get { return _wholeDepth; }
            set { _wholeDepth = value; }
        }

        public double AdDendum
        {
            get { return _adDendum; }
            set { _adDendum = value; }
        }

        public double DeDendum
        {
            get { return _deDendum; }
            set { _deDendum = value; }
        }

        public double CircularToothThickness
        {
            get { return _toothThickness; }
            set { _toothThickness = value; }
        }

        public double SpaceWidth
        {
            get { return _spaceWidth; }
            set { _spaceWidth = value; }
        }

        public double SpaceAtTop
        {
            get { return _spaceAtTop; }
            set { _spaceAtTop = value; }
        }

        public double ToothLand
        {
            get { return _toothLand; }
            set { _toothLand = value; }
        }

        public double ToolPointWidth
        {
            get { return _toolPointWidth; }
            set { _toolPointWidth = value; }
        }

        public double WireOverAdDendum
        {
            get { return _wireOverAddendum; }
            set { _wireOverAddendum = value; }
        }

        public double WireSize
        {
            get { return _wireSize; }
            set { _wireSize = value; }
        }

        public double BasePitch
        {
            get { return _basePitch; }
            set { _basePitch = value; }
        }

        /// <summary>
        /// The setter stores the caller's array itself, so later edits by the caller are seen by
        /// EnterCalculate. ValidateForCalculate expects slots 0 to 15.
        /// </summary>
        public double[] EnterCalc
        {
            get { return _enterCalc; }
            set { _enterCalc = value; }
        }

        /// <summary>
        /// Returns the live array; SetColumn replaces it with a fresh array rather than writing
        /// into it, so a reference taken earlier keeps the older values.
        /// </summary>
        public double[] GivenColumn
        {
            get { return _givenColumn; }
            set { _givenColumn = value; }
        }

        public double[] StandardColumn
        {
            get { return _standardColumn; }
            set { _standardColumn = value; }
        }

        public double[] DifferenceColumn
        {
            get { return _differenceColumn; }
            set { _differenceColumn = value; }
        }

        public int DepthSystem
        {
            get { return _depthSystem; }
            set { _depthSystem = value; }
        }

        public bool InitialCalculation
        {
            get { return _initialCalculation; }
            set { _initialCalculation = value; }
        }

        public int PreviousDepthSystem
        {
            get { return _previousDepthSystem; }
            set { _previousDepthSystem = value; }
        }

        public int MeasurementSystem
        {
            get { return _measurementSystem; }
            set { _measurementSystem = value; }
        }

        public int PreviousMeasurementSystem
        {
            get { return _previousMeasurementSystem; }
            set { _previousMeasurementSystem = value; }
        }

        /// <summary>
        /// Read only by CalculateComboStub. In metric, FirstPitch becomes the module pitch and
        /// OverPitch scales the depths; in imperial, OverPitch divides them. A zero OverPitch in
        /// imperial yields infinite depths rather than an exception, because double division does
        /// not throw.
        /// </summary>
        public double FirstPitch { get; set; }
        public double OverPitch { get; set; }

        public bool IsDepthChange
        {
            get { return _isDepthChange; }
            set { _isDepthChange = value; }
        }

        /// <summary>
        /// Read-only; only failures inside this class set it.
        /// </summary>
        public string ExceptionMessage
        {
            get { return _exceptionMessage; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Arrays start as 16 zeros and both system codes as 1, so EnterCalc must be filled before
        /// EnterCalculate is useful.
        /// </summary>
        public WormGear()
        {

        }

        /// <summary>
        /// Copies slots 0 to 15 into the class's own given array, so later changes to
        /// recalculateColumn do not reach this instance. An array shorter than 16 throws
        /// IndexOutOfRangeException here, outside any catch.
        /// </summary>
        public WormGear(double[] recalculateColumn)
        {
            for (int i = 0; i < 16; i++)
            {
                _givenColumn[i] = recalculateColumn[i];
            }
        }

        /// <summary>
        /// Stores the three references as passed, so this instance and the caller share those
        /// arrays until SetColumn or ConvertMeasurementSystem replaces them. The difference column
        /// stays a fresh zeroed array.
        /// </summary>
        public WormGear(double[] enterCalc, double[] givenColumn, double[] standardColumn)
        {
            _enterCalc = enterCalc;
            _givenColumn = givenColumn;
            _standardColumn = standardColumn;
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Table calculation from diametral pitch and pressure angle. It uses the inch formulas
        /// whatever MeasurementSystem holds and then stores the result in the column chosen by
        /// calculationColumn. Returns false and sets ExceptionMessage on bad arguments or any
        /// exception.
        /// </summary>
        public bool Calculate(double diametralPitch, double pressureAngle, int depthSystem, int measurementSystem, int calculationColumn)
        {
            bool retValue = false;

            try
            {

                #region Error Checks

                if (diametralPitch == 0)
                {
                    throw new Exception("Diametral Pitch can not be 0.");
                }

                if (pressureAngle == 0)
                {
                    throw new Exception("Pressure Angle can not be 0.");
                }

                // Rejects 0 and codes above 6; the switch below gives depths only for Hob and
                // AGMAStub.
                if (depthSystem == 0 || depthSystem > 6)
                {
                    throw new Exception("The given Depth System is not recognized.");
                }

                if (measurementSystem == Convert.ToInt16(Constant.MeasurementSystem.Imperial) && measurementSystem > Convert.ToInt16(Constant.MeasurementSystem.Metric))
                {
                    throw new Exception("The given Measurement System is not recognized.");
                }

                // Accepts 0, 1 and 2. SetColumn has no case for 0, so a 0 here computes the fields
                // but stores no column.
                if (calculationColumn < 0 || calculationColumn > 2)
                {
                    throw new Exception("The given Calculation Column is not recognized.");
                }

                #endregion

                DiametralPitch = diametralPitch;
                PressureAngle = pressureAngle;
                DepthSystem = depthSystem;

                #region Default calculations form flathead worm gear tables

                // At DP 10, CP = π/10 = 0.31416.
                _circularPitch = Math.PI / _diametralPitch; //circular pitch

                // For any depth system other than Hob and AGMAStub, whole depth and addendum keep
                // whatever the fields already hold (zero on a new instance), and dedendum is
                // derived from them.
                switch (depthSystem)
                {
                    case (int)Constant.RackDepth.Hob:
                        // CP / π is simply 1/DP, so the Hob addendum at DP 10 is 0.1.
                        _adDendum = _circularPitch / Math.PI;
                        _wholeDepth = HOB_WHOLE_DEPTH_FACTOR / _diametralPitch;
                        break;
                    case (int)Constant.RackDepth.AGMAStub:
                        _wholeDepth = AGMA_STUB_WHOLE_DEPTH_FACTOR / _diametralPitch;
                        _adDendum = AGMA_STUB_ADDENDUM_FACTOR / _diametralPitch;
                        break;
                }

                // Hob at DP 10: 0.21571 − 0.1 = 0.11571.
                _deDendum = _wholeDepth - _adDendum;    // dedendum

                _wireSize = WIRE_SIZE_FACTOR * _circularPitch / Math.PI;    //wire size

                // 25.4 / DP; at DP 10 this gives module 2.54.
                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                // The stored pressure angle is passed as is; PitchCalculations stores it in
                // degrees when it derives it. At 20° and CP 0.31416 the base pitch is about
                // 0.29521.
                _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                _toothThickness = _circularPitch / 2;  //circular tooth thickness

                // Space width narrowed by the flank slope over the dedendum on both sides. At DP
                // 10 and 20° (tan ≈ 0.36397): 0.15708 − 2 × 0.36397 × 0.11571 ≈ 0.07285.
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                _spaceWidth = _circularPitch - _toothThickness; //space width

                // Tooth thickness narrowed by the flank slope over the addendum: 0.15708 − 0.07279
                // ≈ 0.08429, which is the top land.
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                // 0.31416 − 0.08429 ≈ 0.22987.
                _spaceAtTop = _circularPitch - _toothLand;  //space at top

                // At DP 10 and 20°: (0.93969 × 0.1728 − 0.15708) / 2 ≈ 0.00265.
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                // 0.00265 / 0.36397 ≈ 0.00728.
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                // Height of the wire top above the addendum: 0.0864 × (0.34202 + 1) + 0.00728 −
                // 0.1 ≈ 0.02323 at DP 10 and 20°.
                _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                #endregion

                SetColumn(calculationColumn);

                retValue = true;
            }
            catch (Exception ex)
            {
                // Fields assigned before the failure keep their new values; no column is written.
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Enter-tab calculation: ValidateForCalculate copies the positive EnterCalc entries into
        /// the fields, then the routine for the current depth system runs with column code 4. Since
        /// that routine sets _initialCalculation before SetColumn, code 4 fills both the given and
        /// the standard column.
        /// </summary>
        public bool EnterCalculate()
        {
            bool retValue = false;
            // Receives a name/value pair for each entry taken; only its count is used, in the
            // validator.
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>> enterCalculationValues = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>>();

            try
            {
                // On a false result the validator has already set ExceptionMessage and this method
                // returns false.
                if (ValidateForCalculate(enterCalculationValues))
                {
                    switch (_depthSystem)
                    {
                        case (int)Constant.RackDepth.Hob:
                            {
                                retValue = CalculationHob(4);
                                break;
                            }
                        case (int)Constant.RackDepth.Shaper:
                            {
                                retValue = CalculateShaper(4);
                                break;
                            }
                        case (int)Constant.RackDepth.FinePitch:
                            {
                                retValue = CalculateFinePitch(4);
                                break;
                            }
                        case (int)Constant.RackDepth.AGMAStub:
                            {
                                retValue = CalculateAGMAStub(4);
                                break;
                            }
                        case (int)Constant.RackDepth.ComboStub:
                            {
                                retValue = CalculateComboStub(4);
                                break;
                            }
                        case (int)Constant.RackDepth.AcmeThread:
                            {
                                retValue = CalculateAcmeThreadGear(4);
                                break;
                            }
                        default:
                            {

                                throw new Exception("Invalid Depth System value.");
                            }
                    } //switch
                } //IF
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        #region These methods are in the (Double or ) Single Variable Calculation tab on the main screen

        private bool ConvertMeasurementSystem()
        {
            bool retValue = false;

            return retValue;
        }
        /// <summary>
        /// Method for converting the values from any units to metric units and vice versa. This method is only called when the Measurement System
        /// on the main screen is modified.
        /// </summary>
        public bool ConvertMeasurementSystem(int measurementSystem)
        {
            // Rescales the three stored columns into the target unit, each into a new array.
            // Lengths are divided by 25.4 for Imperial and multiplied by 25.4 for Metric; for
            // example, CP 0.31416 in becomes 7.9797 mm. It changes neither MeasurementSystem nor
            // the working fields, and for an unknown code the length slots of the new arrays stay
            // zero.
            double[] converGivenColumn = new double[16];
            double[] converStandardColumn = new double[16];
            double[] converDifferenceColumn = new double[16];

            for (int i = 1; i < 16; i++)
            {
                // Slots 2, 3 and 4 are diametral pitch, module and pressure angle, which are
                // copied without scaling.
                if (i == 2 || i == 3 || i == 4)
                {
                    //Diametral pitch, Module pitch, or pressure angle.
                    converGivenColumn[i] = _givenColumn[i];
                    converStandardColumn[i] = _standardColumn[i];
                    converDifferenceColumn[i] = _differenceColumn[i];

                    continue;
                }

                switch (measurementSystem)
                {
                    case (int)Constant.MeasurementSystem.Imperial:
                        {
                            converGivenColumn[i] = _givenColumn[i] / METRIC_FACTOR;
                            converStandardColumn[i] = _standardColumn[i] / METRIC_FACTOR;
                            converDifferenceColumn[i] = _differenceColumn[i] / METRIC_FACTOR;

                            break;
                        }
                    case (int)Constant.MeasurementSystem.Metric:
                        {
                            converGivenColumn[i] = _givenColumn[i] * METRIC_FACTOR;
                            converStandardColumn[i] = _standardColumn[i] * METRIC_FACTOR;
                            converDifferenceColumn[i] = _differenceColumn[i] * METRIC_FACTOR;

                            break;
                        }
                } //switch
            } //for

            // Replacing the arrays ends any sharing with arrays a caller passed into the
            // constructor or the column setters.
            _givenColumn = converGivenColumn;
            _standardColumn = converStandardColumn;
            _differenceColumn = converDifferenceColumn;

            return true;
        }
        /// <summary>
        /// Snapshots the fifteen working fields into a new array and assigns it to the column or
        /// columns named by calculationColumn. Because the array is new each time, arrays obtained
        /// earlier from the column properties keep their old values. Codes other than 1 to 5 store
        /// nothing.
        /// </summary>
        private void SetColumn(int calculationColumn)
        {
            double[] column = new double[16];

            for (int i = 1; i < 16; i++)
            {
                switch (i)
                {
                    case 1:
                        {
                            column[i] = _circularPitch;
                            break;
                        }
                    case 2:
                        {
                            column[i] = _diametralPitch;
                            break;
                        }
                    case 3:
                        {
                            column[i] = _modulePitch;
                            break;
                        }
                    case 4:
                        {
                            column[i] = _pressureAngle;
                            break;
                        }
                    case 5:
                        {
                            column[i] = _wholeDepth;
                            break;
                        }
                    case 6:
                        {
                            column[i] = _adDendum;
                            break;
                        }
                    case 7:
                        {
                            column[i] = _deDendum;
                            break;
                        }
                    case 8:
                        {
                            column[i] = _toothThickness;
                            break;
                        }
                    case 9:
                        {
                            column[i] = _spaceWidth;
                            break;
                        }
                    case 10:
                        {
                            column[i] = _spaceAtTop;
                            break;
                        }
                    case 11:
                        {
                            column[i] = _toothLand;
                            break;
                        }
                    case 12:
                        {
                            column[i] = _toolPointWidth;
                            break;
                        }
                    case 13:
                        {
                            column[i] = _wireOverAddendum;
                            break;
                        }
                    case 14:
                        {
                            column[i] = _wireSize;
                            break;
                        }
                    case 15:
                        {
                            column[i] = _basePitch;
                            break;
                        }
                } //switch
            } //FOR

            // Codes: 1 given, 2 standard, 3 difference, 4 given plus standard once an initial
            // calculation exists, 5 all three.
            switch (calculationColumn)
            {
                case 1://Enter Calculation
                    {
                        _givenColumn = column;
                        break;
                    }
                case 2://Standard RackWorm
                    {
                        _standardColumn = column;
                        break;
                    }
                case 3://Difference
                    {
                        _differenceColumn = column;
                        break;
                    }
                case 4://Update ENTER and STANDARD Columns
                    {
                        _givenColumn = column;

                        // Every depth-system routine sets this flag before calling here, so code 4
                        // from them always updates both columns, and both fields then reference
                        // the same array.
                        if (_initialCalculation)
                        {
                            _standardColumn = column;
                        }

                        break;
                    }
                case 5://Update ALL three Columns.
                    {
                        // All three fields reference one array, so an in-place write to one, such
                        // as Recalculate_Standard_WireSize writing slots 13 and 14, shows in the
                        // others.
                        _givenColumn = column;
                        _standardColumn = column;
                        _differenceColumn = column;

                        break;
                    }
            } //switch
        } //SetColumn

        #endregion

        #region This method handles the three Depth Element tabs' Standard column values and recalculations when a different DEPTH element radio button is selected

        /// <summary>
        /// Rebuilds the standard column for the depth system currently in DepthSystem, which the
        /// caller sets first. The given column is left as it was.
        /// </summary>
        public bool ChangeDepthSystem()
        {
            bool retValue = false;

            IsDepthChange = true;

            // Loads the fields from the standard column, so PitchCalculations starts from its
            // pitch values and WireSizeCalculation can take slot 14 from it. Column code 2 then
            // writes only the standard column.
            DepthSystemChange_SetStandardColumn(); //prepare the (Q <- d) Standard Column to accept difference recalculation.

            try
            {
                switch (_depthSystem)
                {
                    case (int)Constant.RackDepth.Hob:
                        {
                            retValue = CalculationHob(2);
                            break;
                        }
                    case (int)Constant.RackDepth.Shaper:
                        {
                            retValue = CalculateShaper(2);
                            break;
                        }
                    case (int)Constant.RackDepth.FinePitch:
                        {
                            retValue = CalculateFinePitch(2);
                            break;
                        }
                    case (int)Constant.RackDepth.AGMAStub:
                        {
                            retValue = CalculateAGMAStub(2);
                            break;
                        }
                    case (int)Constant.RackDepth.ComboStub:
                        {
                            retValue = CalculateComboStub(2);
                            break;
                        }
                    case (int)Constant.RackDepth.AcmeThread:
                        {
                            retValue = CalculateAcmeThreadGear(2);
                            break;
                        }
                    default:
                        {
                            throw new Exception("Invalid Depth System value.");
                        }
                } //switch
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        #endregion

        #region These methods are called to calculate based on the Gear Element depth radio button selection

        /// <summary>
        /// Hob dimensions: resolves the pitch trio, derives depths for the current unit system,
        /// then the common tooth, wire and base-pitch elements, and stores them with the given
        /// column code. A false from PitchCalculations leaves the columns untouched.
        /// </summary>
        private bool CalculationHob(int updateColumn)
        {
            bool retValue = false;
            double metricAdjustment = 0;

            try
            {
                if (PitchCalculations())
                {
                    // 25.4 / DP is the module in millimetres, because diametral pitch is per inch
                    // in both systems.
                    metricAdjustment = METRIC_FACTOR / _diametralPitch;
                    // Recomputed in inches from DP even in metric; the metric branch scales it
                    // afterwards.
                    _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                    switch (_measurementSystem)
                    {
                        case (int)Constant.MeasurementSystem.Imperial:
                            {
                                _wholeDepth = HOB_WHOLE_DEPTH_FACTOR / _diametralPitch; //whole depth
                                _adDendum = _circularPitch / Math.PI;  //addendum
                                _deDendum = _wholeDepth - _adDendum;    //dedendum
                                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                                break;
                            }
                        case (int)Constant.MeasurementSystem.Metric:
                            {
                                // Converts CP to millimetres. For module 2: DP 12.7, CP 6.2832 mm,
                                // whole depth 4.3142, dedendum 2.3142, addendum 2.0, module 2.
                                _circularPitch = CircularPitch * METRIC_FACTOR;
                                _wholeDepth = HOB_WHOLE_DEPTH_FACTOR * metricAdjustment;
                                _deDendum = HOB_DEDENDUM_FACTOR * metricAdjustment;  //new Dedendum to accomodate for the 30/30 rack tooth form; otherwise Dedendum = wholeDepth
                                _adDendum = _wholeDepth - _deDendum;    //addendum
                                _modulePitch = _circularPitch / Math.PI; //module pitch                              
                                break;
                            } //METRIC switch                   
                    } //switch

                    // May return 0 or a column's stored wire size instead of the field; see
                    // WireSizeCalculation.
                    _wireSize = WireSizeCalculation(updateColumn);
                    _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                    _toothThickness = _circularPitch / 2;  //circular tooth thickness

                    _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                    _spaceWidth = _circularPitch - _toothThickness; //space width

                    _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                    _spaceAtTop = _circularPitch - _toothLand;  //space at top

                    _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                    _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                    _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                    // Must come before SetColumn so that code 4 also fills the standard column.
                    _initialCalculation = true;

                    SetColumn(updateColumn);

                    retValue = true;
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Same steps as CalculationHob with the shaper factors: imperial DP 10 gives whole depth
        /// 0.225, addendum 0.1 and dedendum 0.125.
        /// </summary>
        private bool CalculateShaper(int updateColumn)
        {
            bool retValue = false;
            double metricAdjustment = 0;

            try
            {
                if (PitchCalculations())
                {
                    metricAdjustment = METRIC_FACTOR / _diametralPitch;
                    _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                    switch (MeasurementSystem)
                    {
                        case (int)Constant.MeasurementSystem.Imperial:
                            {
                                _wholeDepth = SHAPER_WHOLE_DEPTH_FACTOR / _diametralPitch; //whole depth
                                _adDendum = _circularPitch / Math.PI;  //addendum
                                _deDendum = _wholeDepth - _adDendum;    //dedendum                               
                                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                                break;
                            }
                        case (int)Constant.MeasurementSystem.Metric:
                            {
                                // To millimetres: for module 2, CP 6.2832, whole depth 4.5,
                                // dedendum 2.5, addendum 2.0.
                                _circularPitch = _circularPitch * METRIC_FACTOR;
                                _wholeDepth = SHAPER_WHOLE_DEPTH_FACTOR * metricAdjustment;
                                _deDendum = SHAPER_DEDENDUM_FACTOR * metricAdjustment;
                                _adDendum = _wholeDepth - _deDendum;
                                _modulePitch = _circularPitch / Math.PI; //module pitch

                                break;
                            }
                    } //switch

                    _wireSize = WireSizeCalculation(updateColumn);
                    _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                    _toothThickness = _circularPitch / 2;  //circular tooth thickness

                    _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                    _spaceWidth = _circularPitch - _toothThickness; //space width

                    _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                    _spaceAtTop = _circularPitch - _toothLand;  //space at top

                    _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                    _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                    _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                    _initialCalculation = true;

                    SetColumn(updateColumn);

                    retValue = true;
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Fine-pitch dimensions: the imperial addendum is 1/DP, and whole depth and dedendum carry
        /// the unit's fixed allowance. At DP 32: whole depth 0.07075, addendum 0.03125, dedendum
        /// 0.0395, and 0.03125 + 0.0395 = 0.07075.
        /// </summary>
        private bool CalculateFinePitch(int updateColumn)
        {
            bool retValue = false;
            double fineFactor = 0;
            double fineMetricAdjustment = 0;

            // The allowance is chosen from the unit before the calculation; any code other than
            // Metric takes the inch value.
            fineFactor = FINE_IMPERIAL_FACTOR;
            if (_measurementSystem == (int)Constant.MeasurementSystem.Metric)
            {
                fineFactor = FINE_METRIC_FACTOR;
            }

            try
            {
                if (PitchCalculations())
                {
                    fineMetricAdjustment = METRIC_FACTOR / _diametralPitch;
                    _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                    switch (MeasurementSystem)
                    {
                        case (int)Constant.MeasurementSystem.Imperial:
                            {
                                _wholeDepth = (FINE_WHOLE_DEPTH_FACTOR / _diametralPitch) + fineFactor; //whole depth
                                _adDendum = 1 / _diametralPitch;  //addendum
                                _deDendum = (FINE_DEDENDUM_FACTOR / _diametralPitch) + fineFactor;  //dedendum                                                                                      
                                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                                break;
                            }
                        case (int)Constant.MeasurementSystem.Metric:
                            {
                                _circularPitch = _circularPitch * METRIC_FACTOR;
                                // Metric uses the same factors scaled by 25.4/DP plus 0.0508 mm;
                                // module 1 gives whole depth 2.2508, addendum 1.0 and dedendum
                                // 1.2508.
                                _wholeDepth = (FINE_WHOLE_DEPTH_FACTOR * fineMetricAdjustment) + fineFactor;
                                _adDendum = FINE_ADDENDUM_FACTOR * fineMetricAdjustment;
                                _deDendum = (FINE_DEDENDUM_FACTOR * fineMetricAdjustment) + fineFactor;
                                _modulePitch = _circularPitch / Math.PI; //module pitch

                                break;
                            }
                    } //switch

                    _wireSize = WireSizeCalculation(updateColumn);
                    _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                    _toothThickness = _circularPitch / 2;  //circular tooth thickness

                    _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                    _spaceWidth = _circularPitch - _toothThickness; //space width

                    _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                    _spaceAtTop = _circularPitch - _toothLand;  //space at top

                    _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                    _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                    _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                    _initialCalculation = true;

                    SetColumn(updateColumn);

                    retValue = true;
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// AGMA stub dimensions. There is no try block here; exceptions go to the caller's catch in
        /// EnterCalculate or ChangeDepthSystem.
        /// </summary>
        private bool CalculateAGMAStub(int updateColumn)
        {
            bool retValue = false;
            double metricAdjustment = 0;

            if (PitchCalculations())
            {
                metricAdjustment = METRIC_FACTOR / _diametralPitch;
                _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                switch (MeasurementSystem)
                {
                    case (int)Constant.MeasurementSystem.Imperial:
                        {
                            _wholeDepth = AGMA_STUB_WHOLE_DEPTH_FACTOR / _diametralPitch; //whole depth
                            _adDendum = AGMA_STUB_ADDENDUM_FACTOR / _diametralPitch;  //addendum
                            // Imperial DP 10: 0.18 − 0.08 = 0.10.
                            _deDendum = _wholeDepth - _adDendum;    //dedendum
                            _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch
                            break;
                        }
                    case (int)Constant.MeasurementSystem.Metric:
                        {
                            _circularPitch = _circularPitch * METRIC_FACTOR;
                            // Metric module 2: whole depth 3.6, addendum 1.6, dedendum 2.0.
                            _wholeDepth = AGMA_STUB_WHOLE_DEPTH_FACTOR * metricAdjustment;
                            _adDendum = AGMA_STUB_ADDENDUM_FACTOR * metricAdjustment;
                            _deDendum = _wholeDepth - _adDendum;
                            _modulePitch = _circularPitch / Math.PI; //module pitch
                            break;
                        }
                } //switch

                _wireSize = WireSizeCalculation(updateColumn);
                _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                _toothThickness = _circularPitch / 2;  //circular tooth thickness

                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                _spaceWidth = _circularPitch - _toothThickness; //space width

                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                _spaceAtTop = _circularPitch - _toothLand;  //space at top

                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                _initialCalculation = true;

                SetColumn(updateColumn);

                retValue = true;
            }
            else
            {
                _exceptionMessage = ERROR_PITCH_CALCULATION;
            }

            return retValue;
        }
        /// <summary>
        /// Combo stub depths come from OverPitch, not from diametral pitch, and whole depth is
        /// their sum. Imperial OverPitch 10 gives addendum 0.1, dedendum 0.125 and whole depth
        /// 0.225. Metric OverPitch 2 gives 2, 2.5 and 4.5, with the module taken from FirstPitch.
        /// </summary>
        private bool CalculateComboStub(int updateColumn)
        {
            bool retValue = false;

            try
            {
                if (PitchCalculations())
                {
                    _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                    switch (_measurementSystem)
                    {
                        case (int)Constant.MeasurementSystem.Imperial:
                            {
                                _adDendum = COMBO_STUB_ADDENDUM_FACTOR / OverPitch;  //addendum
                                _deDendum = COMB0_STUB_DEDENDUM_FACTOR / OverPitch;  //dedendum

                                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                                break;
                            }
                        case (int)Constant.MeasurementSystem.Metric:
                            {
                                _adDendum = COMBO_STUB_ADDENDUM_FACTOR * OverPitch;
                                _deDendum = COMB0_STUB_DEDENDUM_FACTOR * OverPitch;
                                _circularPitch = _circularPitch * METRIC_FACTOR;
                                _modulePitch = FirstPitch;

                                break;
                            }
                    } //switch

                    // Sum computed after the switch so that both unit branches share it.
                    _wholeDepth = _adDendum + _deDendum;
                    _wireSize = WireSizeCalculation(updateColumn);
                    _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                    _toothThickness = _circularPitch / 2;  //circular tooth thickness

                    _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                    _spaceWidth = _circularPitch - _toothThickness; //space width

                    _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                    _spaceAtTop = _circularPitch - _toothLand;  //space at top

                    _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                    _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                    _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                    _initialCalculation = true;

                    SetColumn(updateColumn);

                    retValue = true;
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Acme thread proportions: addendum is a quarter of CP, and dedendum adds a clearance of
        /// 0.010 in or 0.254 mm, which is 0.010 × 25.4. CP 0.2 in gives addendum 0.05, dedendum
        /// 0.06 and whole depth 0.11. The metric branch keeps the module set by PitchCalculations.
        /// </summary>
        private bool CalculateAcmeThreadGear(int updateColumn)
        {
            bool retValue = false;

            try
            {
                if (PitchCalculations())
                {
                    if (_circularPitch == 0)
                    {
                        _circularPitch = Math.PI / _diametralPitch;
                    }

                    switch (_measurementSystem)
                    {
                        case (int)Constant.MeasurementSystem.Imperial:
                            {
                                _adDendum = _circularPitch / 4;  //addendum
                                _deDendum = (_circularPitch / 4) + 0.010;  //dedendum

                                _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch

                                break;
                            }
                        case (int)Constant.MeasurementSystem.Metric:
                            {
                                _adDendum = _circularPitch / 4;
                                _deDendum = (_circularPitch / 4) + 0.254;

                                break;
                            }
                    } //switch

                    _wholeDepth = _adDendum + _deDendum;
                    _wireSize = WireSizeCalculation(updateColumn);
                    _basePitch = GearMath.Cosine(_pressureAngle) * _circularPitch; //base pitch = cos(pa) * circular pitch

                    _toothThickness = _circularPitch / 2;  //circular tooth thickness

                    _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width

                    _spaceWidth = _circularPitch - _toothThickness; //space width

                    _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land

                    _spaceAtTop = _circularPitch - _toothLand;  //space at top

                    _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space

                    _fine = _space / GearMath.Tangent(_pressureAngle);   //fine

                    _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                    _initialCalculation = true;

                    SetColumn(updateColumn);

                    retValue = true;
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        #endregion

        /// <summary>
        /// Fills in the missing pitch values from whichever input is present, trying circular
        /// pitch, then diametral pitch, then module, then base pitch with pressure angle, then base
        /// pitch with circular pitch. The earlier fields take priority when several are set. In
        /// metric, CP and module are millimetres and DP stays per inch.
        /// </summary>
        private bool PitchCalculations()
        {
            bool retValue = false;

            if (_circularPitch > 0 && _pressureAngle > 0)
            {
                if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                {
                    _diametralPitch = Math.PI / _circularPitch;
                    _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;
                }
                else
                {
                    _diametralPitch = Math.PI / (_circularPitch / METRIC_FACTOR);
                    _modulePitch = _circularPitch / _diametralPitch;
                }
            }
            else if (_diametralPitch > 0 && _pressureAngle > 0)
            {
                if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                {
                    _circularPitch = Math.PI / _diametralPitch;
                    _modulePitch = _diametralPitch / Math.PI * METRIC_FACTOR;
                }
                else
                {
                    _circularPitch = Math.PI / _diametralPitch * METRIC_FACTOR;
                    _modulePitch = _circularPitch / Math.PI;
                }
            }
            else if (_modulePitch > 0 && _pressureAngle > 0)
            {
                if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                {
                    // Module 2.54 in imperial gives CP 0.31416 in and DP 10.
                    _circularPitch = (_modulePitch * Math.PI) / METRIC_FACTOR;
                    _diametralPitch = Math.PI / _circularPitch;
                }
                else
                {
                    // Module 2 in metric gives CP 6.2832 mm and DP 25.4 / 2 = 12.7.
                    _circularPitch = _modulePitch * Math.PI;
                    _diametralPitch = Math.PI / (_circularPitch / METRIC_FACTOR);
                }
            }
            else if (_basePitch > 0 && _pressureAngle > 0)
            {
                if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                {
                    // CP = base pitch / cos(pressure angle): 0.29521 at 20° gives 0.31416.
                    _circularPitch = _basePitch / GearMath.Cosine(_pressureAngle);
                    _diametralPitch = Math.PI / _circularPitch;
                    _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;
                }
                else
                {
                    _circularPitch = _basePitch / GearMath.Cosine(_pressureAngle);
                    _diametralPitch = Math.PI / (_circularPitch / METRIC_FACTOR);
                    _modulePitch = _circularPitch / Math.PI;
                }
            }
            else if (_basePitch > 0 && _circularPitch > 0)
            {
                // Derives the pressure angle in degrees; base 0.29521 over CP 0.31416 gives about
                // 20°. Math.Acos returns NaN when the ratio lies outside −1 to 1, and the check
                // below does not look at the angle.
                _pressureAngle = Math.Acos(_basePitch / _circularPitch) * 180 / Math.PI;

                if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                {
                    _diametralPitch = Math.PI / _circularPitch;
                    _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;
                }
                else
                {
                    _diametralPitch = Math.PI / (_circularPitch / METRIC_FACTOR);
                    _modulePitch = _circularPitch / Math.PI;
                }
            }
            else
            {
                retValue = false;
            }

            // Success depends only on the three pitch fields being positive, whichever branch ran,
            // including none.
            if (_circularPitch > 0 && _diametralPitch > 0 && _modulePitch > 0)
            {
                retValue = true;
            }

            return retValue;
        }
        /// <summary>
        /// Resolves the pitch trio, resets CP to π/DP in inches and applies WholeDepthCalculations;
        /// pitch failures and exceptions set ExceptionMessage.
        /// </summary>
        private bool CompleteCalculation()
        {
            bool retValue = false;

            try
            {
                if (PitchCalculations())
                {
                    _circularPitch = Math.PI / _diametralPitch; //circular pitch - metric is NOT affected.

                    if (!WholeDepthCalculations())
                    {
                        _exceptionMessage = ERROR_WHOLE_CALCULATION;
                    }
                }
                else
                {
                    _exceptionMessage = ERROR_PITCH_CALCULATION;
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Handles only the Shaper depth system. Imperial sets depths from DP as CalculateShaper
        /// does; metric scales CP to millimetres and derives the addendum from the existing whole
        /// depth and dedendum.
        /// </summary>
        private bool WholeDepthCalculations()
        {
            bool retValue = false;

            switch (_depthSystem)
            {
                case (int)Constant.RackDepth.Shaper:
                    {
                        if (MeasurementSystem == (int)Constant.MeasurementSystem.Imperial)
                        {
                            _wholeDepth = SHAPER_WHOLE_DEPTH_FACTOR / _diametralPitch; //whole depth
                            _adDendum = _circularPitch / Math.PI;  //addendum
                            _deDendum = _wholeDepth - _adDendum;    //dedendum                               
                            _modulePitch = _circularPitch / Math.PI * METRIC_FACTOR;    //module pitch
                        }
                        else if (MeasurementSystem == (int)Constant.MeasurementSystem.Metric)
                        {
                            _circularPitch = _circularPitch * METRIC_FACTOR;
                            _adDendum = _wholeDepth - _deDendum;
                            _modulePitch = _circularPitch / Math.PI; //module pitch
                        }
                        break;
                    }
            }

            return retValue;
        }

        /// <summary>
        /// Chooses the wire size for a depth-system routine from the field and _initialCalculation.
        /// With no wire size and no prior calculation it uses 1.728 × CP / π (CP 0.31416 gives
        /// 0.1728). A positive wire size is kept until an initial calculation exists; after that
        /// the value comes from slot 14 of the given column for code 4 or the standard column for
        /// code 2, and a zero wire size or any other code yields 0.
        /// </summary>
        private double WireSizeCalculation(double updateColumn)
        {
            double retValue = 0;

            // A negative wire size matches none of the four branches and also yields 0.
            if (_wireSize == 0 && !_initialCalculation) //ENTER_CALCULATIONS tab
            {
                retValue = WIRE_SIZE_FACTOR * _circularPitch / Math.PI; // wire size
            }
            else if (_wireSize == 0 && _initialCalculation) //RECALCULATION tabs (Hob, Shaper, Etc.)
            {
                //Do nothing
            }
            else if (_wireSize > 0 && !_initialCalculation) //ENTER_CALCULATIONS tab
            {
                retValue = _wireSize; // the wire size entered is kept
            }
            else if (_wireSize > 0 && _initialCalculation)//RECALCULATION tabs (Hob, Shaper, Etc.)
            {
                if (updateColumn == 4) //Enter Calculations tab
                {
                    retValue = _givenColumn[14]; //wire size
                }
                else if (updateColumn == 2) //Other RackWorm tabs
                {
                    retValue = _standardColumn[14]; //wire size
                }
            }

            return retValue;
        }

        /// <summary>
        /// Method used to catch rounding errors in the "Standard" column (enter=hob, shaper, etc.) for the machines that use the tool point width
        /// (hob, shaper, or stub/combo stub) to match any and all individual worm gears (rackworms) created with that machine.
        /// </summary>
        public bool Recalculate_ToolPointWidth(double customToolPointWidth, int userSelection)
        {
            // The summary's rounding use works by fixing the tool point width and solving for
            // either dedendum (1) or tooth thickness (2) from the given column. The result goes
            // back into the given column only.
            bool retValue = false;

            // Runs before the entered value is assigned; loading afterwards would overwrite it
            // with the column value.
            Recalculation_SetGivenColumn();

            _toolPointWidth = customToolPointWidth;

            try
            {
                switch (userSelection)
                {
                    case 1: //Deddendum
                        {
                            //form radius = 0
                            _deDendum = (_spaceWidth - _toolPointWidth) / GearMath.Tangent(_pressureAngle) / 2;
                            _wholeDepth = _deDendum + _adDendum;    //whole depth

                            break;
                        }
                    case 2: //Circular Tooth Thickness
                        {
                            // Dedendum is fixed here, so the space width grows or shrinks with the
                            // chosen tool point width, and the tooth thickness takes up the rest
                            // of CP.
                            _spaceWidth = (2 * GearMath.Tangent(_pressureAngle) * _deDendum) + _toolPointWidth; //space width
                            _toothThickness = _circularPitch - _spaceWidth; //circular tooth thickness
                            _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                            _spaceAtTop = _circularPitch - _toothLand;  //space at top
                            _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                            _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                            _wireOverAddendum = _wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1) + _fine - _adDendum; //wire over addendum

                            break;
                        }
                    default:
                        {
                            // The fields are already loaded and the tool point width set, but no
                            // column is written.
                            throw new Exception("Invalid user selection");
                        }
                } //switch

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// The addendum stays fixed and the dedendum absorbs the change. Whole depth 0.25 with
        /// addendum 0.1 gives dedendum 0.15 and tool point width 0.15708 − 0.72794 × 0.15 ≈
        /// 0.04789. The tooth-thickness and wire elements are left as given.
        /// </summary>
        public bool Recalculate_WholeDepth(double customWholeDepth)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _wholeDepth = customWholeDepth;

            try
            {
                _deDendum = _wholeDepth - _adDendum; //dedendum

                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum); //tool point width

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Dedendum stays fixed, so whole depth moves with the addendum. At DP 10 and 20°, addendum
        /// 0.12 gives whole depth 0.23571, land 0.06973, space at top 0.24443 and wire over
        /// addendum about 0.00323. _space is recomputed unchanged because it does not depend on the
        /// addendum.
        /// </summary>
        public bool Recalculate_Addendum(double customAddendum)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _adDendum = customAddendum;

            try
            {
                _wholeDepth = _adDendum + _deDendum;    //whole depth
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                // Math.Abs keeps the value non-negative whichever of land and CP is larger.
                _spaceAtTop = Math.Abs(_toothLand - _circularPitch);  //space at top
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Addendum stays fixed; whole depth and tool point width follow the new dedendum. The
        /// land, space, fine and wire-over-addendum lines use inputs this method does not change,
        /// so they reproduce the given-column relations.
        /// </summary>
        public bool Recalculate_Dedendum(double customDedendum)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _deDendum = customDedendum;

            try
            {
                _wholeDepth = _adDendum + _deDendum;    //whole depth
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum); //tool point width

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// A new tooth thickness rebuilds every element that depends on it. At DP 10 and 20°, 0.16
        /// gives space width 0.15416, land 0.08721, space at top 0.22695, wire over addendum about
        /// 0.02724 and tool point width about 0.06993.
        /// </summary>
        public bool Recalculate_ToothThickness(double customToothThickness)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _toothThickness = customToothThickness;

            try
            {
                _spaceWidth = _circularPitch - _toothThickness; //space width
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                _spaceAtTop = _circularPitch - _toothLand;  //space at top
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum); //tool point width

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Tooth thickness is taken as CP minus the entered space width, and the rest is rebuilt
        /// from that thickness as in Recalculate_ToothThickness.
        /// </summary>
        public bool Recalculate_SpaceWidth(double customSpaceWidth)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _spaceWidth = customSpaceWidth;

            try
            {
                _toothThickness = _circularPitch - _spaceWidth; //tooth thickness
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width
                _spaceWidth = _circularPitch - _toothThickness; //space width
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                _spaceAtTop = _circularPitch - _toothLand;  //space at top
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Works from the top of the space down. Land = CP − space at top, and the flank allowance
        /// over the addendum is removed to get the space width. Entering 0.22987 at DP 10 and 20°
        /// returns land 0.08429, space width 0.15708 and tooth thickness 0.15708.
        /// </summary>
        public bool Recalculate_SpaceAtTop(double customSpaceAtTop)
        {
            bool retValue = false;
            double factor1 = 0;
            double factor2 = 0;

            Recalculation_SetGivenColumn();

            _spaceAtTop = customSpaceAtTop;

            try
            {
                _toothLand = _circularPitch - _spaceAtTop; //tooth land

                factor1 = 2 * GearMath.Tangent(_pressureAngle) * _adDendum;
                factor2 = _spaceAtTop - factor1;

                _spaceWidth = factor2; //space width
                _toothThickness = _circularPitch - _spaceWidth; //tooth thickness
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width
                _spaceWidth = _circularPitch - _toothThickness; //space width
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Same path as Recalculate_SpaceAtTop, which starts from the land: 0.08429 at DP 10 and
        /// 20° gives space at top 0.22987 and tooth thickness 0.15708.
        /// </summary>
        public bool Recalculate_ToothLand(double customToothLand)
        {
            bool retValue = false;
            double factor1 = 0;
            double factor2 = 0;

            Recalculation_SetGivenColumn();

            _toothLand = customToothLand;

            try
            {
                _spaceAtTop = _circularPitch - _toothLand;  //space at top
                factor1 = 2 * GearMath.Tangent(_pressureAngle) * _adDendum;
                factor2 = _spaceAtTop - factor1;

                _spaceWidth = factor2; //space width
                _toothThickness = _circularPitch - _spaceWidth; //tooth thickness
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width
                _spaceWidth = _circularPitch - _toothThickness; //space width
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Works back from the entered wire-over-addendum to fine, space and tooth thickness, then
        /// rebuilds land, tool point width, space width and space at top. Wire size, pitch,
        /// addendum and dedendum keep their given-column values.
        /// </summary>
        public bool Recalculate_WireOverAddendum(double customWireOverAddendum)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _wireOverAddendum = customWireOverAddendum;

            try
            {
                _fine = -1 * ((_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) - _adDendum - _wireOverAddendum); //fine
                _space = -1 * (_fine * GearMath.Tangent(_pressureAngle));  //space
                _toothThickness = -1 * ((GearMath.Cosine(_pressureAngle) * _wireSize) + (2 * _space) - _circularPitch);    //tooth thickness
                _toothLand = _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _adDendum);  //tooth land
                _toolPointWidth = _circularPitch - _toothThickness - (2 * GearMath.Tangent(_pressureAngle) * _deDendum);  //tool point width
                _spaceWidth = _circularPitch - _toothThickness; //space width
                _spaceAtTop = _circularPitch - _toothLand;  //space at top

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Updates the wire measurement in the given column and also writes the new wire size and
        /// its wire-over-addendum into the standard column. At DP 10 and 20°, wire 0.18 gives space
        /// 0.00603, fine 0.01657 and wire over addendum about 0.03735.
        /// </summary>
        public bool Recalculate_WireSize(double customWireSize)
        {
            bool retValue = false;

            Recalculation_SetGivenColumn();

            _wireSize = customWireSize;

            try
            {
                _space = ((GearMath.Cosine(_pressureAngle) * _wireSize) - (_circularPitch - _toothThickness)) / 2; //space
                _fine = _space / GearMath.Tangent(_pressureAngle);   //fine
                _wireOverAddendum = (_wireSize / 2 * (GearMath.Sine(_pressureAngle) + 1)) + _fine - _adDendum; //wire over addendum

                // Writes into the standard array in place before SetColumn(1) gives the given
                // column a fresh array, so the given column ends up matching the fields even when
                // the two columns shared one array.
                Recalculate_Standard_WireSize();

                SetColumn(1);

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }
        /// <summary>
        /// Recomputes wire over addendum for the standard column's own pitch, pressure angle,
        /// addendum and thickness (slots 1, 4, 6 and 8). Only slots 13 and 14 are overwritten, in
        /// place.
        /// </summary>
        private bool Recalculate_Standard_WireSize()
        {
            bool retValue = false;

            double tempWireSize = _wireSize;
            double recalc_space = 0;
            double recalc_woa = 0;

            try
            {
                //space
                recalc_space = ((GearMath.Cosine(_standardColumn[4]) * tempWireSize) - (_standardColumn[1] - _standardColumn[8])) / 2 / GearMath.Tangent(_standardColumn[4]);
                //wire over addendum
                recalc_woa = (tempWireSize / 2 * (GearMath.Sine(_standardColumn[4]) + 1)) + recalc_space - _standardColumn[6];

                _standardColumn[14] = tempWireSize;
                _standardColumn[13] = recalc_woa;

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            return retValue;
        }

        /// <summary>
        /// Every Recalculate_ method starts here, so each edit is applied to the given column
        /// rather than to whatever the last calculation left in the fields. The array needs at
        /// least 16 slots.
        /// </summary>
        private void Recalculation_SetGivenColumn()
        {
            _circularPitch = _givenColumn[1];
            _diametralPitch = _givenColumn[2];
            _modulePitch = _givenColumn[3];
            _pressureAngle = _givenColumn[4];
            _wholeDepth = _givenColumn[5];
            _adDendum = _givenColumn[6];
            _deDendum = _givenColumn[7];
            _toothThickness = _givenColumn[8];
            _spaceWidth = _givenColumn[9];
            _spaceAtTop = _givenColumn[10];
            _toothLand = _givenColumn[11];
            _toolPointWidth = _givenColumn[12];
            _wireOverAddendum = _givenColumn[13];
            _wireSize = _givenColumn[14];
            _basePitch = _givenColumn[15];
        }

        /// <summary>
        /// Same load from the standard column, used by ChangeDepthSystem.
        /// </summary>
        private void DepthSystemChange_SetStandardColumn()
        {
            _circularPitch = _standardColumn[1];
            _diametralPitch = _standardColumn[2];
            _modulePitch = _standardColumn[3];
            _pressureAngle = _standardColumn[4];
            _wholeDepth = _standardColumn[5];
            _adDendum = _standardColumn[6];
            _deDendum = _standardColumn[7];
            _toothThickness = _standardColumn[8];
            _spaceWidth = _standardColumn[9];
            _spaceAtTop = _standardColumn[10];
            _toothLand = _standardColumn[11];
            _toolPointWidth = _standardColumn[12];
            _wireOverAddendum = _standardColumn[13];
            _wireSize = _standardColumn[14];
            _basePitch = _standardColumn[15];
        }

        /// <summary>
        /// Method used to export the Standard RackWorm column as report lines.
        /// </summary>
        public System.Collections.Generic.List<string> Export(int exportSelection)
        {
            // Column widths for text output: labels are padded to 25 characters and values are
            // right-aligned in 14.
            int defaultPad = 14;
            string stringPad = "                   ";
            char pipe = '|';

            System.Collections.Generic.List<string> returnMessage = new System.Collections.Generic.List<string>();

            // Any unit code other than Metric is labelled English.
            string measureSystem = (MeasurementSystem == (int)Constant.MeasurementSystem.Metric) ? "*Metric*" : "*English*";
            string depthSystem = DepthSystemReportTitle();

            string[] item = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            double[] givenColumn = new double[16];
            double[] standardColumn = new double[16];
            double[] differenceColumn = new double[16];
            // The out arrays replace the locals: given and standard are the live column arrays,
            // not copies.
            SetReportVariables(out item, out givenColumn, out standardColumn, out differenceColumn);

            if (exportSelection == 1) //Text
            {
                returnMessage.Add(string.Format("{0}          Rackworm Gears Screen     {1}", measureSystem, depthSystem));
            }
            if (exportSelection == 2) //HTML
            {
                returnMessage.Add(string.Format("{0}   |       Rackworm Gears Screen    | {1}", measureSystem, depthSystem));
            }
            returnMessage.Add("                                     Given      Standard");
            for (int i = 1; i < 16; i++)
            {
                StringBuilder sbReportLine = new StringBuilder();

                // Row numbers are padded to three characters, for example "1  ".
                sbReportLine.Append(i.ToString().PadRight(3));
                sbReportLine.Append(item[i]);
                if (exportSelection == 1)
                    sbReportLine.Append(stringPad.Substring(1, 25 - item[i].Length));
                if (exportSelection == 2)
                    sbReportLine.Append(pipe);

                // Up to five decimals with trailing zeros dropped, in the current culture:
                // 0.314159 prints as 0.31416 and 10.0 as 10. A formatted value longer than 14
                // characters makes the padding Substring throw.
                string givenColResult = givenColumn[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    sbReportLine.Append(stringPad.Substring(1, defaultPad - givenColResult.Length));
                    sbReportLine.Append(givenColResult);
                }
                if (exportSelection == 2)
                {
                    sbReportLine.Append(givenColResult);
                    sbReportLine.Append(pipe);
                }

                string standardColResult = standardColumn[i].ToString("0.#####");
                if (exportSelection == 1)
                {
                    sbReportLine.Append(stringPad.Substring(1, defaultPad - standardColResult.Length));
                    sbReportLine.Append(standardColResult);
                }
                if (exportSelection == 2)
                {
                    sbReportLine.Append(standardColResult);
                    sbReportLine.Append(pipe);
                }

                returnMessage.Add(sbReportLine.ToString());
            }

            return returnMessage;
        }

        /// <summary>
        /// Enum name for the report heading; AcmeThread and unknown codes give an empty title.
        /// </summary>
        private string DepthSystemReportTitle()
        {
            string title = String.Empty;

            switch (DepthSystem)
            {
                case (int)Constant.RackDepth.Hob:
                    {
                        title = Constant.RackDepth.Hob.ToString();
                        break;
                    }
                case (int)Constant.RackDepth.Shaper:
                    {
                        title = Constant.RackDepth.Shaper.ToString();
                        break;
                    }
                case (int)Constant.RackDepth.FinePitch:
                    {
                        title = Constant.RackDepth.FinePitch.ToString();
                        break;
                    }
                case (int)Constant.RackDepth.AGMAStub:
                    {
                        title = Constant.RackDepth.AGMAStub.ToString();
                        break;
                    }
                case (int)Constant.RackDepth.ComboStub:
                    {
                        title = Constant.RackDepth.ComboStub.ToString();
                        break;
                    }
            }

            return title;
        }

        /// <summary>
        /// Supplies row labels, the live given and standard arrays, and a fresh difference array
        /// computed as given minus standard. A given whole depth of 0.25 against a standard 0.21571
        /// gives 0.03429.
        /// </summary>
        private void SetReportVariables(out string[] item, out double[] givenColumn, out double[] standardColumn, out double[] differenceColumn)
        {
            #region  Variable Settings for Report
            // This local has the same name as the field and shadows it, so the field difference
            // column is not changed here.
            double[] _differenceColumn = new double[16];
            string[] _item = { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
            double _diffResult = 0;

            item = _item;
            differenceColumn = _differenceColumn;

            item[1] = "Circular Pitch";
            item[2] = "Diametral Pitch";
            item[3] = "Modular Pitch";
            item[4] = "Pressure Angle";
            item[5] = "Whole Depth";
            item[6] = "Addendum";
            item[7] = "Dedendum";
            item[8] = "Tooth Thickness";
            item[9] = "Space Width";
            item[10] = "Space At Top";
            item[11] = "Tooth Land";
            item[12] = "Tool Point Width";
            item[13] = "Wire Over Addendum";
            item[14] = "Wire Size";
            item[15] = "Base Pitch";

            givenColumn = _givenColumn;
            standardColumn = _standardColumn;

            for (int i = 1; i < 16; i++)
            {
                _diffResult = givenColumn[i] - standardColumn[i];
                differenceColumn[i] = _diffResult;
            }
            #endregion  

        }

        private bool ExportToExcel(string fileName)
        {
            bool retValue = false;

            return retValue;
        }

        /// <summary>
        /// Releases a COM wrapper, ignores any failure and always forces a garbage collection.
        /// Assigning null clears only this method's parameter, not the caller's reference.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        #endregion
        #endregion

        #region Private Validations

        /// <summary>
        /// Walks EnterCalc by position and copies each positive entry into its field, recording it
        /// in the list. Entries of zero or less leave the field as it was, so values from earlier
        /// calls remain and count in the checks below. Positions past 15 match no case.
        /// </summary>
        private bool ValidateForCalculate(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>> enterCalculationValues)
        {
            bool retValue = false;

            #region Validate Values

            try
            {
                int listPosition = 0;

                foreach (double validateValue in _enterCalc)
                {
                    double value = validateValue;

                    switch (listPosition)
                    {
                        case 0: //NOT USED
                            {
                                enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("not used", 0));
                                break;
                            }
                        case 1: //Circular Pitch
                            {
                                if (value > 0)
                                {
                                    _circularPitch = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("CircularPitch", value));
                                }
                                break;
                            }
                        case 2: //Diametral Pitch
                            {
                                if (value > 0)
                                {
                                    _diametralPitch = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("DiametralPitch", value));
                                }

                                break;
                            }
                        case 3: //Module Pitch
                            {
                                if (value > 0)
                                {
                                    _modulePitch = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("ModulePitch", value));
                                }
                                break;
                            }
                        case 4: //Pressure Angle
                            {
                                if (value > 0)
                                {
                                    _pressureAngle = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("PressureAngle", value));
                                }
                                break;
                            }
                        case 5: //Whole Depth
                            {
                                if (value > 0)
                                {
                                    _wholeDepth = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("WholeDepth", value));
                                }

                                break;
                            }
                        case 6: //Addendum
                            {
                                if (value > 0)
                                {
                                    _adDendum = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("Addendum", value));
                                }
                                break;
                            }
                        case 7: //Dedendum
                            {
                                if (value > 0)
                                {
                                    _deDendum = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("Dedendum", value));
                                }

                                break;
                            }
                        case 8: //Circular Tooth Thickness
                            {
                                if (value > 0)
                                {
                                    _toothThickness = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("CircleToothThickness", value));
                                }

                                break;
                            }
                        case 9: //Space Width
                            {
                                if (value > 0)
                                {
                                    _spaceWidth = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("SpaceWidth", value));
                                }
                                break;
                            }
                        case 10: //Space At Top
                            {
                                if (value > 0)
                                {
                                    _spaceAtTop = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("SpaceAtTop", value));
                                }
                                break;
                            }
                        case 11: //Tooth Land
                            {
                                if (value > 0)
                                {
                                    _toothLand = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("ToothLand", value));
                                }
                                break;
                            }
                        case 12: //Tool Point Width
                            {
                                if (value > 0)
                                {
                                    _toolPointWidth = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("ToolPointWidth", value));
                                }
                                break;
                            }
                        case 13: //Wire Over Addendum   
                            {
                                if (value > 0)
                                {
                                    _wireOverAddendum = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("WireOverAddendum", value));
                                }

                                break;
                            }
                        case 14: //Wire Size
                            {
                                if (value > 0)
                                {
                                    _wireSize = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("WireSize", value));
                                }

                                break;
                            }
                        case 15: //Base Pitch
                            {
                                if (value > 0)
                                {
                                    _basePitch = value;
                                    enterCalculationValues.Add(new System.Collections.Generic.KeyValuePair<string, double>("BasePitch", value));
                                }
                                break;
                            }
                    } //switch

                    listPosition++;
                } //Foreach

                // Position 0 always adds a placeholder, so a count of 1 means no element was
                // given.
                if (enterCalculationValues.Count == 1)//Validation Error: NO GIVEN col values.
                {
                    //No Values were provided with which to do the Enter Calculations
                    throw new Exception("Enter Calculations with no given gear elements.");
                }

                // Rejects more than one of circular pitch, diametral pitch and module, so
                // PitchCalculations has a single pitch source.
                if (InvalidPitchCombination())
                {
                    //Validation Error: to many values for col1-2-3 (initial calculation only).
                    throw new Exception("For initial calculation, please provide only one of the following...\n - Circular Pitch\n - Diametral Pitch\n - Module Pitch");
                }

                // When a base pitch is present, exactly one of pressure angle and circular pitch
                // must be positive. Base pitch alone, or with both, is rejected.
                if (_basePitch > 0 && InvalidBasePitchCombination())
                {
                    //Validation Error: to many values for col1-4 and cannot resolve Base Pitch.
                    throw new Exception("For initial calcualtion, 'Base Pitch' must be supplied with one of the following...\n     'Pressure Angle' or 'Circular Pitch'\n...but not both.");
                }

                // Passes when at least one of the four is positive. Pressure angle alone passes
                // here and is then stopped by PitchCalculations.
                if (_circularPitch == 0 && _diametralPitch == 0 && _modulePitch == 0 && _pressureAngle == 0)
                {
                    //Validation Error: not enough information to calculate the cols.
                    throw new Exception("Insufficient input gear elements for gear design.");
                }

                retValue = true;
            }
            catch (Exception ex)
            {
                retValue = false;
                _exceptionMessage = ex.Message;
            }

            #endregion

            return retValue;
        }

        /// <summary>
        ///  For initial calculations’ requirements,  a user cannot input anything other than pressure angle. 
        ///  We need 2 items to solve for gear dimensions. The remaining inputs must be zero.
        ///  If the base pitch has a value, the gear’s pressure angle MUST be provided as well.
        /// </summary>
        private bool InvalidPitchCombination()
        {
            bool retValue = false;

            if (_circularPitch > 0)
            {
                if (_diametralPitch > 0 || _modulePitch > 0)
                {
                    retValue = true;
                }
            }
            else if (_diametralPitch > 0)
            {
                if (_circularPitch > 0 || _modulePitch > 0)
                {
                    retValue = true;
                }
            }
            else if (_modulePitch > 0)
            {
                if (_circularPitch > 0 || _diametralPitch > 0)
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Check for invalid combination when calculating for RackWorm.
        /// </summary>
        private bool InvalidBasePitchCombination()
        {
            bool retValue = false;

            if (_basePitch == 0)
            {
                retValue = true;
            }
            else if (_basePitch > 0 && _circularPitch > 0 && _pressureAngle > 0)
            {
                retValue = true;
            }
            else if (_basePitch > 0 && _circularPitch == 0 && _pressureAngle == 0)
            {
                retValue = true;
            }

            return retValue;
        }

        #endregion
    }
}
