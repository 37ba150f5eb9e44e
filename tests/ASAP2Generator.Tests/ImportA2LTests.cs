/*
 * Tests ImportA2L, which reads an A2L file into a Project through a ProjectItemDictionary that
 * tracks the names already present. One test writes a full project with Asap2Generator and
 * compares it after import, field by field, through Describe. Others import HandWritten and check
 * each kind of item, refuse a non-A2L file, merge duplicates as the answers say, and run batch
 * generation over one file or a folder. The import opens modal windows, so each such test runs it
 * inside an Answerer that answers them from a timer and records their titles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ASAP2Generator;
using Xunit;

namespace ASAP2Generator.Tests
{
    public class ImportA2LTests
    {
        // A hand-written XCP file with a few items of each kind, in the layout other tools write.
        internal const string HandWritten = @"ASAP2_VERSION 1 61
/* hand-written sample */
/begin PROJECT Demo ""demo project""
  /begin HEADER """" VERSION ""1.0"" /end HEADER
  /begin MODULE Engine ""engine ecu""
    /begin MOD_PAR """" NO_OF_INTERFACES 1 /end MOD_PAR
    /begin IF_DATA XCP
      /begin PROTOCOL_LAYER 0x0100 0x07D0 0x2710 0 0 0 0 0 0x08 0x0008 BYTE_ORDER_MSB_LAST ADDRESS_GRANULARITY_BYTE
        SEED_AND_KEY_EXTERNAL_FUNCTION ""SeedKey.dll""
      /end PROTOCOL_LAYER
      /begin DAQ DYNAMIC 0x0000 0x0002 0x00
        /begin EVENT ""10 ms"" ""10ms"" 0x0001 DAQ 0xFF 0x0A 0x06 0x00 /end EVENT
        /begin EVENT ""100 ms"" ""100ms"" 0x0002 DAQ 0xFF 0x64 0x06 0x00 /end EVENT
      /end DAQ
      /begin XCP_ON_CAN 0x0100
        CAN_ID_MASTER 0x7E0
        CAN_ID_SLAVE 0x7E8
      /end XCP_ON_CAN
    /end IF_DATA
    /begin MOD_COMMON """"
      BYTE_ORDER MSB_LAST
      ALIGNMENT_BYTE 1
    /end MOD_COMMON
    /begin MEASUREMENT EngSpeed ""engine speed"" UWORD CM_Rpm 1 0 0 8000
      ECU_ADDRESS 0xD000 FORMAT ""%5.0""
      /begin IF_DATA CANAPE_EXT 100 /end IF_DATA
    /end MEASUREMENT
    /begin MEASUREMENT OilTemp ""oil temperature"" FLOAT32_IEEE CM_Temp 0 0 -40 150
      ECU_ADDRESS 0xD004 // a comment
      /begin IF_DATA TASKING_FLOAT FLOAT32_IEEE 1 /end IF_DATA
    /end MEASUREMENT
    /begin CHARACTERISTIC IdleCurve ""idle speed"" CURVE 0x8000 RL_Word 0 CM_Rpm 0 2000
      /begin AXIS_DESCR FIX_AXIS OilTemp CM_Temp 4 -40 110 FIX_AXIS_PAR_DIST -40 50 4 /end AXIS_DESCR
    /end CHARACTERISTIC
    /begin CHARACTERISTIC SparkMap ""spark advance"" MAP 0x8100 RL_Float 0 CM_Temp -10 50
      EXTENDED_LIMITS -20 60
      /begin AXIS_DESCR COM_AXIS EngSpeed CM_Rpm 8 0 8000 AXIS_PTS_REF SpeedAxis /end AXIS_DESCR
      /begin AXIS_DESCR COM_AXIS OilTemp CM_Temp 4 -40 150 AXIS_PTS_REF TempAxis /end AXIS_DESCR
      /begin IF_DATA TASKING_FLOAT FLOAT32_IEEE 1 /end IF_DATA
    /end CHARACTERISTIC
    /begin AXIS_PTS SpeedAxis ""speed axis"" 0x8300 EngSpeed RL_Axis 0 CM_Rpm 8 0 8000 /end AXIS_PTS
    /begin AXIS_PTS TempAxis ""temperature axis"" 0x8320 OilTemp RL_Axis 0 CM_Temp 4 -40 150 /end AXIS_PTS
    /begin COMPU_METHOD CM_Rpm ""rpm"" RAT_FUNC ""%5.0"" ""rpm"" COEFFS 0 4 0 0 0 1 /end COMPU_METHOD
    /begin COMPU_METHOD CM_Temp ""temperature"" RAT_FUNC ""%5.1"" ""degC"" COEFFS 0 1 0 0 0 1 /end COMPU_METHOD
    /begin COMPU_METHOD CM_Gear ""gear"" TAB_VERB ""%1.0"" """" COMPU_TAB_REF VT_Gear /end COMPU_METHOD
    /begin COMPU_VTAB VT_Gear ""gears"" TAB_VERB 3 0 ""neutral"" 1 ""first"" 2 ""second"" DEFAULT_VALUE ""unknown"" /end COMPU_VTAB
    /begin COMPU_VTAB_RANGE VR_Temp ""temperature bands"" 2 -40 0 ""cold"" 1 150 ""warm"" /end COMPU_VTAB_RANGE
    /begin COMPU_TAB T_Lin """" TAB_INTP 2 0 0 100 1000 /end COMPU_TAB
    /begin RECORD_LAYOUT RL_Word FNC_VALUES 1 UWORD ROW_DIR DIRECT /end RECORD_LAYOUT
    /begin RECORD_LAYOUT RL_Float FNC_VALUES 1 FLOAT32_IEEE COLUMN_DIR DIRECT /end RECORD_LAYOUT
    /begin RECORD_LAYOUT RL_Axis NO_AXIS_PTS_X 1 UBYTE AXIS_PTS_X 2 SWORD INDEX_INCR DIRECT /end RECORD_LAYOUT
    /begin GROUP All ""all"" ROOT
      /begin SUB_GROUP Curves /end SUB_GROUP
      /begin REF_MEASUREMENT EngSpeed OilTemp /end REF_MEASUREMENT
    /end GROUP
    /begin GROUP Curves ""curves"" /begin REF_CHARACTERISTIC IdleCurve SparkMap /end REF_CHARACTERISTIC /end GROUP
  /end MODULE
/end PROJECT
";

        /// <summary>
        /// Answers the windows the import opens while it runs: clicks the button with the given
        /// text (the MessageDlg duplicate prompts, message boxes), or closes the window; notes each
        /// window's title.
        /// </summary>
        internal sealed class Answerer : IDisposable
        {
            private readonly string answer;
            /// <summary>
            /// A Windows Forms timer, so OnTick runs on the test thread while a modal window's
            /// message loop pumps.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            /// <summary>
            /// Holds the forms answered while they stay visible. A form leaves the set when it is
            /// hidden, so a dialog shown again is answered again.
            /// </summary>
            private readonly HashSet<Form> answered = new HashSet<Form>();
            public readonly List<string> Titles = new List<string>();

            public Answerer(string answer)
            {
                this.answer = answer;
                timer.Tick += OnTick;
                timer.Start();
            }

            private void OnTick(object sender, EventArgs e)
            {
                // The open forms are copied first, because clicking or closing one changes
                // Application.OpenForms.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // MessageDlg is shown again for each prompt: it is answered once each time.
                    if (!form.Visible || !answered.Add(form))
                        continue;
                    form.VisibleChanged += delegate { if (!form.Visible) answered.Remove(form); };
                    Titles.Add(form.Text);
                    // The & that marks an access key is removed before comparing with the answer.
                    // With no matching button, the window is closed instead.
                    Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                    if (button != null)
                        button.PerformClick();
                    else
                        form.Close();
                }
            }

            public void Dispose()
            {
                // Stopping the timer ends the answering; a window shown after this is left open.
                timer.Dispose();
            }
        }

        internal static string WriteA2l(string text, string folder = null)
        {
            // Each call writes a new file with a random name, in folder or, when folder is null,
            // in the temp folder. The generator test passes empty text and then overwrites the
            // file.
            string path = Path.Combine(folder ?? Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".a2l");
            File.WriteAllText(path, text);
            return path;
        }

        private static bool Import(Project project, string path, bool prompts = false, ProjectItemDictionary dictionary = null)
        {
            // A dictionary is built from the project unless one is passed. The duplicate test
            // passes its own, so items registered beforehand or by an earlier import count as
            // duplicates. prompts chooses between asking about each duplicate and replacing it
            // silently.
            return new ImportA2L(project, dictionary ?? new ProjectItemDictionary(project)).LoadA2L(path, prompts);
        }

        /// <summary>An unnamed project with the hand-written file's CAN ids, so no prompt asks to replace them.</summary>
        private static Project Target()
        {
            return new Project { Name = null, CRO = 0x7E0, DTO = 0x7E8 };
        }

        private static Project GeneratedSource()
        {
            // Gives values to the fields Describe compares across every kind of item: CCP ids, two
            // events, both record-layout kinds, a value, range and numeric table, and a map with a
            // common and a fixed axis. Any field the round trip drops then shows as a differing
            // line.
            Project project = new Project();
            project.Name = "Gen";
            project.Description = "generated";
            project.ModuleName = "Ecu";
            project.ModuleDescription = "the ecu";
            project.Protocol = Project.CALIBRATION_PROTOCOL.CCP;
            project.CRO = 0x7E0;
            project.DTO = 0x7E8;
            project.StationAddress = 0x12;
            project.CalSecurity = "cal.dll";
            project.DaqSecurity = "daq.dll";
            project.PgmSecurity = "pgm.dll";
            project.Events.Add(new Event { EventName = "10ms", ShortName = "10", EventNumber = 1, Period = 10, SampleRate = 3 });
            project.Events.Add(new Event { EventName = "100ms", ShortName = "100", EventNumber = 2, Period = 100, SampleRate = 1 });
            project.RecordLayouts.Add(new RecordLayout { Name = "RL_W", FunctionValues = new FunctionValuesRecordLayoutElement { Position = 1, DataType = DataType.UWORD, IndexMode = IndexMode.ROW_DIR, AddressType = AddressType.DIRECT } });
            project.RecordLayouts.Add(new RecordLayout { Name = "RL_AX", AxisPointsX = new AxisPointsXyzRecordLayoutElement { Position = 2, DataType = DataType.SLONG, IndexOrder = IndexOrder.INDEX_DECR, AddressType = AddressType.PLONG } });
            project.Measurements.Add(new Measurement("speed", "speed", DataType.UWORD) { LongIdentifier = "vehicle speed", Conversion = "CM_R", Resolution = 2, Accuracy = 0.5, LowerLimit = 0, UpperLimit = 300, BitMask = 0xFF, Address = 0x1000, Format = "%5.1" });
            project.Measurements.Add(new Measurement("temp", "temp", DataType.FLOAT32_TASKING) { Conversion = "NO_COMPU_METHOD", LowerLimit = -40, UpperLimit = 150, Address = 0x1004 });
            project.Characteristics.Add(new Characteristic { Name = "gain", Type = CharacteristicType.VALUE, DataType = DataType.UWORD, Address = 0x2000, Deposit = "RL_W", MaxDiff = 1, Conversion = "CM_T", LowerLimit = 0, UpperLimit = 2, Format = "%1.0", CalibrationAccess = "CALIBRATION", ExtendedLowerLimit = -1, ExtendedUpperLimit = 3 });
            project.Characteristics.Add(new Characteristic
            {
                Name = "map", Type = CharacteristicType.MAP, DataType = DataType.UWORD, Address = 0x2100, Deposit = "RL_W", Conversion = "CM_R", UpperLimit = 100, Format = "%3.0",
                XAxisDescription = new AxisDescription { AxisType = AxisType.COM_AXIS, InputQuantity = "speed", Conversion = "CM_R", MaxAxisPoints = 8, UpperLimit = 300, AxisPointsReference = "ax", AxisFormat = "%3.0" },
                YAxisDescription = new AxisDescription { AxisType = AxisType.FIX_AXIS, InputQuantity = "temp", Conversion = "NO_COMPU_METHOD", MaxAxisPoints = 3, LowerLimit = -40, UpperLimit = 60, FixAxisCalc = "FIX_AXIS_PAR_LIST", FixedAxisPointsList = new List<double> { -40, 10, 60 }, AxisFormat = "%3.0", AxisDeposit = "ABSOLUTE" }
            });
            project.AxisPoints.Add(new AxisPoints("ax", "ax", DataType.SLONG, 8, 0x3000, 0, 0) { LongIdentifier = "speed axis", Address = 0x3000, InputQuantity = "speed", Deposit = "RL_AX", MaxDiff = 0, Conversion = "CM_R", UpperLimit = 300 });
            project.ConversionMethods.Add(new ConversionMethod { Name = "CM_R", LongIdentifier = "ratio", ConversionType = ConversionType.RAT_FUNC, Format = "%5.1", Unit = "km/h", CoefficientB = 2, CoefficientC = -1, CoefficientF = 4 });
            project.ConversionMethods.Add(new ConversionMethod { Name = "CM_T", ConversionType = ConversionType.TAB_VERB, Format = "%1.0", Unit = "", ConversionTable = "VT_Mode" });
            project.ConversionMethods.Add(new ConversionMethod { Name = "CM_F", ConversionType = ConversionType.FORM, Format = "%3.1", Unit = "V", Formula = "X1*2", Formula_Inv = "X1/2" });
            VerbalConversionTable verbal = new VerbalConversionTable("VT_Mode") { LongIdentifier = "modes", DefaultValue = "?" };
            verbal.Values.Add(new VerbalConversionTableValue(0, "off"));
            verbal.Values.Add(new VerbalConversionTableValue(1, "on"));
            VerbalConversionTable range = new VerbalConversionTable("VR_Band") { LongIdentifier = "bands" };
            range.Values.Add(new VerbalConversionTableValue(0, 9, "low"));
            range.Values.Add(new VerbalConversionTableValue(10, 99, "high"));
            VerbalConversionTable numeric = new VerbalConversionTable("T_Num") { Numerical = true, Interpolation = true };
            numeric.Values.Add(new VerbalConversionTableValue(0, "5"));
            numeric.Values.Add(new VerbalConversionTableValue(10, "50"));
            project.VerbalConversionTables.AddRange(new[] { verbal, range, numeric });
            Group root = new Group("Root") { Root = true };
            root.SubGroups.Add(new GroupElement("Maps"));
            root.RefMeasurements.Add(new GroupElement("speed"));
            root.RefMeasurements.Add(new GroupElement("temp"));
            Group maps = new Group("Maps");
            maps.RefCharacteristis.Add(new GroupElement("map"));
            maps.RefCharacteristis.Add(new GroupElement("gain"));
            project.Groups.AddRange(new[] { root, maps });
            return project;
        }

        private static string Axis(AxisDescription a)
        {
            // A missing axis gives '-'. FixAxisCalc counts only for a FIX_AXIS, and the fixed
            // points are joined with commas.
            return a == null ? "-" : string.Format(CultureInfo.InvariantCulture, "[{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10}]", a.AxisType, a.InputQuantity, a.Conversion,
                a.MaxAxisPoints, a.LowerLimit, a.UpperLimit, a.AxisPointsReference, a.AxisFormat, a.AxisDeposit,
                a.AxisType == AxisType.FIX_AXIS ? a.FixAxisCalc : "", a.FixedAxisPointsList == null ? "" : string.Join(",", a.FixedAxisPointsList));
        }

        /// <summary>One line per item with the fields an A2L file carries, sorted.</summary>
        private static List<string> Describe(Project p)
        {
            // InvariantCulture keeps decimal points and minus signs the same on any machine. The
            // ordinal sort makes the comparison ignore the order of items within their lists.
            // Interpolation is compared only for numerical tables, and DaqSecurity and PgmSecurity
            // are joined into one field.
            Func<string, object[], string> f = (format, args) => string.Format(CultureInfo.InvariantCulture, format, args);
            return new[] { f("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}", new object[] { p.Name, p.Description, p.ModuleName, p.ModuleDescription, p.Protocol, p.CRO, p.DTO, p.StationAddress, p.CcpCalOrXcpDll, p.DaqSecurity + p.PgmSecurity }) }
                .Concat(p.Events.Select(e => f("E {0} {1} {2} {3} {4}", new object[] { e.EventName, e.ShortName, e.EventNumber, e.Period, e.SampleRate })))
                .Concat(p.Measurements.Select(m => f("M {0} {1} {2} {3} {4} {5} {6} {7} {8} {9:X} {10}", new object[] { m.Name, m.LongIdentifier, m.DataType, m.Conversion, m.Resolution, m.Accuracy, m.LowerLimit, m.UpperLimit, m.BitMask, m.Address, m.Format })))
                .Concat(p.Characteristics.Select(c => f("C {0} {1} {2} {3} {4:X} {5} {6} {7} {8} {9} {10} {11} {12} {13} {14} {15}", new object[] { c.Name, c.LongIdentifier, c.Type, c.DataType, c.Address, c.Deposit, c.MaxDiff, c.Conversion, c.LowerLimit, c.UpperLimit, c.ExtendedLowerLimit, c.ExtendedUpperLimit, c.Format, c.CalibrationAccess, Axis(c.XAxisDescription), Axis(c.YAxisDescription) })))
                .Concat(p.AxisPoints.Select(a => f("A {0} {1} {2:X} {3} {4} {5} {6} {7} {8} {9} {10}", new object[] { a.Name, a.LongIdentifier, a.Address, a.InputQuantity, a.Deposit, a.MaxDiff, a.Conversion, a.MaxAxisPoints, a.LowerLimit, a.UpperLimit, a.DataType })))
                .Concat(p.ConversionMethods.Select(c => f("CM {0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11} {12} {13}", new object[] { c.Name, c.LongIdentifier, c.ConversionType, c.Format, c.Unit, c.CoefficientA, c.CoefficientB, c.CoefficientC, c.CoefficientD, c.CoefficientE, c.CoefficientF, c.Formula, c.Formula_Inv, c.ConversionTable })))
                .Concat(p.VerbalConversionTables.Select(t => f("T {0} {1} {2} {3} {4} {5}", new object[] { t.Name, t.LongIdentifier, t.Numerical, t.Numerical && t.Interpolation, t.DefaultValue, string.Join(",", t.Values.Select(v => v.Input + ".." + v.Input2 + "=" + v.Output)) })))
                .Concat(p.RecordLayouts.Select(r => r.FunctionValues != null
                    ? f("RF {0} {1} {2} {3} {4}", new object[] { r.Name, r.FunctionValues.Position, r.FunctionValues.DataType, r.FunctionValues.IndexMode, r.FunctionValues.AddressType })
                    : f("RX {0} {1} {2} {3} {4}", new object[] { r.Name, r.AxisPointsX.Position, r.AxisPointsX.DataType, r.AxisPointsX.IndexOrder, r.AxisPointsX.AddressType })))
                .Concat(p.Groups.Select(g => f("G {0} {1} {2} {3} {4}", new object[] { g.Name, g.Root, string.Join(",", g.SubGroups.Select(e => e.Name)), string.Join(",", g.RefCharacteristis.Select(e => e.Name)), string.Join(",", g.RefMeasurements.Select(e => e.Name)) })))
                .OrderBy(line => line, StringComparer.Ordinal).ToList();
        }

        [Fact]
        public void ImportReadsBackWhatTheGeneratorWrote()
        {
            Project source = GeneratedSource();
            // A long identifier ending in a backslash checks that this text and the quote after it
            // survive the write and the read.
            source.Measurements[1].LongIdentifier = @"C:\ecu\";
            string path = WriteA2l("");
            using (Asap2Generator generator = new Asap2Generator(path))
            {
                generator.Generate(source);
            }

            // The target starts with the source's CAN ids and station address, so nothing asks to
            // replace them. It has no name, which the import fills from the file. Answerer would
            // answer No, but Assert.Empty requires that no window appeared at all.
            Project imported = new Project { Name = null, CRO = 0x7E0, DTO = 0x7E8, StationAddress = 0x12 };
            using (Answerer answerer = new Answerer("No"))
            {
                Assert.True(Import(imported, path));
                Assert.Empty(answerer.Titles);
            }
            Assert.Equal(Describe(source), Describe(imported));
        }

        [Fact]
        public void ImportReadsAHandWrittenA2l()
        {
            Project project = new Project { Name = null };
            // The project has no CAN ids, so the one window expected is the CCP ID prompt. Yes
            // takes the file's ids, 0x7E0 and 0x7E8.
            using (Answerer answerer = new Answerer("Yes"))
            {
                Assert.True(Import(project, WriteA2l(HandWritten)));
                Assert.Equal(new[] { "CCP ID Information" }, answerer.Titles);
            }

            // SecurityDll comes from the SEED_AND_KEY_EXTERNAL_FUNCTION line of PROTOCOL_LAYER.
            Assert.Equal("Demo|demo project|Engine|engine ecu|XCP|SeedKey.dll|7E0|7E8", string.Join("|", project.Name, project.Description,
                project.ModuleName, project.ModuleDescription, project.Protocol, project.SecurityDll, project.CRO.ToString("X"), project.DTO.ToString("X")));
            Assert.Equal(new[] { "10 ms 1 10", "100 ms 2 100" }, project.Events.Select(e => e.EventName + " " + e.EventNumber + " " + e.Period));
            // OilTemp is FLOAT32_IEEE in the file, but its TASKING_FLOAT IF_DATA makes it
            // FLOAT32_TASKING. With no FORMAT, its format is empty.
            Assert.Equal(new[] { "EngSpeed UWORD D000 %5.0", "OilTemp FLOAT32_TASKING D004 " }, project.Measurements.Select(m => m.Name + " " + m.DataType + " " + m.Address.ToString("X") + " " + m.Format));

            Characteristic curve = project.Characteristics[0], map = project.Characteristics[1];
            Assert.Equal("IdleCurve CURVE UWORD 8000 RL_Word", string.Join(" ", curve.Name, curve.Type, curve.DataType, curve.Address.ToString("X"), curve.Deposit));
            // FIX_AXIS_PAR_DIST -40 50 4 is kept as the list -40, 50, 4. A curve has one axis, so
            // YAxisDescription stays null.
            Assert.Equal("FIX_AXIS OilTemp FIX_AXIS_PAR_DIST -40,50,4", string.Join(" ", curve.XAxisDescription.AxisType, curve.XAxisDescription.InputQuantity, curve.XAxisDescription.FixAxisCalc, string.Join(",", curve.XAxisDescription.FixedAxisPointsList)));
            Assert.Null(curve.YAxisDescription);
            // The EXTENDED_LIMITS of SparkMap give -20 and 60, and each COM_AXIS keeps its
            // AXIS_PTS_REF.
            Assert.Equal("SparkMap MAP FLOAT32_TASKING -20 60 SpeedAxis TempAxis", string.Join(" ", map.Name, map.Type, map.DataType, map.ExtendedLowerLimit, map.ExtendedUpperLimit, map.XAxisDescription.AxisPointsReference, map.YAxisDescription.AxisPointsReference));
            // Axis points take SWORD from the AXIS_PTS_X entry of RL_Axis, not the UBYTE of its
            // NO_AXIS_PTS_X entry.
            Assert.Equal(new[] { "SpeedAxis EngSpeed SWORD 8", "TempAxis OilTemp SWORD 4" }, project.AxisPoints.Select(a => a.Name + " " + a.InputQuantity + " " + a.DataType + " " + a.MaxAxisPoints));
            // COEFFS 0 4 0 0 0 1 gives CoefficientB 4. The TAB_VERB method has no unit and keeps
            // its COMPU_TAB_REF as ConversionTable.
            Assert.Equal(new[] { "CM_Rpm RAT_FUNC 4 rpm ", "CM_Temp RAT_FUNC 1 degC ", "CM_Gear TAB_VERB 0  VT_Gear" }, project.ConversionMethods.Select(c => c.Name + " " + c.ConversionType + " " + c.CoefficientB + " " + c.Unit + " " + c.ConversionTable));
            // Single-value entries get Input2 equal to Input, as in 0..0. The COMPU_TAB with
            // TAB_INTP becomes a numerical table with interpolation. VR_Temp is expected last,
            // though the file has it before T_Lin.
            Assert.Equal(new[] { "VT_Gear False unknown 0..0=neutral,1..1=first,2..2=second", "T_Lin True True  0..0=0,100..100=1000", "VR_Temp False  -40..0=cold,1..150=warm" },
                project.VerbalConversionTables.Select(t => t.Name + " " + t.Numerical + (t.Numerical ? " " + t.Interpolation : "") + " " + t.DefaultValue + " " + string.Join(",", t.Values.Select(v => v.Input + ".." + v.Input2 + "=" + v.Output))));
            // RL_Axis has no FNC_VALUES, so it is described by its AXIS_PTS_X position 2 and type.
            Assert.Equal(new[] { "RL_Word UWORD", "RL_Float FLOAT32_IEEE", "RL_Axis X 2 SWORD" }, project.RecordLayouts.Select(r => r.Name + " " + (r.FunctionValues != null ? r.FunctionValues.DataType.ToString() : "X " + r.AxisPointsX.Position + " " + r.AxisPointsX.DataType)));
            // The double spaces are empty lists: All refers to no characteristic, and Curves has
            // no subgroup or measurement.
            Assert.Equal(new[] { "All True Curves  EngSpeed,OilTemp", "Curves False  IdleCurve,SparkMap " }, project.Groups.Select(g => g.Name + " " + g.Root + " " + string.Join(",", g.SubGroups.Select(e => e.Name))
                + " " + string.Join(",", g.RefCharacteristis.Select(e => e.Name)) + " " + string.Join(",", g.RefMeasurements.Select(e => e.Name))));
        }

        [Fact]
        public void ImportRefusesAFileThatIsNotA2l()
        {
            Project project = new Project();
            // A text with no A2L structure and a path that does not exist both make LoadA2L return
            // false. The project keeps its own name, Project_1, and gets no measurements.
            Assert.False(Import(project, WriteA2l("This is a text file.\n/begin NOTES about nothing /end NOTES\n")));
            Assert.False(Import(project, Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid() + ".a2l")));
            Assert.Equal("Project_1", project.Name);
            Assert.Empty(project.Measurements);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BatchGenerationTakesAnA2lOrAFolderOfThem(bool folder)
        {
            LicenseMgr.nLicenseType = LicenseType.FULL_LICENSE;
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = WriteA2l(HandWritten, dir);
            if (folder)
            {
                // Only in the folder case is a second file written, adding the measurement Extra.
                WriteA2l("/begin PROJECT Other \"\" /begin MODULE M \"\"\n/begin MEASUREMENT Extra \"\" UBYTE CM_Rpm 0 0 0 255 ECU_ADDRESS 0xD008 /end MEASUREMENT\n/end MODULE /end PROJECT\n", dir);
            }
            string map = Path.Combine(dir, "symbols.map");
            // One public variable, EngSpeed at 0D000h, the address the file already gives it.
            File.WriteAllText(map, "SYMBOL TABLE OF MODULE:  demo\n0D000h PUBLIC VAR --- --- EngSpeed\n");
            string output = Path.Combine(dir, "out.a2l.txt");

            using (Answerer answerer = new Answerer("Yes"))
            {
                // In the folder case the folder goes where the A2L file would, and both files are
                // read. The CCP ID prompt may come more than once, but no other window may appear.
                Assert.True(new CmdGenerator().GenerateA2l(LoadFileType.KEIL166, folder ? dir : source, map, output));
                Assert.DoesNotContain(answerer.Titles, t => t != "CCP ID Information");
            }

            string[] lines = File.ReadAllLines(output);
            // Contains on the lines compares whole lines, so indentation is checked too. The
            // output keeps the file's CAN ids and alignment and has one XCP IF_DATA block even
            // when two files are merged.
            Assert.Contains("        CAN_ID_MASTER 0x7E0", lines);
            Assert.Contains("      ALIGNMENT_BYTE 1", lines);
            Assert.Single(lines, line => line.Contains("/begin IF_DATA XCP"));
            Assert.Contains(lines, line => line.Contains("/begin CHARACTERISTIC SparkMap"));
            Assert.Equal(folder, lines.Any(line => line.Contains("/begin MEASUREMENT Extra")));
        }

        [Fact]
        public void DuplicatesFollowTheAnswers()
        {
            string path = WriteA2l(HandWritten);
            Project project = Target();
            ProjectItemDictionary dictionary = new ProjectItemDictionary(project);
            // Measurements, characteristics and axis points share one name index: a measurement
            // whose name a characteristic holds is left out. Value and range tables share another:
            // the range table replaces the value table of its name.
            Characteristic holder = new Characteristic { Name = "OilTemp" };
            project.Characteristics.Add(holder);
            // UpdateCharacteristicState registers the holder in the dictionary, so the file's
            // OilTemp measurement meets a name already taken.
            dictionary.UpdateCharacteristicState(holder);
            VerbalConversionTable valueTable = new VerbalConversionTable("VR_Temp");
            project.VerbalConversionTables.Add(valueTable);
            dictionary.UpdateConversionTableState(valueTable);
            Assert.True(Import(project, path, false, dictionary));
            Assert.Equal(new[] { "EngSpeed" }, project.Measurements.Select(m => m.Name));
            Assert.Contains(holder, project.Characteristics);
            // The VR_Temp left is the file's range table, whose first entry starts at -40.
            Assert.Equal(-40, project.VerbalConversionTables.Single(t => t.Name == "VR_Temp").Values[0].Input);

            // Without prompts a second import replaces each item; "No" keeps them, one prompt an
            // item; "Yes to All" replaces them all after one prompt.
            Func<Measurement> speed = () => project.Measurements.Single();
            // The file gives EngSpeed resolution 1, accuracy 0 and limits 0 and 8000, so a lower
            // limit of 1 shows whether the item was replaced.
            speed().LowerLimit = 1;
            Assert.True(Import(project, path, false, dictionary));
            Assert.Equal(0, speed().LowerLimit);
            speed().LowerLimit = 1;
            using (Answerer no = new Answerer("No"))
            {
                Assert.True(Import(project, path, true, dictionary));
                // Each duplicate item draws its own prompt, all answered No, so every item stays
                // as it was.
                Assert.Equal(16, no.Titles.Count);
                Assert.All(no.Titles, t => Assert.StartsWith("Duplication", t));
            }
            Assert.Equal(1, speed().LowerLimit);
            using (Answerer all = new Answerer("Yes to All"))
            {
                Assert.True(Import(project, path, true, dictionary));
                // Yes to All is clicked at the first prompt, which concerns a record layout, and
                // no other prompt follows.
                Assert.Equal(new[] { "Duplication RecordLayout" }, all.Titles);
            }
            Assert.Equal(0, speed().LowerLimit);
            // EngSpeed is alone; the holder sits beside IdleCurve and SparkMap; VR_Temp was
            // replaced rather than added, so there are three tables. Nothing was added twice by
            // the repeated imports.
            Assert.Equal("1 3 2 3 3 3 2", string.Join(" ", project.Measurements.Count, project.Characteristics.Count, project.AxisPoints.Count,
                project.ConversionMethods.Count, project.VerbalConversionTables.Count, project.RecordLayouts.Count, project.Groups.Count));

            // Cancel stops the import: nothing after the first duplicate comes in.
            Project fresh = Target();
            ProjectItemDictionary freshDictionary = new ProjectItemDictionary(fresh);
            // RL_Word is registered first, and record layouts draw the first prompt, so Cancel
            // there comes before any other item is read.
            RecordLayout layout = new RecordLayout { Name = "RL_Word" };
            fresh.RecordLayouts.Add(layout);
            freshDictionary.UpdateRecordLayoutState(layout);
            using (Answerer cancel = new Answerer("Cancel"))
            {
                // LoadA2L still returns true after Cancel. The earlier layout stays, and tables
                // and measurements stay empty.
                Assert.True(Import(fresh, path, true, freshDictionary));
                Assert.Single(cancel.Titles);
            }
            Assert.Same(layout, fresh.RecordLayouts.Single());
            Assert.Empty(fresh.VerbalConversionTables);
            Assert.Empty(fresh.Measurements);
        }
    }
}
