/*
 * Gathers the program's fixed values in one static class: tooth depth factors for several rack,
 * spline and thread systems, unit conversion figures, grid cell and column names, row and column
 * index enums, file names and field positions, and error texts. Nothing here holds state; every
 * member is a const, an enum or the one static method, which scales a fixed inch limit into the
 * current unit. Several enums list the same items twice, once from 1 and once from 0, so a value
 * moves between such a pair by adding or taking away one.
 */
namespace NorreTro
{
    public static class Constant
    {
        #region /* Constants */

        #region /* Development Constants */
        
        /// <summary>
        /// Workstation name strings; no calculation in this class uses them.
        /// </summary>
        public const string DevMachine = "DEV-WS-001";
        public const string AdminMachine = "ADMIN-WS-001";
        public const string AdminLapTop = "AdminLapTop";
        #endregion
        #region /* Spur & Helical */

        /// <summary>
        /// For each full-depth system the whole depth factor is addendum plus dedendum: hob 1.0000
        /// + 1.1571 = 2.1571, shaper 1.0000 + 1.2500 = 2.2500.
        /// </summary>
        public const double HobWholeDepthFactor = 2.1571;
        public const double HobAddendumFactor = 1.0000;
        public const double HobDedendumFactor = 1.1571;
        /// <summary>
        /// Same value, 1.728, as WireSizeFactor and AnsiWireSizeSmall.
        /// </summary>
        public const double WormBallFactor = 1.728;

        public const double ShaperWholeDepthFactor = 2.2500;
        public const double ShaperAddendumFactor = 1.0000;
        public const double ShaperDedendumFactor = 1.2500;

        /// <summary>
        /// Full fillet keeps the same sum, 1.0000 + 1.3350 = 2.3350.
        /// </summary>
        public const double FullFilletWholeDepthFactor = 2.3350;
        public const double FullFilletAddendumFactor = 1.0000;
        public const double FullFilletDedendumFactor = 1.3350;

        public const double FineWholeDepthFactor = 2.2;
        /// <summary>
        /// FineAddendumFactor is an int among doubles; it converts implicitly when mixed with them,
        /// so 1 + 1.2 still gives the 2.2 whole depth factor.
        /// </summary>
        public const int FineAddendumFactor = 1;
        public const double FineDedendumFactor = 1.2;
        public const double FineImperialFactor = 0.002;
        /// <summary>
        /// FineMetricFactor is FineImperialFactor in millimetres: 0.002 x 25.4 = 0.0508.
        /// </summary>
        public const double FineMetricFactor = 0.0508;

        public const double WireSizeFactor = 1.728;

        /// <summary>
        /// AGMA stub is shallower than the full-depth systems: 0.8 + 1.0 = 1.8.
        /// </summary>
        public const double AgmaStubWholeDepthFactor = 1.8;
        public const double AgmaStubAddendumFactor = 0.8;
        public const double AgmaStubDedendumFactor = 1.0;

        /// <summary>
        /// Combo stub has only addendum and dedendum factors here, with no whole depth constant,
        /// though the pair sums to 1 + 1.250 = 2.25.
        /// </summary>
        public const double ComboStubAddendumFactor = 1;
        public const double ComboStubDedendumFactor = 1.250;

        public const double AcmeThreadFactor = 0.0100;

        /// <summary>
        /// Millimetres per inch. ImperialFactor is its reciprocal, 1/25.4 = 0.03937008, so 10 mm x
        /// 0.03937008 = 0.3937 in.
        /// </summary>
        public const double MetricFactor = 25.4;
        public const double ImperialFactor = 0.03937008;
        /// <summary>
        /// Combo circular pitch at which the 30° full-fillet spline dedendum changes between
        /// 1.8 and 2.0 x CP / pi: 0.09818 in, given in the current unit.
        /// </summary>
        public static double SplineFullFilletPitchLimit(bool metric)
        {
            // In millimetres the limit is 0.09818 x 25.4 = 2.493772; with metric false the inch
            // value is returned unchanged.
            return metric ? 0.09818 * MetricFactor : 0.09818;
        }
        public const double DifferenceTolerance = 0.000005;
        public const double UndefinedTangent = 90;

