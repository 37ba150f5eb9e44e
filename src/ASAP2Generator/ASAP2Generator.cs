/*
 * Writes an ASAP2 (A2L) description of a calibration project as indented text, through a
 * CodeWriter opened on a file name in the constructor. Generate walks the Project from the top
 * down. It writes the PROJECT and MODULE headers, an optional A2ML block, a CCP or XCP IF_DATA
 * section and MOD_COMMON. It then passes each measurement, characteristic, axis-points set,
 * conversion method, conversion table, record layout and group to its own private method, and
 * finally closes MODULE and PROJECT. Nested blocks are written as a /begin line, Indent(1), the
 * content, Indent(-1) and an /end line, so the output nesting depends on these calls staying
 * balanced. The writer is the shared state: Dispose releases it, so Generate has to run before
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GarraLix;
using GarraLix.UserMessages;

namespace ASAP2Generator 
{
    /// <summary>
    /// Generator of ASAP2 (A2L) files.
    /// 
    /// Usage:
    /// 1. Instantiate with a target file name
    /// 2. Invoke <see cref="Generate"/> method with a fully populated colledtion of objects representing the project to be generated
    /// 3. <see cref="Errors"/> returns the number of errors occurred during generation. If zero, <see cref="Messages"/> returns warnings and other messages.
    /// </summary>
    public class Asap2Generator : IDisposable
    {
        #region Private fields
        //------------------

        //Interface data macros
        private const string addressMacro = "Address";
        /// <summary>
        /// Together with Address above, these are the macro names handed to MacroExpander when an
        /// element's IF_DATA content is expanded. Each element type adds only its own subset of
        /// these keys; for example, measurements add Address, DataType, Name, LowerLimit and
        /// UpperLimit.
        /// </summary>
        private const string bitMaskMacro = "BitMask";
        private const string dataTypeMacro = "DataType";
        private const string inputQuantityMacro = "InputQuantity";
        private const string lowerLimitMacro = "LowerLimit";
        private const string maxAxisPointsMacro = "MaxAxisPoints";
        private const string nameMacro = "Name";
        private const string typeMacro = "Type";
        private const string upperLimitMacro = "UpperLimit";

        /// <summary>
        /// Eight-digit upper-case hex with a 0x prefix, used for addresses, bit masks and the
        /// CRO/DTO entries. For example, 4096 becomes 0x00001000 and 255 becomes 0x000000FF.
        /// </summary>
        private const string hexIntegerFormat = "0x{0:X8}";

        /// <summary>
        /// Single output target for every section. The constructor creates it and Dispose sets it
        /// to null, after which a Generate call has no writer to use.
        /// </summary>
        private CodeWriter writer;
        /// <summary>
        /// Raised by one on each Error call and exposed through Errors.
        /// </summary>
        private int errors;
        /// <summary>
        /// Holds logged UserMessage entries in the order they were added; Error appends an
        /// Error-category entry here as it increments errors.
        /// </summary>
        private readonly List<UserMessage> messages = new List<UserMessage>();

        //Helper arrays for checking for duplicate names
        private readonly Dictionary<string, string> 
            characteristicNames         = new Dictionary<string, string>(),
            measurementNames            = new Dictionary<string, string>(),
            mcdNames                    = new Dictionary<string, string>(),
            conversionMethodNames       = new Dictionary<string, string>(),
            verbalConversionTableNames  = new Dictionary<string, string>(),
            recordLayoutNames           = new Dictionary<string, string>(),
            groupNames                  = new Dictionary<string, string>();
        #endregion

        #region Construction
        //-------------------

        /// <summary>
        /// Constructor for Asap2 A2L generator.
        /// </summary>
        public Asap2Generator(string fileName)
        {
            // The writer is opened once per generator and all A2L text is written through it.
            writer = new CodeWriter(fileName);
        }
        #endregion

        #region Properties
        //-----------------

        /// <summary>
        /// Gets the number of errors occurred in last call of <see cref="Generate"/>()
        /// If zero (0), generation was successful.
        /// </summary>
        public int Errors
        {
            get { return errors; }
            // Error increments the backing field; the setter lets a caller overwrite the count
            // directly.
            set { errors = value; }
        }

        /// <summary>
        /// Gets the collection of logged messages. Use if <see cref="Errors"/> is zero to get possibly logged warning messages.
        /// </summary>
        public List<UserMessage> Messages
        {
            // Returns the field itself rather than a copy, so a caller holding the list also sees
            // entries added later.
            get { return messages; }
        }
        #endregion

        #region Public methods
        //-------------------

        //Dispose
        public void Dispose()
        {
            // The null check and the reset make a second Dispose call do nothing.
            if (writer != null)
            {
                writer.Dispose();
                writer = null;
            }
        }

        /// <summary>
        /// Generates an ASAP2 (A2L) file based on a project model.
        /// </summary>
        public void Generate(Project project)
        {
            //ASAP2_VERSION
            writer.WriteLine(string.Format("ASAP2_VERSION {0} {1}", 1, 51));

            //PROJECT
            writer.WriteLine(string.Format(("/begin PROJECT {0} {1}"), project.Name, StringLiteral(project.Description)));
            // Everything written after this sits one level inside PROJECT until the matching
            // Indent(-1) before /end PROJECT.
            writer.Indent(1);

            //MODULE
            writer.WriteLine(string.Format(("/begin MODULE {0} {1}"), project.ModuleName, StringLiteral(project.ModuleDescription)));
            // MODULE is nested inside PROJECT, so all module content up to /end MODULE is written
            // two levels deep.
            writer.Indent(1);

            //Extension for macros A2ML
            if (!string.IsNullOrEmpty(project.A2mlSection))
            {
                // A2ML is written only when the project supplies text, and that text goes out as
                // given in a single WriteLine call.
                writer.WriteLine();
                writer.WriteLine("/begin A2ML");
                writer.Indent(1);
                writer.WriteLine(project.A2mlSection);
                writer.Indent(-1);
                writer.WriteLine("/end A2ML");
            }
            // Blank separator before the protocol IF_DATA, written whether or not A2ML was
            // emitted.
            writer.WriteLine();

            //Protocol layer
            switch (project.Protocol)
            {
                // Only CCP and XCP have cases; any other Protocol value writes no protocol IF_DATA
                // and goes straight on to MOD_COMMON.
                case Project.CALIBRATION_PROTOCOL.CCP:
                    {
                        //CCP
                        writer.WriteLine("/begin IF_DATA ASAP1B_CCP ");
                        writer.Indent(1);

                        //RASTER
                        foreach (Event myEvent in project.Events)
                        {
                            if (project.Events.Count > 0)
                            {
                                writer.WriteLine("/begin RASTER");
                                writer.Indent(1);
                                // One RASTER per event: the event and short names in quotes, then
                                // EventNumber, Period and SampleRate with default formatting. For
                                // example, names A and B with values 1, 10 and 2 give "A" "B" 1 10
                                // 2.
                                writer.WriteLine(string.Format("\"{0}\" \"{1}\" {2} {3} {4}", myEvent.EventName, myEvent.ShortName, myEvent.EventNumber, myEvent.Period, myEvent.SampleRate));
                                writer.Indent(-1);
                                writer.WriteLine("/end RASTER");
                            }
                        }

                        //SEED_KEY
                        writer.WriteLine("/begin SEED_KEY");
                        writer.Indent(1);
                        // The three entries are CalSecurity, DaqSecurity and PgmSecurity in that
                        // order, each placed between quotes as given.
                        writer.WriteLine(string.Format("\"{0}\" \"{1}\" \"{2}\"", project.CalSecurity, project.DaqSecurity, project.PgmSecurity));
                        writer.Indent(-1);
                        writer.WriteLine("/end SEED_KEY");

                        //TP_BLOB
                        writer.WriteLine("/begin TP_BLOB");
                        writer.Indent(1);
                        // Only CRO, DTO and StationAddress come from the project, each as eight
                        // hex digits; for example, CRO 1792 gives 0x00000700. The other TP_BLOB
                        // entries below are fixed text.
                        writer.WriteLine(string.Format("0x201 0x206  0x{0:X8} 0x{1:X8} 0x{2:X8} 0x02", project.CRO, project.DTO, project.StationAddress));
                        writer.WriteLine("BAUDRATE 0x3D090");
                        writer.WriteLine("SAMPLE_POINT 0x4B");
                        writer.WriteLine("SAMPLE_RATE 0x1");
                        writer.WriteLine("BTL_CYCLES 0x8");
                        writer.WriteLine("SJW 0x2");
                        writer.WriteLine("SYNC_EDGE SINGLE ");
                        writer.WriteLine("DAQ_MODE BURST ");
                        writer.WriteLine("BYTES_ONLY ");
                        writer.WriteLine("CONSISTENCY ODT");
                        writer.WriteLine("ADDRESS_EXTENSION DAQ");
                        writer.WriteLine("/begin CHECKSUM_PARAM");
                        writer.Indent(1);
                        writer.WriteLine("0x3 0x0");
                        writer.Indent(-1);
                        writer.WriteLine("/end CHECKSUM_PARAM");
                        writer.WriteLine("OPTIONAL_CMD 0xF ");
                        writer.WriteLine("OPTIONAL_CMD 0x23 ");
                        writer.WriteLine("OPTIONAL_CMD 0xE");
                        // This Indent(-1) closes TP_BLOB and the next one closes IF_DATA, undoing
                        // the two Indent(1) calls made in this case.
                        writer.Indent(-1);
                        writer.WriteLine("/end TP_BLOB");
                        writer.Indent(-1);
                        writer.WriteLine("/end IF_DATA");
                        break;
                    }

                case Project.CALIBRATION_PROTOCOL.XCP:
                    {
                        // The XCP IF_DATA nests PROTOCOL_LAYER, DAQ (with its timestamp and
                        // per-event blocks) and XCP_ON_CAN. Apart from byte order, SecurityDll,
                        // DaqType, the event data, CRO and DTO, every value written here is fixed
                        // text.
                        writer.WriteLine("/begin IF_DATA XCP");
                        writer.Indent(1);

                        //PROTOCOL_LAYER
                        writer.WriteLine("/begin PROTOCOL_LAYER");
                        writer.Indent(1);
                        // Fixed protocol-layer parameters, written as literal text whatever the
                        // project contains.
                        writer.WriteLine("0x0100");
                        writer.WriteLine("0x07D0");
                        writer.WriteLine("0x2710");
                        writer.WriteLine("0");
                        writer.WriteLine("0");
                        writer.WriteLine("0");
                        writer.WriteLine("0");
                        writer.WriteLine("0");
                        writer.WriteLine("0x08");
                        writer.WriteLine("0x0008");
                        // A ByteOrder of 0 selects BYTE_ORDER_MSB_FIRST; any other value selects
                        // BYTE_ORDER_MSB_LAST.
                        writer.WriteLine(project.ByteOrder == 0 ? "BYTE_ORDER_MSB_FIRST" : "BYTE_ORDER_MSB_LAST");
                        writer.WriteLine("ADDRESS_GRANULARITY_BYTE");
                        writer.WriteLine(string.Format("SEED_AND_KEY_EXTERNAL_FUNCTION \"{0}\"", project.SecurityDll));
                        writer.Indent(-1);
                        writer.WriteLine("/end PROTOCOL_LAYER");

                        //DAQ
                        writer.WriteLine("/begin DAQ");
                        writer.Indent(1);
                        writer.WriteLine(project.DaqType.ToString("F"));
                        writer.WriteLine("0x0000");  //max DAQ, just 0.
                        // The event-channel count is the number of project events as four hex
                        // digits; for example, 3 events give 0x0003. It matches the EVENT blocks
                        // written below, which come from the same list.
                        writer.WriteLine(string.Format("0x{0:X4}", project.Events.Count)); //number of event channels
                        writer.WriteLine("0x00"); //mim PID value

                        //DAQ_CONFIG_TYPE
                        writer.WriteLine("OPTIMISATION_TYPE_DEFAULT");
                        writer.WriteLine("ADDRESS_EXTENSION_FREE");
                        writer.WriteLine("IDENTIFICATION_FIELD_TYPE_ABSOLUTE");
                        writer.WriteLine("GRANULARITY_ODT_ENTRY_SIZE_DAQ_BYTE");
                        writer.WriteLine("0x07"); //increment size of DTO
                        writer.WriteLine("OVERLOAD_INDICATION_PID");

                        //TIMESTAMP SUPPORTED
                        writer.WriteLine("/begin TIMESTAMP_SUPPORTED");
                        writer.Indent(1);
                        writer.WriteLine("0x0010");
                        writer.WriteLine("SIZE_WORD");
                        writer.WriteLine("UNIT_100NS");
                        writer.Indent(-1);
                        writer.WriteLine("/end TIMESTAMP_SUPPORTED");

                        //EVENT
                        foreach (Event myEvent in project.Events)
                        {
                            // One EVENT block per project event, in list order. EventNumber is
                            // written as four hex digits and Period as two, so EventNumber 5 and
                            // Period 10 give 0x0005 and 0x0A.
                            writer.WriteLine("/begin EVENT");
                            writer.Indent(1);
                            writer.WriteLine(string.Format("\"{0}\"", myEvent.EventName));
                            writer.WriteLine(string.Format("\"{0}\"", myEvent.ShortName));
                            writer.WriteLine(string.Format("0x{0:X4}", myEvent.EventNumber));
                            writer.WriteLine("DAQ");
                            writer.WriteLine("0xFF"); //fixes prio
                            writer.WriteLine(string.Format("0x{0:X2}", myEvent.Period));
                            writer.WriteLine("0x06"); //max daq list
                            writer.WriteLine("0x00"); //time unit
                            writer.Indent(-1);
                            writer.WriteLine("/end EVENT");
                        }

                        // Closes DAQ, which was opened before TIMESTAMP_SUPPORTED and the event
                        // blocks.
                        writer.Indent(-1);
                        writer.WriteLine("/end DAQ");

                        //XCP_ON_CAN
                        writer.WriteLine("/begin XCP_ON_CAN");
                        writer.Indent(1);
                        // The first XCP_ON_CAN entry is zero in the eight-digit hex form, followed
                        // by CRO and DTO in the same form.
                        writer.WriteLine(string.Format(hexIntegerFormat, 0));
                        writer.WriteLine(string.Format(hexIntegerFormat, project.CRO));
                        writer.WriteLine(string.Format(hexIntegerFormat, project.DTO));
                        writer.WriteLine("500000"); //baudrate
                        writer.WriteLine("50"); //SampleRate
                        writer.WriteLine("SINGLE"); //sampling option: SINGLE, TRIPLE
                        writer.WriteLine("0"); //BTL prop
                        writer.WriteLine("0"); //SJW
                        writer.WriteLine("SINGLE"); //sync option: SINGLE, DOUBLE
                        writer.WriteLine("0"); //Max DLC in bits
                        writer.Indent(-1);
                        writer.WriteLine("/end XCP_ON_CAN");

                        // Closes the IF_DATA level opened at the start of this case.
                        writer.Indent(-1);
                        writer.WriteLine("/end IF_DATA");
                        break;
                    }
            }

            //MOD_COMMEN           
            writer.WriteLine();
            // MOD_COMMON carries an empty quoted comment and the raw ByteOrder value with default
            // formatting, not the keyword form used in the XCP protocol layer.
            writer.WriteLine("/begin MOD_COMMON \"\"");
            writer.Indent(1);
            writer.WriteLine(string.Format("BYTE_ORDER {0}", project.ByteOrder));
            writer.Indent(-1);
            writer.WriteLine(("/end MOD_COMMON"));

            //MEASUREMENT            
            foreach (Measurement measurement in project.Measurements)
            {
                // Sections follow a fixed order: measurements, characteristics, axis points,
                // conversion methods, conversion tables, record layouts, then groups. Each
                // element's own method starts it with a blank line.
                Generate(measurement);
            }

            //CHARACTERISTIC
            foreach (Characteristic characteristic in project.Characteristics)
            {
                Generate(characteristic);
            }

            //AXIS_PTS
            foreach (AxisPoints axisPoints in project.AxisPoints)
            {
                Generate(axisPoints);
            }

            //COMPU_METHOD
            foreach (ConversionMethod conversionMethod in project.ConversionMethods)
            {
                Generate(conversionMethod);
            }

            //COMPU_TAB and COMPU_VTAB
            foreach (VerbalConversionTable verbalConversionTable in project.VerbalConversionTables)
            {
                Generate(verbalConversionTable);
            }

            //RECORD_LAYOUT
            foreach (RecordLayout recordLayout in project.RecordLayouts)
            {
                Generate(recordLayout);
            }

            //GROUP
            foreach (Group group in project.Groups)
            {
                // Groups go through GenerateGroup rather than an overload of Generate, but the
                // pattern is the same: one call per element, in list order.
                GenerateGroup(group);
            }

            //MODULE end
            writer.WriteLine();
            // These two Indent(-1) calls undo the Indent(1) made after the MODULE and PROJECT
            // headers, returning to the outermost level before each /end.
            writer.Indent(-1);
            writer.WriteLine("/end MODULE");

            //PROJECT end
            writer.Indent(-1);
            writer.WriteLine("/end PROJECT");
        }
        #endregion

        #region Private supporting methods
        //---------------------------------

        /// <summary>
        /// Logs an error
        /// </summary>
        private void Error(string message)
        {
            // Each logged error both adds a message and raises the count. Errors therefore matches
            // the number of Error entries in Messages unless the Errors setter is used.
            messages.Add(new UserMessage(UserMessageCategory.Error, message));
            errors++;
        }

        /// <summary>
        /// Generate a module IF_DATA section, consisting of a data definitions in an arbitrary format, defined by the IF_DATA type,
        /// e.g: ETAS measurement manager IF_DATA.
        /// </summary>
        private void Generate(InterfaceData interfaceData, Dictionary<string, string> macros)
        {
            // A null entry writes nothing. Otherwise the content passes through a MacroExpander
            // built from the caller's dictionary and is written as one line between the IF_DATA
            // markers named by Identifier.
            if (interfaceData != null)
            {
                writer.WriteLine(string.Format("/begin IF_DATA {0}", interfaceData.Identifier));
                writer.Indent(1);
                MacroExpander expander = new MacroExpander(macros);
                writer.WriteLine(expander.Expand(interfaceData.Content));
                writer.Indent(-1);
                writer.WriteLine("/end IF_DATA");
            }
        }

        /// <summary>
        /// Generates a GROUP subelement.
        /// </summary>
        private void GenerateGroup(Group group)
        {
            writer.WriteLine();
            // Group output order is the name, the quoted description, an optional ROOT line, then
            // SUB_GROUP, FUNCTION_LIST, REF_CHARACTERISTIC and REF_MEASUREMENT. Each of these four
            // blocks is written even when its list is empty.
            writer.WriteLine(string.Format(("/begin GROUP {0}"), group.Name));
            writer.Indent(1);

            //Group description string
            writer.WriteLine(StringLiteral(group.Description));

            //Root group marker
            if (group.Root)
            {
                // ROOT appears only for groups whose Root flag is set.
                writer.WriteLine("ROOT");
            }

            //Subgroups
            writer.WriteLine(("/begin SUB_GROUP"));
            writer.Indent(1);
            {
                foreach (GroupElement subGroup in group.SubGroups)
                {
                    // Each subgroup name goes on its own line with a space on both sides, in list
                    // order.
                    writer.WriteLine(string.Format(" {0} ", subGroup.Name));
                }
            }
            writer.Indent(-1);
            writer.WriteLine(("/end SUB_GROUP"));
            writer.WriteLine("\r\n");

            //Functions
            writer.WriteLine(("/begin FUNCTION_LIST"));
            // FUNCTION_LIST is always written with nothing inside; the indent pair keeps its
            // layout the same as the other blocks.
            writer.Indent(1);
            //** No functions ***
            writer.Indent(-1);
            writer.WriteLine(("/end FUNCTION_LIST"));
            writer.WriteLine("\r\n");

            //Characteristics
            writer.WriteLine(("/begin REF_CHARACTERISTIC"));
            writer.Indent(1);
            {
                // Characteristic names come from RefCharacteristis in list order, written one per
                // line like the subgroup names.
                foreach (GroupElement refChar in group.RefCharacteristis)
                {
                    writer.WriteLine(string.Format(" {0} ", refChar.Name));
                }
            }
            writer.Indent(-1);
            writer.WriteLine(("/end REF_CHARACTERISTIC"));
            writer.WriteLine("\r\n");

            //Measurements
            writer.WriteLine(("/begin REF_MEASUREMENT"));
            writer.Indent(1);
            {
                foreach (GroupElement refMeas in group.RefMeasurements)
                {
                    writer.WriteLine(string.Format(" {0} ", refMeas.Name));
                }
            }
            writer.Indent(-1);
            writer.WriteLine(("/end REF_MEASUREMENT"));
            writer.WriteLine("\r\n");
            
            writer.Indent(-1);
            writer.WriteLine(("/end GROUP"));
            
        }

        /// <summary>
        /// Generates a MEASUREMENT subelement
        /// </summary>
        private void Generate(Measurement measurement)
        {
            writer.WriteLine();
            writer.WriteLine(string.Format(("/begin MEASUREMENT {0}"), measurement.Name));
            writer.Indent(1);
            // After the name, MEASUREMENT needs its fields in a fixed position order: quoted long
            // identifier, data type, conversion, resolution, accuracy, lower limit and upper
            // limit.
            writer.WriteLine(StringLiteral(measurement.LongIdentifier));

            DataType dataType = measurement.DataType;    // TASKING does not "officially" support floats
            if (dataType == DataType.FLOAT32_TASKING)
                dataType = DataType.FLOAT32_IEEE;

            // FLOAT32_TASKING is written as FLOAT32_IEEE here. The original type still selects the
            // TASKING_FLOAT block and is the value passed in the DataType macro below.
            writer.WriteLine(dataType.ToString());
            writer.WriteLine(measurement.Conversion);
            writer.WriteLine(measurement.Resolution.ToString());
            // Accuracy and the limits use the invariant culture, so a value such as 2.5 is written
            // with a dot under any thread culture.
            writer.WriteLine(measurement.Accuracy.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(measurement.LowerLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(measurement.UpperLimit.ToString(CultureInfo.InvariantCulture));

            //Bit mask option
            if (measurement.BitMask != 0 && measurement.BitMask != -1)
            {
                // Bit masks of 0 and -1 both mean no mask. Any other value, for example 15, is
                // written as BIT_MASK 0x0000000F.
                writer.WriteLine(string.Format("BIT_MASK {0}", string.Format(hexIntegerFormat, measurement.BitMask)));
            }

            //Optional display identifier
            if (!string.IsNullOrEmpty(measurement.DisplayIdentifier))
            {
                writer.WriteLine(string.Format("DISPLAY_IDENTIFIER {0}", measurement.DisplayIdentifier));
            }

            //ECU address
            writer.WriteLine(string.Format("ECU_ADDRESS {0}", string.Format(hexIntegerFormat, measurement.Address)));

            //Optional format option
            if (!string.IsNullOrEmpty(measurement.Format))
            {
                // Format is quoted through StringLiteral. When it is null or empty, no FORMAT line
                // is written, unlike characteristics, which always get one.
                writer.WriteLine(string.Format("FORMAT {0}", StringLiteral(measurement.Format)));
            }

            //Optional interface data
            if (measurement.InterfaceDatas.Count > 0)
            {
                // A fresh macro dictionary is built for each measurement and shared by all of its
                // IF_DATA blocks. The keys are distinct constants, so Add never meets a duplicate.
                // DataType here is the unmapped type, so FLOAT32_TASKING reaches the macro
                // unchanged.
                Dictionary<string, string> macros = new Dictionary<string, string>();
                macros.Add(addressMacro, string.Format(hexIntegerFormat, measurement.Address));
                macros.Add(dataTypeMacro, string.Format(measurement.DataType.ToString()));
                macros.Add(nameMacro, measurement.Name);
                macros.Add(lowerLimitMacro, measurement.LowerLimit.ToString(CultureInfo.InvariantCulture));
                macros.Add(upperLimitMacro, measurement.UpperLimit.ToString(CultureInfo.InvariantCulture));
                foreach (InterfaceData interfaceData in measurement.InterfaceDatas)
                {
                    Generate(interfaceData, macros);
                }
            }

            //This ("TASKING_FLOAT") data is required for XCP and it is just ignored by CCP.
            if (measurement.DataType == DataType.FLOAT32_TASKING)
            {
                // Written after any user IF_DATA blocks and before /end MEASUREMENT, and only for
                // measurements typed FLOAT32_TASKING.
                writer.WriteLine("/begin IF_DATA TASKING_FLOAT");
                writer.Indent(1);
                writer.WriteLine(string.Format("FLOAT32_IEEE 1", measurement.Address));
                writer.Indent(-1);
                writer.WriteLine("/end IF_DATA");
            }

            writer.Indent(-1);
            writer.WriteLine(("/end MEASUREMENT"));
        }

        /// <summary>
        /// Generates a CHARACTERISTIC subelement for Asap2 A2L file
        /// </summary>
        private void Generate(Characteristic characteristic)
        {
            writer.WriteLine();
            writer.WriteLine(string.Format(("/begin CHARACTERISTIC {0}"), characteristic.Name));
            writer.Indent(1);
            // CHARACTERISTIC fields follow in position order: quoted long identifier, type, hex
            // address, Deposit, MaxDiff, Conversion, and the limits. In an A2L file the Deposit
            // and Conversion positions name a RECORD_LAYOUT and a COMPU_METHOD.
            writer.WriteLine(StringLiteral(characteristic.LongIdentifier));
            writer.WriteLine(characteristic.Type.ToString());
            writer.WriteLine(string.Format(hexIntegerFormat, characteristic.Address));
            writer.WriteLine(characteristic.Deposit);
            writer.WriteLine(characteristic.MaxDiff.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(characteristic.Conversion);
            writer.WriteLine(characteristic.LowerLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(characteristic.UpperLimit.ToString(CultureInfo.InvariantCulture));

            //Optional extended limits
            if ((Math.Abs(characteristic.ExtendedLowerLimit) >= 0.000001) || (Math.Abs(characteristic.ExtendedUpperLimit) >= 0.000001))
            {
                // Extended limits are written when either bound has a magnitude of at least
                // 0.000001; both bounds near zero count as absent. For example, 0 and 200 give
                // EXTENDED_LIMITS 0 200, while 0 and 0 write nothing.
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "EXTENDED_LIMITS {0} {1}", characteristic.ExtendedLowerLimit, characteristic.ExtendedUpperLimit));
            }

            //Bit mask option
            if ((characteristic.BitMask != 0) && (characteristic.BitMask != -1))
            {
                writer.WriteLine(string.Format("BIT_MASK {0}", string.Format(hexIntegerFormat, characteristic.BitMask)));
            }

            //Optional display identifier
            if (!string.IsNullOrEmpty(characteristic.DisplayIdentifier))
            {
                writer.WriteLine(string.Format("DISPLAY_IDENTIFIER {0}", characteristic.DisplayIdentifier));
            }

            //Optional format option
            if (!string.IsNullOrEmpty(characteristic.Format))
            {
                writer.WriteLine(string.Format("FORMAT {0}", StringLiteral(characteristic.Format)));
            }
            else
            {
                // Without a Format, a default FORMAT "%0.0" is written, so every characteristic
                // carries a FORMAT line.
                writer.WriteLine(string.Format("FORMAT \"%0.0\"", StringLiteral(characteristic.Format)));
            }

            //Optional CALIBRATION_ACCESS element
            if (!string.IsNullOrEmpty(characteristic.CalibrationAccess))
            {
                // CalibrationAccess is written unquoted after two spaces, only when it is set.
                writer.WriteLine(string.Format("CALIBRATION_ACCESS  {0}", characteristic.CalibrationAccess));
            }

            //Characteristic type-specific data
            switch (characteristic.Type)
            {
                // CURVE gets one AXIS_DESCR from the X description, and MAP gets X then Y; every
                // other type gets none. The axis blocks come before any interface data.
                case CharacteristicType.CURVE:
                    {
                        Generate(characteristic, characteristic.XAxisDescription);
                        break;
                    }
                case CharacteristicType.MAP:
                    {
                        Generate(characteristic, characteristic.XAxisDescription);
                        Generate(characteristic, characteristic.YAxisDescription);
                        break;
                    }
            }

            //Interface data
            if (characteristic.InterfaceDatas.Count > 0)
            {
                // Characteristic macros also include BitMask, always in hex even when no BIT_MASK
                // line was written, and Type as the characteristic type name.
                Dictionary<string, string> macros = new Dictionary<string, string>();
                macros.Add(addressMacro, string.Format(hexIntegerFormat, characteristic.Address));
                macros.Add(bitMaskMacro, string.Format(hexIntegerFormat, characteristic.BitMask));
                macros.Add(lowerLimitMacro, characteristic.LowerLimit.ToString(CultureInfo.InvariantCulture));
                macros.Add(typeMacro, characteristic.Type.ToString());
                macros.Add(upperLimitMacro, characteristic.UpperLimit.ToString(CultureInfo.InvariantCulture));
                macros.Add(nameMacro, characteristic.Name);
                foreach (InterfaceData interfaceData in characteristic.InterfaceDatas)
                {
                    Generate(interfaceData, macros);
                }
            }

            // This optional element is required for XCP and it is just ignored by CCP
            if (characteristic.DataType == DataType.FLOAT32_TASKING)
            {
                // The TASKING_FLOAT block depends on DataType, not on Type; Type only fills the
                // type field and chooses the axis handling.
                writer.WriteLine("/begin IF_DATA TASKING_FLOAT");
                writer.Indent(1);
                writer.WriteLine(string.Format("FLOAT32_IEEE 1"));
                writer.Indent(-1);
                writer.WriteLine("/end IF_DATA");
            }

            writer.Indent(-1);
            writer.WriteLine(("/end CHARACTERISTIC"));
        }

        /// <summary>
        /// Writes one AXIS_DESCR nested in the current characteristic, built from the given axis
        /// description. It writes a header with the axis type, input quantity, conversion, point
        /// count and limits, then the optional parts and the type-specific data.
        /// </summary>
        private void Generate(Characteristic characteristic, AxisDescription axisDescription)
        {
            writer.WriteLine(string.Format(("/begin AXIS_DESCR {0}"), axisDescription.AxisType));
            writer.Indent(1);
            // A null or empty InputQuantity is written as NO_INPUT_QUANTITY, so this position
            // always holds a value.
            if (String.IsNullOrEmpty(axisDescription.InputQuantity))
            {
                writer.WriteLine("NO_INPUT_QUANTITY");
            }
            else
            {
                writer.WriteLine(axisDescription.InputQuantity);
            }
            writer.WriteLine(axisDescription.Conversion);
            writer.WriteLine(axisDescription.MaxAxisPoints.ToString());
            // Both axis limits go on one line in the invariant culture; for example, 0 and 6000.5
            // give 0 6000.5.
            writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1}", axisDescription.LowerLimit, axisDescription.UpperLimit));

            //ExtendedLimits optional
            if ((Math.Abs(axisDescription.ExtendedLowerLimit) >= 0.000001) || (Math.Abs(axisDescription.ExtendedUpperLimit) >= 0.000001))
            {
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "EXTENDED_LIMITS {0} {1}", axisDescription.ExtendedLowerLimit, axisDescription.ExtendedUpperLimit));
            }

            //Optional deposit
            if (!string.IsNullOrEmpty(axisDescription.AxisDeposit))
            {
                writer.WriteLine(string.Format("DEPOSIT {0}", axisDescription.AxisDeposit));
            }

            //Optional flag if the axis is read-only
            if (axisDescription.AxisReadOnly)
            {
                writer.WriteLine(string.Format("READ_ONLY"));
            }

            //Optional format option for the axis
            if (!string.IsNullOrEmpty(axisDescription.AxisFormat))
            {
                writer.WriteLine(string.Format("FORMAT {0}", StringLiteral(axisDescription.AxisFormat)));
            }
            else
            {
                // As with characteristics, an axis always gets a FORMAT line, defaulting to
                // "%0.0".
                writer.WriteLine(string.Format("FORMAT \"%0.0\""));
            }

            //Axis-specific information
            switch (axisDescription.AxisType)
            {
                case AxisType.COM_AXIS:
                    {
                        // COM_AXIS names a separately written AXIS_PTS element, placed after two
                        // spaces.
                        writer.WriteLine("AXIS_PTS_REF  " + axisDescription.AxisPointsReference);
                        break;
                    }
                case AxisType.FIX_AXIS:
                    {
                        // The point list starts as null, and each point is appended with a leading
                        // space. Points 0, 10 and 20 give " 0 10 20", so the line is FixAxisCalc,
                        // two spaces, then the points. With no points, the null list formats as
                        // empty. Other axis types add nothing here.
                        string list = null;
                        foreach (double point in axisDescription.FixedAxisPointsList)
                        {
                            list = list + " " + point.ToString(CultureInfo.InvariantCulture);
                        }
                        writer.WriteLine(string.Format("{0} {1}", axisDescription.FixAxisCalc, list));
                        break;
                    }
            }

            writer.Indent(-1);
            writer.WriteLine(("/end AXIS_DESCR"));
        }

        /// <summary>
        /// Generates an AXIS_PTS subsection for an Asap2 A2L file.
        /// </summary>
        private void Generate(AxisPoints axisPoints)
        {
            writer.WriteLine();
            writer.WriteLine(string.Format(("/begin AXIS_PTS {0}"), axisPoints.Name));
            writer.Indent(1);
            // AXIS_PTS fields in position order: quoted long identifier, hex address, input
            // quantity or NO_INPUT_QUANTITY, Deposit, MaxDiff, Conversion, MaxAxisPoints, then the
            // limits.
            writer.WriteLine(StringLiteral(axisPoints.LongIdentifier));
            writer.WriteLine(string.Format(hexIntegerFormat, axisPoints.Address));
            if (string.IsNullOrEmpty(axisPoints.InputQuantity))
            {
                writer.WriteLine("NO_INPUT_QUANTITY");
            }
            else
            {
                writer.WriteLine(axisPoints.InputQuantity);
            }
            writer.WriteLine(axisPoints.Deposit);
            writer.WriteLine(axisPoints.MaxDiff.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(axisPoints.Conversion);
            writer.WriteLine(axisPoints.MaxAxisPoints.ToString());
            writer.WriteLine(axisPoints.LowerLimit.ToString(CultureInfo.InvariantCulture));
            writer.WriteLine(axisPoints.UpperLimit.ToString(CultureInfo.InvariantCulture));

            //Optional extended limits
            if ((Math.Abs(axisPoints.ExtendedLowerLimit) >= 0.000001) || (Math.Abs(axisPoints.ExtendedUpperLimit) >= 0.000001))
            {
                writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "EXTENDED_LIMITS {0} {1}", axisPoints.ExtendedLowerLimit, axisPoints.ExtendedUpperLimit));
            }

            //Optional display identifier
            if (!string.IsNullOrEmpty(axisPoints.DisplayIdentifier))
            {
                writer.WriteLine(string.Format("DISPLAY_IDENTIFIER {0}", axisPoints.DisplayIdentifier));
            }

            //Optional format option
            if (!string.IsNullOrEmpty(axisPoints.Format))
            {
                // Unlike characteristics, axis points get a FORMAT line only when one is set.
                writer.WriteLine(string.Format("FORMAT {0}", StringLiteral(axisPoints.Format)));
            }

            //Optional CALIBRATION_ACCESS element
            if (!string.IsNullOrEmpty(axisPoints.CalibrationAccess))
            {
                writer.WriteLine(string.Format("CALIBRATION_ACCESS  {0}", axisPoints.CalibrationAccess));
            }            

            //Optional interface data
            if (axisPoints.InterfaceDatas.Count > 0)
            {
                Dictionary<string, string> macros = new Dictionary<string, string>();
                macros.Add(addressMacro, string.Format(hexIntegerFormat, axisPoints.Address));
                // The InputQuantity macro takes the raw property, so it can be null or empty even
                // where the header wrote NO_INPUT_QUANTITY.
                macros.Add(inputQuantityMacro, axisPoints.InputQuantity);
                macros.Add(lowerLimitMacro, axisPoints.LowerLimit.ToString(CultureInfo.InvariantCulture));
                macros.Add(maxAxisPointsMacro, axisPoints.MaxAxisPoints.ToString());
                macros.Add(upperLimitMacro, axisPoints.UpperLimit.ToString(CultureInfo.InvariantCulture));
                macros.Add(nameMacro, axisPoints.Name);
                foreach (InterfaceData interfaceData in axisPoints.InterfaceDatas)
                {
                    Generate(interfaceData, macros);
                }
            }

            // This element is required for XCP and it is just ignored by CCP
            if (axisPoints.DataType == DataType.FLOAT32_TASKING)
            {
                writer.WriteLine("/begin IF_DATA TASKING_FLOAT");
                writer.Indent(1);
                writer.WriteLine(string.Format("FLOAT32_IEEE 1"));
                writer.Indent(-1);
                writer.WriteLine("/end IF_DATA");
            }

            writer.Indent(-1);
            writer.WriteLine(("/end AXIS_PTS"));
        }

        /// <summary>
        /// Generates a COMPU_METHOD with linear an rational conversion types.
        /// </summary>
        private void Generate(ConversionMethod conversionMethod)
        {
            //COMPU_METHOD
            writer.WriteLine();
            // The header is the name, quoted long identifier, type keyword, quoted format and
            // quoted unit; a null Format or Unit becomes "" through StringLiteral.
            writer.WriteLine(string.Format(("/begin COMPU_METHOD {0}"), conversionMethod.Name));
            writer.Indent(1);
            writer.WriteLine(StringLiteral(conversionMethod.LongIdentifier));

            writer.WriteLine(conversionMethod.ConversionType.ToString());   //"RAT_FUNC" or "LINEAR"
            writer.WriteLine(StringLiteral(conversionMethod.Format));
            writer.WriteLine(StringLiteral(conversionMethod.Unit));

            switch (conversionMethod.ConversionType)
            {
                case ConversionType.TAB_INTP:
                case ConversionType.TAB_NOINTP:
                case ConversionType.TAB_VERB:
                    {
                        // All three table-based types only refer to the table by name. The table
                        // itself is written later from VerbalConversionTables, under a matching
                        // name.
                        writer.WriteLine(string.Format("COMPU_TAB_REF {0}", conversionMethod.ConversionTable));
                        break;
                    }
                // RAT_FUNC writes the six coefficients A to F on one COEFFS line in the invariant
                // culture; for example, 0 1 0 0 0 1 gives an identity function.
                case ConversionType.RAT_FUNC:
                    {
                        //Coeffs
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "COEFFS {0} {1} {2} {3} {4} {5}",
                            conversionMethod.CoefficientA, conversionMethod.CoefficientB, conversionMethod.CoefficientC, conversionMethod.CoefficientD,
                            conversionMethod.CoefficientE, conversionMethod.CoefficientF));
                        break;
                    }
                // FORM writes the formula and its inverse inside a FORMULA block. Any other
                // ConversionType adds nothing after the unit line.
                case ConversionType.FORM:
                    {
                        //Formula
                        writer.WriteLine("/begin FORMULA");
                        writer.WriteLine(string.Format("\"{0}\"", conversionMethod.Formula));
                        writer.WriteLine(string.Format("FORMULA_INV \"{0}\"", conversionMethod.Formula_Inv));
                        writer.WriteLine("/end FORMULA");
                        break;
                    }
            }

            writer.Indent(-1);
            writer.WriteLine(("/end COMPU_METHOD"));
        }

        /// <summary>
        /// Generates a COMPU_(V)TAB
        /// </summary>
        private void Generate(VerbalConversionTable verbalConversionTable)
        {
            //Type of table
            bool simple = true;
            // A table counts as simple only when every row has Input equal to Input2. One
            // differing row makes it a range table, and an empty table stays simple.
            foreach (VerbalConversionTableValue value in verbalConversionTable.Values)
            {
                if (value.Input != value.Input2)
                {
                    simple = false;
                    break;
                }
            }

            //Table
            writer.WriteLine();
            // Numerical tables are always COMPU_TAB, whatever simple says; otherwise simple picks
            // COMPU_VTAB and non-simple picks COMPU_VTAB_RANGE. The same three-way choice is
            // repeated for the type line, the rows and the closing keyword, so these branches have
            // to change together.
            if (verbalConversionTable.Numerical)
            {
                writer.WriteLine(string.Format(("/begin COMPU_TAB {0}"), verbalConversionTable.Name));
            }
            else
            {
                if (simple)
                {
                    writer.WriteLine(string.Format(("/begin COMPU_VTAB {0}"), verbalConversionTable.Name));
                }
                else
                {
                    writer.WriteLine(string.Format(("/begin COMPU_VTAB_RANGE {0}"), verbalConversionTable.Name));
                }
            }
            writer.Indent(1);
            writer.WriteLine(StringLiteral(verbalConversionTable.LongIdentifier));
            if (verbalConversionTable.Numerical)
            {
                writer.WriteLine(verbalConversionTable.Interpolation ? ConversionType.TAB_INTP.ToString() : ConversionType.TAB_NOINTP.ToString());
            }
            else
            {
                // COMPU_VTAB_RANGE gets no conversion type line, so the entry count follows the
                // long identifier directly.
                if (simple)
                {
                    writer.WriteLine(ConversionType.TAB_VERB.ToString());
                }                
            }
            // The entry count is the number of rows written below. For example, a verbal table
            // with rows (0, "Off") and (1, "On") writes 2, then 0 "Off" and 1 "On".
            writer.WriteLine(verbalConversionTable.Values.Count.ToString());
            foreach (VerbalConversionTableValue value in verbalConversionTable.Values)
            {
                if (verbalConversionTable.Numerical)
                {
                    // Numerical rows write Input and Output unquoted with default formatting;
                    // Input2 is not written even when it differs from Input.
                    writer.WriteLine(string.Format("{0} {1}", value.Input, value.Output));
                }
                else
                {
                    if (simple)
                    {
                        writer.WriteLine(string.Format("{0} {1}", value.Input, StringLiteral(value.Output)));
                    }
                    else
                    {
                        // Range rows write both bounds and then the quoted text; for example, 0 9
                        // "Low".
                        writer.WriteLine(string.Format("{0} {1} {2}", value.Input, value.Input2, StringLiteral(value.Output)));
                    }                    
                }
            }
            if (!string.IsNullOrEmpty(verbalConversionTable.DefaultValue))
            {
                // DEFAULT_VALUE is written quoted after the rows, only when it is set.
                writer.WriteLine(string.Format("DEFAULT_VALUE {0}", StringLiteral(verbalConversionTable.DefaultValue)));
            }
            writer.Indent(-1);

            if (verbalConversionTable.Numerical)
            {
                writer.WriteLine(string.Format(("/end COMPU_TAB")));
            }
            else
            {
                if (simple)
                {
                    writer.WriteLine(string.Format(("/end COMPU_VTAB")));
                }
                else
                {
                    writer.WriteLine(string.Format(("/end COMPU_VTAB_RANGE")));
                }
            }            
        }

        /// <summary>
        /// Generates a RECORD_LAYOUT
        /// </summary>
        private void Generate(RecordLayout recordLayout)
        {
            writer.WriteLine();
            writer.WriteLine(string.Format(("/begin RECORD_LAYOUT {0}"), recordLayout.Name));
            writer.Indent(1);

            // FNC_VALUES and AXIS_PTS_X are each written only when present, so a layout with
            // neither produces an empty RECORD_LAYOUT block.
            if (recordLayout.FunctionValues != null)
            {
                writer.WriteLine(string.Format("FNC_VALUES {0} {1} {2} {3}", recordLayout.FunctionValues.Position, recordLayout.FunctionValues.DataType, recordLayout.FunctionValues.IndexMode, recordLayout.FunctionValues.AddressType));
            }
            if (recordLayout.AxisPointsX != null)
            {
                // The AXIS_PTS_X fields are position, data type, index order and address type,
                // each with default ToString formatting.
                writer.WriteLine(string.Format("AXIS_PTS_X {0} {1} {2} {3}", recordLayout.AxisPointsX.Position, recordLayout.AxisPointsX.DataType, recordLayout.AxisPointsX.IndexOrder, recordLayout.AxisPointsX.AddressType));
            }

            writer.Indent(-1);
            writer.WriteLine(("/end RECORD_LAYOUT"));
        }

        /// <summary>
        /// Converts .NET string to a string literal escaping special quoted characters
        /// </summary>
        private string StringLiteral(string text)
        {
            // Null is treated as empty, so missing text becomes a bare pair of quotes.
            if (text == null)
            {
                text = "";
            }

            // Backslashes are doubled first; if this ran later, it would also double the
            // backslashes added for CR, LF and quotes. For the text a"b\c, the result is
            // "a\"b\\c".
            text = text.Replace("\\", "\\\\");   // replace \ with \\
            // Carriage return and line feed become the two-character escapes \r and \n, which
            // keeps each literal on a single output line.
            text = text.Replace("\r", "\\r");
            text = text.Replace("\n", "\\n");
            text = text.Replace("\"", "\\\"");   // replace " with \"

            // The escaped text is wrapped in double quotes to form the literal.
            return string.Format("\"{0}\"", text);
        }
        #endregion    
    }
}
