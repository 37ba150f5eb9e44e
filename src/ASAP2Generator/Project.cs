/*
 * Holds the whole state of one generator project: the object lists (measurements, characteristics,
 * axis points, conversion methods, record layouts, groups and more), module and default settings,
 * calibration protocol options and the saved screen layout. As a Document subclass it inherits
 * Changed and Path tracking, but none of its own setters touch Changed, so editing code must mark
 * the document dirty itself. Symbols and EnumTypes are runtime lookups excluded from XML, while
 * the get-only lists are created with the object and filled in place. Screen-layout members
 * forward to the ScreenDisplay instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ASAP2Generator.Ieee695;
using DevExpress.XtraBars.Docking;

namespace ASAP2Generator
{
    public class Project : GarraLix.Documents.Document
    {
        private List<AxisPoints> axisPoints = new List<AxisPoints>();
        private List<Characteristic> characteristics = new List<Characteristic>();
        private List<Measurement> measurements = new List<Measurement>();
        private List<ConversionMethod> conversionMethods = new List<ConversionMethod>();
        /// <summary>
        /// Neither this field nor enumTypes is initialized, so both stay null until assigned
        /// through their properties; XmlIgnore on those properties keeps them out of the saved XML.
        /// </summary>
        private Dictionary<string, Module> symbols;
        private Dictionary<string, Ieee695.Type> enumTypes;
        private List<string> enumNames;
        [XmlIgnore]
        public Dictionary<string, Module> Symbols
        {
            get { return symbols; }
            set { symbols = value; }
        }
        [XmlIgnore]
        public Dictionary<string, Ieee695.Type> EnumTypes
        {
            get { return enumTypes; }
            set { enumTypes = value; }
        }
        /// <summary>
        /// Looks up by exact key first. Only when the name contains no '|' does it then scan the
        /// values for a Type whose Name matches, returning the first hit in enumeration order. For
        /// example, "Gear" that is missing as a key but present as a Name is found by the scan,
        /// while a missing "A|B" returns null without scanning. EnumTypes must be assigned before
        /// this is called, and a null name throws from ContainsKey.
        /// </summary>
        public Ieee695.Type GetEnumType(string strName)
        {
            if (enumTypes.ContainsKey(strName))
                return enumTypes[strName];

            if (strName.IndexOf('|') == -1)
            {
                foreach (var de in enumTypes)
                {
                    if (de.Value.Name == strName)
                        return de.Value;
                }
            }
            return null;
        }
        /// <summary>
        /// Unlike EnumTypes, EnumNames and EnumAssociatioans carry no XmlIgnore, so they are part
        /// of the serialized project; enumNames starts null, while the association list is created
        /// empty.
        /// </summary>
        public List<string> EnumNames
        {
            get { return enumNames; }
            set { enumNames = value; }
        }
        public List<EnumAssociation> EnumAssociatioans
        {
            get { return enumAssociatioans; }
            set { enumAssociatioans = value; }
        }
        private List<EnumAssociation> enumAssociatioans = new List<EnumAssociation>();
        private List<RecordLayout> recordLayouts = new List<RecordLayout>();
        /// <summary>
        /// These get-only lists are allocated with the project and never reassigned, so references
        /// handed out stay valid and callers add or remove items in place.
        /// </summary>
        public List<AxisPoints> AxisPoints
        {
            get { return axisPoints; }
        }
        public List<Characteristic> Characteristics
        {
            get { return characteristics; }
        }
        public List<Measurement> Measurements
        {
            get { return measurements; }
        }
        public List<ConversionMethod> ConversionMethods
        {
            get { return conversionMethods; }
        }
        public List<RecordLayout> RecordLayouts
        {
            get { return recordLayouts; }
        }
        /// <summary>
        /// Defaults such as Module_1, Project_1, DEFAULT_CM, UWORD and ROW_DIR apply to a new
        /// project until they are overwritten.
        /// </summary>
        private string moduleName = "Module_1";
        public string ModuleName
        {
            get { return moduleName; }
            set { moduleName = value; }
        }
        private string moduleDescription;
        public string ModuleDescription
        {
            get { return moduleDescription; }
            set { moduleDescription = value; }
        }
        private List<InterfaceData> interfaceDatas = new List<InterfaceData>();
        public List<InterfaceData> InterfaceDatas
        {
            get { return interfaceDatas; }
        }
        private List<Event> events = new List<Event>();

        public List<Event> Events
        {
            get { return events; }
        }

        public enum CALIBRATION_PROTOCOL
        {
            CCP,
            XCP
        }

        /// <summary>
        /// Defaults to CCP, the first enum member, which also decides which field CcpCalOrXcpDll
        /// reads and writes.
        /// </summary>
        private CALIBRATION_PROTOCOL protocol;
        public CALIBRATION_PROTOCOL Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }
        private string a2mlSection;
        public string A2mlSection
        {
            get { return a2mlSection; }
            set { a2mlSection = value; }
        }

        private int dto;
        public int DTO
        {
            get { return dto; }
            set { dto = value; }
        }
        private int cro;
        public int CRO
        {
            get { return cro; }
            set { cro = value; }
        }

        private int stationAddress;
        public int StationAddress
        {
            get { return stationAddress; }
            set { stationAddress = value; }
        }

        private string name = "Project_1";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string defaultConversionMethodName = "DEFAULT_CM";
        public string DefaultConversionMethodName
        {
            get { return defaultConversionMethodName; }
            set { defaultConversionMethodName = value; }
        }

        private DataType defaultDatatype = DataType.UWORD;
        public DataType DefaultDatatype
        {
            get { return defaultDatatype; }
            set { defaultDatatype = value; }
        }

        private string defaultFormat;
        public string DefaultFormat
        {
            get { return defaultFormat; }
            set { defaultFormat = value; }
        }

        private DefaultFloat defaultFloat;
        public DefaultFloat DefaultFloat
        {
            get { return defaultFloat; }
            set { defaultFloat = value; }
        }

        private IndexMode defaultIndexMode = IndexMode.ROW_DIR;
        public IndexMode DefaultIndexMode
        {
            get { return defaultIndexMode; }
            set { defaultIndexMode = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private ByteOrder byteOrder;
        public ByteOrder ByteOrder
        {
            get { return byteOrder; }
            set { byteOrder = value; }
        }

        private string associatedFileName;
        public string AssociatedFileName
        {
            get { return associatedFileName; }
            set { associatedFileName = value; }
        }

        private LoadFileType associatedFiletype;
        public LoadFileType AssociatedFiletype
        {
            get { return associatedFiletype; }
            set { associatedFiletype = value; }
        }

        /// <summary>
        /// Global offset address. If 4 byte addresses are given, data set used by measurement objects is within HEX: Address 0xGlobalOffset to 0xGlobalOffset + HexLength
        /// </summary>
        private int globalOffsetAddress;
        public int GlobalOffsetAddress
        {
            get { return globalOffsetAddress; }
            set { globalOffsetAddress = value; }
        }
        private List<VerbalConversionTable> verbalConversionTables = new List<VerbalConversionTable>();
        private List<Group> groups = new List<Group>();
        public List<VerbalConversionTable> VerbalConversionTables
        {
            get { return verbalConversionTables; }
        }
        public List<Group> Groups
        {
            get { return groups; }
        }

        /// <summary>
        /// 与Xcp或Ccp配置时的安全文件
        /// </summary>
        private string daqSecurity;

        public string DaqSecurity
        {
            get { return daqSecurity; }
            set { daqSecurity = value; }
        }
        /// <summary>
        /// 与Xcp或Ccp配置时的安全文件
        /// </summary>
        private string pgmSecurity;

        public string PgmSecurity
        {
            get { return pgmSecurity; }
            set { pgmSecurity = value; }
        }
        /// <summary>
        /// 安全文件(Xcp或Ccp配置空格分割)
        /// </summary>
        private string calSecurity;

        public string CalSecurity
        {
            get { return calSecurity; }
            set { calSecurity = value; }
        }
        
        /// <summary>
        /// 用于配置Xcp时的Dll
        /// </summary>
        private string securityDll;

        public string SecurityDll
        {
            get { return securityDll; }
            set { securityDll = value; }
        }

        /// <summary>
        /// Routes one editor value to calSecurity under CCP and to securityDll otherwise. Because
        /// the choice is made on each access, switching Protocol later changes which field is read
        /// without moving the data: a path stored under CCP stays in CalSecurity, and once Protocol
        /// is XCP this property returns whatever SecurityDll held.
        /// </summary>
        public string CcpCalOrXcpDll
        {
            get
            {
                if (protocol == CALIBRATION_PROTOCOL.CCP)
                    return calSecurity;
                return securityDll;
            }
            set
            {
                if (protocol == CALIBRATION_PROTOCOL.CCP)
                    calSecurity = value;
                else
                    securityDll = value;
            }
        }

        private DaqType daqType;
        /// <summary>
        /// 使用DAQ列表的方式
        /// </summary>
        public DaqType DaqType
        {
            get { return daqType; }
            set { daqType = value; }
        }

        private DefaultNameType nameType;
        public DefaultNameType NameType
        {
            get { return nameType; }
            set { nameType = value; }
        }
        /// <summary>
        /// 界面显示记录
        /// </summary>
        public ScreenDisplay ScreenDisplay = new ScreenDisplay();
        /// <summary>
        /// These two properties forward to ScreenDisplay and are excluded from XML because the
        /// public ScreenDisplay field is itself serialized, so the values are stored only once.
        /// </summary>
        [XmlIgnore]
        public DockVisibility SymbolSourcePanVisable
        {
            get { return ScreenDisplay.SymbolSourcePanelVisable; }
            set { ScreenDisplay.SymbolSourcePanelVisable = value; }
        }

        [XmlIgnore]
        public DockingStyle SymbolSourcePanDockingStype
        {
            get { return ScreenDisplay.SymbolSourcePanDockingStype; }
            set { ScreenDisplay.SymbolSourcePanDockingStype = value; }
        }

        

        /// <summary>
        /// Writes go through ScreenDisplay.SetColumnIndex, while the read, emptiness check and
        /// clear below work on ScreenDisplay.columnIndex directly.
        /// </summary>
        public void SetColumnIndex(string columnName, int visibleIndex)
        {
            ScreenDisplay.SetColumnIndex(columnName, visibleIndex);

        }
        /// <summary>
        /// Returns false when columnName has no recorded index, in which case visibleIndex should
        /// not be used.
        /// </summary>
        public bool GetColumnIndex(string columnName, out int visibleIndex)
        {
            return ScreenDisplay.columnIndex.TryGetValue(columnName, out visibleIndex);
        }

        /// <summary>
        /// True when no column order has been recorded, for example on a new project or right after
        /// ClearColumnIndex.
        /// </summary>
        public bool IsColumnIndexEmpty()
        {
            return ScreenDisplay.columnIndex.Count == 0;
        }

        public void ClearColumnIndex()
        {
            ScreenDisplay.columnIndex.Clear();
        }
    }
}