        #region /* ANSI Inch */

        #region 30 degree, PA Flat
        /// <summary>
        /// Each ANSI row also sums: 30 degree flat 0.5 + 0.75 = 1.25, 30 degree full 0.5 + 0.9 =
        /// 1.4.
        /// </summary>
        public const double AnsiWholeFactor30PAFlat = 1.25;
        public const double AnsiAddendumFactor30PAFlat = 0.5;
        public const double AnsiDedendumFactor30PAFlat = 0.75;

        #endregion

        #region 30 degree, PA Full
        public const double AnsiWholeFactor30PAFull = 1.4;
        public const double AnsiAddendumFactor30PAFull = 0.5;
        public const double AnsiDedendumFactor30PAFull = 0.9;
        #endregion

        #region 37.5 degree, PA Full
        /// <summary>
        /// 37.5 degree gives 0.45 + 0.7 = 1.15 and 45 degree gives 0.4 + 0.6 = 1.0, so across the
        /// full rows addendum and dedendum shrink as the angle grows.
        /// </summary>
        public const double AnsiWholeFactor375PAFull = 1.15;
        public const double AnsiAddendumFactor375PAFull = 0.45;
        public const double AnsiDedendumFactor375PAFull = 0.7;
        #endregion

        #region 45 degree, PA Full
        public const double AnsiWholeFactor45PAFull = 1.0;
        public const double AnsiAddendumFactor45PAFull = 0.4;
        public const double AnsiDedendumFactor45PAFull = 0.6;
        #endregion
        #endregion

        #endregion
        #region /* Worm & Worm Gear */

        /// <summary>
        /// Of the two wire sizes, the small one repeats WireSizeFactor, 1.728.
        /// </summary>
        public const double AnsiWireSizeLarge = 1.92;
        public const double AnsiWireSizeSmall = 1.728;


        #endregion
        #region /* Gear item and columns constants */

        #region -- Gear element strings

        /// <summary>
        /// These fifteen names follow the same order as RackElement and dgvRackwormRow,
        /// CircularPitch first and BasePitch last.
        /// </summary>
        public const string CircularPitch = "CircularPitch";
        public const string DiametralPitch = "DiametralPitch";
        public const string ModulePitch = "ModulePitch";
        public const string PressureAngle = "PressureAngle";
        public const string WholeDepth = "WholeDepth";
        public const string Addendum = "Addendum";
        public const string Dedendum = "Dedendum";
        public const string CircleToothThickness = "CircleToothThickness";
        public const string SpaceWidth = "SpaceWidth";
        public const string SpaceAtTop = "SpaceAtTop";
        public const string ToothLand = "ToothLand";
        public const string ToolPointWidth = "ToolPointWidth";
        public const string WireOverAddendum = "WireOverAddendum";
        public const string WireSize = "WireSize";
        public const string BasePitch = "BasePitch";

        /// <summary>
        /// RackColumnInput and WormColumnInput hold the same text, ColumnEntry, so both refer to a
        /// column of that one name.
        /// </summary>
        public const string RackColumnInput = "ColumnEntry";
        public const string RackColumnStd = "ColumnStd";

        public const string WormColumnInput = "ColumnEntry";
        public const string WormColumnStandard = "ColumnStandard";
        public const string WormColumnDifference = "ColumnDifference";

        public const string TestInputColumn = "ColumnInput";
        public const string TestValidationColumn = "Validation";

        #endregion
        #region -- data grid view row & column references

        /// <summary>datagrid cell name references</summary>

        public enum RackElement
        {
            /// <summary>
            /// Counts from 1 while dgvRackwormRow counts the same fifteen members from 0, so
            /// RackElement.X equals dgvRackwormRow.X + 1; BasePitch is 15 here and 14 there.
            /// </summary>
            CircularPitch = 1,
            DiametralPitch,
            ModulePitch,
            PressureAngle,
            WholeDepth,
            Addendum,
            Dedendum,
            CircularToothThickness,
            SpaceWidth,
            SpaceAtTop,
            ToothLand,
            ToolPointWidth,
            WireOverAddendum,
            WireSize,
            BasePitch,
        }

        public enum WormElement
        {
            /// <summary>
            /// Counts from 1 across 22 members; dgvWormRow lists the same order from 0, so
            /// BallDiameter is 22 here and 21 there.
            /// </summary>
            AxialCP = 1,
            AxialDP,
            AxialMod,
            NormalCP,
            NormalDP,
            NormalMod,
            NormalPA,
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
            AxialToothThickness,
            MeasureOverBalls,
            BallDiameter
        }

        /// <summary>Rack and Worm enumerated columns</summary>

        public enum UpdateColumn
        {
            /// <summary>
            /// Given, Standard and Operating take 1, 2 and 3, the same values as in dgvItemColumn,
            /// where Description fills 0; GivenAndStandard and AllColumns, 4 and 5, match no
            /// dgvItemColumn member.
            /// </summary>
            Given = 1,
            Standard,
            Operating,
            GivenAndStandard,
            AllColumns,
        }

        public enum dgvWormRow
        {
            AxialCP = 0,
            AxialDP,
            AxialMod,
            NormalCP,
            NormalDP,
            NormalMod,
            NormalPA,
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
            AxialToothThickness,
            MeasureOverBalls,
            BallDiameter
        }

        public enum dgvRackwormRow
        {
            CircularPitch = 0,
            DiametralPitch,
            ModulePitch,
            PressureAngle,
            WholeDepth,
            Addendum,
            Dedendum,
            CircularToothThickness,
            SpaceWidth,
            SpaceAtTop,
            ToothLand,
            ToolPointWidth,
            WireOverAddendum,
            WireSize,
            BasePitch
        }

        public enum dgvItemColumn
        {
            Description = 0,
            Given,
            Standard,
            Operating,
        }

        /// <summary>
        /// Eighteen rows from CircularPitch at 0 to WireSize at 17; unlike the rack and worm lists,
        /// it has no 1-based twin in this class.
        /// </summary>
        public enum dgvExtHelicItem
        {
            CircularPitch = 0,
            DiametralPitch,
            ModulePitch,
            PressureAngle,
            PitchDiameter,
            BasePitch,
            BaseDiameter,
            CircularToothThickness,
            NumberOfTeeth,
            MinorDiameter,
            MajorDiameter,
            WholeDepth,
            Addendum,
            Dedendum,
            HelixAngle,
            Lead,
            MeasureOverWires,
            WireSize
        }

        /// <summary>
        /// Same eleven positions as CustomerList, except position 1 is named CustomerName here and
        /// CompanyName there.
        /// </summary>
        public enum dgvCustomerRecord
        {
            CustomerId = 0,
            CustomerName,
            Address,
            City,
            State,
            ZipCode,
            Country,
            ContactName,
            Telephone,
            Email,
            Seats
        }

        #endregion
        #endregion
        #region /* File items */

        public const string CustomerListFile = "CustomerFile.txt";
        public const string LicenseSeatsFile = "LicenseSeats.txt";
        /// <summary>
        /// Equals the member count of CustomerList, 0 to 10, so Seats at 10 is the last index below
        /// this count.
        /// </summary>
        public const int CustomerListFieldCount = 11;

        public enum CustomerList
        {
            CustomerId = 0,
            CompanyName,
            Address,
            City,
            State,
            ZipCode,
            Country,
            ContactName,
            Telephone,
            Email,
            Seats
        }

        /// <summary>
        /// The first eleven members, ContactName 0 to ComputerId 10, share values with RequestFile;
        /// after that the two part, so ProductKey is 21 here but 11 in RequestFile and a later
        /// value cannot be carried over by number.
        /// </summary>
        public enum LicenseFile
        {
            // Customer Items
            ContactName = 0,
            Telephone,
            Email,

            CompanyName,
            Address,
            City,
            State,
            Zipcode,
            Country,

            ComputerName,
            ComputerId,
            RequestKey,
            Line,
            InLine,

            // Operating system parameter items
            OS_ComputerName,
            OS_OperatingSystem,
            OS_Manufacture,
            OS_BuildNo,
            OS_64Bit,
            OS_SerialNo,
            OS_Version,
            ProductKey,
        }

        /// <summary>
        /// Lines come as six numbered members each, Line_1 to Line_6 at 12 to 17 and InLine_1 to
        /// InLine_6 at 18 to 23, where LicenseFile has a single Line at 12 and InLine at 13.
        /// </summary>
        public enum RequestFile
        {
            // Customer items
            ContactName = 0,
            Telephone,
            Email,

            CompanyName,
            Address,
            City,
            State,
            Zipcode,
            Country,

            // Computer
            ComputerName,
            ComputerId,
            ProductKey,

            Line_1,
            Line_2,
            Line_3,
            Line_4,
            Line_5,
            Line_6,

            InLine_1,
            InLine_2,
            InLine_3,
            InLine_4,
            InLine_5,
            InLine_6,

            // Operating system items
            OS_ComputerName,
            OS_OperatingSystem,
            OS_Manufacture,
            OS_BuildNo,
            OS_64Bit,
            OS_SerialNo,
            OS_Version,
        }

        public enum LicenseSeat
        {
            CustomerId = 0,
            ActiveFlag,
            ComputerName,
            ComputerId
        }

        public const int QuickPrintFileType = 1;
        #endregion

        #region /* Rack and Worm Gear Enumerators */

        /// <summary>
        /// Counts from 1, so default(MeasurementSystem), which is 0, names no member; the same
        /// holds for RackDepth and WormDepth.
        /// </summary>
        public enum MeasurementSystem
        {
            Imperial = 1,
            Metric,
        }

        /// <summary>Rack tooth depth system</summary>
        public enum RackDepth
        {
            /// <summary>
            /// Hob, Shaper and AGMAStub share the values 1, 2 and 4 with WormDepth, but 3 and 5
            /// name different systems in each, and only this enum has a 6, AcmeThread.
            /// </summary>
            Hob = 1,
            Shaper,
            FinePitch,
            AGMAStub,
            ComboStub,
            AcmeThread,
        }

        /// <summary>Common worm depth system</summary>
        public enum WormDepth
        {
            Hob = 1,
            Shaper,
            FullFillet,
            AGMAStub,
            CustomStandard
        }

        /// <summary>Worm Gear column updates</summary>
        public enum WormColumnUpdate
        {
            /// <summary>
            /// Element fills 0, so Given, Standard and Difference take 1, 2 and 3, the same values
            /// as the first three members of UpdateColumn.
            /// </summary>
            Element = 0,
            Given,
            Standard,
            Difference,
            GivenAndStandard,
            All
        }
        #endregion
        #region /* Error messages */

        /* Core calculations messages */

        public const string ErrorEnterCalculationEmpty = "Enter Calculations with no given gear elements.";
        public const string ErrorInsufficientInput = "Insufficient input gear elements for gear design.";
        public const string ErrorPressureAngleRequired = "Presently, the gear element 'Pressure Angle' is required to complete gear design.";
        public const string ErrorInvalidDepthShystem = "Invalid Depth System value.";
        /// <summary>
        /// The joined literals fold into one constant at compile time, and each newline puts one
        /// pitch choice on its own line.
        /// </summary>
        public const string ErrorConflictingPitchElements = "For initial calculation, please provide only one of the following..." +
                                                            "\n - Circular Pitch" +
                                                            "\n - Diametral Pitch" +
                                                            "\n - Module Pitch";
        public const string ErrorInvalidBasePitchCombination = "For initial calcualtion, 'Base Pitch' must be supplied with one of the following..." +
                                                               "\n     'Pressure Angle' or 'Circular Pitch'" +
                                                               "\n" +
                                                               "...but not both.";

        /* Customer file error messages */
        public const string ErrorInvalidCustomerRecord = "Error loading record Customer ID: $CustomerID$.";
        public const string ErrorInvalidHeaderCount = "Invalid header count found in the customer list.";

        #endregion
        #endregion
    }
}
